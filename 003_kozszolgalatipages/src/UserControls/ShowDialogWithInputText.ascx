<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.ShowDialogWithInputText" %>
<%@ Register TagPrefix="my" TagName="InputText" Src="~/pages/UserControls/InputText.ascx" %>
<asp:ImageButton ID="ImageButtonOpenDialog" runat="server" />
<asp:Panel ID="PanelDialog" runat="server">
    <asp:Label ID="LabelTitle" runat="server" />
    <my:InputText ID="InputTextMinPercent" runat="server" />
    <asp:ImageButton ID="ImageButtonOK" runat="server" />
    <asp:ImageButton ID="ImageButtonCancel" runat="server" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderSzamolFht" runat="server" TargetControlID="ModalPopupExtenderSzamolFhtTarget" PopupControlID="PanelDialog" />
<asp:Button ID="ModalPopupExtenderSzamolFhtTarget" runat="server" Style="display: none" />
