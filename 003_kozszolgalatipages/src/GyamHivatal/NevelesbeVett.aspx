<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.NevelesbeVett" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivNevelesbeVettMain Q WHERE (1=1)" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <uc:BreakLine ID="BreakLine11" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <uc:BreakLine ID="BreakLine10" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <uc:InputText ID="InputTextCanOrokbeFogiSzama" runat="server" Field="CanOrokbeFogiSzama" />
                        <uc:InputDate ID="InputDateCanOrokbeFogiKelte" runat="server" Field="CanOrokbeFogiKelte" />
                        <uc:BreakLine ID="BreakLine9" runat="server" />
                        <uc:InputDate ID="InputDateCanOrokbeFogiJoge" runat="server" Field="CanOrokbeFogiJoge" />
                        <uc:InputDate ID="InputDateCanOrokbeFogiVege" runat="server" Field="CanOrokbeFogiVege" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCanOrokbeFogiHosszabb" runat="server" Field="CanOrokbeFogiHosszabb" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <asp:DropDownList ID="DropDownListDontesJelleg" runat="server" />
                        <asp:DropDownList ID="DropDownListGondSzuks" runat="server" />
                        <uc:BreakLine ID="BreakLine12" runat="server" />
                        <uc:MessageControl ID="MCElhelyezes" runat="server" />
                        <asp:DropDownList ID="DropDownListElhelyezes" runat="server" AutoPostBack="true" />
                        <asp:DropDownList ID="DropDownListElhelyezesNSZ" runat="server" />
                        <asp:DropDownList ID="DropDownListElhelyezesGYO" runat="server" />
                        <asp:Label ID="LabelElhelyezesTermID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezesTermID" runat="server" Field="ElhelyezesTermID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezesNemTermID" runat="server" Field="ElhelyezesNemTermID" />
                        <uc:BrowseControl ID="BrowseControlElhelyezesTermIDBrowse" runat="server" />
                        <uc:BrowseControl ID="BrowseControlElhelyezesNemTermIDBrowse" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputText ID="InputTextGyElhelyezesSzama" runat="server" Field="GyElhelyezesSzama" />
                        <uc:InputDate ID="InputDateGyElhelyezesKelte" runat="server" Field="GyElhelyezesKelte" />
                        <uc:InputDate ID="InputDateGyElhelyezesJogeros" runat="server" Field="GyElhelyezesJogeros" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKapcstart" runat="server" Field="Kapcstart" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVagyonRend" runat="server" Field="VagyonRend" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOrokbefogadhato" runat="server" Field="Orokbefogadhato" />
                        <uc:GyamKirendelesAdatai ID="MyGyamKirendelesAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:InputText ID="InputTextMPSzama" runat="server" Field="MPSzama" />
                        <uc:InputDate ID="InputDateMPKelte" runat="server" Field="MPKelte" />
                        <uc:InputDate ID="InputDateMPJogero" runat="server" Field="MPJogero" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <asp:Label ID="Label1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsMPPartfogoID" runat="server" Field="MPPartfogoID" />
                        <uc:BrowseControl ID="BrowseControlMPPartfogoID" runat="server" />
                        <div id="div1" runat="server"></div>
                        <uc:InputText ID="InputTextMPPartfogoCim" runat="server" Field="MPPartfogoCim" />
                        <uc:InputText ID="InputTextMPMegszHatszamF" runat="server" Field="MPMegszHatszamF" />
                        <uc:InputDate ID="InputDateMPMegszKelteF" runat="server" Field="MPMegszKelteF" />
                        <uc:InputDate ID="InputDateMPMegszJogeroF" runat="server" Field="MPMegszJogeroF" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <asp:Panel ID="DivAtmOka" runat="server" />
                        <asp:Label ID="LabelAtmOka" runat="server" />
                        <asp:CheckBoxList ID="CheckBoxListAtmOka" runat="server" />
                        <asp:Label ID="LabelNevelesElozmeny" runat="server" />
                        <asp:DropDownList ID="DropDownListNevelesElozmeny" runat="server" />
                        <uc:BreakLine ID="BreakLine13" runat="server" />
                        <asp:Panel ID="PanelSzulokKapcs" runat="server" />
                        <asp:CheckBoxList ID="CBLSzulokKapcs" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzulokKapcs" runat="server" Field="SzulokKapcs" />
                        <asp:Panel ID="PMegszOkaAdatok" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <asp:DropDownList ID="DropDownListMegszoka" runat="server" AutoPostBack="true" />
                        <asp:Label ID="LabelEgyebOka" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEgyebOka" runat="server" Field="EgyebOka" />
                        <uc:InputText ID="InputTextMegszOrokbefoHatSzam" runat="server" Field="MegszOrokbefoHatSzam" />
                        <uc:BrowseControl ID="BOrokbefBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TBOrokbef" runat="server" />
                        <uc:InputDate ID="InputDateMegszOrokbefoHatKelt" runat="server" Field="MegszOrokbefoHatKelt" />
                        <uc:InputDate ID="InputDateMegszOrokbefoHatJogeros" runat="server" Field="MegszOrokbefoHatJogeros" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:BreakLine ID="BreakLine14" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE NevVettID=@NevVettID">
                            <SelectParameters><asp:SessionParameter Name="NevVettID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFelulvizsgalat" runat="server" HeaderText="Felulvizsgalat">
                <ContentTemplate>
                    <uc:FelulvControls ID="MyFelulvControls" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelAnyaDijak" runat="server" HeaderText="AnyaDijak">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlDijak" runat="server" />
                    <asp:SqlDataSource ID="DSDijak" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivNevVetGondDijak WHERE FNevVetID2=@FNevVetID2">
                        <SelectParameters><asp:SessionParameter Name="FNevVetID2" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelAnyaDijak" runat="server">
                        <uc:InputText ID="InputTextFDijfAnyaOsszeg" runat="server" Field="FDijfAnyaOsszeg" />
                        <uc:InputDate ID="InputDateFDijfAnyaKezd" runat="server" Field="FDijfAnyaKezd" />
                        <uc:InputDate ID="InputDateFDijfAnyaVeg" runat="server" Field="FDijfAnyaVeg" />
                        <uc:BreakLine ID="BreakLine15" runat="server" />
                        <uc:InputText ID="InputTextHatSzama" runat="server" Field="HatSzama" />
                        <uc:InputDate ID="InputDateHatKelte" runat="server" Field="HatKelte" />
                        <uc:InputDate ID="InputDateHatJogero" runat="server" Field="HatJogero" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelApaDijak" runat="server" HeaderText="ApaDijak">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlApaDijak" runat="server" />
                    <asp:SqlDataSource ID="DSApaDijak" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivNevVetGondDijakApa WHERE FNevVetID3=@FNevVetID3">
                        <SelectParameters><asp:SessionParameter Name="FNevVetID3" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelApaDijak" runat="server">
                        <uc:InputText ID="InputTextFDijfApaOsszeg" runat="server" Field="FDijfApaOsszeg" />
                        <uc:InputDate ID="InputDateFDijfApaKezd" runat="server" Field="FDijfApaKezd" />
                        <uc:InputDate ID="InputDateFDijfApaVeg" runat="server" Field="FDijfApaVeg" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputText ID="InputTextApaHatSzama" runat="server" Field="ApaHatSzama" />
                        <uc:InputDate ID="InputDateApaHatKelte" runat="server" Field="ApaHatKelte" />
                        <uc:InputDate ID="InputDateApaHatJogero" runat="server" Field="ApaHatJogero" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelMasHozzatartDijf" runat="server" HeaderText="MasHozzatartDijf">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlMasHozzatartDijf" runat="server" />
                    <asp:SqlDataSource ID="DSMasHozztartDij" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivNevVetGondDijakEgyeb WHERE FNevVetID4=@FNevVetID4">
                        <SelectParameters><asp:SessionParameter Name="FNevVetID4" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelMasHozzatartDijf" runat="server">
                        <asp:Label ID="LabelFRokoniAg" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBFRokoniAg" runat="server" Field="FRokoniAg" />
                        <uc:BrowseButton ID="BrowseButtonRokoniAg" runat="server" />
                        <asp:Label ID="LabelFHozzatartID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsFHozzatartID" runat="server" Field="FHozzatartID" />
                        <uc:BrowseControl ID="BrowseControlFHozzatartIDBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFHozzatartID" runat="server" Field="FHozzatartID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFFickoo" runat="server" Field="FFickoo" />
                        <uc:InputText ID="InputTextFDijfEgyebOsszeg" runat="server" Field="FDijfEgyebOsszeg" />
                        <uc:InputDate ID="InputDateFDijfEgyebKezd" runat="server" Field="FDijfEgyebKezd" />
                        <uc:InputDate ID="InputDateFDijfEgyebVeg" runat="server" Field="FDijfEgyebVeg" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:InputText ID="InputTextEgyebHatSzama" runat="server" Field="EgyebHatSzama" />
                        <uc:InputDate ID="InputDateEgyebHatKelte" runat="server" Field="EgyebHatKelte" />
                        <uc:InputDate ID="InputDateEgyebHatJogero" runat="server" Field="EgyebHatJogero" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelSzamadas" runat="server" HeaderText="Szamadas">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlSzamadas" runat="server" />
                    <asp:SqlDataSource ID="DSSzamadas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivNevVetSzamadas WHERE FNevelesVetID=@FNevelesVetID">
                        <SelectParameters><asp:SessionParameter Name="FNevelesVetID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelSzamadas" runat="server">
                        <asp:Label ID="LabelFSzamModja" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamModja" runat="server" Field="FSzamModja" />
                        <asp:Label ID="LabelFSzamHatIdo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamHatIdo" runat="server" Field="FSzamHatIdo" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender12" runat="server" TargetControlID="TextBoxDBFSzamHatIdo" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator11" runat="server" ControlToValidate="TextBoxDBFSzamHatIdo" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamHivatal" runat="server" Field="FSzamHivatal" />
                        <asp:Label ID="LabelFSzamHivatal" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsFSzamHivatal" runat="server" Field="FSzamHivatal" />
                        <uc:BrowseControl ID="BrowseControlFSzamHivatalBrowse" runat="server" />
                        <uc:ImageLinkButton ID="ImageLinkButtonFSzamHivatal" runat="server" />
                        <asp:Label ID="Label3" runat="server" />
                        <uc:BreakLine ID="BreakLine16" runat="server" />
                        <asp:Label ID="LabelFSzamHatSzama" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamHatSzama" runat="server" Field="FSzamHatSzama" />
                        <asp:RequiredFieldValidator ID="ValTextBoxDBFSzamHatSzama" runat="server" ControlToValidate="TextBoxDBFSzamHatSzama" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="CompareValidator13" />
                        <asp:Label ID="LabelFSzamHatKelt" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamHatKelt" runat="server" Field="FSzamHatKelt" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender13" runat="server" TargetControlID="TextBoxDBFSzamHatKelt" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator13" runat="server" ControlToValidate="TextBoxDBFSzamHatKelt" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:RequiredFieldValidator ID="VALTextBoxDBFSzamHatKelt" runat="server" ControlToValidate="TextBoxDBFSzamHatKelt" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="CompareValidator11" />
                        <asp:Label ID="LabelFSzamHatEredm" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamHatEredm" runat="server" Field="FSzamHatEredm" />
                        <asp:Panel ID="PanelKovSzamadas" runat="server" />
                        <uc:InputDate ID="InputDateKovSzamadas" runat="server" Field="KovSzamadas" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlGyHivVedVetMPFelulv" runat="server" HeaderText="TempControlGyHivVedVetMPFelulv">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyHivVedVetMPFelulv" runat="server" />
                    <asp:SqlDataSource ID="DSGyHivVedVetMPFelulv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivNevVetMPFelulv WHERE FKID=@FKID">
                        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelGyHivVedVetMPFelulv" runat="server">
                        <uc:InputText ID="InputTextFelulvMPPartfogoID" runat="server" Field="FelulvMPPartfogoID" />
                        <uc:InputText ID="InputTextFelulvMPSzama" runat="server" Field="FelulvMPSzama" />
                        <uc:InputDate ID="InputTextFelulvMPKelte" runat="server" Field="FelulvMPKelte" />
                        <uc:InputDate ID="InputDateFelulvMPJogero" runat="server" Field="FelulvMPJogero" />
                        <uc:BreakLine ID="BreakLine7" runat="server" />
                        <div id="divFelulvMPPartfogoID" runat="server"></div>
                        <asp:Label ID="Label2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsFelulvMPPartfogoID" runat="server" Field="FelulvMPPartfogoID" />
                        <uc:BrowseControl ID="BrowseControlFelulvMPPartfogoID" runat="server" />
                        <div id="divFelulvMPPartfogoAdatok" runat="server"></div>
                        <uc:InputText ID="InputTextFelulvMPPartfogoCim" runat="server" Field="FelulvMPPartfogoCim" />
                        <uc:InputText ID="InputTextFVMPUgyfelNev" runat="server" Field="FVMPUgyfelNev" />
                        <uc:BreakLine ID="BreakLine17" runat="server" />
                        <asp:Panel ID="PanelMPKovFelulv" runat="server" />
                        <uc:InputDate ID="InputTextMPKovFelulv" runat="server" Field="MPKovFelulv" />
                        <div id="felülvizsgalatszamol" runat="server"></div>
                        <uc:ImageLinkButton ID="ILBMPKovFelulvCalc" runat="server" />
                        <uc:BreakLine ID="BreakLine18" runat="server" />
                        <uc:Popup ID="PopupRokoniAg" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
