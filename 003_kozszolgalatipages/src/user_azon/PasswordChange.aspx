<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.user_azon.PasswordChange" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>Jelszó módosítása</title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <asp:Label ID="LabelCaption" runat="server" Text="Jelszó módosítása" />
        <asp:Literal ID="LiteralBegin" runat="server" />
        <asp:Label ID="LabelSubCaption" runat="server" />
        <asp:Literal ID="LiteralEnd" runat="server" />
        <asp:Panel ID="Paneldatabase" runat="server">
            <uc:ChangeDatabase ID="Databases" runat="server" />
            <asp:LoginView ID="LoginView2" runat="server" />
        </asp:Panel>
        <asp:Panel ID="PanelChangePassword" runat="server">
            <asp:Label ID="NewPasswordLabel" runat="server" AssociatedControlID="NewPassword" Text="Új jelszó" />
            <asp:TextBox ID="NewPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="NewPasswordRequired" runat="server" ControlToValidate="NewPassword" Display="Dynamic" ErrorMessage="Kötelező!" ValidationGroup="ChangePassword" />
            <asp:Label ID="ConfirmNewPasswordLabel" runat="server" AssociatedControlID="ConfirmNewPassword" Text="Új jelszó még egyszer" />
            <asp:TextBox ID="ConfirmNewPassword" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="ConfirmNewPasswordRequired" runat="server" ControlToValidate="ConfirmNewPassword" Display="Dynamic" ErrorMessage="Kötelező!" ValidationGroup="ChangePassword" />
            <asp:CompareValidator ID="NewPasswordCompare" runat="server" ControlToValidate="ConfirmNewPassword" ControlToCompare="NewPassword" Display="Dynamic" ErrorMessage="A két jelszó nem egyezik!" ValidationGroup="ChangePassword" />
            <asp:Literal ID="FailureText" runat="server" EnableViewState="false" />
            <asp:ImageButton ID="ImageButtonMaster_EditButtonFelh" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" ValidationGroup="ChangePassword" />
            <asp:Label ID="LblMaster_EditButtonFelh" runat="server" Text="Mentés" />
            <ajaxToolkit:ConfirmButtonExtender ID="Master_EditButton_ConfirmButtonExtenderFelh" runat="server" TargetControlID="ImageButtonMaster_EditButtonFelh" />
            <asp:ImageButton ID="ImageButtonMaster_CancelButtonFelh" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" OnClick="ChangePasswordCancel" CausesValidation="false" />
            <asp:Label ID="LblMaster_CancelButtonFelh" runat="server" Text="Mégsem" />
            <asp:Literal ID="LitResult" runat="server" />
        </asp:Panel>
        <asp:Panel ID="PanelMaster_EditButtonFelh" runat="server" CssClass="modalPopup" Style="display: none">
            <asp:Label ID="LabelMaster_EditButtonFelh" runat="server" Text="Biztosan módosítja a jelszavát?" />
            <asp:ImageButton ID="ImageButtonMaster_EditButtonYESFelh" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="ChangePasswordPushButton_Click" ValidationGroup="ChangePassword" />
            <asp:ImageButton ID="ImageButtonMaster_EditButtonNOFelh" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMaster_EditButtonFelh" runat="server" TargetControlID="ImageButtonMaster_EditButtonFelh" PopupControlID="PanelMaster_EditButtonFelh" CancelControlID="ImageButtonMaster_EditButtonNOFelh" BackgroundCssClass="modalBackground" />
        <asp:Button ID="popupButton" runat="server" Style="display: none" CausesValidation="false" />
        <asp:Panel ID="popupPanel" runat="server" CssClass="modalPopup" Style="display: none">
            <asp:Label ID="uzenet" runat="server" />
            <asp:ImageButton ID="OKButton" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" CausesValidation="false" />
            <asp:Label ID="Label9" runat="server" Text="Rendben" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="popupMentes" runat="server" TargetControlID="popupButton" PopupControlID="popupPanel" BackgroundCssClass="modalBackground" />
    </form>
</body>
</html>
