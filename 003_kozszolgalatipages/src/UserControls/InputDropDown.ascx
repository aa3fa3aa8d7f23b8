<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputDropDown" %>
<asp:Label ID="LabelCaption" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListValue" runat="server" />
<asp:RequiredFieldValidator ID="Val" runat="server" ControlToValidate="DropDownListValue" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="VEVal" runat="server" TargetControlID="Val" />
