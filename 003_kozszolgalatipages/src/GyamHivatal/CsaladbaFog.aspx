<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.CsaladbaFog" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT M.*, L.nev AS EAllapot FROM GyHivCsalFogMain M LEFT OUTER JOIN $L L ON L.id=M.EljarasAllapot" />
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
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <asp:Label ID="LabelCsalFogadoID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsCsalFogadoID" runat="server" Field="CsalFogadoID" />
                        <uc:BrowseButton ID="BrowseButtonCsalFogado1IDBrowse" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVCsalFogadoID" runat="server" ControlToValidate="TextBoxInPairsCsalFogadoID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RFVCsalFogadoID" />
                        <div id="divgdf6g876dfg" runat="server"></div>
                        <asp:TextBox ID="TextBoxCSFSzul" runat="server" />
                        <asp:TextBox ID="TextBoxCSFAllamp" runat="server" />
                        <asp:TextBox ID="TextBoxCSFAnyus" runat="server" />
                        <asp:TextBox ID="TextBoxCSFLakh" runat="server" />
                        <asp:TextBox ID="TextBoxCSFThely" runat="server" />
                        <asp:Label ID="Label3" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsCsalFogado2ID" runat="server" Field="CsalFogado2ID" />
                        <uc:BrowseButton ID="BrowseButtonCsalFogado2IDBrowse" runat="server" />
                        <div id="div1" runat="server"></div>
                        <asp:TextBox ID="TextBoxCSF2Szul" runat="server" />
                        <asp:TextBox ID="TextBoxCSF2Allamp" runat="server" />
                        <asp:TextBox ID="TextBoxCSF2Anyus" runat="server" />
                        <asp:TextBox ID="TextBoxCSF2LHely" runat="server" />
                        <asp:TextBox ID="TextBoxCSF2THely" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyamTisz_" runat="server" Field="GyamTisz" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="TextBoxDBGyamTisz_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator11" runat="server" ControlToValidate="TextBoxDBGyamTisz_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVagyonRend_" runat="server" Field="VagyonRend" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                        <uc:Popup ID="PopupCsaladbaFogado1" runat="server" />
                        <uc:Popup ID="PopupCsaladbaFogado2" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE CsalFogID=@CsalFogID">
                            <SelectParameters><asp:SessionParameter Name="CsalFogID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFelulvizsgalat" runat="server" HeaderText="Felulvizsgalat">
                <ContentTemplate>
                    <uc:FelulvControls ID="MyFelulvControls" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
