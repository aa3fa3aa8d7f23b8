<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.HazKotEng" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="UgyfelNev" SortExpression="UgyfelNev" />
                    <asp:BoundField DataField="SSzulIdo" SortExpression="SSzulIdo" />
                    <asp:BoundField DataField="S2SzulIdo" SortExpression="S2SzulIdo" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivHazKotEng Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfel2ID" runat="server" Field="Ugyfel2ID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok2" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok2" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <asp:Label ID="LabelAnyaKonyvVezetoID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsAnyaKonyvVezetoID_" runat="server" Field="AnyaKonyvVezetoID" />
                        <uc:BrowseButton ID="BrowseButtonAnyaKonyvVezetoIDBrowse" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzemelyesMeghallgatas_" runat="server" Field="SzemelyesMeghallgatas" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKornyezetTanulmany_" runat="server" Field="KornyezetTanulmany" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVarandos_" runat="server" Field="Varandos" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyvSzakell_" runat="server" Field="GyvSzakell" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVedVet" runat="server" Field="VedVet" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHazassagMegtortent_" runat="server" Field="HazassagMegtortent" AutoPostBack="true" />
                        <uc:InputDate ID="InputDateHazKotDatuma_" runat="server" Field="HazKotDatuma" />
                        <uc:ImageLinkButton ID="ILBOnjoguUpdate" runat="server" />
                        <asp:Label ID="LabelOnjoguUpdate" runat="server" />
                        <uc:Popup ID="PopupAnyakonyvvezeto" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE HazKotID=@HazKotID">
                            <SelectParameters><asp:SessionParameter Name="HazKotID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
