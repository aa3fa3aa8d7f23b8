<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.report.GyHivUgyfelTorzslap" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1" runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <div id="DivGombokPR" runat="server" class="noprint">
            <asp:ImageButton ID="ImageButtonPrintInPreView" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" OnClick="tempPrintPage" />
            <asp:Label ID="LabelPrintInPreView" runat="server" Text="Nyomtatás" />
            <div id="DivGombokBack" runat="server">
                <asp:ImageButton ID="ImageButtonBack" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" OnClick="tempPrintCancel" />
                <asp:Label ID="LabelBack" runat="server" Text="Bezárás" />
            </div>
        </div>
        <uc:ReportHeader ID="ReportHeaderOne" runat="server" />
        <%= getPrintText() %>
        <div id="foot_text" runat="server">
            <uc:ReportFooter ID="ReportFooterOne" runat="server" />
        </div>
    </form>
</body>
</html>
