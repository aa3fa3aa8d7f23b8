<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.admin.RegXmlAtalakito" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelMain" runat="server">
        <asp:Label ID="LabelLocationId" runat="server" Text="Helyszín azonosító" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidatorLocationId" runat="server" ControlToValidate="TextBoxLocationId" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderLocationId" runat="server" TargetControlID="RequiredFieldValidatorLocationId" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLocationId" runat="server" TargetControlID="TextBoxLocationId" FilterType="Numbers" />
        <asp:TextBox ID="TextBoxLocationId" runat="server" />
        <asp:Label ID="LabelSnr" runat="server" Text="Kezdő sorszám" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidatorSnr" runat="server" ControlToValidate="TextBoxSnr" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSnr" runat="server" TargetControlID="RequiredFieldValidatorSnr" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSnr" runat="server" TargetControlID="TextBoxSnr" FilterType="Numbers" />
        <asp:TextBox ID="TextBoxSnr" runat="server" />
        <asp:Label ID="LabelName" runat="server" Text="Név" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidatorName" runat="server" ControlToValidate="TextBoxCities" Display="None" ErrorMessage="Kötelező!" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderName" runat="server" TargetControlID="RequiredFieldValidatorName" />
        <asp:TextBox ID="TextBoxCities" runat="server" TextMode="MultiLine" />
        <asp:Label ID="LabelSablon" runat="server" Text="Sablon" />
        <asp:TextBox ID="TextBoxSablon" runat="server" TextMode="MultiLine" />
        <asp:ImageButton ID="ImageButtonGeneral" runat="server" ImageUrl="~/images_elemek/KSZH_START_28x28.png" ToolTip="Átalakítás" />
    </asp:Panel>
</asp:Content>
