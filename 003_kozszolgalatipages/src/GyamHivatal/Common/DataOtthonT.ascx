<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.DataOtthonT" %>
<asp:Panel ID="PanelAdatok" runat="server">
    <asp:Label ID="LabelUgyfelID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" Table="EllFelvetel" />
    <uc:BrowseControl ID="BrowseControlUgyfelBrowse" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzulNev" runat="server" />
    <asp:Label ID="LabelSzulIdo" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzulIdo" runat="server" />
    <asp:Label ID="LabelAnyjaNeve" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeve" runat="server" />
    <asp:Label ID="LabelLakohely" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBLakohely" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTartHely" runat="server" />
    <uc:InputDate ID="InputDateUtogondEllKezdete" runat="server" />
    <uc:InputDate ID="InputDateUtogondEllVege" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" Field="ModulID" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBEllFormaID" runat="server" Field="EllFormaID" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" Field="RogzitoIDA" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBJogcimID" runat="server" Field="JogcimID" Table="EllFelvetel" />
    <asp:Panel ID="DivEllatas" runat="server" />
    <asp:Label ID="LabelGyamHiv" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListGyamHiv" runat="server" Field="JogiSzemelyID" Table="GyHivOtthonTerTam" DataSourceID="dsGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
        <asp:ListItem Value="" Text="" />
    </BelneDex:DropDownListDB>
    <asp:SqlDataSource ID="dsGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
    <uc:BrowseControl ID="BrowseControlGyamHivBrowse" runat="server" />
    <asp:Label ID="LabelHatarozatSzam" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" Field="FelvUgyiratszam" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateHatarozatKelte" runat="server" Field="FelvetelDatuma" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateHatarozatJogeros" runat="server" Field="HatJogero" Table="EllFelvetel" />
    <asp:Label ID="LabelHatTipus" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListHatTipus" runat="server" Field="HatTipus" Table="GyHivOtthonTerTam" />
    <BelneDex:TextBoxDB ID="TextBoxHatTartalma" runat="server" Field="HatTartalma" Table="GyHivOtthonTerTam" />
    <uc:InputDropDown ID="InputDropDownUtalasTipusID" runat="server" Field="UtalasTipusID" Table="EllFelvetel" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvUgyfelID" runat="server" Field="PFelvUgyfelID" Table="EllFelvetel" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorPFelvUgyfelID" runat="server" ControlToValidate="TextBoxInPairsPFelvUgyfelID" Display="None" />
    <uc:BrowseControl ID="BrowseControlPFelvUgyfelIDBrowse" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvUszulido" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvJogiSzemelyID" runat="server" Field="PFelvJogiSzemelyID" Table="EllFelvetel" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorPFelvJogiSzemelyID" runat="server" ControlToValidate="TextBoxInPairsPFelvJogiSzemelyID" Display="None" />
    <uc:BrowseControl ID="BrowseControlPfelvJogiSzemelyIDBrowse" runat="server" />
    <uc:MessageControl ID="MessageControlPFelvID" runat="server" />
    <asp:Panel ID="PanelEgyszeriFolyamatos" runat="server" />
    <asp:Label ID="LabelEgyszeri" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListEgyszeri" runat="server" Field="Egyszerif" Table="GyHivOtthonTerTam" AutoPostBack="true" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyszeri" runat="server" />
    <uc:InputDate ID="InputDateFolyositasDatum" runat="server" Field="FolyositasDatum" Table="EllFelvetel" />
    <asp:Label ID="LabelOsszeg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBOsszeg" runat="server" Field="PenzOsszeg" Table="GyHivOtthonTerTam" />
    <asp:Panel ID="Divegszerifolyamatos" runat="server" />
    <asp:Label ID="LabelReszlet" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBReszlet" runat="server" Field="AlapOsszeg" Table="GyHivOtthonTerTam" />
    <asp:Label ID="LabelElsoOsszeg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBElsoOsszeg" runat="server" />
    <asp:Label ID="Labelteljesites" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBteljesites" runat="server" />
    <asp:Label ID="LabelTranz" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTranz" runat="server" />
    <asp:Image ID="ImageSik" runat="server" />
    <asp:Image ID="ImageVissza" runat="server" />
    <uc:BrowseControl ID="BrowseControlVisszafizBrowse" runat="server" />
    <uc:ViszFizPopup ID="ViszFizPopupBase" runat="server" />
    <uc:MessageControl ID="MessageControlVissza" runat="server" />
    <asp:Label ID="LabeldsFelhasznalasiCel" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListFelhasznalasiCel" runat="server" Field="FelhasznalasiCelID" Table="GyHivOtthonTerTam" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUtogondozo" runat="server" Field="UtogondozoID" Table="GyHivOtthonTerTam" />
    <uc:BrowseControl ID="BrowseControlUtogondozoBrowse" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzekhely" runat="server" />
    <uc:InputDate ID="InputDateElszamolasIdeje" runat="server" Field="ElszamolasIdeje" Table="GyHivOtthonTerTam" />
    <BelneDex:TextBoxDB ID="TextBoxDBEredmenye" runat="server" Field="ElszamolasEredmenye" Table="GyHivOtthonTerTam" />
    <BelneDex:DropDownListDB ID="DropDownListElszamolas" runat="server" Field="Elaszamolt" Table="GyHivOtthonTerTam" />
    <uc:InputDate ID="InputDateNevelesbeVetMegsz" runat="server" Field="NevelesbeVetMegsz" Table="GyHivOtthonTerTam" />
    <BelneDex:DropDownListDB ID="DropDownListDBNevelesbeVetIdoTart" runat="server" Field="NevelesbeVetIdoTart" Table="GyHivOtthonTerTam" />
    <asp:Panel ID="PanelIngatlan" runat="server" />
    <asp:Panel ID="Ingatlan" runat="server" />
    <asp:RadioButtonList ID="RBIdegenites" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesID" Table="SzeIngatlanCim" />
    <uc:Popup ID="PopupCimHely" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaID" Table="SzeIngatlanCim" />
    <uc:Popup ID="PopupUtca" runat="server" />
    <asp:Panel ID="PanelMegszunes" runat="server" />
    <asp:Panel ID="DivMegszunes" runat="server" />
    <uc:InputDate ID="InputDateMegszKelte" runat="server" Field="MegszunesDatuma" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateMegsz_HatJogero" runat="server" Field="Megsz_HatKelte" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxMegszHat" runat="server" Field="MegszUgyiratszam" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBMegszEredmeny" runat="server" Field="Megsz_indok" Table="EllFelvetel" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszunt" runat="server" Field="Megszunt" Table="EllFelvetel" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszNagykoruvaVal" runat="server" Field="MegszNagykoruvaVal" Table="GyHivOtthonTerTam" />
    <BelneDex:TextBoxDB ID="TextBoxmegjegyzes" runat="server" Field="Megjegyzes" Table="EllFelvetel" />
    <uc:BreakLine ID="BreakLine5" runat="server" />
    <uc:PtellData ID="PtellDataBAsic" runat="server" />
    <uc:InputTextSimple ID="InputTextSimpleMegallapitAzon" runat="server" />
    <uc:InputTextSimple ID="InputTextSimpleEllatasAzon" runat="server" />
    <uc:InputTextSimple ID="InputTextSimpleMegszAzon" runat="server" />
</asp:Panel>
