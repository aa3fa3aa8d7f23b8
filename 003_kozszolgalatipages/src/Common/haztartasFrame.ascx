<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.HaztartasFrame" %>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT U.UgyfelNev, CONVERT(VARCHAR(10), U.SzulIdo, 102) AS SzulIdo FROM SzeTag T INNER JOIN SzeUgyfel U ON T.TagID = U.UgyfelID WHERE T.HaztartasID = @HaztartasID AND T.Aktiv = 1 AND T.TagsagVege IS NULL ORDER BY U.UgyfelNev"><SelectParameters><asp:Parameter Name="HaztartasID" /></SelectParameters></asp:SqlDataSource>
    <asp:SqlDataSource ID="DSDetails" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT H.HaztartasID, H.Egyuttlakok, H.GyermekekSzama, ct.IrSzam + ' ' + ct.TelepulesNev + ISNULL(' ' + cu.KozteruletNev, '') + ISNULL(' ' + H.HazSz, '') + ISNULL(' hrsz: ' + H.Helyrajziszam, '') AS MEGNEVEZES FROM SzeHaztartas H LEFT OUTER JOIN CimTelepules ct ON ct.TelepulesID = H.TelepulesID LEFT OUTER JOIN CimUtca cu ON cu.UtcaID = H.UtcaID WHERE H.HaztartasID = @HaztartasID">
        <SelectParameters>
            <asp:Parameter Name="HaztartasID" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:Label ID="LitNincsHazt" runat="server" />
    <asp:Literal ID="Lit1" runat="server" />
    <asp:Literal ID="LitEgyuttelok" runat="server" />
    <asp:Literal ID="Lit2" runat="server" />
    <asp:Literal ID="LitGyermekek" runat="server" />
    <asp:Literal ID="Lit3" runat="server" />
    <asp:Literal ID="LitCsalad" runat="server" />
    <asp:Literal ID="Lit4" runat="server" />
    <asp:Literal ID="LitAzon" runat="server" />
