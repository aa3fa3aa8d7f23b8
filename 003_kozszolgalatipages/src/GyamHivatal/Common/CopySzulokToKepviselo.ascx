<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.CopySzulokToKepviselo" %>
<asp:Panel ID="PanelKepvEQUSzulo" runat="server">
    <uc:ImageLinkButton ID="ILBKepvEQUSzulo" runat="server" />
</asp:Panel>
