<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.Report.Normal" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
</asp:Content>
