<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.EllatasOrokbefogadasElott" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelAllapotFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
        <asp:Label ID="LabelDontesFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListDontesFeltetel" runat="server" />
        <asp:Label ID="LabelElrendelesTipusFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListElrendelesTipusFeltetel" runat="server" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
        <asp:GridView ID="GridViewData" runat="server" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.* FROM GyhivOrokbefogadasElott F WHERE 1=1" />
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:UgyAlapAdatokKerelemmel ID="MyUgyAlapAdatok" runat="server" />
                        <asp:Panel ID="PanelEljarasAdatok" runat="server" />
                        <div id="DivLe" runat="server"></div>
                        <div id="DivLe2" runat="server"></div>
                        <img id="Img1" runat="server" />
                        <div id="DivLe_Modal" runat="server"></div>
                        <div id="DivLe2_Modal" runat="server"></div>
                        <img id="Img2" runat="server" />
                        <asp:Label ID="LabelCaptionUgyfelID" runat="server" />
                        <uc:MessageControl ID="MessageControlUgyfelID" runat="server" />
                        <asp:Label ID="LabelUgyfelID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" Table="GyhivOrokbefogadasElott" />
                        <uc:BrowseControl ID="BrowseControlUgyfelBrowse" runat="server" />
                        <asp:Label ID="LabelSzulIdo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzulIdo" runat="server" Field="SzulIdo" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelUgyfelAllapot" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListUgyfelAllapot" runat="server" />
                        <asp:Label ID="LabelAnyjaNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeve" runat="server" Field="AnyjaNeve" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelAllam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAllam" runat="server" Field="Allam" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelLakohely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLakohely" runat="server" Field="Lakohely" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelTartHely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTartHely" runat="server" Field="TartHely" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelCaptionUgyfelTarsID" runat="server" />
                        <asp:Label ID="LabelUgyfelTarsID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelTarsID" runat="server" Field="UgyfelTarsID" Table="GyhivOrokbefogadasElott" />
                        <uc:MessageControl ID="MessageControlUgyfelTarsID" runat="server" />
                        <uc:BrowseControl ID="BrowseControlUgyfelTarsIDBrowse" runat="server" />
                        <asp:Label ID="LabelSzulIdoG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzulIdoG" runat="server" Field="SzulIdoG" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelAnyjaNeveG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeveG" runat="server" Field="AnyjaNeveG" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelAllamG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAllamG" runat="server" Field="AllamG" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelLakohelyG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLakohelyG" runat="server" Field="LakohelyG" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelTartHelyG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTartHelyG" runat="server" Field="TartHelyG" Table="GyhivOrokbefogadasElott" />
                        <asp:Panel ID="DivEllatas" runat="server" />
                        <asp:Label ID="LabelCaptionHatarozat" runat="server" />
                        <asp:Label ID="LabelGyamHiv" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListGyamHiv" runat="server" DataSourceID="dsGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
                            <asp:ListItem Value="" Text="" />
                        </BelneDex:DropDownListDB>
                        <asp:SqlDataSource ID="dsGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
                        <uc:BrowseControl ID="BrowseControlGyamHivBrowse" runat="server" />
                        <asp:Label ID="LabelHatTipus" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListHatTipus" runat="server" />
                        <asp:Label ID="LabelHatarozatSzam" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorHatarozatSzam" runat="server" ControlToValidate="TextBoxDBHatarozatSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHatarozatSzam" runat="server" TargetControlID="RequiredFieldValidatorHatarozatSzam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" Field="HatarozatSzam" Table="GyhivOrokbefogadasElott" />
                        <uc:InputDate ID="InputDateHatarozatKelte" runat="server" Field="HatarozatKelte" Table="GyhivOrokbefogadasElott" />
                        <uc:InputDate ID="InputDateHatarozatJogeros" runat="server" Field="HatarozatJogeros" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelHatTartalma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxHatTartalma" runat="server" />
                        <asp:Label ID="LabelDontes" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBDontes" runat="server" Field="Dontes" Table="GyhivOrokbefogadasElott" AutoPostBack="true" />
                        <asp:Panel ID="PanelElrendelesTip" runat="server" />
                        <uc:InputDate ID="InputDateMegszKelte" runat="server" Field="MegszKelte" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelElrendelesTip" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBElrendelesTip" runat="server" Field="ElrendelesTip" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelMaxGyermek" runat="server" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMaxGyermek" runat="server" TargetControlID="TextBoxDBMaxGyermek" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMaxGyermek" runat="server" Field="MaxGyermek" Table="GyhivOrokbefogadasElott" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAlkalmas_testver" runat="server" Field="Alkalmas_testver" Table="GyhivOrokbefogadasElott" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAlkalmas_fogyatekos" runat="server" Field="Alkalmas_fogyatekos" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelCaptionHosszabitas" runat="server" />
                        <uc:InputDate ID="InputDateHosszabbDatum" runat="server" Field="HosszabbDatum" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelHosszabbUgyiratszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHosszabbUgyiratszam" runat="server" Field="HosszabbUgyiratszam" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelHoszGyamHiv" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBHoszGyamHiv" runat="server" DataSourceID="dsHoszGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
                            <asp:ListItem Value="" Text="" />
                        </BelneDex:DropDownListDB>
                        <asp:SqlDataSource ID="dsHoszGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
                        <uc:BrowseControl ID="BrowseControlHoszGyamHivBrowse" runat="server" />
                        <asp:Label ID="LabelHosszabbHatSzam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHosszabbHatSzam" runat="server" Field="HosszabbHatSzam" Table="GyhivOrokbefogadasElott" />
                        <uc:BreakLine ID="Breakline2" runat="server" />
                        <uc:InputDate ID="InputDateHatarozatHosszKelte" runat="server" Field="HatarozatHosszKelte" Table="GyhivOrokbefogadasElott" />
                        <uc:InputDate ID="InputDateHatarozatHosszJogeros" runat="server" Field="HatarozatHosszJogeros" Table="GyhivOrokbefogadasElott" />
                        <asp:Label ID="LabelHosszabbDontes" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListHosszabbDontes" runat="server" AutoPostBack="true" />
                        <asp:Panel ID="PanelHosszHataly" runat="server" />
                        <uc:InputDate ID="InputDateHatarozatHosszHataly" runat="server" Field="HatarozatHosszHataly" Table="GyhivOrokbefogadasElott" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" Field="RogzitoIDA" Table="GyhivOrokbefogadasElott" />
                        <div id="Div_Fel" runat="server"></div>
                        <div id="Div_Fel2" runat="server"></div>
                        <img id="Img3" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFelulvizsgalat" runat="server" HeaderText="Felulvizsgalat">
                <ContentTemplate>
                    <uc:FelulvControls ID="MyFelulvControls" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxUgyfeletNez" runat="server" Field="UgyfeletNez" Table="GyhivOrokbefogadasElott" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
