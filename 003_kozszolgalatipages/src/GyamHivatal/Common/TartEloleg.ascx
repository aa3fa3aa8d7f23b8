<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.TartEloleg" %>
<asp:Panel ID="PanelAdatok" runat="server">
    <uc:MessageControl ID="MessageControlUgyfelID" runat="server" />
    <asp:Label ID="LabelUgyfelID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" Table="EllFelvetel" />
    <uc:BrowseControl ID="BrowseControlUgyfelBrowse" runat="server" />
    <asp:Label ID="LabelSzulIdo" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzulIdo" runat="server" />
    <asp:Label ID="LabelAnyjaNeve" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeve" runat="server" />
    <asp:Label ID="LabelAllam" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBAllam" runat="server" />
    <asp:Label ID="LabelLakohely" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBLakohely" runat="server" />
    <asp:Label ID="LabelTartHely" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTartHely" runat="server" />
    <asp:Label ID="LabelKepviseltID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorKepviseltID" runat="server" ControlToValidate="TextBoxInPairsKepviseltID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderKepviseltID" runat="server" TargetControlID="RequiredFieldValidatorKepviseltID" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviseltID" runat="server" Field="KepviseltID" Table="EllFelvetel" />
    <uc:MessageControl ID="MessageControlKepviseltID" runat="server" />
    <uc:BrowseControl ID="BrowseControlKepviseltIDBrowse" runat="server" />
    <asp:Label ID="LabelSzulIdoG" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzulIdoG" runat="server" />
    <asp:Label ID="LabelAnyjaNeveG" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeveG" runat="server" />
    <asp:Label ID="LabelAllamG" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBAllamG" runat="server" />
    <asp:Label ID="LabelLakohelyG" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBLakohelyG" runat="server" />
    <asp:Label ID="LabelTartHelyG" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTartHelyG" runat="server" />
    <asp:Label ID="LabelAnotherChildrenCaption" runat="server" />
    <asp:CheckBoxList ID="KepviseltekChk" runat="server" />
    <asp:Panel ID="DivEllatas" runat="server" />
    <asp:Label ID="LabelBirJogiSzemelyID" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBBirJogiSzemelyID" runat="server" Field="BirJogiSzemelyID" Table="GyHivTartasdijMegelloleg" DataSourceID="dsBirHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
        <asp:ListItem Value="" Text="" />
    </BelneDex:DropDownListDB>
    <asp:SqlDataSource ID="dsBirHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
    <asp:RequiredFieldValidator ID="RFBirJogiSzemelyID" runat="server" ControlToValidate="DropDownListDBBirJogiSzemelyID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VEBirJogiSzemelyID" runat="server" TargetControlID="RFBirJogiSzemelyID" />
    <uc:BrowseControl ID="BrowseControlBirHivBrowse" runat="server" />
    <uc:InputText ID="InputTextBirIteletSzam" runat="server" Field="BirIteletSzam" Table="GyHivTartasdijMegelloleg" />
    <uc:InputDate ID="InputDateBirDatum" runat="server" Field="BirDatum" Table="GyHivTartasdijMegelloleg" />
    <uc:InputDate ID="InputDateBirJogeros" runat="server" Field="BirJogeros" Table="GyHivTartasdijMegelloleg" />
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <asp:ImageButton ID="ImageButtonRefresh" runat="server" />
    <uc:InputText ID="InputTextVegIratSzama" runat="server" Field="VegIratSzama" Table="GyHivTartasdijMegelloleg" />
    <uc:InputDate ID="InputDateVegIratKelte" runat="server" Field="VegIratKelte" Table="GyHivTartasdijMegelloleg" />
    <uc:InputText ID="InputTextBirOsszeg" runat="server" Field="BirOsszeg" Table="GyHivTartasdijMegelloleg" />
    <asp:Label ID="LabelVisszafizetoID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorVisszafizetoID" runat="server" ControlToValidate="TextBoxInPairsVisszafizetoID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderVisszafizetoID" runat="server" TargetControlID="RequiredFieldValidatorVisszafizetoID" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsVisszafizetoID" runat="server" Field="VisszafizetoID" Table="EllFelvetel" />
    <uc:MessageControl ID="MessageControlVisszafizetoID" runat="server" />
    <uc:BrowseControl ID="BrowseControlVisszafizetoIDBrowse" runat="server" />
    <asp:Label ID="LabelSzulIdoK" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzulIdoK" runat="server" />
    <asp:Label ID="LabelAnyjaNeveK" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeveK" runat="server" />
    <asp:Label ID="LabelLakohelyK" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBLakohelyK" runat="server" />
    <asp:Label ID="LabelTartHelyK" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTartHelyK" runat="server" />
    <asp:Label ID="LabelGyamHiv" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListGyamHiv" runat="server" Field="JogiSzemelyID" Table="GyHivTartasdijMegelloleg" DataSourceID="dsGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
        <asp:ListItem Value="" Text="" />
    </BelneDex:DropDownListDB>
    <asp:SqlDataSource ID="dsGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
    <uc:BrowseControl ID="BrowseControlGyamHivBrowse" runat="server" />
    <asp:Label ID="LabelHatTipus" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListHatTipus" runat="server" Field="HatTipus" Table="GyHivTartasdijMegelloleg" />
    <asp:Label ID="LabelHatarozatSzam" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorHatarozatSzam" runat="server" ControlToValidate="TextBoxDBHatarozatSzam" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHatarozatSzam" runat="server" TargetControlID="RequiredFieldValidatorHatarozatSzam" />
    <BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" Field="FelvUgyiratszam" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateHatarozatKelte" runat="server" Field="FelvetelDatuma" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateHatarozatJogeros" runat="server" Field="HatJogero" Table="EllFelvetel" />
    <uc:InputText ID="InputTextFelvEgyFoJov" runat="server" Field="FelvEgyFoJov" Table="EllFelvetel" />
    <asp:Label ID="LabelHatTartalma" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxHatTartalma" runat="server" Field="HatTartalma" Table="GyHivTartasdijMegelloleg" />
    <uc:InputDate ID="InputDateFolyositasDatum" runat="server" Field="FolyositasDatum" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateMegszKelte" runat="server" Field="MegszunesDatuma" Table="EllFelvetel" />
    <asp:Label ID="LabelElsoOsszeg" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderElsoOsszeg" runat="server" TargetControlID="TextBoxDBElsoOsszeg" />
    <BelneDex:TextBoxDB ID="TextBoxDBElsoOsszeg" runat="server" />
    <asp:ImageButton ID="ImageButtonOsszegSzamit" runat="server" />
    <asp:Label ID="LabelOsszeg" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorOsszeg" runat="server" ControlToValidate="TextBoxDBElsoOsszeg" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderOsszeg" runat="server" TargetControlID="RequiredFieldValidatorOsszeg" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxOsszeg" runat="server" TargetControlID="TextBoxDBElsoOsszeg" />
    <BelneDex:TextBoxDB ID="TextBoxDBOsszeg" runat="server" Field="AlapOsszeg" Table="GyHivTartasdijMegelloleg" />
    <asp:Label ID="Label1" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBElrendelesTip" runat="server" Field="ElrendelesTip" Table="GyHivTartasdijMegelloleg" AutoPostBack="true" />
    <tr id="ElrendelesSor" runat="server"></tr>
    <asp:Panel ID="PanelElrendelesSor" runat="server" />
    <asp:Label ID="LabelTovOka" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTovOka" runat="server" Field="TovOka" Table="GyHivTartasdijMegelloleg" />
    <asp:Label ID="LabelTovJogiSzemelyID" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBTovJogiSzemelyID" runat="server" Field="TovJogiSzemelyID" Table="GyHivTartasdijMegelloleg" DataSourceID="dsGyamHivTov" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
        <asp:ListItem Value="" Text="" />
    </BelneDex:DropDownListDB>
    <asp:SqlDataSource ID="dsGyamHivTov" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
    <uc:BrowseControl ID="BrowseControlTovJogiSzemelyIDBrowse" runat="server" />
    <uc:BreakLine ID="BreakLine3" runat="server" />
    <uc:InputDropDown ID="InputDropDownMegszOkaID" runat="server" Field="MegszOkaID" Table="EllFelvetel" />
    <uc:BrowseButton ID="BrowseButtonMegszOkaID" runat="server" />
    <uc:InputText ID="InputTextMegsz_indok" runat="server" Field="Megsz_indok" Table="EllFelvetel" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <asp:Label ID="LabelMegszJogiSzemelyID" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBMegszJogiSzemelyID" runat="server" Field="MegszJogiSzemelyID" Table="GyHivTartasdijMegelloleg" DataSourceID="dsGyamHivMegsz" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
        <asp:ListItem Value="" Text="" />
    </BelneDex:DropDownListDB>
    <asp:SqlDataSource ID="dsGyamHivMegsz" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
    <uc:BrowseControl ID="BrowseControlGyamHivMegszBrowse" runat="server" />
    <asp:Label ID="LabelMegszHat" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxMegszHat" runat="server" Field="MegszUgyiratszam" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateMegsz_HatKelte" runat="server" Field="Megsz_HatKelte" Table="EllFelvetel" />
    <uc:InputDate ID="InputDateMegsz_HatJogero" runat="server" Field="Megsz_HatJogero" Table="EllFelvetel" />
    <uc:InputDropDown ID="InputDropDownUtalasTipusID" runat="server" Field="UtalasTipusID" Table="EllFelvetel" />
    <asp:Label ID="LabelPFelvUgyfelID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorPFelvUgyfelID" runat="server" ControlToValidate="TextBoxInPairsPFelvUgyfelID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPFelvUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorPFelvUgyfelID" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvUgyfelID" runat="server" Field="PFelvUgyfelID" Table="EllFelvetel" />
    <asp:Label ID="LabelPFelvszulido" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvUszulido" runat="server" />
    <uc:BrowseControl ID="BrowseControlPFelvUgyfelIDBrowse" runat="server" />
    <asp:Label ID="LabelPFelvJogiSzemelyID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorPFelvJogiSzemelyID" runat="server" ControlToValidate="TextBoxInPairsPFelvJogiSzemelyID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPFelvJogiSzemelyID" runat="server" TargetControlID="RequiredFieldValidatorPFelvJogiSzemelyID" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvJogiSzemelyID" runat="server" Field="PFelvJogiSzemelyID" Table="EllFelvetel" />
    <uc:MessageControl ID="MessageControlPFelvID" runat="server" />
    <uc:BrowseControl ID="BrowseControlPfelvJogiSzemelyIDBrowse" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxmegjegyzes" runat="server" Field="Megjegyzes" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" Field="RogzitoIDA" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" Field="ModulID" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBEllFormaID" runat="server" Field="EllFormaID" Table="EllFelvetel" />
    <BelneDex:TextBoxDB ID="TextBoxDBJogcimID" runat="server" Field="JogcimID" Table="EllFelvetel" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszunt" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyszeri" runat="server" />
    <uc:Popup ID="PopupMegszOkaID" runat="server" />
</asp:Panel>
