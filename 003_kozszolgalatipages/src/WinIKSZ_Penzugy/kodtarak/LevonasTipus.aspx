<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.kodtarak.LevonasTipus" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="LevonasJogcimID" AllowPaging="true" AllowSorting="true">
                        <Columns>
                            <asp:BoundField DataField="LevonasJogcimID" HeaderText="LevonasJogcimID" SortExpression="LevonasJogcimID" />
                            <asp:BoundField DataField="LevonasJogcim" HeaderText="LevonasJogcim" SortExpression="LevonasJogcim" />
                            <asp:BoundField DataField="Osszeg" HeaderText="Osszeg" SortExpression="Osszeg" />
                            <asp:BoundField DataField="Szazalek" HeaderText="Szazalek" SortExpression="Szazalek" />
                            <asp:BoundField DataField="Aktiv" HeaderText="Aktiv" SortExpression="Aktiv" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT LevonasJogcimID, LevonasJogcim, Osszeg, Szazalek, Aktiv FROM LevonasJogcim WHERE 1=1 AND (DBTipus = 2 OR DBTipus = @DBTipus)">
                        <SelectParameters>
                            <asp:Parameter Name="DBTipus" Type="String" DefaultValue="" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Levonás típus adatai">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputText ID="InputTextLevonasJogcim" runat="server" Field="LevonasJogcim" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="InputTextSimpleOsszeg" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" Field="Osszeg" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzazalek" runat="server" TargetControlID="InputTextSimpleSzazalek" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleSzazalek" runat="server" Field="Szazalek" />
                        <uc:MessageControl ID="MessageControlMertek" runat="server" />
                        <asp:CheckBox ID="CheckBoxAktiv" runat="server" />
                        <uc:InputDropDown ID="InputDropDownCelJogiSzemelyID" runat="server" Field="CelJogiSzemelyID" />
                        <uc:BrowseButton ID="BrowseButtonJogiSzemely" runat="server" />
                        <asp:ImageButton ID="Buttonalkalmaz" runat="server" />
                        <asp:Label ID="LabelAlkalmaz" runat="server" />
                        <uc:InputDropDown ID="InputDropDownLevonasCsoportID" runat="server" Field="LevonasCsoportID" />
                        <uc:InputDropDown ID="InputDropDownKshStatID" runat="server" Field="KshStatID" />
                        <asp:CheckBox ID="CheckBoxVisszafizetes" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonPTellKodID" runat="server" Field="PTellKodID" />
                        <uc:InputTextSimple ID="InputTextSimpleDBTipus" runat="server" Field="DBTipus" />
                        <uc:Popup ID="PopupPtellKodtar" runat="server" />
                        <uc:Popup ID="PopupJogiSzemely" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
