<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.ProgressBarVerySimple" %>
<asp:Timer ID="Timer1" runat="server" />
<asp:Literal ID="Lit" runat="server" />
