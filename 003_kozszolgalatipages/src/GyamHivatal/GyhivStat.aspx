<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.GyhivStat" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:ChangeDatabase ID="Adatbazisok" runat="server" />
    <asp:CheckBox ID="CheckBoxTorolAll" runat="server" />
    <asp:CheckBoxList ID="CBLTablak" runat="server" />
    <asp:CheckBox ID="CheckBoxAll" runat="server" AutoPostBack="true" />
    <uc:ImageLinkButton ID="ButtonStat" runat="server" />
    <uc:ImageLinkButton ID="ButtonXls" runat="server" />
    <asp:Literal ID="DownlUrl" runat="server" />
</asp:Content>
