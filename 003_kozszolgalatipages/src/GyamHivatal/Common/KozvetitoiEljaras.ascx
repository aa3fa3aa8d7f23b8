<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.KozvetitoiEljaras" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDown" Src="~/pages/UserControls/InputDropDown.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<asp:UpdatePanel ID="UpdatePanelKozvetitoiEljaras" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="PanelKozvetitoiEljaras" runat="server" />
<asp:CheckBox ID="CheckBoxKozvEljaras" runat="server" />
<ajaxToolkit:ToggleButtonExtender ID="ToggleButtonExtenderKozvEljaras" runat="server" TargetControlID="CheckBoxKozvEljaras" />
<asp:Panel ID="PanelKozvetitoiEljarasSub" runat="server" />
<my:InputDropDown ID="InputDropDownKozvEElrendeles" runat="server" />
<my:InputDropDown ID="InputDropDownKozvETipus" runat="server" />
<asp:Panel ID="PanelKozvetitoiEljarasKltsg" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozvEKoltsegMentesitett" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozvEDijKotEredmenytelen" runat="server" />
<asp:UpdatePanel ID="upKozvetitok" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="PanelKozvetitok" runat="server" />
<my:InputDropDown ID="InputDropDownKozvEKozvetitok" runat="server" />
<asp:Label ID="LabelKozvEKozvID" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsKozvEKozvID" runat="server" />
<my:BrowseButton ID="BrowseButtonUgyfelIDBrowse" runat="server" />
<my:Popup ID="PopupUgyfel" runat="server" />
