<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.iratminta.sqlteszt" %>
<%@ Register TagPrefix="uc" TagName="ElovezetesParams" Src="~/pages/GyamHivatal/Common/Elovezetes.ascx" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="SM" runat="server" />
        <uc:ElovezetesParams ID="ElovezetesControl" runat="server" />
    </form>
</body>
</html>
