<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Hivatal_Adatok" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" DataKeyNames="IntezmenyID" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM Intezmeny" />
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <uc:InputText ID="InputTextIntezmenyNev" runat="server" />
                    <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" />
                    <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleHazszam" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleTelefon" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderImportAzon" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleFax" runat="server" />
                    <uc:InputText ID="InputTextEMail" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="TabPanel1" />
                    <uc:InputPairsButton ID="InputPairsButtonUgyintezo" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" />
                    <uc:Popup ID="PopupCimHely" runat="server" />
                    <uc:Popup ID="PopupUtca" runat="server" />
                    <uc:Popup ID="PopupUgyintezo" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
