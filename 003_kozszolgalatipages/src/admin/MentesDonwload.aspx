<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.admin.MentesDonwload" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:ImageLinkButton ID="ILBMentes" runat="server" />
    <asp:Label ID="LabelMentesKesz" runat="server" Text="Mentes Kesz" />
    <asp:Panel ID="PanelDatDownl" runat="server">
        <uc:ImageLinkButton ID="ILBEgyediSave" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelHetiMentes" runat="server">
        <asp:HyperLink ID="HYLBackupPrg" runat="server" />
        <asp:Button ID="ButtonShowPassword" runat="server" Text="Jelszó" />
        <asp:TextBox ID="TextBoxPass" runat="server" />
    </asp:Panel>
</asp:Content>
