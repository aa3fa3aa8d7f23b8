<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.Listazas.Listak" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:InputDropDownSimple ID="InputDropDownSimpleListType" runat="server" Field="ListType" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <asp:RadioButtonList ID="RadioButtonListListType" runat="server" />
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <asp:Panel ID="PanelAdatok" runat="server">
        <asp:Panel ID="PanelLakasAdatok" runat="server">
            <uc:InputDropDownSimple ID="InputDropDownSimpleAktivitas" runat="server" Field="Aktivitas" />
            <uc:InputDropDownSimple ID="InputDropDownSimpleAllapotID" runat="server" Field="AllapotID" />
            <uc:InputDropDownSimple ID="InputDropDownSimpleTipus" runat="server" Field="Tipus" />
            <uc:InputDropDownSimple ID="InputDropDownSimpleKomfortfokozat" runat="server" Field="Komfortfokozat" />
            <uc:BreakLine ID="BreakLine4" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAlapterulet" runat="server" TargetControlID="InputTextSimpleEpulet" FilterType="Numbers" />
            <uc:InputTextSimple ID="InputTextSimpleAlapteruletTol" runat="server" Field="AlapteruletTol" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAlapteruletIg" runat="server" TargetControlID="InputTextSimpleAlapteruletIg" FilterType="Numbers" />
            <uc:InputTextSimple ID="InputTextSimpleAlapteruletIg" runat="server" Field="AlapteruletIg" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzobaszam" runat="server" TargetControlID="InputTextSimpleSzobaszam" FilterType="Numbers" />
            <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" Field="Szobaszam" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelSzobaSzam" runat="server" TargetControlID="InputTextFelSzobaSzam" FilterType="Numbers" />
            <uc:InputTextSimple ID="InputTextFelSzobaSzam" runat="server" />
            <uc:InputTextSimple ID="InputTextSimpleHelyrajziszam" runat="server" Field="Helyrajziszam" />
            <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaNev" />
            <uc:InputTextSimple ID="InputTextSimpleHazSz" runat="server" Field="HazSz" />
            <uc:InputTextSimple ID="InputTextSimpleEpulet" runat="server" Field="Epulet" />
            <BelneDex:TextBoxDB ID="TextBoxDBKikForAzon" runat="server" Field="KikForAzon" />
            <uc:BreakLine ID="BreakLine5" runat="server" />
            <asp:CheckBoxList ID="CheckBoxListKozmuvek" runat="server" />
            <asp:ImageButton ID="ImageButtonCheck_All" runat="server" />
            <asp:ImageButton ID="ImageButtonCheck_None" runat="server" />
            <uc:BreakLine ID="BreakLineLakas" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelPalyazatAdatok" runat="server">
        <uc:DatumValasztoControl ID="DateKiiras" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleIktatoszam" runat="server" Field="Iktatoszam" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxElbiralt" runat="server" Field="Elbiralt" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNyertes" runat="server" Field="Nyertes" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleUgyintezoID" runat="server" Field="UgyintezoID" />
        <uc:InputDropDownSimple ID="InputDropDownSimplePalyJogosultsag" runat="server" Field="PalyJogosultsag" />
        <uc:InputDropDownSimple ID="InputDropDownSimplePalyJogcim" runat="server" Field="PalyJogcim" />
        <uc:BreakLine ID="BreakLinePalyazat" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelBerloAdatok" runat="server">
        <uc:InputDate ID="InputDateIktatasDatum" runat="server" Field="IktatasDatum" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleNeme" runat="server" Field="Neme" />
        <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" Field="UgyfelID" />
        <uc:BreakLine ID="BreakLineBerlo" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelBerlemenyAdatok" runat="server">
        <uc:DatumValasztoControl ID="DateBerles" runat="server" />
        <uc:DatumValasztoControl ID="DateFelulv" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleJogosultsagID" runat="server" Field="JogosultsagID" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleJogcimID" runat="server" Field="JogcimID" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleUgyintezoBerlemeny" runat="server" Field="UgyintezoBerlemeny" />
        <uc:InputDropDownSimple ID="InputDropDownTrasportType" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleEljarasAllapot" runat="server" Field="EljarasAllapot" />
        <uc:InputTextSimple ID="InputTextSimpleHatarozatSzam" runat="server" Field="HatarozatSzam" />
        <uc:DatumValasztoControl ID="DatumValasztoControlKelte" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlJogero" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleOka" runat="server" Field="Oka" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJogcimNelkuli" runat="server" Field="JogcimNelkuli" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOvadekHatralek" runat="server" Field="OvadekHatralek" />
        <uc:BreakLine ID="BreakLineBerlemeny" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelPanelBerletiDijAdatok" runat="server">
        <uc:InputDate ID="InputDateEloiras" runat="server" Field="Eloiras" />
        <uc:InputDropDownSimple ID="InputDropDownOsszegType" runat="server" />
        <uc:BreakLine ID="BreakLineBerletiDij" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelEgyenleg" runat="server">
        <uc:InputShortDate ID="InputShortDateEgyenleg" runat="server" Field="Egyenleg" />
        <uc:BreakLine ID="BreakLineEgyenleg" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelBerlemenyEllenorzesAdatok" runat="server">
        <uc:InputDropDownSimple ID="InputDropDownSimpleEllenorzesTipusa" runat="server" Field="EllenorzesTipusa" />
        <uc:DatumValasztoControl ID="DatumValasztoControlEsedekesIdotartam" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleEllenorzesOkaID" runat="server" Field="EllenorzesOkaID" />
        <uc:BreakLine ID="BreakLineBerlemenyEllenorzes" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelHibaBejelento" runat="server">
        <uc:DatumValasztoControl ID="DatumValasztoControlBejelentesDatuma" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleBejelentesiSzam" runat="server" Field="BejelentesiSzam" />
        <uc:InputTextSimple ID="InputTextSimpleBejelentoNeve" runat="server" Field="BejelentoNeve" />
        <uc:InputDropDownSimple ID="InputDropDownKiallitoID" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownKoltsegHelySzamID" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlKiallitasDatuma" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlHatarIdo" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlBefejezes" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownMunkanemID" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownStatusz" runat="server" />
        <uc:BreakLine ID="BreakLineHibaBejelento" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelKesedelmek" runat="server">
        <uc:InputDropDownSimple ID="InputDropDownTipus" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownKifizetve" runat="server" />
        <uc:BreakLine ID="BreakLineKesedelmek" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelBTN" runat="server">
        <asp:ImageButton ID="Btn_Nyomtat" runat="server" />
        <asp:Label ID="LabelBtn_Nyomtat" runat="server" />
        <asp:ImageButton ID="ImageButtonTablazat" runat="server" />
        <asp:Label ID="LabelTablazat" runat="server" />
        <uc:Popup ID="PopupUtca" runat="server" />
        <uc:Popup ID="PopupUgyfel" runat="server" />
        <asp:ImageButton ID="ImageButtonHiddenComplement" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelComplement" runat="server">
        <asp:Label ID="LabelComplementCaption" runat="server" />
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelLakas" runat="server" HeaderText="Lakas">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelLakasok" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsLakas" runat="server">
                                <asp:GridView ID="GridViewFieldsLakas" runat="server" AutoGenerateColumns="false" />
                                <asp:ImageButton ID="ImageButtonRight" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeft" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsLakas" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsLakas" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelPerson" runat="server" HeaderText="Person">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelPersons" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsPerson" runat="server">
                                <asp:GridView ID="GridViewFieldsPerson" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelPerson" runat="server">
                                <asp:ImageButton ID="ImageButtonRightPerson" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftPerson" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsPerson" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsPerson" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelPalyazat" runat="server" HeaderText="Palyazat">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelPalyazatok" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsPalyazat" runat="server">
                                <asp:GridView ID="GridViewFieldsPalyazat" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelButtonPalyazat" runat="server">
                                <asp:ImageButton ID="ImageButtonRightPalyazat" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftPalyazat" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsPalyazat" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsPalyazat" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBerletiDij" runat="server" HeaderText="BerletiDij">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelBerletiDij" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsBerletiDij" runat="server">
                                <asp:GridView ID="GridViewFieldsBerletiDij" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelButtonBerletiDij" runat="server">
                                <asp:ImageButton ID="ImageButtonRightBerletiDij" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftBerletiDij" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsBerletiDij" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsBerletiDij" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBerlemeny" runat="server" HeaderText="Berlemeny">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelBerlemeny" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsBerlemeny" runat="server">
                                <asp:GridView ID="GridViewFieldsBerlemeny" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelButtonBerlemeny" runat="server">
                                <asp:ImageButton ID="ImageButtonRightBerlemeny" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftBerlemeny" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsBerlemeny" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsBerlemeny" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBerlemenyEllenorzes" runat="server" HeaderText="BerlemenyEllenorzes">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelBerlemenyEllenorzes" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsBerlemenyEllenorzes" runat="server">
                                <asp:GridView ID="GridViewFieldsBerlemenyEllenorzes" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelButtonBerlemenyEllenorzes" runat="server">
                                <asp:ImageButton ID="ImageButtonRightBerlemenyEllenorzes" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftBerlemenyEllenorzes" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsBerlemenyEllenorzes" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsBerlemenyEllenorzes" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelHibaBejelento" runat="server" HeaderText="HibaBejelento">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelHibaBejelento" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsHibaBejelento" runat="server">
                                <asp:GridView ID="GridViewFieldsHibaBejelento" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelButtonHibaBejelento" runat="server">
                                <asp:ImageButton ID="ImageButtonRightHibaBejelento" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftHibaBejelento" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsHibaBejelento" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsHibaBejelento" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelKesedelmek" runat="server" HeaderText="Kesedelmek">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelKesedelmek" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelFieldsKesedelmek" runat="server">
                                <asp:GridView ID="GridViewFieldsKesedelmek" runat="server" AutoGenerateColumns="false" />
                            </asp:Panel>
                            <asp:Panel ID="PanelButtonKesedelmek" runat="server">
                                <asp:ImageButton ID="ImageButtonRightKesedelmek" runat="server" />
                                <asp:ImageButton ID="ImageButtonLeftKesedelmek" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelSelectedFieldsKesedelmek" runat="server">
                                <asp:GridView ID="GridViewSelectedFieldsKesedelmek" runat="server" AutoGenerateColumns="false" />
                                <uc:BreakLine ID="BreakLine7" runat="server" />
                                <asp:Label ID="LabelAllTip" runat="server" />
                                <asp:DropDownList ID="DropDownListAllTip" runat="server" />
                                <asp:ImageButton ID="ImageButtonComplement_YES" runat="server" />
                                <asp:ImageButton ID="ImageButtonComplement_NO" runat="server" />
                                <asp:HyperLink ID="hyl" runat="server" />
                                <asp:Label ID="LabelError" runat="server" />
                                <uc:BreakLine ID="BreakLine6" runat="server" />
                                <asp:TextBox ID="TextBoxPosition" runat="server" />
                                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderComplement" runat="server" TargetControlID="ModalPopupExtenderComplementTarget" PopupControlID="PanelComplement" />
                                <asp:Button ID="ModalPopupExtenderComplementTarget" runat="server" Style="display: none" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
