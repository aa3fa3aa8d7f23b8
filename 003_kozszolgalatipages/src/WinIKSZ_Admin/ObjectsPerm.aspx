<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.ObjectsPerm" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM MenuIKSZ" />
            </ContentTemplate>
        </uc:SzukitoControl>
        <uc:BrowseControl ID="BrowseControlPage" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelTree" runat="server">
        <asp:TreeView ID="TreeViewPermission" runat="server" />
        <asp:ImageButton ID="ImageButtonMaster_EditButton" runat="server" CausesValidation="false" />
        <asp:Label ID="LblMaster_EditButton" runat="server" />
        <ajaxToolkit:ConfirmButtonExtender ID="Master_EditButton_ConfirmButtonExtender" runat="server" TargetControlID="??" />
    </asp:Panel>
    <asp:Panel ID="PanelMaster_EditButton" runat="server">
        <asp:Label ID="LabelMaster_EditButton" runat="server" Text="Master Edit Button" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonYES" runat="server" CausesValidation="false" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonNO" runat="server" CausesValidation="false" />
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMaster_EditButton" runat="server" TargetControlID="??" PopupControlID="??" />
        <asp:ImageButton ID="ImageButtonMaster_CancelButton" runat="server" CausesValidation="false" />
        <asp:Label ID="LblMaster_CancelButton" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
