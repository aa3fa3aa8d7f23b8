<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.DatumIdoValasztoControl" %>
<asp:UpdatePanel ID="upanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Label ID="DatumFromLabel" runat="server" />
<asp:TextBox ID="DatumFromTextBox" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="DatumFromFilteredTextBoxExtender" runat="server" TargetControlID="DatumFromTextBox" FilterType="Custom, Numbers" ValidChars=". -" />
<ajaxToolkit:CalendarExtender ID="DatumFromCalendarExtender" runat="server" TargetControlID="DatumFromTextBox" />
<asp:Label ID="DatumIdoFromLabel" runat="server" />
<asp:TextBox ID="DatumIdoFromTextBox" runat="server" />
<asp:Panel ID="DatumIdoFromPanel" runat="server" />
<asp:TextBox ID="DatumIdoFromTextBoxHH" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender1" runat="server" TargetControlID="DatumIdoFromTextBoxHH" />
<asp:TextBox ID="DatumIdoFromTextBoxMM" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender2" runat="server" TargetControlID="DatumIdoFromTextBoxMM" />
<asp:TextBox ID="DatumIdoFromTextBoxSS" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender3" runat="server" TargetControlID="DatumIdoFromTextBoxSS" />
<asp:ImageButton ID="DatumIdoFromImageButton" runat="server" OnClick="DatumIdoFromImageButton_Click" />
<ajaxToolkit:PopupControlExtender ID="DatumIdoFromPopupControlExtender" runat="server" TargetControlID="DatumIdoFromPopupControlExtenderTarget" PopupControlID="DatumIdoFromPanel" />
<asp:Label ID="kotojel" runat="server" />
<asp:Label ID="DatumToLabel" runat="server" />
<asp:TextBox ID="DatumToTextBox" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="DatumToFilteredTextBoxExtender" runat="server" TargetControlID="DatumToTextBox" FilterType="Custom, Numbers" ValidChars=". -" />
<ajaxToolkit:CalendarExtender ID="DatumToCalendarExtender" runat="server" TargetControlID="DatumToTextBox" />
<asp:Label ID="DatumIdoToLabel" runat="server" />
<asp:TextBox ID="DatumIdoToTextBox" runat="server" />
<asp:Panel ID="DatumIdoToPanel" runat="server" />
<asp:TextBox ID="DatumIdoToTextBoxHH" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender4" runat="server" TargetControlID="DatumIdoToTextBoxHH" />
<asp:TextBox ID="DatumIdoToTextBoxMM" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender5" runat="server" TargetControlID="DatumIdoToTextBoxMM" />
<asp:TextBox ID="DatumIdoToTextBoxSS" runat="server" />
<ajaxToolkit:NumericUpDownExtender ID="NumericUpDownExtender6" runat="server" TargetControlID="DatumIdoToTextBoxSS" />
<asp:ImageButton ID="DatumIdoToImageButton" runat="server" OnClick="DatumIdoToImageButton_Click" />
<ajaxToolkit:PopupControlExtender ID="DatumIdoToPopupControlExtender" runat="server" TargetControlID="DatumIdoToPopupControlExtenderTarget" PopupControlID="DatumIdoToPanel" />
<asp:Image ID="image" runat="server" />
<asp:Panel ID="panel" runat="server" />
<asp:RadioButtonList ID="rbl" runat="server" />
<ajaxToolkit:PopupControlExtender ID="popup" runat="server" TargetControlID="popupTarget" PopupControlID="panel" />
<asp:Button ID="DatumIdoFromPopupControlExtenderTarget" runat="server" Style="display: none" />
<asp:Button ID="DatumIdoToPopupControlExtenderTarget" runat="server" Style="display: none" />
<asp:Button ID="popupTarget" runat="server" Style="display: none" />
