<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Csoportos_megszuntetes" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:MasterControl ID="MyMasterControl" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
    <asp:RadioButtonList ID="RadioButtonListDBTipus" runat="server" />
    <uc:DatumValasztoControl ID="EllatasDatumValaszto" runat="server" />
    <uc:InputDate ID="InputDateFDatum" runat="server" />
    <uc:InputDate ID="InputDateFNEMDatum" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyPartner" runat="server" />
    <uc:DatumValasztoControl ID="SzulIdoDatumValaszto" runat="server" />
    <asp:Label ID="LabelHHH" runat="server" />
    <asp:DropDownList ID="DropDownListHHvHHH" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelOvodaztatasi" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOvodaztatasi" runat="server" />
    <uc:InputDate ID="InputDateOvodaztatasi" runat="server" />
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
                <asp:UpdatePanel ID="UpdatePanelEredetiugyiratszam" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEredetiugyiratszam" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleUgyiratszam" runat="server" />
                <uc:MessageControl ID="MessageControlUgyiratszam" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMegszDatuma" runat="server" />
                <uc:InputDate ID="InputDateMegszDatuma" runat="server" />
                <uc:MessageControl ID="MessageControlMegszDatuma" runat="server" />
                <asp:Label ID="LabelMegszOkaID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorMegszOkaID" runat="server" ControlToValidate="DropDownListMegszOkaID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderMegszOkaID" runat="server" TargetControlID="RequiredFieldValidatorMegszOkaID" />
                <asp:DropDownList ID="DropDownListMegszOkaID" runat="server" />
                <asp:Label ID="LabelUzenet" runat="server" />
                <asp:ImageButton ID="ButtonIndit" runat="server" OnClick="ButtonIndit_Click" />
                <asp:Label ID="OsszegFeladLabel" runat="server" />
                <asp:Panel ID="PanelVisszavonas" runat="server" />
                <uc:DateYearAndMonthControl ID="DateYearAndMonthControlUndo" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszuntetUndo" runat="server" />
                <asp:ImageButton ID="ButtonMegszuntet" runat="server" OnClick="ButtonMegszuntet_Click" />
                <asp:Label ID="LabelMegszuntet" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
