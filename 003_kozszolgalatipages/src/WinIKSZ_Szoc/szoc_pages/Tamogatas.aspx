<%@ Page Language="C#" MasterPageFile="~/pages/Common/TamogatasMaster.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatas" %>
<asp:Content ID="ContentKerelem" ContentPlaceHolderID="ContentPlaceHolderKerelem" runat="server">
    <asp:Panel ID="PanelKerlem" runat="server">
        <uc:InputDate ID="InputDateAllaskerKimeritese" runat="server" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentOsszeg" ContentPlaceHolderID="ContentPlaceHolderOsszeg" runat="server">
    <asp:Panel ID="PanelKerOssz" runat="server">
        <uc:SzamolFhtControl ID="SzamolFhtControlNew" runat="server" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentMegallapitoEgyeb" ContentPlaceHolderID="ContentPlaceHolderMegallapitoEgyeb" runat="server">
    <uc:InputDropDownSimple ID="InputDropDownSimpleFoglalkOsztalyID" runat="server" />
    <div id="DivGraphicalCheckBoxOsszesFoglalkOsztaly" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOsszesFoglalkOsztaly" runat="server" />
    </div>
</asp:Content>
<asp:Content ID="ContentMegsz" ContentPlaceHolderID="ContentPlaceHolderMegsz" runat="server">
    <asp:Panel ID="PanelMegszEgyFoJov" runat="server">
        <uc:EgyFoJovExtendedControl ID="EgyFoJovExtendedControlMegsz" runat="server" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentFoka" ContentPlaceHolderID="ContentPlaceHolderFoka" runat="server">
    <asp:Panel ID="PanelFoka" runat="server">
        <uc:FokaControl ID="FokaTamogatas" runat="server" />
        <uc:FokaInfo ID="MyFokaInfo" runat="server" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentEloiras" ContentPlaceHolderID="ContentPlaceHolderEloiras" runat="server">
    <asp:Panel ID="PanelEloiras" runat="server">
        <uc:SzamolFhtControl ID="SzamolFhtControlEloiras" runat="server" />
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentPlusInfo" ContentPlaceHolderID="ContentPlaceHolderPlusInfo" runat="server">
    <asp:UpdatePanel ID="UpdatePanelPlusInfo" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
</asp:Content>
