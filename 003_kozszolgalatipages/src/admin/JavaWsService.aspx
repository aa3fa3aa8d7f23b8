<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.admin.JavaWsService" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Button ID="ButtonStart" runat="server" Text="Indítás" />
    <asp:Button ID="ButtonStop" runat="server" Text="Leállítás" />
    <asp:Button ID="ButtonRestart" runat="server" Text="Újraindítás" />
    <asp:Button ID="BTNGetState" runat="server" Text="Állapot" />
    <asp:Button ID="BTNPingAsk" runat="server" Text="Ping" />
    <asp:Label ID="LBMSG" runat="server" />
</asp:Content>
