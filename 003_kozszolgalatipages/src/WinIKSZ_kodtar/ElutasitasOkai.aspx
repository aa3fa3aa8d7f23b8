<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.ElutasitasOkai" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllElutasitasOka" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <uc:InputText ID="InputTextNEV" runat="server" Field="NEV" Label="Név" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputDropDown ID="InputDropDownEllFormaID" runat="server" Field="EllFormaID" Label="Ell Forma" />
                        <asp:Label ID="LabelPtellID" runat="server" Text="Ptell" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" Field="PtellID" />
                        <uc:BrowseButton ID="BrowseButtonElutasitasOka" runat="server" />
                        <asp:CheckBox ID="CheckBoxAktiv" runat="server" Text="Aktív" />
                        <asp:CheckBox ID="CheckBoxours" runat="server" Text="Saját" />
                        <uc:Popup ID="PopupPtellKodtar" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
