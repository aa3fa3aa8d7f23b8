<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.PtrExportControl" %>
<%@ Register TagPrefix="my" TagName="ImageLinkButton" Src="~/pages/WinIKSZ_Szoc/UserControls/ImageLinkButton.ascx" %>
<asp:Panel ID="PanelExportControl" runat="server" />
<asp:DropDownList ID="DropDownListTech" runat="server">
    <asp:ListItem Value="xlsx" Text="Excel 2007 (.xlsx)" />
    <asp:ListItem Value="xls" Text="Excel 97/2003 (.xls)" />
</asp:DropDownList>
<my:ImageLinkButton ID="ILBExecute" runat="server" />
<asp:Literal ID="LiteralEredmeny" runat="server" />
<asp:HyperLink ID="HLink" runat="server" />
