<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Levonasok" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelLevonasok" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
    <asp:GridView ID="GridViewMaster" runat="server" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonFelvetelID" runat="server" />
                <uc:InputText ID="InputTextEllatott" runat="server" />
                <uc:InputText ID="InputTextEllatas" runat="server" />
                <uc:InputText ID="InputTextJogcim" runat="server" />
                <uc:InputDropDown ID="InputDropDownLevonasJogcimID" runat="server" />
                <uc:MessageControl ID="MessageControlLevonasJogcim" runat="server" />
                <asp:Label ID="LabelSzazalek" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzazalek" runat="server" />
                <asp:RangeValidator ID="RangeValidatorSzazalek" runat="server" ControlToValidate="TextBoxDBSzazalek" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSzazalek" runat="server" TargetControlID="RangeValidatorSzazalek" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzazalek" runat="server" />
                <asp:Label ID="LabelOsszeg" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBOsszeg" runat="server" />
                <uc:MessageControl ID="MessageControlLevMertek" runat="server" />
                <asp:Label ID="LabelLevonasKezdete" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorLevonasKezdete" runat="server" ControlToValidate="TextBoxDBLevonasKezdete" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderLevonasKezdete" runat="server" TargetControlID="RequiredFieldValidatorLevonasKezdete" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLevonasKezdete" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBLevonasKezdete" runat="server" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtenderLevonasKezdete" runat="server" />
                <asp:Label ID="LabelLevonasVege" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLevonasVege" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBLevonasVege" runat="server" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtenderLevonasVege" runat="server" />
                <uc:MessageControl ID="MessageControlLevonasVege" runat="server" />
                <uc:InputDropDown ID="InputDropDownUtalasTipusID" runat="server" />
                <asp:Label ID="LabelCelJogiSzemelyID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsCelJogiSzemelyID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonCelJogiSzemely" runat="server" />
                <asp:Label ID="LabelCelUgyfelID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsCelUgyfelID" runat="server" />
                <uc:MessageControl ID="MessageControlCelSzemely" runat="server" />
                <uc:BrowseButton ID="BrowseButtonCelUgyfel" runat="server" />
                <uc:InputText ID="InputTextSzulIdo" runat="server" />
                <uc:InputDropDown ID="InputDropDownMegallTamFormaID" runat="server" />
                <uc:InputText ID="InputTextFogyasztoiSzam" runat="server" />
                <uc:InputText ID="InputTextFizetoKod" runat="server" />
                <uc:InputText ID="InputTextAzonosito3" runat="server" />
                <uc:InputText ID="InputTextAzonosito4" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKifizetes" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxLevonasUtalasa" runat="server" />
                <uc:Popup ID="PopupEllFelvetel" runat="server" />
                <uc:Popup ID="PopupJogiszemely" runat="server" />
                <uc:Popup ID="PopupUgyfel" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
