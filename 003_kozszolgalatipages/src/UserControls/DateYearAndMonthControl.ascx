<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.DateYearAndMonthControl" %>
<asp:Label ID="LabelEv" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" TargetControlID="TextBoxYear" FilterType="Custom, Numbers" ValidChars=". -" />
<asp:RangeValidator ID="RangeValidatorYear" runat="server" ControlToValidate="TextBoxYear" Display="None" Type="Double" MinimumValue="0" MaximumValue="999999999" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorYear" runat="server" ControlToValidate="TextBoxYear" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderYear" runat="server" TargetControlID="RangeValidatorYear" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderYear1" runat="server" TargetControlID="RequiredFieldValidatorYear" />
<asp:TextBox ID="TextBoxYear" runat="server" />
<asp:Label ID="LabelMonth" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMonth" runat="server" TargetControlID="TextBoxMonth" FilterType="Custom, Numbers" ValidChars=". -" />
<asp:RangeValidator ID="RangeValidatorMonth" runat="server" ControlToValidate="TextBoxMonth" Display="None" Type="Double" MinimumValue="0" MaximumValue="999999999" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderMonth" runat="server" TargetControlID="RangeValidatorMonth" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorMonth" runat="server" ControlToValidate="TextBoxMonth" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderMonth1" runat="server" TargetControlID="RequiredFieldValidatorMonth" />
<asp:TextBox ID="TextBoxMonth" runat="server" />
