<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.NevFelugyelet" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivNevFelugyeletMain Q" />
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
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzemSzabKorlID_" runat="server" Field="SzemSzabKorlID" />
                        <uc:BrowseControl ID="BrowseControlSzemSzabKorlID" runat="server" />
                        <div id="div5" runat="server"></div>
                        <asp:TextBox ID="TextBoxSzemSzabKorlKezdo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIntezkedes_" runat="server" Field="Intezkedes" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <div id="divCheckBoxListIntezkedes" runat="server"></div>
                        <asp:CheckBoxList ID="CheckBoxListIntezkedes" runat="server" />
                        <div id="divNevVetHat1" runat="server"></div>
                        <asp:TextBox ID="TextBoxNevVetHatGYHIV" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsNevVetID_" runat="server" Field="NevVetID" />
                        <uc:BrowseControl ID="BrowseControlNevVetID" runat="server" />
                        <div id="divNevVetHat2" runat="server"></div>
                        <asp:TextBox ID="TextBoxNevVetHatKelte" runat="server" />
                        <div id="divNevVetHat3" runat="server"></div>
                        <asp:TextBox ID="TextBoxNevVetHatJogeros" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhHatGyHivatalID_" runat="server" Field="ElhHatGyHivatalID" />
                        <uc:BrowseControl ID="BrowseControlElhHatGyHivatalID" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleElhHatSzam_" runat="server" Field="ElhHatSzam" />
                        <uc:InputDate ID="InputDateElhHatKelte_" runat="server" Field="ElhHatKelte" />
                        <uc:InputDate ID="InputDateElhHatJogero_" runat="server" Field="ElhHatJogero" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:InputDate ID="InputDateBefIDatum_" runat="server" Field="BefIDatum" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsBefIID_" runat="server" Field="BefIID" />
                        <uc:BrowseControl ID="BrowseControlBefIID" runat="server" />
                        <uc:InputTextSimple ID="BefogadoIntTipus" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:InputDate ID="InputDateBirnakKuldDatuma_" runat="server" Field="BirnakKuldDatuma" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsBirosagID_" runat="server" Field="BirosagID" />
                        <uc:BrowseControl ID="BrowseControlBirosagIDBrowse" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleIteletSzama_" runat="server" Field="IteletSzama" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIteletKelte_" runat="server" Field="IteletKelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="TextBoxDBIteletKelte_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="TextBoxDBIteletKelte_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIteletJogeros_" runat="server" Field="IteletJogeros" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender7" runat="server" TargetControlID="TextBoxDBIteletJogeros_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator5" runat="server" ControlToValidate="TextBoxDBIteletJogeros_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:DropDownList ID="DropDownListBirDontes_" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsmeteltElr_" runat="server" Field="IsmeteltElr" />
                        <uc:InputText ID="InputTextSimpleAlkalmakSzama_" runat="server" Field="AlkalmakSzama" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <asp:Label ID="LabelMegszOk" runat="server" />
                        <asp:DropDownList ID="DropDownListMegszOk" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE NevFelugyeletID=@NevFelugyeletID">
                            <SelectParameters><asp:SessionParameter Name="NevFelugyeletID" /></SelectParameters>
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
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
