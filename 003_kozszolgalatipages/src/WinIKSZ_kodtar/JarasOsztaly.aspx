<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.JarasOsztaly" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:TextBox ID="TextBoxJarasOsztaly" runat="server" />
    <uc:ImageLinkButton ID="ILBSave" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" Caption="Mentés" />
    <asp:Label ID="LBLInfo" runat="server" />
</asp:Content>
