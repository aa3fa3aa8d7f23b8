<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.Atkoltoztetes" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelAdatok" runat="server">
                <uc:InputPairsButton ID="InputPairsButtonKepviseltID" runat="server" Label="Ügyfél" />
                <uc:InputDropDownSimple ID="InputDropDownTrasportType" runat="server" Label="Átköltöztetés" />
                <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1">
                    <ProgressTemplate>Feldolgozás...</ProgressTemplate>
                </asp:UpdateProgress>
                <uc:BreakLine ID="Breakline0" runat="server" />
                <table id="PersonTable" runat="server">
                    <tr id="FamilyTable" runat="server">
                        <td>
                            <asp:Panel ID="PanelFamily" runat="server">
                                <asp:Label ID="LabelCaptionFamily" runat="server" Text="Család" />
                                <asp:GridView ID="GridViewFamily" runat="server" DataKeyNames="FieldID" />
                                <asp:SqlDataSource ID="dsFamily" runat="server" ConnectionString="<%$ ConnS: %>" />
                            </asp:Panel>
                        </td>
                        <td>
                            <asp:ImageButton ID="ImageButtonFamilyToRight" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="FamilyToRight_Click" CausesValidation="false" />
                            <asp:ImageButton ID="ImageButtonFamilyToLeft" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="FamilyToLeft_Click" CausesValidation="false" />
                        </td>
                        <td>
                            <asp:Panel ID="PanelSelectedFamily" runat="server">
                                <asp:Label ID="LabelCaptionSelectedFamily" runat="server" Text="Átköltöztetendő családtagok" />
                                <asp:GridView ID="GridViewSelectedFamily" runat="server" DataKeyNames="FieldID" />
                                <asp:SqlDataSource ID="dsSelectedFamily" runat="server" ConnectionString="<%$ ConnS: %>" />
                            </asp:Panel>
                        </td>
                    </tr>
                    <tr id="HouseHoldTable" runat="server">
                        <td>
                            <asp:Panel ID="PanelHouseHold" runat="server">
                                <asp:Label ID="LabelCaptionHouseHold" runat="server" Text="Háztartás" />
                                <asp:GridView ID="GridViewHouseHold" runat="server" DataKeyNames="FieldID" />
                                <asp:SqlDataSource ID="dsHouseHold" runat="server" ConnectionString="<%$ ConnS: %>" />
                            </asp:Panel>
                        </td>
                        <td>
                            <asp:ImageButton ID="ImageButtonHouseHoldToRight" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="HouseHoldToRight_Click" CausesValidation="false" />
                            <asp:ImageButton ID="ImageButtonHouseHoldToLeft" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="HouseHoldTo_Click" CausesValidation="false" />
                        </td>
                        <td>
                            <asp:Panel ID="PanelSelectedHouseHold" runat="server">
                                <asp:Label ID="LabelCaptionSelectedHouseHold" runat="server" Text="Átköltöztetendő háztartástagok" />
                                <asp:GridView ID="GridViewSelectedHouseHold" runat="server" DataKeyNames="FieldID" />
                                <asp:SqlDataSource ID="dsSelectedHouseHold" runat="server" ConnectionString="<%$ ConnS: %>" />
                            </asp:Panel>
                        </td>
                    </tr>
                </table>
                <uc:BreakLine ID="Breakline1" runat="server" />
                <uc:InputDropDownSimple ID="InputDropDownSimpleJarasok" runat="server" Label="Járás" />
                <uc:InputDropDownSimple ID="InputDropDownSimpleTowns" runat="server" Label="Település" />
                <asp:ImageButton ID="ImageButtonRefresh" runat="server" ImageUrl="~/images_elemek/LORMETEC_REFRESH_36_36.png" CausesValidation="false" />
                <asp:Label ID="LabelRefresh" runat="server" Text="Frissítés" />
                <asp:Panel ID="PanelTransferInJaras" runat="server">
                    <asp:ImageButton ID="ImageButtonTransfer" runat="server" ImageUrl="~/images_elemek/KSZH_START_36x36.png" CausesValidation="false" />
                    <asp:Label ID="Label2" runat="server" Text="Átköltöztetés" />
                </asp:Panel>
                <asp:Panel ID="PanelTeszt2" runat="server" Visible="false">
                    <asp:ImageButton ID="ImageButtonTeszt2" runat="server" ImageUrl="~/images_elemek/KSZH_START_28x28.png" CausesValidation="false" />
                    <asp:Label ID="LabelTeszt2" runat="server" Text="Teszt" />
                </asp:Panel>
                <asp:Panel ID="PanelTransferOutJaras" runat="server">
                    <asp:ImageButton ID="ImageButtonExport" runat="server" ImageUrl="~/images_elemek/KSZH_TRANSFER_28_28.png" CausesValidation="false" />
                    <asp:Label ID="LabelExport" runat="server" Text="Kivitel" />
                    <asp:ImageButton ID="ImageButtonImport" runat="server" ImageUrl="~/images_elemek/KSZH_TRANSFER2_28_28.png" CausesValidation="false" />
                    <asp:Label ID="LabelImport" runat="server" Text="Behozatal" />
                </asp:Panel>
                <asp:Panel ID="PanelNewAdress" runat="server">
                    <uc:InputPairsSimple ID="InputPairsSimpleIrSzam" runat="server" Label="Irányítószám" />
                    <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Label="Település" />
                    <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Label="Utca" />
                    <uc:InputTextSimple ID="InputTextSimpleHazSz" runat="server" Label="Házszám" />
                    <uc:InputTextSimple ID="InputTextSimpleEpulet" runat="server" Label="Épület" />
                    <uc:InputTextSimple ID="InputTextSimpleLepcsoHaz" runat="server" Label="Lépcsőház" />
                    <uc:InputTextSimple ID="InputTextSimpleEmelet" runat="server" Label="Emelet" />
                    <uc:InputTextSimple ID="InputTextSimpleAjto" runat="server" Label="Ajtó" />
                    <uc:InputTextSimple ID="InputTextSimpleHelyrajziszam" runat="server" Label="Helyrajzi szám" />
                </asp:Panel>
                <asp:Panel ID="PanelKerelem" runat="server">
                    <asp:Label ID="LabelKerelem" runat="server" Text="Kérelmek" />
                    <asp:GridView ID="GridViewKerelem" runat="server" DataKeyNames="FieldID" />
                    <asp:SqlDataSource ID="quKerelem" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:Panel ID="PanelEllatas" runat="server">
                    <asp:Label ID="LabelEllatas" runat="server" Text="Ellátások" />
                    <asp:GridView ID="GridViewEllatas" runat="server" DataKeyNames="FieldID" />
                    <asp:SqlDataSource ID="quEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:Panel ID="PanelGyhivEllatas" runat="server">
                    <asp:Label ID="LabelGyhivEllatas" runat="server" Text="Gyámhivatali ügyek" />
                    <asp:GridView ID="GridViewGyhivEllatas" runat="server" DataKeyNames="FieldID" />
                    <asp:SqlDataSource ID="quGyhivEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:Panel ID="PanelErintett" runat="server">
                    <asp:Label ID="LabelErintett" runat="server" Text="Érintett ügyfelek" />
                    <asp:GridView ID="GridViewErintett" runat="server" DataKeyNames="FieldID" />
                    <asp:SqlDataSource ID="dsErintett" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:ImageButton ID="ImageButtonChangeNewDatabaseHidden" runat="server" Style="display: none" CausesValidation="false" />
                <asp:Panel ID="PanelChangeNewDatabase" runat="server" CssClass="modalPopup" Style="display: none">
                    <ajaxToolkit:TabContainer ID="TabContainerChangeNewDatabase" runat="server">
                        <ajaxToolkit:TabPanel ID="TabPanelBeChanged" runat="server" HeaderText="Megfeleltetendő adatok">
                            <ContentTemplate>
                                <asp:Panel ID="PanelBeChanged" runat="server">
                                    <asp:Label ID="LabelBeChanged" runat="server" Text="A cél adatbázis kódjai" />
                                    <%-- a row for each code that the target database lacks: the code and the target's row chosen in its place --%>
                                    <asp:GridView ID="GridViewBeChanged" runat="server" AutoGenerateColumns="false">
                                        <Columns>
                                            <asp:BoundField DataField="DataType" HeaderText="Adat" />
                                            <asp:BoundField DataField="DataWhat" HeaderText="Érték" />
                                            <asp:TemplateField HeaderText="Megfelelője">
                                                <ItemTemplate>
                                                    <asp:TextBox ID="TextBoxTableName" runat="server" Text='<%# Eval("TableName") %>' Style="display: none" />
                                                    <asp:TextBox ID="TextBoxOldValue" runat="server" Text='<%# Eval("OldValue") %>' Style="display: none" />
                                                    <asp:TextBox ID="TextBoxPlusWhere" runat="server" Text='<%# Eval("PlusWhere") %>' Style="display: none" />
                                                    <asp:DropDownList ID="DropDownListWhereOF" runat="server" />
                                                </ItemTemplate>
                                            </asp:TemplateField>
                                        </Columns>
                                    </asp:GridView>
                                    <asp:SqlDataSource ID="dsBeChanged" runat="server" ConnectionString="<%$ ConnS: %>"
                                        SelectCommand="SELECT CAST(NULL AS varchar(100)) AS DataType, CAST(NULL AS varchar(255)) AS DataWhat, CAST(NULL AS varchar(100)) AS TableName, CAST(NULL AS varchar(50)) AS OldValue, CAST(NULL AS varchar(500)) AS PlusWhere WHERE 1=0" />
                                </asp:Panel>
                            </ContentTemplate>
                        </ajaxToolkit:TabPanel>
                        <ajaxToolkit:TabPanel ID="TabPanelInsertedData" runat="server" HeaderText="Újként felvett adatok">
                            <ContentTemplate>
                                <asp:Panel ID="PanelInsertedData" runat="server">
                                    <asp:Label ID="LabelInsertedData" runat="server" Text="A cél adatbázisba újként kerülnek" />
                                    <asp:GridView ID="GridViewInsertedData" runat="server" AutoGenerateColumns="false">
                                        <Columns>
                                            <asp:BoundField DataField="DataType" HeaderText="Adat" />
                                            <asp:BoundField DataField="DataWhat" HeaderText="Érték" />
                                        </Columns>
                                    </asp:GridView>
                                    <asp:SqlDataSource ID="dsInsertedData" runat="server" ConnectionString="<%$ ConnS: %>"
                                        SelectCommand="SELECT CAST(NULL AS varchar(100)) AS DataType, CAST(NULL AS varchar(255)) AS DataWhat WHERE 1=0" />
                                </asp:Panel>
                            </ContentTemplate>
                        </ajaxToolkit:TabPanel>
                    </ajaxToolkit:TabContainer>
                    <asp:ImageButton ID="ImageButtonChangeNewDatabase" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" CausesValidation="false" />
                    <asp:Label ID="LblChangeNewDatabase" runat="server" Text="Átköltöztetés" />
                    <asp:ImageButton ID="ImageButtonTransferCancel" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
                    <asp:Label ID="LblTransferCancel" runat="server" Text="Mégsem" />
                    <asp:Panel ID="TesztPopup" runat="server" Visible="false">
                        <asp:ImageButton ID="ImageButtonTesztPopup" runat="server" ImageUrl="~/images_elemek/KSZH_SELECT_28_28.png" CausesValidation="false" />
                        <asp:Label ID="LabelTesztPopup" runat="server" Text="Első megfelelők" />
                    </asp:Panel>
                    <asp:Label ID="LabelTransferError" runat="server" CssClass="errormessage" />
                </asp:Panel>
                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderChangeNewDatabase" runat="server" TargetControlID="ImageButtonChangeNewDatabaseHidden" PopupControlID="PanelChangeNewDatabase" BackgroundCssClass="modalBackground" />
                <uc:Popup ID="PopupKepviselt" runat="server" />
                <uc:Popup ID="PopupCimHely" runat="server" />
                <uc:Popup ID="PopupUtca" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
