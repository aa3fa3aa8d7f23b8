<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.FokaInfo" %>
<asp:ImageButton ID="IBSemmi" runat="server" />
<asp:Panel ID="PFokaInfo" runat="server" />
<asp:ImageButton ID="IBClose" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="Panel1" runat="server" />
<asp:TextBox ID="TBInfoNeve" runat="server" />
<asp:TextBox ID="TBInfoSzul" runat="server" />
<asp:ImageButton ID="RefreshInfo" runat="server" />
<asp:Label ID="LastRefresh" runat="server" />
<asp:GridView ID="GridViewFokaInfo" runat="server" AutoGenerateColumns="false" />
<asp:Panel ID="Panel2" runat="server" />
<asp:GridView ID="GridViewFokaKesz" runat="server" AutoGenerateColumns="false" />
<ajaxToolkit:ModalPopupExtender ID="MPFOKAInfo" runat="server" TargetControlID="MPFOKAInfoTarget" PopupControlID="Panel2" />
<asp:Button ID="MPFOKAInfoTarget" runat="server" Style="display: none" />
