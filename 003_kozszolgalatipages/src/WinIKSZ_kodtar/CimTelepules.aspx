<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.CimTelepules" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData2" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster2" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM CimTelepules" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="LabelOrszagID" runat="server" Text="Ország" />
                        <BelneDex:DropDownListDB ID="DropDownListOrszagID" runat="server" Field="OrszagID" DataSourceID="DSOrszag" DataValueField="OrszagID" DataTextField="OrszagNev" />
                        <uc:InputText ID="InputTextIrszam" runat="server" Field="Irszam" Label="Irányítószám" />
                        <uc:InputText ID="InputTextTelepulesNev" runat="server" Field="TelepulesNev" Label="Település Név" />
                        <uc:BreakLine ID="Breakline6" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonPTellKodID" runat="server" Field="PTellKodID" Label="P Tell Kód" />
                        <uc:InputPairsButton ID="InputPairsButtonPTellIrszamKodID" runat="server" Field="PTellIrszamKodID" Label="P Tell Irányítószám Kód" />
                        <uc:InputTextSimple ID="InputTextSimplePugyShortName" runat="server" Field="PugyShortName" Label="Pénzügy rövid név" />
                        <uc:BreakLine ID="Breakline1" runat="server" />
                        <uc:FokaKod ID="MyFokaKod" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_ID" runat="server" Field="FSZH_ID" Label="FOKA azonosító" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_KOD" runat="server" Field="FSZH_KOD" Label="FOKA kód" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFSZH_TELEPULESID" runat="server" TargetControlID="InputTextSimpleFSZH_TELEPULESID$TBText" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_TELEPULESID" runat="server" Field="FSZH_TELEPULESID" Label="FOKA település" />
                        <asp:SqlDataSource ID="DSOrszag" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT OrszagID, OrszagNev FROM CimOrszag ORDER BY OrszagNev" />
                        <asp:SqlDataSource ID="qumegye" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <uc:Popup ID="PopupPtellTelepules" runat="server" />
                        <uc:Popup ID="PopupPtellIrszam" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
