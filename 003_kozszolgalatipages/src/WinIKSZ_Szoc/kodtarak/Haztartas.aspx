<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Haztartas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MasterHolder" runat="server">
    <ajaxToolkit:FilteredTextBoxExtender ID="TAJFeltetel_FilteredTextBoxExtender" runat="server" TargetControlID="InputTextTAJFeltetel" />
    <uc:InputTextSimple ID="InputTextTAJFeltetel" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewHaztartas" runat="server" DataKeyNames="HaztartasID" />
            <asp:SqlDataSource ID="dsHaztartas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT H.* FROM SzeHaztartas H WHERE 1=1 ORDER BY H.HaztartasID" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelMasterAdatok" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelHaztartasAdatok" runat="server">
                    <div id="Tag_adatok" runat="server">
                        <asp:Label ID="LabelTag_adatok" runat="server" />
                        <uc:MessageControl ID="MessageControlGrid" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKorlatozott" runat="server" />
                    </div>
                    <asp:Label ID="LabelUgyfelIDMaster" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelIDMaster" runat="server" ControlToValidate="TextBoxInPairsUgyfelIDMaster" Display="None" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelIDMaster" runat="server" TargetControlID="RequiredFieldValidatorUgyfelIDMaster" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelIDMaster" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonUgyfelIDM" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleMSzulido" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleMAnyjaNeve" runat="server" />
                    <asp:Label ID="LabelHaztartasCim" runat="server" />
                    <asp:DropDownList ID="DropDownListHaztartasCim" runat="server" />
                    <asp:UpdatePanel ID="UpdatePanelSzerepkorMaster" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="PanelSzerepkorDataMaster" runat="server">
                                <uc:InputDropDownSimple ID="InputDropDownSimpleRokoniAgIDMaster" runat="server" AutoPostBack="true" />
                                <uc:InputTextSimple ID="InputTextSzerepkorEgyebMaster" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                    <uc:InputDropDown ID="InputDropDownLakHasznalatIDMaster" runat="server" />
                    <div id="divBrowseButtonLakHasznalatM" runat="server">
                        <uc:BrowseButton ID="BrowseButtonLakHasznalatM" runat="server" />
                    </div>
                    <asp:Label ID="LabelCaptionEgyuttlakokAdatai" runat="server" />
                    <uc:InputDropDown ID="InputDropDownCsaladiOsszetetelID" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleEgyuttlakok" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleGyermekekSzama" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" />
                    <asp:Label ID="LabelLakas_adatok" runat="server" />
                    <uc:InputDropDown ID="InputDropDownKomfort" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAlapterulet" runat="server" TargetControlID="InputTextSimpleAlapterulet" />
                    <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzobaszam" runat="server" TargetControlID="InputTextSimpleSzobaszam" />
                    <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelszobaszam" runat="server" TargetControlID="InputTextSimpleFelszobaszam" />
                    <uc:InputTextSimple ID="InputTextSimpleFelszobaszam" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleHSNYLakokornyezetMinosege" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleHSNYLakasAllapota" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBKezdete" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBTelepulesID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBUtcaID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBHSZvHRSZ" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBEpulet" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBLepcsoHaz" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBEmelet" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBAjto" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBHazSz" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBHelyrajziszam" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBCimTipusID" runat="server" />
                    <uc:Popup ID="PopupUgyfelM" runat="server" />
                    <asp:Panel ID="PanelAtkoltoztet" runat="server">
                        <asp:Panel ID="PanelHaztartasCim" runat="server">
                            <asp:Label ID="LabelUjCim" runat="server" />
                            <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" />
                            <asp:Label ID="LabelHSZvHRSZ" runat="server" />
                            <BelneDex:DropDownListDB ID="DropDownListDBHSZvHRSZ" runat="server" AutoPostBack="true" />
                            <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleHazSz" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleEpulet" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleLepcsoHaz" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleEmelet" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleAjto" runat="server" />
                            <uc:InputTextSimple ID="InputTextSimpleHelyrajziszam" runat="server" />
                        </asp:Panel>
                        <asp:Label ID="LabelTagok" runat="server" />
                        <asp:GridView ID="GridViewAtkoltoz" runat="server" />
                        <%-- takes dsTag's query when the moving panel opens --%>
                        <asp:SqlDataSource ID="SqlDataSourceAtkoltoz" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Label ID="LabelFeltetelek" runat="server" />
                        <%-- which addresses of the moved members change with the household (MasterKolt_Trans_Click reads the index) --%>
                        <asp:RadioButtonList ID="RadioButtonListFeltetel" runat="server">
                            <asp:ListItem Value="0" Text="Minden" />
                            <asp:ListItem Value="1" Text="Titkári, ha van nem létezők" />
                            <asp:ListItem Value="2" Text="Titkári, ha van nem létezők + tartózkodási helyek" />
                            <asp:ListItem Value="3" Text="Tartózkodási helyek" />
                            <asp:ListItem Value="4" Text="Levelezési + tartózkodási hely" />
                        </asp:RadioButtonList>
                        <asp:Panel ID="PanelAtkoltozesVezerlo" runat="server">
                            <asp:ImageButton ID="ImageButtonMasterKolt_Cancel" runat="server" />
                            <asp:Label ID="LblMasterKolt_Cancel" runat="server" />
                            <asp:ImageButton ID="ImageButtonMasterTrans" runat="server" OnClick="MasterKolt_Trans_Click" />
                            <asp:Label ID="LabelMasterTrans" runat="server" />
                            <uc:MessageControl ID="MessageControlKoltoztet" runat="server" />
                        </asp:Panel>
                    </asp:Panel>
                    <uc:Popup ID="PopupCimHely" runat="server" />
                    <uc:Popup ID="PopupUtca" runat="server" />
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                    <div id="div_PrintButton2" runat="server">
                        <asp:ImageButton ID="ButtonPrint" runat="server" />
                        <asp:Label ID="LblPrint_BackButton" runat="server" />
                    </div>
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <asp:GridView ID="GridViewTag" runat="server" DataKeyNames="TagID" />
    <%-- the moving panel lists the former members: it turns "] IS NULL" into "] IS NOT NULL" and adds the household after WHERE --%>
    <asp:SqlDataSource ID="dsTag" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT J.*, U.UgyfelNev FROM SzeTag J INNER JOIN SzeUgyfel U ON U.UgyfelID = J.UgyfelID WHERE J.[Vege] IS NULL" />
    <asp:Panel ID="PanelDetailAdatok" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelJogcim" runat="server" HeaderText="TabPanelJogcim">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatokTag" runat="server">
                    <div id="detChkLathat" runat="server"></div>
                    <uc:MessageControl ID="MessageControlKorlatozottDetail" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKorlatozottDetail" runat="server" />
                    <asp:Label ID="LabelTagID" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorTagID" runat="server" ControlToValidate="TextBoxInPairsTagID" Display="None" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderTagID" runat="server" TargetControlID="RequiredFieldValidatorTagID" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsTagID" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonUgyfelID" runat="server" />
                    <asp:UpdatePanel ID="UpdatePanelSzerepkor" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="PanelSzerepkorData" runat="server">
                                <uc:InputDropDownSimple ID="InputDropDownSimpleRokoniAgID" runat="server" AutoPostBack="true" />
                                <uc:InputTextSimple ID="InputTextSzerepkorEgyeb" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                    <uc:InputDropDown ID="InputDropDownLakHasznalatID" runat="server" />
                    <uc:InputDate ID="InputDateDatum" runat="server" />
                    <uc:InputDropDown ID="InputDropDownCimTipusID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBHaztartasID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBCimTipusClone" runat="server" />
                    <uc:InputText ID="InputTextCsaladszama" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFogyatekos" runat="server" />
                    <uc:MessageControl ID="MessageControlDetailError" runat="server" />
                    <uc:Popup ID="PopupUgyfelID" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
