<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakJogcim" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" AllowSorting="true">
                        <Columns>
                            <asp:BoundField DataField="ID" HeaderText="ID" SortExpression="ID" />
                            <asp:BoundField DataField="Megnevezes" HeaderText="Megnevezes" SortExpression="Megnevezes" />
                            <asp:BoundField DataField="GroupID" HeaderText="GroupID" SortExpression="GroupID" />
                            <asp:BoundField DataField="Sorrend" HeaderText="Sorrend" SortExpression="Sorrend" />
                            <asp:BoundField DataField="SzamolasmodID" HeaderText="SzamolasmodID" SortExpression="SzamolasmodID" />
                            <asp:BoundField DataField="LejaratEv" HeaderText="LejaratEv" SortExpression="LejaratEv" />
                            <asp:BoundField DataField="LejaratNap" HeaderText="LejaratNap" SortExpression="LejaratNap" />
                            <asp:BoundField DataField="FelulvizsgalatEv" HeaderText="FelulvizsgalatEv" SortExpression="FelulvizsgalatEv" />
                            <asp:BoundField DataField="FelulvizsgalatHo" HeaderText="FelulvizsgalatHo" SortExpression="FelulvizsgalatHo" />
                            <asp:BoundField DataField="Aktiv" HeaderText="Aktiv" SortExpression="Aktiv" />
                            <asp:BoundField DataField="Kerekites" HeaderText="Kerekites" SortExpression="Kerekites" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes, GroupID, Sorrend, SzamolasmodID, LejaratEv, LejaratNap, FelulvizsgalatEv, FelulvizsgalatHo, Aktiv, Kerekites FROM BerLakJogcim WHERE 1=1"></asp:SqlDataSource>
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
                        <uc:InputDropDownSimple ID="InputDropDownSimpleGroupID" runat="server" Field="GroupID" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSorrend" runat="server" TargetControlID="InputTextSorrend" FilterType="Numbers" />
                        <uc:InputText ID="InputTextSorrend" runat="server" Field="Sorrend" />
                        <uc:InputDropDown ID="InputDropDownSzamolasmodID" runat="server" Field="SzamolasmodID" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLejaratEv" runat="server" TargetControlID="InputTextSimpleLejaratEv" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleLejaratEv" runat="server" Field="LejaratEv" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderLejaratNap" runat="server" TargetControlID="InputTextSimpleLejaratNap" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleLejaratNap" runat="server" Field="LejaratNap" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelulvizsgalatEv" runat="server" TargetControlID="InputTextSimpleFelulvizsgalatEv" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleFelulvizsgalatEv" runat="server" Field="FelulvizsgalatEv" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelulvizsgalatHo" runat="server" TargetControlID="InputTextSimpleFelulvizsgalatHo" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleFelulvizsgalatHo" runat="server" Field="FelulvizsgalatHo" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerekites" runat="server" Field="Kerekites" />
                    </asp:Panel>
                    <asp:Panel ID="PanelKonfortPerAr" runat="server">
                        <asp:Label ID="LabelKepviseltCaption" runat="server" />
                        <asp:GridView ID="GridViewTagok" runat="server" AutoGenerateColumns="false">
                            <Columns>
                                <asp:BoundField DataField="MEGNEVEZES" HeaderText="Komfortfokozat" />
                                <asp:TemplateField HeaderText="Díj (Ft/m2)">
                                    <ItemTemplate><asp:TextBox ID="TextBoxDij" runat="server" Text='<%# Eval("Osszeg") %>' /></ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                        <BelneDex:TextBoxDB ID="TextBoxDBMainID" runat="server" Field="ID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
