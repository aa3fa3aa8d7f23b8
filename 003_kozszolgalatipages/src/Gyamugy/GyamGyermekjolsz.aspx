<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.GyamGyermekjolsz" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    <asp:Panel ID="PanelSzukitoMezok" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyamGyermJolsz" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="Labelnev" runat="server" AssociatedControlID="TextBoxDBnev" Text="Név" />
                        <BelneDex:TextBoxDB ID="TextBoxDBnev" runat="server" Field="nev" Kotelezo="1" />
                        <asp:RequiredFieldValidator ID="ValSzeUgyfelID" runat="server" ControlToValidate="TextBoxDBnev" Display="None" ErrorMessage="A név megadása kötelező!" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="ValSzeUgyfelID" />
                        <asp:Literal ID="Literaltelepulesid" runat="server" Text="Település" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairstelepulesid" runat="server" Field="telepulesid" />
                        <uc:BrowseButton ID="BrowseButtonCimHely" runat="server" />
                        <asp:Literal ID="Literalutcaid" runat="server" Text="Utca" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsutcaid" runat="server" Field="utcaid" />
                        <uc:BrowseButton ID="BrowseButtonUtca" runat="server" />
                        <asp:Literal ID="Literalhazszam" runat="server" Text="Házszám" />
                        <BelneDex:TextBoxDB ID="TextBoxDBhazszam" runat="server" Field="hazszam" />
                        <uc:Popup ID="PopupCimHely" runat="server" />
                        <uc:Popup ID="PopupUtca" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
