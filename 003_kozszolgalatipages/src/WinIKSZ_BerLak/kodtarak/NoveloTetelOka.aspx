<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.NoveloTetelOka" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" AllowSorting="true">
                        <Columns>
                            <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="ID" />
                            <asp:BoundField DataField="Megnevezes" HeaderText="Megnevezes" SortExpression="Megnevezes" />
                            <asp:BoundField DataField="Szazalek" HeaderText="Szazalek" SortExpression="Szazalek" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes, Szazalek FROM BerLakNovelesOk WHERE 1=1"></asp:SqlDataSource>
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerNoveloTetelOkaMain" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelNoveloTetelOka1" runat="server" HeaderText="TabPanelNoveloTetelOka1">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputText ID="InputTextMegnevezes" runat="server" Field="Megnevezes" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzazalek" runat="server" TargetControlID="InputTextSimpleSzazalek" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleSzazalek" runat="server" Field="Szazalek" />
                        <asp:CheckBox ID="CheckBoxAktiv" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
