<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.UserControls.LakasBerletFolytatasaControl" %>
<asp:ImageButton ID="ImageButtonShowFolytat" runat="server" ImageUrl="~/images_elemek/KSZH_NEW_28_28.png" CausesValidation="false" />
<asp:Label ID="LabelShowFolytat" runat="server" Text="Lakásbérleti jog folytatása" />
<asp:Panel ID="PanelFolytat" runat="server" CssClass="modalPopup" Style="display: none">
    <asp:Label ID="LabelFolytatCaption" runat="server" Text="A bérleti jogot folytató bérlőtárs:" />
    <asp:RadioButtonList ID="RadioButtonListBerlotarsak" runat="server" />
    <asp:HiddenField ID="HiddenFieldBerbeAdasID" runat="server" />
    <asp:ImageButton ID="ImageButtonFolytatOk" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" CausesValidation="false" />
    <asp:ImageButton ID="ImageButtonFolytatCancel" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
</asp:Panel>
<asp:Button ID="ButtonFolytatTarget" runat="server" Style="display: none" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderFolytat" runat="server" TargetControlID="ButtonFolytatTarget" PopupControlID="PanelFolytat" />
