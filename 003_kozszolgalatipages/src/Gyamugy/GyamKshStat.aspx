<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.GyamKshStat" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <BelneDex:GraphicalCheckBox ID="c2" runat="server" Text="2. tábla: Gyámhatósági döntések száma" /><br />
    <BelneDex:GraphicalCheckBox ID="c5" runat="server" Text="5. tábla: Nyilvántartott veszélyeztetett kiskorúak száma" /><br />
    <BelneDex:GraphicalCheckBox ID="c6" runat="server" Text="6. tábla: Veszélyeztetettség okai" /><br />
    <BelneDex:GraphicalCheckBox ID="c7" runat="server" Text="7. tábla: Védelembe vett kiskorúak száma" /><br />
    <BelneDex:GraphicalCheckBox ID="c8" runat="server" Text="8. tábla: Védelembe vétel keretében elrendelt intézkedések" /><br />
    <BelneDex:GraphicalCheckBox ID="c9" runat="server" Text="9. tábla" /><br />
    <BelneDex:GraphicalCheckBox ID="c10" runat="server" Text="10. tábla" /><br />
    <asp:Label ID="LabelEv" runat="server" AssociatedControlID="ev" Text="Év" />
    <asp:TextBox ID="ev" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" TargetControlID="ev" FilterType="Numbers" />
    <uc:ImageLinkButton ID="Lekerdezes" runat="server" ImageUrl="~/images_elemek/KSZH_START_28x28.png" Caption="Lekérdezés" />
    <uc:ImageLinkButton ID="Print" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" Caption="Nyomtatás" />
    <asp:Literal ID="Jelentes" runat="server" />
</asp:Content>
