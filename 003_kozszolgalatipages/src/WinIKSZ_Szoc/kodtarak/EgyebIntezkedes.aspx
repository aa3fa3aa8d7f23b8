<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.EgyebIntezkedes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="EgyebIntezkedesID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllIntezkedes" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <uc:InputText ID="InputTextEgyebIntezkedes" runat="server" />
                    <asp:CheckBox ID="CheckBoxAktiv" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
