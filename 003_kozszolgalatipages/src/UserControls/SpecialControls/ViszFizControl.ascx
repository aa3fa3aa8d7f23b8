<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.ViszFizControl" %>
<asp:Panel ID="PanelAdatok" runat="server" />
<asp:Label ID="LabelUgyfel" runat="server" />
<asp:GridView ID="GridViewUgyfel" runat="server" AutoGenerateColumns="false" />
<asp:Label ID="LabelCaptionKotelezett" runat="server" />
<asp:GridView ID="GridViewKotlezett" runat="server" AutoGenerateColumns="false" />
