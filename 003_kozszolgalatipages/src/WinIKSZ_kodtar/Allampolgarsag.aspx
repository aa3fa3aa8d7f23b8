<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.Allampolgarsag" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzeAllampolgarsag" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <uc:InputText ID="InputTextMEGNEVEZES" runat="server" Field="MEGNEVEZES" Label="Megnevezés" />
                        <uc:InputText ID="InputText1" runat="server" Field="AllampolgarsagKod" Label="Kód" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonPTellKodID" runat="server" Field="PTellKodID" Label="P Tell Kód" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:FokaKod ID="MyFokaKod" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_ID" runat="server" Field="FSZH_ID" Label="FOKA azonosító" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_KOD" runat="server" Field="FSZH_KOD" Label="FOKA kód" />
                        <uc:Popup ID="PopupPtellKodtar" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
