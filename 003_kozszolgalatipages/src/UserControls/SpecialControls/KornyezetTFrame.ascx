<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.KornyezetTFrame" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<asp:Panel ID="TempControlokellKornyezetVizsgalat" runat="server" />
<my:MessageControl ID="MessageControlDatum1" runat="server" />
<my:InputDate ID="InputDateDatum1" runat="server" />
<asp:Label ID="LabelVegezte1_nev" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorVegezte1" runat="server" ControlToValidate="DropDownListVegezte1" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderVegezte1" runat="server" TargetControlID="RequiredFieldValidatorVegezte1" />
<asp:DropDownList ID="DropDownListVegezte1" runat="server" />
<asp:Label ID="LabelEredmeny1" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidatorEredmeny1" runat="server" ControlToValidate="DropDownListEredmeny1" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEredmeny1" runat="server" TargetControlID="RequiredFieldValidatorEredmeny1" />
<asp:DropDownList ID="DropDownListEredmeny1" runat="server" />
<my:InputDate ID="InputDateDatum2" runat="server" />
<asp:Label ID="LabelVegezte2_nev" runat="server" />
<asp:DropDownList ID="DropDownListVegezte2" runat="server" />
<asp:Label ID="LabelEredmeny2" runat="server" />
<asp:DropDownList ID="DropDownListEredmeny2" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKornyVizsgID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBK_FelvetelID" runat="server" />
<asp:Panel ID="PanelKovKornyozet" runat="server" />
<my:InputDate ID="InputDateKovetkezoEllenorzes" runat="server" />
