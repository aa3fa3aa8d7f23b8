<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.ObjectsPerm" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="MenuID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:BoundField DataField="Text" HeaderText="Menüpont" SortExpression="Text" />
                        <asp:TemplateField HeaderText="Oldal">
                            <ItemTemplate>
                                <asp:Label ID="LabelUrl" runat="server" Text='<%# Eval("Url") %>' />
                                <asp:HiddenField ID="HiddenFieldTag" runat="server" Value='<%# Eval("Tag") %>' />
                                <asp:HiddenField ID="HiddenFieldUrl" runat="server" Value='<%# Eval("Url") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T.MenuID, T.Text, T.Url, T.Tag FROM MenuIKSZ T WHERE (0=0) ORDER BY T.Text" />
            </ContentTemplate>
        </uc:SzukitoControl>
        <uc:BrowseControl ID="BrowseControlPage" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelTree" runat="server">
        <asp:TreeView ID="TreeViewPermission" runat="server" ShowCheckBoxes="All" />
        <asp:ImageButton ID="ImageButtonMaster_EditButton" runat="server" CausesValidation="false" />
        <asp:Label ID="LblMaster_EditButton" runat="server" Text="Mentés" />
        <ajaxToolkit:ConfirmButtonExtender ID="Master_EditButton_ConfirmButtonExtender" runat="server" TargetControlID="ImageButtonMaster_EditButton" />
        <asp:ImageButton ID="ImageButtonMaster_CancelButton" runat="server" OnClick="Master_CancelButton_Click" />
        <asp:Label ID="LblMaster_CancelButton" runat="server" Text="Mégsem" />
    </asp:Panel>
    <asp:Panel ID="PanelMaster_EditButton" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Label ID="LabelMaster_EditButton" runat="server" Text="Biztosan menti a jogosultságokat?" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonYES" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="ButtonSaveClick" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonNO" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMaster_EditButton" runat="server" TargetControlID="ImageButtonMaster_EditButton" PopupControlID="PanelMaster_EditButton" CancelControlID="ImageButtonMaster_EditButtonNO" BackgroundCssClass="modalBackground" />
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Jogosultságok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
