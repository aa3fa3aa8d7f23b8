<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.TerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermeke" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="MasterGridViewData" runat="server" />
                    <asp:SqlDataSource ID="qMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain Q" />
                </ContentTemplate>
            </uc:SzukitoControl>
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
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <asp:Label ID="LabelLHTelepID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsLHTelepID" runat="server" Field="LHTelepID" />
                        <uc:BrowseButton ID="BrowseButtonLakoHelyBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVLHTelepID" runat="server" ControlToValidate="TextBoxInPairsLHTelepID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RFVLHTelepID" />
                        <asp:Label ID="LabelLHUtcaID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsLHUtcaID" runat="server" Field="LHUtcaID" />
                        <uc:BrowseButton ID="BrowseButtonKozteruletBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVLHUtcaID" runat="server" ControlToValidate="TextBoxInPairsLHUtcaID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="RFVLHUtcaID" />
                        <asp:Label ID="LabelLHHazszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLHHazszam" runat="server" Field="LHHazszam" />
                        <asp:RequiredFieldValidator ID="RFVLHHazszam" runat="server" ControlToValidate="TextBoxDBLHHazszam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="RFVLHHazszam" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOrokbefogEng_" runat="server" Field="OrokbefogEng" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTitkosTerhesseg_" runat="server" Field="TitkosTerhesseg" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE TerhEltitkID=@TerhEltitkID">
                            <SelectParameters><asp:SessionParameter Name="TerhEltitkID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                        <uc:Popup ID="PopupLakHely" runat="server" />
                        <uc:Popup ID="PopupUtca" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
