<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Csoportos_Rontott" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                <asp:BoundField DataField="FelvetelID" HeaderText="FelvetelID" />
                <asp:BoundField DataField="UgyfelNev" HeaderText="UgyfelNev" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="DSMaster" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:Panel ID="PanelUjAdatok" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelvetelDatuma" runat="server" />
                <uc:InputDate ID="InputDateFelvetelDatuma" runat="server" />
                <uc:MessageControl ID="MessageControlMegallapitasDatuma" runat="server" />
                <asp:Label ID="LabelInfo" runat="server" />
                <asp:Label ID="LabelUzenet" runat="server" />
                <asp:ImageButton ID="ButtonIndit" runat="server" OnClick="ButtonIndit_Click" />
                <asp:Label ID="ButtonInditLabel" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
