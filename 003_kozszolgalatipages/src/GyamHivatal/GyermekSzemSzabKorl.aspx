<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.GyermekSzemSzabKorl" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivGyermekSzemSzabKorl Q WHERE (1=1)" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai1" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleIntezkedes_" runat="server" Field="Intezkedes" />
                        <uc:InputDropDownSimple ID="InputDropDownSimplePanaszBenyujto_" runat="server" Field="PanaszBenyujto" />
                        <uc:UgyfelAlapControl ID="MyPanaszBenyujtoGyermekID" runat="server" />
                        <uc:UgyfelAlapControl ID="MyPanaszBenyujtoGyamID" runat="server" />
                        <uc:UgyfelAlapControl ID="MyPanaszBenyujtoKepviseloID" runat="server" />
                        <uc:InputDate ID="InputDatePanaszDatum_" runat="server" Field="PanaszDatum" />
                        <uc:BreakLine ID="BLPanaszDatumUtan" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleIntezkedesDetails_" runat="server" Field="IntezkedesDetails" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPanaszBenyujtoGyermekID" runat="server" Field="PanaszBenyujtoGyermekID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPanaszBenyujtoGyamID" runat="server" Field="PanaszBenyujtoGyamID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPanaszBenyujtoKepviseloID" runat="server" Field="PanaszBenyujtoKepviseloID" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine7" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
