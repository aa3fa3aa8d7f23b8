<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.NevezettGyam" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
        <asp:GridView ID="GridViewData" runat="server" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivNevezettGyamMain Q" />
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <asp:Label ID="LabelDatum" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" Field="Datum" />
                        <uc:MessageControl ID="MSGCsaladElottDatum" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsCsaladValaszt" runat="server" Field="CsaladValaszt" />
                        <uc:BrowseControl ID="BrowseControlCsaladValasztBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCsaladID" runat="server" Field="CsaladID" />
                        <asp:Label ID="LabelGyermekID" runat="server" />
                        <asp:DropDownList ID="DropDownListGyermekID" runat="server" AutoPostBack="true" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyermekID" runat="server" Field="GyermekID" />
                        <asp:TextBox ID="TextBoxGyermekSzulH" runat="server" />
                        <asp:TextBox ID="TextBoxGyermekAllamP" runat="server" />
                        <asp:TextBox ID="TextBoxGyermekLakh" runat="server" />
                        <asp:TextBox ID="TextBoxGyermekTartH" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:BrowseControl ID="BrowseControlUgyfelIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxszulHelyIdo" runat="server" />
                        <asp:TextBox ID="TextBoxAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxLakh" runat="server" />
                        <asp:TextBox ID="TextBoxTarth" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGyamsKizartID" runat="server" Field="GyamsKizartID" />
                        <uc:BrowseControl ID="BrowseControlGyamsKizartIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxGyamsKizartSzulH" runat="server" />
                        <asp:TextBox ID="TextBoxGyamsKizartAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxGyamsKizartLHely" runat="server" />
                        <asp:TextBox ID="TextBoxGyamsKizartTHely" runat="server" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
