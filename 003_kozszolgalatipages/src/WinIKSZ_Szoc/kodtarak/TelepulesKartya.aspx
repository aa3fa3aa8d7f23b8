<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.TelepulesKartya" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MasterHolder" runat="server">
    <BelneDex:GraphicalCheckBox ID="CBInaktivTamogatas" runat="server" AutoPostBack="true" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewTelepulesKartya" runat="server" DataKeyNames="KartyaID" />
            <asp:SqlDataSource ID="dsTelepulesKartya" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM TelepKartya" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel3" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelKartyaAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturnMaster" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleKartyaMegnevezes" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleRovidnev" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleMertek" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKartyaAktiv" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewZseb" runat="server" DataKeyNames="ZsebID" />
            <asp:SqlDataSource ID="dsZseb" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Zs.* FROM TelepKartyaZseb Zs" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel2" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelZseb" runat="server" HeaderText="TabPanelZseb">
            <ContentTemplate>
                <asp:Panel ID="PanelZsebAdatok" runat="server">
                    <uc:InputText ID="InputTextZsebMegnevezes" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxZsebAktiv" runat="server" />
                    <uc:BreakLine ID="BreakLine1" runat="server" />
                    <asp:Label ID="Label1" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBZsebDetails" runat="server" />
                    <uc:BreakLine ID="BreakLine2" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBKartyaID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
