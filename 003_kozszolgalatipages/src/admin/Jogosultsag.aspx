<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.admin.Jogosultsag" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <asp:TextBox ID="EV" runat="server" />
    <asp:TextBox ID="HO" runat="server" />
    <asp:TextBox ID="NAP" runat="server" />
    <asp:TextBox ID="IEV" runat="server" />
    <asp:TextBox ID="IHO" runat="server" />
    <asp:TextBox ID="INAP" runat="server" />
    <asp:Button ID="BTN" runat="server" Text="Rendben" />
    <asp:Literal ID="MSG" runat="server" />
    <asp:TextBox ID="FOKADAT" runat="server" />
    <asp:Button ID="BTNFOKA" runat="server" Text="FOKA" />
    <asp:Literal ID="MSGFOKA" runat="server" />
    </form>
</body>
</html>
