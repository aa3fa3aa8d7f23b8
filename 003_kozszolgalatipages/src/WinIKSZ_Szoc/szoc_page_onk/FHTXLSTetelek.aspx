<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.FHTXLSTetelek" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:MasterControl ID="MyMasterControl" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <asp:Label ID="LabelCaption" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID,EllatasTipus" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBID" runat="server" />
                <asp:Literal ID="LiteralAdatok" runat="server" />
                <uc:ImageLinkButton ID="ButtonNyomtat" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
