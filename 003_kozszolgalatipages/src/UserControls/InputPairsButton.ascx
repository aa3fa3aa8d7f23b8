<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputPairsButton" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<div id="div" runat="server">
    <asp:Label ID="LabelCaption" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsValue" runat="server" />
    <my:BrowseButton ID="BrowseButtonBasic" runat="server" />
</div>
<asp:RequiredFieldValidator ID="RequiredFieldValidatorBasic" runat="server" ControlToValidate="TextBoxInPairsValue" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderBasic" runat="server" TargetControlID="RequiredFieldValidatorBasic" />
