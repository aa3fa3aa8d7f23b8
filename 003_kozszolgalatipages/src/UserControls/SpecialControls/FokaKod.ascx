<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.FokaKod" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<div id="DivFokaKod" runat="server"></div>
<asp:Label ID="LabelFokaKod" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsFokaKod" runat="server" />
<my:BrowseButton ID="BrowseButtonFokaKod" runat="server" />
<my:Popup ID="PopupIrszam" runat="server" />
