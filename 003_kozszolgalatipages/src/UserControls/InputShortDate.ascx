<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputShortDate" %>
<asp:Label ID="LabelDatum" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldDatum" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDatum" runat="server" TargetControlID="RequiredFieldDatum" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEloirasDatum" runat="server" TargetControlID="TextBoxDBDatum" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderEloirasDatum" runat="server" TargetControlID="TextBoxDBDatum" />
