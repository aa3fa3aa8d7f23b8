<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.ExcelImport" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:ImageLinkButton ID="ButtonExport" runat="server" />
    <uc:ImageLinkButton ID="ButtonExportIgenylo" runat="server" />
    <uc:ImageLinkButton ID="ButtonUgyfelGeneral" runat="server" />
</asp:Content>
