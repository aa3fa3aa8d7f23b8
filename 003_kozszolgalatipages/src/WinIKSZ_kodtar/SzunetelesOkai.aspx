<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.SzunetelesOkai" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"
                    SelectCommand="SELECT S.*, B.nev AS StatBesorolasNev FROM EllSzunetOka S LEFT OUTER JOIN $1 B ON B.id = S.StatBesorolas WHERE (ISNULL(S.Modul, 0) & @modulid) != 0 AND (ISNULL(S.DBTipus, 2) = 2 OR S.DBTipus = @DBTipus)">
                    <SelectParameters>
                        <asp:Parameter Name="modulid" Type="Int32" />
                        <asp:Parameter Name="DBTipus" Type="Int32" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <uc:InputText ID="InputTextSzunetOka" runat="server" Field="SzunetOka" Label="Szünet oka" />
                        <uc:InputDropDown ID="InputDropDownEllFormaID" runat="server" Field="EllFormaID" Label="Ell Forma" />
                        <uc:InputDropDown ID="InputDropDownStatBesorolas" runat="server" Field="StatBesorolas" Label="Stat Besorolas" />
                        <asp:Label ID="LabelPtellID" runat="server" Text="Ptell" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" Field="PtellID" />
                        <uc:BrowseButton ID="BrowseButtonSzunetOka" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:FokaKod ID="MyFokaKod" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_ID" runat="server" Field="FSZH_ID" Label="FOKA azonosító" />
                        <uc:InputTextSimple ID="InputTextSimpleFSZH_KOD" runat="server" Field="FSZH_KOD" Label="FOKA kód" />
                        <BelneDex:TextBoxDB ID="TextBoxDBModul" runat="server" Field="Modul" />
                        <uc:Popup ID="PopupPtellKodtar" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
