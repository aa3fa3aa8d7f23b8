<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.KodTablak" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" />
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
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOurs" runat="server" Field="Ours" Text="Saját" />
                        <asp:Literal ID="LiteralDivApoltBegin" runat="server" />
                        <asp:Label ID="LabelPtellID" runat="server" Text="Ptell" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" Field="PtellID" />
                        <uc:BrowseButton ID="BrowseButtonCsaladiAllapot" runat="server" />
                        <asp:Literal ID="LiteralDivApoltEnd" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTipus" runat="server" Field="Tipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMainId" runat="server" Field="MainId" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleRogzito" runat="server" Field="Rogzito" Label="Rögzítő" />
                        <uc:InputTextSimple ID="InputTextSimpleRogzitesDatuma" runat="server" Field="RogzitesDatuma" Label="Rogzites Dátuma" />
                        <uc:Popup ID="PopupPtellKodtar" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
