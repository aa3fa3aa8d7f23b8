<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.EgyszeruLista" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:DateYearAndMonthControl ID="DateYearAndMonthControl" runat="server" />
    <asp:ImageButton ID="ImageButton_PrintButton" runat="server" OnClick="PrintButton_Click" />
    <asp:Label ID="LblPrintButton" runat="server" />
</asp:Content>
