<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputDate" %>
<div id="Adatok" runat="server"></div>
<asp:Label ID="LabelDatum" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldDatum" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDatum" runat="server" TargetControlID="RequiredFieldDatum" />
<asp:CompareValidator ID="CompareValidatorDatum" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" Operator="DataTypeCheck" Type="Date" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDatum2" runat="server" TargetControlID="CompareValidatorDatum" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderDatum" runat="server" TargetControlID="TextBoxDBDatum" />
<BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" />
