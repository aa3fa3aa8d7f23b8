<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.VedelembeVet" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivVedelembeVetelMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxApaGyermekkelEl" runat="server" Field="ApaGyermekkelEl" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:InputText ID="InputTextMPSzama_" runat="server" Field="MPSzama" />
                        <uc:InputDate ID="InputDateMPKelte_" runat="server" Field="MPKelte" />
                        <uc:InputDate ID="InputDateMPJogero_" runat="server" Field="MPJogero" />
                        <asp:Label ID="Label1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsMPPartfogoID_" runat="server" Field="MPPartfogoID" />
                        <uc:BrowseControl ID="BrowseControlMPPartfogoID" runat="server" />
                        <div id="div3" runat="server"></div>
                        <uc:InputText ID="InputTextMPPartfogoCim" runat="server" Field="MPPartfogoCim" />
                        <uc:InputText ID="InputTextMPMegszHatszam_" runat="server" Field="MPMegszHatszam" />
                        <uc:InputDate ID="InputDateMPMegszKelte_" runat="server" Field="MPMegszKelte" />
                        <uc:InputDate ID="InputDateMPMegszJogero_" runat="server" Field="MPMegszJogero" />
                        <uc:InputDate ID="InputDateAtmGKerKelte_" runat="server" Field="AtmGKerKelte" />
                        <uc:InputDate ID="InputDateAtmGHobbit_" runat="server" Field="AtmGHobbit" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <asp:Label ID="LabelCsaladGondozoID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsCsaladGondozoID_" runat="server" Field="CsaladGondozoID" />
                        <uc:BrowseControl ID="BrowseControlCsaladGondozoIDBrowse" runat="server" />
                        <div id="csaladg_tarthely" runat="server"></div>
                        <asp:TextBox ID="TextBox_CsaladGTartHely_" runat="server" />
                        <uc:InputText ID="InputTextEgeszsegiAllapot_" runat="server" Field="EgeszsegiAllapot" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsVedonoID_" runat="server" Field="VedonoID" />
                        <uc:BrowseControl ID="BrowseControlVedonoIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxVedonoMHely" runat="server" />
                        <asp:TextBox ID="TextBoxVedonoTel" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGyermekOrvosID_" runat="server" Field="GyermekOrvosID" />
                        <uc:BrowseControl ID="BrowseControlGyermekOrvosIDBrowse" runat="server" />
                        <div id="Div1" runat="server"></div>
                        <asp:TextBox ID="TextBoxOsMhely" runat="server" />
                        <div id="Div2" runat="server"></div>
                        <asp:TextBox ID="TextBoxOsTel" runat="server" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIskSzun_" runat="server" Field="IskSzun" />
                        <uc:BreakLine ID="BreakLine7" runat="server" />
                        <uc:InputDropDown ID="InputDropDownKoznevIntTipus_" runat="server" Field="KoznevIntTipus" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <asp:Panel ID="PanelIskola" runat="server" />
                        <uc:InputText ID="InputTextTanulmany_" runat="server" Field="Tanulmany" />
                        <asp:Label ID="LabelIskolaID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsIskolaID_" runat="server" Field="IskolaID" />
                        <uc:BrowseControl ID="BrowseControlIskolaIDBrowse" runat="server" />
                        <asp:Panel ID="PanelOvi" runat="server" />
                        <asp:Label ID="LabelOvi" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsOviID_" runat="server" Field="OviID" />
                        <uc:BrowseControl ID="BrowseControlOviIDBrowse" runat="server" />
                        <asp:Panel ID="PanelKollegium" runat="server" />
                        <asp:Label ID="LabelKollegiumID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKollegiumID_" runat="server" Field="KollegiumID" />
                        <uc:BrowseControl ID="BrowseControlKollegiumIDBrowse" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputText ID="InputTextFeljegyzesek" runat="server" Field="Feljegyzesek" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE ElovezVedVetelID=@ElovezVedVetelID">
                            <SelectParameters><asp:SessionParameter Name="ElovezVedVetelID" /></SelectParameters>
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
            <ajaxToolkit:TabPanel ID="TabPanelFelulvizsgalatMP" runat="server" HeaderText="FelulvizsgalatMP">
                <ContentTemplate>
                    <uc:MegelPartfFelulvControls ID="MyMegelPartfFelulvControls" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelStatisztika" runat="server" HeaderText="Statisztika">
                <ContentTemplate>
                    <asp:Panel ID="PanelStat" runat="server">
                        <asp:SqlDataSource ID="SqlDataSource_VeszOka" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:CheckBoxList ID="CheckBoxListVeszOka" runat="server" />
                        <asp:Literal ID="Literal2" runat="server" />
                        <asp:DropDownList ID="DropDownListKshFelulvKimenetelID_" runat="server" />
                        <uc:InputDate ID="InputDateKshFelulvIntezk_" runat="server" Field="KshFelulvIntezk" />
                        <asp:SqlDataSource ID="DSElrendeltIntStat" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Panel ID="DivElrendeltInt" runat="server" />
                        <asp:CheckBoxList ID="CBLElrendeltIntStat" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
