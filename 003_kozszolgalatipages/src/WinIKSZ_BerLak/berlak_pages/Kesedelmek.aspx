<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.Kesedelmek" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <table id="Szukito" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNemKiegyenlített" runat="server" Field="NemKiegyenlített" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <uc:InputShortDate ID="InputShortDateEsedekesseg" runat="server" Field="Esedekesseg" />
    <asp:ImageButton ID="ButtonRefreshkerelem" runat="server" />
    <asp:Label ID="LabelRefreshkerelem" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewKesedelem" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Bérlő" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="Osszeg" HeaderText="Összeg" SortExpression="Osszeg" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" />
                        <asp:BoundField DataField="KiegyenlitesDatuma" HeaderText="Kiegyenlítés" SortExpression="KiegyenlitesDatuma" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsKesedelem" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BK.ID, U.UgyfelNev, BK.Osszeg, BK.EsedekesDatum, BK.KiegyenlitesDatuma FROM BerLakKesedelem BK LEFT OUTER JOIN BerLakBerbeAdas BA ON BK.BerbeAdasID=BA.ID LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID WHERE 1=1">
                    <SelectParameters>
                        <asp:Parameter Name="Wheredetail" Type="String" DefaultValue="1=1" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelKesedelem" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelKesedelemAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <uc:InputTextSimple ID="InputTextSimpleSzulIdo" runat="server" Field="SzulIdo" />
                        <uc:InputTextSimple ID="InputTextSimpleJogcim" runat="server" Field="Jogcim" />
                        <uc:InputTextSimple ID="InputTextSimpleBerlesDatum" runat="server" Field="BerlesDatum" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleCim" runat="server" Field="Cim" />
                        <uc:InputTextSimple ID="InputTextSimpleKomfort" runat="server" Field="Komfort" />
                        <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" Field="Szobaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" Field="Alapterulet" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputDropDown ID="InputDropDownTipus" runat="server" Field="Tipus" />
                        <uc:InputDropDown ID="InputDropDownJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
                        <uc:InputDate ID="InputDateEsedekessegDatuma" runat="server" Field="EsedekessegDatuma" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="InputTextSimpleOsszeg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" Field="Osszeg" />
                        <uc:InputDate ID="InputDateKiegyenlitesDatuma" runat="server" Field="KiegyenlitesDatuma" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelItems" runat="server" HeaderText="Items">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlFelszolitasok" runat="server" />
                    <asp:SqlDataSource ID="dsItems" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM BerLakKesedelemFelszolitas WHERE KesedelemID=@KesedelemID" UpdateCommand="KesedelemID,Datuma,Ugyiratszam,TargyaRoviditve">
                        <SelectParameters>
                            <asp:Parameter Name="KesedelemID" Type="Int32" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelAdatokTag" runat="server">
                        <uc:InputDate ID="InputDateDatuma" runat="server" Field="Datuma" />
                        <uc:InputTextSimple ID="InputTextSimpleUgyiratszam" runat="server" Field="Ugyiratszam" />
                        <asp:Label ID="LabelCaptionTargya" runat="server" />
                        <asp:TextBox ID="TextBoxTargya" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKesedelemID" runat="server" Field="KesedelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTargyaRoviditve" runat="server" Field="TargyaRoviditve" />
                        <uc:Popup ID="PopupBerbeAdas" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
