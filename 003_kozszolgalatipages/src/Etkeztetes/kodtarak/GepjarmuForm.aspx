<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Etkeztetes.kodtarak.GepjarmuForm" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:MasterControl ID="MyMasterControl" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                <uc:InputText ID="InputTextGepjarmuNev" runat="server" />
                <uc:InputText ID="InputTextRendszam" runat="server" />
                <uc:InputPairsButton ID="InputPairsButtonVezetoID" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxActiv" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" />
                <uc:InputText ID="InputTextNote" runat="server" />
                <uc:Popup ID="PopupVezeto" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
