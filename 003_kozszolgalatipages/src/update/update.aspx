<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.update.update" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HyperLink ID="Link" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:FileUpload ID="FileUpLoad1" runat="server" />
            <asp:Button ID="BTNUpload" runat="server" Text="Feltöltés" />
            <asp:Label ID="LBFeltoltes" runat="server" />
            <asp:Button ID="BTNProgress" runat="server" Text="Folyamat" />
            <asp:Button ID="BTNErrors" runat="server" Text="Hibák" />
            <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
            <asp:Label ID="MSG" runat="server" />
            <asp:Label ID="Error" runat="server" />
            <asp:TextBox ID="UpdFile" runat="server" />
            <asp:Button ID="BTN_UPD" runat="server" Text="Frissítés" />
            <asp:Button ID="BTNAll" runat="server" Text="Mind" />
            <asp:Button ID="BTNDel" runat="server" Text="Törlés" />
            <asp:Button ID="ButtonMessageDelete" runat="server" Text="Üzenetek törlése" />
            <asp:Button ID="ButtonGeneral" runat="server" Text="Általános" />
            <asp:Button ID="ButtonUsers" runat="server" Text="Felhasználók" />
            <asp:TextBox ID="JelolFrom" runat="server" />
            <asp:TextBox ID="JelolTo" runat="server" />
            <asp:Button ID="BtnJelol" runat="server" Text="Kijelöl" />
            <asp:CheckBox ID="HIBAEset" runat="server" />
            <asp:DropDownList ID="DDLSzervezet" runat="server" />
            <asp:Button ID="BTNJarasKijelol" runat="server" Text="Járás kijelölése" />
            <asp:TextBox ID="Pass" runat="server" />
            <asp:Button ID="BtnPreview" runat="server" Text="Előnézet" />
            <asp:TextBox ID="TBPreview" runat="server" />
            <asp:CheckBoxList ID="CblConns" runat="server" />
            <asp:Button ID="ButtonInsertGenereal" runat="server" Text="Beszúrás" />
        </ContentTemplate>
    </asp:UpdatePanel>
    </form>
</body>
</html>
