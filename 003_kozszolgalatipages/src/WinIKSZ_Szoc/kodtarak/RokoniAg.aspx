<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.RokoniAg" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <table id="table_Feltetelek" runat="server">
        <tr>
            <td>
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindIsInHaztartas" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindIsInFamily" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindIsInApolasi" runat="server" />
            </td>
        </tr>
    </table>
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT SzeRokoniAg.* FROM SzeRokoniAg WHERE 1=1" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <asp:CheckBox ID="CheckBoxOurs" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsInHaztartas" runat="server" />
                    <uc:InputText ID="InputTextMEGNEVEZES" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleSorrend" runat="server" />
                    <asp:Label ID="LabelRokoniAg" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsRokoniag" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonRokoniag" runat="server" />
                    <asp:Label ID="LabelPtellIDApoloSzemely" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellIDApoloSzemely" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonApoloSzemely" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsInFamily" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsInApolasi" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleRogzito" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleRogzitesDatuma" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBMainId" runat="server" />
                    <uc:Popup ID="PopupRokoniag" runat="server" />
                    <uc:Popup ID="PopupPtellApoloSzemely" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
