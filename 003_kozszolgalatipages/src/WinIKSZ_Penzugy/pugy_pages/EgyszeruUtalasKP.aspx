<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Penzugy/EgyszeruUtalas.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.EgyszeruUtalasKP" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ2" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ2" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="PugyBontasID" AllowPaging="true" AllowSorting="true">
                        <Columns>
                            <asp:BoundField DataField="PugyBontasID" HeaderText="Azonosító" />
                            <asp:BoundField DataField="CimzettNev" HeaderText="Címzett" SortExpression="CimzettNev" />
                            <asp:BoundField DataField="EllFormaTeljesNev" HeaderText="Ellátás" SortExpression="EllFormaTeljesNev" />
                            <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="Kifizetendo" HeaderText="Fizetendő" SortExpression="Kifizetendo" />
                            <asp:BoundField DataField="KifizetendoKerek" HeaderText="Fizetendő" SortExpression="KifizetendoKerek" />
                            <asp:BoundField DataField="JogcimTeljesNev" HeaderText="Jogcím" SortExpression="JogcimTeljesNev" />
                            <asp:BoundField DataField="FelvUgyiratszam" HeaderText="Ügyiratszám" SortExpression="FelvUgyiratszam" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT B.PugyBontasID, B.CimzettNev, B.EllFormaTeljesNev, B.EsedekesDatum, B.Kifizetendo, B.KifizetendoKerek, B.JogcimTeljesNev, B.FelvUgyiratszam FROM PugyTetelekWebViewFirst B WHERE 1=1">
                        <SelectParameters><asp:Parameter Name="Wheredetail" Type="String" /></SelectParameters>
                    </asp:SqlDataSource>
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Állomány adatai">
                <ContentTemplate>
                    <asp:XmlDataSource ID="XmlActions" runat="server" />
                    <asp:SqlDataSource ID="dsPenznem" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:RadioButtonList ID="RadioButtonListNyomtatvanyok" runat="server">
                            <asp:ListItem Value="0" Text="Kifizetési jegyzék" />
                            <asp:ListItem Value="1" Text="Kifizetési jegyzék (tömör)" />
                            <asp:ListItem Value="2" Text="Címletjegyzék" />
                            <asp:ListItem Value="3" Text="Kifizetési jegyzék levonásokkal" />
                        </asp:RadioButtonList>
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOsszesen" runat="server" />
                        <asp:Label ID="LabelCaptionNyomtatvany" runat="server" />
                        <asp:Label ID="LabelHivatalSzamlaszam" runat="server" />
                        <asp:DropDownList ID="DropDownListHivatalSzamlaszam" runat="server" DataSourceID="DSSzamlaszam" DataTextField="Megnevezes" DataValueField="PugyUtalasTipusID" />
                        <asp:SqlDataSource ID="DSSzamlaszam" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT PugyUtalasTipusID, Szamlaszam+' '+PugyUtalasTipus AS Megnevezes FROM PugyUtalasTipus WHERE Aktiv=1 AND ISNULL(Szamlaszam,'')&lt;&gt;'' AND UtalasFajta IS NULL ORDER BY PugyUtalasTipus" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
