<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Csoportos_megallapitas" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelFelt" runat="server" />
    <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
    <uc:InputDate ID="InputDateMegallapitTol" runat="server" />
    <uc:InputDate ID="InputDateMegallapitIg" runat="server" />
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <uc:InputDate ID="InputDateFDatum" runat="server" />
    <uc:InputDate ID="InputDateFNEMDatum" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyPartner" runat="server" />
    <uc:InputDate ID="InputDateSzuletetttol" runat="server" />
    <uc:InputDate ID="InputDateSzuletettig" runat="server" />
    <asp:Label ID="LabelHHH" runat="server" />
    <asp:DropDownList ID="DropDownListHHvHHH" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelOvodaztatasi" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOvodaztatasi" runat="server" />
    <uc:InputDate ID="InputDateOvodaztatasi" runat="server" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                <asp:BoundField DataField="FelvetelID" HeaderText="FelvetelID" />
                <asp:BoundField DataField="UgyfelNev" HeaderText="UgyfelNev" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="DSMaster" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <uc:BreakLine ID="BreakLine3" runat="server" />
    <asp:Label ID="LBTalalatok" runat="server" />
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:Panel ID="PanelUjAdatok" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <asp:UpdateProgress ID="UpdateProgress1" runat="server" />
                <uc:MessageControl ID="MessageControlFelvetelDatuma" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelvetelDatuma" runat="server" />
                <uc:InputDate ID="InputDateFelvetelDatuma" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFolyositasDatuma" runat="server" />
                <uc:InputDate ID="InputDateFolyositasDatuma" runat="server" />
                <uc:EllatasJogcim ID="EllatasJogcim2" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" />
                <uc:InputText ID="InputTextOsszeg" runat="server" />
                <asp:Label ID="LabelRovidNev" runat="server" />
                <asp:DropDownList ID="DropDownListPenznemID" runat="server" />
                <asp:UpdatePanel ID="UpdatePanelEredetiugyiratszam" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEredetiugyiratszam" runat="server" />
                <uc:MessageControl ID="MessageControlUgyiratszam" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleUgyiratszam" runat="server" />
                <asp:UpdatePanel ID="UpdatePanelFizMod" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFizMod" runat="server" />
                <asp:Label ID="LabelFizmod" runat="server" />
                <asp:DropDownList ID="DropDownListUtalasTipusID" runat="server" />
                <uc:MessageControl ID="MessageControlUtalasTipus" runat="server" />
                <asp:Label ID="LabelUgyintezo" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyintezo" runat="server" ControlToValidate="DropDownListUgyintezo" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyintezo" runat="server" TargetControlID="RequiredFieldValidatorUgyintezo" />
                <asp:DropDownList ID="DropDownListUgyintezo" runat="server" />
                <uc:MessageControl ID="MessageControlUgyintezo" runat="server" />
                <asp:ImageButton ID="ButtonFelad" runat="server" OnClick="ButtonFelad_Click" />
                <asp:Label ID="OsszegFeladLabel" runat="server" />
                <uc:BreakLine ID="BreakLine4" runat="server" />
                <asp:Label ID="LabelUzenet" runat="server" />
                <asp:Literal ID="LiteralHelp" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
