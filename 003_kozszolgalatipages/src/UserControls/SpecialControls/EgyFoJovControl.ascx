<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDown" Src="~/pages/UserControls/InputDropDown.ascx" %>
<%@ Register TagPrefix="my" TagName="InputPairsButton" Src="~/pages/UserControls/InputPairsButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputTextSimple" Src="~/pages/UserControls/InputTextSimple.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<%@ Register TagPrefix="my" TagName="TempControl" Src="~/pages/WinIKSZ_Szoc/UserControls/TempControl.ascx" %>
<asp:UpdatePanel ID="UpdatePanelEgyFoJovControl" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelvEgyFoJov" runat="server" TargetControlID="TextBoxDBFamily" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleTagszam" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFamily" runat="server" />
<my:InputTextSimple ID="InputTextSimpleEgyFoJov" runat="server" />
<asp:ImageButton ID="ImageButtonShowEgyFoJov" runat="server" />
<my:MessageControl ID="MessageControlJovSzamol" runat="server" />
<asp:HiddenField ID="EgyFoJovHiddenField" runat="server" />
<asp:Panel ID="PanelEgyFoJov2" runat="server" />
<div id="screen_text" runat="server"></div>
<my:TempControl ID="TempControlHaztartas" runat="server" />
<asp:SqlDataSource ID="dsHaztartas" runat="server" ConnectionString="<%$ ConnS: %>">
    <SelectParameters><asp:Parameter Name="FamilyField" /><asp:Parameter Name="FkID" /><asp:Parameter Name="Haztartas" /><asp:Parameter Name="ID" /><asp:Parameter Name="IsFamily" /><asp:Parameter Name="JoinDate" /><asp:Parameter Name="MemberDate" /><asp:Parameter Name="Type" /><asp:Parameter Name="UgyfelField" /><asp:Parameter Name="UgyfelJoins" /></SelectParameters>
</asp:SqlDataSource>
<asp:Panel ID="TempControlokHaztartas" runat="server" />
<my:InputPairsButton ID="InputPairsButtonUgyfelNev" runat="server" />
<asp:Label ID="LabelSzulIDO" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSzulIdo" runat="server" />
<my:InputTextSimple ID="InputTextSimpleTAJSZAM" runat="server" />
<my:BreakLine ID="BLSeparator1" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFigyel" runat="server" />
<asp:Label ID="LabelFigyel" runat="server" />
<my:BreakLine ID="BLSeparator2" runat="server" />
<my:InputDropDown ID="InputDropDownRokoniAgID" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeWage" runat="server" TargetControlID="TextBoxDBSzulIdo" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeWage" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeBusiness" runat="server" TargetControlID="TextBoxDBSzulIdo" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeBusiness" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeSick" runat="server" TargetControlID="TextBoxDBSzulIdo" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeSick" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeRetired" runat="server" TargetControlID="TextBoxDBSzulIdo" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeRetired" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeAutonomy" runat="server" TargetControlID="TextBoxDBSzulIdo" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeAutonomy" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeOther" runat="server" TargetControlID="TextBoxDBSzulIdo" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeOther" runat="server" />
<my:InputTextSimple ID="InputTextSimpleJovedelem" runat="server" />
<asp:Label ID="lblTajHiba" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBJoinType" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBJoinPlace" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBJoinDate" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBTagID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBTagsagKezdete" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsFamily" runat="server" />
<my:Popup ID="PopupSzeugyfel" runat="server" />
<table><tr><td id="ONYMSzTD" runat="server"></td></tr></table>
<asp:Label ID="LabelONYMSz" runat="server" />
<my:InputTextSimple ID="TextBoxEgySzemelyesONYMSz" runat="server" />
<my:BreakLine ID="BreakLine1" runat="server" />
<my:InputTextSimple ID="TextBoxKetSzemelyesONYMSz" runat="server" />
<my:BreakLine ID="BreakLine2" runat="server" />
<my:InputTextSimple ID="TextBoxTobbSzemelyesONYMSz" runat="server" />
<asp:ImageButton ID="ImageButtonSaveEgyFoJov" runat="server" />
<asp:Label ID="LblSaveEgyFoJov" runat="server" />
<asp:Label ID="LabelError" runat="server" />
<asp:ImageButton ID="ImageButtonCancelEgyFoJov" runat="server" />
<asp:Label ID="LblCancelEgyFoJov" runat="server" />
<asp:ImageButton ID="ImageButtonPrint" runat="server" />
<asp:Label ID="LabelPrint" runat="server" />
<asp:ImageButton ID="ImageButtonPrintview" runat="server" />
<asp:Label ID="LabelPrintview" runat="server" />
<asp:ImageButton ID="ImageButtonElozo" runat="server" />
<asp:Label ID="LabelElozo" runat="server" />
<asp:Literal ID="LiteralPrintBegin" runat="server" />
<div id="print_text" runat="server"></div>
<div id="DivGombokPR" runat="server"></div>
<asp:ImageButton ID="ImageButtonPrintInPreView" runat="server" />
<asp:Label ID="LabelPrintInPreView" runat="server" />
<div id="DivGombokBack" runat="server"></div>
<asp:ImageButton ID="ImageButtonBack" runat="server" />
<asp:Label ID="LabelBack" runat="server" />
<asp:Literal ID="LiteralPrintEnd" runat="server" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderEgyFoJov" runat="server" TargetControlID="ModalPopupExtenderEgyFoJovTarget" PopupControlID="TempControlokHaztartas" />
<asp:Button ID="ModalPopupExtenderEgyFoJovTarget" runat="server" Style="display: none" />
