<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.CsoportosMegbizasJogcime" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="JogcimID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T.* FROM PugyCsoportosMegbizasJogcime T" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <uc:InputText ID="InputTextJogcimKod" runat="server" />
                    <uc:InputText ID="InputTextJogcim" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
