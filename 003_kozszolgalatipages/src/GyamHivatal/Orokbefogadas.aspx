<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Orokbefogadas" %>
<%@ Register TagPrefix="my" TagName="OrokbEngTobbTestver" Src="~/pages/GyamHivatal/OrokbEngTobbTest.ascx" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelAllapotFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
        <asp:Label ID="LabelElrendelesTipusFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListElrendelesTipusFeltetel" runat="server" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
        <asp:GridView ID="GridViewData" runat="server" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT O.* FROM GyhivOrokbefogadas O WHERE 1=1" />
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <div id="DivLe" runat="server"></div>
                        <div id="DivLe2" runat="server"></div>
                        <img id="Img1" runat="server" />
                        <div id="DivLe_Modal" runat="server"></div>
                        <div id="DivLe2_Modal" runat="server"></div>
                        <img id="Img2" runat="server" />
                        <asp:Button ID="BTNTeszt" runat="server" />
                        <uc:UgyAlapAdatokKerelemmel ID="MyUgyAlapAdatok" runat="server" />
                        <asp:Panel ID="PanelEljarasAdatok" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyaID" runat="server" Field="AnyaID" Table="GyhivOrokbefogadas" />
                        <BelneDex:TextBoxDB ID="TextBoxDBApaID" runat="server" Field="ApaID" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelCaptionChildID" runat="server" />
                        <uc:MessageControl ID="MessageControlGyermekID" runat="server" />
                        <asp:Panel ID="PanelChildsPreviousData" runat="server" />
                        <asp:Label ID="LabelChildsPreviousDataID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorChildsPreviousDataID" runat="server" ControlToValidate="TextBoxInPairsChildsPreviousDataID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderChildsPreviousDataID" runat="server" TargetControlID="RequiredFieldValidatorChildsPreviousDataID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsChildsPreviousDataID" runat="server" Field="ChildsPreviousDataID" Table="GyhivOrokbefogadas" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsChildsPreviousDataIDCopy" runat="server" Field="ChildsPreviousDataIDCopy" Table="GyhivOrokbefogadas" />
                        <uc:BrowseControl ID="BrowseControlChildsPreviousDataBrowse" runat="server" />
                        <asp:Label ID="LabelChildsPreviousDataAnyjaNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataAnyjaNeve" runat="server" Field="ChildsPreviousDataAnyjaNeve" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelChildsPreviousDataAllam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataAllam" runat="server" Field="ChildsPreviousDataAllam" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelChildsPreviousDataLakohely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataLakohely" runat="server" Field="ChildsPreviousDataLakohely" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelChildsPreviousDataTartHely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataTartHely" runat="server" Field="ChildsPreviousDataTartHely" Table="GyhivOrokbefogadas" />
                        <uc:BreakLine ID="BLPreviousData" runat="server" />
                        <asp:Label ID="LabelCaptionChildsPreviousDataID" runat="server" />
                        <asp:Label ID="LabelGyermekID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorChildID" runat="server" ControlToValidate="TextBoxInPairsChildID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderChildID" runat="server" TargetControlID="RequiredFieldValidatorChildID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsChildID" runat="server" Field="ChildID" Table="GyhivOrokbefogadas" />
                        <uc:BrowseControl ID="BrowseControlChildBrowse" runat="server" />
                        <asp:Label ID="LabelChildSzulIdo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildSzulIdo" runat="server" Field="ChildSzulIdo" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelChildAnyjaNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildAnyjaNeve" runat="server" Field="ChildAnyjaNeve" Table="GyhivOrokbefogadas" />
                        <my:OrokbEngTobbTestver ID="MyOrokbEngTobbTestver" runat="server" />
                        <asp:Label ID="LabelCaptionUgyfelID" runat="server" />
                        <uc:MessageControl ID="MessageControlUgyfelID" runat="server" />
                        <asp:Label ID="LabelUgyfelID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" Table="GyhivOrokbefogadas" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzulo1" runat="server" Field="Szulo1" Table="GyhivOrokbefogadas" />
                        <uc:BrowseControl ID="BrowseControlNewParentsBrowse" runat="server" />
                        <asp:Label ID="LabelSzulIdo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzulIdo" runat="server" Field="SzulIdo" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelUgyfelAllapot" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListUgyfelAllapot" runat="server" />
                        <asp:Label ID="LabelAnyjaNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeve" runat="server" Field="AnyjaNeve" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelAllam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAllam" runat="server" Field="Allam" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelLakohely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLakohely" runat="server" Field="Lakohely" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelTartHely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTartHely" runat="server" Field="TartHely" Table="GyhivOrokbefogadas" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:Label ID="LabelCaptionUgyfelTarsID" runat="server" />
                        <asp:Label ID="LabelUgyfelTarsID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelTarsID" runat="server" Field="UgyfelTarsID" Table="GyhivOrokbefogadas" />
                        <uc:MessageControl ID="MessageControlUgyfelTarsID" runat="server" />
                        <asp:Label ID="LabelSzulIdoG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzulIdoG" runat="server" Field="SzulIdoG" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelAnyjaNeveG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyjaNeveG" runat="server" Field="AnyjaNeveG" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelAllamG" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAllamG" runat="server" Field="AllamG" Table="GyhivOrokbefogadas" />
                        <asp:Panel ID="PanelVerSzulok" runat="server" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <div id="Div1" runat="server"></div>
                        <uc:BreakLine ID="BreakLine7" runat="server" />
                        <uc:BreakLine ID="BreakLine8" runat="server" />
                        <asp:Label ID="LabelAnyaID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsAnyaID" runat="server" Field="AnyaID" Table="GyhivOrokbefogadas" />
                        <uc:BrowseControl ID="BrowseControlAnyaID" runat="server" />
                        <asp:Label ID="LabelAnyaIDSzulh" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyaIDSzulh" runat="server" Field="AnyaIDSzulh" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelAnyaAnyjaNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyaAnyjaNeve" runat="server" Field="AnyaAnyjaNeve" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelAnyaAllamp" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAnyaAllamp" runat="server" Field="AnyaAllamp" Table="GyhivOrokbefogadas" />
                        <uc:BreakLine ID="BreakLine6" runat="server" />
                        <uc:BreakLine ID="BreakLine9" runat="server" />
                        <asp:Label ID="LabelApaID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsApaID" runat="server" Field="ApaID" Table="GyhivOrokbefogadas" />
                        <uc:BrowseControl ID="BrowseControlApaID" runat="server" />
                        <asp:Label ID="LabelApaSzulh" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBApaSzulh" runat="server" Field="ApaSzulh" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelApaAnyja" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBApaAnyja" runat="server" Field="ApaAnyja" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelApaAllamp" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBApaAllamp" runat="server" Field="ApaAllamp" Table="GyhivOrokbefogadas" />
                        <uc:BreakLine ID="BreakLine10" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerTor" runat="server" Field="KerTor" Table="GyhivOrokbefogadas" AutoPostBack="true" />
                        <asp:Label ID="LabelOrokbefJellege" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorElrendelesTip" runat="server" ControlToValidate="TextBoxDBApaAllamp" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderElrendelesTip" runat="server" TargetControlID="RequiredFieldValidatorElrendelesTip" />
                        <BelneDex:DropDownListDB ID="DropDownOrokbefJellege" runat="server" />
                        <asp:Label ID="LabelOrokbefElottiStatusz" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorElrendelesElottiStatusz" runat="server" ControlToValidate="DropDownOrokbefJellege" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderElrendelesElottiStatusz" runat="server" TargetControlID="RequiredFieldValidatorElrendelesElottiStatusz" />
                        <BelneDex:DropDownListDB ID="DropDownListDBOrokbefElottiStatusz" runat="server" Field="OrokbefElottiStatusz" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelCaptionGondozas" runat="server" />
                        <asp:Label ID="LabelGondozasGyamHiv" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListGondozasGyamHiv" runat="server" DataSourceID="dsGondozasGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
                            <asp:ListItem Value="" Text="" />
                        </BelneDex:DropDownListDB>
                        <asp:SqlDataSource ID="dsGondozasGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
                        <uc:BrowseControl ID="BrowseControlGondozasGyamHivBrowse" runat="server" />
                        <asp:Label ID="LabelGondozasHatarozatSzam" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorGondozasHatarozatSzam" runat="server" ControlToValidate="TextBoxDBGondozasHatarozatSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderGondozasHatarozatSzam" runat="server" TargetControlID="RequiredFieldValidatorGondozasHatarozatSzam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGondozasHatarozatSzam" runat="server" Field="GondozasHatarozatSzam" Table="GyhivOrokbefogadas" />
                        <uc:InputDate ID="InputDateGondozasHatarozatKelte" runat="server" Field="GondozasHatarozatKelte" Table="GyhivOrokbefogadas" />
                        <uc:InputDate ID="InputDateGondozasHatarozatJogeros" runat="server" Field="GondozasHatarozatJogeros" Table="GyhivOrokbefogadas" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <asp:Label ID="LabelKepvTip" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorKepviseloTip" runat="server" ControlToValidate="TextBoxDBGondozasHatarozatSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderKepviseloTip" runat="server" TargetControlID="RequiredFieldValidatorKepviseloTip" />
                        <BelneDex:DropDownListDB ID="DropDownListDBKepvTip" runat="server" Field="KepvTip" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelTorvKepv" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorTorvKepv" runat="server" ControlToValidate="TextBoxInPairsTorvKepv" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderTorvKepv" runat="server" TargetControlID="RequiredFieldValidatorTorvKepv" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsTorvKepv" runat="server" Field="TorvKepv" Table="GyhivOrokbefogadas" />
                        <uc:BrowseControl ID="BrowseControlTorvKepvBrowse" runat="server" />
                        <uc:InputDate ID="InputDateGondozasKezdete" runat="server" Field="GondozasKezdete" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelCaptionHatarozat" runat="server" />
                        <asp:Label ID="LabelDontes" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorDontes" runat="server" ControlToValidate="DropDownListDBDontes" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderDontes" runat="server" TargetControlID="RequiredFieldValidatorDontes" />
                        <BelneDex:DropDownListDB ID="DropDownListDBDontes" runat="server" Field="Dontes" Table="GyhivOrokbefogadas" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <asp:Label ID="LabelGyamHiv" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListGyamHiv" runat="server" DataSourceID="dsGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
                            <asp:ListItem Value="" Text="" />
                        </BelneDex:DropDownListDB>
                        <asp:SqlDataSource ID="dsGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
                        <uc:BrowseControl ID="BrowseControlGyamHivBrowse" runat="server" />
                        <asp:Label ID="LabelHatTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorHatTipus" runat="server" ControlToValidate="DropDownListHatTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHatTipus" runat="server" TargetControlID="RequiredFieldValidatorHatTipus" />
                        <BelneDex:DropDownListDB ID="DropDownListHatTipus" runat="server" />
                        <asp:Label ID="LabelHatarozatSzam" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorHatarozatSzam" runat="server" ControlToValidate="TextBoxDBGondozasHatarozatSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHatarozatSzam" runat="server" TargetControlID="RequiredFieldValidatorGondozasHatarozatSzam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" Field="HatarozatSzam" Table="GyhivOrokbefogadas" />
                        <uc:InputDate ID="InputDateHatKelte" runat="server" Field="HatKelte" Table="GyhivOrokbefogadas" />
                        <uc:InputDate ID="InputDateHatJogero" runat="server" Field="HatJogero" Table="GyhivOrokbefogadas" />
                        <asp:Label ID="LabelHatTartalma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxHatTartalma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" Field="RogzitoIDA" Table="GyhivOrokbefogadas" />
                        <div id="Div_Fel" runat="server"></div>
                        <div id="Div_Fel2" runat="server"></div>
                        <img id="Img3" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
