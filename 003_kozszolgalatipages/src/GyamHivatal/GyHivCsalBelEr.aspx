<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.GyHivCsalBelEr" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivCsalBelEr Q" />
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
                        <asp:Label ID="LabelUgyfelID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:BrowseControl ID="BrowseControlUgyfelIDBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="ValUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator1" />
                        <div id="div_szemelyi" runat="server"></div>
                        <asp:TextBox ID="TextBoxszulHelyIdo" runat="server" />
                        <asp:TextBox ID="TextBoxAllamP" runat="server" />
                        <asp:TextBox ID="TextBoxAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxLakh" runat="server" />
                        <asp:TextBox ID="TextBoxTarth" runat="server" />
                        <uc:BreakLine ID="BRTesokCheck" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <asp:Label ID="LabelBantalmazo" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsBantalmazoID" runat="server" Field="BantalmazoID" />
                        <uc:BrowseControl ID="BrowseControlBantalmazoID_Browse" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBoxInPairsBantalmazoID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="CompareValidator2" />
                        <div id="div1" runat="server"></div>
                        <asp:TextBox ID="TextBoxBantSzulHelyIdo" runat="server" />
                        <asp:TextBox ID="TextBoxBantAllamP" runat="server" />
                        <asp:TextBox ID="TextBoxBantAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxBantLakh" runat="server" />
                        <asp:TextBox ID="TextBoxBantTarth" runat="server" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <asp:DropDownList ID="DropDownListIntezkedes_" runat="server" AutoPostBack="true" />
                        <asp:Panel ID="PanelBirosagi" runat="server" />
                        <asp:TextBox ID="TextBoxKeresetLevSzam_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKeresetlevelKelte_" runat="server" Field="KeresetlevelKelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="TextBoxDBKeresetlevelKelte_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TextBoxDBKeresetlevelKelte_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsEljaroBirID_" runat="server" Field="EljaroBirID" />
                        <uc:BrowseControl ID="BrowseControlEljaroBirIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxIteletSzam_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIteletKelt_" runat="server" Field="IteletKelt" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="TextBoxDBIteletKelt_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator3" runat="server" ControlToValidate="TextBoxDBIteletKelt_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIteletJogero_" runat="server" Field="IteletJogero" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender10" runat="server" TargetControlID="TextBoxDBIteletJogero_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator9" runat="server" ControlToValidate="TextBoxDBIteletJogero_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:DropDownList ID="DropDownListBirDontes_" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:DropDownList ID="DropDownListHatForras_" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE CsalBelErID=@CsalBelErID">
                            <SelectParameters><asp:SessionParameter Name="CsalBelErID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
