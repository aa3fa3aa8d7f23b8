<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.Felhasznalovalasztas" %>
    <asp:ImageButton ID="ImageButtonDelete" runat="server" />
    <asp:ImageButton ID="ImageButtonBrowse" runat="server" />
    <ajaxToolkit:AlwaysVisibleControlExtender ID="AlwaysVisibleControlExtenderFelhasznalovalasztas" runat="server" />
    <asp:Panel ID="PanelFelhasznalovalasztas" runat="server" />
    <asp:Panel ID="Panel_Felhasznalovalasztas" runat="server" />
    <asp:Label ID="LabelFelhasznalo" runat="server" />
    <asp:SqlDataSource ID="quAdmUserHelyettUser" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
    <BelneDex:DropDownListDB ID="DropDownListDBUserid" runat="server" />
    <asp:ImageButton ID="ImageButtonYES" runat="server" />
    <asp:Label ID="LbImageButtonYES" runat="server" />
    <asp:ImageButton ID="ImageButtonNO" runat="server" />
    <asp:Label ID="LbImageButtonNO" runat="server" />
