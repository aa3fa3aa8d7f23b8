<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.DialogYesNo" %>
    <div id="div0" runat="server"></div>
    <div id="div1" runat="server"></div>
    <asp:Label ID="LB" runat="server" />
    <asp:Button ID="BYes" runat="server" />
    <asp:Button ID="BNo" runat="server" />
