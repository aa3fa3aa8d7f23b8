<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerLakBerlemenyEllenorzes" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Bérlő" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" />
                        <asp:BoundField DataField="EllenorzesDatuma" HeaderText="Ellenőrzés" SortExpression="EllenorzesDatuma" />
                        <asp:BoundField DataField="MainID" HeaderText="MainID" SortExpression="MainID" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BE.ID, U.UgyfelNev, BE.EsedekesDatum, BE.EllenorzesDatuma, BE.BerbeAdasID AS MainID FROM BerLakBerlemenyEllenorzes BE LEFT OUTER JOIN BerLakBerbeAdas BA ON BE.BerbeAdasID=BA.ID LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID WHERE 1=1">
                    <SelectParameters>
                        <asp:Parameter Name="Where" Type="String" DefaultValue="1=1" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelMaster" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelMaster1" runat="server" HeaderText="TabPanelMaster1">
                <ContentTemplate>
                    <asp:Panel ID="PanelMain" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesAlapAdatok" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulIdo" runat="server" Field="SzulIdo" />
                        <uc:InputTextSimple ID="InputTextSimpleJogcim" runat="server" Field="Jogcim" />
                        <uc:InputTextSimple ID="InputTextSimpleBerlesDatum" runat="server" Field="BerlesDatum" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleCim" runat="server" Field="Cim" />
                        <uc:InputTextSimple ID="InputTextSimpleKapukod" runat="server" Field="Kapukod" />
                        <uc:InputTextSimple ID="InputTextSimpleKomfort" runat="server" Field="Komfort" />
                        <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" Field="Szobaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" Field="Alapterulet" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:InputDate ID="InputDateEsedekesDatum" runat="server" Field="EsedekesDatum" />
                        <uc:InputDropDown ID="InputDropDownFelelosID" runat="server" Field="FelelosID" />
                        <uc:InputDropDown ID="InputDropDownEllenorzesOkaID" runat="server" Field="EllenorzesOkaID" />
                        <uc:InputDate ID="InputDateLejaratDatuma" runat="server" Field="LejaratDatuma" />
                        <uc:InputDate ID="InputDateLejaratDatumaAktualis" runat="server" Field="LejaratDatumaAktualis" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesCaptionLeiras" runat="server" />
                        <asp:TextBox ID="TextBoxLeiras" runat="server" />
                        <asp:Literal ID="LiteralEllenorzo" runat="server" />
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesEllenorzes" runat="server" />
                        <uc:InputDate ID="InputDateEllenorzesDatuma" runat="server" Field="EllenorzesDatuma" />
                        <uc:InputDropDown ID="InputDropDownVegezteID" runat="server" Field="VegezteID" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesSikertelenEllenorzesek" runat="server" />
                        <uc:TempControl ID="TempControlSikertelenEllenorzes" runat="server" />
                        <asp:SqlDataSource ID="dsSikertelenEllenorzes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakSikertelenEllenorzes WHERE BerlemenyEllenorzesID=@BerlemenyEllenorzesID" UpdateCommand="BerlemenyEllenorzesID,SEllenorzesDatuma">
                            <SelectParameters>
                                <asp:Parameter Name="BerlemenyEllenorzesID" Type="Int32" />
                            </SelectParameters>
                        </asp:SqlDataSource>
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesHianyossagok" runat="server" />
                        <uc:TempControl ID="TempControlHianyossagok" runat="server" />
                        <asp:SqlDataSource ID="dsHianyossagok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakHianyossagok WHERE BerlemenyEllenorzesID=@BerlemenyEllenorzesID" UpdateCommand="BerlemenyEllenorzesID,Hianyossag,HBerlemenyEllenorzesID,EllenorID,Dontes_tipusa,BerlesVege,MainID,UgyfelID,LakasID">
                            <SelectParameters>
                                <asp:Parameter Name="BerlemenyEllenorzesID" Type="Int32" />
                            </SelectParameters>
                        </asp:SqlDataSource>
                    </asp:Panel>
                    <asp:Panel ID="PanelAdatokSikertelen" runat="server">
                        <uc:InputDate ID="InputDateSEllenorzesDatuma" runat="server" Field="SEllenorzesDatuma" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBerlemenyEllenorzesID" runat="server" Field="BerlemenyEllenorzesID" />
                    </asp:Panel>
                    <asp:Panel ID="PanelHianyossagok" runat="server">
                        <uc:InputText ID="InputTextHianyossag" runat="server" Field="Hianyossag" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHBerlemenyEllenorzesID" runat="server" Field="HBerlemenyEllenorzesID" />
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesMegjegyzes" runat="server" />
                        <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                        <asp:Literal ID="LiteralDontes" runat="server" />
                        <asp:Label ID="LabelBerLakBerlemenyEllenorzesZaroIntezkedesek" runat="server" />
                        <uc:InputDropDown ID="InputDropDownEllenorID" runat="server" Field="EllenorID" />
                        <uc:InputDropDown ID="InputDropDownDontes_tipusa" runat="server" Field="Dontes_tipusa" />
                        <uc:InputDate ID="InputDateBerlesVege" runat="server" Field="BerlesVege" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMainID" runat="server" Field="MainID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLakasID" runat="server" Field="LakasID" />
                        <uc:Popup ID="PopupBerbeAdas" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
