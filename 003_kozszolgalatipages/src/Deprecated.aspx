<%@ Page Language="C#" AutoEventWireup="true" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>Elavult böngésző</title>
</head>
<body>
    <p>A böngésző verziója régebbi, mint amit a program támogat.</p>
    <p>Kérjük, frissítse a böngészőt legalább a(z) <%: Request.QueryString["browser"] %> verzióra.</p>
</body>
</html>
