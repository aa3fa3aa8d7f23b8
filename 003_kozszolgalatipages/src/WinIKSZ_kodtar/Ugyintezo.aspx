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
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:InputText ID="InputTextDolgozoNev" runat="server" Field="DolgozoNev" Label="Név" />
                        <asp:Label ID="LabelUserID" runat="server" Text="Felhasználó" />
                        <asp:SqlDataSource ID="DSUserid" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT UserID, TeljesNev FROM AdmUser WHERE UserID > 30 ORDER BY TeljesNev" />
                        <BelneDex:DropDownListDB ID="DropDownListDBUserID" runat="server" Field="UserID" DataSourceID="DSUserid" DataValueField="UserID" DataTextField="TeljesNev" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                        <uc:Felhasznalovalasztas ID="Uservalasztas" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputTextSimple ID="InputTextMunkahelyNeve" runat="server" Field="MunkahelyNeve" Label="Munkahely neve" />
                        <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesID" Label="Település" />
                        <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaID" Label="Utca" />
                        <uc:InputTextSimple ID="InputTextSimpleHazszam" runat="server" Field="Hazszam" Label="Házszám" />
                        <uc:InputTextSimple ID="InputTextSimpleTelefon" runat="server" Field="Telefon" Label="Telefon" />
                        <uc:InputDate ID="InputDateSzulIdo" runat="server" Field="SzulIdo" Label="Szül. idő" />
                        <uc:InputDate ID="InputDateMunkaVege" runat="server" Field="MunkaVege" Label="Munkaviszony vége" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" Style="display: none" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTipusID" runat="server" Field="TipusID" Style="display: none" />
                        <asp:Literal ID="LiteralGyermekJolsz" runat="server" Text="Gyermekjóléti szolgálat" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGyermekJolsz" runat="server" Field="GyermekJolsz" />
                        <uc:BrowseButton ID="BrowseButtonGyermekJolsz" runat="server" />
                        <asp:DropDownList ID="DropDownListMunkakorID" runat="server" />
                        <uc:BrowseButton ID="BrowseButtonMunkakor" runat="server" />
                        <asp:CheckBox ID="CheckBoxAktiv" runat="server" Text="Aktív" />
                        <uc:BreakLine ID="BlKSH" runat="server" />
                        <asp:Panel ID="PanelKSH1206" runat="server">
                            <uc:InputDropDown ID="InputDropDownKshVegzettsege" runat="server" Field="KshVegzettsege" Label="Végzettsége (KSH)" />
                            <uc:InputDropDown ID="InputDropDownKshMunkakor" runat="server" Field="KshMunkakor" Label="Munkaköre (KSH)" />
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
