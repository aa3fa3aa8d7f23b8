<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputTextSimple" %>
<asp:Panel ID="PanelText" runat="server">
    <asp:Label ID="LBText" runat="server" />
    <BelneDex:TextBoxDB ID="TBText" runat="server" />
    <asp:Label ID="LabelUnit" runat="server" />
</asp:Panel>
