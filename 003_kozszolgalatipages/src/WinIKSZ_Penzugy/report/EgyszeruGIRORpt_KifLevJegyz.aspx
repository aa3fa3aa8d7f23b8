<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.report.EgyszeruGIRORpt_KifLevJegyz" %>
<asp:Content ID="ContentContentPlaceHolder1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="Labelsummary" runat="server" />
    <asp:Label ID="Labelalairasok" runat="server" />
</asp:Content>
