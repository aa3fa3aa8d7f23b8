<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.MegszAdatai" %>
<asp:Panel ID="APanel" runat="server">
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
    <asp:Label ID="CaptionText" runat="server" />
    <asp:Label ID="LabelHatGyHivatalID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsMegszHatSzerv" runat="server" Field="MegszHatSzerv" />
    <uc:BrowseButton ID="BrowseButtonMegszHatSzervBrowse" runat="server" />
    <uc:InputText ID="InputTextMegszOka" runat="server" Field="MegszOka" />
    <uc:InputText ID="InputTextMegszHat" runat="server" Field="MegszHat" />
    <uc:InputDate ID="InputDateMegszKelte" runat="server" Field="MegszKelte" />
    <uc:InputDate ID="InputDateMegszJogero" runat="server" Field="MegszJogero" />
    <uc:InputText ID="InputTextMegszEredmeny" runat="server" Field="MegszEredmeny" />
    <uc:InputDropDownSimple ID="InputDropDownSimpleMegszOka2" runat="server" Field="MegszOka2" />
    <uc:Popup ID="PopupGyamHivatal" runat="server" />
</asp:Panel>
