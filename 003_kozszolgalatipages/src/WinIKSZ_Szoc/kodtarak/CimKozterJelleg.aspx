<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.CimKozterJelleg" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="KozJellegID" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T.* FROM CimKozterJellege T" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Közterület jellege">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <asp:Label ID="LabelPtellID" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonKozteruletJellege" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleFSZH_ID" runat="server" Visible="false" />
                    <uc:FokaKod ID="MyFokaKod" runat="server" />
                    <uc:InputDate ID="InputDateModifyDate" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsModifyUserID" runat="server" />
                </asp:Panel>
                <uc:Popup ID="PopupPtellKozteruletJellege" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
