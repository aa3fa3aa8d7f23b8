<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.KorlevelGeneral" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMain" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel3" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="PanelAdatMegjelenito" runat="server">
                                <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                                    <ContentTemplate>
                                        <asp:GridView ID="GridViewDataA" runat="server" AutoGenerateColumns="true" />
                                        <asp:SqlDataSource ID="dsMasterA" runat="server" ConnectionString="<%$ ConnS: %>" />
                                    </ContentTemplate>
                                </uc:SzukitoControl>
                                <asp:HiddenField ID="HiddenFieldErase" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelMerge" runat="server">
                                <asp:Label ID="LabelMergeCaption" runat="server" Text="Merge Caption" />
                                <asp:ImageButton ID="ImageButtonMergeYES" runat="server" CausesValidation="false" />
                                <asp:ImageButton ID="ImageButtonMergeNO" runat="server" CausesValidation="false" />
                                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMerge" runat="server" TargetControlID="??" PopupControlID="??" />
                            </asp:Panel>
                            <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
                                <asp:ImageButton ID="ImageButtonDeleteAll" runat="server" CausesValidation="false" />
                                <asp:Label ID="LblDeleteAll" runat="server" />
                                <asp:Label ID="LabelAllTip" runat="server" Text="All Tip" />
                                <asp:DropDownList ID="DropDownListAllTip" runat="server" />
                                <div id="divDeleteAll" runat="server"></div>
                                <asp:ImageButton ID="ImageButton_ExcelExport" runat="server" CausesValidation="false" />
                                <asp:Label ID="LblExcelExportButton" runat="server" />
                                <asp:HyperLink ID="hyl" runat="server" />
                                <asp:HiddenField ID="HiddenFieldEraseAll" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelEraseAll" runat="server">
                                <asp:Label ID="LabelEraseAll" runat="server" Text="Erase All" />
                                <asp:ImageButton ID="ImageButtonEraseAllYes" runat="server" CausesValidation="false" />
                                <asp:ImageButton ID="ImageButtonEraseAllNo" runat="server" CausesValidation="false" />
                                <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderEraseAll" runat="server" TargetControlID="??" PopupControlID="??" />
                            </asp:Panel>
                            <%-- ?? TabPanel without container --%>
                            <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Adatok">
                                <ContentTemplate>
                                    <asp:Panel ID="PanelIratminta" runat="server">
                                        <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
                                            <ContentTemplate>
                                                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                                                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" />
                                            </ContentTemplate>
                                        </uc:SzukitoControl>
                                        <asp:UpdatePanel ID="UpdatePanelIratmintaButtons" runat="server">
                                            <ContentTemplate>
                                                <table id="TableKorlevelPanel" runat="server"><tr><td></td></tr></table>
                                                <asp:ImageButton ID="ImageButtonOpenIratmintaPopup" runat="server" CausesValidation="false" />
                                                <asp:Label ID="LabelOpenIratmintaPopup" runat="server" Text="Open Iratminta Popup" />
                                                <asp:ImageButton ID="ImageButtonEditDoc" runat="server" CausesValidation="false" />
                                                <asp:Label ID="LabelImageButtonEditDoc" runat="server" Text="Image Button Edit Doc" />
                                                <asp:Panel ID="PanelDetail" runat="server">
                                                </asp:Panel>
                                                <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
                                                    <ajaxToolkit:TabPanel ID="TabPanel4" runat="server" HeaderText="Adatok">
                                                        <ContentTemplate>
                                                            <asp:Panel ID="PanelAdatokDetail" runat="server">
                                                                <asp:ImageButton ID="ImageButtonReturnDetail" runat="server" CausesValidation="false" />
                                                                <uc:InputTextSimple ID="InputTextSimpleIratmintaNev" runat="server" Field="IratmintaNev" Label="Iratminta Név" />
                                                                <uc:InputTextSimple ID="InputTextSimpleEllatasID" runat="server" Field="EllatasID" Label="Ellátás" />
                                                                <uc:InputTextSimple ID="InputTextSimpleModulID" runat="server" Field="ModulID" Label="Modul" />
                                                                <uc:InputTextSimple ID="InputTextSimpleIratminta" runat="server" Field="Iratminta" Label="Iratminta" />
                                                                <uc:InputDropDown ID="InputDropDownAssociation" runat="server" Field="Association" Label="Association" />
                                                                <uc:InputDropDown ID="InputDropDownCsoportID" runat="server" Field="CsoportID" Label="Csoport" />
                                                                <asp:UpdatePanel ID="UpdPanelFeltolt" runat="server">
                                                                    <ContentTemplate>
                                                                        <div id="DIV_Feltoltes" runat="server"></div>
                                                                        <asp:Label ID="Label2" runat="server" />
                                                                        <asp:FileUpload ID="FileUpLoad1" runat="server" />
                                                                        <asp:Button ID="BTNFeltolt" runat="server" />
                                                                        <uc:InputTextSimple ID="InputTextSimpleUploaded" runat="server" Field="Uploaded" Label="Uploaded" />
                                                                    </ContentTemplate>
                                                                </asp:UpdatePanel>
                                                            </asp:Panel>
                                                        </ContentTemplate>
                                                    </ajaxToolkit:TabPanel>
                                                </ajaxToolkit:TabContainer>
                                            </ContentTemplate>
                                        </asp:UpdatePanel>
                                    </asp:Panel>
                                </ContentTemplate>
                            </ajaxToolkit:TabPanel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
