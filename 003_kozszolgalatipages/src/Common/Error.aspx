<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.Error" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <asp:Label ID="LabelError" runat="server" />
        <uc:ImageLinkButton ID="LinkError" runat="server" ImageUrl="~/images_elemek/KSZH_START_28x28.png" Caption="Bejelentkezés" />
    </form>
</body>
</html>
