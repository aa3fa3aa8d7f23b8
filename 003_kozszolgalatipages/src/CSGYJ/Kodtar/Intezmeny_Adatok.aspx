<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.CSGYJ.Kodtar.Intezmeny_Adatok" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM Intezmeny" />
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesNev" Label="Település Név" />
                        <uc:Popup ID="PopupCimHely" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaNev" Label="Utca Név" />
                        <uc:Popup ID="PopupUtca" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
