<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.report.KovetelesekAnalitikusNyilv" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <%= getPrintText() %>
</body>
</html>
