<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.BrowseButton" %>
<asp:ImageButton ID="ImageButtonDelete" runat="server" />
<asp:ImageButton ID="ImageButtonBrowse" runat="server" />
