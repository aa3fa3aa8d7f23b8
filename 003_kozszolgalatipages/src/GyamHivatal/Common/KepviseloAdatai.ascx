<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.KepviseloAdatai" %>
<asp:Panel ID="divKepviseloAdatok" runat="server">
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
    <asp:Label ID="LKepvCaption" runat="server" />
    <asp:Panel ID="DivAdatok" runat="server" />
    <div id="div_htartminoseg" runat="server"></div>
    <asp:TextBox ID="TextBoxHTartMinoseg" runat="server" />
    <asp:Label ID="LabelKepviselo1ID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo1ID" runat="server" Field="Kepviselo1ID" />
    <uc:BrowseButton ID="BrowseButtonKepviseloIDBrowse" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator_Kepviselo1IDBrowse" runat="server" ControlToValidate="TextBoxInPairsKepviselo1ID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender_Kepviselo1IDBrowse" runat="server" TargetControlID="RequiredFieldValidator_Kepviselo1IDBrowse" />
    <div id="DivSzuletesiNev" runat="server"></div>
    <asp:TextBox ID="TextBoxSzulNev" runat="server" />
    <div id="DivSzulIdo" runat="server"></div>
    <asp:TextBox ID="TextBoxKepSzul" runat="server" />
    <div id="DivNeme" runat="server"></div>
    <asp:TextBox ID="TextBoxNeme" runat="server" />
    <div id="div_allamp" runat="server"></div>
    <asp:Label ID="LabelAllamp" runat="server" />
    <asp:TextBox ID="TextBoxKepAllamp" runat="server" />
    <div id="divAN" runat="server"></div>
    <asp:TextBox ID="TextBoxKepAnya" runat="server" />
    <div id="div_lakohely" runat="server"></div>
    <asp:TextBox ID="TextBoxKepLakohely" runat="server" />
    <div id="div_tarthely" runat="server"></div>
    <asp:TextBox ID="TextBoxKepTartHely" runat="server" />
    <div id="div_ertcim" runat="server"></div>
    <asp:TextBox ID="TextBoxKepErtCim" runat="server" />
    <div id="divElerhetosegiHely" runat="server"></div>
    <asp:TextBox ID="TextBoxElerhetosegiHely" runat="server" />
    <div id="div_Elerhetoseg" runat="server"></div>
    <asp:TextBox ID="TextBoxElerhetoseg22" runat="server" />
    <div id="DivTel" runat="server"></div>
    <asp:TextBox ID="TextBoxTel" runat="server" />
    <div id="DivNevSzuloiHalozat" runat="server"></div>
    <asp:Label ID="LabelNevSzuloiHalozat" runat="server" />
    <asp:TextBox ID="TextBoxNevszuloiHalozat" runat="server" />
    <asp:Panel ID="div_kepvtitulus" runat="server" />
    <asp:Label ID="LBLKepvTitulus" runat="server" />
    <asp:DropDownList ID="DDLKepviseloTitulus" runat="server" AutoPostBack="true" />
    <uc:Popup ID="PopupKepviselo" runat="server" />
</asp:Panel>
