<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.KiegeszitoAdatFajtak" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllatasPlusTorzs WHERE (DBTipus = 2 OR DBTipus = @DBTipus) AND ModulID = @ModulID">
                <SelectParameters>
                    <asp:Parameter Name="DBTipus" />
                    <asp:Parameter Name="ModulID" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <uc:InputText ID="InputTextMegnevezes" runat="server" />
                    <uc:InputDropDown ID="InputDropDownEllFormaID" runat="server" />
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                    <asp:Panel ID="PanelControlChange" runat="server" />
                    <uc:InputDropDown ID="InputDropDownControlType" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSort" runat="server" TargetControlID="InputTextSort" />
                    <uc:InputText ID="InputTextSort" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMaxLength" runat="server" TargetControlID="InputTextMaxLength" />
                    <uc:InputText ID="InputTextMaxLength" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleValtozo" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
