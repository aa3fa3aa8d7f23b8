<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.UgyfelSzemelyazonositoControl" %>
<%@ Register TagPrefix="my" TagName="BrowseControl" Src="~/pages/WinIKSZ_Szoc/UserControls/BrowseControl.ascx" %>
<asp:Panel ID="DataPanel" runat="server" />
<asp:Literal ID="LitCaption" runat="server" />
<asp:Label ID="LabelUgyfelID" runat="server" />
<BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" />
<asp:RequiredFieldValidator ID="ValUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
<ajaxToolkit:ValidatorCalloutExtender ID="VEUgyfelID" runat="server" TargetControlID="ValUgyfelID" />
<my:BrowseControl ID="BrowseControlUgyfelIDBrowse" runat="server" />
<asp:Panel ID="div_szemelyi" runat="server" />
<div id="DivElozoNev" runat="server"></div>
<asp:TextBox ID="TextBoxElozoNev" runat="server" />
<div id="DivSzuletesiNev" runat="server"></div>
<asp:TextBox ID="TextBoxSzulNev" runat="server" />
<asp:TextBox ID="TextBoxszulHelyIdo" runat="server" />
<div id="DivNeme" runat="server"></div>
<asp:TextBox ID="TextBoxNeme" runat="server" />
<div id="DivAnyus" runat="server"></div>
<asp:TextBox ID="TextBoxAnyus" runat="server" />
<div id="DivTAJSzam" runat="server"></div>
<asp:Label ID="LabelTAJSzam" runat="server" />
<asp:TextBox ID="TextBoxTAJSzam" runat="server" />
<div id="DivAdoszam" runat="server"></div>
<asp:Label ID="LabelAdoszam" runat="server" />
<asp:TextBox ID="TextBoxAdoszam" runat="server" />
<div id="DivSzemIgSzam" runat="server"></div>
<asp:Label ID="LabelSzemIgSzam" runat="server" />
<asp:TextBox ID="TextBoxSzemIgSzam" runat="server" />
<div id="DivAllamp" runat="server"></div>
<asp:Label ID="LabelAllamp" runat="server" />
<asp:TextBox ID="TextBoxAllamP" runat="server" />
<div id="DivLakh" runat="server"></div>
<asp:Label ID="LabelLakh" runat="server" />
<asp:TextBox ID="TextBoxLakh" runat="server" />
<div id="DivTarth" runat="server"></div>
<asp:Label ID="LabelTarth" runat="server" />
<asp:TextBox ID="TextBoxTarth" runat="server" />
<div id="DivTel" runat="server"></div>
<asp:TextBox ID="TextBoxTel" runat="server" />
