<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.RolePermission" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <script type="text/javascript">
        // A click on a check box of the permission tree sends the page back (RolePermission's TreeView onclick).
        function postBackByObject(e) {
            var o = e.target || e.srcElement;
            if (o && o.tagName == "INPUT" && o.type == "checkbox") document.forms[0].submit();
        }
    </script>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <asp:Panel ID="PanelGrid" runat="server">
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="CsoportID" AllowSorting="true">
                <Columns>
                    <asp:BoundField DataField="CsoportNev" HeaderText="Szerepkör" SortExpression="CsoportNev" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T.CsoportID, T.CsoportNev FROM AdmCsoport T WHERE (ISNULL(T.Visible,0) = 1) ORDER BY T.CsoportNev" />
        </asp:Panel>
        <asp:Panel ID="PanelTree" runat="server">
            <asp:TreeView ID="TreeViewPermission" runat="server" />
            <asp:ImageButton ID="ImageButtonMaster_EditButton" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" CausesValidation="false" Visible="false" />
            <asp:Label ID="LblMaster_EditButton" runat="server" Text="Mentés" Visible="false" />
            <ajaxToolkit:ConfirmButtonExtender ID="Master_EditButton_ConfirmButtonExtender" runat="server" TargetControlID="ImageButtonMaster_EditButton" />
            <asp:ImageButton ID="ImageButtonMaster_CancelButton" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" OnClick="Master_CancelButton_Click" CausesValidation="false" Visible="false" />
            <asp:Label ID="LblMaster_CancelButton" runat="server" Text="Mégsem" Visible="false" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelMaster_EditButton" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Label ID="LabelMaster_EditButton" runat="server" Text="Biztosan menti a jogosultságokat?" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonYES" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="ButtonSaveClick" CausesValidation="false" />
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
