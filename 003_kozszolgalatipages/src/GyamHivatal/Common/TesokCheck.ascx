<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.TesokCheck" %>
<asp:Label ID="Caption" runat="server" />
<asp:CheckBoxList ID="CheckBoxListTesok" runat="server" />
