<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.BreakLine" %>
<asp:Literal ID="LiteralBasic" runat="server" />
