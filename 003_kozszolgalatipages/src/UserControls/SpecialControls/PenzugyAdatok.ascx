<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.PenzugyAdatok" %>
<asp:Panel ID="PanelPenzugyiOsszegek" runat="server" />
<asp:Label ID="lblUgyfelAdatok" runat="server" />
<asp:ImageButton ID="ImgBtnPugyOsszegekBezar" runat="server" OnClick="ImgBtnPugyOsszegekBezar_Click" />
<asp:GridView ID="GridViewPugyOsszegek" runat="server" AutoGenerateColumns="false" />
<asp:SqlDataSource ID="dsPugyAdatok" runat="server" ConnectionString="<%$ ConnS: %>" />
<ajaxToolkit:AlwaysVisibleControlExtender ID="PanelPenzugyiOsszegek_AlwaysVisibleControlExtender" runat="server" TargetControlID="PanelPenzugyiOsszegek" />
