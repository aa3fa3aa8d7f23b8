<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.ElovezetesControl" %>
<%@ Register TagPrefix="my" TagName="UgyfelAlapControl" Src="~/pages/GyamHivatal/Common/UgyfelAlapControl.ascx" %>
<asp:Panel ID="PanelElovezetes" runat="server">
    <BelneDex:TextBoxDB ID="TextBoxDBElovezUgyfelID" runat="server" Field="ElovezUgyfelID" />
    <asp:Label ID="LabelElovezUgyfelNev" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBElovezUgyfelNev" runat="server" Field="ElovezUgyfelNev" />
    <my:UgyfelAlapControl ID="ElovezetesUgyfel" runat="server" />
    <uc:InputText ID="InputTextElovezetesHatSzama" runat="server" Field="ElovezetesHatSzama" />
    <uc:InputDate ID="InputDateElovezetesHatKelte" runat="server" Field="ElovezetesHatKelte" />
    <uc:InputPairsButton ID="InputPairsButtonElovezJogiszemelyID" runat="server" Field="ElovezJogiszemelyID" />
    <uc:InputDate ID="InputDateElovezDatum" runat="server" Field="ElovezDatum" />
    <uc:InputText ID="InputTextElovezIndok" runat="server" Field="ElovezIndok" />
    <uc:Popup ID="PopupElovezJogiszemelyID" runat="server" />
</asp:Panel>
