<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerLakOsszegekFelvitele" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <table id="FoTabla" runat="server" />
        <uc:InputShortDate ID="InputShortDateEsedekesseg" runat="server" Field="Esedekesseg" />
        <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" Field="JogcimID" />
        <uc:InputShortDate ID="InputShortDateExpEsedekesseg" runat="server" Field="ExpEsedekesseg" />
        <uc:InputDate ID="InputDateSzamlakeszites" runat="server" Field="Szamlakeszites" />
        <uc:InputDate ID="InputDateFizetesiHatarido" runat="server" Field="FizetesiHatarido" />
        <asp:RadioButtonList ID="RadioButtonSzamlazas" runat="server">
            <asp:ListItem Value="0" Text="Új számlázás" />
            <asp:ListItem Value="1" Text="Korábbi számlázás" />
        </asp:RadioButtonList>
        <asp:ImageButton ID="OsszegFelad" runat="server" OnClick="Szamol_Click" />
        <asp:Label ID="OsszegFeladLabel" runat="server" />
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanelSzamolFhtControl" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:ImageButton ID="ImageButtonExportDij" runat="server" OnClick="TablazatOpenClick" />
            <asp:Label ID="LabelExportDij" runat="server" />
            <asp:Label ID="LabelAllTipExp" runat="server" />
            <asp:DropDownList ID="DropDownListAllTipExp" runat="server" />
            <asp:HyperLink ID="hylExp" runat="server" />
            <asp:ImageButton ID="ImageButtonDelete" runat="server" />
            <asp:Label ID="LabelDelete" runat="server" />
            <asp:HiddenField ID="HiddenFieldErase" runat="server" />
            <asp:Panel ID="PanelMerge" runat="server">
                <asp:Label ID="LabelMergeCaption" runat="server" />
                <asp:ImageButton ID="ImageButtonMergeYES" runat="server" OnClick="MergeYes_Click" />
                <asp:ImageButton ID="ImageButtonMergeNO" runat="server" OnClick="MergeNo_Click" />
                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMerge" runat="server" TargetControlID="ModalPopupExtenderMergeTarget" PopupControlID="PanelMerge" />
                <asp:Button ID="ModalPopupExtenderMergeTarget" runat="server" Style="display: none" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
