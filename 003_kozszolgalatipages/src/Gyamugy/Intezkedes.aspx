<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.Intezkedes" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="IntezkedesID" AllowPaging="true" AllowSorting="true">
                        <Columns>
                            <asp:BoundField DataField="UgyfelNev" HeaderText="Ügyfél" SortExpression="UgyfelNev" />
                            <asp:BoundField DataField="EllatasJogcim" HeaderText="Intézkedés" SortExpression="EllatasJogcim" />
                            <asp:BoundField DataField="Hatarozatszam" HeaderText="Határozatszám" SortExpression="Hatarozatszam" />
                            <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" SortExpression="Kezdete" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="Vege" HeaderText="Vége" SortExpression="Vege" DataFormatString="{0:yyyy.MM.dd}" />
                            <asp:BoundField DataField="Dontes" HeaderText="Döntés" SortExpression="Dontes" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>"
                        SelectCommand="SELECT F.IntezkedesID, UV.UgyfelNev, EV.EllatasJogcim, F.Hatarozatszam, F.Kezdete, F.Vege, GyD.Dontes FROM GyamIntezkedes F LEFT OUTER JOIN EllatasJogcimListView EV ON F.EllJogcimID = EV.JogcimID LEFT OUTER JOIN EllUgyfelListView2 UV ON F.SzeUgyfelID = UV.UgyfelID LEFT OUTER JOIN GyamDontes GyD ON F.GyamDontesID = GyD.DontesID WHERE (0=0) ORDER BY F.Kezdete DESC" />
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Intézkedés">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <div>
                            <asp:Label ID="LiteralKezdemenyezesID" runat="server" Text="Kezdeményezés" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsKezdemenyezesID" runat="server" Field="KezdemenyezesID" />
                            <uc:BrowseControl ID="BrowseControlKezdemenyezesIDBrowse" runat="server" />
                        </div>
                        <div>
                            <asp:Label ID="LabelSzeUgyfelID" runat="server" Text="Ügyfél" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzeUgyfelID" runat="server" Field="SzeUgyfelID" />
                            <uc:BrowseControl ID="BrowseControlSzeUgyfelIDBrowse" runat="server" />
                            <asp:RequiredFieldValidator ID="ValSzeUgyfelID" runat="server" ControlToValidate="TextBoxInPairsSzeUgyfelID" Display="None" ErrorMessage="Kötelező!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="ValSzeUgyfelID" />
                            <asp:Literal ID="Literal2" runat="server" Text="Születési idő" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsAdatok1" runat="server" />
                            <asp:Literal ID="Liter" runat="server" Text="Anyja neve" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsAdatok2" runat="server" />
                        </div>
                        <div>
                            <asp:Label ID="LabelKezdemenyezo" runat="server" Text="Kezdeményező" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviseloID" runat="server" Field="KepviseloID" />
                            <uc:BrowseControl ID="BrowseControlKepviseloIDBrowse" runat="server" />
                            <asp:Literal ID="Lit1" runat="server" Text="Intézmény" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
                            <uc:BrowseControl ID="BrowseControlJogiSzemelyIDBrowse" runat="server" />
                            <asp:Literal ID="Lit2" runat="server" Text="Intézmény címe" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogiSzemelyID2" runat="server" />
                        </div>
                        <div id="DIVKepviselok" runat="server">
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo1" runat="server" />
                            <asp:RadioButtonList ID="RBKepviselo" runat="server" RepeatDirection="Horizontal">
                                <asp:ListItem Value="" Text="-" />
                                <asp:ListItem Value="O" Text="Szülő" />
                                <asp:ListItem Value="K" Text="Gondnok" />
                                <asp:ListItem Value="M" Text="Gyám" />
                                <asp:ListItem Value="V" Text="Vagyonkezelő eseti gondnok" />
                            </asp:RadioButtonList>
                            <uc:BrowseControl ID="BrowseControlKepviselo1Browse" runat="server" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo2" runat="server" />
                            <asp:RadioButtonList ID="RBKepviselo2" runat="server" RepeatDirection="Horizontal">
                                <asp:ListItem Value="" Text="-" />
                                <asp:ListItem Value="O" Text="Szülő" />
                                <asp:ListItem Value="K" Text="Gondnok" />
                                <asp:ListItem Value="M" Text="Gyám" />
                                <asp:ListItem Value="V" Text="Vagyonkezelő eseti gondnok" />
                            </asp:RadioButtonList>
                            <uc:BrowseControl ID="BrowseControlKepviselo2Browse" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1" runat="server" Field="Kepviselo1" Style="display: none" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2" runat="server" Field="Kepviselo2" Style="display: none" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" Style="display: none" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" Style="display: none" />
                        </div>
                        <div>
                            <asp:Label ID="LabelHatarozatszam" runat="server" Text="Határozatszám" />
                            <BelneDex:TextBoxDB ID="TextBoxDBHatarozatszam" runat="server" Field="Hatarozatszam" />
                            <asp:RequiredFieldValidator ID="ValHatarozatszam" runat="server" ControlToValidate="TextBoxDBHatarozatszam" Display="None" ErrorMessage="Kötelező!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="ValHatarozatszam" />
                            <asp:Label ID="LabelMegallapit" runat="server" Text="Megállapítás" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKezdete" runat="server" Field="Kezdete" />
                            <ajaxToolkit:CalendarExtender ID="CalendarExtenderTextBoxDBKezdete" runat="server" TargetControlID="TextBoxDBKezdete" Format="yyyy.MM.dd" />
                            <asp:RequiredFieldValidator ID="ValKezdete" runat="server" ControlToValidate="TextBoxDBKezdete" Display="None" ErrorMessage="Kötelező!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="ValKezdete" />
                            <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBoxDBKezdete" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender7" runat="server" TargetControlID="CompareValidator1" />
                        </div>
                        <div>
                            <asp:SqlDataSource ID="SqlDataSource_DropDownListEllFormaID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EllFormaID, EllForma FROM EllForma WHERE ABS(ModulID) = 16 ORDER BY EllForma" />
                            <asp:Label ID="LabelEllFormaID" runat="server" Text="Intézkedés" />
                            <BelneDex:DropDownListDB ID="DropDownListEllFormaID" runat="server" Field="EllFormaID" DataSourceID="SqlDataSource_DropDownListEllFormaID" DataValueField="EllFormaID" DataTextField="EllForma" AutoPostBack="true" />
                            <uc:BrowseControl ID="BrowseControlEllFormaIDBrowse" runat="server" />
                            <asp:RequiredFieldValidator ID="ValEllForma" runat="server" ControlToValidate="DropDownListEllFormaID" Display="None" ErrorMessage="Kötelező!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="ValEllForma" />
                            <BelneDex:TextBoxDB ID="TextBoxDBEllJogcimID" runat="server" Field="EllJogcimID" Style="display: none" />
                            <asp:Label ID="LabelEllJogcimID" runat="server" Text="Jogcím" />
                            <BelneDex:DropDownListDB ID="DropDownListDBEllJogcimID" runat="server" />
                            <uc:BrowseControl ID="BrowseControlJogcimIDBrowse" runat="server" />
                            <asp:RequiredFieldValidator ID="ValEllJogcimID" runat="server" ControlToValidate="DropDownListDBEllJogcimID" Display="None" ErrorMessage="Kötelező!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender5" runat="server" TargetControlID="ValEllJogcimID" />
                        </div>
                        <div>
                            <asp:Label ID="LabelDontes" runat="server" Text="Döntés" />
                            <BelneDex:DropDownListDB ID="DropDownListDBGyamDontesID" runat="server" Field="GyamDontesID" DataSourceID="SDGyamDontes" DataValueField="DontesID" DataTextField="Dontes" />
                            <asp:SqlDataSource ID="SDGyamDontes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DontesID, Dontes FROM GyamDontes ORDER BY Dontes" />
                            <uc:ImageLinkButton ID="BElhelyezve" runat="server" Caption="Elhelyezve" />
                            <uc:ImageLinkButton ID="BVisszavonas" runat="server" Caption="Elhelyezés visszavonása" Visible="false" />
                            <asp:Literal ID="Literal9" runat="server" Text="Jogerőre emelkedés" />
                            <BelneDex:TextBoxDB ID="TextBoxDBJogeroreEmelkedesDatuma" runat="server" Field="JogeroreEmelkedesDatuma" />
                            <ajaxToolkit:CalendarExtender ID="CalendarExtender4" runat="server" TargetControlID="TextBoxDBJogeroreEmelkedesDatuma" Format="yyyy.MM.dd" />
                            <asp:CompareValidator ID="CompareValidator2" runat="server" ControlToValidate="TextBoxDBJogeroreEmelkedesDatuma" Operator="DataTypeCheck" Type="Date" Display="None" ErrorMessage="Hibás dátum!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender9" runat="server" TargetControlID="CompareValidator2" />
                        </div>
                        <div>
                            <asp:SqlDataSource ID="SqlDataSource_DropDownListDBDolgozoID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DolgozoID, DolgozoNev FROM Dolgozo ORDER BY DolgozoNev" />
                            <asp:Label ID="LabelUgyint" runat="server" Text="Ügyintéző" />
                            <BelneDex:DropDownListDB ID="DropDownListDBDolgozoID" runat="server" Field="DolgozoID" DataSourceID="SqlDataSource_DropDownListDBDolgozoID" DataValueField="DolgozoID" DataTextField="DolgozoNev" />
                            <uc:BrowseControl ID="BrowseControlDolgozoIDBrowse" runat="server" />
                            <asp:RequiredFieldValidator ID="ValDolgozoID" runat="server" ControlToValidate="DropDownListDBDolgozoID" Display="None" ErrorMessage="Kötelező!" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender6" runat="server" TargetControlID="ValDolgozoID" />
                            <asp:SqlDataSource ID="SqlDataSource_DropDownListDBGyamHivatasosID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DolgozoID, DolgozoNev FROM Dolgozo ORDER BY DolgozoNev" />
                            <BelneDex:DropDownListDB ID="DropDownListDBGyamHivatasosID" runat="server" Field="GyamHivatasosID" DataSourceID="SqlDataSource_DropDownListDBGyamHivatasosID" DataValueField="DolgozoID" DataTextField="DolgozoNev" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlGyamHivatasosIDBrowse" runat="server" />
                            <asp:SqlDataSource ID="SqlDataSource_DropDownListDBGyamEsetiID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DolgozoID, DolgozoNev FROM Dolgozo ORDER BY DolgozoNev" />
                            <BelneDex:DropDownListDB ID="DropDownListDBGyamEsetiID" runat="server" Field="GyamEsetiID" DataSourceID="SqlDataSource_DropDownListDBGyamEsetiID" DataValueField="DolgozoID" DataTextField="DolgozoNev" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlGyamEsetiIDBrowse" runat="server" />
                        </div>
                        <div id="DIV_EsetiJogallas" runat="server">
                            <asp:DropDownList ID="DropDownListEsetiGJogallasID" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBEsetiGJogallasID" runat="server" Field="EsetiGJogallasID" Style="display: none" />
                        </div>
                        <div>
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAdatMegjelent" runat="server" Field="AdatMegjelent" Text="Adategyeztetésen megjelent" />
                            <BelneDex:TextBoxDB ID="TextBoxDBAdatDatuma" runat="server" Field="AdatDatuma" />
                            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TextBoxDBAdatDatuma" runat="server" TargetControlID="TextBoxDBAdatDatuma" Format="yyyy.MM.dd" />
                            <asp:Literal ID="Literal5" runat="server" Text="Következő felülvizsgálat" />
                            <BelneDex:TextBoxDB ID="TextBoxDBKovFelulvizsg" runat="server" Field="KovFelulvizsg" />
                            <ajaxToolkit:CalendarExtender ID="CalendarExtender3" runat="server" TargetControlID="TextBoxDBKovFelulvizsg" Format="yyyy.MM.dd" />
                            <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" Style="display: none" />
                            <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Field="RogzitesDatuma" Style="display: none" />
                        </div>
                        <div id="DIV_ELHELYEZES" runat="server">
                            <asp:Label ID="Label6" runat="server" Text="Elhelyezés" />
                            <asp:Literal ID="LiteralElh1" runat="server" Text="Személynél" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezes_UgyfelID" runat="server" Field="Elhelyezes_UgyfelID" />
                            <uc:BrowseControl ID="BrowseControlElhelyezes_UgyfelIDBrowse" runat="server" />
                            <asp:Literal ID="LiteralElh2" runat="server" Text="Intézményben" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezes_JogiSzemelyID" runat="server" Field="Elhelyezes_JogiSzemelyID" />
                            <uc:BrowseControl ID="BrowseControlElhelyezes_JogiSzemelyIDBrowse" runat="server" />
                        </div>
                        <div id="DIV_VedVet" runat="server">
                            <asp:SqlDataSource ID="SqlDataSource_CheckBoxListVedelemVetel" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT VeszOkaID, VeszOka FROM SzeVeszOka ORDER BY VeszOka" />
                            <asp:Label ID="LabelVedVet" runat="server" Text="A védelembe vétel okai" />
                            <asp:CheckBoxList ID="CheckBoxListVedelemVetel" runat="server" DataSourceID="SqlDataSource_CheckBoxListVedelemVetel" DataValueField="VeszOkaID" DataTextField="VeszOka" RepeatColumns="3" />
                        </div>
                        <div>
                            <asp:Label ID="LabelMegsz" runat="server" Text="Megszüntetés" />
                            <asp:Button ID="ButtonMegsz" runat="server" Text="Megszüntetés" CausesValidation="false" />
                            <asp:Button ID="ButtonMegszVisszavon" runat="server" Text="Megszüntetés visszavonása" CausesValidation="false" />
                            <asp:Label ID="LabelVege" runat="server" Text="Megszüntetés időpontja" />
                            <BelneDex:TextBoxDB ID="TextBoxDBVege" runat="server" Field="Vege" />
                            <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TextBoxDBVege" Format="yyyy.MM.dd" />
                            <asp:Literal ID="LiteralMegszHatarozatszam" runat="server" Text="Megszüntetés határozatszáma" />
                            <BelneDex:TextBoxDB ID="TextBoxDBMegszHatarozatszam" runat="server" Field="MegszHatarozatszam" />
                            <asp:SqlDataSource ID="DsEllMegszuntetesOkaID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT MegszOkaID, MegszuntetesOka FROM EllMegszuntetesOka ORDER BY MegszuntetesOka" />
                            <asp:Literal ID="LiteralEllMegszuntetesOkaID" runat="server" Text="Megszüntetés oka" />
                            <BelneDex:DropDownListDB ID="DropDownListDBEllMegszuntetesOkaID" runat="server" Field="EllMegszuntetesOkaID" DataSourceID="DsEllMegszuntetesOkaID" DataValueField="MegszOkaID" DataTextField="MegszuntetesOka" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlEllMegszuntetesOkaIDBrowse" runat="server" />
                        </div>
                        <div>
                            <asp:SqlDataSource ID="SDEgeszsegiAllapot" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM GyamEgeszsegiAllapot ORDER BY Megnevezes" />
                            <BelneDex:DropDownListDB ID="DropDownListDBEgeszsegAllapotID" runat="server" Field="EgeszsegAllapotID" DataSourceID="SDEgeszsegiAllapot" DataValueField="ID" DataTextField="Megnevezes" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlEgeszsegAllapotIDBrowse" runat="server" />
                            <asp:SqlDataSource ID="SDCselekvokepe" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM SzeCselekvokepesseg ORDER BY Megnevezes" />
                            <BelneDex:DropDownListDB ID="DropDownListDBCselekvokepesID" runat="server" Field="CselekvokepesID" DataSourceID="SDCselekvokepe" DataValueField="ID" DataTextField="Megnevezes" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlCselekvokepesIDBrowse" runat="server" />
                            <asp:Label ID="LabelEgeszsegiAllapotLeiras" runat="server" Text="Egészségi állapot leírása" />
                            <BelneDex:TextBoxDB ID="TextBoxEgeszsegiAllapotLeiras" runat="server" Field="EgeszsegiAllapotLeiras" TextMode="MultiLine" />
                        </div>
                        <div>
                            <asp:SqlDataSource ID="SDTanulmany" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM GyamTanulmany ORDER BY Megnevezes" />
                            <asp:Literal ID="Literal8" runat="server" Text="Tanulmányok" />
                            <BelneDex:DropDownListDB ID="DropDownListDBTanulmanyID" runat="server" Field="TanulmanyID" DataSourceID="SDTanulmany" DataValueField="ID" DataTextField="Megnevezes" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlTanulmanyIDBrowse" runat="server" />
                            <BelneDex:TextBoxDB ID="Elomenetel" runat="server" Field="Elomenetel" />
                        </div>
                        <div>
                            <asp:SqlDataSource ID="dsCsaladgondozo" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DolgozoID, DolgozoNev FROM Dolgozo WHERE TipusID = 5 ORDER BY DolgozoNev" />
                            <BelneDex:DropDownListDB ID="DropDownListCsaladGondozoID" runat="server" Field="CsaladGondozoID" DataSourceID="dsCsaladgondozo" DataValueField="DolgozoID" DataTextField="DolgozoNev" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                            <uc:BrowseControl ID="BrowseControlCsaladGondozoIDBrowse" runat="server" />
                        </div>
                        <div>
                            <asp:Label ID="Label2" runat="server" Text="Indoklás" />
                            <BelneDex:TextBoxDB ID="TextBoxDBIndoklas" runat="server" Field="Indoklas" TextMode="MultiLine" />
                            <asp:Label ID="Label4" runat="server" Text="Megjegyzés" />
                            <BelneDex:TextBoxDB ID="TextBoxDBMegjegyzes" runat="server" Field="Megjegyzes" TextMode="MultiLine" />
                        </div>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlGyamFelulvizs" runat="server" HeaderText="Felülvizsgálatok">
                <ContentTemplate>
                    <asp:Literal ID="Tab1" runat="server" />
                    <uc:TempControl ID="TempControlFelulvizsgalat" runat="server" />
                    <asp:SqlDataSource ID="dsArticle" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyamFelulvizs WHERE IntezkedesID = @IntezkedesID">
                        <SelectParameters><asp:Parameter Name="IntezkedesID" Type="Int32" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelFelulv" runat="server">
                        <asp:Label ID="Labeldatum" runat="server" Text="Dátum" />
                        <BelneDex:TextBoxDB ID="TextBoxDBdatum" runat="server" Field="datum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="TextBoxDBdatum" Format="yyyy.MM.dd" />
                        <asp:Label ID="Labelhszam" runat="server" Text="Határozatszám" />
                        <BelneDex:TextBoxDB ID="TextBoxDBhszam" runat="server" Field="hszam" />
                        <asp:SqlDataSource ID="SqlDataSource_DropDownListDBGyamJogorvoslatID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM GyamJogorvoslat ORDER BY Megnevezes" />
                        <asp:SqlDataSource ID="SDEredmenyesMegtam" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM GyamJogorvoslatEredmeny ORDER BY Megnevezes" />
                        <asp:Label ID="LabelJogorvoslatID" runat="server" Text="Jogorvoslat" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogorvoslatID" runat="server" Field="JogorvoslatID" DataSourceID="SqlDataSource_DropDownListDBGyamJogorvoslatID" DataValueField="ID" DataTextField="Megnevezes" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                        <uc:BrowseControl ID="BrowseControlJogorvoslatIDBrowse" runat="server" />
                        <asp:Label ID="LabelJogorvoslatEredmID" runat="server" Text="Jogorvoslat eredménye" />
                        <BelneDex:DropDownListDB ID="DropDownListDBJogorvoslatEredmID" runat="server" Field="JogorvoslatEredmID" DataSourceID="SDEredmenyesMegtam" DataValueField="ID" DataTextField="Megnevezes" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                        <uc:BrowseControl ID="BrowseControlJogorvoslatEredmIDBrowse" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlEgyebResztvevok" runat="server" HeaderText="Egyéb résztvevők">
                <ContentTemplate>
                    <asp:Literal ID="Literal3" runat="server" />
                    <uc:TempControl ID="TempControlEgyebResztvevok" runat="server" />
                    <asp:SqlDataSource ID="dsEgyebResztvevok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyamSzemelyek WHERE IntezkedesID = @IntezkedesID">
                        <SelectParameters><asp:Parameter Name="IntezkedesID" Type="Int32" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelTempControlEgyebResztvevok" runat="server">
                        <asp:Label ID="LabelResztvevoUgyfelNev" runat="server" Text="Ügyfél" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsResztvevoUgyfelNev" runat="server" Field="SzeUgyfelID" />
                        <uc:BrowseControl ID="BrowseControlResztvevoUgyfelBrowse" runat="server" />
                        <asp:Label ID="LabelRJogiSzemely" runat="server" Text="Intézmény" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsRJogiSzemely" runat="server" Field="JogiSzemelyID" />
                        <uc:BrowseControl ID="BrowseControlResztvevoJogiSzemelyBrowse" runat="server" />
                        <asp:Label ID="LabelJogallas" runat="server" Text="Jogállás" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogallas" runat="server" Field="JogallasID" />
                        <uc:BrowseControl ID="BrowseControlResztvevoJogallasBrowse" runat="server" />
                    </asp:Panel>
                    <div id="DIV_TOBB_PURGYE" runat="server">
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPURGYE1" runat="server" />
                        <uc:BrowseControl ID="BrowseControlPURGYE1" runat="server" />
                        <asp:Button ID="BtnTorles" runat="server" Text="Törlés" CausesValidation="false" />
                        <asp:ListBox ID="LBTobbGyermek" runat="server" />
                        <asp:Button ID="BTNClone" runat="server" Text="Felvitel a többi gyermeknek" CausesValidation="false" />
                    </div>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
