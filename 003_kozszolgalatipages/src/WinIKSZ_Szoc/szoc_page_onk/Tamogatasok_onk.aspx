<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.Tamogatasok_onk" %>
<%@ Register TagPrefix="onk" TagName="AdossagRendezes" Src="~/pages/WinIKSZ_Szoc/szoc_page_onk/AdossagRendezes.ascx" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelTamogatasok" runat="server" />
    <asp:Label ID="LabelAllapotFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
    <asp:Label ID="LabelIntezkedesFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListIntezkedesFeltetel" runat="server" />
    <asp:Label ID="LabelTertiv" runat="server" />
    <asp:DropDownList ID="DropDownListTertiv" runat="server" />
    <asp:Label ID="LabelStatusz" runat="server" />
    <asp:DropDownList ID="DropDownListElo" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyread" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsakRontott" runat="server" />
    <asp:Label ID="LabelUgyfelKeres" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelKeres" runat="server" />
    <uc:BrowseControl ID="BrowseControlUgyfelKeres" runat="server" />
    <asp:Label ID="LabelKepviseloKeres" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviseloKeres" runat="server" />
    <uc:BrowseControl ID="BrowseControlKepviseloKeres" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="ViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                <asp:BoundField DataField="FelvetelID" HeaderText="FelvetelID" />
                <asp:BoundField DataField="FelvetelDatuma" HeaderText="FelvetelDatuma" />
                <asp:BoundField DataField="FelvUgyiratszam" HeaderText="FelvUgyiratszam" />
                <asp:BoundField DataField="UgyfelNev" HeaderText="UgyfelNev" />
                <asp:BoundField DataField="Ellatas" HeaderText="Ellatas" />
                <asp:BoundField DataField="Jogcim" HeaderText="Jogcim" />
                <asp:BoundField DataField="FolyositasDatum" HeaderText="FolyositasDatum" />
                <asp:BoundField DataField="MegszunesDatuma" HeaderText="MegszunesDatuma" />
                <asp:ImageField DataImageUrlField="URL" HeaderText="URL" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="qMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.FelvetelID, CONVERT(VARCHAR(10), F.FelvetelDatuma, 102) AS FelvetelDatuma, F.FelvUgyiratszam, U.UgyfelNev, EF.EllFormaTeljesNev AS Ellatas, J.Jogcim, CONVERT(VARCHAR(10), F.FolyositasDatum, 102) AS FolyositasDatum, CONVERT(VARCHAR(10), F.MegszunesDatuma, 102) AS MegszunesDatuma, '~/images_elemek/KSZH_TAMOGATAS_' + CASE WHEN J.Folyositas = 'E' THEN 'GRAY' WHEN F.Megszunt = 1 THEN 'RED' WHEN dbo.szunetel(F.FelvetelID, GETDATE()) = 1 THEN 'GREEN' ELSE 'PURPLE' END + '.png' AS URL FROM EllFelvetel F LEFT OUTER JOIN EllForma EF ON F.EllFormaID = EF.EllFormaID LEFT OUTER JOIN EllJogcim J ON F.JogcimID = J.JogcimID LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID = U.UgyfelID WHERE F.ModulID = @ModulID AND F.Rontott = 0 AND (@Elo) ORDER BY F.FelvetelID DESC">
                <SelectParameters>
                    <asp:Parameter Name="ModulID" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <img id="ImgDown" runat="server" alt="" />
                <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                <asp:Label ID="LabelCaptionCaptionKerelem" runat="server" />
                <asp:Label ID="LabelKerelemBeadasDatuma" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsKerelemBeadasDatuma" runat="server" />
                <asp:Label ID="LabelKerelemID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorIktatoszam" runat="server" ControlToValidate="TextBoxInPairsKerelem" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderIktatoszam" runat="server" TargetControlID="RequiredFieldValidatorIktatoszam" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsKerelem" runat="server" />
                <uc:MessageControl ID="MessageControlKerelemID" runat="server" />
                <uc:BrowseControl ID="BrowseControlKerelemBrowse" runat="server" />
                <asp:Label ID="LabelEllatasAzon" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEllatasAzon" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPtelKerelemID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPtelFelvetelID" runat="server" />
                <asp:Label ID="LabelCaptionEllatas" runat="server" />
                <asp:Label ID="LabelUgyfelID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorEgyfojov" runat="server" ControlToValidate="EgyFoJovControlMegall$InputTextSimpleEgyFoJov$TBText" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEgyfojov" runat="server" TargetControlID="RequiredFieldValidatorEgyfojov" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" />
                <uc:BrowseControl ID="BrowseControlUgyfelBrowse" runat="server" />
                <asp:Label ID="LabelSzulIdo" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzulIdo" runat="server" />
                <asp:Label ID="LabelSzulHely" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzulHely" runat="server" />
                <asp:Label ID="LabelAnyjaNeve" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsAnyjaNeve" runat="server" />
                <asp:Label ID="LabelCim" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsCime" runat="server" />
                <asp:Label ID="LabelTAJ" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorTAJ" runat="server" ControlToValidate="TextBoxInPairsTAJ" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderTAJ" runat="server" TargetControlID="RequiredFieldValidatorTAJ" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsTAJ" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBox_NincsTAJ" runat="server" />
                <asp:Label ID="LabelSzamlaszam" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzamlaszam" runat="server" />
                <asp:Label ID="LabelIskola" runat="server" />
                <BelneDex:DropDownListDB ID="DropDownListDBIskola" runat="server" />
                <uc:InputDate ID="JogviszonyKezdete" runat="server" />
                <uc:InputDate ID="JogviszonyVege" runat="server" />
                <uc:BrowseButton ID="BrowseButtonIntezmeny" runat="server" />
                <asp:Label ID="LabelCaptionHatarozat" runat="server" />
                <asp:Label ID="LabelFelvUgyiratszam" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorFelvUgyiratszam" runat="server" ControlToValidate="TextBoxDBFelvUgyiratszam" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderFelvUgyiratszam" runat="server" TargetControlID="RequiredFieldValidatorFelvUgyiratszam" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvUgyiratszam" runat="server" />
                <uc:InputDate ID="InputDateFelvetelDatuma" runat="server" />
                <uc:InputText ID="InputTextKiadmanyozasHelye" runat="server" />
                <uc:InputDate ID="InputDateKiadmanyozasdatuma" runat="server" />
                <asp:UpdatePanel ID="MyUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <uc:InputDate ID="InputDateFellebbezesDatuma" runat="server" />
                <uc:InputDate ID="InputDateFellebbezesDatuma1" runat="server" />
                <uc:InputDate ID="InputDateGondozasHatarozatJogeros" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleMegallapito" runat="server" />
                <uc:BreakLine ID="Breakline5" runat="server" />
                <uc:InputDate ID="InputDateKikuldDatuma" runat="server" />
                <uc:InputDate ID="InputDateAtvetelDatuma" runat="server" />
                <uc:InputText ID="InputTextDontesFejlecebenMegjelenoMegnevezes" runat="server" />
                <uc:InputDropDown ID="InputDropDownEloreLemondFelleb" runat="server" />
                <uc:BreakLine ID="Breakline7" runat="server" />
                <asp:Label ID="LabelTertiMegj" runat="server" />
                <asp:TextBox ID="TextBoxTertimegjegy" runat="server" />
                <asp:Literal ID="LiteralPtlNewRow" runat="server" />
                <uc:PtellData ID="PtellDataBAsic" runat="server" />
                <asp:Label ID="LabelEllatasPlus" runat="server" />
                <asp:Label ID="LabelKepviseloID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorKepviseloID" runat="server" ControlToValidate="TextBoxInPairsKepviseloID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderKepviseloID" runat="server" TargetControlID="RequiredFieldValidatorKepviseloID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviseloID" runat="server" />
                <uc:BrowseControl ID="BrowseControlKepviseloIDBrowse" runat="server" />
                <uc:InputDropDown ID="InputDropDownTartKotGyam" runat="server" />
                <asp:Label ID="LabelJogiKepviseloID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorJogiKepviseloID" runat="server" ControlToValidate="TextBoxInPairsJogiKepviseloID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderJogiKepviseloID" runat="server" TargetControlID="RequiredFieldValidatorJogiKepviseloID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiKepviseloID" runat="server" />
                <uc:BrowseControl ID="BrowseControlJogiKepviseloIDBrowse" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKepviseltID" runat="server" />
                <asp:Label ID="LabelVisszafizetoID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsVisszafizetoID" runat="server" />
                <uc:BrowseControl ID="BrowseControlVisszafizetoIDBrowse" runat="server" />
                <uc:BreakLine ID="BLalap6" runat="server" />
                <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBox_NincsKerelem" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyebGyak" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyedulNevelo" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyamulKirendelt" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTartosBeteg" runat="server" />
                <BelneDex:GraphicalCheckBox ID="TextBoxDBHaviRendszeresEgyeb" runat="server" />
                <asp:Label ID="LabelUgyintezoID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyintezoID" runat="server" ControlToValidate="TextBoxInPairsUgyintezoID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyintezoID" runat="server" TargetControlID="RequiredFieldValidatorUgyintezoID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyintezoID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonUgyintezo" runat="server" />
                <uc:BreakLine ID="BLAlap4" runat="server" />
                <uc:InputDate ID="InputDateFolyositasDatum" runat="server" />
                <uc:InputDate ID="InputDateMegszunesDatuma" runat="server" />
                <uc:MessageControl ID="MessageControlMegszunes" runat="server" />
                <uc:InputDate ID="InputDateJogosultsagVege" runat="server" />
                <uc:MessageControl ID="MessageControlJovSzamol" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvPenznemID" runat="server" />
                <uc:EgyFoJovControl ID="EgyFoJovControlMegall" runat="server" />
                <uc:InputDropDown ID="InputDropDownJogallas" runat="server" />
                <uc:BreakLine ID="BreaklineAdossagRendezes" runat="server" />
                <onk:AdossagRendezes ID="AdossagRendezesMain" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownAdosagMegszOkaID" runat="server" />
                <asp:Label ID="LabelElsoKifizetes" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorElsoKifizetes" runat="server" ControlToValidate="TextBoxDBElsoKifizetes" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderElsoKifizetes" runat="server" TargetControlID="RequiredFieldValidatorElsoKifizetes" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderElsoKifizetes" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBElsoKifizetes" runat="server" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtenderElsoKifizetes" runat="server" />
                <asp:Label ID="LabelUtolsoKifizetes" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUtolsoKifizetes" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBUtolsoKifizetes" runat="server" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtenderUtolsoKifizetes" runat="server" />
                <uc:MessageControl ID="MessageControlUtolsoKifizetes" runat="server" />
                <asp:Panel ID="VedettKor" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKerelemosszeg" runat="server" />
                <asp:Label ID="LabelMegszuntetes" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszunt" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFelulMegszunt" runat="server" />
                <uc:BreakLine ID="Breakline1" runat="server" />
                <asp:Label ID="LabelMegszUgyiratszam" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBMegszUgyiratszam" runat="server" />
                <uc:MessageControl ID="MessageControlMegszUgyiratszam" runat="server" />
                <asp:ImageButton ID="ImageButtonKorabbiAthoz" runat="server" />
                <uc:InputDate ID="InputDateMegsz_HatKelte" runat="server" />
                <uc:InputDate ID="InputDateMegsz_HatJogero" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleMegszunteto" runat="server" />
                <uc:InputDropDown ID="InputDropDownSimpleMegszOkaID" runat="server" />
                <asp:SqlDataSource ID="DSMegszOka" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <uc:MessageControl ID="MessageControlMegszOkaID" runat="server" />
                <asp:Label ID="LabelMegszEgyFoJov" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMegszEgyFoJov" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBMegszEgyFoJov" runat="server" />
                <uc:MessageControl ID="MessageControlMegszEgyFoJov" runat="server" />
                <uc:BrowseControl ID="BrowseControlMegszEgyFoJovBrowse" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBMegszPenznemID" runat="server" />
                <uc:InputTextSimple ID="InputTextMegsz_indok" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegsz_Fellebbezett" runat="server" />
                <uc:BreakLine ID="Breakline8" runat="server" />
                <uc:InputDate ID="InputDateKikuld2Datuma" runat="server" />
                <uc:InputDate ID="InputDateAtvetel2Datuma" runat="server" />
                <uc:InputDropDown ID="InputDropDownJogosulatlanEllatas" runat="server" />
                <uc:InputDropDown ID="InputDropDownRosszhiszemu" runat="server" />
                <uc:InputDate ID="InputDateVisszateritesKezdete" runat="server" />
                <uc:InputDate ID="InputDateVisszateritesVege" runat="server" />
                <uc:InputText ID="InputTextVisszateritendoOsszeg" runat="server" />
                <uc:BreakLine ID="Breakline9" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <asp:TextBox ID="TextBoxTerti2megjegy" runat="server" />
                <asp:Label ID="LabelUtalas" runat="server" />
                <asp:Label ID="LabelUtalasTipusID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUtalasTipusID" runat="server" ControlToValidate="DropDownListUtalasTipusID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUtalasTipusID" runat="server" TargetControlID="RequiredFieldValidatorUtalasTipusID" />
                <asp:DropDownList ID="DropDownListUtalasTipusID" runat="server" />
                <asp:Label ID="LabelPFelvUgyfelID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorPFelvUgyfelID" runat="server" ControlToValidate="TextBoxInPairsPFelvUgyfelID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPFelvUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorPFelvUgyfelID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvUgyfelID" runat="server" />
                <asp:Label ID="LabelPFelvszulido" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvUszulido" runat="server" />
                <uc:BrowseControl ID="BrowseControlPFelvUgyfelIDBrowse" runat="server" />
                <asp:Label ID="LabelPFelvJogiSzemelyID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorPFelvJogiSzemelyID" runat="server" ControlToValidate="TextBoxInPairsPFelvJogiSzemelyID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPFelvJogiSzemelyID" runat="server" TargetControlID="RequiredFieldValidatorPFelvJogiSzemelyID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsPFelvJogiSzemelyID" runat="server" />
                <uc:MessageControl ID="MessageControlPFelvID" runat="server" />
                <uc:BrowseControl ID="BrowseControlPfelvJogiSzemelyIDBrowse" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTelepKartyaFiz" runat="server" />
                <asp:Label ID="Label2" runat="server" />
                <asp:Label ID="LabelUgyfelKartyaID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelKartyaID" runat="server" ControlToValidate="DropDownListUgyfelKartyaID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelKartyaID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelKartyaID" />
                <asp:DropDownList ID="DropDownListUgyfelKartyaID" runat="server" />
                <asp:SqlDataSource ID="DSUgyfelKartya" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT UK.UgyfelKartyaID, UK.Kartyaszam + ' ' + ISNULL(TK.KartyaMegnevezes, '') AS Kartya FROM SzeUgyfelKartya UK LEFT OUTER JOIN TelepKartya TK ON UK.KartyaID = TK.KartyaID WHERE UK.UgyfelID = @ugyfelId AND UK.ErvenyessegKezdete <= '@datum' ORDER BY UK.ErvenyessegKezdete DESC"></asp:SqlDataSource>
                <uc:MessageControl ID="MessageControlUgyfelKartya" runat="server" />
                <asp:Label ID="LabelZsebID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorZsebID" runat="server" ControlToValidate="DropDownListZsebID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderZsebID" runat="server" TargetControlID="RequiredFieldValidatorZsebID" />
                <asp:DropDownList ID="DropDownListZsebID" runat="server" />
                <asp:SqlDataSource ID="DSZseb" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Z.ZsebID, Z.ZsebMegnevezes FROM TelepKartyaZseb Z INNER JOIN SzeUgyfelKartya UK ON UK.KartyaID = Z.KartyaID WHERE UK.UgyfelKartyaID = @kartyaId ORDER BY Z.ZsebMegnevezes"></asp:SqlDataSource>
                <uc:MessageControl ID="MessageControlZsebID" runat="server" />
                <div id="div_egyebgroup" runat="server"></div>
                <asp:Label ID="LabelEgyeb" runat="server" />
                <asp:Literal ID="LiteralApoltBegin" runat="server" />
                <asp:Label ID="LabelApolt_ID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorApolt_ID" runat="server" ControlToValidate="TextBoxInPairsApolt_ID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderApolt_ID" runat="server" TargetControlID="RequiredFieldValidatorApolt_ID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsApolt_ID" runat="server" />
                <uc:BrowseControl ID="BrowseControlApolt_IDBrowse" runat="server" />
                <asp:Label ID="LabelApoltSzulido" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsApoltSzulido" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAgID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg" runat="server" />
                <asp:ImageButton ID="iBtnUgyfelTorzslap" runat="server" OnClick="iBtnUgyfelTorzslap_Click" />
                <asp:LinkButton ID="lbUgyfelTorzslap" runat="server" OnClick="lbUgyfelTorzslap_Click" />
                <uc:InputDropDownSimple ID="InputDropDownKeresotevekenysegetFolytat" runat="server" />
                <asp:Literal ID="LiteralApoltEnd" runat="server" />
                <asp:Literal ID="LiteralKgyBegin" runat="server" />
                <asp:Literal ID="LiteralKgyEnd" runat="server" />
                <asp:Label ID="LabelCaptionmegjegyzes" runat="server" />
                <asp:TextBox ID="TextBoxmegjegyzes" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" />
                <uc:InputDate ID="InputDateKovFelulVizsg" runat="server" />
                <asp:Label ID="LabelCaptionRontott" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxRontott" runat="server" />
                <uc:GOHome ID="GOHomeBasic" runat="server" />
                <uc:Popup ID="PopupUgyintezo" runat="server" />
                <uc:Popup ID="PopupRokoniAg" runat="server" />
                <uc:Popup ID="PopupEllatasJogcim" runat="server" />
                <uc:Popup ID="PopupHitelezo" runat="server" />
                <uc:Popup ID="PopupIntezmeny" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlEllEloiras" runat="server" HeaderText="TabPanelTempControlEllEloiras">
            <ContentTemplate>
                <uc:TempControl ID="TempControlEloiras" runat="server" />
                <asp:SqlDataSource ID="dsEloiras" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:Panel ID="TempControlokEloiras" runat="server" />
                <asp:Label ID="LabelEloirasDatum" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorEloirasDatum" runat="server" ControlToValidate="TextBoxDBEloirasDatum" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEloirasDatum" runat="server" TargetControlID="RequiredFieldValidatorEloirasDatum" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEloirasDatum" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEloirasDatum" runat="server" />
                <ajaxToolkit:CalendarExtender ID="CalendarExtenderEloirasDatum" runat="server" />
                <uc:MessageControl ID="MessageControlEloirasDatum" runat="server" />
                <asp:Label ID="LabelPenzOsszeg" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorPenzOsszeg" runat="server" ControlToValidate="TextBoxDBPenzOsszeg" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPenzOsszeg" runat="server" TargetControlID="RequiredFieldValidatorPenzOsszeg" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderPenzOsszeg" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPenzOsszeg" runat="server" />
                <uc:BrowseControl ID="BrowseControlPenzOsszeg" runat="server" />
                <uc:MessageControl ID="MessageControlSzamol" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPenznem" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEloirasID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBE_FelvetelID" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlPugyPenzugy" runat="server" HeaderText="TabPanelTempControlPugyPenzugy">
            <ContentTemplate>
                <uc:TempControl ID="TempControlPenzugy" runat="server" OnRowDataBound="TempControlPenzugy_RowDataBound" />
                <asp:SqlDataSource ID="dspenzugy" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <uc:PugyControl ID="PugyControlBase" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlPugyLevonas" runat="server" HeaderText="TabPanelTempControlPugyLevonas">
            <ContentTemplate>
                <uc:TempControl ID="TempControlPugyLevonas" runat="server" />
                <asp:SqlDataSource ID="dsLevonas" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:SqlDataSource ID="dslevtipus" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <uc:LevonasControl ID="LevonasControlBase" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlEllFelulvizsgalat" runat="server" HeaderText="TabPanelTempControlEllFelulvizsgalat">
            <ContentTemplate>
                <uc:TempControl ID="TempControlEllFelulvizsgalat" runat="server" />
                <asp:SqlDataSource ID="dsfelulvizsg" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <uc:FelulvizsgFrame ID="FelulvizsgFrameBase" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlellKornyezetVizsgalat" runat="server" HeaderText="TabPanelTempControlellKornyezetVizsgalat">
            <ContentTemplate>
                <uc:TempControl ID="TempControlellKornyezetVizsgalat" runat="server" />
                <asp:SqlDataSource ID="dskornyvizsg" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:SqlDataSource ID="dsdolgozoV1" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:SqlDataSource ID="dsdolgozoV2" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <uc:KornyezetTFrame ID="KornyezetTFrameBase" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelEgyeb" runat="server" HeaderText="TabPanelEgyeb">
            <ContentTemplate>
                <asp:Panel ID="PanelEgyeb" runat="server" />
                <uc:AddonsFrame ID="AddonsFrame2" runat="server" />
                <asp:ImageButton ID="ImageButtonPost" runat="server" />
                <asp:Panel ID="PanelPostQuestion" runat="server" />
                <asp:Label ID="LabelPostButton" runat="server" />
                <asp:GridView ID="GridViewUgyanazonHaztartasbanLevoTagok" runat="server" />
                <asp:Label ID="LabelPostType" runat="server" />
                <asp:SqlDataSource ID="dsQuestion" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:ImageButton ID="ImageButtonPostButtonYES" runat="server" OnClick="ImageButtonPostButtonYES_Click" />
                <asp:ImageButton ID="ImageButtonPostButtonNO" runat="server" />
                <ajaxToolkit:ModalPopupExtender ID="PopupPost" runat="server" />
                <asp:ImageButton ID="ImageButtonPost2" runat="server" />
                <asp:Panel ID="PanelKepviseltek" runat="server" />
                <asp:Label ID="LabelKepviseltCaption" runat="server" />
                <asp:CheckBoxList ID="KepviseltekChk" runat="server" />
                <asp:SqlDataSource ID="SqlDataSourceKepviseltek" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:ImageButton ID="ImageButtonKepviseltekYES" runat="server" />
                <asp:ImageButton ID="ImageButtonKepviseltekNO" runat="server" />
                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderKepviseltek" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <uc:PtellInfo ID="PtellInfoBasic" runat="server" />
                <uc:PenzugyShortDatas ID="PenzugyShortDatasControl" runat="server" />
                <asp:SqlDataSource ID="dsEllRSZSUgyfelParam" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
