<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.JogiSzemely" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelSzukito_DataView" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="JogiSzemelyID" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="Nev" HeaderText="Név" />
                    <asp:BoundField DataField="RovidNev" HeaderText="Rövid név" />
                    <asp:BoundField DataField="TFNev" HeaderText="Társasági forma" />
                    <asp:BoundField DataField="TipusNev" HeaderText="Típus" Visible="false" />
                    <asp:BoundField DataField="TorzsSzam" HeaderText="Törzsszám" />
                    <asp:BoundField DataField="IrSzam" HeaderText="Irsz." />
                    <asp:BoundField DataField="TelepulesNev" HeaderText="Település" />
                    <asp:BoundField DataField="UtcaNev" HeaderText="Utca" />
                    <asp:BoundField DataField="Hazszam" HeaderText="Házszám" />
                    <asp:BoundField DataField="CIME" HeaderText="Cím" Visible="false" />
                    <asp:CheckBoxField DataField="MiniBolcsode" HeaderText="Mini bölcsőde" />
                    <asp:CheckBoxField DataField="CHPTellKodID" HeaderText="PTELL kód" />
                </Columns>
            </asp:GridView>
            <%-- $1$: the view of the types (id, nev), $2$: the condition on the legal form; the page fills both, and puts its conditions after WHERE --%>
            <asp:SqlDataSource ID="dsJogiSzemely" runat="server" ConnectionString="<%$ ConnS: %>"
                SelectCommand="SELECT jsz.*, tf.TFNev, t.nev AS TipusNev, CAST(CASE WHEN jsz.PtellID IS NULL THEN 0 ELSE 1 END AS bit) AS CHPTellKodID, CT.IrSzam, CT.TelepulesNev, CU.UtcaNev, JT.Hazszam, CT.IrSzam + ' ' + CT.TelepulesNev + ', ' + CU.UtcaNev + ' ' + JT.Hazszam AS CIME FROM JogiSzemely jsz INNER JOIN TarsasagiForma tf ON tf.TarsasagiFormaID = jsz.TarsasagiFormaID LEFT OUTER JOIN ($1$) t ON t.ID = jsz.Tipus LEFT OUTER JOIN JSzTelephely JT ON JT.JogiSzemelyID = jsz.JogiSzemelyID AND JT.Elsodleges = 1 LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID = JT.TelepulesID LEFT OUTER JOIN CimUtca CU ON CU.UtcaID = JT.UtcaID WHERE $2$" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:SqlDataSource ID="dsTarsasagiForma" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT TarsasagiFormaID, Nev FROM TarsasagiForma ORDER BY Nev" />
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <asp:Label ID="LabelNev" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorNev" runat="server" ControlToValidate="TextBoxDBNev" Display="None" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderNev" runat="server" TargetControlID="RequiredFieldValidatorNev" />
                    <BelneDex:TextBoxDB ID="TextBoxDBNev" runat="server" />
                    <uc:InputDropDownSimple ID="InputDropDownSimpleTipus" runat="server" />
                    <asp:Panel ID="PanelNemTermSz1" runat="server">
                        <uc:InputDropDownSimple ID="InputDropDownSimpleTarsasagiFormaID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTorzsSzam" runat="server" />
                        <asp:Label ID="LabelAdoszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAdoszam" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" />
                    </asp:Panel>
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMiniBolcsode" runat="server" />
                    <div id="div_defaultSzerv" runat="server">
                        <BelneDex:GraphicalCheckBox ID="GCDefSzerv" runat="server" />
                    </div>
                    <asp:Literal ID="LiteralVezetoID" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsVezetoID" runat="server" />
                    <uc:BrowseControl ID="BrowseControlVezetoID" runat="server" />
                    <asp:Panel ID="PanelNemTermSz2" runat="server">
                        <asp:Label ID="LabelPugyUtalasTipusID" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListDBPugyUtalasTipusID" runat="server" />
                        <asp:Label ID="LabelPtellID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" />
                        <uc:BrowseButton ID="BrowseButtonJogiszemely" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAllamiFeladatotEllato" runat="server" />
                    </asp:Panel>
                    <asp:Label ID="LabelCaptionMegjegyzes" runat="server" />
                    <asp:TextBox ID="TextBoxMegjegyzes" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBModulok" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBDefaultJSZ" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" />
                    <uc:Popup ID="PopupPtellKodtar" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlJSzTelephely" runat="server" HeaderText="TabPanelTempControlJSzTelephely">
            <ContentTemplate>
                <uc:TempControl ID="TempControlCim_In_JogiSzemely" runat="server" />
                <asp:SqlDataSource ID="dsJszTelephely" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T1.*, T1.TelephelyID AS T1_TelephelyID, T1.JogiSzemelyID AS T1_JogiSzemelyID FROM JSzTelephely T1 WHERE T1.JogiSzemelyID = @JogiSzemelyID">
                    <SelectParameters><asp:SessionParameter Name="JogiSzemelyID" SessionField="JogiSzemelyID" /></SelectParameters>
                </asp:SqlDataSource>
                <asp:Panel ID="TempControlokCim" runat="server">
                    <asp:Label ID="LabelTelephelyNev" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBTelephelyNev" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxElsodleges2" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxLakasOtthon" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzamlazasiCim" runat="server" />
                    <uc:BreakLine ID="BreakLine1" runat="server" />
                    <uc:InputDropDownSimple ID="InputDropDownLevelezesTipus" runat="server" />
                    <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" />
                    <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" />
                    <asp:Label ID="LabelHazszam" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBHazszam" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorHazszam" runat="server" ControlToValidate="TextBoxDBHazszam" Display="None" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHazszam" runat="server" TargetControlID="RequiredFieldValidatorHazszam" />
                    <uc:InputText ID="InputTextPostafiok" runat="server" />
                    <asp:Label ID="LabelTelefon" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="TextBoxTelefon_FilteredTextBoxExtender" runat="server" TargetControlID="TextBoxDBTelefon" />
                    <BelneDex:TextBoxDB ID="TextBoxDBTelefon" runat="server" />
                    <asp:Label ID="LabelEmail" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="TextBoxEMail_FilteredTextBoxExtender" runat="server" TargetControlID="TextBoxDBEmail" />
                    <BelneDex:TextBoxDB ID="TextBoxDBEmail" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBT1_TelephelyID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBT1_JogiSzemelyID" runat="server" />
                </asp:Panel>
                <uc:Popup ID="PopupCimHely" runat="server" />
                <uc:Popup ID="PopupUtca" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlJSzBszla" runat="server" HeaderText="TabPanelTempControlJSzBszla">
            <ContentTemplate>
                <uc:TempControl ID="TempControlSzamla_In_JogiSzemely" runat="server" />
                <asp:SqlDataSource ID="dsSzamlaszamok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T2.*, T2.SzamlaszamID AS T2_SzamlaszamID, T2.JogiSzemelyID AS T2_JogiSzemelyID FROM JSzBszla T2 WHERE T2.JogiSzemelyID = @JogiSzemelyID">
                    <SelectParameters><asp:SessionParameter Name="JogiSzemelyID" SessionField="JogiSzemelyID" /></SelectParameters>
                </asp:SqlDataSource>
                <asp:Panel ID="TempControlokSzamlaSzamok" runat="server">
                    <asp:Label ID="LabelSzamlaSzam" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorSzamlaSzam" runat="server" ControlToValidate="TextBoxDBSzamlaSzam" Display="None" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender_SzamlaSzam" runat="server" TargetControlID="RequiredFieldValidatorSzamlaSzam" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="Szamlaszam_FilteredTextBoxExtender" runat="server" TargetControlID="TextBoxDBSzamlaSzam" />
                    <BelneDex:TextBoxDB ID="TextBoxDBSzamlaSzam" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxElsodleges" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBT2_SzamlaszamID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBT2_JogiSzemelyID" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
