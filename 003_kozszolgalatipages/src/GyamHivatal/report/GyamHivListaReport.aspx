<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.report.GyamHivListaReport" %>
<asp:Content ID="ContentSummary" ContentPlaceHolderID="ContentSummary" runat="server">
    <asp:Label ID="LBRPTSummary" runat="server" />
</asp:Content>
