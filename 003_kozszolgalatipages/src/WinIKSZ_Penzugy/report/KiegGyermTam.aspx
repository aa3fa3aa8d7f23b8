<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Penzugy/IgenyloLapok.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.report.KiegGyermTam" %>
<asp:Content ID="ContentContentPlaceHolderAdatok" ContentPlaceHolderID="ContentPlaceHolderAdatok" runat="server">
    <asp:Panel ID="PanelFeltetelek" runat="server">
        <asp:Label ID="LabelEllforma1" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListChLB_KiegGyVT" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelAdatok" runat="server">
    </asp:Panel>
</asp:Content>
