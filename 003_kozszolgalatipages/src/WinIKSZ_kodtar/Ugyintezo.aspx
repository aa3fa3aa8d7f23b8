<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.Ugyintezo" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM Dolgozo" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <uc:InputText ID="InputTextDolgozoNev" runat="server" Field="DolgozoNev" Label="Dolgozo Név" />
                        <asp:Label ID="LabelUserID" runat="server" Text="User" />
                        <asp:SqlDataSource ID="DSUserid" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <BelneDex:DropDownListDB ID="DropDownListDBUserID" runat="server" Field="UserID" />
                        <uc:Felhasznalovalasztas ID="Uservalasztas" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputTextSimple ID="InputTextMunkahelyNeve" runat="server" Field="MunkahelyNeve" Label="Munkahely Neve" />
                        <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesNev" Label="Település Név" />
                        <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaNev" Label="Utca Név" />
                        <uc:InputTextSimple ID="InputTextSimpleHazszam" runat="server" Field="Hazszam" Label="Házszám" />
                        <uc:InputTextSimple ID="InputTextSimpleTelefon" runat="server" Field="Telefon" Label="Telefon" />
                        <uc:InputDate ID="InputDateSzulIdo" runat="server" Field="SzulIdo" Label="Szül. idő" />
                        <uc:InputDate ID="InputDateMunkaVege" runat="server" Field="MunkaVege" Label="Munka Vége" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTipusID" runat="server" Field="TipusID" />
                        <asp:Literal ID="LiteralGyermekJolsz" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGyermekJolsz" runat="server" Field="GyermekJolsz" />
                        <uc:BrowseButton ID="BrowseButtonGyermekJolsz" runat="server" />
                        <asp:DropDownList ID="DropDownListMunkakorID" runat="server" />
                        <uc:BrowseButton ID="BrowseButtonMunkakor" runat="server" />
                        <asp:CheckBox ID="CheckBoxAktiv" runat="server" Text="Aktív" />
                        <uc:BreakLine ID="BlKSH" runat="server" />
                        <asp:Panel ID="PanelKSH1206" runat="server">
                            <uc:InputDropDown ID="InputDropDownKshVegzettsege" runat="server" Field="KshVegzettsege" Label="Ksh Vegzettsege" />
                            <uc:InputDropDown ID="InputDropDownKshMunkakor" runat="server" Field="KshMunkakor" Label="Ksh Munkakor" />
                            <uc:Popup ID="PopupUtca" runat="server" />
                            <uc:Popup ID="PopupTelepules" runat="server" />
                            <uc:Popup ID="PopupMunkakor" runat="server" />
                            <uc:Popup ID="PopupGyermekJolsz" runat="server" />
                        </asp:Panel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
