<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.report.ReportTransaction" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentSummary" runat="server">
    <asp:Label ID="LabelsummaryTittle" runat="server" />
    <asp:Label ID="Labelsummary" runat="server" />
</asp:Content>
