<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.PtellInfo" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<%@ Register TagPrefix="my" TagName="InputTextSimple" Src="~/pages/UserControls/InputTextSimple.ascx" %>
<asp:ImageButton ID="ImageButtonPtellInfo" runat="server" />
<asp:Panel ID="PanelPtellInfo" runat="server" />
<asp:Label ID="LabelPtellInfoCaption" runat="server" />
<asp:ImageButton ID="ImageButtonRefresh" runat="server" />
<asp:ImageButton ID="ImageButtonPtellInfoClose" runat="server" />
<my:InputDate ID="InputDatePtellInfo" runat="server" />
<asp:Label ID="LabelPtellInfo" runat="server" />
<asp:DropDownList ID="DropDownListPtellInfo" runat="server" />
<my:InputTextSimple ID="InputTextSimpleJogcim" runat="server" />
<my:InputTextSimple ID="InputTextSimpleEllazon" runat="server" />
<asp:GridView ID="GridViewPtellInfo" runat="server" AutoGenerateColumns="false" />
<asp:SqlDataSource ID="dsPtellInfo" runat="server" ConnectionString="<%$ ConnS: %>" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderPtellInfo" runat="server" TargetControlID="ModalPopupExtenderPtellInfoTarget" PopupControlID="PanelPtellInfo" />
<asp:Button ID="ModalPopupExtenderPtellInfoTarget" runat="server" Style="display: none" />
