<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.KerelemAlapAdatok" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDown" Src="~/pages/UserControls/InputDropDown.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDownSimple" Src="~/pages/UserControls/InputDropDownSimple.ascx" %>
<%@ Register TagPrefix="my" TagName="InputPairsButton" Src="~/pages/UserControls/InputPairsButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputTextSimple" Src="~/pages/UserControls/InputTextSimple.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<asp:Panel ID="APanel" runat="server" />
<asp:Button ID="masolk" runat="server" />
<my:MessageControl ID="MessageControlKerelem" runat="server" />
<my:InputDate ID="InputDateDatum" runat="server" />
<my:InputTextSimple ID="InputTextSimpleIktatoSzam" runat="server" />
<my:InputDropDown ID="InputDropDownSimpleUgyintezoID" runat="server" />
<my:BrowseButton ID="BrowseButtonUgyintezo" runat="server" />
<my:BreakLine ID="Breakline1" runat="server" />
<my:InputPairsButton ID="InputPairsButtonKerelmezoID" runat="server" />
<my:InputPairsButton ID="InputPairsButtonJogiSzemelyID" runat="server" />
<asp:UpdatePanel ID="UpdatePanelEljarasAllapot" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="AllapotPanel" runat="server" />
<my:InputDropDownSimple ID="InputDropDownSimpleEljarasAllapot" runat="server" />
<my:InputDropDownSimple ID="InputDropDownSimpleMeginditva" runat="server" />
<my:InputDropDownSimple ID="InputDropDownEljarasiCselekmeny" runat="server" />
<asp:Literal ID="LiteralNewRow" runat="server" />
<asp:Panel ID="PanelElutKerelem" runat="server" />
<my:InputTextSimple ID="InputTextElutIktatoSzam" runat="server" />
<my:InputDate ID="InputDateElutasitasDatum" runat="server" />
<my:InputDate ID="InputDateElutJogero" runat="server" />
<my:InputTextSimple ID="InputTextSimpleElbirAzon" runat="server" />
<asp:Literal ID="LiteralEndRow" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBAllapot" runat="server" />
