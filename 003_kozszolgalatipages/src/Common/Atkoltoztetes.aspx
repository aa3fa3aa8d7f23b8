<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.Atkoltoztetes" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelAdatok" runat="server">
                <uc:InputPairsButton ID="InputPairsButtonKepviseltID" runat="server" Field="KepviseltID" Label="Kepviselt" />
                <uc:InputDropDownSimple ID="InputDropDownTrasportType" runat="server" Field="TrasportType" Label="Trasport Type" />
                <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
                <uc:BreakLine ID="Breakline0" runat="server" />
                <table id="PersonTable" runat="server"><tr><td></td></tr></table>
                <table><tr id="FamilyTable" runat="server"><td></td></tr></table>
                <asp:Panel ID="PanelFamily" runat="server">
                    <asp:Label ID="LabelCaptionFamily" runat="server" Text="Caption Family" />
                    <asp:GridView ID="GridViewFamily" runat="server" />
                    <asp:SqlDataSource ID="dsFamily" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:ImageButton ID="ImageButtonFamilyToRight" runat="server" CausesValidation="false" />
                    <asp:ImageButton ID="ImageButtonFamilyToLeft" runat="server" CausesValidation="false" />
                </asp:Panel>
                <asp:Panel ID="PanelSelectedFamily" runat="server">
                    <asp:Label ID="LabelCaptionSelectedFamily" runat="server" Text="Caption Selected Family" />
                    <asp:GridView ID="GridViewSelectedFamily" runat="server" />
                    <asp:SqlDataSource ID="dsSelectedFamily" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <table><tr id="HouseHoldTable" runat="server"><td></td></tr></table>
                </asp:Panel>
                <asp:Panel ID="PanelHouseHold" runat="server">
                    <asp:Label ID="LabelCaptionHouseHold" runat="server" Text="Caption House Hold" />
                    <asp:GridView ID="GridViewHouseHold" runat="server" />
                    <asp:SqlDataSource ID="dsHouseHold" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:ImageButton ID="ImageButtonHouseHoldToRight" runat="server" CausesValidation="false" />
                    <asp:ImageButton ID="ImageButtonHouseHoldToLeft" runat="server" CausesValidation="false" />
                </asp:Panel>
                <asp:Panel ID="PanelSelectedHouseHold" runat="server">
                    <asp:Label ID="LabelCaptionSelectedHouseHold" runat="server" Text="Caption Selected House Hold" />
                    <asp:GridView ID="GridViewSelectedHouseHold" runat="server" />
                    <asp:SqlDataSource ID="dsSelectedHouseHold" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <uc:BreakLine ID="Breakline1" runat="server" />
                    <uc:InputDropDownSimple ID="InputDropDownSimpleJarasok" runat="server" Field="Jarasok" Label="Jarasok" />
                    <uc:InputDropDownSimple ID="InputDropDownSimpleTowns" runat="server" Field="Towns" Label="Towns" />
                    <asp:ImageButton ID="ImageButtonRefresh" runat="server" CausesValidation="false" />
                    <asp:Label ID="LabelRefresh" runat="server" Text="Refresh" />
                </asp:Panel>
                <asp:Panel ID="PanelTransferInJaras" runat="server">
                    <asp:ImageButton ID="ImageButtonTransfer" runat="server" CausesValidation="false" />
                    <asp:Label ID="Label2" runat="server" />
                </asp:Panel>
                <asp:Panel ID="PanelTeszt2" runat="server">
                    <asp:ImageButton ID="ImageButtonTeszt2" runat="server" CausesValidation="false" />
                    <asp:Label ID="LabelTeszt2" runat="server" Text="Teszt 2" />
                </asp:Panel>
                <asp:Panel ID="PanelTransferOutJaras" runat="server">
                    <asp:ImageButton ID="ImageButtonExport" runat="server" CausesValidation="false" />
                    <asp:Label ID="LabelExport" runat="server" Text="Export" />
                    <asp:ImageButton ID="ImageButtonImport" runat="server" CausesValidation="false" />
                    <asp:Label ID="LabelImport" runat="server" Text="Import" />
                </asp:Panel>
                <asp:Panel ID="PanelNewAdress" runat="server">
                    <uc:InputPairsSimple ID="InputPairsSimpleIrSzam" runat="server" Field="IrSzam" Label="Ir Szám" />
                    <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesNev" Label="Település Név" />
                    <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaNev" Label="Utca Név" />
                    <uc:InputTextSimple ID="InputTextSimpleHazSz" runat="server" Field="HazSz" Label="Haz Sz" />
                    <uc:InputTextSimple ID="InputTextSimpleEpulet" runat="server" Field="Epulet" Label="Epulet" />
                    <uc:InputTextSimple ID="InputTextSimpleLepcsoHaz" runat="server" Field="LepcsoHaz" Label="Lepcso Haz" />
                    <uc:InputTextSimple ID="InputTextSimpleEmelet" runat="server" Field="Emelet" Label="Emelet" />
                    <uc:InputTextSimple ID="InputTextSimpleAjto" runat="server" Field="Ajto" Label="Ajto" />
                    <uc:InputTextSimple ID="InputTextSimpleHelyrajziszam" runat="server" Field="Helyrajziszam" Label="Helyrajziszam" />
                </asp:Panel>
                <asp:Panel ID="PanelKerelem" runat="server">
                    <asp:Label ID="LabelKerelem" runat="server" Text="Kerelem" />
                    <asp:GridView ID="GridViewKerelem" runat="server" />
                    <asp:SqlDataSource ID="quKerelem" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:Panel ID="PanelEllatas" runat="server">
                    <asp:Label ID="LabelEllatas" runat="server" Text="Ellátás" />
                    <asp:GridView ID="GridViewEllatas" runat="server" />
                    <asp:SqlDataSource ID="quEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:Panel ID="PanelGyhivEllatas" runat="server">
                    <asp:Label ID="LabelGyhivEllatas" runat="server" Text="Gyhiv Ellátás" />
                    <asp:GridView ID="GridViewGyhivEllatas" runat="server" />
                    <asp:SqlDataSource ID="quGyhivEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                </asp:Panel>
                <asp:Panel ID="PanelErintett" runat="server">
                    <asp:Label ID="LabelErintett" runat="server" Text="Erintett" />
                    <asp:GridView ID="GridViewErintett" runat="server" />
                    <asp:SqlDataSource ID="dsErintett" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:ImageButton ID="ImageButtonChangeNewDatabaseHidden" runat="server" CausesValidation="false" />
                </asp:Panel>
                <asp:Panel ID="PanelChangeNewDatabase" runat="server">
                    <ajaxToolkit:TabContainer ID="TabContainerChangeNewDatabase" runat="server">
                        <ajaxToolkit:TabPanel ID="TabPanelBeChanged" runat="server" HeaderText="Adatok">
                            <ContentTemplate>
                                <asp:Panel ID="PanelBeChanged" runat="server">
                                    <asp:Label ID="LabelBeChanged" runat="server" Text="Be Changed" />
                                    <asp:GridView ID="GridViewBeChanged" runat="server" />
                                    <asp:SqlDataSource ID="dsBeChanged" runat="server" ConnectionString="<%$ ConnS: %>" />
                                </asp:Panel>
                                <%-- ?? TabPanel without container --%>
                                <ajaxToolkit:TabPanel ID="TabPanelInsertedData" runat="server" HeaderText="Adatok">
                                    <ContentTemplate>
                                        <asp:Panel ID="PanelInsertedData" runat="server">
                                            <asp:Label ID="LabelInsertedData" runat="server" Text="Inserted Data" />
                                            <asp:GridView ID="GridViewInsertedData" runat="server" />
                                            <asp:SqlDataSource ID="dsInsertedData" runat="server" ConnectionString="<%$ ConnS: %>" />
                                            <asp:ImageButton ID="ImageButtonChangeNewDatabase" runat="server" CausesValidation="false" />
                                            <asp:Label ID="LblChangeNewDatabase" runat="server" />
                                            <asp:ImageButton ID="ImageButtonTransferCancel" runat="server" CausesValidation="false" />
                                            <asp:Label ID="LblTransferCancel" runat="server" />
                                        </asp:Panel>
                                        <asp:Panel ID="TesztPopup" runat="server">
                                            <asp:ImageButton ID="ImageButtonTesztPopup" runat="server" CausesValidation="false" />
                                            <asp:Label ID="LabelTesztPopup" runat="server" Text="Teszt Popup" />
                                            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderChangeNewDatabase" runat="server" TargetControlID="??" PopupControlID="??" />
                                            <asp:Label ID="LabelTransferError" runat="server" Text="Transfer Error" />
                                            <uc:Popup ID="PopupKepviselt" runat="server" />
                                            <uc:Popup ID="PopupCimHely" runat="server" />
                                            <uc:Popup ID="PopupUtca" runat="server" />
                                        </asp:Panel>
                                    </ContentTemplate>
                                </ajaxToolkit:TabPanel>
                            </ContentTemplate>
                        </ajaxToolkit:TabPanel>
                    </ajaxToolkit:TabContainer>
                </asp:Panel>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
