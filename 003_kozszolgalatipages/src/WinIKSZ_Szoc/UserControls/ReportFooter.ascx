<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportFooter" %>
<div>
    <asp:Label ID="LabelCompany" runat="server" />
    <asp:Label ID="Labelmodul" runat="server" />
    <asp:Label ID="LabelArticle" runat="server" />
    <asp:Label ID="LabelWeb" runat="server" />
    <asp:Label ID="LabelTel" runat="server" />
    <asp:Label ID="LabelFax" runat="server" />
    <asp:Label ID="Label1" runat="server" />
</div>
