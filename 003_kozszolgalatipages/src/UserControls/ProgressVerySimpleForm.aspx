<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.ProgressVerySimpleForm" %>
<%@ Register TagPrefix="my" TagName="ProgressBarVerySimple" Src="~/pages/UserControls/ProgressBarVerySimple.ascx" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <my:ProgressBarVerySimple ID="PBar" runat="server" />
    </form>
</body>
</html>
