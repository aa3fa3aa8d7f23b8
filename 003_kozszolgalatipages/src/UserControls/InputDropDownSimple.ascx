<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.InputDropDownSimple" %>
<div id="DivID" runat="server">
    <asp:Label ID="LBText" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListValue" runat="server" />
</div>
