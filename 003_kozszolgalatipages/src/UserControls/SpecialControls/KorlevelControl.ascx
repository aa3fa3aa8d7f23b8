<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.KorlevelControl" %>
<%@ Register TagPrefix="my" TagName="InputDropDownSimple" Src="~/pages/UserControls/InputDropDownSimple.ascx" %>
<asp:UpdatePanel ID="MyUpdatePanel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<my:InputDropDownSimple ID="DDLUgytipus" runat="server" />
<asp:ImageButton ID="IBMent" runat="server" />
<asp:Label ID="LBMentve" runat="server" />
