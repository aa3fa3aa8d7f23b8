<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Szoc/report/ReportMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.report.Visszafizetesek" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderHeadData" runat="server">
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="LabelEmployeeName" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="LabelTaj" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:Label ID="LabelTax" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="LabelAddress" runat="server" />
    <asp:Label ID="Label5" runat="server" />
    <asp:Label ID="LabelBirthDay" runat="server" />
    <asp:Label ID="LabelBirthPlace" runat="server" />
    <asp:Label ID="Label7" runat="server" />
    <asp:Label ID="LabelMotherName" runat="server" />
    <asp:Label ID="Label6" runat="server" />
    <asp:Label ID="LabelSzamla" runat="server" />
</asp:Content>
