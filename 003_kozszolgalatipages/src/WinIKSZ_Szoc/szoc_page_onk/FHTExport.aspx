<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.FHTExport" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" />
    <uc:ImageLinkButton ID="ButtonExport" runat="server" />
    <asp:Label ID="LabelERR" runat="server" />
    <asp:HyperLink ID="HLFHTXls" runat="server" />
    <asp:HyperLink ID="HLRSZSXls" runat="server" />
    <asp:HyperLink ID="HLLezartFHTXls" runat="server" />
    <asp:HyperLink ID="HLLezartRSZSXls" runat="server" />
</asp:Content>
