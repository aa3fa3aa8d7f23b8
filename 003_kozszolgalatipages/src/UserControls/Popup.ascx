<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.Popup" %>
<asp:Panel ID="PanelPopup" runat="server">
    <table id="Tablazat" runat="server"><tr><td></td></tr></table>
    <asp:Label ID="LabelCaptionID" runat="server" />
    <asp:Literal ID="LiteralBasic" runat="server" />
    <asp:Label ID="LabelMessage" runat="server" />
    <asp:ImageButton ID="ImageButtonOK" runat="server" />
    <asp:ImageButton ID="ImageButtonClose" runat="server" />
</asp:Panel>
