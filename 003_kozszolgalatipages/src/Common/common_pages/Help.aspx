<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Help.aspx.cs" Inherits="kozszolgalati.pages.Common.common_pages.Help" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Súgó</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Literal ID="LiteralHelp" runat="server" />
    </form>
</body>
</html>
