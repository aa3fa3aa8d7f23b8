<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.KiegeszitesFrame" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<%@ Register TagPrefix="my" TagName="InputText" Src="~/pages/UserControls/InputText.ascx" %>
<%@ Register TagPrefix="my" TagName="MessageControl" Src="~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx" %>
<asp:Panel ID="TempControlokKiegeszites" runat="server" />
<my:InputDate ID="InputDateKiegeszitesKezdete" runat="server" />
<my:InputDate ID="InputDateKiegeszitesVege" runat="server" />
<my:MessageControl ID="MessageControlEsedekesDatum" runat="server" />
<my:InputText ID="InputTextPenzOsszeg" runat="server" />
<my:MessageControl ID="MessageControlPenzOsszeg" runat="server" />
<asp:ImageButton ID="ImageButtonOsszegSzamol" runat="server" />
<asp:Label ID="LabelPugy_RovidNev" runat="server" />
<BelneDex:DropDownListDB ID="DropDownListPenznemID" runat="server" />
<my:InputText ID="InputTextMegjegyzes" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBKiegeszitesID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBP_FelvetelID" runat="server" />
