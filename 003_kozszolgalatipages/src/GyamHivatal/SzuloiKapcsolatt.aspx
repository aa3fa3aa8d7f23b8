<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.SzuloiKapcsolatt" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivSzuloiKapcsolatt Q" />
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
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyermekHelye" runat="server" Field="GyermekHelye" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKapcstJogosultID" runat="server" Field="KapcstJogosultID" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:UgyfelAlapControl ID="MyKapcsJogosult" runat="server" />
                        <asp:DropDownList ID="DropDownListKapcstJogosult_" runat="server" AutoPostBack="true" />
                        <asp:Label ID="LabelKapcstJogEgyeb_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKapcstJogEgyeb_" runat="server" Field="KapcstJogEgyeb" />
                        <asp:DropDownList ID="DropDownListKapcstSzab_" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxUjraSzabalyozas_" runat="server" Field="UjraSzabalyozas" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:DropDownList ID="DropDownListIntezkedes_" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzakellatas_" runat="server" Field="Szakellatas" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFelugyelt_" runat="server" Field="Felugyelt" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGondHelyenSzab_" runat="server" Field="GondHelyenSzab" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIgazoltKoltsegek_" runat="server" Field="IgazoltKoltsegek" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyJKapcsUgyeletKozr_" runat="server" Field="GyJKapcsUgyeletKozr" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyJoletKozr_" runat="server" Field="GyJoletKozr" />
                        <asp:Label ID="LabelPanaszTevo_" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPanaszTevo_" runat="server" Field="PanaszTevo" />
                        <uc:BrowseButton ID="BrowseButtonPanaszTevo_Browse" runat="server" />
                        <div id="csak1div" runat="server"></div>
                        <asp:TextBox ID="TextBoxPSzulh" runat="server" />
                        <asp:TextBox ID="TextBoxPAllamp" runat="server" />
                        <asp:TextBox ID="TextBoxPAnyus" runat="server" />
                        <asp:Label ID="LabelPanaszKelte_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPanaszKelte_" runat="server" Field="PanaszKelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="TextBoxDBPanaszKelte_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TextBoxDBPanaszKelte_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:Label ID="LabelPanaszOka_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPanaszOka_" runat="server" Field="PanaszOka" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPanaszIsmetlSzama_" runat="server" Field="PanaszIsmetlSzama" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIsmetlSzama_" runat="server" TargetControlID="TextBoxDBPanaszIsmetlSzama_" />
                        <asp:DropDownList ID="DropDownListIntezkedes2_" runat="server" AutoPostBack="true" />
                        <uc:InputText ID="InputTextIntEgyeb_" runat="server" Field="IntEgyeb" />
                        <uc:InputText ID="InputTextBirUgyszam_" runat="server" Field="BirUgyszam" />
                        <uc:InputDate ID="InputDateBirKelte_" runat="server" Field="BirKelte" />
                        <uc:InputDate ID="InputDateBirJogero_" runat="server" Field="BirJogero" />
                        <uc:Popup ID="PopupPanasztevo" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:KozvetitoiEljaras ID="MyKozvetitoiEljaras" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE SzuloiKapcsolattID=@SzuloiKapcsolattID">
                            <SelectParameters><asp:SessionParameter Name="SzuloiKapcsolattID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBirsagok" runat="server" HeaderText="Birsagok">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlBirsagok" runat="server" />
                    <asp:SqlDataSource ID="DSBirsagok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKapcstBirsagok WHERE FKID=@FKID">
                        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelBirsagok" runat="server">
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <uc:InputText ID="InputTextKiszabott" runat="server" Field="Kiszabott" />
                        <uc:InputText ID="InputTextBefizetett" runat="server" Field="Befizetett" />
                        <uc:InputText ID="InputTextVegrehajtott" runat="server" Field="Vegrehajtott" />
                        <uc:MessageControl ID="MCBirsagText" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
