<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.Kezdemenyezes" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelAllapotFeltetel" runat="server" Text="Állapot Feltetel" />
        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" AutoPostBack="true" DataSourceID="dsAllapotFeltetel" DataValueField="Allapot" DataTextField="AllapotNev" AppendDataBoundItems="true">
            <asp:ListItem Value="" Text="Minden állapot" />
        </asp:DropDownList>
        <asp:SqlDataSource ID="dsAllapotFeltetel" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Allapot, AllapotNev FROM KerelemAllapotok ORDER BY Allapot" />
        <asp:Label ID="LabelEljarasIdotartama" runat="server" Text="Eljaras Idotartama" />
        <asp:DropDownList ID="DropDownListEljarasIdotartama" runat="server" AutoPostBack="true">
            <asp:ListItem Value="0" Text="Minden" />
            <asp:ListItem Value="1" Text="Az utolsó egy év" />
        </asp:DropDownList>
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"
                    SelectCommand="SELECT T.KerelemID, T.BeadasDatuma, U.UgyfelNev, EF.EllForma, GYD.AllapotNev, T.AllapotDatum, T.Ugyiratszam, T.Allapot FROM GyamKezdemenyezes T LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID = T.UgyfelID LEFT OUTER JOIN EllForma EF ON EF.EllFormaID = T.EllFormaID LEFT OUTER JOIN KerelemAllapotok GYD ON GYD.Allapot = T.Allapot WHERE (@MINDEN = 1 OR T.Allapot NOT IN ('N','M')) ORDER BY T.BeadasDatuma DESC">
                    <SelectParameters>
                        <asp:Parameter Name="MINDEN" Type="Int32" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:XmlDataSource ID="XmlActions" runat="server" />
                    <asp:SqlDataSource ID="dsElutasitasOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, NEV FROM EllElutasitasOka ORDER BY NEV" />
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="LabelCaptionCaptionKerelem" runat="server" Text="Kezdeményezés" />
                        <asp:Label ID="LabelBeadasDatuma" runat="server" Text="Beadas Dátuma" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorBeadasDatuma" runat="server" ControlToValidate="TextBoxDBBeadasDatuma" Display="None" ErrorMessage="Kötelező!" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderBeadasDatuma" runat="server" TargetControlID="RequiredFieldValidatorBeadasDatuma" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="CompareValidator1" />
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBoxDBBeadasDatuma" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderBeadasDatuma" runat="server" TargetControlID="TextBoxDBBeadasDatuma" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBeadasDatuma" runat="server" Field="BeadasDatuma" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderBeadasDatuma" runat="server" TargetControlID="TextBoxDBBeadasDatuma" Format="yyyy.MM.dd" />
                        <asp:Label ID="LabelUgyfelID" runat="server" Text="Ügyfél" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:BrowseControl ID="BrowseControlUgyfelIDBrowse" runat="server" />
                        <asp:Label ID="LabelSzulIdo" runat="server" Text="Szül. idő" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzulIdo" runat="server" Field="SzulIdo" />
                        <asp:Label ID="LabelEllFormaID" runat="server" Text="Ellátás" />
                        <asp:SqlDataSource ID="DSEllForma" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EllFormaID, EllForma FROM EllForma WHERE ABS(ModulID) = 16 ORDER BY EllForma" />
                        <BelneDex:DropDownListDB ID="DropDownListEllFormaID" runat="server" Field="EllFormaID" DataSourceID="DSEllForma" DataValueField="EllFormaID" DataTextField="EllForma" AutoPostBack="true" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorEllFormaID" runat="server" ControlToValidate="DropDownListEllFormaID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEllFormaID" runat="server" TargetControlID="RequiredFieldValidatorEllFormaID" />
                        <uc:BrowseControl ID="BrowseControlEllFormaIDBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogcimID" runat="server" Field="JogcimID" />
                        <asp:Label ID="LabelJogcimID" runat="server" Text="Jogcim" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogcimID" runat="server" Field="JogcimID" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="DropDownListDBJogcimID" Display="None" ErrorMessage="Kötelező!" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="RequiredFieldValidator2" />
                        <uc:BrowseControl ID="BrowseControlJogcimIDBrowse" runat="server" />
                        <asp:Label ID="LabelAllapot" runat="server" Text="Állapot" />
                        <BelneDex:DropDownListDB ID="DropDownListAllapot" runat="server" Field="Allapot" AutoPostBack="true" DataSourceID="dsAllapotFeltetel" DataValueField="Allapot" DataTextField="AllapotNev" />
                        <asp:Label ID="LabelAllapotDatum" runat="server" Text="Állapot Dátum" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAllapotDatum" runat="server" TargetControlID="TextBoxDBAllapotDatum" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAllapotDatum" runat="server" Field="AllapotDatum" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorAllapotDatum" runat="server" ControlToValidate="TextBoxDBAllapotDatum" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderAllapotDatum" runat="server" TargetControlID="RequiredFieldValidatorAllapotDatum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderAllapotDatum" runat="server" TargetControlID="TextBoxDBAllapotDatum" Format="yyyy.MM.dd" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="CompareValidator2" />
                        <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TextBoxDBAllapotDatum" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
                        <asp:Label ID="LabelKerelmezoID" runat="server" Text="Kerelmezo" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKerelmezoID" runat="server" Field="KerelmezoID" />
                        <uc:BrowseControl ID="BrowseControlUgyfelID2Browse" runat="server" />
                        <asp:Label ID="LabelJogiSzemelyID" runat="server" Text="Jogi Szemely" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
                        <uc:BrowseControl ID="BrowseControlJogiSzemelyIDBrowse" runat="server" />
                        <asp:Label ID="LabelUgyiratszam" runat="server" Text="Ügyiratszám" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyiratszam" runat="server" Field="Ugyiratszam" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="TextBoxDBUgyiratszam" Display="None" ErrorMessage="Kötelező!" Enabled="false" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RequiredFieldValidator1" />
                        <asp:Label ID="LabelUgyintezoID" runat="server" Text="Ügyintéző" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyintezoID" runat="server" Field="UgyintezoID" />
                        <uc:BrowseControl ID="BrowseControlUgyintezoIDBrowse" runat="server" />
                        <div id="DIVKepviselok" runat="server"></div>
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo1" runat="server" Field="Kepviselo1" />
                        <asp:RadioButtonList ID="RBKepviselo" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="" Text="-" />
    <asp:ListItem Value="O" Text="Szülő" />
    <asp:ListItem Value="K" Text="Gondnok" />
    <asp:ListItem Value="M" Text="Gyám" />
    <asp:ListItem Value="V" Text="Vagyonkezelő eseti gondnok" />
</asp:RadioButtonList>
                        <uc:BrowseControl ID="BrowseControlKepviselo1Browse" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo2" runat="server" Field="Kepviselo2" />
                        <asp:RadioButtonList ID="RBKepviselo2" runat="server" RepeatDirection="Horizontal">
    <asp:ListItem Value="" Text="-" />
    <asp:ListItem Value="O" Text="Szülő" />
    <asp:ListItem Value="K" Text="Gondnok" />
    <asp:ListItem Value="M" Text="Gyám" />
    <asp:ListItem Value="V" Text="Vagyonkezelő eseti gondnok" />
</asp:RadioButtonList>
                        <uc:BrowseControl ID="BrowseControlKepviselo2Browse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1" runat="server" Field="Kepviselo1" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2" runat="server" Field="Kepviselo2" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <asp:Label ID="LabelCaptionElutasitas" runat="server" Text="Caption Elutasítás" />
                        <asp:Label ID="LabelElutOkaID" runat="server" Text="Elut oka" />
                        <BelneDex:DropDownListDB ID="DropDownListElutOkaID" runat="server" Field="ElutOkaID" DataSourceID="dsElutasitasOka" DataValueField="ID" DataTextField="NEV" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                        <uc:BrowseButton ID="BrowseButtonElutOka" runat="server" />
                        <asp:Label ID="LabelElutindok" runat="server" Text="Elutindok" />
                        <BelneDex:TextBoxDB ID="TextBoxDBElutindok" runat="server" Field="Elutindok" />
                        <asp:Label ID="LabelJogeroreEmelkedesDatuma" runat="server" Text="Jogerore Emelkedes Dátuma" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderJogeroreEmelkedesDatuma" runat="server" TargetControlID="TextBoxDBJogeroreEmelkedesDatuma" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogeroreEmelkedesDatuma" runat="server" Field="JogeroreEmelkedesDatuma" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderJogeroreEmelkedesDatuma" runat="server" TargetControlID="TextBoxDBJogeroreEmelkedesDatuma" Format="yyyy.MM.dd" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFellebbezett" runat="server" Field="Fellebbezett" Text="Fellebbezett" />
                        <asp:Label ID="LabelMegjegyzes" runat="server" Text="Megjegyzés" />
                        <BelneDex:TextBoxDB ID="TextBoxMegjegyzes" runat="server" Field="Megjegyzes" TextMode="MultiLine" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:Popup ID="PopupElutOka" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
