<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.KorlevelGeneral" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMain" runat="server" AutoPostBack="true">
            <ajaxToolkit:TabPanel ID="TabPanel3" runat="server" HeaderText="Körlevelek">
                <ContentTemplate>
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="PanelAdatMegjelenito" runat="server">
                                <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                                    <ContentTemplate>
                                        <asp:GridView ID="GridViewDataA" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateSelectButton="true">
                                            <Columns>
                                                <asp:BoundField DataField="UgyfelNev" HeaderText="Ügyfél" SortExpression="UgyfelNev" />
                                                <asp:BoundField DataField="Tip" HeaderText="Típus" SortExpression="Tip" />
                                                <asp:BoundField DataField="Rovidnev" HeaderText="Ellátás" SortExpression="Rovidnev" />
                                                <asp:BoundField DataField="DolgozoNev" HeaderText="Ügyintéző" SortExpression="DolgozoNev" />
                                            </Columns>
                                        </asp:GridView>
                                        <asp:SqlDataSource ID="dsMasterA" runat="server" ConnectionString="<%$ ConnS: %>"
                                            SelectCommand="SELECT EK.ID, ISNULL(ti.MEGNEVEZES + ' ','') + U.UgyfelNev AS UgyfelNev, CASE EK.JoinType WHEN 1 THEN 'Elutasítás' WHEN 2 THEN 'Megállapítás' WHEN 3 THEN 'Felülvizsgálat' WHEN 4 THEN 'Szünetelés' WHEN 5 THEN 'Megszüntetés' ELSE '' END AS Tip, EF.Rovidnev, D.DolgozoNev FROM EllKorlevelek EK LEFT OUTER JOIN EllFelvetel F ON (EK.JoinType != 1 AND F.FelvetelID = EK.FelvetelID) LEFT OUTER JOIN EllKerelem KE ON (EK.JoinType = 1 AND KE.KerelemID = EK.KerelemID) LEFT OUTER JOIN SzeUgyfel U ON ISNULL(F.UgyfelID, KE.UgyfelID) = U.UgyfelID LEFT OUTER JOIN SzeTitulus ti ON U.TitulusID = ti.ID LEFT OUTER JOIN EllForma EF ON ISNULL(F.EllFormaID, KE.EllFormaID) = EF.EllFormaID LEFT OUTER JOIN Dolgozo D ON D.DolgozoID = ISNULL(F.UgyintezoID, KE.UgyintezoID) WHERE (0=0) ORDER BY UgyfelNev" />
                                    </ContentTemplate>
                                </uc:SzukitoControl>
                                <asp:HiddenField ID="HiddenFieldErase" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelMerge" runat="server" CssClass="modalPopup" Style="display: none">
                                <asp:Label ID="LabelMergeCaption" runat="server" Text="Törli a kijelölt körlevelet?" />
                                <asp:ImageButton ID="ImageButtonMergeYES" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="MergeYes_Click" CausesValidation="false" />
                                <asp:ImageButton ID="ImageButtonMergeNO" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" OnClick="MergeNo_Click" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMerge" runat="server" TargetControlID="HiddenFieldErase" PopupControlID="PanelMerge" BackgroundCssClass="modalBackground" />
                            <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
                                <div id="divDeleteAll" runat="server">
                                    <asp:ImageButton ID="ImageButtonDeleteAll" runat="server" ImageUrl="~/images_elemek/KSZH_ERASE_28_28.png" OnClick="DeleteAllClick" CausesValidation="false" />
                                    <asp:Label ID="LblDeleteAll" runat="server" Text="Mind törlése" />
                                </div>
                                <asp:Label ID="LabelAllTip" runat="server" Text="Kimenet" />
                                <asp:DropDownList ID="DropDownListAllTip" runat="server">
                                    <asp:ListItem Value="1" Text="CSV" />
                                    <asp:ListItem Value="2" Text="Excel 97-2003 (xls)" />
                                    <asp:ListItem Value="3" Text="Excel (xlsx)" Selected="True" />
                                </asp:DropDownList>
                                <asp:ImageButton ID="ImageButton_ExcelExport" runat="server" ImageUrl="~/images_elemek/KSZH_TRANSFER_28_28.png" OnClick="ExcelExportClick" CausesValidation="false" />
                                <asp:Label ID="LblExcelExportButton" runat="server" Text="Excel export" />
                                <asp:HyperLink ID="hyl" runat="server" Visible="false" />
                                <asp:HiddenField ID="HiddenFieldEraseAll" runat="server" />
                            </asp:Panel>
                            <asp:Panel ID="PanelEraseAll" runat="server" CssClass="modalPopup" Style="display: none">
                                <asp:Label ID="LabelEraseAll" runat="server" Text="Minden körlevelet töröl?" />
                                <asp:ImageButton ID="ImageButtonEraseAllYes" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" OnClick="EraseAllYes_Click" CausesValidation="false" />
                                <asp:ImageButton ID="ImageButtonEraseAllNo" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" OnClick="EraseAllNo_Click" CausesValidation="false" />
                            </asp:Panel>
                            <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderEraseAll" runat="server" TargetControlID="HiddenFieldEraseAll" PopupControlID="PanelEraseAll" BackgroundCssClass="modalBackground" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="Iratminták">
                <ContentTemplate>
                    <asp:Panel ID="PanelIratminta" runat="server">
                        <%-- "$" stands for the template database, which the page puts in from the session --%>
                        <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
                            <ContentTemplate>
                                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="IratmintaID" AllowPaging="true" AllowSorting="true">
                                    <Columns>
                                        <asp:BoundField DataField="IratmintaID" HeaderText="Azonosító" SortExpression="IratmintaID" />
                                        <asp:BoundField DataField="CsoportID" HeaderText="Csoport" SortExpression="CsoportID" />
                                        <asp:BoundField DataField="ModulID" HeaderText="Modul" SortExpression="ModulID" />
                                        <asp:BoundField DataField="IratmintaNev" HeaderText="Iratminta" SortExpression="IratmintaNev" />
                                    </Columns>
                                </asp:GridView>
                                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT IratmintaID, CsoportID, ModulID, IratmintaNev FROM $..Iratminta WHERE CsoportID IN (14,15,16) ORDER BY IratmintaNev" />
                            </ContentTemplate>
                        </uc:SzukitoControl>
                        <asp:UpdatePanel ID="UpdatePanelIratmintaButtons" runat="server">
                            <ContentTemplate>
                                <table id="TableKorlevelPanel" runat="server">
                                    <tr>
                                        <td>
                                            <asp:ImageButton ID="ImageButtonOpenIratmintaPopup" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" CausesValidation="false" />
                                            <asp:Label ID="LabelOpenIratmintaPopup" runat="server" Text="Boríték készítése" />
                                        </td>
                                        <td>
                                            <asp:ImageButton ID="ImageButtonEditDoc" runat="server" ImageUrl="~/images_elemek/KSZH_EDIT_36_36.png" CausesValidation="false" />
                                            <asp:Label ID="LabelImageButtonEditDoc" runat="server" Text="Iratminta szerkesztése" />
                                        </td>
                                    </tr>
                                </table>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                        <asp:Panel ID="PanelDetail" runat="server">
                            <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
                                <ajaxToolkit:TabPanel ID="TabPanel4" runat="server" HeaderText="Iratminta">
                                    <ContentTemplate>
                                        <asp:Panel ID="PanelAdatokDetail" runat="server">
                                            <asp:ImageButton ID="ImageButtonReturnDetail" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                                            <uc:InputTextSimple ID="InputTextSimpleIratmintaNev" runat="server" Field="IratmintaNev" Label="Iratminta neve" />
                                            <uc:InputTextSimple ID="InputTextSimpleEllatasID" runat="server" Field="EllatasID" Label="Ellátás" />
                                            <uc:InputTextSimple ID="InputTextSimpleModulID" runat="server" Field="ModulID" Label="Modul" />
                                            <uc:InputTextSimple ID="InputTextSimpleIratminta" runat="server" Field="Iratminta" Label="Iratminta" />
                                            <uc:InputDropDown ID="InputDropDownAssociation" runat="server" Field="Association" Label="Megnyitás" />
                                            <uc:InputDropDown ID="InputDropDownCsoportID" runat="server" Field="CsoportID" Label="Csoport" />
                                            <asp:UpdatePanel ID="UpdPanelFeltolt" runat="server">
                                                <ContentTemplate>
                                                    <div id="DIV_Feltoltes" runat="server">
                                                        <asp:Label ID="Label2" runat="server" Text="Iratmintafájl" />
                                                        <asp:FileUpload ID="FileUpLoad1" runat="server" />
                                                        <asp:Button ID="BTNFeltolt" runat="server" Text="Feltöltés" CausesValidation="false" />
                                                        <uc:InputTextSimple ID="InputTextSimpleUploaded" runat="server" Label="Feltöltve" />
                                                    </div>
                                                </ContentTemplate>
                                                <Triggers>
                                                    <asp:PostBackTrigger ControlID="BTNFeltolt" />
                                                </Triggers>
                                            </asp:UpdatePanel>
                                        </asp:Panel>
                                    </ContentTemplate>
                                </ajaxToolkit:TabPanel>
                            </ajaxToolkit:TabContainer>
                        </asp:Panel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
