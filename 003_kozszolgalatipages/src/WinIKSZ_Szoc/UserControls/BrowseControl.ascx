<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl" %>
<asp:ImageButton ID="ImageButtonBrowse" runat="server" CausesValidation="false" OnClick="BTNBrowse_Click" />
<asp:ImageButton ID="ImageButtonDelete" runat="server" CausesValidation="false" />
