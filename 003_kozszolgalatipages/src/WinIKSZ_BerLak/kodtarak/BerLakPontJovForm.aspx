<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakPontJovForm" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="ID" />
                        <asp:BoundField DataField="MinimumJov" HeaderText="MinimumJov" SortExpression="MinimumJov" />
                        <asp:BoundField DataField="MaximumJov" HeaderText="MaximumJov" SortExpression="MaximumJov" />
                        <asp:BoundField DataField="MinimumFo" HeaderText="MinimumFo" SortExpression="MinimumFo" />
                        <asp:BoundField DataField="MaximumFo" HeaderText="MaximumFo" SortExpression="MaximumFo" />
                        <asp:BoundField DataField="Pont" HeaderText="Pont" SortExpression="Pont" />
                        <asp:BoundField DataField="Activ" HeaderText="Activ" SortExpression="Activ" />
                        <asp:BoundField DataField="GroupID" HeaderText="GroupID" SortExpression="GroupID" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, MinimumJov, MaximumJov, MinimumFo, MaximumFo, Pont, Activ, GroupID FROM BerLakPontJov WHERE 1=1"></asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputText ID="InputTextMinimumJov" runat="server" Field="MinimumJov" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMinimumJov" runat="server" TargetControlID="InputTextMinimumJov" FilterType="Numbers" />
                        <uc:InputText ID="InputTextMaximumJov" runat="server" Field="MaximumJov" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMaximumJov" runat="server" TargetControlID="InputTextMaximumJov" FilterType="Numbers" />
                        <uc:InputText ID="InputTextMinimumFo" runat="server" Field="MinimumFo" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMinimumFo" runat="server" TargetControlID="InputTextMinimumFo" FilterType="Numbers" />
                        <uc:InputText ID="InputTextMaximumFo" runat="server" Field="MaximumFo" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMaximumFo" runat="server" TargetControlID="InputTextMaximumFo" FilterType="Numbers" />
                        <uc:InputText ID="InputTextPont" runat="server" Field="Pont" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderPont" runat="server" TargetControlID="InputTextPont" FilterType="Numbers" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxActiv" runat="server" Field="Activ" />
                        <uc:InputDropDown ID="InputDropDownGroupID" runat="server" Field="GroupID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
