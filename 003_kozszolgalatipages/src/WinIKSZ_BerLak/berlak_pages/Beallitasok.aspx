<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.Beallitasok" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="Label1" runat="server" />
    <uc:InputTextSimple ID="InputTextSimpleBerAzon" runat="server" Field="BerAzon" />
    <uc:InputDropDownSimple ID="InputDropDownIsBerlemenyEllenorzes" runat="server" />
    <uc:InputDropDownSimple ID="InputDropDownSimpleChangePassScale" runat="server" Field="ChangePassScale" />
    <uc:ImageLinkButton ID="Post" runat="server" />
</asp:Content>
