<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.UgyAdatFej" %>
<asp:Panel ID="APanel" runat="server">
    <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
    <asp:Panel ID="PanelIktatasAdatok1" runat="server" />
    <uc:InputDate ID="InputDateKIktatasDatum" runat="server" Field="KIktatasDatum" />
    <uc:InputText ID="InputTextKIktatoSzam" runat="server" Field="KIktatoSzam" />
    <uc:InputDropDown ID="InputDropDownMeginditva" runat="server" Field="Meginditva" />
    <asp:Panel ID="PanelKerelemTartalma" runat="server" />
    <uc:BreakLine ID="BreakLine3" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerelemIrany1" runat="server" Field="KerelemIrany1" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerelemIrany2" runat="server" Field="KerelemIrany2" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerelemIrany3" runat="server" Field="KerelemIrany3" />
    <uc:BreakLine ID="BreakLine4" runat="server" />
    <asp:Panel ID="PanelHivatal" runat="server" />
    <asp:Label ID="LabelBenyujtoHivatal" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsBenyujtoHivatalID" runat="server" Field="BenyujtoHivatalID" />
    <uc:BrowseControl ID="BrowseControlBenyujtoHivatalBrowse" runat="server" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <asp:Panel ID="PanelBenyujto" runat="server" />
    <asp:Label ID="LabelBenyujtoID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsBenyujtoID" runat="server" Field="BenyujtoID" />
    <uc:BrowseButton ID="BrowseButtonBenyujtoIDBrowse" runat="server" />
    <asp:TextBox ID="TextBoxBenyusSzul" runat="server" />
    <asp:TextBox ID="TextBoxBenyusAnyus" runat="server" />
    <asp:TextBox ID="TextBoxBenyusCim" runat="server" />
    <asp:TextBox ID="TextBoxBenyusTartHely" runat="server" />
    <asp:Label ID="LabelRokoniAgID" runat="server" />
    <asp:DropDownList ID="DropDownListRokoniAgID" runat="server" />
    <uc:BrowseControl ID="BrowseControlRokoniAgIDBrowse" runat="server" />
    <uc:BreakLine ID="GYHAFBL1" runat="server" />
    <uc:Popup ID="PopupBenyujto" runat="server" />
    <uc:InputText ID="InputTextUgyiratszam" runat="server" Field="Ugyiratszam" />
    <uc:MessageControl ID="RequiredUgyiratszam" runat="server" />
    <uc:InputDropDown ID="InputDropDownUgyintID" runat="server" Field="UgyintID" />
    <uc:InputDropDown ID="InputDropDownEljarasAllapot" runat="server" Field="EljarasAllapot" />
    <uc:MessageControl ID="RequiredDatum" runat="server" />
    <uc:MessageControl ID="ValidDatum" runat="server" />
    <asp:Panel ID="PanelDontes" runat="server" />
    <uc:InputDropDown ID="InputDropDownDontesID" runat="server" Field="DontesID" />
    <uc:InputDate ID="InputDateLezarasDatum" runat="server" Field="LezarasDatum" />
    <uc:MessageControl ID="RequiredLezarasDatum" runat="server" />
    <asp:Panel ID="PanelElutasitas" runat="server" />
    <asp:Label ID="LBElutasitas" runat="server" />
    <uc:InputText ID="InputTextElutIkt" runat="server" Field="ElutIkt" />
    <uc:MessageControl ID="RequiredKElutIktatoSzam" runat="server" />
    <uc:InputDate ID="InputDateElutasitasDatum" runat="server" Field="ElutasitasDatum" />
    <uc:MessageControl ID="RequiredKElutasitasDatum" runat="server" />
    <uc:InputDate ID="InputDateElutJogero" runat="server" Field="ElutJogero" />
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
</asp:Panel>
