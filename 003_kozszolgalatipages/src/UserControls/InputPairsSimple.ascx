<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputPairsSimple" %>
<div id="div" runat="server">
    <asp:Label ID="LabelCaption" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsValue" runat="server" />
</div>
