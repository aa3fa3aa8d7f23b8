<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton" %>
<asp:Panel ID="CPanel" runat="server">
    <asp:ImageButton ID="CImageButton" runat="server" />
    <asp:LinkButton ID="CLinkButton" runat="server" />
</asp:Panel>
