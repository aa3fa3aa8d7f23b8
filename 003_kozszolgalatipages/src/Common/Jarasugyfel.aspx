<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.Jarasugyfel" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="Paneldatabase" runat="server">
        <uc:ChangeDatabase ID="Databases" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelSzukitoMezok" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="UgyfelID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:BoundField DataField="dbname" HeaderText="Település" SortExpression="dbname" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Név" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="SzulIdo" HeaderText="Születési idő" SortExpression="SzulIdo" />
                        <asp:BoundField DataField="AnyjaNeve" HeaderText="Anyja neve" SortExpression="AnyjaNeve" />
                        <asp:BoundField DataField="TAJSzam" HeaderText="TAJ szám" SortExpression="TAJSzam" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Lakóhely" SortExpression="TelepulesNev" />
                        <asp:BoundField DataField="KozteruletNev" HeaderText="Közterület" SortExpression="KozteruletNev" />
                        <asp:BoundField DataField="Hazszam" HeaderText="Házszám" SortExpression="Hazszam" />
                    </Columns>
                </asp:GridView>
                <%-- the page builds the query (one database, or a UNION over the district's databases) and puts it in @SQL --%>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="EXEC (@SQL)">
                    <SelectParameters><asp:Parameter Name="SQL" Type="String" /></SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
