<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:InputDropDown ID="InputDropDownAktivitasFind" runat="server" Field="AktivitasFind" />
        <uc:InputPairsButton ID="InputPairsButtonUgyfelIDFind" runat="server" Field="UgyfelIDFind" />
        <uc:InputDate ID="InputDateSzulIdoFind" runat="server" Field="SzulIdoFind" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKesedelmes" runat="server" Field="Kesedelmes" />
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="Cim" HeaderText="Cím" SortExpression="Cim" />
                        <asp:BoundField DataField="Helyrajziszam" HeaderText="Helyrajzi szám" SortExpression="Helyrajziszam" />
                        <asp:BoundField DataField="Alapterulet" HeaderText="Alapterület" SortExpression="Alapterulet" />
                        <asp:BoundField DataField="Szobaszam" HeaderText="Szobaszám" SortExpression="Szobaszam" />
                        <asp:BoundField DataField="Komfort" HeaderText="Komfortfokozat" SortExpression="Komfort" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT kk.* FROM (SELECT L.ID, ISNULL(CU.UtcaNev+ISNULL(' '+L.HazSz,''),L.Helyrajziszam) AS Cim, L.Helyrajziszam, L.Alapterulet, L.Szobaszam, K.MEGNEVEZES AS Komfort FROM BerLakLakasok L LEFT OUTER JOIN CimUtca CU ON L.UtcaID=CU.UtcaID LEFT OUTER JOIN SzeHaztartasKomfort K ON L.Komfortfokozat=K.ID) kk WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputDropDown ID="InputDropDownAktivitas" runat="server" Field="Aktivitas" />
                        <uc:InputDropDown ID="InputDropDownAllapotID" runat="server" Field="AllapotID" />
                        <uc:InputDropDown ID="InputDropDownTipus" runat="server" Field="Tipus" />
                        <uc:InputDropDown ID="InputDropDownKomfortfokozat" runat="server" Field="Komfortfokozat" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputText ID="InputTextKikForAzon" runat="server" Field="KikForAzon" />
                        <uc:InputDropDown ID="InputDropDownMuszakiAllapotID" runat="server" Field="MuszakiAllapotID" />
                        <uc:InputDropDown ID="InputDropDownOvezetID" runat="server" Field="OvezetID" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAlapterulet" runat="server" TargetControlID="InputTextSimpleAlapterulet" FilterType="Numbers" />
                        <uc:InputText ID="InputTextSimpleAlapterulet" runat="server" Field="SimpleAlapterulet" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzobaszam" runat="server" TargetControlID="InputTextSimpleSzobaszam" FilterType="Numbers" />
                        <uc:InputText ID="InputTextSimpleSzobaszam" runat="server" Field="SimpleSzobaszam" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelSzobaSzam" runat="server" TargetControlID="InputTextFelSzobaSzam" FilterType="Numbers" />
                        <uc:InputText ID="InputTextFelSzobaSzam" runat="server" Field="FelSzobaSzam" />
                        <uc:InputText ID="InputTextKapukod" runat="server" Field="Kapukod" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapitoOkirat" runat="server" Field="AlapitoOkirat" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:ImageButton ID="ImageButtonShowOkirat" runat="server" />
                            <div id="DIV_Feltoltes" runat="server"></div>
                            <asp:Label ID="LabelFileUpLoadAlapitoOkirat" runat="server" />
                            <asp:FileUpload ID="FileUpLoadAlapitoOkirat" runat="server" />
                            <asp:Button ID="BTNUpload" runat="server" />
                            <uc:BreakLine ID="BreakLine2" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleBerbeadasLeadasIdo" runat="server" Field="BerbeadasLeadasIdo" />
                            <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesNev" />
                            <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaNev" />
                            <uc:InputTextSimple ID="InputTextSimpleHazSz" runat="server" Field="HazSz" />
                            <uc:InputTextSimple ID="InputTextSimpleEpulet" runat="server" Field="Epulet" />
                            <uc:InputTextSimple ID="InputTextSimpleLepcsoHaz" runat="server" Field="LepcsoHaz" />
                            <uc:InputTextSimple ID="InputTextSimpleEmelet" runat="server" Field="Emelet" />
                            <uc:InputTextSimple ID="InputTextSimpleAjto" runat="server" Field="Ajto" />
                            <uc:InputTextSimple ID="InputTextSimpleHelyrajziszam" runat="server" Field="Helyrajziszam" />
                            <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                            <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKozmuvek" runat="server" Field="Kozmuvek" />
                            <BelneDex:TextBoxDB ID="TextBoxDBAlapitoOkiratFileName" runat="server" Field="AlapitoOkiratFileName" />
                            <uc:BreakLine ID="BreakLine1" runat="server" />
                            <uc:InputDropDown ID="InputDropDownFutesiModID" runat="server" Field="FutesiModID" />
                            <uc:InputDropDown ID="InputDropDownMelegvizVetelezesiModID" runat="server" Field="MelegvizVetelezesiModID" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsEnergetikaiTanusitvany" runat="server" Field="IsEnergetikaiTanusitvany" />
                            <uc:InputDate ID="InputDateEnergetikaiTanDatuma" runat="server" Field="EnergetikaiTanDatuma" />
                            <uc:InputDropDown ID="InputDropDownEnergetikaiOsztalyID" runat="server" Field="EnergetikaiOsztalyID" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsErtekesites" runat="server" Field="IsErtekesites" />
                            <uc:InputDropDown ID="InputDropDownErtekesitesTip" runat="server" Field="ErtekesitesTip" />
                            <uc:InputDate ID="InputDateErtekBecslesDatuma" runat="server" Field="ErtekBecslesDatuma" />
                            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderErtekBecslesOsszeg" runat="server" TargetControlID="InputTextErtekBecslesOsszeg" FilterType="Numbers" />
                            <uc:InputText ID="InputTextErtekBecslesOsszeg" runat="server" Field="ErtekBecslesOsszeg" />
                            <asp:Panel ID="PanelKozmuvek" runat="server">
                                <asp:CheckBoxList ID="CheckBoxListKozmuvek" runat="server" />
                                <asp:ImageButton ID="ImageButtonCheck_All" runat="server" />
                                <asp:ImageButton ID="ImageButtonCheck_None" runat="server" />
                                <uc:Popup ID="PopupCimHely" runat="server" />
                                <uc:Popup ID="PopupUtca" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelHelyseg" runat="server" HeaderText="Helyseg">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlHelyseg" runat="server" />
                    <asp:SqlDataSource ID="dsHelyseg" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerlakHelyseg WHERE LakasID=@LakasID" UpdateCommand="LakasID,HeMegnevezes,HeAlapterulet,HeLakasID">
                        <SelectParameters>
                            <asp:Parameter Name="LakasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokHelyseg" runat="server">
                        <uc:InputText ID="InputTextHeMegnevezes" runat="server" Field="HeMegnevezes" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderHeAlapterulet" runat="server" TargetControlID="InputTextSimpleHeAlapterulet" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleHeAlapterulet" runat="server" Field="HeAlapterulet" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHeLakasID" runat="server" Field="HeLakasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGyariSzam" runat="server" HeaderText="GyariSzam">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyariSzam" runat="server" />
                    <asp:SqlDataSource ID="dsGyariSzam" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakGyariSzam WHERE LakasID=@LakasID" UpdateCommand="LakasID,ItemID,GyariSzam,CheckDate,GyLakasID">
                        <SelectParameters>
                            <asp:Parameter Name="LakasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokGyariSzam" runat="server">
                        <uc:InputDropDown ID="InputDropDownItemID" runat="server" Field="ItemID" />
                        <uc:InputText ID="InputTextGyariSzam" runat="server" Field="GyariSzam" />
                        <uc:InputDate ID="InputDateCheckDate" runat="server" Field="CheckDate" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyLakasID" runat="server" Field="GyLakasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelItems" runat="server" HeaderText="Items">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlItems" runat="server" />
                    <asp:SqlDataSource ID="dsItems" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakItems WHERE LakasokID=@LakasokID" UpdateCommand="LakasokID,Items,LeltariSzam">
                        <SelectParameters>
                            <asp:Parameter Name="LakasokID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokItems" runat="server">
                        <uc:InputText ID="InputTextItems" runat="server" Field="Items" />
                        <uc:InputTextSimple ID="InputTextSimpleLeltariSzam" runat="server" Field="LeltariSzam" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <div id="DIVUploadItems" runat="server"></div>
                            <asp:Label ID="LabelUploadItems" runat="server" />
                            <asp:FileUpload ID="FileUpLoadploadItems" runat="server" />
                            <asp:Button ID="BTNUploadItems" runat="server" />
                            <uc:BreakLine ID="BreakLine4" runat="server" />
                            <asp:Literal ID="LiteralItems" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBUploadItemsFileName" runat="server" Field="UploadItemsFileName" />
                            <BelneDex:TextBoxDB ID="TextBoxDBI_LakasokID" runat="server" Field="I_LakasokID" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFaulty" runat="server" HeaderText="Faulty">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlHibaBejelento" runat="server" />
                    <asp:SqlDataSource ID="dsHibaBejelento" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakHibaBejelento WHERE LakasID=@LakasID" UpdateCommand="LakasID,BejelentesDatuma,BejelentesiSzam,BejelentoNeve,Telefon,HibaLeirasa,Megjegyzes,BerbeAdasID,BerloTel,KiallitasDatuma,Kiallito,HBHatarIdo,KHSzama,Munkanem,MunkaLeiras,StatuszNev,Befejezes,F_LakasokID">
                        <SelectParameters>
                            <asp:Parameter Name="LakasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokFaulty" runat="server">
                        <uc:InputDate ID="InputDateBejelentesDatuma" runat="server" Field="BejelentesDatuma" />
                        <uc:InputTextSimple ID="InputTextSimpleBejelentesiSzam" runat="server" Field="BejelentesiSzam" />
                        <asp:RadioButtonList ID="RadioButtonListBejelentoABerlo" runat="server">
                            <asp:ListItem Value="0" Text="Más" />
                            <asp:ListItem Value="1" Text="A bérlő" />
                        </asp:RadioButtonList>
                        <uc:BreakLine ID="BreakLineHibaBejelentoBejelento" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleBejelentoNeve" runat="server" Field="BejelentoNeve" />
                        <uc:InputTextSimple ID="InputTextSimpleTelefon" runat="server" Field="Telefon" />
                        <uc:InputTextSimple ID="InputTextSimpleHibaLeirasa" runat="server" Field="HibaLeirasa" />
                        <uc:InputTextSimple ID="InputTextSimpleMegjegyzes" runat="server" Field="Megjegyzes" />
                        <uc:BreakLine ID="BreakLineHibaBejelentoBerlo" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <uc:InputTextSimple ID="InputTextSimpleBerloTel" runat="server" Field="BerloTel" />
                        <uc:BreakLine ID="BreakLineHibaBejelentoMunkalapAdatai" runat="server" />
                        <uc:InputDate ID="InputDateKiallitasDatuma" runat="server" Field="KiallitasDatuma" />
                        <uc:InputTextSimple ID="InputTextSimpleKiallito" runat="server" Field="Kiallito" />
                        <uc:InputDate ID="InputDateHBHatarIdo" runat="server" Field="HBHatarIdo" />
                        <uc:InputTextSimple ID="InputTextSimpleKHSzama" runat="server" Field="KHSzama" />
                        <uc:InputTextSimple ID="InputTextSimpleMunkanem" runat="server" Field="Munkanem" />
                        <uc:InputTextSimple ID="InputTextSimpleMunkaLeiras" runat="server" Field="MunkaLeiras" />
                        <uc:BreakLine ID="BreakLineHibaBejelentoMunkaAllapot" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleStatuszNev" runat="server" Field="StatuszNev" />
                        <uc:InputDate ID="InputDateBefejezes" runat="server" Field="Befejezes" />
                        <uc:FileMultipleUpload ID="FileMultipleUploadMunkalap" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBF_LakasokID" runat="server" Field="F_LakasokID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBerlo" runat="server" HeaderText="Berlo">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlBerlo" runat="server" />
                    <asp:SqlDataSource ID="dsBerlo" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BA.ID, U.UgyfelNev, BA.BerlesDatum, BA.BerlesVege, BA.EljarasAllapot FROM BerLakBerbeAdas BA LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID WHERE BA.LakasID=@LakasokID">
                        <SelectParameters>
                            <asp:Parameter Name="LakasokID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokBerlo" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleJogcimID" runat="server" Field="JogcimID" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleUgyfelNev" runat="server" Field="UgyfelNev" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulIdo" runat="server" Field="SzulIdo" />
                        <uc:BreakLine ID="Breakline8" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleElutasitasOk" runat="server" Field="ElutasitasOk" />
                        <uc:InputText ID="InputTextElutHatSzam" runat="server" Field="ElutHatSzam" />
                        <uc:InputDate ID="InputDateBerlesDatum" runat="server" Field="BerlesDatum" />
                        <uc:InputDate ID="InputDateBerlesVege" runat="server" Field="BerlesVege" />
                        <uc:InputDate ID="InputDateJogcimNelkuliVege" runat="server" Field="JogcimNelkuliVege" />
                        <uc:InputText ID="InputTextMegallHatSzam" runat="server" Field="MegallHatSzam" />
                        <uc:BreakLine ID="Breakline10" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleMegszOk" runat="server" Field="MegszOk" />
                        <uc:InputText ID="InputTextMegszHatSzam" runat="server" Field="MegszHatSzam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBB_LakasokID" runat="server" Field="B_LakasokID" />
                        <asp:Label ID="LabelOka" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBOka" runat="server" Field="Oka" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJogcimNelkuli" runat="server" Field="JogcimNelkuli" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelKesedelem" runat="server" HeaderText="Kesedelem">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlKesedelem" runat="server" />
                    <asp:SqlDataSource ID="dsKesedelem" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BK.* FROM BerLakKesedelem BK INNER JOIN BerLakBerbeAdas BA ON BK.BerbeAdasID=BA.ID WHERE BA.LakasID=@LakasokID">
                        <SelectParameters>
                            <asp:Parameter Name="LakasokID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokKesedelem" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleKesUgyfelNev" runat="server" Field="KesUgyfelNev" />
                        <uc:InputTextSimple ID="InputTextSimpleKesSzulIdo" runat="server" Field="KesSzulIdo" />
                        <uc:BreakLine ID="BreakLine7" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleTipus" runat="server" Field="Tipus" />
                        <uc:InputTextSimple ID="InputTextSimpleNev" runat="server" Field="Nev" />
                        <uc:InputDate ID="InputDateEsedekessegDatuma" runat="server" Field="EsedekessegDatuma" />
                        <uc:InputDate ID="InputDateKiegyenlitesDatuma" runat="server" Field="KiegyenlitesDatuma" />
                        <uc:InputTextSimple ID="InputTextSimpleKesedelemNap" runat="server" Field="KesedelemNap" />
                        <uc:InputTextSimple ID="InputTextSimpleDb" runat="server" Field="Db" />
                        <uc:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" Field="Osszeg" />
                        <uc:BreakLine ID="BreakLine9" runat="server" />
                        <uc:InputDate ID="InputDateKesBerlesDatum" runat="server" Field="KesBerlesDatum" />
                        <uc:InputDate ID="InputDateKesBerlesVege" runat="server" Field="KesBerlesVege" />
                        <uc:InputText ID="InputTextKesMegallHatSzam" runat="server" Field="KesMegallHatSzam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKesLakasokID" runat="server" Field="KesLakasokID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelJobs" runat="server" HeaderText="Jobs">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlJobs" runat="server" />
                    <asp:SqlDataSource ID="dsJobs" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakJob WHERE LakasID=@LakasID" UpdateCommand="LakasID,Felelos,UgyfelID,JobType,JobRogzitesDatuma,HatarIdo,Koltseg,JobKezdete,JobMegnevezes,Kivitelezo,Leiras,Elvegezve,Ellenorizte,EllenorzesDatuma,JobsAlapterulet,JobsSzobaszam,JobsKomfortfokozat,JobsLakasID,Hivatal">
                        <SelectParameters>
                            <asp:Parameter Name="LakasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokJob" runat="server">
                        <uc:InputDropDown ID="InputDropDownFelelos" runat="server" Field="Felelos" />
                        <uc:InputPairsSimple ID="InputPairsSimpleUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:InputDropDown ID="InputDropDownJobType" runat="server" Field="JobType" />
                        <uc:InputDate ID="InputDateJobRogzitesDatuma" runat="server" Field="JobRogzitesDatuma" />
                        <uc:InputDate ID="InputDateHatarIdo" runat="server" Field="HatarIdo" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderKoltseg" runat="server" TargetControlID="InputTextSimpleKoltseg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleKoltseg" runat="server" Field="Koltseg" />
                        <uc:InputDate ID="InputDateJobKezdete" runat="server" Field="JobKezdete" />
                        <uc:BreakLine ID="Breakline20" runat="server" />
                        <uc:InputText ID="InputTextJobMegnevezes" runat="server" Field="JobMegnevezes" />
                        <uc:InputTextSimple ID="InputTextSimpleKivitelezo" runat="server" Field="Kivitelezo" />
                        <uc:BreakLine ID="Breakline21" runat="server" />
                        <asp:Label ID="LabelKerelemBeadasDatuma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLeiras" runat="server" Field="Leiras" />
                        <uc:BreakLine ID="Breakline19" runat="server" />
                        <asp:Literal ID="LiteralBegin" runat="server" />
                        <uc:InputDate ID="InputDateElvegezve" runat="server" Field="Elvegezve" />
                        <uc:InputTextSimple ID="InputTextSimpleEllenorizte" runat="server" Field="Ellenorizte" />
                        <uc:InputDate ID="InputDateEllenorzesDatuma" runat="server" Field="EllenorzesDatuma" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="TabPanel1" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleJobsAlapterulet" runat="server" Field="JobsAlapterulet" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="TabContainer2" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleJobsSzobaszam" runat="server" Field="JobsSzobaszam" />
                        <uc:InputDropDown ID="InputDropDownJobsKomfortfokozat" runat="server" Field="JobsKomfortfokozat" />
                        <asp:Literal ID="LiteralEnd" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJobsLakasID" runat="server" Field="JobsLakasID" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHivatal" runat="server" Field="Hivatal" />
                        <uc:Popup ID="PopupUgyfel" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
