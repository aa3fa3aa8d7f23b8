<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.ChangeJaras" %>
<asp:Label ID="lblJaras" runat="server" />
<asp:CheckBoxList ID="cbListJaras" runat="server" />
<asp:Label ID="Label1" runat="server" />
<asp:CheckBoxList ID="cblModulok" runat="server" />
<asp:CheckBox ID="cbCsakJaras" runat="server" />
<asp:CheckBox ID="cbBetekintoJog" runat="server" />
<asp:CheckBox ID="CheckBoxHivatal" runat="server" />
<asp:CheckBox ID="cbFullKormanyHivatal" runat="server" />
<asp:Button ID="btnListaz" runat="server" OnClick="btnListaz_Click" />
<asp:Button ID="btnMindetKijelol" runat="server" OnClick="btnMindetKijelol_Click" />
<asp:Button ID="btnKorabbiBetolt" runat="server" OnClick="btnKorabbiBetolt_Click" />
<asp:Label ID="lblLista" runat="server" />
