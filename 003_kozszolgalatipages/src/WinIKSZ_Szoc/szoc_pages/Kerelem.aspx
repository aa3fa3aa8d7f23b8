<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Kerelem" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Label ID="LabelAllapotFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
    <asp:Label ID="LabelEljarasIdotartama" runat="server" />
    <asp:DropDownList ID="DropDownListEljarasIdotartama" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerelem" runat="server" />
    <asp:Label ID="LabelTamogatas" runat="server" />
    <asp:DropDownList ID="DropDownListTamogatas" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonKepviseloKeres" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyread" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsakRontott" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                <asp:BoundField DataField="KerelemID" HeaderText="KerelemID" />
                <asp:BoundField DataField="BeadasDatuma" HeaderText="BeadasDatuma" />
                <asp:BoundField DataField="Ugyiratszam" HeaderText="Ugyiratszam" />
                <asp:BoundField DataField="UgyfelNev" HeaderText="UgyfelNev" />
                <asp:BoundField DataField="Ellatas" HeaderText="Ellatas" />
                <asp:BoundField DataField="Jogcim" HeaderText="Jogcim" />
                <asp:ImageField DataImageUrlField="URL" HeaderText="URL" />
                <asp:BoundField DataField="HH_v_HHH" HeaderText="HH_v_HHH" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="quMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T.KerelemID, CONVERT(VARCHAR(10), T.BeadasDatuma, 102) AS BeadasDatuma, T.Ugyiratszam, uf.UgyfelNev, EF.EllFormaTeljesNev AS Ellatas, uj.Jogcim, T.Allapot, '~/images_elemek/KSZH_' + CASE T.Allapot WHEN 'E' THEN 'PURPLE' WHEN 'N' THEN 'RED' ELSE 'GREEN' END + '_24_24.png' AS URL, (SELECT TOP 1 H.HH_v_HHH FROM SzeUgyfelHHH H WHERE H.UgyfelID = T.UgyfelID ORDER BY H.ErvenyessegKezdete DESC) AS HH_v_HHH FROM EllKerelem T LEFT OUTER JOIN EllForma EF ON T.EllFormaID = EF.EllFormaID LEFT OUTER JOIN EllJogcim uj ON T.JogcimID = uj.JogcimID LEFT OUTER JOIN SzeUgyfel uf ON T.UgyfelID = uf.UgyfelID WHERE (T.JogcimID IS NULL OR uj.JogcimID IS NOT NULL) AND T.Rontott = @Rontott AND T.ModulID = @ModulID AND (EF.DBTipus = 2 OR EF.DBTipus = @DBTipus) ORDER BY T.KerelemID DESC">
                <SelectParameters>
                    <asp:Parameter Name="ModulID" />
                    <asp:Parameter Name="DBTipus" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:SqlDataSource ID="dsElutasitasOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT O.ID, O.NEV FROM EllElutasitasOka O LEFT OUTER JOIN EllForma F ON O.EllFormaID = F.EllFormaID WHERE (F.DBTipus IS NULL OR F.DBTipus IN (2, @DBTipus)) AND (ISNULL(O.EllFormaID, @EllFormaID) = @EllFormaID OR @EllFormaID = 0) ORDER BY O.NEV">
                    <SelectParameters>
                        <asp:Parameter Name="DBTipus" />
                        <asp:Parameter Name="EllFormaID" />
                        <asp:Parameter Name="modulid" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <img id="ImgDown" runat="server" alt="" />
                <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                <asp:Label ID="LabelCaptionCaptionKerelem" runat="server" />
                <uc:InputDropDown ID="InputDropDownEljMegindMod" runat="server" />
                <uc:InputDate ID="InputDateBeadasDatuma" runat="server" />
                <uc:InputText ID="InputTextUgyiratszam" runat="server" />
                <uc:InputDate ID="InputDateFuggoHatKelte" runat="server" />
                <asp:ImageButton ID="ImageButtonDateCopy" runat="server" />
                <uc:InputDate ID="InputDateFuggoHatVege" runat="server" />
                <uc:BreakLine ID="Breakline1" runat="server" />
                <asp:Label ID="LabelKerelmezoID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsKerelmezoID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonKerelmezo" runat="server" />
                <uc:InputDropDown ID="InputDropDownKiegPenzEllat" runat="server" />
                <asp:Label ID="LabelJogiSzemelyID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiSzemelyID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonJogiSzemely" runat="server" />
                <asp:Label ID="LabelUgyintezoID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyintezoID" runat="server" ControlToValidate="TextBoxInPairsUgyintezoID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyintezoID" runat="server" TargetControlID="RequiredFieldValidatorUgyintezoID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyintezoID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonUgyintezo" runat="server" />
                <uc:BreakLine ID="Breakline3" runat="server" />
                <asp:Label ID="LabelAllapot" runat="server" />
                <asp:RequiredFieldValidator ID="RFVAllapot" runat="server" ControlToValidate="DropDownListAllapot" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="VCEAllapot" runat="server" TargetControlID="RFVAllapot" />
                <BelneDex:DropDownListDB ID="DropDownListAllapot" runat="server" />
                <uc:InputDate ID="InputDateSzunetelKezd" runat="server" />
                <uc:InputDate ID="InputDateAllapotDatum" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownEljarasiCselekmenyID" runat="server" />
                <uc:BreakLine ID="Breakline2" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleEllatasAzon" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleElbirAzon" runat="server" />
                <asp:Literal ID="LiteralPtlNewRow" runat="server" />
                <uc:PtellData ID="PtellDataBAsic" runat="server" />
                <asp:Literal ID="LiteralDivElutBegin" runat="server" />
                <asp:Label ID="LabelCaptionElutasitas" runat="server" />
                <uc:InputTextSimple ID="InputTextSimpleElutIktatoSzam" runat="server" />
                <uc:InputDate ID="InputDateKelte" runat="server" />
                <uc:InputDate ID="InputDateJogeroreEmelkedesDatuma" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFellebbezett" runat="server" />
                <asp:Label ID="LabelElutOkaID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorElutOkaID" runat="server" ControlToValidate="DropDownListElutOkaID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderElutOkaID" runat="server" TargetControlID="RequiredFieldValidatorElutOkaID" />
                <asp:DropDownList ID="DropDownListElutOkaID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonElutOka" runat="server" />
                <uc:BreakLine ID="Breakline5" runat="server" />
                <uc:InputDate ID="InputDateKikuldDatuma" runat="server" />
                <uc:InputDate ID="InputDateAtvetelDatuma" runat="server" />
                <uc:BreakLine ID="Breakline6" runat="server" />
                <asp:Label ID="LabelTertiMegj" runat="server" />
                <asp:TextBox ID="TextBoxTertimegjegy" runat="server" />
                <asp:Literal ID="LiteralDivElutEnd" runat="server" />
                <asp:Label ID="LabelUgyfelID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorPopupUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPopupUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorPopupUgyfelID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonUgyfel" runat="server" />
                <asp:Label ID="LabelSzulIdo" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzulIdo" runat="server" />
                <uc:InputDropDown ID="InputDropDownIgenyloMagaJogosult" runat="server" />
                <uc:InputDropDown ID="InputDropDownIgenyloGyam" runat="server" />
                <asp:Label ID="LabelAdoszam" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorAdoszam" runat="server" ControlToValidate="TextBoxDBAdoszam" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderAdoszam" runat="server" TargetControlID="RequiredFieldValidatorAdoszam" />
                <BelneDex:TextBoxDB ID="TextBoxDBAdoszam" runat="server" />
                <asp:Panel ID="PanelButtonPlus" runat="server" />
                <asp:ImageButton ID="OsszegFelad" runat="server" />
                <asp:Label ID="OsszegFeladLabel" runat="server" />
                <asp:Label ID="LabelHatralek" runat="server" />
                <asp:Label ID="Label1" runat="server" />
                <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
                <uc:InputText ID="InputRovidOkID" runat="server" />
                <uc:InputDropDown ID="InputDropDownJogallas" runat="server" />
                <asp:Label ID="LabelCsaladAdatai" runat="server" />
                <asp:Label ID="LabelHaztartasAdatai" runat="server" />
                <BelneDex:GraphicalCheckBox ID="CheckBoxFiatalGyermek" runat="server" />
                <asp:Label ID="LabelFiatalGyermekek" runat="server" />
                <BelneDex:GraphicalCheckBox ID="CheckBoxTanulo" runat="server" />
                <uc:InputDropDownSimple ID="DropDownListDBIskola" runat="server" />
                <uc:InputDate ID="JogviszonyKezdete" runat="server" />
                <uc:InputDate ID="JogviszonyVege" runat="server" />
                <uc:InputText ID="InputTextRendszPenzEll" runat="server" />
                <uc:InputText ID="InputTextOsszeg" runat="server" />
                <uc:BrowseControl ID="BrowseControlPenzOsszeg" runat="server" />
                <uc:MessageControl ID="MessageControl1" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBPenznem" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEgyfojovPenznemID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorEgyFoJovControl" runat="server" ControlToValidate="EgyFoJovControlKerel$InputTextSimpleEgyFoJov$TBText" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEgyFoJovControl" runat="server" TargetControlID="RequiredFieldValidatorEgyFoJovControl" />
                <uc:EgyFoJovControl ID="EgyFoJovControlKerel" runat="server" />
                <uc:SzamolFhtControl ID="SzamolFhtControlUpdate" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <asp:ImageButton ID="ImageButtonBeilleszt" runat="server" />
                <uc:MessageControl ID="MessageControlJovSav" runat="server" />
                <div id="DivControlSzamolFHTBrowse" runat="server"></div>
                <uc:BrowseControl ID="BrowseControlSzamolBrowse" runat="server" />
                <div id="DivControlSzamolLFTBrowse" runat="server"></div>
                <uc:BrowseControl ID="BrowseControlSzamolLFTBrowse" runat="server" />
                <uc:InputDropDown ID="InputDropDownKifizetesTipusa" runat="server" />
                <asp:Label ID="LabelSzamlaszam" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzamlaszam" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="Szamlaszam_FilteredTextBoxExtender_Szla1" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzla1" runat="server" />
                <asp:Label ID="SzamlaszamKot1" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="Szamlaszam_FilteredTextBoxExtender_Szla2" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzla2" runat="server" />
                <asp:Label ID="SzamlaszamKot2" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="Szamlaszam_FilteredTextBoxExtender_Szla3" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzla3" runat="server" />
                <uc:InputDate ID="InputDateAllaskerKimeritese" runat="server" />
                <uc:MessageControl ID="MessageControlSzamol" runat="server" />
                <uc:BreakLine ID="BreaklineAdossagRendezes" runat="server" />
                <uc:AdossagRendezes ID="AdossagRendezesMain" runat="server" />
                <asp:Literal ID="LiteralDivApoltBegin" runat="server" />
                <uc:BreakLine ID="Breakline4" runat="server" />
                <asp:Label ID="LabelApolt_ID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorApolt_ID" runat="server" ControlToValidate="TextBoxInPairsApolt_ID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderApolt_ID" runat="server" TargetControlID="RequiredFieldValidatorApolt_ID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsApolt_ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonApolt" runat="server" />
                <asp:Label ID="LabelApoltSzulido" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsApoltSzulido" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAgID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg" runat="server" />
                <div id="Div3" runat="server"></div>
                <asp:ImageButton ID="iBtnUgyfelTorzslap" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap" runat="server" />
                <asp:Literal ID="LiteralDivApoltEnd" runat="server" />
                <asp:Literal ID="LiteralDivGondozBegin" runat="server" />
                <uc:BreakLine ID="Breakline7" runat="server" />
                <asp:Label ID="LabelGondoz1_ID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorGondoz1_ID" runat="server" ControlToValidate="TextBoxInPairsGondoz1_ID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderGondoz1_ID" runat="server" TargetControlID="RequiredFieldValidatorGondoz1_ID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondoz1_ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonGondoz1" runat="server" />
                <asp:Label ID="LabelGondozSzulido1" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozSzulido1" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAg1ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg1" runat="server" />
                <div id="DivTorzslap1" runat="server"></div>
                <asp:ImageButton ID="iBtnUgyfelTorzslap1" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap1" runat="server" />
                <asp:Literal ID="LiteralDivGondozEnd" runat="server" />
                <asp:Literal ID="LiteralDivGondozTobbBegin" runat="server" />
                <uc:BreakLine ID="Breakline8" runat="server" />
                <asp:Label ID="LabelGondoz2_ID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorGondoz2_ID" runat="server" ControlToValidate="TextBoxInPairsGondoz2_ID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderGondoz2_ID" runat="server" TargetControlID="RequiredFieldValidatorGondoz2_ID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondoz2_ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonGondoz2" runat="server" />
                <asp:Label ID="LabelGondozSzulido2" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozSzulido2" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAg2ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg2" runat="server" />
                <div id="DivTorzslap2" runat="server"></div>
                <asp:ImageButton ID="iBtnUgyfelTorzslap2" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap2" runat="server" />
                <uc:BreakLine ID="Breakline9" runat="server" />
                <asp:Label ID="LabelGondoz3_ID" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidatorGondoz3_ID" runat="server" ControlToValidate="TextBoxInPairsGondoz3_ID" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderGondoz3_ID" runat="server" TargetControlID="RequiredFieldValidatorGondoz3_ID" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondoz3_ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonGondoz3" runat="server" />
                <asp:Label ID="LabelGondozSzulido3" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozSzulido3" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownRokoniAg3ID" runat="server" />
                <uc:BrowseButton ID="BrowseButtonRokoniAg3" runat="server" />
                <div id="DivTorzslap3" runat="server"></div>
                <asp:ImageButton ID="iBtnUgyfelTorzslap3" runat="server" />
                <asp:LinkButton ID="lbUgyfelTorzslap3" runat="server" />
                <asp:Literal ID="LiteralDivGondozTobbEnd" runat="server" />
                <uc:FokaControl ID="FokaTamogatas" runat="server" />
                <uc:KorlevelControl ID="MyKorlevelControl" runat="server" />
                <asp:Label ID="LabelCaptionCommit" runat="server" />
                <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerHatBizt" runat="server" />
                <uc:InputDate ID="InputDateModifyDate" runat="server" />
                <asp:Label ID="lblModifyUserID" runat="server" />
                <BelneDex:TextBoxInPairs ID="TextBoxInPairsModifyUserID" runat="server" />
                <asp:Label ID="LabelCaptionRontott" runat="server" />
                <uc:BreakLine ID="Breakline10" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxRontott" runat="server" />
                <uc:GOHome ID="GOHomeBasic" runat="server" />
                <uc:Popup ID="PopupKerelmezo" runat="server" />
                <uc:Popup ID="PopupUgyfel" runat="server" />
                <uc:Popup ID="PopupApolt" runat="server" />
                <uc:Popup ID="PopupJogiSzemely" runat="server" />
                <uc:Popup ID="PopupUgyintezo" runat="server" />
                <uc:Popup ID="PopupElutOka" runat="server" />
                <uc:Popup ID="PopupAPDRokoniAg" runat="server" />
                <uc:Popup ID="PopupGYODRokoniAg" runat="server" />
                <uc:Popup ID="PopupGYODRokoniAg2" runat="server" />
                <uc:Popup ID="PopupGYODRokoniAg3" runat="server" />
                <uc:Popup ID="PopupEllatasJogcim" runat="server" />
                <uc:Popup ID="PopupHitelezo" runat="server" />
                <uc:Popup ID="PopupGondoz1" runat="server" />
                <uc:Popup ID="PopupGondoz2" runat="server" />
                <uc:Popup ID="PopupGondoz3" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <uc:PtellInfo ID="PtellInfoBasic" runat="server" />
                <uc:FokaInfo ID="MyFokaInfo" runat="server" />
                <uc:Popup ID="PopupKepviseloKeres" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
