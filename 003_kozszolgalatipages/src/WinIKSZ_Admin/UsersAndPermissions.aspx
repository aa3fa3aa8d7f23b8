<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions" %>
<asp:Content ID="ContentMasterHolder" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewMaster" runat="server" AutoGenerateColumns="false" DataKeyNames="UserID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:BoundField DataField="FelhNev" HeaderText="Felhasználónév" SortExpression="FelhNev" />
                        <asp:BoundField DataField="TeljesNev" HeaderText="Név" SortExpression="TeljesNev" />
                        <asp:BoundField DataField="CsoportNev" HeaderText="Szerepkör" SortExpression="CsoportNev" />
                        <asp:BoundField DataField="Ervenyesseg" HeaderText="Érvényesség" SortExpression="Ervenyesseg" DataFormatString="{0:yyyy.MM.dd}" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"
                    SelectCommand="SELECT T.UserID, T.FelhNev, T.TeljesNev, T.Ervenyesseg, C.CsoportNev FROM AdmUser T LEFT OUTER JOIN AdmCsoport C ON C.CsoportID = T.CsoportID WHERE T.UserID > 30 ORDER BY T.FelhNev" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Felhasználó">
                <ContentTemplate>
                    <asp:Panel ID="PanelMasterAdatok" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleFelhNev" runat="server" Field="FelhNev" Label="Felhasználónév" />
                        <uc:InputText ID="InputTextTeljesNev" runat="server" Field="TeljesNev" Label="Teljes név" />
                        <uc:InputDate ID="InputDateRogzitesDatuma" runat="server" Field="RogzitesDatuma" Label="Rögzítés dátuma" />
                        <uc:InputDate ID="InputDateErvenyesseg" runat="server" Field="Ervenyesseg" Label="Érvényesség" />
                        <uc:InputTextSimple ID="InputTextSimpleEmail" runat="server" Field="Email" Label="E-mail" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleCsoportID" runat="server" Field="CsoportID" Label="Szerepkör" />
                        <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                            <ContentTemplate>
                                <asp:Panel ID="PanelOnlyOwnEllatas" runat="server">
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyOwnEllatas" runat="server" Field="OnlyOwnEllatas" Text="Csak a saját ellátásai" />
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyReadEllatas" runat="server" Field="OnlyReadEllatas" Text="Az ellátásokat csak olvashatja" />
                                    <uc:InputDate ID="InputDateJelszoKenysz" runat="server" Field="JelszoKenysz" Label="Jelszócsere" />
                                    <asp:ImageButton ID="ImageButtonJelszoKenysz" runat="server" ImageUrl="~/images_elemek/KSZH_EDIT_NEW_24_24.png" CausesValidation="false" />
                                    <asp:Label ID="LabelJelszoKenysz" runat="server" Text="Jelszócsere kényszerítése" />
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyRanger" runat="server" Field="OnlyRanger" Text="Csak rendező" />
                                    <uc:BreakLine ID="BreakLine1" runat="server" />
                                    <asp:Label ID="LabelPTell" runat="server" Text="PTELL" />
                                    <table id="TablePTell" runat="server">
                                        <tr>
                                            <td>
                                                <asp:Panel ID="PanelPtel" runat="server">
                                                    <uc:InputTextSimple ID="InputTextPTellUserName" runat="server" Field="PTellUserName" Label="PTELL felhasználónév" />
                                                    <uc:InputTextSimple ID="InputTextPTellPass" runat="server" Field="PTellPass" Label="PTELL jelszó" />
                                                    <uc:InputTextSimple ID="InputTextPTellJKSFileName" runat="server" Field="PTellJKSFileName" Label="PTELL kulcstár" />
                                                </asp:Panel>
                                            </td>
                                        </tr>
                                    </table>
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                            <ContentTemplate>
                                <asp:ImageButton ID="ImageButtonChangePasswordConfirm" runat="server" ImageUrl="~/images_elemek/KSZH_EDIT_NEW_24_24.png" CausesValidation="false" />
                                <asp:Label ID="LabelChangePasswordConfirm" runat="server" Text="Jelszó módosítása" />
                                <asp:Label ID="LabelMessage" runat="server" />
                                <asp:ImageButton ID="ImageButtonChangePasswordHidden" runat="server" Style="display: none" CausesValidation="false" />
                                <asp:Panel ID="PanelPtellInfo" runat="server" CssClass="modalPopup" Style="display: none">
                                    <asp:Label ID="CurrentAdminLabel" runat="server" />
                                    <asp:TextBox ID="TextBoxNewUser" runat="server" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorFelhNev" runat="server" ControlToValidate="TextBoxNewUser" Display="None" ErrorMessage="Kötelező!" ValidationGroup="ChangePassword" />
                                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEloirasDatum" runat="server" TargetControlID="RequiredFieldValidatorFelhNev" />
                                    <asp:Label ID="LabelNewEmail" runat="server" Text="E-mail" />
                                    <asp:TextBox ID="TextBoxNewEmail" runat="server" />
                                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorNewEmail" runat="server" ControlToValidate="TextBoxNewEmail" Display="None" ErrorMessage="Kötelező!" ValidationGroup="ChangePassword" />
                                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderNewEmail" runat="server" TargetControlID="RequiredFieldValidatorNewEmail" />
                                    <asp:Label ID="NewPasswordLabel" runat="server" Text="Új jelszó" AssociatedControlID="TextBoxNewPassword" />
                                    <asp:TextBox ID="TextBoxNewPassword" runat="server" TextMode="Password" />
                                    <asp:RequiredFieldValidator ID="NewPasswordRequired" runat="server" ControlToValidate="TextBoxNewPassword" Display="None" ErrorMessage="Kötelező!" ValidationGroup="ChangePassword" />
                                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="NewPasswordRequired" />
                                    <asp:Label ID="ConfirmNewPasswordLabel" runat="server" Text="Új jelszó még egyszer" AssociatedControlID="TextBoxConfirmNewPassword" />
                                    <asp:TextBox ID="TextBoxConfirmNewPassword" runat="server" TextMode="Password" />
                                    <asp:RequiredFieldValidator ID="ConfirmNewPasswordRequired" runat="server" ControlToValidate="TextBoxConfirmNewPassword" Display="None" ErrorMessage="Kötelező!" ValidationGroup="ChangePassword" />
                                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="ConfirmNewPasswordRequired" />
                                    <asp:CompareValidator ID="NewPasswordCompare" runat="server" ControlToValidate="TextBoxConfirmNewPassword" ControlToCompare="TextBoxNewPassword" Display="Dynamic" ErrorMessage="A két jelszó nem egyezik!" ValidationGroup="ChangePassword" />
                                    <asp:ImageButton ID="ImageButtonMaster_EditButtonFelh" runat="server" ImageUrl="~/images_elemek/KSZH_SAVE_28_28.png" ValidationGroup="ChangePassword" />
                                    <asp:Button ID="HiddenButton" runat="server" Style="display: none" ValidationGroup="ChangePassword" />
                                    <asp:Label ID="LblMaster_EditButtonFelh" runat="server" Text="Mentés" />
                                    <asp:ImageButton ID="ImageButtonMaster_CancelButtonFelh" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
                                    <asp:Label ID="LblMaster_CancelButtonFelh" runat="server" Text="Mégsem" />
                                </asp:Panel>
                                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderPtellInfo" runat="server" TargetControlID="ImageButtonChangePasswordHidden" PopupControlID="PanelPtellInfo" BackgroundCssClass="modalBackground" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <asp:Label ID="LabelCaptionMegjegyzes" runat="server" Text="Megjegyzés" />
                        <BelneDex:TextBoxDB ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" TextMode="MultiLine" />
                        <asp:Label ID="LabelWarning" runat="server" CssClass="errormessage" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelUpdateModul" runat="server" HeaderText="Modulok">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanelModul" runat="server">
                        <ContentTemplate>
                            <asp:ImageButton ID="ImageButtonCheck_All" runat="server" ImageUrl="~/images_elemek/KSZH_SELECT_28_28.png" ToolTip="Mind" OnClick="CheckALLClick" CausesValidation="false" />
                            <asp:ImageButton ID="ImageButtonCheck_None" runat="server" ImageUrl="~/images_elemek/KSZH_SELECT_CLEAR_28_28.png" ToolTip="Egyik sem" OnClick="CheckNone_Click" CausesValidation="false" />
                            <asp:CheckBoxList ID="CheckBoxListUserModuls" runat="server" DataTextField="NAME" DataValueField="VAN" RepeatColumns="3" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
    <uc:BreakLine ID="BreakLine3" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server">
        <ContentTemplate>
            <asp:ImageButton ID="ImageButtonChangePasswordHidden2" runat="server" Style="display: none" CausesValidation="false" />
            <asp:Panel ID="PanelImportXml" runat="server" CssClass="modalPopup" Style="display: none">
                <asp:Panel ID="Paneldatabase" runat="server">
                    <div id="DatabaseStyle" runat="server">
                        <uc:ChangeDatabase ID="Databases" runat="server" />
                    </div>
                    <asp:FileUpload ID="FileUpLoad1" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorImportOK" runat="server" ControlToValidate="FileUpLoad1" Display="None" ErrorMessage="Válassza ki a fájlt!" ValidationGroup="ImportXml" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderImportOK" runat="server" TargetControlID="RequiredFieldValidatorImportOK" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyInsert" runat="server" Text="Csak új felhasználók" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEmployee" runat="server" Text="Dolgozók" />
                    <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server">
                        <asp:ListItem Value="0" Text="Adatbázisonként" />
                        <asp:ListItem Value="1" Text="Összesítve" />
                    </asp:DropDownList>
                </asp:Panel>
                <asp:ImageButton ID="ImageButtonPrint" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" CausesValidation="false" />
                <asp:ImageButton ID="ImageButtonImportXmlYes" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" ValidationGroup="ImportXml" />
                <asp:ImageButton ID="ImageButtonImportXmlNO" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
                <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel3">
                    <ProgressTemplate>Feldolgozás...</ProgressTemplate>
                </asp:UpdateProgress>
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderImportXml" runat="server" TargetControlID="ImageButtonChangePasswordHidden2" PopupControlID="PanelImportXml" BackgroundCssClass="modalBackground" />
        </ContentTemplate>
        <Triggers>
            <asp:PostBackTrigger ControlID="ImageButtonImportXmlYes" />
        </Triggers>
    </asp:UpdatePanel>
</asp:Content>
<asp:Content ID="ContentDetailHolder" ContentPlaceHolderID="DetailHolder" runat="server">
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <div id="div_PrintButton1" runat="server">
                <asp:ImageButton ID="ButtonUserExport" runat="server" ImageUrl="~/images_elemek/KSZH_TRANSFER_28_28.png" CausesValidation="false" />
                <asp:Label ID="LabelUserExport" runat="server" Text="Felhasználók exportja" />
            </div>
            <div id="div_PrintButton2" runat="server">
                <asp:ImageButton ID="ButtonPrint" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" CausesValidation="false" />
                <asp:Label ID="LblPrint_BackButton" runat="server" Text="Felhasználók listája" />
            </div>
            <asp:GridView ID="GridViewDetail" runat="server" AutoGenerateColumns="false" DataKeyNames="EllFormaUserKapcsID">
                <Columns>
                    <asp:BoundField DataField="EllFormaTeljesNev" HeaderText="Ellátás" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="dsDetail" runat="server" ConnectionString="<%$ ConnS: %>"
                SelectCommand="SELECT K.EllFormaUserKapcsID, K.UserID, K.EllForma, F.EllFormaTeljesNev FROM EllFormaUserKapcs K LEFT OUTER JOIN EllForma F ON F.EllFormaID = K.EllForma WHERE (F.ModulID = @ModulID OR @ModulID = 15) AND (F.DBTipus = 2 OR F.DBTipus = @DBTipus) ORDER BY F.EllFormaTeljesNev">
                <SelectParameters>
                    <asp:Parameter Name="DBTipus" Type="Int32" />
                    <asp:Parameter Name="ModulID" Type="Int32" />
                </SelectParameters>
            </asp:SqlDataSource>
            <asp:Panel ID="PanelDetail" runat="server">
                <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
                    <ajaxToolkit:TabPanel ID="TabPanelDetailEllatas" runat="server" HeaderText="Ellátás">
                        <ContentTemplate>
                            <asp:Panel ID="PanelAdatokDetail" runat="server">
                                <uc:InputDropDown ID="InputDropDownEllForma" runat="server" Field="EllForma" Label="Ellátás" DataTextField="EllFormaTeljesNev" DataValueField="EllFormaID"
                                    DataSource="SELECT F.EllFormaID, F.EllFormaTeljesNev FROM EllForma F WHERE (F.Aktiv = 1) AND (F.ModulID = @ModulID OR @ModulID = 15) AND (F.DBTipus = 2 OR F.DBTipus = @DBTipus) ORDER BY F.EllFormaTeljesNev" />
                                <BelneDex:TextBoxDB ID="TextBoxDBUserID" runat="server" Field="UserID" Style="display: none" />
                            </asp:Panel>
                        </ContentTemplate>
                    </ajaxToolkit:TabPanel>
                </ajaxToolkit:TabContainer>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
