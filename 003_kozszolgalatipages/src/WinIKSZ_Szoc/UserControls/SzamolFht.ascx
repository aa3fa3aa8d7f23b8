<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolFhtControl" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDown" Src="~/pages/UserControls/InputDropDown.ascx" %>
<%@ Register TagPrefix="my" TagName="InputPairsButton" Src="~/pages/UserControls/InputPairsButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputTextSimple" Src="~/pages/UserControls/InputTextSimple.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<%@ Register TagPrefix="my" TagName="ReportFooter" Src="~/pages/WinIKSZ_Szoc/UserControls/ReportFooter.ascx" %>
<%@ Register TagPrefix="my" TagName="ReportHeader" Src="~/pages/WinIKSZ_Szoc/UserControls/ReportHeader.ascx" %>
<%@ Register TagPrefix="my" TagName="TempControl" Src="~/pages/WinIKSZ_Szoc/UserControls/TempControl.ascx" %>
<asp:UpdatePanel ID="UpdatePanelSzamolFhtControl" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelvEgyFoJov" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:MessageControl ID="MessageControlJovSzamol" runat="server" />
<my:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" />
<asp:ImageButton ID="ImageButtonShowOsszeg" runat="server" />
<asp:HiddenField ID="EgyFoJovHiddenField" runat="server" />
<asp:Panel ID="PanelEgyFoJov" runat="server" />
<div id="screen_text" runat="server"></div>
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderCsalOsszJov" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleCsalOsszJov" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNagykoru" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleNagykoru" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderGyermekek" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleGyermekek" runat="server" />
<my:InputTextSimple ID="InputTextSimpleNyugdMin" runat="server" />
<my:InputTextSimple ID="InputTextSimpleSzorzo" runat="server" />
<my:InputTextSimple ID="InputTextSimpleFogyEgyJov" runat="server" />
<my:InputTextSimple ID="InputTextSimpleBEADASDATUM" runat="server" />
<my:InputTextSimple ID="InputTextSimpleUgyfelNeve" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKerelem" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFelvetel" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCsaladFoRokoniAg" runat="server" />
<asp:Literal ID="LiteralDivFHTBegin" runat="server" />
<my:InputTextSimple ID="InputTextSimpleMinberPlaf" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFHT" runat="server" />
<asp:Literal ID="LiteralDivFHTEnd" runat="server" />
<asp:CheckBox ID="GraphicalCheckBoxUgyMintFht" runat="server" />
<ajaxToolkit:ToggleButtonExtender ID="ToggleButtonExtenderUgyMintFht" runat="server" TargetControlID="GraphicalCheckBoxUgyMintFht" />
<my:BreakLine ID="Breakline6" runat="server" />
<my:InputTextSimple ID="InputTextSimpleFogyEgy" runat="server" />
<my:InputTextSimple ID="InputTextSimpleCsalJovHat" runat="server" />
<my:InputTextSimple ID="InputTextSimpleSzamOsszeg" runat="server" />
<asp:ImageButton ID="ImageButtonLoadFamily" runat="server" />
<asp:ImageButton ID="ImageButtonSzamol" runat="server" />
<my:InputTextSimple ID="InputTextSimpleTamogatasOsszeg" runat="server" />
<my:InputTextSimple ID="InputTextSimpleLimit" runat="server" />
<my:TempControl ID="TempControlHaztartas" runat="server" />
<asp:SqlDataSource ID="dsHaztartas" runat="server" ConnectionString="<%$ ConnS: %>">
    <SelectParameters><asp:Parameter Name="FkID" /><asp:Parameter Name="ID" /><asp:Parameter Name="JoinDate" /><asp:Parameter Name="KerelemID" /><asp:Parameter Name="Type" /></SelectParameters>
</asp:SqlDataSource>
<asp:Panel ID="TempControlokHaztartas" runat="server" />
<my:InputPairsButton ID="InputPairsButtonUgyfelNev" runat="server" />
<my:InputDropDown ID="InputDropDownRokoniAgID" runat="server" />
<my:InputTextSimple ID="InputTextSimpleFogyegyseg" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsaladfo" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyedulallo" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKiskuru" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFogyatekos" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFogyTam" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeWage" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeWage" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeBusiness" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeBusiness" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeSick" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeSick" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeRetired" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeRetired" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeAutonomy" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeAutonomy" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeOther" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeOther" runat="server" />
<my:InputTextSimple ID="InputTextSimpleJovedelem" runat="server" />
<my:BreakLine ID="Breakline1" runat="server" />
<asp:Label ID="LabelEgytPlusz" runat="server" />
<my:BreakLine ID="Breakline2" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTAJSZAM" runat="server" TargetControlID="TextBoxDBUgyfel" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleTAJSZAM" runat="server" />
<asp:ImageButton ID="ImageButtonTajSzamJavit" runat="server" />
<asp:Label ID="LabelTajSzamJavit" runat="server" />
<asp:Label ID="lblTajHiba" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBJoinType" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBJoinDate" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBTagID" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsFamily" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBEloirasDatum" runat="server" />
<my:Popup ID="PopupSzeugyfel" runat="server" />
<asp:ImageButton ID="ImageButtonSave" runat="server" />
<asp:Label ID="LblSaveEgyFoJov" runat="server" />
<asp:ImageButton ID="ImageButtonCancelEgyFoJov" runat="server" />
<asp:Label ID="LblCancelEgyFoJov" runat="server" />
<asp:ImageButton ID="ImageButtonPrint" runat="server" />
<asp:Label ID="LabelPrint" runat="server" />
<asp:ImageButton ID="ImageButtonPrintview" runat="server" />
<asp:Label ID="LabelPrintview" runat="server" />
<asp:Label ID="LabelError" runat="server" />
<asp:Literal ID="LiteralPrintBegin" runat="server" />
<div id="print_text" runat="server"></div>
<div id="DivGombokPR" runat="server"></div>
<asp:ImageButton ID="ImageButtonPrintInPreView" runat="server" />
<asp:Label ID="LabelPrintInPreView" runat="server" />
<div id="DivGombokBack" runat="server"></div>
<asp:ImageButton ID="ImageButtonBack" runat="server" />
<asp:Label ID="LabelBack" runat="server" />
<my:ReportHeader ID="ReportHeaderOne" runat="server" />
<asp:Label ID="LabelCaptionPrintTitle" runat="server" />
<my:ReportFooter ID="ReportFooterOne" runat="server" />
<asp:Literal ID="LiteralPrintEnd" runat="server" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderSzamolFht" runat="server" TargetControlID="ModalPopupExtenderSzamolFhtTarget" PopupControlID="PanelEgyFoJov" />
<asp:Button ID="ModalPopupExtenderSzamolFhtTarget" runat="server" Style="display: none" />
