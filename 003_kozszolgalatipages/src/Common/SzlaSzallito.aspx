<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.SzlaSzallito" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzlaSzallito" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:InputTextSimple ID="InputTextSimpleSzallitoNev" runat="server" Field="SzallitoNev" Label="Szallito Név" />
                        <asp:Literal ID="Literal2" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzallitoTelepulesID" runat="server" Field="SzallitoTelepulesID" />
                        <uc:BrowseButton ID="BrowseButtonCimHely" runat="server" />
                        <asp:Literal ID="Literal1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzallitoUtcaID" runat="server" Field="SzallitoUtcaID" />
                        <uc:BrowseButton ID="BrowseButtonUtca" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleSzallitoHazszam" runat="server" Field="SzallitoHazszam" Label="Szallito Házszám" />
                        <uc:BreakLine ID="Breakline3" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleTelefon" runat="server" Field="Telefon" Label="Telefon" />
                        <uc:InputTextSimple ID="InputTextSimpleFax" runat="server" Field="Fax" Label="Fax" />
                        <uc:InputTextSimple ID="InputTextSimpleEmail" runat="server" Field="Email" Label="E-mail" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                        <uc:BreakLine ID="Breakline2" runat="server" />
                        <asp:Label ID="Label5" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleSzallitoBank" runat="server" Field="SzallitoBank" Label="Szallito Bank" />
                        <uc:InputTextSimple ID="InputTextSimpleSzallitoSzamlaszam" runat="server" Field="SzallitoSzamlaszam" Label="Szallito Szamlaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleSzallitoAdoszam" runat="server" Field="SzallitoAdoszam" Label="Szallito Adoszam" />
                        <asp:Label ID="Label9" runat="server" />
                        <asp:DropDownList ID="DropDownListFizetesiModID" runat="server" />
                        <asp:Label ID="Label10" runat="server" />
                        <asp:DropDownList ID="DropDownListSzamlaTipus" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimplePeldanyszam" runat="server" Field="Peldanyszam" Label="Peldanyszam" />
                        <uc:InputTextSimple ID="InputTextSimpleFizetesiHatarido" runat="server" Field="FizetesiHatarido" Label="Fizetesi Hatarido" />
                        <uc:BreakLine ID="Breakline1" runat="server" />
                        <asp:Label ID="Label14" runat="server" />
                        <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                        <uc:Popup ID="PopupCimHely" runat="server" />
                        <uc:Popup ID="PopupUtca" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
