<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.report.PugyLengthErrorReport" %>
<asp:Content ID="ContentContentPlaceHolder1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">

</asp:Content>
