<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.Progress" %>
<asp:Timer ID="Timer1" runat="server" />
<asp:Label ID="Label2" runat="server" />
