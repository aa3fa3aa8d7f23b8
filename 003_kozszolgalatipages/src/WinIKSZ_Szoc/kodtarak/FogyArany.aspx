<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.FogyArany" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" />
            <asp:SqlDataSource ID="dsFogyArany" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllFogyArany" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <uc:InputDate ID="InputDateErvenyes" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderKulcs" runat="server" />
                    <uc:InputTextSimple ID="InputTextN1st" runat="server" />
                    <uc:InputTextSimple ID="InputTextN2nd" runat="server" />
                    <uc:InputTextSimple ID="InputTextNMore" runat="server" />
                    <uc:InputTextSimple ID="InputTextNUp" runat="server" />
                    <uc:InputTextSimple ID="InputTextK1st" runat="server" />
                    <uc:InputTextSimple ID="InputTextK2nd" runat="server" />
                    <uc:InputTextSimple ID="InputTextKMore" runat="server" />
                    <uc:InputTextSimple ID="InputTextKUp" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
