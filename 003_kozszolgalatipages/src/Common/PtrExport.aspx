<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.PtrExport" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <uc:InputDate ID="InputDateFelvetelDatuma" runat="server" Field="FelvetelDatuma" Label="Felvetel Dátuma" />
    <asp:Label ID="LabelSelectType" runat="server" Text="Select Type" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorSelectType" runat="server" ControlToValidate="DropDownListSelectType" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSelectType" runat="server" TargetControlID="RequiredFieldValidatorSelectType" />
    <asp:DropDownList ID="DropDownListSelectType" runat="server" />
    <asp:Label ID="LabelUgyint" runat="server" Text="Ugyint" />
    <BelneDex:DropDownListDB ID="DropDownListValue" runat="server" Field="Value" />
    <asp:SqlDataSource ID="dsDolgozo" runat="server" ConnectionString="<%$ ConnS: %>" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelFizetesiFeltetelek" runat="server">
                <asp:SqlDataSource ID="dsUPDATEPTRUgyfel" runat="server" ConnectionString="<%$ ConnS: %>" />
                <asp:SqlDataSource ID="dsUPDATEPTREllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                <uc:ChangeDatabase ID="Databases" runat="server" />
                <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCheck" runat="server" Field="Check" Text="Check" />
                <asp:ImageButton ID="ImageButtonSelect" runat="server" CausesValidation="false" />
                <asp:Label ID="LabelSelect" runat="server" Text="Select" />
                <asp:ImageButton ID="ImageButtonSelect2" runat="server" CausesValidation="false" />
                <asp:Label ID="Label1" runat="server" />
                <asp:ImageButton ID="ImageButtonDelete" runat="server" CausesValidation="false" />
                <asp:Label ID="Label2" runat="server" />
                <asp:Label ID="LabelMessage" runat="server" />
                <asp:Label ID="LabelErrorLabel" runat="server" />
            </asp:Panel>
            <asp:Panel ID="PanelKodtarUpdate" runat="server">
                <asp:ImageButton ID="ImageButtonSzotarFrissit" runat="server" CausesValidation="false" />
                <asp:Label ID="LabelSzotarFrissit" runat="server" Text="Szotar Frissit" />
                <asp:Label ID="LBLSzotarFrissitResult" runat="server" />
                <uc:BreakLine ID="BreakLine1" runat="server" />
            </asp:Panel>
            <asp:Panel ID="Panel1" runat="server">
                <uc:PtrExportControl ID="ButtonPtrExportControl" runat="server" />
            </asp:Panel>
            <asp:Panel ID="PanelImport" runat="server">
                <uc:PtrImportControl ID="ButtonPtrImportControl" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
