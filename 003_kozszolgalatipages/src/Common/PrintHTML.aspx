<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.PrintHTML" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <div class="noprint">
            <uc:ImageLinkButton ID="Print" runat="server" Caption="Nyomtatás" />
            <uc:ImageLinkButton ID="Close" runat="server" Caption="Bezárás" />
        </div>
        <asp:Literal ID="Jelentes" runat="server" />
    </form>
</body>
</html>
