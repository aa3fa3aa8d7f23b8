<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.report.UgyfelElofordulas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderHeadData" runat="server">
    <asp:Label ID="LabelUgyfelNeve" runat="server" />
    <asp:Label ID="LabelLeanykoriNeve" runat="server" />
    <asp:Label ID="LabelSzuletesiHely" runat="server" />
    <asp:Label ID="LabelSzuletesiIdo" runat="server" />
    <asp:Label ID="LabelAnyjaNeve" runat="server" />
    <asp:Label ID="LabelCim" runat="server" />
    <asp:Label ID="LabelTAJSzam" runat="server" />
    <asp:Label ID="LabelAdoszam" runat="server" />
    <asp:Label ID="LabelNone" runat="server" />
</asp:Content>
