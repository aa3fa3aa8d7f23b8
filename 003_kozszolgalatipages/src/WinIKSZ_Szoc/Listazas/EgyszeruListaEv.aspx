<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.EgyszeruListaEv" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdatePanel ID="UpdatePanelExcel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelExcel" runat="server">
                <asp:Label ID="LabelAllTip" runat="server" />
                <asp:DropDownList ID="DropDownListAllTip" runat="server">
                        <asp:ListItem Value="xlsx" Text="xlsx" />
                        <asp:ListItem Value="xls" Text="xls" />
                    </asp:DropDownList>
                <asp:HyperLink ID="hyl" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:Label ID="LabelEv" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" TargetControlID="TextBoxYear" />
    <asp:RangeValidator ID="RangeValidatorYear" runat="server" ControlToValidate="TextBoxYear" Display="None" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorYear" runat="server" ControlToValidate="TextBoxYear" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderYear" runat="server" TargetControlID="RangeValidatorYear" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderYear1" runat="server" TargetControlID="RequiredFieldValidatorYear" />
    <asp:TextBox ID="TextBoxYear" runat="server" />
    <ajaxToolkit:NumericUpDownExtender ID="KulonbsegNumericUpDownExtender" runat="server" TargetControlID="TextBoxYear" />
    <asp:ImageButton ID="ImageButtonUp" runat="server" />
    <asp:ImageButton ID="ImageButtonDown" runat="server" />
    <asp:ImageButton ID="ImageButton_PrintButton" runat="server" OnClick="PrintButton_Click" />
    <asp:Label ID="LblPrintButton" runat="server" />
    <asp:ImageButton ID="ImageButton_ExcelExport" runat="server" />
    <asp:Label ID="LblExcelExportButton" runat="server" />
</asp:Content>
