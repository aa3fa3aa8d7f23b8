<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.Palyazatok" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNemElbiralt" runat="server" Field="NemElbiralt" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                        <Columns>
                            <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                            <asp:BoundField DataField="IktatoSzam" HeaderText="Iktatószám" SortExpression="IktatoSzam" />
                            <asp:BoundField DataField="Cim" HeaderText="Lakás" SortExpression="Cim" />
                            <asp:BoundField DataField="Osszeg" HeaderText="Számolt összeg" SortExpression="Osszeg" />
                            <asp:BoundField DataField="LejaratDatum" HeaderText="Lejárat" SortExpression="LejaratDatum" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BP.ID, BP.IktatoSzam, ISNULL(CU.UtcaNev+ISNULL(' '+L.HazSz,''),L.Helyrajziszam) AS Cim, BP.Osszeg, BP.LejaratDatum FROM BerLakPalyazat BP LEFT OUTER JOIN BerLakLakasok L ON BP.LakasID=L.ID LEFT OUTER JOIN CimUtca CU ON L.UtcaID=CU.UtcaID WHERE 1=1">
                        <SelectParameters>
                            <asp:Parameter Name="Where" Type="String" DefaultValue="1=1" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputDate ID="InputDateIktatasDatum" runat="server" Field="IktatasDatum" />
                        <uc:InputText ID="InputTextIktatoSzam" runat="server" Field="IktatoSzam" />
                        <uc:InputDropDown ID="InputDropDownJogosultsagID" runat="server" Field="JogosultsagID" />
                        <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" Field="JogcimID" />
                        <uc:InputDropDown ID="InputDropDownUgyintezoID" runat="server" Field="UgyintezoID" />
                        <uc:InputDate ID="InputDateKiirasDatum" runat="server" Field="KiirasDatum" />
                        <uc:InputDate ID="InputDateLejaratDatum" runat="server" Field="LejaratDatum" />
                        <uc:InputTextSimple ID="InputTextSimpleBenyujtasHelye" runat="server" Field="BenyujtasHelye" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleBenyujtasModja" runat="server" Field="BenyujtasModja" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonLakasID" runat="server" Field="LakasID" />
                        <uc:InputTextSimple ID="InputTextSimpleOvezet" runat="server" Field="Ovezet" />
                        <uc:InputDropDown ID="InputDropDownAllapotID" runat="server" Field="AllapotID" />
                        <uc:InputDropDown ID="InputDropDownKomfortfokozat" runat="server" Field="Komfortfokozat" />
                        <uc:InputTextSimple ID="InputTextSimpleSzobaszam" runat="server" Field="Szobaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" Field="Alapterulet" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderAlapDij" runat="server" TargetControlID="InputTextSimpleAlapDij" FilterType="Numbers" />
                        <uc:InputTextSimple ID="InputTextSimpleAlapDij" runat="server" Field="AlapDij" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="InputTextSzamoltOsszeg" FilterType="Numbers" />
                        <uc:InputText ID="InputTextSzamoltOsszeg" runat="server" Field="SzamoltOsszeg" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <asp:Literal ID="LabelButtonBerloJobs" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="PanelPeopleMain" runat="server">
                        <asp:Literal ID="LabelSubCaption" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelIDFind" runat="server" Field="UgyfelIDFind" />
                        <uc:InputDate ID="InputDateSzulIdoFind" runat="server" Field="SzulIdoFind" />
                        <asp:ImageButton ID="ImageButtonRefresh" runat="server" />
                        <asp:Label ID="LabelButtonRefresh" runat="server" />
                        <asp:RadioButtonList ID="RadioButtonListFeltetel" runat="server">
                            <asp:ListItem Value="0" Text="Ügyfelek közül" />
                            <asp:ListItem Value="1" Text="Igénylők közül" />
                        </asp:RadioButtonList>
                    </asp:Panel>
                    <asp:Panel ID="PanelStreets" runat="server">
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:GridView ID="GridViewStreets" runat="server" DataKeyNames="ID" AllowPaging="true" AutoGenerateColumns="false">
                            <Columns>
                                <asp:CommandField ShowSelectButton="true" />
                                <asp:BoundField DataField="Nev" HeaderText="Név" />
                                <asp:BoundField DataField="PlusN" HeaderText="Születési idő" DataFormatString="{0:yyyy.MM.dd}" />
                                <asp:CheckBoxField DataField="BoolN" HeaderText="Bérlő" />
                                <asp:TemplateField HeaderText="Jövedelem">
                                    <ItemTemplate><asp:TextBox ID="TextBoxJovedelem" runat="server" Text='<%# Eval("Jovedelem") %>' /></ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                    <asp:Panel ID="PanelSelectedStreet" runat="server">
                        <asp:Label ID="LabelSelectedStreet" runat="server" />
                        <asp:GridView ID="GridViewSelectedStreet" runat="server" DataKeyNames="ID" AutoGenerateColumns="false">
                            <Columns>
                                <asp:CommandField ShowSelectButton="true" />
                                <asp:BoundField DataField="Nev" HeaderText="Név" />
                                <asp:BoundField DataField="PlusN" HeaderText="Születési idő" DataFormatString="{0:yyyy.MM.dd}" />
                                <asp:CheckBoxField DataField="BoolN" HeaderText="Bérlő" />
                                <asp:BoundField DataField="Jovedelem" HeaderText="Jövedelem" />
                            </Columns>
                        </asp:GridView>
                    </asp:Panel>
                    <asp:Panel ID="PanelMessage1" runat="server">
                        <asp:Label ID="LabelMessage1" runat="server" />
                    </asp:Panel>
                    <asp:Panel ID="PanelNewData" runat="server">
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:UpdateProgress ID="UpdateProgress1" runat="server" />
            <asp:ImageButton ID="ImageButtonFinish" runat="server" />
            <asp:Panel ID="PanelMessage2" runat="server">
                <asp:Label ID="LabelMessage2" runat="server" />
            </asp:Panel>
            <asp:Panel ID="PanelMessage3" runat="server">
                <asp:Label ID="LabelMessage3" runat="server" />
                <uc:Popup ID="PopupLakasok" runat="server" />
                <uc:Popup ID="PopupUgyfel" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
