<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl" %>
<asp:Panel ID="PanelBTN" runat="server" CssClass="panel_btn">
    <asp:Panel ID="PanelButtonpluss_one" runat="server" />
    <asp:ImageButton ID="ImageButtonMaster_NewButton" runat="server" ImageUrl="~/images_elemek/KSZH_NEW_28_28.png" ToolTip="Új elem felvitele" CausesValidation="false" />
    <asp:Label ID="LblMaster_NewButton" runat="server" Text="Új" />
    <asp:ImageButton ID="ImageButtonMaster_PostButton" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" ToolTip="Elem mentése" ValidationGroup="InsAlapData" />
    <asp:Label ID="LblMaster_PostButton" runat="server" Text="Mentés" />
    <asp:ImageButton ID="ImageButtonMaster_PostDontCloseButton" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" ToolTip="Mentés bezárás nélkül" ValidationGroup="InsAlapData" />
    <asp:Label ID="LblMaster_PostDontCloseButton" runat="server" Text="Mentés bezárás nélkül" />
    <asp:ImageButton ID="ImageButtonMaster_EditButton" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" ToolTip="Módosítás mentése" ValidationGroup="InsAlapData" />
    <asp:Label ID="LblMaster_EditButton" runat="server" Text="Mentés" />
    <asp:ImageButton ID="ImageButtonMaster_EditDontCloseButton" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" ToolTip="Módosítás mentése bezárás nélkül" ValidationGroup="InsAlapData" />
    <asp:Label ID="LblMaster_EditDontCloseButton" runat="server" Text="Mentés bezárás nélkül" />
    <asp:ImageButton ID="ImageButtonMaster_DeleteButton" runat="server" ImageUrl="~/images_elemek/KSZH_ERASE_28_28.png" ToolTip="Elem törlése" CausesValidation="false" OnClientClick="return confirm('Biztosan törli a tételt?');" />
    <asp:Label ID="LblMaster_DeleteButton" runat="server" Text="Törlés" />
    <asp:ImageButton ID="ImageButtonMaster_CancelButton" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" ToolTip="Mégse" CausesValidation="false" />
    <asp:Label ID="LblMaster_CancelButton" runat="server" Text="Mégse" />
    <asp:ImageButton ID="ImageButtonMaster_BackButton" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" ToolTip="Vissza" CausesValidation="false" />
    <asp:Label ID="LblMaster_BackButton" runat="server" Text="Vissza" />
    <asp:ImageButton ID="ImageButtonMaster_PrintButton" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" ToolTip="Nyomtatás" CausesValidation="false" />
    <asp:Label ID="LblPrint" runat="server" Text="Nyomtatás" />
    <asp:Label ID="LblPrint_BackButton" runat="server" />
</asp:Panel>
