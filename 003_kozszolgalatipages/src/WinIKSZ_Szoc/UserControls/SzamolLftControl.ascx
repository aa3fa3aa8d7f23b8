<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolLftControl" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="InputDropDown" Src="~/pages/UserControls/InputDropDown.ascx" %>
<%@ Register TagPrefix="my" TagName="InputPairsButton" Src="~/pages/UserControls/InputPairsButton.ascx" %>
<%@ Register TagPrefix="my" TagName="InputTextSimple" Src="~/pages/UserControls/InputTextSimple.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<%@ Register TagPrefix="my" TagName="Popup" Src="~/pages/UserControls/Popup.ascx" %>
<%@ Register TagPrefix="my" TagName="TempControl" Src="~/pages/WinIKSZ_Szoc/UserControls/TempControl.ascx" %>
<asp:UpdatePanel ID="UpdatePanelSzamolLftControl" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFogyEgys" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" />
<asp:ImageButton ID="ImageButtonShowOsszeg" runat="server" />
<my:MessageControl ID="MessageControlJovSzamol" runat="server" />
<asp:Label ID="LabelPenznem" runat="server" />
<asp:HiddenField ID="EgyFogyEgysHiddenField" runat="server" />
<asp:Panel ID="PanelFogyEgyseg" runat="server" />
<div id="screen_text" runat="server"></div>
<asp:TextBox ID="TextBoxOsszJovedelem" runat="server" />
<asp:TextBox ID="TextBoxEgyuttlakokSzama" runat="server" />
<asp:TextBox ID="TextBoxFogyEgys" runat="server" />
<asp:TextBox ID="TextBoxFogyEgyJov" runat="server" />
<asp:TextBox ID="TextBoxElismertKoltseg" runat="server" />
<asp:TextBox ID="TextBoxLakasNagysag" runat="server" />
<asp:TextBox ID="TextBoxSzazalek" runat="server" />
<asp:TextBox ID="TextBoxMaxErtek" runat="server" />
<my:InputTextSimple ID="InputTextSimpleBEADASDATUM" runat="server" />
<my:InputTextSimple ID="InputTextSimpleUgyfelNeve" runat="server" />
<my:InputTextSimple ID="InputTextSimpleTaj" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKerelem" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBFelvetel" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBCsaladFoRokoniAg" runat="server" />
<my:TempControl ID="TempControlHaztartas" runat="server" />
<asp:SqlDataSource ID="dsJovedelemAdatok" runat="server" ConnectionString="<%$ ConnS: %>">
    <SelectParameters><asp:Parameter Name="FkID" /><asp:Parameter Name="ID" /><asp:Parameter Name="KerelemID" /><asp:Parameter Name="Type" /></SelectParameters>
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
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeWage" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeWage" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeBusiness" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeBusiness" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeSick" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeSick" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeRetired" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeRetired" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeAutonomy" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeAutonomy" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderIncomeOther" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
<my:InputTextSimple ID="InputTextSimpleIncomeOther" runat="server" />
<my:InputTextSimple ID="InputTextSimpleJovedelem" runat="server" />
<my:BreakLine ID="Breakline1" runat="server" />
<asp:Label ID="LabelEgytPlusz" runat="server" />
<my:BreakLine ID="Breakline2" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTAJSZAM" runat="server" TargetControlID="TextBoxOsszJovedelem" FilterType="Custom, Numbers" ValidChars=". -" />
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
<asp:ImageButton ID="ImageButtonCancelFogyEgys" runat="server" />
<asp:Label ID="LblCancelFogEgys" runat="server" />
<asp:Label ID="LabelError" runat="server" />
<asp:Literal ID="LiteralPrintEnd" runat="server" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderSzamolLft" runat="server" TargetControlID="ModalPopupExtenderSzamolLftTarget" PopupControlID="PanelFogyEgyseg" />
<asp:Button ID="ModalPopupExtenderSzamolLftTarget" runat="server" Style="display: none" />
