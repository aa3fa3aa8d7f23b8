<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Penzugy/IgenyloLapok.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.report.Lft" %>
<asp:Content ID="ContentContentPlaceHolderAdatok" ContentPlaceHolderID="ContentPlaceHolderAdatok" runat="server">
    <asp:Panel ID="PanelFeltetelek" runat="server">
        <asp:Label ID="LabelEllforma1" runat="server" />
        <asp:Label ID="LabelTartozkod" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListChLB_Lakasfenntartasi" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListChLB_MoTartJogcim" runat="server" />
        <asp:Label ID="LabelTeritesi" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender_Teritesi" runat="server" TargetControlID="LabelTeritesi" FilterType="Numbers" />
        <asp:TextBox ID="TextBoxKIFIZETESI_SZORZO" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelAdatok" runat="server">
    </asp:Panel>
</asp:Content>
