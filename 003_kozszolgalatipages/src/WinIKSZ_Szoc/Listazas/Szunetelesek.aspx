<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.SzunetelesekBase" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="LabelCondition" runat="server" />
    <asp:CompareValidator ID="CompareValidatorDate" runat="server" ControlToValidate="TextBoxDate" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDate" runat="server" TargetControlID="CompareValidatorDate" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorDate2" runat="server" ControlToValidate="TextBoxDate" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDate2" runat="server" TargetControlID="RequiredFieldValidatorDate2" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtenderDate" runat="server" TargetControlID="TextBoxDate" />
    <asp:TextBox ID="TextBoxDate" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:ImageButton ID="ImageButton_PrintButton" runat="server" OnClick="PrintButton_Click" />
    <asp:Label ID="LblPrintButton" runat="server" />
</asp:Content>
