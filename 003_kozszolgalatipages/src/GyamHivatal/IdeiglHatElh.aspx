<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.IdeiglHatElh" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivIdeiglHatElhMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerAdatok" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelAdatok" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <asp:Panel ID="PanelGondAdatai" runat="server" />
                        <uc:InputDate ID="InputDateGondKezd" runat="server" Field="GondKezd" />
                        <asp:Label ID="LabelGondHelye" runat="server" />
                        <asp:DropDownList ID="DropDownListGondozasTipus" runat="server" AutoPostBack="true" />
                        <asp:RequiredFieldValidator ID="RFVGondozasTipus" runat="server" ControlToValidate="DropDownListGondozasTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RFVGondozasTipus" />
                        <asp:Panel ID="PanelGondSzemely" runat="server" />
                        <asp:Label ID="Label_Gondozas_TermSzemelyID_" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozas_TermSzemelyID" runat="server" Field="Gondozas_TermSzemelyID" />
                        <uc:BrowseButton ID="BrowseButtonGondozas_TermSzemelyID_Browse" runat="server" />
                        <div id="div_Gondozas_TermSzemely" runat="server"></div>
                        <asp:TextBox ID="TextBoxGondozasTermSzemely_SzulHelyIdo" runat="server" />
                        <asp:TextBox ID="TextBoxGondozasTermSzemely_Anyus" runat="server" />
                        <asp:TextBox ID="TextBoxGondozasTermSzemely_LakHely" runat="server" />
                        <asp:TextBox ID="TextBoxGondozasTermSzemely_THely" runat="server" />
                        <uc:Popup ID="PopupGondozas_TermSzemely" runat="server" />
                        <asp:Panel ID="PanelGondozas_GyermekOtthon" runat="server" />
                        <asp:Label ID="Label1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozas_IntezmenyID" runat="server" Field="Gondozas_IntezmenyID" />
                        <uc:BrowseButton ID="BrowseButtonGondozas_IntezmenyID_Browse" runat="server" />
                        <asp:TextBox ID="TextBoxGondozas_IntezmenyCim" runat="server" />
                        <asp:TextBox ID="TextBoxGondozas_GYOTipus" runat="server" />
                        <uc:Popup ID="PopupGondozas_Intezmeny" runat="server" />
                        <asp:Panel ID="PanelGondozas_LakasOtthon" runat="server" />
                        <asp:Label ID="LabelLakasOtthon" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozas_LakasOtthonID" runat="server" Field="Gondozas_LakasOtthonID" />
                        <uc:BrowseButton ID="BrowseButtonGondozas_LakasOtthonID_Browse" runat="server" />
                        <asp:TextBox ID="TextBoxGondozas_LakasOtthonCim" runat="server" />
                        <uc:Popup ID="PopupGondozas_LakasOtthon" runat="server" />
                        <asp:Panel ID="PanelGondozas_JavitoIntezet" runat="server" />
                        <asp:Label ID="LabelJavintezet" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairs_JavIntezetID" runat="server" Field="_JavIntezetID" />
                        <uc:BrowseButton ID="BrowseButtonGondozas_JavIntezetID_Browse" runat="server" />
                        <asp:TextBox ID="TextBoxGondozas_JavIntezetCim" runat="server" />
                        <uc:Popup ID="PopupJavIntezet" runat="server" />
                        <uc:CopySzulokToKepviselo ID="MyCopySzulokToKepviselo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Panel ID="Adat1Panel" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:DropDownList ID="DropDownListSzuloiMegszSzulo_" runat="server" />
                        <asp:TextBox ID="TextBoxSzuloiMegsz_KeresetlevelSzam_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzuloiMegsz_KeresetlevelKelte_" runat="server" Field="SzuloiMegsz_KeresetlevelKelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="TextBoxDBSzuloiMegsz_KeresetlevelKelte_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TextBoxDBSzuloiMegsz_KeresetlevelKelte_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzuloiMegsz_BirosagID_" runat="server" Field="SzuloiMegsz_BirosagID" />
                        <uc:BrowseButton ID="BrowseButtonSzuloiMegsz_BirosagIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxSzuloiMegsz_IteletSzam_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzuloiMegsz_IteletKelt_" runat="server" Field="SzuloiMegsz_IteletKelt" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="TextBoxDBSzuloiMegsz_IteletKelt_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="TextBoxDBSzuloiMegsz_IteletKelt_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzuloiMegsz_IteletJogero_" runat="server" Field="SzuloiMegsz_IteletJogero" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender10" runat="server" TargetControlID="TextBoxDBSzuloiMegsz_IteletJogero_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator9" runat="server" ControlToValidate="TextBoxDBSzuloiMegsz_IteletJogero_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:DropDownList ID="DropDownListSzuloiMegsz_BirDontes_" runat="server" />
                        <asp:DropDownList ID="DropDownListElh_Helye_" runat="server" AutoPostBack="true" />
                        <BelneDex:TextBoxDB ID="TextBoxDBElh_HelyeHarmadikSz_" runat="server" Field="Elh_HelyeHarmadikSz" />
                        <asp:Panel ID="PanelElhHarmadikSzemely" runat="server" />
                        <uc:UgyfelAlapControl ID="MyElhHarmadikSzemely" runat="server" />
                        <asp:TextBox ID="TextBoxElh_KeresetlevelSzam_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBElh_KeresetlevelKelt_" runat="server" Field="Elh_KeresetlevelKelt" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="TextBoxDBElh_KeresetlevelKelt_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="TextBoxDBElh_KeresetlevelKelt_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElh_BirosagID_" runat="server" Field="Elh_BirosagID" />
                        <uc:BrowseButton ID="BrowseButtonElh_BirosagIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxElh_IteletSzam_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBElh_IteletKelt_" runat="server" Field="Elh_IteletKelt" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="TextBoxDBElh_IteletKelt_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator5" runat="server" ControlToValidate="TextBoxDBElh_IteletKelt_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBElh_IteletJogero_" runat="server" Field="Elh_IteletJogero" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender7" runat="server" TargetControlID="TextBoxDBElh_IteletJogero_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator6" runat="server" ControlToValidate="TextBoxDBElh_IteletJogero_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:DropDownList ID="DropDownListElh_BirDontes_" runat="server" />
                        <uc:GyamKirendelesAdatai ID="MyGyamKirendelesAdatai" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <asp:Panel ID="PanelStatBesorol" runat="server" />
                        <asp:DropDownList ID="DropDownListStatEljMegszunt" runat="server" AutoPostBack="true" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMPartfogas" runat="server" Field="MPartfogas" />
                        <asp:Label ID="LabelStatEljMegszIntezke" runat="server" />
                        <asp:DropDownList ID="DropDownListEljMegszuntEsIntezkedes" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEljMegszuntEsVedelembeVet" runat="server" Field="EljMegszuntEsVedelembeVet" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEljMegszuntEsGyermjAlapellatas" runat="server" Field="EljMegszuntEsGyermjAlapellatas" />
                        <uc:Popup ID="PopupBirosagMegNev" runat="server" />
                        <uc:Popup ID="PopupSzuloiMegsz_Birosag" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE IdeiglHatElhID=@IdeiglHatElhID">
                            <SelectParameters><asp:SessionParameter Name="IdeiglHatElhID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelMegv" runat="server" HeaderText="Megv">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlMegv" runat="server" />
                    <asp:SqlDataSource ID="DSMegv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivIdeiglHatElhMegv WHERE IdeiglHatElhID=@IdeiglHatElhID">
                        <SelectParameters><asp:SessionParameter Name="IdeiglHatElhID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <uc:MessageControl ID="MCAfterFelulv" runat="server" />
                    <asp:Panel ID="PanelMegv" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBMElhelyezes" runat="server" Field="MElhelyezes" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMUgyfelID" runat="server" Field="MUgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMJogiszID" runat="server" Field="MJogiszID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHatEredmeny" runat="server" Field="HatEredmeny" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMElhMegvalt_Indoka" runat="server" Field="MElhMegvalt_Indoka" />
                        <uc:InputText ID="InputTextMHatSzama" runat="server" Field="MHatSzama" />
                        <uc:InputDate ID="InputDateMHatKelt" runat="server" Field="MHatKelt" />
                        <uc:InputDate ID="InputDateMHatJogero" runat="server" Field="MHatJogero" />
                        <uc:InputDropDown ID="InputDropDownHatEredmeny" runat="server" Field="HatEredmeny" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <asp:Label ID="LabelMIntezkedes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMIntezkedes" runat="server" Field="MIntezkedes" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <div id="div1" runat="server"></div>
                        <asp:DropDownList ID="DropDownListMHatTipus_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMHatTipus" runat="server" Field="MHatTipus" />
                        <asp:Label ID="GondozasihelyCaption" runat="server" />
                        <asp:Panel ID="PanelFelulvGondHelyMegvalt" runat="server" />
                        <uc:InputText ID="InputTextMElhMegvalt_Indoka" runat="server" Field="MElhMegvalt_Indoka" />
                        <uc:InputDropDown ID="InputDropDownMElhelyezes_" runat="server" Field="MElhelyezes" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <asp:Panel ID="PanelMegvGondSzemely" runat="server" />
                        <asp:Label ID="Label4" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsMegvGondozas_TermSzemelyID" runat="server" Field="MegvGondozas_TermSzemelyID" />
                        <uc:BrowseButton ID="BrowseButtonMegvGondozas_TermSzemelyIDBrowse" runat="server" />
                        <div id="div2" runat="server"></div>
                        <asp:TextBox ID="TextBoxMGSzul" runat="server" />
                        <asp:TextBox ID="TextBoxMGAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxMGLakh" runat="server" />
                        <asp:TextBox ID="TextBoxMGTarth" runat="server" />
                        <uc:Popup ID="PopupGondviselo_Term_Szem" runat="server" />
                        <asp:Panel ID="PanelMegvGondozas_GyermekOtthon" runat="server" />
                        <asp:Label ID="Label5" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsMegvGondozas_IntezmenyID" runat="server" Field="MegvGondozas_IntezmenyID" />
                        <uc:BrowseButton ID="BrowseButtonMegvGondozas_IntezmenyIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxMegvCime" runat="server" />
                        <uc:Popup ID="PopupGyermekOtthon" runat="server" />
                        <asp:Panel ID="PanelMegvGondozas_LakasOtthon" runat="server" />
                        <asp:Label ID="Label6" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsMegvLakas" runat="server" Field="MegvLakas" />
                        <uc:BrowseButton ID="BrowseButtonMegvGondozas_LakasBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxMegvLakCime" runat="server" />
                        <uc:Popup ID="PopupMegvGondozas_LakasOtthon" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
