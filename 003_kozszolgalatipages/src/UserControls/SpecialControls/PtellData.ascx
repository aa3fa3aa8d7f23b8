<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.PtellData" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<asp:Label ID="LabelCaptionPtell" runat="server" />
<asp:ImageButton ID="ImageButtonPtellHelp" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:ImageButton ID="btnPTELLHiba" runat="server" OnClick="btnPTELLHiba_Click" />
<asp:Panel ID="PanelPtellHiba" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:ImageButton ID="ImageButtonBezar" runat="server" OnClick="ImageButtonBezar_Click" />
<asp:Label ID="lblPtellHibaMegjelenit" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:CheckBox ID="CheckBoxPTellmentes" runat="server" />
<ajaxToolkit:ToggleButtonExtender ID="ToggleButtonExtenderPTelmentes" runat="server" TargetControlID="CheckBoxPTellmentes" />
<asp:Panel ID="PanelAnotherEvents" runat="server" />
<asp:Label ID="LabelInterface" runat="server" />
<asp:Label ID="LabelInterfaceTitle" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListDBWithInterface" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListDBWithoutInterface" runat="server" />
<asp:Panel ID="PanelTovabblepes" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="LabelTipus" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListDBTovabblepesID" runat="server" />
<asp:Panel ID="PanelLezaras" runat="server" />
<asp:CheckBox ID="CheckBoxZarasFeloldasa" runat="server" />
<ajaxToolkit:ToggleButtonExtender ID="ToggleButtonExtenderZarasFelold" runat="server" TargetControlID="CheckBoxZarasFeloldasa" />
<asp:Panel ID="PanelNyilatkozat2" runat="server" />
<asp:Label ID="LabelNyilatkozat2" runat="server" />
<my:MessageControl ID="MessageControlNyilatkozat2" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNyilatkozat2" runat="server" />
<asp:Panel ID="PanelNyilatkozat" runat="server" />
<my:BreakLine ID="BreakLine5" runat="server" />
<asp:Label ID="LabelNyilatkozat" runat="server" />
<BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNyilatkozat" runat="server" />
<asp:Literal ID="LiteralNyilatkozat" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSelectedID" runat="server" />
