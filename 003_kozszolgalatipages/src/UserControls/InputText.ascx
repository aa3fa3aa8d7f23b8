<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputText" %>
<asp:Panel ID="PanelText" runat="server">
    <asp:Label ID="LBText" runat="server" />
    <BelneDex:TextBoxDB ID="TBText" runat="server" />
    <asp:Label ID="LabelUnit" runat="server" />
</asp:Panel>
<asp:RequiredFieldValidator ID="ValText" runat="server" ControlToValidate="TBText" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCText" runat="server" TargetControlID="ValText" />
<ajaxToolkit:FilteredTextBoxExtender ID="FENumText" runat="server" TargetControlID="TBText" FilterType="Custom, Numbers" ValidChars=". -" />
<asp:RangeValidator ID="RVNumText" runat="server" ControlToValidate="TBText" Display="None" Type="Double" MinimumValue="0" MaximumValue="999999999" />
<ajaxToolkit:ValidatorCalloutExtender ID="VCRange" runat="server" TargetControlID="RVNumText" />
