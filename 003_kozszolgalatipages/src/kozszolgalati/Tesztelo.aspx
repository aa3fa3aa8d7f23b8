<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.Tesztelo" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>Tesztelő</title></head>
<body>
    <form id="form1" runat="server">
        <asp:CheckBoxList ID="CheckBoxList1" runat="server" />
        <asp:TextBox ID="tb1" runat="server" />
        <asp:TextBox ID="tb2" runat="server" />
        <asp:Button ID="btn" runat="server" Text="Próba" OnClick="btn_Click" />
        <asp:Label ID="Label1" runat="server" Text="<%# teszt %>" />
        <%= teszt %>
        <asp:TreeView ID="TreeView1" runat="server" />
    </form>
</body>
</html>
