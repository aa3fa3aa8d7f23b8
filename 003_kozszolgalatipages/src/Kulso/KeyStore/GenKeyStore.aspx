<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Kulso.KeyStore.GenKeyStore" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>Kulcstár</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Step1" runat="server">
            <asp:Label ID="LabelFelhNev" runat="server" AssociatedControlID="TBFelhNev" Text="Felhasználónév" />
            <asp:TextBox ID="TBFelhNev" runat="server" />
            <asp:Button ID="BTNGenKeyStore" runat="server" Text="Kulcstár készítése" />
            <asp:HyperLink ID="HLKeyStore" runat="server" Text="Kulcstár letöltése" Visible="false" />
            <asp:Literal ID="LitMSG" runat="server" Visible="false" />
            <asp:Button ID="BTNUjra" runat="server" Text="Újra" />
        </asp:Panel>
    </form>
</body>
</html>
