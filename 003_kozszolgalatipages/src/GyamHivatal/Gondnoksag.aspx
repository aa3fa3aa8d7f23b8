<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Gondnoksag" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivGondnoksagMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <asp:Label ID="LabelHGyamVGondnok" runat="server" />
                        <asp:DropDownList ID="DropDownListHGyamVGondnok" runat="server" />
                        <asp:Label ID="LabelHtartMinoseg" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1HTartMinoseg" runat="server" Field="Kepviselo1HTartMinoseg" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <asp:DropDownList ID="DropDownListGondnTipus_" runat="server" AutoPostBack="true" />
                        <asp:Label ID="LabelGondnTipKorlatozo2" runat="server" />
                        <asp:Label ID="LabelGondnTipKorlatozo" runat="server" />
                        <asp:DropDownList ID="DropDownListGondnTipKorlatozo_" runat="server" />
                        <asp:DropDownList ID="DropDownListGondnTipGondEllato_" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondnTipBirosagID_" runat="server" Field="GondnTipBirosagID" />
                        <uc:BrowseButton ID="BrowseButtonGondnTipBirosagIDBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGondnTipBirosagiIteletSzam_" runat="server" Field="GondnTipBirosagiIteletSzam" />
                        <uc:InputDate ID="InputDateGondnTipBirosagiIteletKelte_" runat="server" Field="GondnTipBirosagiIteletKelte" />
                        <uc:InputDate ID="InputDateGondnTipBirosagiIteletJogero_" runat="server" Field="GondnTipBirosagiIteletJogero" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGondnTipBirosagiIteletFelulv_" runat="server" Field="GondnTipBirosagiIteletFelulv" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="TextBoxDBGondnTipBirosagiIteletFelulv_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TextBoxDBGondnTipBirosagiIteletFelulv_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <uc:InputText ID="InputTextGondnTipBirosagiIteletFeljegyzes_" runat="server" Field="GondnTipBirosagiIteletFeljegyzes" />
                        <asp:Label ID="LabelTobbesGondnokID_" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsTobbesGondnokID_" runat="server" Field="TobbesGondnokID" />
                        <uc:BrowseButton ID="BrowseButtonTobbesGondnokID_Browse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTobbesGondnokHozzatartMinoseg_" runat="server" Field="TobbesGondnokHozzatartMinoseg" />
                        <div id="div_tobbesgondn" runat="server"></div>
                        <asp:TextBox ID="TextBoxTobbesGondnokSzulHIdo" runat="server" />
                        <asp:TextBox ID="TextBoxTobbesGondnokAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxTobbesGondnokAllamp" runat="server" />
                        <asp:TextBox ID="TextBoxTobbesGondnokLHely" runat="server" />
                        <asp:TextBox ID="TextBoxTobbesGondnokTHely" runat="server" />
                        <asp:TextBox ID="TextBoxTobbesGondnokTel" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Panel ID="PanelCBLLeltarozottVagyon" runat="server" />
                        <asp:CheckBoxList ID="CheckBoxListLeltarozottVagyon" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLeltarozottVagyon_" runat="server" Field="LeltarozottVagyon" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzamadKot_" runat="server" Field="SzamadKot" AutoPostBack="true" />
                        <asp:Label ID="LabelSzamadasID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzamadasID_" runat="server" Field="SzamadasID" />
                        <uc:BrowseControl ID="BrowseControlSzamadasIDBrowse" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxValasztojog_" runat="server" Field="Valasztojog" />
                        <uc:InputDropDown ID="InputDropDownVJogKizaras_" runat="server" Field="VJogKizaras" />
                        <uc:Popup ID="PopupBirosag" runat="server" />
                        <uc:Popup ID="PopupTobbesGondnok" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE GondnoksagID=@GondnoksagID">
                            <SelectParameters><asp:SessionParameter Name="GondnoksagID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFelulvizsgalat" runat="server" HeaderText="Felulvizsgalat">
                <ContentTemplate>
                    <uc:FelulvControls ID="MyFelulvControls" runat="server" />
                    <asp:Panel ID="PanelGondnMegszu" runat="server">
                        <asp:Panel ID="DivKirugas" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKirugas_" runat="server" Field="Kirugas" AutoPostBack="true" />
                        <asp:Panel ID="DivGondnMegsz" runat="server" />
                        <asp:DropDownList ID="DropDownListKirugGondnOka_" runat="server" AutoPostBack="true" />
                        <uc:InputText ID="InputTextGondnMegszBirSzama_" runat="server" Field="GondnMegszBirSzama" />
                        <uc:InputDate ID="InputDateGondnMegszBirKelte_" runat="server" Field="GondnMegszBirKelte" />
                        <uc:InputDate ID="InputDateGondnMegszBirJogeros_" runat="server" Field="GondnMegszBirJogeros" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxPassziv_" runat="server" Field="Passziv" />
                        <asp:Label ID="LabelGondnModositasTip" runat="server" />
                        <asp:DropDownList ID="DropDownListGondnModositasTip_" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGondnokKir" runat="server" HeaderText="GondnokKir">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGondnokKir" runat="server" />
                    <asp:SqlDataSource ID="DSGondnokKir" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivGondnoksagGondnKirend WHERE GKirFKID=@GKirFKID">
                        <SelectParameters><asp:SessionParameter Name="GKirFKID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelGondnokKir" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBGKirGondnokID" runat="server" Field="GKirGondnokID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGKirGondnokNev" runat="server" Field="GKirGondnokNev" />
                        <asp:Label ID="LabelGKirGondnokNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGKirGondTipus" runat="server" Field="GKirGondTipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGKirGondHtartMinoseg" runat="server" Field="GKirGondHtartMinoseg" />
                        <uc:UgyfelAlapControl ID="MyGondnok" runat="server" />
                        <uc:InputDropDown ID="InputDropDownGKirGondTipus" runat="server" Field="GKirGondTipus" />
                        <uc:InputText ID="InputTextGKirGondHtartMinoseg" runat="server" Field="GKirGondHtartMinoseg" />
                        <uc:InputText ID="InputTextGKirHatSzam" runat="server" Field="GKirHatSzam" />
                        <uc:InputDate ID="InputDateGKirHatKelte" runat="server" Field="GKirHatKelte" />
                        <uc:InputDate ID="InputDateGKirHatJogeros" runat="server" Field="GKirHatJogeros" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
