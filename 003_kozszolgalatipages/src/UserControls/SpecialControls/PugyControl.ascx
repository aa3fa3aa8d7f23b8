<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.PugyControl" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<%@ Register TagPrefix="my" TagName="InputText" Src="~/pages/UserControls/InputText.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<asp:Panel ID="TempControlokPenzugy" runat="server" />
<asp:Label ID="LabelEsedekesDatum" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEsedekesDatum" runat="server" TargetControlID="TextBoxDBEsedekesDatum" FilterType="Custom, Numbers" ValidChars=". -" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorEsedekesDatum" runat="server" ControlToValidate="TextBoxDBEsedekesDatum" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEsedekesDatum" runat="server" TargetControlID="RequiredFieldValidatorEsedekesDatum" />
<BelneDex:TextBoxDB ID="TextBoxDBEsedekesDatum" runat="server" />
<ajaxToolkit:CalendarExtender ID="CalendarExtenderEsedekesDatum" runat="server" TargetControlID="TextBoxDBEsedekesDatum" />
<my:MessageControl ID="MessageControlEsedekesDatum" runat="server" />
<asp:Label ID="LabelUtalasOsszeg" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorUtalasOsszeg" runat="server" ControlToValidate="TextBoxDBUtalasOsszeg" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUtalasOsszeg" runat="server" TargetControlID="RequiredFieldValidatorUtalasOsszeg" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUtalasOsszeg" runat="server" TargetControlID="TextBoxDBUtalasOsszeg" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxDBUtalasOsszeg" runat="server" />
<my:MessageControl ID="MessageControlUtalasOsszeg" runat="server" />
<asp:ImageButton ID="ImageButtonOsszegSzamol" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBUtalasPenznemID" runat="server" />
<asp:Label ID="Labelteljesites" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBteljesites" runat="server" />
<asp:Label ID="LabelTranzakcioKod" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBTranzakcioKod" runat="server" />
<asp:Label ID="Labellucim" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDB_lucim" runat="server" />
<asp:Label ID="LabelCimzettSzamlaSzam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDB_CimzettSzamlaSzam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSzla1" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSzla2" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSzla3" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBPugyID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBP_FelvetelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCimzettUgyfelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCimzettJogiSzemelyID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBPugyUtalasTipusID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKozlemeny1" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKozlemeny2" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKozlemeny3" runat="server" />
<asp:Label ID="LabelUtalasDatum" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBUtalasDatum" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyediOsszeg" runat="server" />
<asp:Image ID="ImagePlus" runat="server" />
<asp:Image ID="ImageSik" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBPlus" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFizetve" runat="server" />
<asp:Image ID="ImageKep" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKep" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCimzettTelepulesID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCimzettUtcaID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCimzettHazszam" runat="server" />
<asp:ImageButton ID="ImageButtonPost2" runat="server" />
<asp:Panel ID="PanelPayBack" runat="server" />
<asp:Label ID="LabelKepviseltCaption" runat="server" />
<asp:Label ID="LabelOsszeg" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorOsszeg" runat="server" ControlToValidate="TextBoxDBUtalasOsszeg" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderOsszeg" runat="server" TargetControlID="RequiredFieldValidatorUtalasOsszeg" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxOsszeg" runat="server" TargetControlID="TextBoxDBCimzettHazszam" FilterType="Custom, Numbers" ValidChars=". -" />
<BelneDex:TextBoxDB ID="TextBoxPayBack" runat="server" />
<asp:Label ID="LabelHatarozatSzam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" />
<my:InputDate ID="InputDateHatarozatKelte" runat="server" />
<my:InputDate ID="InputDateHatarozatJogeros" runat="server" />
<asp:Label ID="LabelMegjegyzes" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxmegjegyzes" runat="server" />
<asp:Label ID="LabelPauseInfo" runat="server" />
<asp:ImageButton ID="ImageButtonPayBack_YES" runat="server" OnClick="PayBackYes_Click" />
<asp:ImageButton ID="ImageButtonPayBack_NO" runat="server" OnClick="PayBackNo_Click" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderPayBack" runat="server" TargetControlID="ModalPopupExtenderPayBackTarget" PopupControlID="PanelPayBack" />
<asp:ImageButton ID="ImageButtonHiddenComplement" runat="server" />
<asp:Panel ID="PanelComplement" runat="server" />
<asp:Label ID="LabelComplementCaption" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderComplement" runat="server" TargetControlID="TextBoxmegjegyzes" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputText ID="InputTextComplement" runat="server" />
<asp:ImageButton ID="ImageButtonComplement_YES" runat="server" OnClick="ComplementYes_Click" />
<asp:ImageButton ID="ImageButtonComplement_NO" runat="server" OnClick="ComplementNo_Click" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderComplement" runat="server" TargetControlID="ImageButtonHiddenComplement" PopupControlID="PanelComplement" />
<asp:ImageButton ID="ImageButtonHiddenDetail" runat="server" />
<asp:Panel ID="PanelDetail" runat="server" />
<asp:Label ID="LabelDetail" runat="server" />
<asp:ImageButton ID="ImageButtonDetail_NO" runat="server" OnClick="DetailNo_Click" />
<asp:GridView ID="GridViewDetails" runat="server" AutoGenerateColumns="false" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderDetail" runat="server" TargetControlID="ImageButtonHiddenDetail" PopupControlID="PanelDetail" />
<asp:Button ID="ModalPopupExtenderPayBackTarget" runat="server" Style="display: none" />
