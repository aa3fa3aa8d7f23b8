<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.BaseReport" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <div id="DivGombokPR" runat="server" class="noprint">
            <asp:ImageButton ID="ImageButtonPrintInPreView" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" OnClick="tempPrintPage" CausesValidation="false" />
            <asp:Label ID="LabelPrintInPreView" runat="server" Text="Nyomtatás" />
            <div id="DivGombokBack" runat="server">
                <asp:ImageButton ID="ImageButtonBack" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" OnClick="tempPrintCancel" CausesValidation="false" />
                <asp:Label ID="LabelBack" runat="server" Text="Bezárás" />
            </div>
        </div>
        <uc:ReportHeader ID="ReportHeaderOne" runat="server" />
        <asp:Label ID="LabelReport" runat="server" />
        <%= getPrintText() %>
        <uc:ReportFooter ID="ReportFooterOne" runat="server" />
    </form>
</body>
</html>
