<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.NapkalulatorControl" %>
<%@ Register TagPrefix="my" TagName="ImageLinkButton" Src="~/pages/WinIKSZ_Szoc/UserControls/ImageLinkButton.ascx" %>
<asp:Panel ID="naptarPanel" runat="server">
    <my:ImageLinkButton ID="ILBClose" runat="server" />
    <asp:TextBox ID="InduloDatumTextBox" runat="server" />
    <asp:TextBox ID="CelDatumTextBox" runat="server" />
    <asp:TextBox ID="KulonbsegTextBox" runat="server" />
    <asp:RadioButton ID="NaptariNapRadioButton" runat="server" />
    <asp:RadioButton ID="MunkaNapRadioButton" runat="server" />
    <asp:Button ID="SzamolButton" runat="server" />
</asp:Panel>
