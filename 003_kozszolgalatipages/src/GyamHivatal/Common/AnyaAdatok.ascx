<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.AnyaAdatok" %>
<%@ Register TagPrefix="my" TagName="HatranyosHelyzetAdatai" Src="~/pages/GyamHivatal/Common/HatranyosHelyzetAdatai.ascx" %>
<asp:Panel ID="divAnyaAdatok" runat="server">
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
    <asp:Label ID="LabelAnyaCaption" runat="server" />
    <asp:Panel ID="div1" runat="server" />
    <uc:BrowseButton ID="BrowsButtonCsaladiOssz" runat="server" />
    <asp:Label ID="XX" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBCsaladiOssz" runat="server" Field="CsaladiOssz" />
    <asp:Label ID="LBLAnyaNevCaption" runat="server" />
    <asp:TextBox ID="TextBoxAnyaNev" runat="server" />
    <asp:RequiredFieldValidator ID="RFVAnyaNev" runat="server" ControlToValidate="TextBoxAnyaNev" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCFAnyaNev" runat="server" TargetControlID="RFVAnyaNev" />
    <uc:ImageLinkButton ID="BAnyaSzerk" runat="server" />
    <uc:BrowseControl ID="BMehmagzat" runat="server" />
    <div id="div_AnyaSzulNev" runat="server"></div>
    <asp:Label ID="LAnyaSzulNev" runat="server" />
    <asp:TextBox ID="TextBoxAnyaSzulNev" runat="server" />
    <asp:TextBox ID="TextBoxAnyaSzulHelyIdo" runat="server" />
    <div id="div_allamp" runat="server"></div>
    <asp:TextBox ID="TextBoxAnyaAllamp" runat="server" />
    <asp:TextBox ID="TextBoxAnyaAnyjaNev" runat="server" />
    <asp:TextBox ID="TextBoxAnyaLakohely" runat="server" />
    <asp:TextBox ID="TextBoxAnyaTartHely" runat="server" />
    <my:HatranyosHelyzetAdatai ID="MyHatranyosHelyzetAdatai" runat="server" />
    <uc:Popup ID="PopupFamily" runat="server" />
</asp:Panel>
