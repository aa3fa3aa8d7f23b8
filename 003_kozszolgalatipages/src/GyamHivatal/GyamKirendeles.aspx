<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.GyamKirendeles" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyhivGyamKirendeles Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <asp:Label ID="LabelUgyint" runat="server" />
                        <asp:RequiredFieldValidator ID="Val" runat="server" ControlToValidate="DropDownListValue" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEVal" runat="server" TargetControlID="Val" />
                        <BelneDex:DropDownListDB ID="DropDownListValue" runat="server" />
                        <asp:SqlDataSource ID="dsDolgozo" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:Label ID="LabelCaptionChildID" runat="server" />
                        <uc:MessageControl ID="MessageControlGyermekID" runat="server" />
                        <asp:Label ID="LabelChildsPreviousDataID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorChildsPreviousDataID" runat="server" ControlToValidate="TextBoxInPairsChildsPreviousDataID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderChildsPreviousDataID" runat="server" TargetControlID="RequiredFieldValidatorChildsPreviousDataID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsChildsPreviousDataID" runat="server" Field="ChildsPreviousDataID" />
                        <uc:BrowseButton ID="BrowseButtonChild" runat="server" />
                        <asp:Label ID="LabelChildsPreviousDataAnyjaNeve" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataAnyjaNeve" runat="server" Field="ChildsPreviousDataAnyjaNeve" />
                        <asp:Label ID="LabelChildsPreviousDataAllam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataAllam" runat="server" Field="ChildsPreviousDataAllam" />
                        <asp:Label ID="LabelChildsPreviousDataLakohely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataLakohely" runat="server" Field="ChildsPreviousDataLakohely" />
                        <asp:Label ID="LabelChildsPreviousDataTartHely" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBChildsPreviousDataTartHely" runat="server" Field="ChildsPreviousDataTartHely" />
                        <asp:Label ID="LabelCaptionGondozas" runat="server" />
                        <asp:Label ID="LabelGondozasGyamHiv" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListGyamHiv" runat="server" DataSourceID="dsGyamHiv" DataTextField="Nev" DataValueField="JogiSzemelyID" AppendDataBoundItems="true">
                            <asp:ListItem Value="" Text="" />
                        </BelneDex:DropDownListDB>
                        <asp:SqlDataSource ID="dsGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv=1 ORDER BY Nev" />
                        <uc:BrowseButton ID="BrowseButtonGyamHiv" runat="server" />
                        <asp:Label ID="LabelGondozasHatarozatSzam" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorGondozasHatarozatSzam" runat="server" ControlToValidate="TextBoxDBGondozasHatarozatSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderGondozasHatarozatSzam" runat="server" TargetControlID="RequiredFieldValidatorGondozasHatarozatSzam" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGondozasHatarozatSzam" runat="server" Field="GondozasHatarozatSzam" />
                        <uc:InputDate ID="InputDateGondozasHatarozatKelte" runat="server" Field="GondozasHatarozatKelte" />
                        <uc:InputDate ID="InputDateGondozasHatarozatJogeros" runat="server" Field="GondozasHatarozatJogeros" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <asp:Label ID="LabelTorvKepv" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorTorvKepv" runat="server" ControlToValidate="TextBoxInPairsTorvKepv" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderTorvKepv" runat="server" TargetControlID="RequiredFieldValidatorTorvKepv" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsTorvKepv" runat="server" Field="TorvKepv" />
                        <uc:BrowseButton ID="BrowseButtonKepviselo" runat="server" />
                        <uc:InputDate ID="InputDateKezdete" runat="server" Field="Kezdete" />
                        <uc:InputDate ID="InputDateVege" runat="server" Field="Vege" />
                        <uc:InputDropDown ID="InputDropDownKirendelesOka" runat="server" Field="KirendelesOka" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" Field="RogzitoIDA" />
                        <uc:BreakLine ID="BreakLineComment" runat="server" />
                        <asp:Label ID="LabelTorveny" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:Popup ID="PopupChild" runat="server" />
                        <uc:Popup ID="PopupKepviselo" runat="server" />
                        <uc:Popup ID="PopupGyhivatal" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
