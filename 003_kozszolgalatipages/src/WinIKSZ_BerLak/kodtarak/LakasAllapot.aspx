<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.LakasAllapot" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" AllowSorting="true">
                        <Columns>
                            <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="ID" />
                            <asp:BoundField DataField="Megnevezes" HeaderText="Megnevezes" SortExpression="Megnevezes" />
                            <asp:BoundField DataField="Aktivitas" HeaderText="Aktivitas" SortExpression="Aktivitas" />
                            <asp:BoundField DataField="Ours" HeaderText="Ours" SortExpression="Ours" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes, Aktivitas, Ours FROM BerLakAllapot WHERE 1=1"></asp:SqlDataSource>
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputText ID="InputTextMegnevezes" runat="server" Field="Megnevezes" />
                        <uc:InputDropDown ID="InputDropDownAktivitas" runat="server" Field="Aktivitas" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOurs" runat="server" Field="Ours" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
