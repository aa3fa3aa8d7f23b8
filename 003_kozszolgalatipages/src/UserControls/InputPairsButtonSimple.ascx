<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputPairsButtonSimple" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<div id="div" runat="server">
    <asp:Label ID="LabelCaption" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsValue" runat="server" />
    <my:BrowseButton ID="BrowseButtonBasic" runat="server" />
</div>
