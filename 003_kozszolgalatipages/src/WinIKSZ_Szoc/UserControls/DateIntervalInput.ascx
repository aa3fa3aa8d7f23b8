<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.DateIntervalInput" %>
    <div id="PanelDateIntervalInput" runat="server"></div>
    <asp:Button ID="BTNMinus" runat="server" />
    <asp:TextBox ID="TextBoxTol" runat="server" />
    <asp:TextBox ID="TextBoxIg" runat="server" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" />
    <asp:Button ID="BTNPlus" runat="server" />
    <asp:RadioButton ID="RBIdoszak" runat="server" />
    <asp:RadioButton ID="RBHet" runat="server" />
    <asp:RadioButton ID="RBHonap" runat="server" />
    <asp:RadioButton ID="RBNap" runat="server" />
    <asp:RadioButton ID="RBEv" runat="server" />
    <asp:Button ID="ButtonDateIntervalInput" runat="server" />
