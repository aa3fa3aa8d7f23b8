<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.admin.ContentEditor1" %>
<%@ Register TagPrefix="HTMLEditor" Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit.HTMLEditor" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title>Tartalomszerkesztő</title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <ajaxToolkit:TabContainer ID="TabContainer1" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Oldalak">
                <ContentTemplate>
                    <asp:TreeView ID="SiteMapTreeView" runat="server" DataSourceID="XmlDataSource" />
                    <asp:XmlDataSource ID="XmlDataSource" runat="server" />
                    <asp:Button ID="BTNTovabb" runat="server" Text="Tovább" OnClick="BTNTovabb_Click" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Tartalom">
                <ContentTemplate>
                    <HTMLEditor:Editor ID="Editor1" runat="server" />
                    <asp:Button ID="BTNBack" runat="server" Text="Vissza" OnClick="BTNBack_Click" />
                    <asp:Button ID="BTNMent" runat="server" Text="Mentés" OnClick="BTNMent_Click" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </form>
</body>
</html>
