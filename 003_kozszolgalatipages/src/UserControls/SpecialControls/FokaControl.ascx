<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.FokaControl" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<%@ Register TagPrefix="my" TagName="ImageLinkButton" Src="~/pages/WinIKSZ_Szoc/UserControls/ImageLinkButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputTextSimple" Src="~/pages/UserControls/InputTextSimple.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<my:BreakLine ID="BR1" runat="server" />
<table><tr id="FokaTR" runat="server"><td></td></tr></table>
<asp:Label ID="LabelFoka" runat="server" />
<BelneDex:GraphicalCheckBox ID="CheckDebug" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<div id="DivPassziv" runat="server"></div>
<asp:Label ID="LabelPassziv" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsPassziv" runat="server" />
<my:BrowseButton ID="BrowseButtonPassziv" runat="server" />
<div id="DivTam" runat="server"></div>
<BelneDex:GraphicalCheckBox ID="CheckFokaPost" runat="server" />
<asp:DropDownList ID="ListDontesTip" runat="server" />
<BelneDex:GraphicalCheckBox ID="CBKerHatBizt" runat="server" />
<BelneDex:GraphicalCheckBox ID="CBNemIlletekes" runat="server" />
<BelneDex:GraphicalCheckBox ID="CheckFokaDel" runat="server" />
<div id="DivFokaAllapot1" runat="server"></div>
<my:ImageLinkButton ID="FokaAllapotLeker" runat="server" />
<div id="DivFokaAllapot3" runat="server"></div>
<BelneDex:GraphicalCheckBox ID="CheckUgyfelPosted" runat="server" />
<BelneDex:GraphicalCheckBox ID="CheckKerelemPosted" runat="server" />
<BelneDex:GraphicalCheckBox ID="CheckTamogatasPosted" runat="server" />
<div id="DivFokaAllapot2" runat="server"></div>
<BelneDex:GraphicalCheckBox ID="CheckSzunetPosted" runat="server" />
<BelneDex:GraphicalCheckBox ID="CheckFVPosted" runat="server" />
<BelneDex:GraphicalCheckBox ID="CheckMegszuntPosted" runat="server" />
<div id="DivFokaAllapot4" runat="server"></div>
<asp:TextBox ID="TBCurrent" runat="server" />
<asp:TextBox ID="TBLastSuccessMethod" runat="server" />
<asp:TextBox ID="TBLastSuccessTime" runat="server" />
<div id="DivFokaAdatok" runat="server"></div>
<my:InputTextSimple ID="FOKADTKerelemIKTSZ" runat="server" />
<my:InputTextSimple ID="FOKADTFelvetelHSZ" runat="server" />
<my:InputTextSimple ID="FOKADTSzunetHSZ" runat="server" />
<asp:Label ID="FokaHiba" runat="server" />
<my:Popup ID="PopupPassziv" runat="server" />
