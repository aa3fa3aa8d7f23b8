<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerLakKerelem" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNemElbiralt" runat="server" Field="NemElbiralt" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                        <Columns>
                            <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                            <asp:BoundField DataField="UgyfelNev" HeaderText="Kérelmező" SortExpression="UgyfelNev" />
                            <asp:BoundField DataField="Tipus" HeaderText="Kérelem" SortExpression="Tipus" />
                            <asp:BoundField DataField="BeadasDatuma" HeaderText="Beadás" SortExpression="BeadasDatuma" />
                            <asp:BoundField DataField="EljarasAllapot" HeaderText="Állapot" SortExpression="EljarasAllapot" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BK.ID, U.UgyfelNev, J.Megnevezes AS Tipus, BK.BeadasDatuma, BK.EljarasAllapot FROM BerLakKerelem BK LEFT OUTER JOIN SzeUgyfel U ON BK.UgyfelID=U.UgyfelID LEFT OUTER JOIN BerLakKerelemJogcim J ON BK.JogcimID=J.ID WHERE 1=1">
                        <SelectParameters>
                            <asp:Parameter Name="Where" Type="String" DefaultValue="1=1" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelAlapAdatok" runat="server" HeaderText="AlapAdatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputDate ID="InputDateIktatasDatum" runat="server" Field="IktatasDatum" />
                        <uc:InputText ID="InputTextIktatoSzam" runat="server" Field="IktatoSzam" />
                        <uc:InputDate ID="InputDateBeadasDatum" runat="server" Field="BeadasDatum" />
                        <uc:InputDropDown ID="InputDropDownKerelemJogcimID" runat="server" Field="KerelemJogcimID" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulIdo" runat="server" Field="SzulIdo" />
                        <uc:InputTextSimple ID="InputTextSimpleJogcim" runat="server" Field="Jogcim" />
                        <uc:InputTextSimple ID="InputTextSimpleBerlesDatum" runat="server" Field="BerlesDatum" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleCim" runat="server" Field="Cim" />
                        <uc:InputTextSimple ID="InputTextSimpleKomfort" runat="server" Field="Komfort" />
                        <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" Field="Szobaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" Field="Alapterulet" />
                        <uc:BreakLine ID="BreakLine9" runat="server" />
                        <uc:InputPairs ID="InputPairsTarsBerbeAdasID" runat="server" Field="TarsBerbeAdasID" />
                        <uc:InputTextSimple ID="InputTextSimpleTarsSzulIdo" runat="server" Field="TarsSzulIdo" />
                        <uc:InputTextSimple ID="InputTextSimpleTarsJogcim" runat="server" Field="TarsJogcim" />
                        <uc:InputTextSimple ID="InputTextSimpleTarsBerlesDatum" runat="server" Field="TarsBerlesDatum" />
                        <uc:BreakLine ID="BreakLineLakas" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonLakasID" runat="server" Field="LakasID" />
                        <uc:InputTextSimple ID="InputTextSimpleTarsKomfortfokozat" runat="server" Field="TarsKomfortfokozat" />
                        <uc:InputTextSimple ID="InputTextSimpleTarsSzobaszam" runat="server" Field="TarsSzobaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleTarsAlapterulet" runat="server" Field="TarsAlapterulet" />
                        <uc:BreakLine ID="BreakLineOka" runat="server" />
                        <uc:InputText ID="InputTextOka" runat="server" Field="Oka" />
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:InputTextSimple ID="InputTextSimpleEltartoSzulIdo" runat="server" Field="EltartoSzulIdo" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEltartoJovedelem" runat="server" TargetControlID="InputTextEltartoJovedelem" FilterType="Numbers" />
                        <uc:InputText ID="InputTextEltartoJovedelem" runat="server" Field="EltartoJovedelem" />
                        <uc:BreakLine ID="BreakLineOka2" runat="server" />
                        <asp:Literal ID="LabelButtonBerloTarsak" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleBerloTarsakSzama" runat="server" Field="BerloTarsakSzama" />
                        <asp:Literal ID="LiteralFoPerAlapTer" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="PanelAlberlok" runat="server">
                        <uc:TempControl ID="TempControlAlberlok" runat="server" />
                        <asp:SqlDataSource ID="dsAlberlo" runat="server" ConnectionString="<%$ ConnS: %>" />
                    </asp:Panel>
                    <asp:Panel ID="TempControlokAlberlo" runat="server">
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelNev" runat="server" Field="UgyfelNev" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <uc:Popup ID="PopupSzeUgyfel" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="PanelEgyuttlakok" runat="server">
                        <uc:TempControl ID="TempControlEgyuttlakok" runat="server" />
                        <asp:SqlDataSource ID="dsEgyuttlako" runat="server" ConnectionString="<%$ ConnS: %>" />
                    </asp:Panel>
                    <asp:Panel ID="TempControlokEgyuttlako" runat="server">
                        <uc:InputPairsButton ID="InputPairsButtonEgyuttlako" runat="server" Field="Egyuttlako" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulHely" runat="server" Field="SzulHely" />
                        <uc:InputTextSimple ID="InputTextSimpleAnyjaNeve" runat="server" Field="AnyjaNeve" />
                        <uc:InputTextSimple ID="InputTextSimpleEgyuttlakoCim" runat="server" Field="EgyuttlakoCim" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanelRokoniAg" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <asp:Panel ID="PanelRokoniAg" runat="server">
                                <uc:InputDropDown ID="InputDropDownRokoniAg" runat="server" Field="RokoniAg" />
                                <uc:InputTextSimple ID="InputTextSimpleSzerepkorEgyeb" runat="server" Field="SzerepkorEgyeb" />
                                <BelneDex:TextBoxDB ID="TextBoxDBEBerbeAdasID" runat="server" Field="EBerbeAdasID" />
                                <BelneDex:TextBoxDB ID="TextBoxDBEKerelemID" runat="server" Field="EKerelemID" />
                                <asp:CheckBox ID="CheckBoxElbiralasAlatt" runat="server" />
                                <asp:CheckBox ID="CheckBoxSzerzodes" runat="server" />
                                <uc:Popup ID="PopupEgyuttlako" runat="server" />
                                <uc:BreakLine ID="BreakLine6" runat="server" />
                                <uc:InputDropDown ID="InputDropDownEljarasAllapot" runat="server" Field="EljarasAllapot" />
                                <uc:InputDropDown ID="InputDropDownUgyintezoID" runat="server" Field="UgyintezoID" />
                                <uc:InputText ID="InputTextMegallHatSzam" runat="server" Field="MegallHatSzam" />
                                <uc:InputDate ID="InputDateMegallHatKelte" runat="server" Field="MegallHatKelte" />
                                <uc:InputDate ID="InputDateMegallHatJogero" runat="server" Field="MegallHatJogero" />
                                <uc:InputDropDown ID="InputDropDownElutasitasOkID" runat="server" Field="ElutasitasOkID" />
                                <uc:InputText ID="InputTextElutHatSzam" runat="server" Field="ElutHatSzam" />
                                <uc:InputDate ID="InputDateElutHatKelte" runat="server" Field="ElutHatKelte" />
                                <uc:InputDate ID="InputDateElutHatJogero" runat="server" Field="ElutHatJogero" />
                                <uc:BreakLine ID="BreakLine4" runat="server" />
                                <uc:BreakLine ID="BreakLine2" runat="server" />
                                <asp:Literal ID="LabelButtonBerloJobs" runat="server" />
                                <asp:Label ID="LabelCaptionmegjegyzes" runat="server" />
                                <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                                <BelneDex:TextBoxDB ID="TextBoxDBEljarasAllapot" runat="server" Field="EljarasAllapot" />
                                <uc:Popup ID="PopupLakasok" runat="server" />
                                <uc:Popup ID="PopupUgyfel" runat="server" />
                                <uc:Popup ID="PopupBerbeAdas" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
