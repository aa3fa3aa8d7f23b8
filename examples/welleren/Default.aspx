<%@ Page Language="C#" %>
<%@ Register Assembly="welleren" Namespace="welleren.controls" TagPrefix="wl" %>
<script runat="server">
    protected void Submit_Click(object sender, EventArgs e)
    {
        Result.Text = Page.IsValid ? "Valid" : "Invalid";
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>RequiredTextBox example</title></head>
<body>
    <form id="form1" runat="server">
        <p>Text: <wl:RequiredTextBox ID="NameText" runat="server" ErrorProvider="Text" ValidatorMessage="Name is required" /></p>
        <p>StillIcon: <wl:RequiredTextBox ID="NameStill" runat="server" ErrorProvider="StillIcon" ValidatorMessage="Town is required" /></p>
        <p>AnimatedIcon: <wl:RequiredTextBox ID="NameAnim" runat="server" ErrorProvider="AnimatedIcon" ValidatorMessage="Street is required" /></p>
        <asp:Button ID="Submit" runat="server" Text="Submit" OnClick="Submit_Click" />
        <asp:Label ID="Result" runat="server" />
    </form>
</body>
</html>
