<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.VisszaerkezoOsszegek" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelAllapotFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListIntezkedesSz" runat="server" AppendDataBoundItems="true" DataSourceID="dsIntezkedesSz" DataTextField="Megnevezes" DataValueField="ID">
            <asp:ListItem Value="" Text="Mind" />
            <asp:ListItem Value="-10" Text="Intézkedés nélkül" />
        </asp:DropDownList>
        <asp:SqlDataSource ID="dsIntezkedesSz" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM PugyVisszaErkezesIntezkedese ORDER BY Megnevezes" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="VisszaErkezoID" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="VisszaErkezoID" HeaderText="Azonosító" SortExpression="VisszaErkezoID" />
                        <asp:BoundField DataField="CimzettNev" HeaderText="Címzett" SortExpression="CimzettNev" />
                        <asp:BoundField DataField="FelvUgyiratszam" HeaderText="Ügyiratszám" SortExpression="FelvUgyiratszam" />
                        <asp:BoundField DataField="UtalasOsszeg" HeaderText="Összeg" SortExpression="UtalasOsszeg" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" />
                        <asp:BoundField DataField="JovairasDatuma" HeaderText="Jóváírás" SortExpression="JovairasDatuma" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM (SELECT V.VisszaErkezoID, V.PugyBontasID, V.VisszaErkezesIntezkedeseID, V.VisszaErkezesIntezkedeseID AS [INT], V.JovairasDatuma, B.CimzettNev, B.FelvUgyiratSzam AS FelvUgyiratszam, B.Osszeg AS UtalasOsszeg, B.EsedekesDatum FROM PugyVisszaErkezo V LEFT OUTER JOIN PugyBontasView B ON V.PugyBontasID=B.PugyBontasID) K WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Visszaérkező összeg">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPugyBontasId" runat="server" Field="PugyBontasId" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <asp:Label ID="Label1" runat="server" />
                        <asp:Label ID="LabelUgyfel" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" Field="Ugyfel" />
                        <asp:Label ID="LabelEllFormaID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsEllFormaID" runat="server" Field="EllFormaID" />
                        <asp:Label ID="LabelJogcimID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsJogcimID" runat="server" Field="JogcimID" />
                        <asp:Label ID="LabelTranzakcioID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTranzakcioID" runat="server" Field="TranzakcioID" />
                        <asp:Label ID="LabelEsedekesDatum" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEsedekesDatum" runat="server" Field="EsedekesDatum" />
                        <asp:Label ID="LabelFelvUgyiratszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelvUgyiratszam" runat="server" Field="FelvUgyiratszam" />
                        <asp:Label ID="LabelUtalasOsszeg" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUtalasOsszeg" runat="server" Field="UtalasOsszeg" />
                        <asp:Label ID="LabelUtalasDatum" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUtalasDatum" runat="server" Field="UtalasDatum" />
                        <asp:Label ID="LabelUtalasTipusID" runat="server" />
                        <asp:DropDownList ID="DropDownListUtalasTipusID" runat="server" AppendDataBoundItems="true" DataSourceID="DSUtalasTipus" DataTextField="PugyUtalasTipus" DataValueField="PugyUtalasTipusID">
                            <asp:ListItem Value="" Text="" />
                        </asp:DropDownList>
                        <asp:SqlDataSource ID="DSUtalasTipus" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT PugyUtalasTipusID, PugyUtalasTipus FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus" />
                        <asp:Label ID="LabelCimzettNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCimzettNev" runat="server" Field="CimzettNev" />
                        <uc:BrowseButton ID="BrowseButtonCimzett" runat="server" />
                        <asp:Label ID="LabelCimzettSzamlaszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCimzettSzamlaszam" runat="server" Field="CimzettSzamlaszam" />
                        <asp:Label ID="LabelCimzettUtalasCim" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCimzettUtalasCim" runat="server" Field="CimzettUtalasCim" />
                        <asp:Label ID="LabelVisszaErkezesOkaID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorVisszaErkezesOkaID" runat="server" ControlToValidate="DropDownListVisszaErkezesOkaID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderVisszaErkezesOkaID" runat="server" TargetControlID="RequiredFieldValidatorVisszaErkezesOkaID" />
                        <asp:DropDownList ID="DropDownListVisszaErkezesOkaID" runat="server" DataSourceID="dsVisszaErkezesOkaID" DataTextField="Megnevezes" DataValueField="ID" />
                        <asp:SqlDataSource ID="dsVisszaErkezesOkaID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM PugyVisszaErkezesOka ORDER BY Megnevezes" />
                        <uc:BrowseButton ID="BrowseButtonVisszaErkezesOka" runat="server" />
                        <uc:InputDate ID="InputDateJovairasDatuma" runat="server" Field="JovairasDatuma" />
                        <asp:Label ID="LabelJovairasBankiKivonat" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJovairasBankiKivonat" runat="server" Field="JovairasBankiKivonat" />
                        <asp:Label ID="LabelCaptionUjra" runat="server" />
                        <asp:Label ID="LabelVisszaErkezesIntezkedeseID" runat="server" />
                        <asp:DropDownList ID="DropDownListVisszaErkezesIntezkedeseID" runat="server" DataSourceID="dsIntezkedes" DataTextField="Megnevezes" DataValueField="ID" />
                        <asp:SqlDataSource ID="dsIntezkedes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, Megnevezes FROM PugyVisszaErkezesIntezkedese ORDER BY Megnevezes" />
                        <uc:BrowseButton ID="BrowseButtonIntezkedes" runat="server" />
                        <uc:InputDate ID="InputDateUjraFolyDatum" runat="server" Field="UjraFolyDatum" />
                        <asp:Label ID="LabelUjraFolyBankiKivonat" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUjraFolyBankiKivonat" runat="server" Field="UjraFolyBankiKivonat" />
                        <asp:Label ID="LabelUjraFolyOsszeg" runat="server" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUjraFolyOsszeg" runat="server" TargetControlID="TextBoxDBUjraFolyOsszeg" FilterType="Numbers" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUjraFolyOsszeg" runat="server" Field="UjraFolyOsszeg" />
                        <asp:Label ID="LabelRogzito" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzito" runat="server" Field="Rogzito" />
                        <asp:Label ID="LabelRogzitesDatuma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDA" runat="server" Field="RogzitoIDA" />
                        <BelneDex:TextBoxDB ID="TextBoxDFelvetelID" runat="server" />
                        <uc:Popup ID="PopupVisszaErkezesOka" runat="server" />
                        <uc:Popup ID="PopupIntezkedes" runat="server" />
                        <uc:Popup ID="PopupCimzett" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
