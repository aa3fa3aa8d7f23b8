<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.UserControls.BerbeadasAtiranyit" %>
<asp:ImageButton ID="ImageButtonFolytatas" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" CausesValidation="false" />
<asp:Label ID="LabelFolytatas" runat="server" />
