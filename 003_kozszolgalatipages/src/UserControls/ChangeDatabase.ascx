<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.ChangeDatabase" %>
<asp:UpdatePanel ID="UpdatePanelUgyfel" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="PanelDatabases" runat="server" />
<asp:CheckBoxList ID="CheckBoxListDatabases" runat="server" DataTextField="Name" DataValueField="Id" />
<asp:ImageButton ID="ImageButton_DataBaseAll" runat="server" />
<asp:ImageButton ID="ImageButton_DataBaseNone" runat="server" />
