<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.CselKepNemEriTamttDonHozl" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.*, J.nev AS JellegeNev FROM GyHivCselKepNemEriTamttDonHozlMain Q LEFT OUTER JOIN $1$ J ON J.id=Q.Jellege" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSegitsegreSzoruloID" runat="server" Field="SegitsegreSzoruloID" />
                        <uc:UgyfelAlapControl ID="MySegitsSzorulo" runat="server" />
                        <uc:BreakLine ID="BreakLine19" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSegitoID" runat="server" Field="SegitoID" />
                        <uc:UgyfelAlapControl ID="MySegito" runat="server" />
                        <uc:InputDropDown ID="InputDropDownSegitoTipus" runat="server" Field="SegitoTipus" />
                        <uc:BreakLine ID="BreakLine16" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKirGyamID" runat="server" Field="KirGyamID" />
                        <uc:BrowseControl ID="BrowseControlKirGyamIDBrowse" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:InputText ID="InputTextKirGyamHatszam" runat="server" Field="KirGyamHatszam" />
                        <uc:InputDate ID="InputDateKirGyamHatKelte" runat="server" Field="KirGyamHatKelte" />
                        <uc:InputDate ID="InputDateKirGyamHatJogeros" runat="server" Field="KirGyamHatJogeros" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMasikTamOnKirend" runat="server" Field="MasikTamOnKirend" />
                        <uc:BreakLine ID="BreakLine20" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:InputDropDown ID="InputDropDownJellege" runat="server" Field="Jellege" />
                        <uc:BreakLine ID="BreakLine14" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSegitoBirID" runat="server" Field="SegitoBirID" />
                        <uc:BrowseControl ID="BrowseControlSegitoBirIDBrowse" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputText ID="InputTextSegitoBirHatszama" runat="server" Field="SegitoBirHatszama" />
                        <uc:InputDate ID="InputDateSegitoBirHatKelte" runat="server" Field="SegitoBirHatKelte" />
                        <uc:InputDate ID="InputDateSegitoBirHatJogeros" runat="server" Field="SegitoBirHatJogeros" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSegito2ID" runat="server" Field="Segito2ID" />
                        <uc:UgyfelAlapControl ID="MySegito2" runat="server" />
                        <uc:InputText ID="InputTextKirGyam2Hatszam" runat="server" Field="KirGyam2Hatszam" />
                        <uc:InputDate ID="InputDateKirGyam2HatKelte" runat="server" Field="KirGyam2HatKelte" />
                        <uc:InputDate ID="InputDateKirGyam2HatJogeros" runat="server" Field="KirGyam2HatJogeros" />
                        <asp:Panel ID="PanelUgycsoportok" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleUgycsoportok_" runat="server" Field="Ugycsoportok" />
                        <uc:BreakLine ID="BreakLine13" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCselkReszKorl_" runat="server" Field="CselkReszKorl" AutoPostBack="true" />
                        <uc:BreakLine ID="BreakLine15" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleCSRKUgycsoportok_" runat="server" Field="CSRKUgycsoportok" />
                        <div id="DivCSRKUgycsoportok" runat="server"></div>
                        <asp:Panel ID="PanelMegszunAdatok" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTamFelment_A_" runat="server" Field="TamFelment_A" AutoPostBack="true" />
                        <uc:BreakLine ID="BreakLine9" runat="server" />
                        <asp:Panel ID="DivMegsz_A" runat="server" />
                        <uc:InputDate ID="InputDateTMegsz_A_Datum_" runat="server" Field="TMegsz_A_Datum" />
                        <uc:InputText ID="InputTextTMegsz_A_Indok_" runat="server" Field="TMegsz_A_Indok" />
                        <uc:InputText ID="InputTextTMegsz_A_Szama_" runat="server" Field="TMegsz_A_Szama" />
                        <uc:InputDate ID="InputDateTMegsz_A_Kelte_" runat="server" Field="TMegsz_A_Kelte" />
                        <uc:InputDate ID="InputDateTMegsz_A_Jogeros_" runat="server" Field="TMegsz_A_Jogeros" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTamElmozd_B_" runat="server" Field="TamElmozd_B" AutoPostBack="true" />
                        <uc:BreakLine ID="BreakLine10" runat="server" />
                        <asp:Panel ID="DivMegsz_B" runat="server" />
                        <uc:InputDate ID="InputDateTMegsz_B_Datum_" runat="server" Field="TMegsz_B_Datum" />
                        <uc:InputText ID="InputTextTMegsz_B_Indok_" runat="server" Field="TMegsz_B_Indok" />
                        <uc:InputText ID="InputTextTMegsz_B_Szama_" runat="server" Field="TMegsz_B_Szama" />
                        <uc:InputDate ID="InputDateTMegsz_B_Kelte_" runat="server" Field="TMegsz_B_Kelte" />
                        <uc:InputDate ID="InputDateTMegsz_B_Jogeros_" runat="server" Field="TMegsz_B_Jogeros" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTamFelfugg_C_" runat="server" Field="TamFelfugg_C" AutoPostBack="true" />
                        <uc:BreakLine ID="BreakLine11" runat="server" />
                        <asp:Panel ID="DivMegsz_C" runat="server" />
                        <uc:InputText ID="InputTextTMegsz_C_Szama_" runat="server" Field="TMegsz_C_Szama" />
                        <uc:InputDate ID="InputDateTMegsz_C_Kelte_" runat="server" Field="TMegsz_C_Kelte" />
                        <uc:BreakLine ID="BreakLine7" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTamMegszun_D_" runat="server" Field="TamMegszun_D" AutoPostBack="true" />
                        <uc:BreakLine ID="BreakLine12" runat="server" />
                        <asp:Panel ID="DivMegsz_D" runat="server" />
                        <uc:InputDate ID="InputDateTMegsz_D_Datum_" runat="server" Field="TMegsz_D_Datum" />
                        <uc:BreakLine ID="BreakLine8" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFelulv" runat="server" HeaderText="Felulv">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlFelulv" runat="server" />
                    <asp:SqlDataSource ID="DSFelulv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivTamttDonHozlFelulv WHERE FKID=@FKID">
                        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelFelulv" runat="server">
                        <uc:InputDate ID="InputDateFelulvDatum" runat="server" Field="FelulvDatum" />
                        <uc:InputText ID="InputTextFelulvIndok" runat="server" Field="FelulvIndok" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelulvEredm" runat="server" Field="FelulvEredm" />
                        <div id="DivFelulvEredm" runat="server"></div>
                        <asp:DropDownList ID="DropDownListFelulvEredm" runat="server" AutoPostBack="true" />
                        <uc:InputDropDown ID="InputDropDownFelulvFelmentett" runat="server" Field="FelulvFelmentett" />
                        <uc:BreakLine ID="BreakLine17" runat="server" />
                        <uc:UgyfelAlapControl ID="MyFelulvSegitoID" runat="server" />
                        <uc:UgyfelAlapControl ID="MyFelulvFelmentett" runat="server" />
                        <uc:BreakLine ID="BreakLine18" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelulvFelmentettID" runat="server" Field="FelulvFelmentettID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelulvSegitoID" runat="server" Field="FelulvSegitoID" />
                        <uc:InputText ID="InputTextFelulvHatszam" runat="server" Field="FelulvHatszam" />
                        <uc:InputDate ID="InputDateFelulvHatKelte" runat="server" Field="FelulvHatKelte" />
                        <uc:InputDate ID="InputDateFelulvHatJogeros" runat="server" Field="FelulvHatJogeros" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE TamDontesID=@TamDontesID">
                            <SelectParameters><asp:SessionParameter Name="TamDontesID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
