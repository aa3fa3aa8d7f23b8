<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.DatumValasztoControl" %>
<asp:UpdatePanel ID="upanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<div id="DivHosszuLabel" runat="server"></div>
<asp:Label ID="DatumHosszuLabel" runat="server" />
<asp:Label ID="DatumFromLabel" runat="server" />
<asp:Label ID="LabelSeparate" runat="server" />
<asp:Label ID="DatumToLabel" runat="server" />
<asp:TextBox ID="DatumFromTextBox" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="DatumFromFilteredTextBoxExtender" runat="server" TargetControlID="DatumFromTextBox" FilterType="Custom, Numbers" ValidChars=". -" />
<ajaxToolkit:CalendarExtender ID="DatumFromCalendarExtender" runat="server" TargetControlID="DatumFromTextBox" />
<asp:Label ID="LabelSeparateDateFrom" runat="server" />
<asp:Label ID="kotojel" runat="server" />
<asp:Label ID="LabelSeparateDateTo" runat="server" />
<asp:TextBox ID="DatumToTextBox" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="DatumToFilteredTextBoxExtender" runat="server" TargetControlID="DatumToTextBox" FilterType="Custom, Numbers" ValidChars=". -" />
<ajaxToolkit:CalendarExtender ID="DatumToCalendarExtender" runat="server" TargetControlID="DatumToTextBox" />
<asp:Image ID="image" runat="server" />
<asp:Panel ID="panel" runat="server" />
<asp:RadioButtonList ID="rbl" runat="server" />
<ajaxToolkit:PopupControlExtender ID="popup" runat="server" TargetControlID="popupTarget" PopupControlID="panel" />
<asp:Button ID="popupTarget" runat="server" Style="display: none" />
