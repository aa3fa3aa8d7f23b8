<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions" %>
<asp:Content ID="ContentMasterHolder" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewMaster" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM AdmUser" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelMasterAdatok" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleFelhNev" runat="server" Field="FelhNev" Label="Felh Név" />
                        <uc:InputText ID="InputTextTeljesNev" runat="server" Field="TeljesNev" Label="Teljes Név" />
                        <uc:InputDate ID="InputDateRogzitesDatuma" runat="server" Field="RogzitesDatuma" Label="Rogzites Dátuma" />
                        <uc:InputDate ID="InputDateErvenyesseg" runat="server" Field="Ervenyesseg" Label="Ervenyesseg" />
                        <uc:InputTextSimple ID="InputTextSimpleEmail" runat="server" Field="Email" Label="E-mail" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleCsoportID" runat="server" Field="CsoportID" Label="Csoport" />
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="PanelOnlyOwnEllatas" runat="server">
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyOwnEllatas" runat="server" Field="OnlyOwnEllatas" Text="Only Own Ellátás" />
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyReadEllatas" runat="server" Field="OnlyReadEllatas" Text="Only Read Ellátás" />
                                    <uc:InputDate ID="InputDateJelszoKenysz" runat="server" Field="JelszoKenysz" Label="Jelszó Kenysz" />
                                    <asp:ImageButton ID="ImageButtonJelszoKenysz" runat="server" CausesValidation="false" />
                                    <asp:Label ID="LabelJelszoKenysz" runat="server" Text="Jelszó Kenysz" />
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyRanger" runat="server" Field="OnlyRanger" Text="Only Ranger" />
                                    <uc:BreakLine ID="BreakLine1" runat="server" />
                                    <asp:Label ID="LabelPTell" runat="server" Text="P Tell" />
                                    <table id="TablePTell" runat="server"><tr><td></td></tr></table>
                                </asp:Panel>
                                <asp:Panel ID="PanelPtel" runat="server">
                                    <uc:InputTextSimple ID="InputTextPTellUserName" runat="server" Field="PTellUserName" Label="P Tell User név" />
                                    <uc:InputTextSimple ID="InputTextPTellPass" runat="server" Field="PTellPass" Label="P Tell Pass" />
                                    <uc:InputTextSimple ID="InputTextPTellJKSFileName" runat="server" Field="PTellJKSFileName" Label="P Tell JKS File név" />
                                    <uc:BreakLine ID="BreakLine4" runat="server" />
                                    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                                        <ContentTemplate>
                                            <asp:ImageButton ID="ImageButtonChangePasswordConfirm" runat="server" CausesValidation="false" />
                                            <asp:Label ID="LabelChangePasswordConfirm" runat="server" Text="Change Password Confirm" />
                                            <asp:Label ID="LabelMessage" runat="server" />
                                            <asp:ImageButton ID="ImageButtonChangePasswordHidden" runat="server" CausesValidation="false" />
                                            <asp:Panel ID="PanelPtellInfo" runat="server">
                                                <asp:Label ID="CurrentAdminLabel" runat="server" />
                                                <asp:RequiredFieldValidator ID="RequiredFieldValidatorFelhNev" runat="server" ControlToValidate="??" Display="None" />
                                                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEloirasDatum" runat="server" TargetControlID="??" />
                                                <asp:TextBox ID="TextBoxNewUser" runat="server" />
                                                <asp:Label ID="LabelNewEmail" runat="server" Text="New E-mail" />
                                                <asp:RequiredFieldValidator ID="RequiredFieldValidatorNewEmail" runat="server" ControlToValidate="TextBoxNewEmail" Display="None" />
                                                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderNewEmail" runat="server" TargetControlID="RequiredFieldValidatorNewEmail" />
                                                <asp:TextBox ID="TextBoxNewEmail" runat="server" />
                                                <asp:Label ID="NewPasswordLabel" runat="server" />
                                                <asp:RequiredFieldValidator ID="NewPasswordRequired" runat="server" ControlToValidate="NewPasswordRequired" Display="None" />
                                                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="??" />
                                                <asp:TextBox ID="TextBoxNewPassword" runat="server" />
                                                <asp:Label ID="ConfirmNewPasswordLabel" runat="server" />
                                                <asp:RequiredFieldValidator ID="ConfirmNewPasswordRequired" runat="server" ControlToValidate="ConfirmNewPasswordRequired" Display="None" />
                                                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="??" />
                                                <asp:TextBox ID="TextBoxConfirmNewPassword" runat="server" />
                                                <asp:CompareValidator ID="NewPasswordCompare" runat="server" ControlToValidate="NewPasswordCompare" Display="None" />
                                                <asp:ImageButton ID="ImageButtonMaster_EditButtonFelh" runat="server" CausesValidation="false" />
                                                <asp:Button ID="HiddenButton" runat="server" />
                                                <asp:Label ID="LblMaster_EditButtonFelh" runat="server" />
                                                <asp:ImageButton ID="ImageButtonMaster_CancelButtonFelh" runat="server" CausesValidation="false" />
                                                <asp:Label ID="LblMaster_CancelButtonFelh" runat="server" />
                                                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderPtellInfo" runat="server" TargetControlID="??" PopupControlID="??" />
                                                <uc:BreakLine ID="BreakLine2" runat="server" />
                                                <asp:Label ID="LabelCaptionMegjegyzes" runat="server" Text="Caption Megjegyzés" />
                                                <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                                                <asp:Label ID="LabelWarning" runat="server" Text="Warning" />
                                            </asp:Panel>
                                            <%-- ?? TabPanel without container --%>
                                            <ajaxToolkit:TabPanel ID="TabPanelUpdateModul" runat="server" HeaderText="Adatok">
                                                <ContentTemplate>
                                                    <asp:UpdatePanel ID="UpdatePanelModul" runat="server">
                                                        <ContentTemplate>
                                                            <asp:ImageButton ID="ImageButtonCheck_All" runat="server" CausesValidation="false" />
                                                            <asp:ImageButton ID="ImageButtonCheck_None" runat="server" CausesValidation="false" />
                                                            <asp:CheckBoxList ID="CheckBoxListUserModuls" runat="server" />
                                                            <uc:BreakLine ID="BreakLine3" runat="server" />
                                                            <asp:UpdatePanel ID="UpdatePanel3" runat="server">
                                                                <ContentTemplate>
                                                                    <asp:ImageButton ID="ImageButtonChangePasswordHidden2" runat="server" CausesValidation="false" />
                                                                    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderImportXml" runat="server" TargetControlID="??" PopupControlID="??" />
                                                                    <asp:Panel ID="Paneldatabase" runat="server">
                                                                        <div id="DatabaseStyle" runat="server"></div>
                                                                        <uc:ChangeDatabase ID="Databases" runat="server" />
                                                                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorImportOK" runat="server" ControlToValidate="??" Display="None" />
                                                                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderImportOK" runat="server" TargetControlID="RequiredFieldValidatorImportOK" />
                                                                        <asp:FileUpload ID="FileUpLoad1" runat="server" />
                                                                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyInsert" runat="server" Field="OnlyInsert" Text="Only Insert" />
                                                                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEmployee" runat="server" Field="Employee" Text="Employee" />
                                                                        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
                                                                    </asp:Panel>
                                                                    <asp:Panel ID="PanelImportXml" runat="server">
                                                                        <asp:ImageButton ID="ImageButtonPrint" runat="server" CausesValidation="false" />
                                                                        <asp:ImageButton ID="ImageButtonImportXmlYes" runat="server" CausesValidation="false" />
                                                                        <asp:ImageButton ID="ImageButtonImportXmlNO" runat="server" CausesValidation="false" />
                                                                        <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
                                                                        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
                                                                            <ContentTemplate>
                                                                                <div id="div_PrintButton1" runat="server"></div>
                                                                                <asp:ImageButton ID="ButtonUserExport" runat="server" CausesValidation="false" />
                                                                                <asp:Label ID="LabelUserExport" runat="server" Text="User Export" />
                                                                                <div id="div_PrintButton2" runat="server"></div>
                                                                                <asp:ImageButton ID="ButtonPrint" runat="server" CausesValidation="false" />
                                                                                <asp:Label ID="LblPrint_BackButton" runat="server" />
                                                                                <asp:GridView ID="GridViewDetail" runat="server" />
                                                                                <asp:SqlDataSource ID="dsDetail" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                                                <asp:Panel ID="PanelDetail" runat="server">
                                                                                </asp:Panel>
                                                                                <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
                                                                                    <ajaxToolkit:TabPanel ID="TabPanelDetailEllatas" runat="server" HeaderText="Adatok">
                                                                                        <ContentTemplate>
                                                                                            <asp:Panel ID="PanelAdatokDetail" runat="server">
                                                                                                <uc:InputDropDown ID="InputDropDownEllForma" runat="server" Field="EllForma" Label="Ell Forma" />
                                                                                                <BelneDex:TextBoxDB ID="TextBoxDBUserID" runat="server" Field="UserID" />
                                                                                            </asp:Panel>
                                                                                        </ContentTemplate>
                                                                                    </ajaxToolkit:TabPanel>
                                                                                </ajaxToolkit:TabContainer>
                                                                            </ContentTemplate>
                                                                        </asp:UpdatePanel>
                                                                    </asp:Panel>
                                                                </ContentTemplate>
                                                            </asp:UpdatePanel>
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </ContentTemplate>
                                            </ajaxToolkit:TabPanel>
                                        </ContentTemplate>
                                    </asp:UpdatePanel>
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetailHolder" ContentPlaceHolderID="DetailHolder" runat="server">
</asp:Content>
