<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl" %>
<div id="DivGrid" runat="server">
    <asp:GridView ID="GridViewTemp" runat="server" AutoGenerateColumns="false" />
</div>
<asp:Panel ID="Gombok" runat="server" CssClass="panel_btn">
    <asp:ImageButton ID="ImageButtonAdd" runat="server" ImageUrl="~/images_elemek/LORMETEC_NEW_28_28.png" CausesValidation="false" OnClick="tempNew" />
    <asp:Label ID="LblAdd" runat="server" Text="Új" />
    <asp:ImageButton ID="ImageButtonSave" runat="server" ImageUrl="~/images_elemek/LORMETEC_SAVE_28_28.png" OnClick="tempSave" />
    <asp:Label ID="LblSave" runat="server" Text="Mentés" />
    <asp:ImageButton ID="ImageButtonDelete" runat="server" ImageUrl="~/images_elemek/LORMETEC_ERASE_28_28.png" CausesValidation="false" OnClientClick="return confirm('Biztosan törli a tételt?');" OnClick="tempDelete" />
    <asp:Label ID="LblDelete" runat="server" Text="Törlés" />
    <asp:ImageButton ID="ImageButtonCancel" runat="server" CausesValidation="false" OnClick="tempCancel" />
    <asp:Label ID="LblCancel" runat="server" Text="Mégse" />
</asp:Panel>
