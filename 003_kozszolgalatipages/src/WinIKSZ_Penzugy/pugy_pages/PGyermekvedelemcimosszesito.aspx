<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.PGyermekvedelemcimosszesito" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelMegjeleneto" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="CimzettID" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="CimzettID" HeaderText="Azonosító" SortExpression="CimzettID" />
                        <asp:BoundField DataField="EllFormaTeljesNev" HeaderText="Ellátás" SortExpression="EllFormaTeljesNev" />
                        <asp:BoundField DataField="CimzettNev" HeaderText="Címzett" SortExpression="CimzettNev" />
                        <asp:BoundField DataField="Irszam" HeaderText="Irányítószám" SortExpression="Irszam" />
                        <asp:BoundField DataField="TelepulesNev" HeaderText="Település" SortExpression="TelepulesNev" />
                        <asp:BoundField DataField="Cim" HeaderText="Cím" SortExpression="Cim" />
                        <asp:BoundField DataField="Kifizetendo" HeaderText="Fizetendő" SortExpression="Kifizetendo" />
                        <asp:BoundField DataField="KifizetendoKerek" HeaderText="Fizetendő" SortExpression="KifizetendoKerek" />
                        <asp:BoundField DataField="szama" HeaderText="Tételek" SortExpression="szama" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT P.CimzettID, P.EllFormaTeljesNev, P.CimzettNev, P.Irszam, P.TelepulesNev, P.Utcanev+' '+ISNULL(P.cimzetthazszam,'') AS Cim, P.Kifizetendo, P.KifizetendoKerek, P.szama FROM (SELECT B.EllFormaTeljesNev, B.CimzettID, B.CimzettNev, B.Irszam, B.TelepulesNev, B.Utcanev, B.cimzetthazszam, COUNT(B.CimzettID) AS szama, SUM(B.Kifizetendo) AS Kifizetendo, SUM(dbo.pugykerekit5(B.Kifizetendo,getdate())) AS KifizetendoKerek FROM PugyTetelekWebViewFirst AS B WHERE {0} GROUP BY {1} B.CimzettID, B.CimzettNev, B.CimzettSzamlaSzam, B.Irszam, B.TelepulesNev, B.Utcanev, B.cimzetthazszam, B.EllFormaTeljesNev) AS P" />
            </ContentTemplate>
        </uc:SzukitoControl>
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Címzett">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
