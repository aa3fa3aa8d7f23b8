<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:MasterControl ID="MyMasterControl" runat="server" />
    <asp:Panel ID="PanelTamogatasok" runat="server" />
    <asp:Label ID="LabelAllapotFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
    <asp:Label ID="LabelIntezkedesFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListIntezkedesFeltetel" runat="server" />
    <asp:Label ID="LabelTertiv" runat="server" />
    <asp:DropDownList ID="DropDownListTertiv" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyread" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktivak" runat="server" />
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
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="qMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM (SELECT F.FelvetelID, F.ModulID, F.EllformaID, F.UgyintezoID, CONVERT(VARCHAR(10), F.FelvetelDatuma, 102) AS FelvetelDatuma, F.FelvUgyiratszam, U.UgyfelNev, EF.EllFormaTeljesNev AS Ellatas, J.Jogcim, CONVERT(VARCHAR(10), F.FolyositasDatum, 102) AS FolyositasDatum, CONVERT(VARCHAR(10), F.MegszunesDatuma, 102) AS MegszunesDatuma, F.KikuldDatuma, F.AtvetelDatuma, F.Kikuld2Datuma, F.Atvetel2Datuma FROM EllFelvetel F LEFT OUTER JOIN EllForma EF ON F.EllFormaID = EF.EllFormaID LEFT OUTER JOIN EllJogcim J ON F.JogcimID = J.JogcimID LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID = U.UgyfelID WHERE F.Rontott = @Rontott @Aktiv AND (EF.DBTipus = 2 OR EF.DBTipus = @DBTipus)) F where ModulID = @ModulID ORDER BY FelvetelID DESC">
                <SelectParameters>
                    <asp:Parameter Name="modulid" />
                    <asp:Parameter Name="DBTipus" />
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
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsKerelem" runat="server" />
                <uc:MessageControl ID="MessageControlKerelemID" runat="server" />
                <uc:BrowseControl ID="BrowseControlKerelemBrowse" runat="server" />
                <uc:InputDate ID="InputDateAllaskerKimeritese" runat="server" />
                <asp:Label ID="LabelEllatasAzon" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEllatasAzon" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleEllatasAzon" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPtelKerelemID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPtelFelvetelID" runat="server" />
                <asp:Label ID="LabelCaptionEllatas" runat="server" />
                <asp:Label ID="LabelUgyfelID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorEgyfojov" runat="server" ControlToValidate="EgyFoJovControlMegall$InputTextSimpleEgyFoJov$TBText" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEgyfojov" runat="server" TargetControlID="RequiredFieldValidatorEgyfojov" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" />
                <uc:MessageControl ID="MessageControlUgyfelID" runat="server" />
                <asp:Label ID="LabelSzulIdo" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzulIdo" runat="server" />
                <asp:Label ID="LabelAnyjaNeve" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsAnyjaNeve" runat="server" />
                <asp:Label ID="LabelCim" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsCime" runat="server" />
                <uc:InputText ID="InputTextTAJSzam" runat="server" />
                <uc:InputText ID="InputTextAdoszam" runat="server" />
                <asp:Label ID="LabelCaptionHatarozat" runat="server" />
                <asp:Label ID="LabelFelvUgyiratszam" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorFelvUgyiratszam" runat="server" ControlToValidate="TextBoxDBFelvUgyiratszam" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderFelvUgyiratszam" runat="server" TargetControlID="RequiredFieldValidatorFelvUgyiratszam" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvUgyiratszam" runat="server" />
                <uc:InputDate ID="InputDateFelvetelDatuma" runat="server" />
                <asp:ImageButton ID="ImageButtonDateCopy" runat="server" />
                <uc:InputDate ID="InputDateKiadmanyozasdatuma" runat="server" />
                <uc:InputDate ID="InputDateGondozasHatarozatJogeros" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleMegallapito" runat="server" />
                <uc:BreakLine ID="Breakline5" runat="server" />
                <uc:InputDate ID="InputDateKikuldDatuma" runat="server" />
                <uc:InputDate ID="InputDateAtvetelDatuma" runat="server" />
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
                <asp:Label ID="LabelJogiKepviseloID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorJogiKepviseloID" runat="server" ControlToValidate="TextBoxInPairsJogiKepviseloID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderJogiKepviseloID" runat="server" TargetControlID="RequiredFieldValidatorJogiKepviseloID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiKepviseloID" runat="server" />
                <uc:BrowseControl ID="BrowseControlJogiKepviseloIDBrowse" runat="server" />
                <asp:Label ID="LabelKepviseltID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorKepviseltID" runat="server" ControlToValidate="TextBoxInPairsKepviseltID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderKepviseltID" runat="server" TargetControlID="RequiredFieldValidatorKepviseltID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviseltID" runat="server" />
                <uc:BrowseControl ID="BrowseControlKepviseltIDBrowse" runat="server" />
                <asp:Label ID="LabelVisszafizetoID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsVisszafizetoID" runat="server" />
                <uc:BrowseControl ID="BrowseControlVisszafizetoIDBrowse" runat="server" />
                <uc:BreakLine ID="Breakline6" runat="server" />
                <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
                <asp:Label ID="LabelUgyintezoID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyintezoID" runat="server" ControlToValidate="TextBoxInPairsUgyintezoID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyintezoID" runat="server" TargetControlID="RequiredFieldValidatorUgyintezoID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyintezoID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonUgyintezo" runat="server" />
                <uc:BreakLine ID="Breakline4" runat="server" />
                <uc:InputDate ID="InputDateFolyositasDatum" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorEgyfoJovMegszunesDatuma" runat="server" ControlToValidate="InputDateMegszunesDatuma$TextBoxDBDatum" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEgyfoJovMegszunesDatuma" runat="server" TargetControlID="RequiredFieldValidatorEgyfoJovMegszunesDatuma" />
                <uc:InputDate ID="InputDateMegszunesDatuma" runat="server" />
                <uc:MessageControl ID="MessageControlMegszunes" runat="server" />
                <uc:InputDate ID="InputDateJogosultsagVege" runat="server" />
                <uc:InputDate ID="InputDateEUVege" runat="server" />
                <BelneDex:GraphicalCheckBox ID="CheckBoxFiatalGyermek" runat="server" />
                <asp:Label ID="LabelCsaladtagok" runat="server" />
                <uc:BreakLine ID="Breakline15" runat="server" />
                <uc:MessageControl ID="MessageControlJovSzamol" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvPenznemID" runat="server" />
                <uc:EgyFoJovControl ID="EgyFoJovControlMegall" runat="server" />
                <asp:Panel ID="VedettKor" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKerelemosszeg" runat="server" />
                <asp:Label ID="LabelMegszuntetes" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszunt" runat="server" />
                <uc:BreakLine ID="Breakline1" runat="server" />
                <asp:Label ID="LabelMegszUgyiratszam" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBMegszUgyiratszam" runat="server" />
                <uc:MessageControl ID="MessageControlMegszUgyiratszam" runat="server" />
                <asp:ImageButton ID="ImageButtonKorabbiAthoz" runat="server" />
                <uc:InputDate ID="InputDateMegsz_HatKelte" runat="server" />
                <uc:InputDate ID="InputDateMegsz_HatJogero" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleMegszunteto" runat="server" />
                <asp:Label ID="LabelMegszOkaID" runat="server" />
                <asp:DropDownList ID="DropDownListMegszOkaID" runat="server" />
                <asp:SqlDataSource ID="DSMegszOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT M.MegszOkaID, M.MegszuntetesOka FROM EllMegszuntetesOka M LEFT OUTER JOIN EllForma F ON M.EllFormaID = F.EllFormaID WHERE M.Aktiv = 1 AND (F.DBTipus IS NULL OR F.DBTipus IN (2, @DBTipus)) AND (ISNULL(M.EllFormaID, @EllFormaID) = @EllFormaID OR @EllFormaID = 0) ORDER BY M.MegszuntetesOka"></asp:SqlDataSource>
                <uc:MessageControl ID="MessageControlMegszOkaID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBMegszPenznemID" runat="server" />
                <uc:EgyFoJovExtendedControl ID="EgyFoJovExtendedControlMegsz" runat="server" />
                <uc:InputTextSimple ID="InputTextMegsz_indok" runat="server" />
                <uc:InputDate ID="InputDateMegszOkKor" runat="server" />
                <uc:BreakLine ID="Breakline8" runat="server" />
                <uc:InputDate ID="InputDateKikuld2Datuma" runat="server" />
                <uc:InputDate ID="InputDateAtvetel2Datuma" runat="server" />
                <uc:BreakLine ID="Breakline9" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <asp:TextBox ID="TextBoxTerti2megjegy" runat="server" />
                <asp:Label ID="LabelUtalas" runat="server" />
                <uc:InputDropDown ID="InputDropDownUtalasTipusID" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonPFelvUgyfelID" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonPFelvJogiSzemelyID" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleUtSzamla" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleUtCim" runat="server" />
                <uc:BreakLine ID="BreaklineUt" runat="server" />
                <asp:Label ID="LabelUt" runat="server" />
                <asp:Label ID="LabelEgyeb" runat="server" />
                <asp:Literal ID="LiteralApoltBegin" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonApolt_ID" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAgID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg" runat="server" />
                <asp:ImageButton ID="iBtnUgyfelTorzslap" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownKeresotevekenysegetFolytat" runat="server" />
                <asp:Literal ID="LiteralApoltEnd" runat="server" />
                <asp:Literal ID="LiteralKgyBegin" runat="server" />
                <uc:KozgyogyControl ID="KozgyogyControlMain" runat="server" />
                <asp:Literal ID="LiteralKgyEnd" runat="server" />
                <asp:Literal ID="LiteralGondozBegin" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonGondoz1_ID" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAg1ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg1" runat="server" />
                <asp:ImageButton ID="iBtnUgyfelTorzslap1" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap1" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownGondKeresotevekenysegetFolytat" runat="server" />
                <asp:Literal ID="LiteralGondozEnd" runat="server" />
                <asp:Literal ID="LiteralGondozTobbBegin" runat="server" />
                <uc:BreakLine ID="Breakline11" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonGondoz2_ID" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAg2ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg2" runat="server" />
                <asp:ImageButton ID="iBtnUgyfelTorzslap2" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap2" runat="server" />
                <uc:BreakLine ID="Breakline12" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonGondoz3_ID" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAg3ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg3" runat="server" />
                <asp:ImageButton ID="iBtnUgyfelTorzslap3" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap3" runat="server" />
                <asp:Literal ID="LiteralGondozTobbEnd" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownSimpleFoglalkOsztalyID" runat="server" />
                <div id="DivGraphicalCheckBoxOsszesFoglalkOsztaly" runat="server"></div>
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOsszesFoglalkOsztaly" runat="server" />
                <uc:FokaControl ID="FokaTamogatas" runat="server" />
                <asp:Label ID="LabelCaptionmegjegyzes" runat="server" />
                <asp:TextBox ID="TextBoxmegjegyzes" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" />
                <uc:InputDate ID="InputDateKovFelulVizsg" runat="server" />
                <uc:InputDate ID="InputDateKovetkezoEllenorzes" runat="server" />
                <uc:KorlevelControl ID="MyKorlevelControl" runat="server" />
                <uc:InputDate ID="InputDateModifyDate" runat="server" />
                <asp:Label ID="lblModifyUserID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsModifyUserID" runat="server" />
                <asp:Label ID="LabelCaptionRontott" runat="server" />
                <uc:BreakLine ID="Breakline10" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxRontott" runat="server" />
                <uc:GOHome ID="GOHomeBasic" runat="server" />
                <uc:Popup ID="PopupUgyintezo" runat="server" />
                <uc:Popup ID="PopupAPDRokoniAg" runat="server" />
                <uc:Popup ID="PopupGYODRokoniAg" runat="server" />
                <uc:Popup ID="PopupGYODRokoniAg2" runat="server" />
                <uc:Popup ID="PopupGYODRokoniAg3" runat="server" />
                <uc:Popup ID="PopupEllatasJogcim" runat="server" />
                <uc:Popup ID="PopupApolt" runat="server" />
                <uc:Popup ID="PopupFelUgyfel" runat="server" />
                <uc:Popup ID="PopupPFelvJogiSzemelyID" runat="server" />
                <uc:Popup ID="PopupGondoz1" runat="server" />
                <uc:Popup ID="PopupGondoz2" runat="server" />
                <uc:Popup ID="PopupGondoz3" runat="server" />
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
                <uc:SzamolFhtControl ID="SzamolFhtControlUpdate" runat="server" />
                <uc:BrowseControl ID="BrowseControlPenzOsszeg" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPenznem" runat="server" />
                <uc:MessageControl ID="MessageControlSzamol" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEloirasID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBE_FelvetelID" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlPugyPenzugy" runat="server" HeaderText="TabPanelTempControlPugyPenzugy">
            <ContentTemplate>
                <uc:TempControl ID="TempControlPenzugy" runat="server" />
                <asp:SqlDataSource ID="dspenzugy" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <uc:PugyControl ID="PugyControlBase" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlEllSzunet" runat="server" HeaderText="TabPanelTempControlEllSzunet">
            <ContentTemplate>
                <uc:TempControl ID="TempControlSzunet" runat="server" />
                <asp:SqlDataSource ID="dsSzunet" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
                <asp:Panel ID="TempControlokSzunet" runat="server" />
                <uc:MessageControl ID="MessageControlSzuneteles" runat="server" />
                <uc:InputDate ID="InputDateKezdete" runat="server" />
                <uc:InputDate ID="InputDateVege" runat="server" />
                <uc:InputDate ID="InputDateVarhatoVege" runat="server" />
                <asp:Label ID="LabelSzunetOka" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorSzunetOkaID" runat="server" ControlToValidate="DropDownListSzunetOkaID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSzunetOkaID" runat="server" TargetControlID="RequiredFieldValidatorSzunetOkaID" />
                <asp:DropDownList ID="DropDownListSzunetOkaID" runat="server" />
                <uc:InputDate ID="InputDateMegszOkBejelent" runat="server" />
                <asp:Label ID="LabelSzunVFelFugg" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorSzunVFelFugg" runat="server" ControlToValidate="DropDownListDBSzunVFelFugg" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSzunVFelFugg" runat="server" TargetControlID="RequiredFieldValidatorSzunVFelFugg" />
                <BelneDex:DropDownListDB ID="DropDownListDBSzunVFelFugg" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFellebbezett" runat="server" />
                <uc:BreakLine ID="Breakline2" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleKezdeteHatSzam" runat="server" />
                <uc:InputDate ID="InputDateHat_Kelte" runat="server" />
                <uc:InputDate ID="InputDateJogero" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleElbirAzon" runat="server" />
                <uc:BreakLine ID="Breakline3" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxLezaras" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleVegeHatSzam" runat="server" />
                <uc:InputDate ID="InputDateHatarozatKelteVege" runat="server" />
                <uc:InputDate ID="InputDateHatarozatJogerosVege" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleVegeElbirAzon" runat="server" />
                <uc:InputDate ID="InputDateJelentkezesIdeje" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzunetID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSubReady" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFokaSzunetID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFszhPostID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFszhDelID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFokaUgyfelID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFokaErr" runat="server" />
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
        <ajaxToolkit:TabPanel ID="TabPanelVisszafizetes" runat="server" HeaderText="TabPanelVisszafizetes">
            <ContentTemplate>
                <uc:ViszFizControl ID="ViszFizControlBase" runat="server" />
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
                <uc:FokaInfo ID="MyFokaInfo" runat="server" />
                <uc:PenzugyShortDatas ID="PenzugyShortDatasControl" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
