<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.GyHivKkVagyoniMain" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivKkVagyoniMain Q WHERE (1=1)" />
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
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <asp:Label ID="LabelDatum1" runat="server" />
                        <asp:Label ID="LabelDatum2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" Field="Datum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderDatum" runat="server" TargetControlID="TextBoxDBDatum" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator6" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:RequiredFieldValidator ID="ValDatum" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="ValDatum" />
                        <asp:Label ID="LabelIratSzam" runat="server" />
                        <asp:TextBox ID="TextBoxIratSzam" runat="server" />
                        <asp:RequiredFieldValidator ID="ValIratSzam" runat="server" ControlToValidate="TextBoxIratSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="CompareValidator12" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <uc:MessageControl ID="MCKKVagyGondn" runat="server" />
                        <asp:Label ID="LabelKKVagyGondn" runat="server" />
                        <asp:DropDownList ID="DropDownListKKVagyGondn" runat="server" AutoPostBack="true" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Valtozas" runat="server" Field="Kepviselo1Valtozas" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsVagyonKezeloID_" runat="server" Field="VagyonKezeloID" />
                        <uc:BrowseControl ID="BrowseControlVagyonKezeloIDBrowse" runat="server" />
                        <div id="div_vagyonkadatok" runat="server"></div>
                        <asp:TextBox ID="TextBoxVagyonKSzul" runat="server" />
                        <asp:TextBox ID="TextBoxVagyonKAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxVagyonKLakh" runat="server" />
                        <asp:TextBox ID="TextBoxVagyonKTHely" runat="server" />
                        <asp:DropDownList ID="DropDownListVagyonKezeloJogallas_" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsVagyonKezelo2ID_" runat="server" Field="VagyonKezelo2ID" />
                        <uc:BrowseControl ID="BrowseControlVagyonKezelo2IDBrowse" runat="server" />
                        <div id="div1" runat="server"></div>
                        <asp:TextBox ID="TextBoxVagyonKSzul2" runat="server" />
                        <asp:TextBox ID="TextBoxVagyonKAnyus2" runat="server" />
                        <asp:TextBox ID="TextBoxVagyonKLakh2" runat="server" />
                        <asp:TextBox ID="TextBoxVagyonKTHely2" runat="server" />
                        <asp:DropDownList ID="DropDownListVagyonKezelo2Jogallas_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVagyonJuttatoNyilatk_" runat="server" Field="VagyonJuttatoNyilatk" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozrVagyoni_" runat="server" Field="KozrVagyoni" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozrHagyateki_" runat="server" Field="KozrHagyateki" />
                        <asp:Label ID="LabelHagyatekiSzama_" runat="server" />
                        <asp:TextBox ID="TextBoxHagyatekiSzama_" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozrEgyeb_" runat="server" Field="KozrEgyeb" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIngoVagyonUgy_" runat="server" Field="IngoVagyonUgy" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIngatlanVagyonUgy_" runat="server" Field="IngatlanVagyonUgy" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVagyoniErtekUgy_" runat="server" Field="VagyoniErtekUgy" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErintettVagyontargyak_" runat="server" Field="ErintettVagyontargyak" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGondnokoltOnJogu_" runat="server" Field="GondnokoltOnJogu" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TextBoxDBGondnokoltOnJogu_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBoxDBGondnokoltOnJogu_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:DropDownList ID="DropDownListMegszOka_" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVagyonAtadas_" runat="server" Field="VagyonAtadas" />
                        <asp:Label ID="LabelMegszVegzesSzam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMegszVegzesSzam_" runat="server" Field="MegszVegzesSzam" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelIngatlanok" runat="server" HeaderText="Ingatlanok">
                <ContentTemplate>
                    <asp:DropDownList ID="LSPasszivIng" runat="server" AutoPostBack="true" />
                    <uc:MessageControl ID="MSGPasszivAktivMove" runat="server" />
                    <uc:TempControl ID="TempControlKkVagyoniIngatlan" runat="server" />
                    <asp:SqlDataSource ID="dsGyHivKkVagyoniIngatlan" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKkVagyoniIngatlan WHERE FKID1=@FKID1">
                        <SelectParameters><asp:SessionParameter Name="FKID1" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelTempControlKkVagyoniIngatlan" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBIngTipus" runat="server" Field="IngTipus" />
                        <asp:Label ID="LabelIngTipusNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIngTipusNev" runat="server" Field="IngTipusNev" />
                        <asp:Label ID="Label" runat="server" />
                        <asp:DropDownList ID="DropDownListIngTipus" runat="server" AutoPostBack="true" />
                        <uc:BrowseControl ID="BrowseControlIngTipusBrowse" runat="server" />
                        <uc:InputText ID="InputTextNev1" runat="server" Field="Nev1" />
                        <uc:InputText ID="InputTextErtek1" runat="server" Field="Ertek1" />
                        <uc:InputText ID="InputDateCime" runat="server" Field="Cime" />
                        <uc:InputText ID="InputTextHrsz" runat="server" Field="Hrsz" />
                        <asp:Label ID="LabelTulHanyad" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTulHanyad" runat="server" Field="TulHanyad" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTextBoxDBTulHanyad" runat="server" TargetControlID="TextBoxDBTulHanyad" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxPasszivIngatlan" runat="server" Field="PasszivIngatlan" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilAdoJogallas2" runat="server" Field="JogNyilAdoJogallas2" AutoPostBack="true" />
                        <asp:Label ID="LabelJogNyilAdoHGyamID2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoHGyamID2" runat="server" Field="JogNyilAdoHGyamID2" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoHGyamIDBrowse2" runat="server" />
                        <asp:Label ID="LabelJogNyilAdoEGyamID2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoEGyamID2" runat="server" Field="JogNyilAdoEGyamID2" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoEGyamIDBrowse2" runat="server" />
                        <asp:Label ID="LabelJogNyilAdoGondnok2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoGondnok2" runat="server" Field="JogNyilAdoGondnok2" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoGondnokBrowse2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilTart2" runat="server" Field="JogNyilTart2" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilDontes2" runat="server" Field="JogNyilDontes2" />
                        <asp:Label ID="LabelJogNyilHatSzama_2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilHatSzama2" runat="server" Field="JogNyilHatSzama2" />
                        <asp:Label ID="LabelJogNyilHatKelte2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilHatKelte2" runat="server" Field="JogNyilHatKelte2" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender8" runat="server" TargetControlID="TextBoxDBJogNyilHatKelte2" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator8" runat="server" ControlToValidate="TextBoxDBJogNyilHatKelte2" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <uc:InputDate ID="InputDateJogNyilHatJogero2" runat="server" Field="JogNyilHatJogero2" />
                        <asp:Label ID="Label1" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilTulJogKezd2" runat="server" Field="JogNyilTulJogKezd2" AutoPostBack="true" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelIngosag" runat="server" HeaderText="Ingosag">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyHivKkVagyoniIngosag" runat="server" />
                    <asp:SqlDataSource ID="DSGyHivKkVagyoniIngosag" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKkVagyoniIngosag WHERE FKID2=@FKID2">
                        <SelectParameters><asp:SessionParameter Name="FKID2" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelTempControlGyHivKkVagyoniIngosag" runat="server">
                        <uc:InputText ID="InputTextNev2" runat="server" Field="Nev2" />
                        <uc:InputText ID="InputTextErtek2" runat="server" Field="Ertek2" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIngsgTulajdonos" runat="server" Field="IngsgTulajdonos" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVagyontFelugyAlatt" runat="server" Field="VagyontFelugyAlatt" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilAdoJogallas" runat="server" Field="JogNyilAdoJogallas" AutoPostBack="true" />
                        <asp:Label ID="LabelJogNyilAdoHGyamID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoHGyamID" runat="server" Field="JogNyilAdoHGyamID" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoHGyamIDBrowse" runat="server" />
                        <asp:Label ID="LabelJogNyilAdoEGyamID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoEGyamID" runat="server" Field="JogNyilAdoEGyamID" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoEGyamIDBrowse" runat="server" />
                        <asp:Label ID="LabelJogNyilAdoGondnok" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoGondnok" runat="server" Field="JogNyilAdoGondnok" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoGondnokBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilTart" runat="server" Field="JogNyilTart" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilDontes" runat="server" Field="JogNyilDontes" />
                        <asp:Label ID="LabelJogNyilHatSzama_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilHatSzama" runat="server" Field="JogNyilHatSzama" />
                        <asp:Label ID="LabelJogNyilHatKelte" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilHatKelte" runat="server" Field="JogNyilHatKelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="TextBoxDBErtek4" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator12" runat="server" ControlToValidate="TextBoxDBJogNyilHatKelte" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:Label ID="LabelJogNyilHatJogero" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilHatJogero" runat="server" Field="JogNyilHatJogero" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="TextBoxDBJogNyilHatJogero" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator4" runat="server" ControlToValidate="TextBoxDBErtek4" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:Label ID="LabelJogNyilTulJogKezd" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilTulJogKezd" runat="server" Field="JogNyilTulJogKezd" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGyHivKkVagyoniFolyoszamla" runat="server" HeaderText="GyHivKkVagyoniFolyoszamla">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyHivKkVagyoniFolyoszamla" runat="server" />
                    <asp:SqlDataSource ID="DSGyHivKkVagyoniFolyoszamla" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKkVagyoniFolyoszamla WHERE FKID3=@FKID3">
                        <SelectParameters><asp:SessionParameter Name="FKID3" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelTempControlGyHivKkVagyoniFolyoszamla" runat="server">
                        <uc:InputDate ID="InputDateFSzamlaDatum" runat="server" Field="FSzamlaDatum" />
                        <asp:Label ID="LabelPenzIntNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPenzIntNeve" runat="server" Field="PenzIntNeve" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPenzIntID" runat="server" Field="PenzIntID" />
                        <asp:Label ID="LabelPenzIntID" runat="server" />
                        <asp:DropDownList ID="DropDownListPenzIntID" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVPenzIntID" runat="server" ControlToValidate="TextBoxDBPenzIntID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender8" runat="server" TargetControlID="CompareValidator8" />
                        <uc:BrowseControl ID="BrowseControlPenzIntID" runat="server" />
                        <asp:Label ID="LabelBetetKonyvCopy" runat="server" />
                        <asp:DropDownList ID="DDLBetetKorabbi" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBetetKonyv_Copy" runat="server" Field="BetetKonyv_Copy" />
                        <uc:ImageLinkButton ID="ILBBetekonyv" runat="server" />
                        <asp:RequiredFieldValidator ID="RVDDLBetetKorabbi" runat="server" ControlToValidate="DDLBetetKorabbi" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDDLBetetKorabbi" runat="server" TargetControlID="RVDDLBetetKorabbi" />
                        <asp:Label ID="LabelBetetKonyv" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBetetKonyv" runat="server" Field="BetetKonyv" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamlaTipus" runat="server" Field="FSzamlaTipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFSzamlaTipusNeve" runat="server" Field="FSzamlaTipusNeve" />
                        <asp:Label ID="LabelFSzamlaTipus" runat="server" />
                        <asp:DropDownList ID="DropDownListFSzamlaTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVSzamlaTipus" runat="server" ControlToValidate="TextBoxDBFSzamlaTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender10" runat="server" TargetControlID="CompareValidator10" />
                        <uc:InputText ID="InputTextBevetel" runat="server" Field="Bevetel" />
                        <uc:InputText ID="InputTextKiadas" runat="server" Field="Kiadas" />
                        <BelneDex:DropDownListDB ID="DropDownListDBPenznem" runat="server" Field="Penznem" />
                        <uc:BrowseControl ID="BrowseControlPenzNemBrowse" runat="server" />
                        <asp:Label ID="LabelPenznem" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPenznemStr" runat="server" Field="PenznemStr" />
                        <uc:InputText ID="InputTextFolyoszKamat" runat="server" Field="FolyoszKamat" />
                        <uc:MessageControl ID="MCFolyoszamlaOsszeg" runat="server" />
                        <asp:Label ID="LabelEvkoziValt" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEvkoziValt" runat="server" Field="EvkoziValt" />
                        <uc:ImageLinkButton ID="ILBEgyenleg" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelKamatok" runat="server" HeaderText="Kamatok">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlKamatok" runat="server" />
                    <asp:SqlDataSource ID="DSKamatok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKkVagyoniKamatok WHERE FKID6=@FKID6">
                        <SelectParameters><asp:SessionParameter Name="FKID6" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelKamatok" runat="server">
                        <uc:InputDate ID="InputDateKamatDatum" runat="server" Field="KamatDatum" />
                        <asp:Label ID="LabelPenzIntNeve2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPenzIntNeve2" runat="server" Field="PenzIntNeve2" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKamatPenzIntID" runat="server" Field="KamatPenzIntID" />
                        <div id="Div2" runat="server"></div>
                        <asp:Label ID="LabelKamatPenzIntID" runat="server" />
                        <asp:DropDownList ID="DropDownListKamatPenzIntID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValKamatPenzIntID" runat="server" ControlToValidate="TextBoxDBKamatPenzIntID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender13" runat="server" TargetControlID="ValKamatPenzIntID" />
                        <uc:BrowseControl ID="BrowseControlKamatPenzIntIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextKamatBetetKonyv" runat="server" Field="KamatBetetKonyv" />
                        <uc:InputText ID="InputTextKamatBevetel" runat="server" Field="KamatBevetel" />
                        <BelneDex:DropDownListDB ID="DropDownListDBKamatPenznem" runat="server" Field="KamatPenznem" />
                        <uc:BrowseControl ID="BrowseControlKamatPenznemBrowse" runat="server" />
                        <asp:Label ID="LabelKamatPenznem" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKamatPenznemStr" runat="server" Field="KamatPenznemStr" />
                        <uc:MessageControl ID="MCKamatOsszeg" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGyHivKkVagyoniErtekp" runat="server" HeaderText="GyHivKkVagyoniErtekp">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyHivKkVagyoniErtekp" runat="server" />
                    <asp:SqlDataSource ID="DSGyHivKkVagyoniErtekp" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKkVagyoniErtekp WHERE FKID4=@FKID4">
                        <SelectParameters><asp:SessionParameter Name="FKID4" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelTempControlGyHivKkVagyoniErtekp" runat="server">
                        <asp:Label ID="LabelErtekPID" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVNev4" runat="server" ControlToValidate="TextBoxDBKamatPenznemStr" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender6" runat="server" TargetControlID="CompareValidator6" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsErtekPID" runat="server" Field="ErtekPID" />
                        <uc:BrowseControl ID="BrowseControlErtekPIDBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtekP" runat="server" Field="ErtekP" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtekPID" runat="server" Field="ErtekPID" />
                        <asp:Label ID="LabelErtek4" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtek4" runat="server" Field="Ertek4" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTextBoxDBErtek4" runat="server" TargetControlID="TextBoxDBErtek4" />
                        <asp:RequiredFieldValidator ID="ReqErtekpTipus" runat="server" ControlToValidate="TextBoxDBErtek4" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender15" runat="server" TargetControlID="ReqErtekpTipus" />
                        <asp:Label ID="LabelSzamlaszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzamlaszam" runat="server" Field="Szamlaszam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtekpTipus" runat="server" Field="ErtekpTipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtekpTipusNev" runat="server" Field="ErtekpTipusNev" />
                        <asp:Label ID="LabelErtekpTipus" runat="server" />
                        <asp:DropDownList ID="DropDownListErtekpTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVErtekpTipus" runat="server" ControlToValidate="TextBoxDBErtekpTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender5" runat="server" TargetControlID="RFVErtekpTipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtpLejarat" runat="server" Field="ErtpLejarat" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender10" runat="server" TargetControlID="TextBoxDBErtpLejarat" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator10" runat="server" ControlToValidate="TextBoxDBErtpLejarat" Display="None" Operator="DataTypeCheck" Type="Date" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelErtekPKamat" runat="server" HeaderText="ErtekPKamat">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlErtekPKamat" runat="server" />
                    <asp:SqlDataSource ID="DSErtekPKamat" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKKVagyoniErtekPKamatok WHERE FKID10=@FKID10">
                        <SelectParameters><asp:SessionParameter Name="FKID10" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelErtekPKamat" runat="server">
                        <uc:InputDate ID="InputDateEPKDatum" runat="server" Field="EPKDatum" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEPKTipus" runat="server" Field="EPKTipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEPKErtekpTipusNev" runat="server" Field="EPKErtekpTipusNev" />
                        <asp:Panel ID="PanelEPKErtekTip" runat="server" />
                        <asp:Label ID="LabelEPKErtekTip" runat="server" />
                        <asp:DropDownList ID="DropDownListEPKErtekTip" runat="server" />
                        <asp:RequiredFieldValidator ID="ValEPKErtekTip" runat="server" ControlToValidate="DropDownListEPKErtekTip" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender11" runat="server" TargetControlID="ValEPKErtekTip" />
                        <asp:Label ID="LabelKamatErtekPID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValKamatErtekPID" runat="server" ControlToValidate="TextBoxInPairsKamatErtekPID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender12" runat="server" TargetControlID="CompareValidator12" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKamatErtekPID" runat="server" Field="KamatErtekPID" />
                        <uc:BrowseControl ID="BrowseControlKamatErtekPIDBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBErtekPK" runat="server" Field="ErtekPK" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKamatErtekPID" runat="server" Field="KamatErtekPID" />
                        <uc:InputText ID="InputTextEPKSzamlaszam" runat="server" Field="EPKSzamlaszam" />
                        <uc:InputText ID="InputTextEPKKamat" runat="server" Field="EPKKamat" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelVagyoniErtekuJog" runat="server" HeaderText="VagyoniErtekuJog">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlVagyoniErtekuJog" runat="server" />
                    <asp:SqlDataSource ID="DSVagyoniErtekuJog" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT V.*, T.nev AS TipusaNev, G.nev AS TargyaNev FROM GyHivkkVagyoniErtekuJog V LEFT OUTER JOIN $1 T ON T.id=V.Tipusa LEFT OUTER JOIN $2 G ON G.id=V.Targya WHERE V.FKID7=@FKID7">
                        <SelectParameters><asp:SessionParameter Name="FKID7" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelVagyoniErtekuJog" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJTipusNev" runat="server" Field="VAJTipusNev" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJTargyaNev" runat="server" Field="VAJTargyaNev" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJTipus" runat="server" Field="VAJTipus" />
                        <asp:Panel ID="Panel1" runat="server" />
                        <asp:Label ID="LabelVAJTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVVAJTipus" runat="server" ControlToValidate="TextBoxDBVAJTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender7" runat="server" TargetControlID="RFVVAJTipus" />
                        <asp:DropDownList ID="DropDownListVAJTipus" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJTargya" runat="server" Field="VAJTargya" />
                        <asp:Panel ID="Panel2" runat="server" />
                        <asp:Label ID="LabelVAJTargya" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVVAJTargya" runat="server" ControlToValidate="TextBoxDBVAJTargya" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender9" runat="server" TargetControlID="RFVVAJTargya" />
                        <asp:DropDownList ID="DropDownListVAJTargya" runat="server" AutoPostBack="true" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:Panel ID="PanelVAJIngatlanAdatok" runat="server" />
                        <uc:InputText ID="InputTextVAJHrsz_" runat="server" Field="VAJHrsz" />
                        <uc:InputText ID="InputTextVAJCime_" runat="server" Field="VAJCime" />
                        <uc:InputText ID="InputTextVAJTulajdLap_" runat="server" Field="VAJTulajdLap" />
                        <asp:Panel ID="PanelVAJIngosagAdatok" runat="server" />
                        <uc:InputText ID="InputTextVAJIngoReszletek_" runat="server" Field="VAJIngoReszletek" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJHrsz" runat="server" Field="VAJHrsz" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJCime" runat="server" Field="VAJCime" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJTulajdLap" runat="server" Field="VAJTulajdLap" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVAJIngoReszletek" runat="server" Field="VAJIngoReszletek" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilAdoJogallas3" runat="server" Field="JogNyilAdoJogallas3" AutoPostBack="true" />
                        <asp:Label ID="LabelJogNyilAdoHGyamID3" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoHGyamID3" runat="server" Field="JogNyilAdoHGyamID3" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoHGyamID3Browse" runat="server" />
                        <asp:Label ID="LabelJogNyilAdoEGyamID3" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoEGyamID3" runat="server" Field="JogNyilAdoEGyamID3" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoEGyamID3Browse" runat="server" />
                        <asp:Label ID="LabelJogNyilAdoGondnok3" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogNyilAdoGondnok3" runat="server" Field="JogNyilAdoGondnok3" />
                        <uc:BrowseControl ID="BrowseControlJogNyilAdoGondnok3Browse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogNyilTart3" runat="server" Field="JogNyilTart3" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilDontes3" runat="server" Field="JogNyilDontes3" />
                        <uc:InputText ID="InputTextJogNyilHatSzama3" runat="server" Field="JogNyilHatSzama3" />
                        <uc:InputDate ID="InputDateJogNyilHatKelte3" runat="server" Field="JogNyilHatKelte3" />
                        <uc:InputDate ID="InputDateJogNyilHatJogero3" runat="server" Field="JogNyilHatJogero3" />
                        <asp:Label ID="LabelJogNyilTulJogKezd3" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogNyilTulJogKezd3" runat="server" Field="JogNyilTulJogKezd3" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGyHivKkVagyoniSzamadas" runat="server" HeaderText="GyHivKkVagyoniSzamadas">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyHivKkVagyoniSzamadas" runat="server" />
                    <asp:SqlDataSource ID="DSGyHivKkVagyoniSzamadas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKkVagyoniSzamadas WHERE FKID5=@FKID5">
                        <SelectParameters><asp:SessionParameter Name="FKID5" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelGyHivKkVagyoniSzamadas" runat="server">
                        <asp:Label ID="LabelRHatTargya" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRHatTargya" runat="server" Field="RHatTargya" />
                        <asp:Label ID="LabelRHatSzama" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRHatSzama" runat="server" Field="RHatSzama" />
                        <asp:RequiredFieldValidator ID="RFVRHatSzama" runat="server" ControlToValidate="TextBoxDBRHatSzama" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender14" runat="server" TargetControlID="RFVRHatSzama" />
                        <uc:InputDate ID="InputDateRHatKelte" runat="server" Field="RHatKelte" />
                        <uc:InputDate ID="InputDateRHatJogero" runat="server" Field="RHatJogero" />
                        <uc:InputDate ID="InputDateRHatHatido" runat="server" Field="RHatHatido" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzamadasTipus" runat="server" Field="SzamadasTipus" />
                        <asp:Panel ID="PanelSzamadasTip" runat="server" />
                        <asp:DropDownList ID="DropDownListSzamadasTipus" runat="server" />
                        <asp:Label ID="LabelFHatSzama" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFHatSzama" runat="server" Field="FHatSzama" />
                        <asp:RequiredFieldValidator ID="RFVFHatSzama" runat="server" ControlToValidate="TextBoxDBFHatSzama" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender16" runat="server" TargetControlID="RFVFHatSzama" />
                        <uc:InputDate ID="InputDateFHatKelte" runat="server" Field="FHatKelte" />
                        <uc:InputDate ID="InputDateFHatJogero" runat="server" Field="FHatJogero" />
                        <asp:Label ID="LabelEredmeny" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEredmeny" runat="server" Field="Eredmeny" />
                        <uc:InputText ID="InputTextSzamNyito" runat="server" Field="SzamNyito" />
                        <uc:MessageControl ID="MSGNyitoHiba" runat="server" />
                        <uc:InputDate ID="InputDateSzamKezdete" runat="server" Field="SzamKezdete" />
                        <uc:ImageLinkButton ID="ILBNyitoEgyenlegBeiras" runat="server" />
                        <uc:InputText ID="InputTextSzamBevetel" runat="server" Field="SzamBevetel" />
                        <uc:InputText ID="InputTextSzamKiadas" runat="server" Field="SzamKiadas" />
                        <uc:ImageLinkButton ID="ILBEgyenlegSzamolas" runat="server" />
                        <uc:InputDate ID="InputDateSzamVege" runat="server" Field="SzamVege" />
                        <uc:ImageLinkButton ID="ILBZaroEgyenlegBeiras" runat="server" />
                        <uc:MessageControl ID="MSGZaroHiba" runat="server" />
                        <asp:Panel ID="PanelEgyenleg" runat="server" />
                        <asp:TextBox ID="TextBoxSzamEgyenleg" runat="server" />
                        <uc:InputText ID="InputTextSzamZaro" runat="server" Field="SzamZaro" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelEvesSzamBevetelei" runat="server" HeaderText="EvesSzamBevetelei">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlEvesSzamBevetelei" runat="server" />
                    <asp:SqlDataSource ID="DSEvesSzamBevetelei" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivKKVagyoniEvesSzamBevetelei WHERE FKID8=@FKID8">
                        <SelectParameters><asp:SessionParameter Name="FKID8" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelEvesSzamBevetelei" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBBevetelTipID" runat="server" Field="BevetelTipID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKiadasTipID" runat="server" Field="KiadasTipID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBevetelNev" runat="server" Field="BevetelNev" />
                        <asp:Label ID="LabelBevetelTipID" runat="server" />
                        <uc:InputDropDown ID="InputDropDownBK" runat="server" Field="BK" />
                        <uc:InputText ID="InputTextBHatszam" runat="server" Field="BHatszam" />
                        <uc:InputDate ID="InputDateBTol" runat="server" Field="BTol" />
                        <uc:InputDate ID="InputDateBIg" runat="server" Field="BIg" />
                        <asp:Panel ID="PanelBevTip" runat="server" />
                        <uc:InputDropDown ID="InputDropDownBevTip" runat="server" Field="BevTip" />
                        <uc:BrowseControl ID="BrowseControlBevetelTipIDBrowse" runat="server" />
                        <asp:Panel ID="PanelKiaTip" runat="server" />
                        <uc:InputDropDown ID="InputDropDownKiaTip" runat="server" Field="KiaTip" />
                        <uc:BrowseControl ID="BrowseControlKiadasTipIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextBBizonylatok" runat="server" Field="BBizonylatok" />
                        <uc:InputText ID="InputTextBHaviOsszeg" runat="server" Field="BHaviOsszeg" />
                        <uc:InputText ID="InputTextBEvesOsszeg" runat="server" Field="BEvesOsszeg" />
                        <uc:ImageLinkButton ID="ILBEvesSzamolas" runat="server" />
                        <uc:MessageControl ID="MSGEvesSzamolas" runat="server" />
                        <asp:Label ID="LabelSzamadasHaviOsszegek" runat="server" />
                        <uc:InputText ID="InputTextBJan" runat="server" Field="BJan" />
                        <uc:InputText ID="InputTextBFeb" runat="server" Field="BFeb" />
                        <uc:InputText ID="InputTextBMar" runat="server" Field="BMar" />
                        <uc:InputText ID="InputTextBApr" runat="server" Field="BApr" />
                        <uc:InputText ID="InputTextBMaj" runat="server" Field="BMaj" />
                        <uc:InputText ID="InputTextBJun" runat="server" Field="BJun" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <uc:InputText ID="InputTextBJul" runat="server" Field="BJul" />
                        <uc:InputText ID="InputTextBAug" runat="server" Field="BAug" />
                        <uc:InputText ID="InputTextBSzep" runat="server" Field="BSzep" />
                        <uc:InputText ID="InputTextBOkt" runat="server" Field="BOkt" />
                        <uc:InputText ID="InputTextBNov" runat="server" Field="BNov" />
                        <uc:InputText ID="InputTextBDec" runat="server" Field="BDec" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
