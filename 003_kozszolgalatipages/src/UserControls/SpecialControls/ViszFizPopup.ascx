<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.ViszFizPopup" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<asp:ImageButton ID="ImageButtonPost2" runat="server" />
<asp:Panel ID="PanelPayBack" runat="server" />
<asp:Label ID="LabelKepviseltCaption" runat="server" />
<asp:Label ID="LabelOsszeg" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxOsszeg" runat="server" TargetControlID="TextBoxPayBack" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxPayBack" runat="server" />
<asp:Label ID="LabelHatarozatSzam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" />
<my:InputDate ID="InputDateHatarozatKelte" runat="server" />
<my:InputDate ID="InputDateHatarozatJogeros" runat="server" />
<asp:Label ID="LabelMegjegyzes" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxmegjegyzes" runat="server" />
<asp:ImageButton ID="ImageButtonPayBack_YES" runat="server" OnClick="PayBackYes_Click" />
<asp:ImageButton ID="ImageButtonPayBack_NO" runat="server" OnClick="PayBackNo_Click" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderPayBack" runat="server" TargetControlID="ModalPopupExtenderPayBackTarget" PopupControlID="PanelPayBack" />
<asp:Button ID="ModalPopupExtenderPayBackTarget" runat="server" Style="display: none" />
