<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.OrokbEngTobbTestver" %>
<table id="TesokTTable" runat="server"></table>
<asp:Panel ID="TesokPanel" runat="server">
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderTes" runat="server" TargetControlID="KamuButtonka" PopupControlID="PanelUgyfelSelect" />
    <asp:Button ID="KamuButtonka" runat="server" />
    <asp:Panel ID="PanelUgyfelSelect" runat="server" />
    <asp:ImageButton ID="IBCancel" runat="server" />
    <asp:TextBox ID="SearchNev" runat="server" />
    <asp:TextBox ID="SearchSzulIdo" runat="server" />
    <asp:TextBox ID="SearchAN" runat="server" />
    <asp:ImageButton ID="IBSearch" runat="server" />
    <asp:GridView ID="GWUgyfelSelect" runat="server" />
</asp:Panel>
