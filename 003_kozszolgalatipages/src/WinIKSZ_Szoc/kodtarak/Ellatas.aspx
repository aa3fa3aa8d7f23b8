<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Ellatas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="EllFormaID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T.* FROM EllForma T WHERE T.MODULID = @MODULID">
                <SelectParameters>
                    <asp:Parameter Name="MODULID" />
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
                    <asp:Label ID="LabelEllForma" runat="server" />
                    <asp:TextBox ID="TextBoxEllForma" runat="server" />
                    <asp:Label ID="LabelRovidnev" runat="server" />
                    <asp:TextBox ID="TextBoxRovidnev" runat="server" />
                    <asp:Label ID="LabelSegely_kod" runat="server" />
                    <asp:TextBox ID="TextBoxSegely_kod" runat="server" />
                    <asp:Label ID="LabelSegely_tip" runat="server" />
                    <asp:TextBox ID="TextBoxSegely_tip" runat="server" />
                    <asp:Label ID="LabelEllFormaID" runat="server" />
                    <asp:TextBox ID="TextBoxEllFormaID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
