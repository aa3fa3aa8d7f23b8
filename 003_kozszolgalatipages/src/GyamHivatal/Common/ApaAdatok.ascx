<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.ApaAdatok" %>
<%@ Register TagPrefix="my" TagName="HatranyosHelyzetAdatai" Src="~/pages/GyamHivatal/Common/HatranyosHelyzetAdatai.ascx" %>
<asp:Panel ID="divApaAdatok" runat="server">
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
    <asp:Label ID="LabelApaCaption" runat="server" />
    <asp:Panel ID="div2" runat="server" />
    <asp:Panel ID="PanelApaAdatok" runat="server" />
    <asp:Label ID="LabelApaJogallas" runat="server" />
    <asp:DropDownList ID="DropDownListApaJogallas" runat="server" />
    <uc:MessageControl ID="RequiredApaJogallas" runat="server" />
    <asp:Label ID="LabelApaNev" runat="server" />
    <asp:TextBox ID="TextBoxApaNev" runat="server" />
    <asp:RequiredFieldValidator ID="RFVApaNev" runat="server" ControlToValidate="TextBoxApaNev" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VCFApaNev" runat="server" TargetControlID="RFVApaNev" />
    <uc:ImageLinkButton ID="BApaSzerk" runat="server" />
    <uc:BrowseControl ID="BMehmagzat" runat="server" />
    <asp:TextBox ID="TextBoxApaSzulHelyIdo" runat="server" />
    <div id="div_allamp" runat="server"></div>
    <asp:TextBox ID="TextBoxApaAllamp" runat="server" />
    <asp:TextBox ID="TextBoxApaAnyjaNev" runat="server" />
    <asp:TextBox ID="TextBoxApaLakohely" runat="server" />
    <asp:TextBox ID="TextBoxApaTarthely" runat="server" />
    <my:HatranyosHelyzetAdatai ID="MyHatranyosHelyzetAdatai" runat="server" />
</asp:Panel>
