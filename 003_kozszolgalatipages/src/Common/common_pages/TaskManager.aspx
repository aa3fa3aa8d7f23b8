<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.common_pages.TaskManager" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:InputDropDownSimple ID="InputDropDownSimpleFindUser" runat="server" Label="Felhasználó" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindReady" runat="server" Text="Kész" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindNowInProgress" runat="server" Text="Folyamatban" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindTesztelni" runat="server" Text="Tesztelni" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindDokumentálni" runat="server" Text="Dokumentálni" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsPontosit" runat="server" Text="Pontosítandó" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFindSikertelenTest" runat="server" Text="Sikertelen teszt" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewMaster" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="qMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM myTaskManager" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleAccepter" runat="server" Field="Accepter" Label="Accepter" />
                        <asp:ImageButton ID="ImageButtoRefresh" runat="server" CausesValidation="false" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleUserName" runat="server" Field="UserName" Label="User név" />
                        <asp:ImageButton ID="ImageButtonCOOCKIE" runat="server" CausesValidation="false" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleCreater" runat="server" Field="Creater" Label="Creater" />
                        <uc:InputDropDownSimple ID="InputDropDownSimplePRGType" runat="server" Field="PRGType" Label="PRG Type" />
                        <asp:ImageButton ID="ImageButtonPRGType" runat="server" CausesValidation="false" />
                        <uc:InputDropDownSimple ID="InputDropDownSimplePrgSubType" runat="server" Field="PrgSubType" Label="Prg Sub Type" />
                        <uc:InputDropDown ID="InputDropDownTag" runat="server" Field="Tag" Label="Tag" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxReadyForTest" runat="server" Field="ReadyForTest" Text="Ready For Test" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxUnSuccessfulTest" runat="server" Field="UnSuccessfulTest" Text="Un Successful Test" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleTester" runat="server" Field="Tester" Label="Tester" />
                        <uc:InputDate ID="InputDateTestDate" runat="server" Field="TestDate" Label="Test Date" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleDokumentalo" runat="server" Field="Dokumentalo" Label="Dokumentalo" />
                        <uc:InputDate ID="InputDateDocDate" runat="server" Field="DocDate" Label="Doc Date" />
                        <uc:InputText ID="InputTextPrior" runat="server" Field="Prior" Label="Prior" />
                        <uc:InputTextSimple ID="InputTextSimpleIID" runat="server" Field="IID" Label="Azonosító" />
                        <uc:BreakLine ID="Breakline1" runat="server" />
                        <uc:InputDate ID="InputDateBeiginDate" runat="server" Field="BeiginDate" Label="Beigin Date" />
                        <uc:InputDate ID="InputDateEndDate" runat="server" Field="EndDate" Label="End Date" />
                        <uc:InputDate ID="InputDateReallyEndDate" runat="server" Field="ReallyEndDate" Label="Really End Date" />
                        <uc:InputDate ID="InputDateReadyDate" runat="server" Field="ReadyDate" Label="Ready Date" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalChecReady" runat="server" Field="Ready" Text="Kész" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNowInProgress" runat="server" Field="NowInProgress" Text="Now In Progress" />
                        <asp:ImageButton ID="ImageButtonElkeszult" runat="server" CausesValidation="false" />
                        <uc:BreakLine ID="Breakline2" runat="server" />
                        <uc:InputText ID="InputTextTittle" runat="server" Field="Tittle" Label="Tittle" />
                        <uc:BreakLine ID="Breakline3" runat="server" />
                        <asp:Label ID="LabelDescription" runat="server" Text="Description" />
                        <BelneDex:TextBoxDB ID="TextBoxDescription" runat="server" Field="Description" TextMode="MultiLine" />
                        <uc:BreakLine ID="Breakline4" runat="server" />
                        <asp:Label ID="LabelCondition" runat="server" Text="Condition" />
                        <BelneDex:TextBoxDB ID="TextBoxCondition" runat="server" Field="Condition" TextMode="MultiLine" />
                        <uc:BreakLine ID="Breakline10" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleComments" runat="server" Field="Comments" Label="Comments" />
                        <uc:BreakLine ID="Breakline5" runat="server" />
                        <uc:InputText ID="InputTextPrincipal" runat="server" Field="Principal" Label="Principal" />
                        <uc:InputTextSimple ID="InputTextPhone" runat="server" Field="Phone" Label="Phone" />
                        <uc:InputTextSimple ID="InputTextSimpleEmail" runat="server" Field="Email" Label="E-mail" />
                        <uc:BreakLine ID="Breakline9" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxPontatlan" runat="server" Field="Pontatlan" Text="Pontatlan" />
                        <uc:BreakLine ID="Breakline11" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleMiertPontatlan" runat="server" Field="MiertPontatlan" Label="Miert Pontatlan" />
                        <uc:InputTextSimple ID="InputTextAttachments" runat="server" Field="Attachments" Label="Attachments" />
                        <uc:BreakLine ID="Breakline6" runat="server" />
                        <asp:Label ID="LabelAttachMsg" runat="server" Text="Attach Msg" />
                        <asp:Panel ID="Attachments" runat="server">
                            <asp:Literal ID="LiteralAttach" runat="server" />
                            <uc:BreakLine ID="Breakline8" runat="server" />
                            <asp:FileUpload ID="FileUpLoad1" runat="server" />
                            <asp:Button ID="ButtonAttachNew" runat="server" Text="Csatolás" CausesValidation="false" />
                            <asp:Button ID="ButtonAttachDel" runat="server" Text="Csatolmány törlése" CausesValidation="false" />
                        </asp:Panel>
                        <asp:Panel ID="PanelDel" runat="server">
                            <asp:CheckBoxList ID="CBLAttachDel" runat="server" />
                            <asp:Button ID="ButtonAttachElementDel" runat="server" Text="Törlés" CausesValidation="false" />
                            <asp:Button ID="ButtonAttachBack" runat="server" Text="Vissza" CausesValidation="false" />
                            <uc:BreakLine ID="Breakline7" runat="server" />
                            <asp:ImageButton ID="ImageButtonChangeNewDatabaseHidden" runat="server" Style="display: none" CausesValidation="false" />
                        </asp:Panel>
                        <asp:Panel ID="PanelChangeNewDatabase" runat="server" CssClass="modalPopup" Style="display: none">
                            <uc:InputDropDownSimple ID="InputDropDownSimpleControlConditionOfPRGType" runat="server" Field="ControlConditionOfPRGType" Label="Control Condition Of PRG Type" />
                            <uc:InputDropDownSimple ID="InputDropDownSimpleControlConditionOfPrgSubType" runat="server" Field="ControlConditionOfPrgSubType" Label="Control Condition Of Prg Sub Type" />
                            <uc:InputDropDownSimple ID="InputDropDownSimpleControlConditionOfAccepter" runat="server" Field="ControlConditionOfAccepter" Label="Control Condition Of Accepter" />
                            <uc:DatumValasztoControl ID="DatumValasztoControlControlConditionOfBeiginDate" runat="server" />
                            <uc:BreakLine ID="Breakline12" runat="server" />
                            <uc:InputDropDownSimple ID="InputDropDownSimpleControlConditionOfUserName" runat="server" Field="ControlConditionOfUserName" Label="Control Condition Of User név" />
                            <uc:DatumValasztoControl ID="DatumValasztoControlControlConditionOfEndDate" runat="server" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxControlConditionOfReady" runat="server" Field="ControlConditionOfReady" Text="Control Condition Of Ready" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxControlConditionOfNowInProgress" runat="server" Field="ControlConditionOfNowInProgress" Text="Control Condition Of Now In Progress" />
                            <uc:BreakLine ID="Breakline13" runat="server" />
                            <uc:InputDropDownSimple ID="InputDropDownSimpleControlConditionOfCreater" runat="server" Field="ControlConditionOfCreater" Label="Control Condition Of Creater" />
                            <uc:DatumValasztoControl ID="DatumValasztoControlConditionOfReadyDate" runat="server" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxConditionOfReadyForTest" runat="server" Field="ConditionOfReadyForTest" Text="Condition Of Ready For Test" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxConditionOfPontatlan" runat="server" Field="ConditionOfPontatlan" Text="Condition Of Pontatlan" />
                            <uc:InputDropDownSimple ID="InputDropDownConditionOfSimpleTester" runat="server" Field="ConditionOfSimpleTester" Label="Condition Of Simple Tester" />
                            <uc:BreakLine ID="Breakline14" runat="server" />
                            <uc:InputText ID="InputTextConditionOfPrincipal" runat="server" Field="ConditionOfPrincipal" Label="Condition Of Principal" />
                            <asp:UpdatePanel ID="UpdatePanelExcel" runat="server">
                                <ContentTemplate>
                                    <asp:Panel ID="PanelExcel" runat="server">
                                        <asp:Label ID="LabelAllTip" runat="server" Text="All Tip" />
                                        <asp:DropDownList ID="DropDownListAllTip" runat="server">
                                            <asp:ListItem Value="0" Text="CSV" />
                                            <asp:ListItem Value="1" Text="Excel" Selected="True" />
                                        </asp:DropDownList>
                                        <asp:HyperLink ID="hyl" runat="server" />
                                        <asp:ImageButton ID="ImageButtonChangeNewDatabase" runat="server" CausesValidation="false" />
                                        <asp:Label ID="LblChangeNewDatabase" runat="server" />
                                        <asp:ImageButton ID="ImageButtonTransferCancel" runat="server" CausesValidation="false" />
                                        <asp:Label ID="LblTransferCancel" runat="server" />
                                        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderChangeNewDatabase" runat="server" TargetControlID="ImageButtonChangeNewDatabaseHidden" PopupControlID="PanelChangeNewDatabase" BackgroundCssClass="modalBackground" />
                                        <asp:UpdatePanel ID="UPTaskPrint" runat="server">
                                            <ContentTemplate>
                                                <asp:CheckBox ID="TaskPrint" runat="server" Text="Feladatok nyomtatása" AutoPostBack="true" />
                                                <asp:Panel ID="Dobalos" runat="server">
                                                </asp:Panel>
                                                <asp:Panel ID="PanelPeopleMain" runat="server">
                                                    <uc:InputText ID="InputTextTask" runat="server" Field="Task" Label="Task" />
                                                    <uc:InputDate ID="InputDateSzulIdoFind" runat="server" Field="SzulIdoFind" Label="Szül. idő Find" />
                                                    <asp:ImageButton ID="ImageButtonRefresh" runat="server" CausesValidation="false" />
                                                    <asp:Label ID="LabelButtonRefresh" runat="server" Text="Button Refresh" />
                                                </asp:Panel>
                                                <asp:Panel ID="PanelStreets" runat="server">
                                                    <asp:GridView ID="GridViewStreets" runat="server" DataKeyNames="ID" AllowPaging="true" PageSize="20" />
                                                </asp:Panel>
                                                <asp:Panel ID="PanelSelectedStreet" runat="server">
                                                    <asp:GridView ID="GridViewSelectedStreet" runat="server" DataKeyNames="ID" />
                                                </asp:Panel>
                                            </ContentTemplate>
                                        </asp:UpdatePanel>
                                    </asp:Panel>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </asp:Panel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
