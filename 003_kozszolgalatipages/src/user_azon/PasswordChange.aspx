<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.user_azon.PasswordChange" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <asp:Label ID="LabelCaption" runat="server" Text="Caption" />
    <asp:Literal ID="LiteralBegin" runat="server" />
    <asp:Label ID="LabelSubCaption" runat="server" Text="Sub Caption" />
    <asp:Literal ID="LiteralEnd" runat="server" />
    <asp:Panel ID="Paneldatabase" runat="server">
        <uc:ChangeDatabase ID="Databases" runat="server" />
        <asp:LoginView ID="LoginView2" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelChangePassword" runat="server">
        <asp:Label ID="NewPasswordLabel" runat="server" />
        <asp:TextBox ID="NewPassword" runat="server" />
        <asp:RequiredFieldValidator ID="NewPasswordRequired" runat="server" ControlToValidate="NewPasswordRequired" Display="None" />
        <asp:Label ID="ConfirmNewPasswordLabel" runat="server" />
        <asp:TextBox ID="ConfirmNewPassword" runat="server" />
        <asp:RequiredFieldValidator ID="ConfirmNewPasswordRequired" runat="server" ControlToValidate="ConfirmNewPasswordRequired" Display="None" />
        <asp:CompareValidator ID="NewPasswordCompare" runat="server" ControlToValidate="NewPasswordCompare" Display="None" />
        <asp:Literal ID="FailureText" runat="server" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonFelh" runat="server" CausesValidation="false" />
        <asp:Label ID="LblMaster_EditButtonFelh" runat="server" />
        <ajaxToolkit:ConfirmButtonExtender ID="Master_EditButton_ConfirmButtonExtenderFelh" runat="server" TargetControlID="??" />
    </asp:Panel>
    <asp:Panel ID="PanelMaster_EditButtonFelh" runat="server">
        <asp:Label ID="LabelMaster_EditButtonFelh" runat="server" Text="Master Edit Button Felh" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonYESFelh" runat="server" CausesValidation="false" />
        <asp:ImageButton ID="ImageButtonMaster_EditButtonNOFelh" runat="server" CausesValidation="false" />
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMaster_EditButtonFelh" runat="server" TargetControlID="??" PopupControlID="??" />
        <asp:ImageButton ID="ImageButtonMaster_CancelButtonFelh" runat="server" CausesValidation="false" />
        <asp:Label ID="LblMaster_CancelButtonFelh" runat="server" />
        <asp:Literal ID="LitResult" runat="server" />
        <ajaxToolkit:ModalPopupExtender ID="popupMentes" runat="server" TargetControlID="??" PopupControlID="??" />
        <asp:Button ID="popupButton" runat="server" />
    </asp:Panel>
    <asp:Panel ID="popupPanel" runat="server">
        <asp:Label ID="uzenet" runat="server" />
        <asp:ImageButton ID="OKButton" runat="server" CausesValidation="false" />
        <asp:Label ID="Label9" runat="server" />
    </asp:Panel>
    </form>
</body>
</html>
