<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl" %>
<asp:Panel ID="PanelBTN" runat="server">
    <asp:TextBox ID="TextBoxA" runat="server" Style="display: none" />
    <asp:TextBox ID="TextBoxB" runat="server" Style="display: none" />
    <asp:CompareValidator ID="CompareValidatorMessage" runat="server" ControlToValidate="TextBoxB" ControlToCompare="TextBoxA" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderMessage" runat="server" TargetControlID="CompareValidatorMessage" />
</asp:Panel>
