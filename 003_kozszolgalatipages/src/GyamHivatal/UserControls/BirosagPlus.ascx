<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.UserControls.BirosagPlus" %>
<asp:Panel ID="BirosagAdatok" runat="server">
    <asp:Label ID="LabelCaptionItelet" runat="server" />
    <asp:Label ID="LabelBirJogiSzemelyID" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBBirJogiSzemelyID" runat="server" Field="BirJogiSzemelyID" />
    <asp:SqlDataSource ID="dsBirHiv" runat="server" ConnectionString="<%$ ConnS: %>" />
    <uc:BrowseControl ID="BrowseControlBirHivBrowse" runat="server" />
    <asp:Label ID="LabelBirIteletSzam" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBBirIteletSzam" runat="server" Field="BirIteletSzam" />
    <uc:InputDate ID="InputDateBirDatum" runat="server" Field="BirDatum" />
    <uc:InputDate ID="InputDateBirJogeros" runat="server" Field="BirJogeros" />
    <asp:Label ID="LabelBirOsszeg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBBirOsszeg" runat="server" Field="BirOsszeg" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderBirOsszeg" runat="server" TargetControlID="TextBoxDBBirOsszeg" />
</asp:Panel>
