<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.HatarozatAdatok" %>
<asp:Panel ID="APanel" runat="server">
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
    <asp:Label ID="LabelCaption" runat="server" />
    <asp:Label ID="LabelHatGyHivatalID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsHatGyHivatalID" runat="server" Field="HatGyHivatalID" />
    <uc:BrowseButton ID="BrowseButtonHatGyHivatalIDBrowse" runat="server" />
    <asp:Label ID="LabelHatTipus" runat="server" />
    <asp:DropDownList ID="DropDownListHatTipus" runat="server" />
    <uc:InputText ID="InputTextHatSzam" runat="server" Field="HatSzam" />
    <uc:InputDate ID="InputDateHatKelte" runat="server" Field="HatKelte" />
    <uc:InputDate ID="InputDateHatJogero" runat="server" Field="HatJogero" />
    <div id="DivTartalmaHezag" runat="server"></div>
    <uc:InputText ID="InputTextHatTartalma" runat="server" Field="HatTartalma" />
    <asp:Label ID="LabelHatTartalmaOrokbef" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBHatTartalmaOrokbef" runat="server" Field="HatTartalmaOrokbef" />
    <asp:RequiredFieldValidator ID="ValTartalmaOrokbef" runat="server" ControlToValidate="DropDownListDBHatTartalmaOrokbef" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VETartalmaOrokbef" runat="server" TargetControlID="ValTartalmaOrokbef" />
    <uc:Popup ID="PopupHatGyHivatal" runat="server" />
</asp:Panel>
