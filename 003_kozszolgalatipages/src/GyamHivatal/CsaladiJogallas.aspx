<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.CsaladiJogallas" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.*, R.nev AS RendezesModjaNev FROM GyHivCsalJogallasMain Q LEFT OUTER JOIN $ R ON R.id=Q.RendezesModja" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMehmagApa" runat="server" Field="MehmagApa" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMehmagAnya" runat="server" Field="MehmagAnya" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMehMagzat" runat="server" Field="MehMagzat" AutoPostBack="true" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNevGyHivAltalMega" runat="server" Field="NevGyHivAltalMega" />
                        <div id="div_CsaladIns" runat="server"></div>
                        <uc:ImageLinkButton ID="ILBAutoCsaladIns" runat="server" />
                        <asp:Label ID="LBLAutoInsCsalad" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Label ID="LabelRendezesMod" runat="server" />
                        <asp:DropDownList ID="DropDownListRendezesModja" runat="server" AutoPostBack="true" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorRendezesModja" runat="server" ControlToValidate="DropDownListRendezesModja" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderRendezesModja" runat="server" TargetControlID="RequiredFieldValidatorRendezesModja" />
                        <asp:Panel ID="div_A" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBA_JegyzkID" runat="server" Field="A_JegyzkID" />
                        <asp:Panel ID="PanelAJegyzk" runat="server" />
                        <asp:TextBox ID="TextBoxA_JegyzK_Szerv" runat="server" />
                        <uc:BrowseControl ID="BrowseControlA_JegyzkIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxA_JegyzK_Keszitette" runat="server" />
                        <asp:TextBox ID="TextBoxA_JegyzK_Szama" runat="server" />
                        <asp:TextBox ID="TextBoxA_JegyzK_Kelte" runat="server" />
                        <uc:Popup ID="PopupJegyzokonyv" runat="server" />
                        <asp:Panel ID="div_B" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsB_HatHozGyamhID_" runat="server" Field="B_HatHozGyamhID" />
                        <uc:BrowseControl ID="BrowseControlB_HatHozGyamhIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextB_HatSzama_" runat="server" Field="B_HatSzama" />
                        <uc:InputDate ID="InputDateB_Kelte_" runat="server" Field="B_Kelte" />
                        <uc:InputDate ID="InputDateB_Jogeros_" runat="server" Field="B_Jogeros" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <asp:Panel ID="div_C" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsC_EsetiGID_" runat="server" Field="C_EsetiGID" />
                        <uc:BrowseControl ID="BrowseControlC_EsetiGIDBrowse" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputText ID="InputTextC_HatSzama_" runat="server" Field="C_HatSzama" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:InputDate ID="InputDateC_HatKelte_" runat="server" Field="C_HatKelte" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputDate ID="InputDateC_HatJogeros_" runat="server" Field="C_HatJogeros" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsC_BirosagID_" runat="server" Field="C_BirosagID" />
                        <uc:BrowseControl ID="BrowseControlC_BirosagIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextC_IteletSzama_" runat="server" Field="C_IteletSzama" />
                        <uc:InputDate ID="InputDateC_Kelte_" runat="server" Field="C_Kelte" />
                        <uc:InputDate ID="InputDateC_Jogeros_" runat="server" Field="C_Jogeros" />
                        <asp:DropDownList ID="DropDownListC_BirosagDontes_" runat="server" />
                        <asp:Panel ID="div_D" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsD_EsetiGKirGyamhID_" runat="server" Field="D_EsetiGKirGyamhID" />
                        <uc:BrowseControl ID="BrowseControlD_EsetiGKirGyamhIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextD_HatSzama_" runat="server" Field="D_HatSzama" />
                        <uc:InputDate ID="InputDateD_Kelte_" runat="server" Field="D_Kelte" />
                        <uc:InputDate ID="InputDateD_Jogeros_" runat="server" Field="D_Jogeros" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsD_EsetiGID_" runat="server" Field="D_EsetiGID" />
                        <uc:BrowseControl ID="BrowseControlD_EsetiGIDBrowse" runat="server" />
                        <div id="Div_D_LHelye" runat="server"></div>
                        <asp:TextBox ID="TextBox__D_LHelye" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsD_BirosagID_" runat="server" Field="D_BirosagID" />
                        <uc:BrowseControl ID="BrowseControlD_BirosagIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextD_IteletSzama_" runat="server" Field="D_IteletSzama" />
                        <uc:InputDate ID="InputDateD_IteletKelte_" runat="server" Field="D_IteletKelte" />
                        <uc:InputDate ID="InputDateD_IteletJogeros_" runat="server" Field="D_IteletJogeros" />
                        <asp:DropDownList ID="DropDownListD_BirosagDontes_" runat="server" />
                        <asp:Panel ID="Div_E" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsE_EsetiGID_" runat="server" Field="E_EsetiGID" />
                        <uc:BrowseControl ID="BrowseControlE_EsetiGIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxE_Szama_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBE_Kelte_" runat="server" Field="E_Kelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TextBoxDBE_Kelte_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator6" runat="server" ControlToValidate="TextBoxDBE_Kelte_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBE_Jogero_" runat="server" Field="E_Jogero" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="TextBoxDBE_Jogero_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator11" runat="server" ControlToValidate="TextBoxDBE_Jogero_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE CsalJogallasID=@CsalJogallasID">
                            <SelectParameters><asp:SessionParameter Name="CsalJogallasID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
