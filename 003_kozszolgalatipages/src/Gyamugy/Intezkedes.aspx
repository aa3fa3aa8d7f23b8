<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.Intezkedes" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyamIntezkedes" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="LiteralKezdemenyezesID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKezdemenyezesID" runat="server" Field="KezdemenyezesID" />
                        <uc:BrowseControl ID="BrowseControlKezdemenyezesIDBrowse" runat="server" />
                        <asp:Label ID="LabelSzeUgyfelID" runat="server" Text="Sze Ügyfél" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzeUgyfelID" runat="server" Field="SzeUgyfelID" />
                        <uc:BrowseControl ID="BrowseControlSzeUgyfelIDBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="ValSzeUgyfelID" runat="server" ControlToValidate="ValSzeUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="CompareValidator1" />
                        <asp:Literal ID="Literal2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsAdatok1" runat="server" Field="Adatok1" />
                        <asp:Literal ID="Liter" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsAdatok2" runat="server" Field="Adatok2" />
                        <asp:Label ID="LabelKezdemenyezo" runat="server" Text="Kezdemenyezo" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviseloID" runat="server" Field="KepviseloID" />
                        <uc:BrowseControl ID="BrowseControlKepviseloIDBrowse" runat="server" />
                        <asp:Literal ID="Lit1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
                        <uc:BrowseControl ID="BrowseControlJogiSzemelyIDBrowse" runat="server" />
                        <asp:Literal ID="Lit2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiSzemelyID2" runat="server" Field="JogiSzemelyID2" />
                        <div id="DIVKepviselok" runat="server"></div>
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo1" runat="server" Field="Kepviselo1" />
                        <asp:RadioButtonList ID="RBKepviselo" runat="server" />
                        <uc:BrowseControl ID="BrowseControlKepviselo1Browse" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo2" runat="server" Field="Kepviselo2" />
                        <asp:RadioButtonList ID="RBKepviselo2" runat="server" />
                        <uc:BrowseControl ID="BrowseControlKepviselo2Browse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1" runat="server" Field="Kepviselo1" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2" runat="server" Field="Kepviselo2" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <asp:Label ID="LabelHatarozatszam" runat="server" Text="Határozatszám" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHatarozatszam" runat="server" Field="Hatarozatszam" />
                        <asp:RequiredFieldValidator ID="ValHatarozatszam" runat="server" ControlToValidate="ValHatarozatszam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="CompareValidator2" />
                        <asp:Label ID="LabelMegallapit" runat="server" Text="Megallapit" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKezdete" runat="server" Field="Kezdete" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderTextBoxDBKezdete" runat="server" TargetControlID="TextBoxDBKezdete" Format="yyyy.MM.dd" />
                        <asp:RequiredFieldValidator ID="ValKezdete" runat="server" ControlToValidate="ValKezdete" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="??" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender7" runat="server" TargetControlID="??" />
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="??" Display="None" />
                        <asp:SqlDataSource ID="SqlDataSource_DropDownListEllFormaID" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Label ID="LabelEllFormaID" runat="server" Text="Ell Forma" />
                        <asp:DropDownList ID="DropDownListEllFormaID" runat="server" />
                        <uc:BrowseControl ID="BrowseControlEllFormaIDBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="ValEllForma" runat="server" ControlToValidate="ValEllForma" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="??" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEllJogcimID" runat="server" Field="EllJogcimID" />
                        <asp:Label ID="LabelEllJogcimID" runat="server" Text="Ell Jogcim" />
                        <BelneDex:DropDownListDB ID="DropDownListDBEllJogcimID" runat="server" Field="EllJogcimID" />
                        <uc:BrowseControl ID="BrowseControlJogcimIDBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="ValEllJogcimID" runat="server" ControlToValidate="ValEllJogcimID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender5" runat="server" TargetControlID="??" />
                        <asp:Label ID="LabelDontes" runat="server" Text="Döntés" />
                        <BelneDex:DropDownListDB ID="DropDownListDBGyamDontesID" runat="server" Field="GyamDontesID" />
                        <uc:ImageLinkButton ID="BElhelyezve" runat="server" />
                        <uc:ImageLinkButton ID="BVisszavonas" runat="server" />
                        <asp:Literal ID="Literal9" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogeroreEmelkedesDatuma" runat="server" Field="JogeroreEmelkedesDatuma" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender9" runat="server" TargetControlID="??" />
                        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="??" Display="None" />
                        <asp:SqlDataSource ID="SqlDataSource_DropDownListDBDolgozoID" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Label ID="LabelUgyint" runat="server" Text="Ugyint" />
                        <BelneDex:DropDownListDB ID="DropDownListDBDolgozoID" runat="server" Field="DolgozoID" />
                        <uc:BrowseControl ID="BrowseControlDolgozoIDBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDolgozoID" runat="server" ControlToValidate="ValDolgozoID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender6" runat="server" TargetControlID="??" />
                        <asp:SqlDataSource ID="SqlDataSource_DropDownListDBGyamHivatasosID" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <BelneDex:DropDownListDB ID="DropDownListDBGyamHivatasosID" runat="server" Field="GyamHivatasosID" />
                        <uc:BrowseControl ID="BrowseControlGyamHivatasosIDBrowse" runat="server" />
                        <asp:SqlDataSource ID="SqlDataSource_DropDownListDBGyamEsetiID" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <BelneDex:DropDownListDB ID="DropDownListDBGyamEsetiID" runat="server" Field="GyamEsetiID" />
                        <uc:BrowseControl ID="BrowseControlGyamEsetiIDBrowse" runat="server" />
                        <div id="DIV_EsetiJogallas" runat="server"></div>
                        <asp:DropDownList ID="DropDownListEsetiGJogallasID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEsetiGJogallasID" runat="server" Field="EsetiGJogallasID" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAdatMegjelent" runat="server" Field="AdatMegjelent" Text="Adat Megjelent" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAdatDatuma" runat="server" Field="AdatDatuma" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TextBoxDBAdatDatuma" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                        <asp:Literal ID="Literal5" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKovFelulvizsg" runat="server" Field="KovFelulvizsg" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <div id="DIV_ELHELYEZES" runat="server"></div>
                        <asp:Label ID="Label6" runat="server" />
                        <asp:Literal ID="LiteralElh1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezes_UgyfelID" runat="server" Field="Elhelyezes_UgyfelID" />
                        <uc:BrowseControl ID="BrowseControlElhelyezes_UgyfelIDBrowse" runat="server" />
                        <asp:Literal ID="LiteralElh2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezes_JogiSzemelyID" runat="server" Field="Elhelyezes_JogiSzemelyID" />
                        <uc:BrowseControl ID="BrowseControlElhelyezes_JogiSzemelyIDBrowse" runat="server" />
                        <asp:SqlDataSource ID="SqlDataSource_CheckBoxListVedelemVetel" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <div id="DIV_VedVet" runat="server"></div>
                        <asp:Label ID="LabelVedVet" runat="server" Text="Ved Vet" />
                        <asp:CheckBoxList ID="CheckBoxListVedelemVetel" runat="server" />
                        <asp:Label ID="LabelMegsz" runat="server" Text="Megsz" />
                        <asp:Button ID="ButtonMegsz" runat="server" />
                        <asp:Button ID="ButtonMegszVisszavon" runat="server" />
                        <asp:Label ID="LabelVege" runat="server" Text="Vége" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVege" runat="server" Field="Vege" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                        <asp:Literal ID="LiteralMegszHatarozatszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMegszHatarozatszam" runat="server" Field="MegszHatarozatszam" />
                        <asp:SqlDataSource ID="DsEllMegszuntetesOkaID" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Literal ID="LiteralEllMegszuntetesOkaID" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBEllMegszuntetesOkaID" runat="server" Field="EllMegszuntetesOkaID" />
                        <uc:BrowseControl ID="BrowseControlEllMegszuntetesOkaIDBrowse" runat="server" />
                        <asp:SqlDataSource ID="SDEgeszsegiAllapot" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <BelneDex:DropDownListDB ID="DropDownListDBEgeszsegAllapotID" runat="server" Field="EgeszsegAllapotID" />
                        <uc:BrowseControl ID="BrowseControlEgeszsegAllapotIDBrowse" runat="server" />
                        <asp:SqlDataSource ID="SDCselekvokepe" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <BelneDex:DropDownListDB ID="DropDownListDBCselekvokepesID" runat="server" Field="CselekvokepesID" />
                        <uc:BrowseControl ID="BrowseControlCselekvokepesIDBrowse" runat="server" />
                        <asp:Label ID="LabelEgeszsegiAllapotLeiras" runat="server" Text="Egeszsegi Állapot Leírás" />
                        <asp:TextBox ID="TextBoxEgeszsegiAllapotLeiras" runat="server" />
                        <asp:SqlDataSource ID="SDTanulmany" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Literal ID="Literal8" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBTanulmanyID" runat="server" Field="TanulmanyID" />
                        <uc:BrowseControl ID="BrowseControlTanulmanyIDBrowse" runat="server" />
                        <asp:TextBox ID="Elomenetel" runat="server" />
                        <asp:SqlDataSource ID="dsCsaladgondozo" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:DropDownList ID="DropDownListCsaladGondozoID" runat="server" />
                        <uc:BrowseControl ID="BrowseControlCsaladGondozoIDBrowse" runat="server" />
                        <asp:Label ID="Label2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIndoklas" runat="server" Field="Indoklas" />
                        <asp:Label ID="Label4" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMegjegyzes" runat="server" Field="Megjegyzes" />
                    </asp:Panel>
                    <%-- ?? TabPanel without container --%>
                    <ajaxToolkit:TabPanel ID="TabPanelTempControlGyamFelulvizs" runat="server" HeaderText="Adatok">
                        <ContentTemplate>
                            <asp:Literal ID="Tab1" runat="server" />
                            <uc:TempControl ID="TempControlFelulvizsgalat" runat="server" />
                            <asp:SqlDataSource ID="dsArticle" runat="server" ConnectionString="<%$ ConnS: %>" />
                            <asp:Panel ID="PanelFelulv" runat="server">
                                <asp:Label ID="Labeldatum" runat="server" Text="Datum" />
                                <BelneDex:TextBoxDB ID="TextBoxDBdatum" runat="server" Field="datum" />
                                <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                                <asp:Label ID="Labelhszam" runat="server" Text="Hszam" />
                                <BelneDex:TextBoxDB ID="TextBoxDBhszam" runat="server" Field="hszam" />
                                <asp:SqlDataSource ID="SqlDataSource_DropDownListDBGyamJogorvoslatID" runat="server" ConnectionString="<%$ ConnS: %>" />
                                <asp:SqlDataSource ID="SDEredmenyesMegtam" runat="server" ConnectionString="<%$ ConnS: %>" />
                                <asp:Label ID="LabelJogorvoslatID" runat="server" Text="Jogorvoslat" />
                                <BelneDex:DropDownListDB ID="DropDownListDBJogorvoslatID" runat="server" Field="JogorvoslatID" />
                                <uc:BrowseControl ID="BrowseControlJogorvoslatIDBrowse" runat="server" />
                                <asp:Label ID="LabelJogorvoslatEredmID" runat="server" Text="Jogorvoslat Eredm" />
                                <BelneDex:DropDownListDB ID="DropDownListDBJogorvoslatEredmID" runat="server" Field="JogorvoslatEredmID" />
                                <uc:BrowseControl ID="BrowseControlJogorvoslatEredmIDBrowse" runat="server" />
                            </asp:Panel>
                            <%-- ?? TabPanel without container --%>
                            <ajaxToolkit:TabPanel ID="TabPanelTempControlEgyebResztvevok" runat="server" HeaderText="Adatok">
                                <ContentTemplate>
                                    <asp:Literal ID="Literal3" runat="server" />
                                    <uc:TempControl ID="TempControlEgyebResztvevok" runat="server" />
                                    <asp:SqlDataSource ID="dsEgyebResztvevok" runat="server" ConnectionString="<%$ ConnS: %>" />
                                    <asp:Panel ID="PanelTempControlEgyebResztvevok" runat="server">
                                        <asp:Label ID="LabelResztvevoUgyfelNev" runat="server" Text="Resztvevo Ügyfél Név" />
                                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsResztvevoUgyfelNev" runat="server" Field="ResztvevoUgyfelNev" />
                                        <uc:BrowseControl ID="BrowseControlResztvevoUgyfelBrowse" runat="server" />
                                        <asp:Label ID="LabelRJogiSzemely" runat="server" Text="R Jogi Szemely" />
                                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsRJogiSzemely" runat="server" Field="RJogiSzemely" />
                                        <uc:BrowseControl ID="BrowseControlResztvevoJogiSzemelyBrowse" runat="server" />
                                        <asp:Label ID="LabelJogallas" runat="server" Text="Jogallas" />
                                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogallas" runat="server" Field="Jogallas" />
                                        <uc:BrowseControl ID="BrowseControlResztvevoJogallasBrowse" runat="server" />
                                        <div id="DIV_TOBB_PURGYE" runat="server"></div>
                                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPURGYE1" runat="server" Field="PURGYE1" />
                                        <uc:BrowseControl ID="BrowseControlPURGYE1" runat="server" />
                                        <asp:Button ID="BtnTorles" runat="server" />
                                        <asp:ListBox ID="LBTobbGyermek" runat="server" />
                                        <asp:Button ID="BTNClone" runat="server" />
                                    </asp:Panel>
                                </ContentTemplate>
                            </ajaxToolkit:TabPanel>
                        </ContentTemplate>
                    </ajaxToolkit:TabPanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
