<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputPairs" %>
<div id="div" runat="server">
    <asp:Label ID="LabelCaption" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsValue" runat="server" />
</div>
<asp:RequiredFieldValidator ID="RequiredFieldValidatorBasic" runat="server" ControlToValidate="TextBoxInPairsValue" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderBasic" runat="server" TargetControlID="RequiredFieldValidatorBasic" />
