<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.Helyettesites" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM IktHelyettesek" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="LabelHelyettesitettID" runat="server" Text="Helyettesitett" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorHelyettesitettID" runat="server" ControlToValidate="TextBoxInPairsHelyettesitettID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHelyettesitettID" runat="server" TargetControlID="RequiredFieldValidatorHelyettesitettID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsHelyettesitettID" runat="server" Field="HelyettesitettID" />
                        <uc:BrowseControl ID="BrowseControlHelyettesitettIDBrowse" runat="server" />
                        <asp:Label ID="LabelHelyettesitettSzulDat" runat="server" Text="Helyettesitett Szül. Dat" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsHelyettesitettSzulDat" runat="server" Field="HelyettesitettSzulDat" />
                        <asp:Label ID="LabelHelyettesID" runat="server" Text="Helyettes" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorHelyettesID" runat="server" ControlToValidate="TextBoxInPairsHelyettesID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHelyettesID" runat="server" TargetControlID="RequiredFieldValidatorHelyettesID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsHelyettesID" runat="server" Field="HelyettesID" />
                        <uc:BrowseControl ID="BrowseControlHelyettesIDBrowse" runat="server" />
                        <asp:Label ID="LabelHelyettesSzulDat" runat="server" Text="Helyettes Szül. Dat" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsHelyettesSzulDat" runat="server" Field="HelyettesSzulDat" />
                        <uc:InputDate ID="InputDateKezdete" runat="server" Field="Kezdete" Label="Kezdete" />
                        <uc:InputDate ID="InputDateVege" runat="server" Field="Vege" Label="Vége" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
