<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.Visszefizetes" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Label ID="LabelTartozo" runat="server" />
    <%-- each value is the condition that the master list gets (setWhere_plusFix); "Mind" gives none --%>
    <asp:DropDownList ID="DropDownListTartozo" runat="server" AutoPostBack="true">
        <asp:ListItem Value="Mind" Text="Mind" />
        <asp:ListItem Value="V.OSSZEG-ISNULL((SELECT SUM(VF.OSSZEG) FROM Ell_visszafizetve VF WHERE VF.VisszafizetendoID=V.VisszafizetendoID),0) &gt; 0" Text="Tartozik" />
        <asp:ListItem Value="V.OSSZEG-ISNULL((SELECT SUM(VF.OSSZEG) FROM Ell_visszafizetve VF WHERE VF.VisszafizetendoID=V.VisszafizetendoID),0) &lt;= 0" Text="Rendezett" />
    </asp:DropDownList>
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewMaster" runat="server" DataKeyNames="VisszafizetendoID" />
            <asp:SqlDataSource ID="dsVisszafizetendo" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT V.*, U.UgyfelNev, U.SzulIdo, U.AnyjaNeve, F.FelvUgyiratszam, EF.EllFormaTeljesNev, V.OSSZEG-ISNULL((SELECT SUM(VF.OSSZEG) FROM Ell_visszafizetve VF WHERE VF.VisszafizetendoID=V.VisszafizetendoID),0) AS Hatralek FROM ELL_Visszafizetendo V LEFT OUTER JOIN EllFelvetel F ON V.FelvetelID = F.FelvetelID LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = ISNULL(@UgyfelID, F.UgyfelID) LEFT OUTER JOIN EllForma EF ON EF.EllFormaID = F.EllFormaID WHERE (@EllFormaid IS NULL OR ',' + @EllFormaid + ',' LIKE '%,' + CAST(F.EllFormaID AS varchar(10)) + ',%') ORDER BY U.UgyfelNev">
                <SelectParameters>
                    <asp:Parameter Name="EllFormaid" />
                    <%-- the client column; the GYTM list puts the payer (F.VisszafizetoID) in its place --%>
                    <asp:Parameter Name="UgyfelID" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelMaster" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelMaster1" runat="server" HeaderText="TabPanelMaster1">
            <ContentTemplate>
                <asp:Panel ID="PanelVisszafizetendo" runat="server">
                    <uc:InputPairsButton ID="InputPairsButtonFelvetelID" runat="server" />
                    <uc:InputText ID="InputTextEllatas" runat="server" />
                    <uc:InputText ID="InputTextJogcim" runat="server" />
                    <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" />
                    <uc:InputDate ID="InputDateJogosulatlanIgenybevetel" runat="server" />
                    <uc:InputDate ID="InputDateTudomasSzerzes" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEredetiOsszeg" runat="server" TargetControlID="InputTextEredetiOsszeg" />
                    <uc:InputText ID="InputTextEredetiOsszeg" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOSSZEG" runat="server" TargetControlID="InputTextFelvOSSZEG" />
                    <uc:InputText ID="InputTextFelvOSSZEG" runat="server" />
                    <uc:InputText ID="InputTextEgyFoJov" runat="server" />
                    <uc:BreakLine ID="BreakLine1" runat="server" />
                    <uc:InputText ID="InputTextIktatoszam" runat="server" />
                    <uc:InputDate ID="InputDateNyilvDatum" runat="server" />
                    <uc:InputDate ID="InputDateHatJogeros" runat="server" />
                    <uc:BreakLine ID="BreakLine18" runat="server" />
                    <asp:UpdatePanel ID="UpdatePanelSzamolFhtControl" runat="server">
                        <ContentTemplate>
                            <asp:Panel ID="PanelRendsz" runat="server">
                                <uc:InputDropDown ID="InputDropDownRendszeresseg" runat="server" AutoPostBack="true" />
                                <uc:InputText ID="InputTextRendszEgyeb" runat="server" />
                                <uc:InputDate ID="InputDateVisszafizVege" runat="server" />
                            </asp:Panel>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBTipus" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBOldFelvetelID" runat="server" />
                    <uc:Popup ID="PopupKerelmezo" runat="server" />
                    <uc:Popup ID="PopupEllFelvetel" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlUtemezes" runat="server" HeaderText="TabPanelTempControlUtemezes">
            <ContentTemplate>
                <asp:Label ID="LabelCaptionUtemezes" runat="server" />
                <uc:TempControl ID="TempControlUtemezes" runat="server" />
                <asp:SqlDataSource ID="dsUtemezes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T1.* FROM EllVisszafizetendoReszletek T1 WHERE T1.VisszafizetendoID = @VisszafizetendoID">
                    <SelectParameters><asp:SessionParameter Name="VisszafizetendoID" SessionField="VisszafizetendoID" /></SelectParameters>
                </asp:SqlDataSource>
                <asp:Panel ID="TempControlokUtemezes" runat="server">
                    <uc:InputDate ID="InputDateKezdete" runat="server" />
                    <uc:InputDate ID="InputDateVege" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUOsszeg" runat="server" TargetControlID="InputTextUOsszeg" />
                    <uc:InputText ID="InputTextUOsszeg" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBUVisszafizetendoID" runat="server" />
                </asp:Panel>
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <ContentTemplate>
                        <div id="div_PrintButton1" runat="server">
                            <asp:ImageButton ID="BrowseControlUgyfelBrowse" runat="server" />
                            <asp:Label ID="LblPrint" runat="server" />
                        </div>
                        <div id="div_PrintButton2" runat="server">
                            <asp:ImageButton ID="ButtonPrint" runat="server" />
                            <asp:Label ID="LblPrint_BackButton" runat="server" />
                        </div>
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:Panel ID="PanelKodtarakDetail" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewDetail" runat="server" DataKeyNames="VisszafizetveID" />
            <asp:SqlDataSource ID="dsVisszafizetve" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT VF.* FROM Ell_visszafizetve VF" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel1" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelDetail1" runat="server" HeaderText="TabPanelDetail1">
            <ContentTemplate>
                <asp:Panel ID="PanelVisszafizetve" runat="server">
                    <uc:InputText ID="InputTextOsszegDetail" runat="server" />
                    <uc:InputDate ID="InputDateDateDetail" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBDetailUgyfelID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBVisszafizetendoID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBHatralek" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBOldOsszeg" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
