<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.LevonasControl" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="BrowseControl" Src="~/pages/WinIKSZ_Szoc/UserControls/BrowseControl.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDown" Src="~/pages/UserControls/InputDropDown.ascx" %>
<%@ Register TagPrefix="my" TagName="InputText" Src="~/pages/UserControls/InputText.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<asp:Panel ID="TempControlokPugyLevonas" runat="server" />
<my:InputDropDown ID="InputDropDownLevonasJogcimID" runat="server" />
<my:MessageControl ID="MessageControlLevonasJogcim" runat="server" />
<asp:Label ID="LabelSzazalek" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzazalek" runat="server" TargetControlID="TextBoxDBSzazalek" FilterType="Custom, Numbers" ValidChars=". -" />
<asp:RangeValidator ID="RangeValidatorSzazalek" runat="server" ControlToValidate="TextBoxDBSzazalek" Display="None" Type="Double" MinimumValue="0" MaximumValue="999999999" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSzazalek" runat="server" TargetControlID="RangeValidatorSzazalek" />
<BelneDex:TextBoxDB ID="TextBoxDBSzazalek" runat="server" />
<asp:Label ID="LabelOsszeg" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="TextBoxDBOsszeg" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBOsszeg" runat="server" />
<my:MessageControl ID="MessageControlLevMertek" runat="server" />
<asp:Label ID="LabelLevonasKezdete" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorLevonasKezdete" runat="server" ControlToValidate="TextBoxDBLevonasKezdete" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderLevonasKezdete" runat="server" TargetControlID="RequiredFieldValidatorLevonasKezdete" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLevonasKezdete" runat="server" TargetControlID="TextBoxDBLevonasKezdete" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBLevonasKezdete" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderLevonasKezdete" runat="server" TargetControlID="TextBoxDBLevonasKezdete" />
<asp:Label ID="LabelLevonasVege" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLevonasVege" runat="server" TargetControlID="TextBoxDBLevonasVege" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBLevonasVege" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderLevonasVege" runat="server" TargetControlID="TextBoxDBLevonasVege" />
<my:MessageControl ID="MessageControlLevonasVege" runat="server" />
<my:InputDropDown ID="InputDropDownUtalasTipusID" runat="server" />
<asp:Label ID="LabelCelJogiSzemelyID" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsCelJogiSzemelyID" runat="server" />
<my:BrowseControl ID="BrowseControlCelJogiSzemelyIDBrowse" runat="server" />
<asp:Label ID="LabelCelUgyfelID" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsCelUgyfelID" runat="server" />
<my:MessageControl ID="MessageControlCelSzemely" runat="server" />
<my:BrowseControl ID="BrowseControlCelUgyfelIDBrowse" runat="server" />
<asp:Label ID="LabelLev_SzulIdo" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsLev_Szulido" runat="server" />
<my:InputDropDown ID="InputDropDownMegallTamFormaID" runat="server" />
<my:InputText ID="InputKovHatSzama" runat="server" />
<my:InputText ID="InputTextFogyasztoiSzam" runat="server" />
<my:BreakLine ID="BRLevonasControl1" runat="server" />
<asp:Label ID="LabelLkezd" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLKezd" runat="server" TargetControlID="TextBoxInPairsLev_Szulido" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBLkezd" runat="server" />
<asp:Label ID="LabelLveg" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLveg" runat="server" TargetControlID="TextBoxDBLveg" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBLveg" runat="server" />
<my:InputText ID="InputTextFizetoKod" runat="server" />
<my:InputText ID="InputTextAzonosito3" runat="server" />
<my:InputText ID="InputTextAzonosito4" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBLevonasID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBL_FelvetelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKifizetes" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxLevonasUtalasa" runat="server" />
