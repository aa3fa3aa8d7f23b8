<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.kodtarak.EllatasHatarido" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="ID" />
                        <asp:BoundField DataField="EllFormaID" HeaderText="EllFormaID" SortExpression="EllFormaID" />
                        <asp:BoundField DataField="JogcimID" HeaderText="JogcimID" SortExpression="JogcimID" />
                        <asp:BoundField DataField="Honap" HeaderText="Honap" SortExpression="Honap" />
                        <asp:BoundField DataField="Nap" HeaderText="Nap" SortExpression="Nap" />
                        <asp:BoundField DataField="Rogzito" HeaderText="Rogzito" SortExpression="Rogzito" />
                        <asp:BoundField DataField="RogzitesDatuma" HeaderText="RogzitesDatuma" SortExpression="RogzitesDatuma" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, EllFormaID, JogcimID, Honap, Nap, Rogzito, RogzitesDatuma FROM PugyEllatasHatarido WHERE 1=1 AND ModulID = @ModulID AND (DBTipus = 2 OR DBTipus = @DBTipus)">
                    <SelectParameters>
                        <asp:Parameter Name="ModulID" Type="String" DefaultValue="" />
                        <asp:Parameter Name="DBTipus" Type="String" DefaultValue="" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Határidő adatai">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <asp:CheckBox ID="CheckBoxOurs" runat="server" />
                        <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
                        <asp:Label ID="LabelMonthTime" runat="server" />
                        <asp:DropDownList ID="DropDownListMonthTime" runat="server">
                            <asp:ListItem Value="0" Text="0" />
                            <asp:ListItem Value="1" Text="1" />
                            <asp:ListItem Value="2" Text="2" />
                            <asp:ListItem Value="3" Text="3" />
                            <asp:ListItem Value="4" Text="4" />
                            <asp:ListItem Value="5" Text="5" />
                            <asp:ListItem Value="6" Text="6" />
                            <asp:ListItem Value="7" Text="7" />
                            <asp:ListItem Value="8" Text="8" />
                            <asp:ListItem Value="9" Text="9" />
                            <asp:ListItem Value="10" Text="10" />
                            <asp:ListItem Value="11" Text="11" />
                            <asp:ListItem Value="12" Text="12" />
                        </asp:DropDownList>
                        <asp:Label ID="LabelDayTime" runat="server" />
                        <asp:DropDownList ID="DropDownListDayTime" runat="server">
                            <asp:ListItem Value="0" Text="0" />
                            <asp:ListItem Value="1" Text="1" />
                            <asp:ListItem Value="2" Text="2" />
                            <asp:ListItem Value="3" Text="3" />
                            <asp:ListItem Value="4" Text="4" />
                            <asp:ListItem Value="5" Text="5" />
                            <asp:ListItem Value="6" Text="6" />
                            <asp:ListItem Value="7" Text="7" />
                            <asp:ListItem Value="8" Text="8" />
                            <asp:ListItem Value="9" Text="9" />
                            <asp:ListItem Value="10" Text="10" />
                            <asp:ListItem Value="11" Text="11" />
                            <asp:ListItem Value="12" Text="12" />
                            <asp:ListItem Value="13" Text="13" />
                            <asp:ListItem Value="14" Text="14" />
                            <asp:ListItem Value="15" Text="15" />
                            <asp:ListItem Value="16" Text="16" />
                            <asp:ListItem Value="17" Text="17" />
                            <asp:ListItem Value="18" Text="18" />
                            <asp:ListItem Value="19" Text="19" />
                            <asp:ListItem Value="20" Text="20" />
                            <asp:ListItem Value="21" Text="21" />
                            <asp:ListItem Value="22" Text="22" />
                            <asp:ListItem Value="23" Text="23" />
                            <asp:ListItem Value="24" Text="24" />
                            <asp:ListItem Value="25" Text="25" />
                            <asp:ListItem Value="26" Text="26" />
                            <asp:ListItem Value="27" Text="27" />
                            <asp:ListItem Value="28" Text="28" />
                            <asp:ListItem Value="29" Text="29" />
                            <asp:ListItem Value="30" Text="30" />
                            <asp:ListItem Value="31" Text="31" />
                        </asp:DropDownList>
                        <asp:Label ID="LabelRogzito" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzito" runat="server" Field="Rogzito" />
                        <asp:Label ID="LabelRogzitesDatuma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMainId" runat="server" Field="ID" />
                        <uc:Popup ID="PopupEllatasJogcim" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
