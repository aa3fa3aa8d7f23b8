<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.TamogatasJogcimSzoc" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MasterHolder" runat="server">
    <BelneDex:GraphicalCheckBox ID="CBInaktivTamogatas" runat="server" AutoPostBack="true" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewEllatas" runat="server" DataKeyNames="EllFormaID" />
            <asp:SqlDataSource ID="dsEllatas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EllFormaID, EllFormaTeljesNev, EllForma, RovidNev, JovSzamolas, SzamolasTip, Jogosultsag, Aktiv, DBTipus, ModulID FROM EllForma WHERE ModulID = @ModulID AND (DBTipus = 2 OR DBTipus = @DBTipus)">
                <SelectParameters>
                    <asp:Parameter Name="ModulID" />
                    <asp:Parameter Name="DBTipus" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel3" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelEllatasAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturnMaster" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleEllForma" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleRovidnevM" runat="server" />
                    <div id="DivJovszamolas" runat="server">
                        <asp:Label ID="Label3" runat="server" />
                        <asp:DropDownList ID="DDLJovSzamolas" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DDLJovSzamolas_SelectedIndexChanged">
                            <asp:ListItem Value="0" Text="0" />
                            <asp:ListItem Value="1" Text="1" />
                        </asp:DropDownList>
                    </div>
                    <div id="Div1" runat="server">
                        <asp:Label ID="Label4" runat="server" />
                        <%-- three items; DDLJovSzamolas "0" adds the fourth ("3") --%>
                        <asp:DropDownList ID="DDLSzamolasTip" runat="server">
                            <asp:ListItem Value="0" Text="0" />
                            <asp:ListItem Value="1" Text="1" />
                            <asp:ListItem Value="2" Text="2" />
                        </asp:DropDownList>
                    </div>
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJogosultsag" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEllFormaAktiv" runat="server" />
                    <uc:ImageLinkButton ID="ButtonAlkalmaz" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleEllFormaID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBJovSzamolas" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBSzamolasTip" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBDBTipusMaster" runat="server" />
                    <asp:TextBox ID="TextBoxEllFormaID" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewJogcim" runat="server" DataKeyNames="JogcimID" />
            <asp:SqlDataSource ID="dsJogcim" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT J.* FROM EllJogcim J WHERE (J.DBTipus = 2 OR J.DBTipus = @DBTipus)">
                <SelectParameters>
                    <asp:Parameter Name="DBTipus" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel2" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelJogcim" runat="server" HeaderText="TabPanelJogcim">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatokJogcim" runat="server">
                    <uc:InputText ID="InputTextJogcim" runat="server" />
                    <uc:InputTextSimple ID="InputTextSimpleRovidnev" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFutamido_ev" runat="server" TargetControlID="InputTextSimpleFutamido_ev" />
                    <uc:InputTextSimple ID="InputTextSimpleFutamido_ev" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFutamido_nap" runat="server" TargetControlID="InputTextSimpleFutamido_nap" />
                    <uc:InputTextSimple ID="InputTextSimpleFutamido_nap" runat="server" />
                    <uc:InputDropDown ID="InputDropDownFolyositas" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHaviRendszeresEgyeb" runat="server" />
                    <uc:InputDropDown ID="InputDropDownSzamolasmodID" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMinOsszeg" runat="server" TargetControlID="InputTextSimpleMinOsszeg" />
                    <uc:InputTextSimple ID="InputTextSimpleMinOsszeg" runat="server" />
                    <uc:ShowDialogWithInputText ID="ShowDialogWithInputTextMinPercent" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderMaxOsszeg" runat="server" TargetControlID="InputTextSimpleMaxOsszeg" />
                    <uc:InputTextSimple ID="InputTextSimpleMaxOsszeg" runat="server" />
                    <uc:ShowDialogWithInputText ID="ShowDialogWithInputTextMaxPercent" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKerekites" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEllkeres" runat="server" />
                    <asp:Literal ID="LiteralDivApoltBegin" runat="server" />
                    <asp:Label ID="LabelPtellID" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonJogCim" runat="server" />
                    <asp:Literal ID="LiteralDivApoltEnd" runat="server" />
                    <uc:BreakLine ID="BreakLine1" runat="server" />
                    <asp:Literal ID="LiteralDivPtelEgyebBegin" runat="server" />
                    <asp:Label ID="LabelPtellEgyebID" runat="server" />
                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellEgyebID" runat="server" />
                    <uc:BrowseButton ID="BrowseButtonEgyebJogCim" runat="server" />
                    <asp:Literal ID="LiteralDivPtelEgyebEnd" runat="server" />
                    <uc:BreakLine ID="BreakLine3" runat="server" />
                    <asp:Label ID="Label1" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBJogcimDetails" runat="server" />
                    <uc:BreakLine ID="BreakLine2" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBEllFormaID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOurs" runat="server" />
                    <asp:RadioButtonList ID="RadioButtonListDBTipus" runat="server">
                        <asp:ListItem Value="0" Text="0" />
                        <asp:ListItem Value="1" Text="1" />
                        <asp:ListItem Value="2" Text="2" />
                    </asp:RadioButtonList>
                    <uc:Popup ID="PopupPtellKodtarJogCim" runat="server" />
                    <uc:Popup ID="PopupPtellKodtarEgyebJogCim" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlNevelesiIdoszak" runat="server" HeaderText="TabPanelTempControlNevelesiIdoszak">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatokNevelesiIdoszak" runat="server">
                    <uc:InputDate ID="InputDateOktKezdete" runat="server" />
                    <uc:InputDate ID="InputDateOktVege" runat="server" />
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxDEC31IG" runat="server" />
                    <uc:InputText ID="InputTextMaxHonap" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanelTempControlEllJogcimOsszeg" runat="server" HeaderText="TabPanelTempControlEllJogcimOsszeg">
            <ContentTemplate>
                <uc:TempControl ID="TempControlOsszeg_InJogcim" runat="server" />
                <asp:SqlDataSource ID="dsKeplet" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT T1.*, T1.TamogatasOsszegID AS T1_TamogatasOsszegID, T1.JogcimID AS T1_JogcimID FROM EllJogcimOsszeg T1 WHERE T1.JogcimID = @JogcimID">
                    <SelectParameters><asp:SessionParameter Name="JogcimID" SessionField="JogcimID" /></SelectParameters>
                </asp:SqlDataSource>
                <asp:Panel ID="TempControlokKeplet" runat="server">
                    <uc:InputDate ID="InputDateKezdete" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzazalek" runat="server" TargetControlID="InputTextSimpleSzazalek" />
                    <uc:InputTextSimple ID="InputTextSimpleSzazalek" runat="server" />
                    <uc:InputText ID="InputTextTeritesiDij" runat="server" />
                    <uc:InputText ID="InputTextTeritesiDijSzazalek" runat="server" />
                    <uc:ImageLinkButton ID="IBCalcTeritesiDij" runat="server" />
                    <uc:InputText ID="InputTextOsszeg" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBT1_TamogatasOsszegID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBT1_JogcimID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBPenznem" runat="server" />
                    <asp:TextBox ID="TextBoxOregsegi" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
