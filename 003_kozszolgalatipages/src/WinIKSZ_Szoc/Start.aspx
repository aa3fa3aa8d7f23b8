<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Start" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="MainPanel" runat="server">
        <asp:Panel ID="PanelTutorial" runat="server" />
        <asp:Literal ID="InfoText" runat="server" Visible="false" />
        <asp:Literal ID="DbVersion" runat="server" />
    </asp:Panel>

    <%-- Decisions whose deadline has come (ModalPopupExtenderSzamolFht) --%>
    <asp:HiddenField ID="EgyFoJovHiddenField" runat="server" />
    <asp:Panel ID="PanelEgyFoJov" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Panel ID="PanelAdatok" runat="server">
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="KerelemID" HeaderText="Kérelem" />
                    <asp:TemplateField HeaderText="Kész">
                        <ItemTemplate><asp:CheckBox ID="chkKell" runat="server" Checked='<%# Eval("Kesz") %>' /></ItemTemplate>
                    </asp:TemplateField>
                    <asp:BoundField DataField="BeadasDatuma" HeaderText="Beadás" />
                    <asp:BoundField DataField="Ellatas" HeaderText="Ellátás" />
                    <asp:BoundField DataField="Ugyiratszam" HeaderText="Ügyiratszám" />
                    <asp:BoundField DataField="UgyfelNev" HeaderText="Ügyfél" />
                    <asp:BoundField DataField="DolgozoNev" HeaderText="Ügyintéző" />
                    <asp:ImageField DataImageUrlField="URL" HeaderText="Állapot" />
                    <asp:BoundField DataField="AllapotDatum" HeaderText="Állapot dátuma" />
                    <asp:BoundField DataField="FuggoHatKelte" HeaderText="Függő határozat kelte" />
                    <asp:BoundField DataField="FuggoHatVege" HeaderText="Függő határozat vége" />
                </Columns>
            </asp:GridView>
            <asp:Label ID="LabelMessage" runat="server" />
            <asp:ImageButton ID="ImageButtonBack" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="PopupCancel_Click" CausesValidation="false" />
            <asp:Label ID="LabelBack" runat="server" Text="Rendben" />
        </asp:Panel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderSzamolFht" runat="server" TargetControlID="EgyFoJovHiddenField" PopupControlID="PanelEgyFoJov" BackgroundCssClass="modalBackground" />

    <%-- Leases that reach their term (ModalPopupExtenderBerlo) --%>
    <asp:HiddenField ID="BerlokHiddenField" runat="server" />
    <asp:Panel ID="PanelBerlok" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Panel ID="PanelAdatokBerlo" runat="server">
            <asp:GridView ID="GridViewBerlak" runat="server" AutoGenerateColumns="true" />
            <asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="PopupBerlakCancel_Click" CausesValidation="false" />
            <asp:Label ID="Label2" runat="server" Text="Rendben" />
        </asp:Panel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderBerlo" runat="server" TargetControlID="BerlokHiddenField" PopupControlID="PanelBerlok" BackgroundCssClass="modalBackground" />

    <%-- Requests and supports without a returned receipt, reviews due (ModalPopupExtenderTertive) --%>
    <asp:HiddenField ID="TertiveHiddenField" runat="server" />
    <asp:Panel ID="PanelTertive" runat="server" CssClass="modalPopup" Style="display: none">
        <asp:Panel ID="PanelAdatokKerelem" runat="server">
            <asp:Label ID="LabelKerelem" runat="server" Text="Kérelmek visszaérkezett tértivevény nélkül: " />
            <asp:GridView ID="GridViewKerelem" runat="server" AutoGenerateColumns="true" />
            <asp:Label ID="LabelTamogatas" runat="server" Text="Támogatások (első kiküldés) visszaérkezett tértivevény nélkül: " />
            <asp:GridView ID="GridViewTamogatas" runat="server" AutoGenerateColumns="true" />
            <asp:Label ID="LabelTamogatas2" runat="server" Text="Támogatások (második kiküldés) visszaérkezett tértivevény nélkül: " />
            <asp:GridView ID="GridViewTamogatas2" runat="server" AutoGenerateColumns="true" />
            <asp:Label ID="LabelFelulvizsg" runat="server" Text="Felülvizsgálatok visszaérkezett tértivevény nélkül: " />
            <asp:GridView ID="GridViewFelulvizsg" runat="server" AutoGenerateColumns="true" />
            <asp:ImageButton ID="ImageButton2" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="PopupTertiveCancel_Click" CausesValidation="false" />
            <asp:Label ID="Label1" runat="server" Text="Rendben" />
        </asp:Panel>
    </asp:Panel>
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderTertive" runat="server" TargetControlID="TertiveHiddenField" PopupControlID="PanelTertive" BackgroundCssClass="modalBackground" />
</asp:Content>
