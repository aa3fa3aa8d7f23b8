<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Penzugy/IgenyloLapok.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.report.ApolasiDij" %>
<asp:Content ID="ContentContentPlaceHolderAdatok" ContentPlaceHolderID="ContentPlaceHolderAdatok" runat="server">
    <asp:Panel ID="PanelFeltetelek" runat="server">
        <asp:Label ID="LabelEllforma1" runat="server" />
        <asp:Label ID="LabelEllforma2" runat="server" />
        <asp:Label ID="LabelTartozkod" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListChLB_Apolasi41par1" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListChLB_Apolasi43Apar1" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListChLB_MoTartJogcim" runat="server" />
        <asp:Label ID="LabelTeritesi" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender_Teritesi" runat="server" TargetControlID="LabelTeritesi" FilterType="Numbers" />
        <asp:TextBox ID="TextBoxKIFIZETESI_SZORZO" runat="server" />
        <asp:Label ID="LabelNyugdBizt" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender_NyugdBizt" runat="server" TargetControlID="LabelNyugdBizt" FilterType="Numbers" />
        <asp:TextBox ID="TextBoxNYBJ" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelAdatok" runat="server">
    </asp:Panel>
</asp:Content>
