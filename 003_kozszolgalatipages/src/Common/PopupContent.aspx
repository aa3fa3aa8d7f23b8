<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.PopupContent" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <div class="noprint">
            <uc:ImageLinkButton ID="Print" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" Caption="Nyomtatás" />
            <uc:ImageLinkButton ID="Close" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" Caption="Bezárás" />
        </div>
        <asp:Literal ID="Lit" runat="server" />
    </form>
</body>
</html>
