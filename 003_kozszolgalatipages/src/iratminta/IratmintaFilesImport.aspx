<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.iratminta.IratmintaFilesImport" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Iratminták betöltése</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="Start" runat="server" Text="Indítás" />
        <br />
        <asp:Literal ID="Result" runat="server" />
    </form>
</body>
</html>
