<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.AddonsFrame" %>
    <asp:SqlDataSource ID="qAddonsMovNew" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT M.AddonsMovID, T.TorzsNev, T.[Control], T.MaxLength, T.AddTorzsID, T.wLength, NULL AS field1, NULL AS field2, NULL AS field3, NULL AS field4, NULL AS field5 FROM EllAddonsMov M INNER JOIN EllAddTorzs T ON M.AddTorzsID = T.AddTorzsID WHERE M.EllFormaID = @ELLFORMAID AND (T.DBTipus IS NULL OR T.DBTipus IN (2, @DBTipus)) ORDER BY T.[Sort] ASC">
        <SelectParameters>
            <asp:Parameter Name="DBTipus" />
            <asp:Parameter Name="ELLFORMAID" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="qAddons" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT M.AddonsMovID, T.TorzsNev, T.[Control], T.MaxLength, T.AddTorzsID, T.wLength, A.Field1 AS field1, A.Field2 AS field2, A.Field3 AS field3, A.Field4 AS field4, A.Field5 AS field5 FROM EllAddonsMov M INNER JOIN EllAddTorzs T ON M.AddTorzsID = T.AddTorzsID LEFT OUTER JOIN EllAddons A ON A.AddonsMovID = M.AddonsMovID AND A.FelvetelID = @FELVETELID WHERE M.EllFormaID = @ELLFORMAID AND (T.DBTipus IS NULL OR T.DBTipus IN (2, @DBTipus)) ORDER BY T.[Sort] ASC">
        <SelectParameters>
            <asp:Parameter Name="DBTipus" />
            <asp:Parameter Name="ELLFORMAID" />
            <asp:Parameter Name="FELVETELID" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="Panelfo" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelEllatasEgyebFul" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="Panel0" runat="server" />
    <asp:Panel ID="Panel1" runat="server" />
    <asp:ImageButton ID="ImageButtonEllatasEgyebFulSave" runat="server" />
    <asp:Label ID="LblEllatasEgyebFulSave" runat="server" />
    <asp:Label ID="LabelEllatasEgyebFulError" runat="server" />
