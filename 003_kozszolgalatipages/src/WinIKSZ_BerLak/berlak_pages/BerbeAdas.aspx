<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerbeAdas" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKesedelmes" runat="server" Field="Kesedelmes" />
        <uc:InputDropDown ID="InputDropDownConEljarasAllapot" runat="server" Field="ConEljarasAllapot" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderImportAzon" runat="server" TargetControlID="InputTextImportAzon" FilterType="Numbers" />
        <uc:InputText ID="InputTextImportAzon" runat="server" Field="ImportAzon" />
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Bérlő" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="Cim" HeaderText="Lakás" SortExpression="Cim" />
                        <asp:BoundField DataField="Jogcim" HeaderText="Jogcím" SortExpression="Jogcim" />
                        <asp:BoundField DataField="BerlesDatum" HeaderText="Bérbeadás" SortExpression="BerlesDatum" />
                        <asp:BoundField DataField="BerlesVege" HeaderText="Bérlet vége" SortExpression="BerlesVege" />
                        <asp:BoundField DataField="EljarasAllapot" HeaderText="Állapot" SortExpression="EljarasAllapot" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BA.ID, U.UgyfelNev, ISNULL(CU.UtcaNev+ISNULL(' '+L.HazSz,''),L.Helyrajziszam) AS Cim, J.Megnevezes AS Jogcim, BA.BerlesDatum, BA.BerlesVege, BA.EljarasAllapot FROM BerLakBerbeAdas BA LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID LEFT OUTER JOIN BerLakLakasok L ON BA.LakasID=L.ID LEFT OUTER JOIN CimUtca CU ON L.UtcaID=CU.UtcaID LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="PanelMegallapitasTipusa" runat="server">
                        <asp:RadioButtonList ID="RadioButtonListFeltetel" runat="server">
                            <asp:ListItem Value="0" Text="Pályázat alapján" />
                            <asp:ListItem Value="1" Text="Igénylési lista alapján" />
                        </asp:RadioButtonList>
                    </asp:Panel>
                    <asp:Panel ID="PanelPalyazat" runat="server">
                        <uc:InputPairsButton ID="InputPairsButtonPalyazatID" runat="server" Field="PalyazatID" />
                        <uc:InputText ID="InputTextIktatoSzam" runat="server" Field="IktatoSzam" />
                        <uc:InputTextSimple ID="InputTextSimpleSzamoltOsszeg" runat="server" Field="SzamoltOsszeg" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderVallaltKoltseg" runat="server" TargetControlID="InputTextSimpleVallaltKoltseg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleVallaltKoltseg" runat="server" Field="VallaltKoltseg" />
                        <uc:BerbeadasAtiranyit ID="BerbeadasAtiranyitBefore" runat="server" />
                        <uc:BreakLine ID="BreakLine18" runat="server" />
                        <asp:Literal ID="LabelButtonBerloJobs" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonLakasID" runat="server" Field="LakasID" />
                        <uc:InputTextSimple ID="InputTextSimpleOvezet" runat="server" Field="Ovezet" />
                        <uc:InputDropDown ID="InputDropDownAllapotID" runat="server" Field="AllapotID" />
                        <uc:InputDropDown ID="InputDropDownKomfortfokozat" runat="server" Field="Komfortfokozat" />
                        <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" Field="Szobaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" Field="Alapterulet" />
                        <asp:Label ID="DijOsszegText" runat="server" />
                        <asp:Label ID="DijOsszeg" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelID2" runat="server" Field="UgyfelID2" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulIdo" runat="server" Field="SzulIdo" />
                        <uc:InputTextSimple ID="InputTextSimpleAnyjaNeve" runat="server" Field="AnyjaNeve" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulhely" runat="server" Field="Szulhely" />
                        <uc:InputTextSimple ID="InputTextSimpleCim" runat="server" Field="Cim" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHajlektalan" runat="server" Field="Hajlektalan" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderJovedelem" runat="server" TargetControlID="InputTextSimpleJovedelem" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleJovedelem" runat="server" Field="Jovedelem" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleBerloKijeloloSzervID" runat="server" Field="BerloKijeloloSzervID" />
                        <uc:BreakLine ID="BreakLine15" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgeszsegKar" runat="server" Field="EgeszsegKar" />
                        <asp:Literal ID="LabelButtonBerloTarsak" runat="server" />
                        <uc:BreakLine ID="BreakLine16" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="PanelOvadek" runat="server">
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEloirtOvadek" runat="server" TargetControlID="InputTextSimpleEloirtOvadek" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleEloirtOvadek" runat="server" Field="EloirtOvadek" />
                        <uc:InputDate ID="InputDateBefizetesHatarido" runat="server" Field="BefizetesHatarido" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxReszletFizetes" runat="server" Field="ReszletFizetes" />
                        <uc:InputDate ID="InputDateOvadekBefizetesKelte" runat="server" Field="OvadekBefizetesKelte" />
                        <uc:InputText ID="InputTextBefizetett" runat="server" Field="Befizetett" />
                        <uc:InputText ID="InputTextHatralek" runat="server" Field="Hatralek" />
                        <uc:InputDropDown ID="InputDropDownEljarasAllapot" runat="server" Field="EljarasAllapot" />
                        <uc:InputDropDown ID="InputDropDownJogosultsagID" runat="server" Field="JogosultsagID" />
                        <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" Field="JogcimID" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJogcimNelkuli" runat="server" Field="JogcimNelkuli" />
                        <uc:InputDropDown ID="InputDropDownUgyintezoID" runat="server" Field="UgyintezoID" />
                        <uc:BreakLine ID="BreakLine17" runat="server" />
                        <uc:InputDropDownSimple ID="InputDropDownTrasportType" runat="server" />
                        <uc:InputDate ID="InputDateBerlesDatum" runat="server" Field="BerlesDatum" />
                        <uc:InputDate ID="InputDateBerlesVege" runat="server" Field="BerlesVege" />
                        <uc:InputDate ID="InputDateJogcimNelkuliVege" runat="server" Field="JogcimNelkuliVege" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:Label ID="LabelBerbeAdasMegall" runat="server" />
                        <asp:Label ID="LabelBerbeAdasElut" runat="server" />
                        <uc:InputText ID="InputTextMegallHatSzam" runat="server" Field="MegallHatSzam" />
                        <uc:InputDate ID="InputDateMegallHatKelte" runat="server" Field="MegallHatKelte" />
                        <uc:InputDate ID="InputDateMegallHatJogero" runat="server" Field="MegallHatJogero" />
                        <uc:InputDropDown ID="InputDropDownElutasitasOkID" runat="server" Field="ElutasitasOkID" />
                        <uc:InputText ID="InputTextElutHatSzam" runat="server" Field="ElutHatSzam" />
                        <uc:InputDate ID="InputDateElutHatKelte" runat="server" Field="ElutHatKelte" />
                        <uc:InputDate ID="InputDateElutHatJogero" runat="server" Field="ElutHatJogero" />
                        <asp:Literal ID="LiteralEgyebBegin" runat="server" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanelSzamolFhtControl" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Label ID="LabelBerbeAdasKerelem" runat="server" />
                            <uc:BreakLine ID="BreakLineKerelem" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleEltarto" runat="server" Field="Eltarto" />
                            <uc:InputTextSimple ID="InputTextSimpleEltartoJovedelem" runat="server" Field="EltartoJovedelem" />
                            <asp:ImageButton ID="ImageButtonTartVissza" runat="server" />
                            <asp:Label ID="LabelBerbeAdasButtonTartVissza" runat="server" />
                            <asp:Literal ID="LiteralEgyebEnd" runat="server" />
                            <asp:Panel ID="PanelMegszuntetes" runat="server">
                                <asp:Label ID="LabelBerbeAdasMegszuntetes" runat="server" />
                                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegszunt" runat="server" Field="Megszunt" />
                                <uc:BreakLine ID="Breakline2" runat="server" />
                                <uc:InputDropDown ID="InputDropDownMegszOkID" runat="server" Field="MegszOkID" />
                                <uc:InputDate ID="InputDateMegszHatKelte" runat="server" Field="MegszHatKelte" />
                                <uc:InputDate ID="InputDateLeadasHatarido" runat="server" Field="LeadasHatarido" />
                                <uc:LakasBerletFolytatasaControl ID="LakasBerletFolytatasaControl1" runat="server" />
                                <uc:BerbeadasAtiranyit ID="BerbeadasAtiranyitNext" runat="server" />
                                <asp:Label ID="LabelBerbeAdasCaptionmegjegyzes" runat="server" />
                                <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                                <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                                <BelneDex:TextBoxDB ID="TextBoxDBModositasDatuma" runat="server" Field="ModositasDatuma" />
                                <BelneDex:TextBoxDB ID="TextBoxDBEljarasAllapot" runat="server" Field="EljarasAllapot" />
                                <BelneDex:TextBoxDB ID="TextBoxDBElozmenyID" runat="server" Field="ElozmenyID" />
                                <BelneDex:TextBoxDB ID="TextBoxDBFolytatoID" runat="server" Field="FolytatoID" />
                                <BelneDex:TextBoxDB ID="TextBoxDBKerelemAlberletID" runat="server" Field="KerelemAlberletID" />
                                <BelneDex:TextBoxDB ID="TextBoxDBKerelemTartID" runat="server" Field="KerelemTartID" />
                                <BelneDex:TextBoxDB ID="TextBoxDBKerelemCsereID" runat="server" Field="KerelemCsereID" />
                                <uc:Popup ID="PopupLakasok" runat="server" />
                                <uc:Popup ID="PopupPalyazat" runat="server" />
                                <uc:Popup ID="PopupUgyfel" runat="server" />
                                <uc:Popup ID="PopupUgyfelListabol" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelAtadas" runat="server" HeaderText="Atadas">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlAtadas" runat="server" />
                    <asp:SqlDataSource ID="dsAtadas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakAtadas WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,Items,AtMegjegyzes">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokAtadas" runat="server">
                        <uc:InputText ID="InputTextItems" runat="server" Field="Items" />
                        <asp:Label ID="LabelBerbeAdasAtMegjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAtMegjegyzes" runat="server" Field="AtMegjegyzes" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanel2" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <uc:BreakLine ID="BreakLine9" runat="server" />
                            <div id="DIVUploadItems" runat="server"></div>
                            <asp:Label ID="LabelUploadItems" runat="server" />
                            <asp:FileUpload ID="FileUpLoadploadItems" runat="server" />
                            <asp:Button ID="BTNUploadItems" runat="server" />
                            <uc:BreakLine ID="BreakLine7" runat="server" />
                            <asp:Literal ID="LiteralItems" runat="server" />
                            <uc:BreakLine ID="BreakLine10" runat="server" />
                            <div id="DIVUploadItems2" runat="server"></div>
                            <asp:Label ID="LabelUploadItems2" runat="server" />
                            <asp:FileUpload ID="FileUpLoadploadItems2" runat="server" />
                            <asp:Button ID="BTNUploadItems2" runat="server" />
                            <uc:BreakLine ID="BreakLine8" runat="server" />
                            <asp:Literal ID="LiteralItems2" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBAtadasFileName" runat="server" Field="AtadasFileName" />
                            <BelneDex:TextBoxDB ID="TextBoxDBLeadasFileName" runat="server" Field="LeadasFileName" />
                            <BelneDex:TextBoxDB ID="TextBoxDBI_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                            <asp:Panel ID="PanelAtadasLeadas" runat="server">
                                <uc:BreakLine ID="BreakLine11" runat="server" />
                                <uc:InputDate ID="InputDateAtadasDatuma" runat="server" Field="AtadasDatuma" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasJegyzoKonyvSzam" runat="server" Field="AtadasJegyzoKonyvSzam" />
                                <uc:BreakLine ID="BreakLine14" runat="server" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVillanyGyariSzam1" runat="server" Field="AtadasVillanyGyariSzam1" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVillanyOraAllas1" runat="server" Field="AtadasVillanyOraAllas1" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVillanyGyariSzam2" runat="server" Field="AtadasVillanyGyariSzam2" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVillanyOraAllas2" runat="server" Field="AtadasVillanyOraAllas2" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVizHGyariSzam" runat="server" Field="AtadasVizHGyariSzam" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVizHOraAllas" runat="server" Field="AtadasVizHOraAllas" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVizMGyariSzam" runat="server" Field="AtadasVizMGyariSzam" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasVizMOraAllas" runat="server" Field="AtadasVizMOraAllas" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasGazGyariSzam" runat="server" Field="AtadasGazGyariSzam" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasGazOraAllas" runat="server" Field="AtadasGazOraAllas" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasGazGyariSzam2" runat="server" Field="AtadasGazGyariSzam2" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasGazOraAllas2" runat="server" Field="AtadasGazOraAllas2" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasHoGyariszam" runat="server" Field="AtadasHoGyariszam" />
                                <uc:InputTextSimple ID="InputTextSimpleAtadasHoOraAllas" runat="server" Field="AtadasHoOraAllas" />
                                <uc:BreakLine ID="BreakLine12" runat="server" />
                                <uc:InputDate ID="InputDateLeadasDatuma" runat="server" Field="LeadasDatuma" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasJegyzoKonyvSzam" runat="server" Field="LeadasJegyzoKonyvSzam" />
                                <uc:BreakLine ID="BreakLine13" runat="server" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVillanyGyariSzam1" runat="server" Field="LeadasVillanyGyariSzam1" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVillanyOraAllas1" runat="server" Field="LeadasVillanyOraAllas1" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVillanyGyariSzam2" runat="server" Field="LeadasVillanyGyariSzam2" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVillanyOraAllas2" runat="server" Field="LeadasVillanyOraAllas2" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVizHGyariSzam" runat="server" Field="LeadasVizHGyariSzam" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVizHOraAllas" runat="server" Field="LeadasVizHOraAllas" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVizMGyariSzam" runat="server" Field="LeadasVizMGyariSzam" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasVizMOraAllas" runat="server" Field="LeadasVizMOraAllas" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasGazGyariSzam" runat="server" Field="LeadasGazGyariSzam" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasGazOraAllas" runat="server" Field="LeadasGazOraAllas" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasGazGyariSzam2" runat="server" Field="LeadasGazGyariSzam2" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasGazOraAllas2" runat="server" Field="LeadasGazOraAllas2" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasHoGyariszam" runat="server" Field="LeadasHoGyariszam" />
                                <uc:InputTextSimple ID="InputTextSimpleLeadasHoOraAllas" runat="server" Field="LeadasHoOraAllas" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlCsaladtagok" runat="server" HeaderText="Csaladtagok">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlCsaladtagok" runat="server" />
                    <asp:SqlDataSource ID="dsCsaladtagok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT E.*, U.UgyfelNev FROM BerLakBerloTars E LEFT OUTER JOIN SzeUgyfel U ON E.UgyfelID=U.UgyfelID WHERE E.BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,UgyfelID,RokoniAgID,SzerepkorEgyeb,Kezdete,Vege,Szerzodes">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokCsaladtagok" runat="server">
                        <uc:InputPairsButton ID="InputPairsButtonCsalUgyfelID" runat="server" Field="UgyfelID" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanelRokoniAg" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelRokoniAg" runat="server">
                                <uc:InputDropDown ID="InputDropDownRokoniAg" runat="server" Field="RokoniAgID" />
                                <uc:InputTextSimple ID="InputTextSimpleSzerepkorEgyeb" runat="server" Field="SzerepkorEgyeb" />
                                <uc:InputDate ID="InputDateCsalBerlesDatum" runat="server" Field="Kezdete" />
                                <uc:InputDate ID="InputDateCsalBerlesVege" runat="server" Field="Vege" />
                                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzerzodes" runat="server" Field="Szerzodes" />
                                <BelneDex:TextBoxDB ID="TextBoxDBCS_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlLevonas" runat="server" HeaderText="Levonas">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlLevonas" runat="server" />
                    <asp:SqlDataSource ID="dsLevonas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakLevonas WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,LevonasOkID,Szazalek,Osszeg,LevonasKezdete,LevonasVege,Megjegyzes">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokLevonas" runat="server">
                        <uc:InputDropDownSimple ID="InputDropDownSimpleLevonasOkID" runat="server" Field="LevonasOkID" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzazalek" runat="server" TargetControlID="InputTextSimpleSzazalek" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleSzazalek" runat="server" Field="Szazalek" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="InputTextSimpleSzamoltOsszeg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" Field="Osszeg" />
                        <uc:InputShortDate ID="InputShortDateLevonasKezdete" runat="server" Field="LevonasKezdete" />
                        <uc:InputShortDate ID="InputShortDateLevonasVege" runat="server" Field="LevonasVege" />
                        <asp:Label ID="LabelBerbeAdasLeMegjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLeMegjegyzes" runat="server" Field="Megjegyzes" />
                        <BelneDex:TextBoxDB ID="TextBoxDBL_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlNoveles" runat="server" HeaderText="Noveles">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlNoveles" runat="server" />
                    <asp:SqlDataSource ID="dsNoveles" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakNoveles WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,NovelesOkID,Szazalek,Osszeg,NovelesKezdete,NovelesVege,Megjegyzes">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokNoveles" runat="server">
                        <uc:InputDropDownSimple ID="InputDropDownSimpleNovelesOkID" runat="server" Field="NovelesOkID" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNoSzazalek" runat="server" TargetControlID="InputTextSimpleNoSzazalek" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleNoSzazalek" runat="server" Field="Szazalek" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNoOsszeg" runat="server" TargetControlID="InputTextSimpleNoOsszeg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleNoOsszeg" runat="server" Field="Osszeg" />
                        <uc:InputShortDate ID="InputShortDateNovelesKezdete" runat="server" Field="NovelesKezdete" />
                        <uc:InputShortDate ID="InputShortDateNovelesVege" runat="server" Field="NovelesVege" />
                        <asp:Label ID="LabelBerbeAdasNoMegjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBNoMegjegyzes" runat="server" Field="Megjegyzes" />
                        <BelneDex:TextBoxDB ID="TextBoxDBNo_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlEllEloiras" runat="server" HeaderText="EllEloiras">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlEloiras" runat="server" />
                    <asp:SqlDataSource ID="dsEloiras" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakEloiras WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,Eloiras,NewAlapDij,LevSzazalek,LevOsszeg,HatSzam,HatKelte,HatJogero,Kerekites,Megjegyzes,Szaz,Kedv,EloirasID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokEloiras" runat="server">
                        <uc:InputShortDate ID="InputShortDateEloiras" runat="server" Field="Eloiras" />
                        <uc:BerletiDijControl ID="BerletiDijControlID" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleNewAlapDij" runat="server" Field="NewAlapDij" />
                        <uc:BreakLine ID="BreakLine22" runat="server" />
                        <uc:BreakLine ID="BreakLine23" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleLevSzazalek" runat="server" Field="LevSzazalek" />
                        <uc:InputTextSimple ID="InputTextSimpleLevOsszeg" runat="server" Field="LevOsszeg" />
                        <uc:BreakLine ID="BreakLine24" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleHatSzam" runat="server" Field="HatSzam" />
                        <uc:InputDate ID="InputDateHatKelte" runat="server" Field="HatKelte" />
                        <uc:InputDate ID="InputDateHatJogero" runat="server" Field="HatJogero" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerekites" runat="server" Field="Kerekites" />
                        <asp:Label ID="LabelBerbeAdasE_Megjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBE_Megjegyzes" runat="server" Field="Megjegyzes" />
                        <uc:InputTextSimple ID="InputTextSimpleSzaz" runat="server" Field="Szaz" />
                        <uc:InputTextSimple ID="InputTextSimpleKedv" runat="server" Field="Kedv" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEloirasID" runat="server" Field="EloirasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBE_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlFelulv" runat="server" HeaderText="Felulv">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlFelulv" runat="server" />
                    <asp:SqlDataSource ID="dsFelulv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakFelulvizsgalat WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,Datum,VegezteID,EllenorID,Dontes_tipusa,Lejaratkori,LejaratDatumaAktualis,LejaratDatuma,FHatSzam,FHatKelte,FHatJogero,FelulvID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokFelulv" runat="server">
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <uc:InputDropDown ID="InputDropDownVegezteID" runat="server" Field="VegezteID" />
                        <uc:InputDropDown ID="InputDropDownEllenorID" runat="server" Field="EllenorID" />
                        <uc:InputDropDown ID="InputDropDownDontes_tipusa" runat="server" Field="Dontes_tipusa" />
                        <uc:BreakLine ID="Breakline25" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxLejaratkori" runat="server" Field="Lejaratkori" />
                        <uc:InputDate ID="InputDateLejaratDatumaAktualis" runat="server" Field="LejaratDatumaAktualis" />
                        <uc:InputDate ID="InputDateLejaratDatuma" runat="server" Field="LejaratDatuma" />
                        <uc:BreakLine ID="Breakline5" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleFHatSzam" runat="server" Field="FHatSzam" />
                        <uc:InputDate ID="InputDateFHatKelte" runat="server" Field="FHatKelte" />
                        <uc:InputDate ID="InputDateFHatJogero" runat="server" Field="FHatJogero" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelulvID" runat="server" Field="FelulvID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBF_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                    <asp:Panel ID="PanelKovFelulv" runat="server">
                        <uc:InputDate ID="InputDateKovFelulVizsg" runat="server" Field="KovFelulVizsg" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBerlemenyEllenorzes" runat="server" HeaderText="BerlemenyEllenorzes">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlBerlemenyEllenorzes" runat="server" />
                    <asp:SqlDataSource ID="dsBerlemenyEllenorzes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakBerlemenyEllenorzes WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,EsedekesDatum,FelelosID,EllenorzesOkaID,BerlemenyEllLejaratDatuma,BerlemenyEllLejaratDatumaAktualis,Leiras,EllEllenorzesDatuma,EllVegezteID,EllMegjegyzes,EllEllenorID,EllDontes_tipusa,BerlemenyEllMainID,BerlemenyEllID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokBerlemenyEllenorzes" runat="server">
                        <uc:InputDate ID="InputDateEsedekesDatum" runat="server" Field="EsedekesDatum" />
                        <uc:InputDropDown ID="InputDropDownFelelosID" runat="server" Field="FelelosID" />
                        <uc:InputDropDown ID="InputDropDownEllenorzesOkaID" runat="server" Field="EllenorzesOkaID" />
                        <uc:InputDate ID="InputDateBerlemenyEllLejaratDatuma" runat="server" Field="BerlemenyEllLejaratDatuma" />
                        <uc:InputDate ID="InputDateBerlemenyEllLejaratDatumaAktualis" runat="server" Field="BerlemenyEllLejaratDatumaAktualis" />
                        <uc:BreakLine ID="BreakLine26" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleLeiras" runat="server" Field="Leiras" />
                        <asp:Label ID="LabelEllEllenorzes" runat="server" />
                        <uc:InputDate ID="InputDateEllEllenorzesDatuma" runat="server" Field="EllEllenorzesDatuma" />
                        <uc:InputDropDown ID="InputDropDownEllVegezteID" runat="server" Field="EllVegezteID" />
                        <uc:BreakLine ID="BreakLineHianyossagok" runat="server" />
                        <asp:Literal ID="LiteralHianyossagok" runat="server" />
                        <uc:BreakLine ID="BreakLineSikertelenEllenorzes" runat="server" />
                        <asp:Literal ID="LiteralSikertelenEllenorzes" runat="server" />
                        <uc:BreakLine ID="BreakLine27" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleEllMegjegyzes" runat="server" Field="EllMegjegyzes" />
                        <asp:Label ID="LabelEllZaroIntezkedes" runat="server" />
                        <uc:InputDropDown ID="InputDropDownEllEllenorID" runat="server" Field="EllEllenorID" />
                        <uc:InputDropDown ID="InputDropDownEllDontes_tipusa" runat="server" Field="EllDontes_tipusa" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBerlemenyEllMainID" runat="server" Field="BerlemenyEllMainID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBerlemenyEllID" runat="server" Field="BerlemenyEllID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBerlemenyEllBerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlDij" runat="server" HeaderText="Dij">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlDij" runat="server" />
                    <asp:SqlDataSource ID="dsDij" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakBerletiDij WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,EsedekesDatum,FizetesiHatarido,Osszeg,Ertek,Plus,Kep,EgyediOsszeg,Fizetve,DijID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokDij" runat="server">
                        <uc:InputShortDate ID="InputShortDateEsedekesDatum" runat="server" Field="EsedekesDatum" />
                        <uc:InputDate ID="InputDateFizetesiHatarido" runat="server" Field="FizetesiHatarido" />
                        <uc:InputText ID="InputTextOsszeg" runat="server" Field="Osszeg" />
                        <uc:InputText ID="InputTextErtek" runat="server" Field="Ertek" />
                        <uc:BreakLine ID="Breakline6" runat="server" />
                        <asp:Image ID="ImagePlus" runat="server" />
                        <asp:Image ID="ImageKep" runat="server" />
                        <asp:Image ID="ImageKepFiz" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPlus" runat="server" Field="Plus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKep" runat="server" Field="Kep" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyediOsszeg" runat="server" Field="EgyediOsszeg" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFizetve" runat="server" Field="Fizetve" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDijID" runat="server" Field="DijID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBD_BerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                    <asp:Panel ID="PanelEgyenleg" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleSzamlazott" runat="server" Field="Szamlazott" />
                        <uc:InputTextSimple ID="InputTextSimpleBefizetesek" runat="server" Field="Befizetesek" />
                        <uc:InputTextSimple ID="InputTextSimpleEgyenleg" runat="server" Field="Egyenleg" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelJobs" runat="server" HeaderText="Jobs">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlJobs" runat="server" />
                    <asp:SqlDataSource ID="dsJobs" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakJob WHERE BerbeAdasID=@BerbeAdasID OR LakasID=@LakasID" UpdateCommand="BerbeAdasID,Felelos,Tipus,JobRogzitesDatuma,HatarIdo,Koltseg,JobKezdete,JobMegnevezes,Kivitelezo,Leiras,Elvegezve,Ellenorizte,EllenorzesDatuma,JobsAlapterulet,JobsSzobaszam,FelSzobaSzam,JobsKomfortfokozat,JobsUgyfelID,JobsLakasID,JBerbeAdasID,Hivatal">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokJob" runat="server">
                        <uc:InputDropDown ID="InputDropDownFelelos" runat="server" Field="Felelos" />
                        <uc:InputDropDown ID="InputDropDownTipus" runat="server" Field="Tipus" />
                        <uc:InputDate ID="InputDateJobRogzitesDatuma" runat="server" Field="JobRogzitesDatuma" />
                        <uc:InputDate ID="InputDateHatarIdo" runat="server" Field="HatarIdo" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderKoltseg" runat="server" TargetControlID="InputTextSimpleVallaltKoltseg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleKoltseg" runat="server" Field="Koltseg" />
                        <uc:InputDate ID="InputDateJobKezdete" runat="server" Field="JobKezdete" />
                        <uc:BreakLine ID="Breakline20" runat="server" />
                        <uc:InputText ID="InputTextJobMegnevezes" runat="server" Field="JobMegnevezes" />
                        <uc:InputTextSimple ID="InputTextSimpleKivitelezo" runat="server" Field="Kivitelezo" />
                        <uc:BreakLine ID="Breakline21" runat="server" />
                        <asp:Label ID="LabelKerelemBeadasDatuma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLeiras" runat="server" Field="Leiras" />
                        <uc:BreakLine ID="Breakline19" runat="server" />
                        <uc:InputDate ID="InputDateElvegezve" runat="server" Field="Elvegezve" />
                        <uc:InputTextSimple ID="InputTextSimpleEllenorizte" runat="server" Field="Ellenorizte" />
                        <uc:InputDate ID="InputDateEllenorzesDatuma" runat="server" Field="EllenorzesDatuma" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAlapterulet" runat="server" TargetControlID="InputTextSimpleAlapterulet" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleJobsAlapterulet" runat="server" Field="JobsAlapterulet" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzobaszam" runat="server" TargetControlID="InputTextSimpleSzobaszam" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleJobsSzobaszam" runat="server" Field="JobsSzobaszam" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelSzobaSzam" runat="server" TargetControlID="InputTextFelSzobaSzam" FilterType="Numbers" />
                        <uc:InputText ID="InputTextFelSzobaSzam" runat="server" Field="FelSzobaSzam" />
                        <uc:InputDropDown ID="InputDropDownJobsKomfortfokozat" runat="server" Field="JobsKomfortfokozat" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJobsUgyfelID" runat="server" Field="JobsUgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJobsLakasID" runat="server" Field="JobsLakasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJBerbeAdasID" runat="server" Field="JBerbeAdasID" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHivatal" runat="server" Field="Hivatal" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelKesedelem" runat="server" HeaderText="Kesedelem">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlKesedelem" runat="server" />
                    <asp:SqlDataSource ID="dsKesedelem" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakKesedelem WHERE BerbeAdasID=@BerbeAdasID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokKesedelem" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleTipus" runat="server" Field="Tipus" />
                        <uc:InputTextSimple ID="InputTextSimpleNev" runat="server" Field="Nev" />
                        <uc:InputDate ID="InputDateEsedekessegDatuma" runat="server" Field="EsedekessegDatuma" />
                        <uc:InputDate ID="InputDateKiegyenlitesDatuma" runat="server" Field="KiegyenlitesDatuma" />
                        <uc:InputTextSimple ID="InputTextSimpleKesedelemNap" runat="server" Field="KesedelemNap" />
                        <uc:InputTextSimple ID="InputTextSimpleDb" runat="server" Field="Db" />
                        <uc:InputTextSimple ID="InputTextSimpleKesOsszeg" runat="server" Field="KesOsszeg" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelBefizetesek" runat="server" HeaderText="Befizetesek">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlBefizetesek" runat="server" />
                    <asp:SqlDataSource ID="dsBefizetesek" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakBefizetesek WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,BefTranzakcioID,Esedekesseg,SzamlaSorSzama,BefizetesKelte,BefOsszeg,BefSorszam,BefBerLakImportAzon,BefHibajel,BefPostaAzon,FeldolgozasKelte,BefBizonylatSorszam,BefPostaEgyediAzon,BefUgyfelID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokBefizetesek" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleBefTranzakcioID" runat="server" Field="BefTranzakcioID" />
                        <uc:InputShortDate ID="InputShortDateEsedekesseg" runat="server" Field="Esedekesseg" />
                        <uc:InputDate ID="InputShortDateSzamlaKivonatKelte" runat="server" />
                        <uc:InputText ID="InputTextSzamlaSorSzama" runat="server" Field="SzamlaSorSzama" />
                        <uc:InputDate ID="InputDateBefizetesKelte" runat="server" Field="BefizetesKelte" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderBefOsszeg" runat="server" TargetControlID="InputTextBefOsszeg" FilterType="Numbers" />
                        <uc:InputText ID="InputTextBefOsszeg" runat="server" Field="BefOsszeg" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefSorszam" runat="server" Field="BefSorszam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefBerLakImportAzon" runat="server" Field="BefBerLakImportAzon" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefHibajel" runat="server" Field="BefHibajel" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefPostaAzon" runat="server" Field="BefPostaAzon" />
                        <uc:InputDate ID="InputDateFeldolgozasKelte" runat="server" Field="FeldolgozasKelte" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefBizonylatSorszam" runat="server" Field="BefBizonylatSorszam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefPostaEgyediAzon" runat="server" Field="BefPostaEgyediAzon" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBefUgyfelID" runat="server" Field="BefUgyfelID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelAlberlet" runat="server" HeaderText="Alberlet">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlAlberlet" runat="server" />
                    <asp:SqlDataSource ID="dsAlberlet" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakAlberlo WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,UgyfelNev,Vege,Kezdete,KerelemID,UgyfelID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokAlberlet" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleUgyfelNev" runat="server" Field="UgyfelNev" />
                        <uc:InputDate ID="InputDateVege" runat="server" Field="Vege" />
                        <uc:InputDate ID="InputDateKezdete" runat="server" Field="Kezdete" />
                        <BelneDex:TextBoxDB ID="TextBoxDBID" runat="server" Field="ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGyariSzam" runat="server" HeaderText="GyariSzam">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyariSzam" runat="server" />
                    <asp:SqlDataSource ID="dsGyariSzam" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakGyariSzamBerlo WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,ItemID,JogiSzemelyID,OraAllas,CheckDate">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokGyariSzam" runat="server">
                        <uc:InputDropDown ID="InputDropDownItemID" runat="server" Field="ItemID" />
                        <uc:InputDropDown ID="InputDropDownJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
                        <uc:InputText ID="InputTextOraAllas" runat="server" Field="OraAllas" />
                        <uc:InputDate ID="InputDateCheckDate" runat="server" Field="CheckDate" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyBerbeAdasID" runat="server" Field="BerbeAdasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelHistory" runat="server" HeaderText="History">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlHistory" runat="server" />
                    <asp:SqlDataSource ID="dsHistory" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakHistory WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,DolgozoNev,RogzitesDatuma,Megnevezes,IratmintaNev,HisFilename">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokHistory" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleDolgozoNev" runat="server" Field="DolgozoNev" />
                        <uc:InputTextSimple ID="InputTextSimpleRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <uc:InputTextSimple ID="InputTextSimpleMegnevezes" runat="server" Field="Megnevezes" />
                        <uc:InputTextSimple ID="InputTextSimpleIratmintaNev" runat="server" Field="IratmintaNev" />
                        <uc:InputTextSimple ID="InputTextSimpleHisFilename" runat="server" Field="HisFilename" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelCsatolmany" runat="server" HeaderText="Csatolmany">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlCsatolmany" runat="server" />
                    <asp:SqlDataSource ID="dsCsatolmany" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakCsatolmany WHERE BerbeAdasID=@BerbeAdasID" UpdateCommand="BerbeAdasID,Megnevezes,KeszitesDatuma,CsatBerbeadasID">
                        <SelectParameters>
                            <asp:Parameter Name="BerbeAdasID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokCsatolmany" runat="server">
                        <uc:InputText ID="InputTextMegnevezes" runat="server" Field="Megnevezes" />
                        <uc:InputDate ID="InputDateKeszitesDatuma" runat="server" Field="KeszitesDatuma" />
                        <uc:FileMultipleUpload ID="FileMultipleUploadMelleklet" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCsatBerbeadasID" runat="server" Field="CsatBerbeadasID" />
                        <uc:Popup ID="PopupBerlotars" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
