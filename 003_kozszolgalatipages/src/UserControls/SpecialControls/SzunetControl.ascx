<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.SzunetControl" %>
<%@ Register TagPrefix="my" TagName="BrowseButton" Src="~/pages/UserControls/BrowseButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<%@ Register TagPrefix="my" TagName="InputText" Src="~/pages/UserControls/InputText.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<asp:UpdatePanel ID="UPFelfuggOka" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="TempControlokSzunet" runat="server" />
<asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" />
<asp:Label ID="LabelCaptionFelfuggesztes" runat="server" />
<my:InputDate ID="InputDateKezdete" runat="server" />
<asp:Label ID="LabelHatTipusKezdete" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListHatTipusKezdete" runat="server" />
<asp:Label ID="LabelHatarozatSzamKezdete" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzamKezdete" runat="server" />
<my:InputDate ID="InputDateHatarozatKelteKezdete" runat="server" />
<my:InputDate ID="InputDateHatarozatJogerosKezdete" runat="server" />
<asp:Label ID="LabelSzunetOkaID2" runat="server" />
<asp:RequiredFieldValidator ID="RVSzunetOkaID" runat="server" ControlToValidate="DropDownListDBSzunetOkaID" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="VESzunetOkaID" runat="server" TargetControlID="RVSzunetOkaID" />
<BelneDex:DropDownListDB ID="DropDownListDBSzunetOkaID" runat="server" />
<my:BrowseButton ID="BrowseButtonSzunetOkaID" runat="server" />
<my:InputText ID="InputTextSzunetOka" runat="server" />
<asp:Label ID="LabelElrendelesTip" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListDBElrendelesTip" runat="server" />
<my:MessageControl ID="MessageControlElrendelesTip" runat="server" />
<asp:Panel ID="PanelElrendelesTip" runat="server" />
<asp:Label ID="LabelTovabbHatTipus" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListDBTovabbHatTipus" runat="server" />
<asp:Label ID="LabelTovabbHatSzam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBTovabbHatSzam" runat="server" />
<my:InputDate ID="InputDateTovabbDatum" runat="server" />
<my:InputDate ID="InputDateTovabbJogero" runat="server" />
<asp:Label ID="LabelVege" runat="server" />
<my:InputDate ID="InputDateVege" runat="server" />
<asp:Label ID="LabelHatTipusVege" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListHatTipusVege" runat="server" />
<asp:Label ID="LabelHatarozatSzamVege" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzamVege" runat="server" />
<my:InputDate ID="InputDateHatarozatKelteVege" runat="server" />
<my:InputDate ID="InputDateHatarozatJogerosVege" runat="server" />
<asp:Label ID="LabelKezdeteCopy" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKezdeteCopy" runat="server" />
<asp:Label ID="LabelVegeCopy" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBVegeCopy" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSubReady" runat="server" />
<asp:Label ID="LabelSzunetVisszaOsszeg" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="TextBoxDBSzunetVisszaOsszeg" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBSzunetVisszaOsszeg" runat="server" />
<my:MessageControl ID="MessageControlVisszaOsszeg" runat="server" />
<asp:Label ID="LabelVisszaHatTipus" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListDBVisszaHatTipus" runat="server" />
<asp:Label ID="LabelVisszaHatSzam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBVisszaHatSzam" runat="server" />
<my:InputDate ID="InputDateVisszaDatum" runat="server" />
<my:InputDate ID="InputDateVisszaJogero" runat="server" />
<my:InputText ID="InputTextElbirAzon" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSzunetID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSzunetKezdete" runat="server" />
<my:Popup ID="PopupSzunetOkaID" runat="server" />
