<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.GyamKshStat" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <BelneDex:GraphicalCheckBox ID="c2" runat="server" Field="c2" Text="C 2" />
    <BelneDex:GraphicalCheckBox ID="c5" runat="server" Field="c5" Text="C 5" />
    <BelneDex:GraphicalCheckBox ID="c6" runat="server" Field="c6" Text="C 6" />
    <BelneDex:GraphicalCheckBox ID="c7" runat="server" Field="c7" Text="C 7" />
    <BelneDex:GraphicalCheckBox ID="c8" runat="server" Field="c8" Text="C 8" />
    <BelneDex:GraphicalCheckBox ID="c9" runat="server" Field="c9" Text="C 9" />
    <BelneDex:GraphicalCheckBox ID="c10" runat="server" Field="c10" Text="C 10" />
    <asp:TextBox ID="ev" runat="server" />
    <uc:ImageLinkButton ID="Lekerdezes" runat="server" />
    <uc:ImageLinkButton ID="Print" runat="server" />
    <asp:Literal ID="Jelentes" runat="server" />
</asp:Content>
