<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.Mindentetel" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelEsedekesEv" runat="server" />
        <asp:RangeValidator ID="RangeValidatorEsedekesEv" runat="server" ControlToValidate="TextBoxEsedekesEv" Display="None" MinimumValue="1900" MaximumValue="2999" Type="Integer" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEsedekesEv" runat="server" TargetControlID="TextBoxEsedekesEv" FilterType="Numbers" />
        <asp:TextBox ID="TextBoxEsedekesEv" runat="server" />
        <asp:Label ID="LabelEsedekesHo" runat="server" />
        <asp:DropDownList ID="DropDownListHonap" runat="server">
            <asp:ListItem Value="" Text="Mind" />
            <asp:ListItem Value="01" Text="01" />
            <asp:ListItem Value="02" Text="02" />
            <asp:ListItem Value="03" Text="03" />
            <asp:ListItem Value="04" Text="04" />
            <asp:ListItem Value="05" Text="05" />
            <asp:ListItem Value="06" Text="06" />
            <asp:ListItem Value="07" Text="07" />
            <asp:ListItem Value="08" Text="08" />
            <asp:ListItem Value="09" Text="09" />
            <asp:ListItem Value="10" Text="10" />
            <asp:ListItem Value="11" Text="11" />
            <asp:ListItem Value="12" Text="12" />
        </asp:DropDownList>
        <asp:Label ID="LabelAllapotFeltetel" runat="server" />
        <asp:Label ID="LabelAllapotFeltetel2" runat="server" />
        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server">
            <asp:ListItem Value="" Text="Mind" />
            <asp:ListItem Value="N" Text="Nincs fizetve" />
            <asp:ListItem Value="F" Text="Fizetve" />
        </asp:DropDownList>
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="PugyID" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="PugyID" HeaderText="Azonosító" SortExpression="PugyID" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Ügyfél" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="SzulIdo" HeaderText="Születési idő" SortExpression="SzulIdo" />
                        <asp:BoundField DataField="CimzettNev" HeaderText="Címzett" SortExpression="CimzettNev" />
                        <asp:BoundField DataField="EllFormaTeljesNev" HeaderText="Ellátás" SortExpression="EllFormaTeljesNev" />
                        <asp:BoundField DataField="JogcimTeljesNev" HeaderText="Jogcím" SortExpression="JogcimTeljesNev" />
                        <asp:BoundField DataField="UtalasOsszeg" HeaderText="Utalás összege" SortExpression="UtalasOsszeg" />
                        <asp:BoundField DataField="fizetendo" HeaderText="Fizetendő" SortExpression="fizetendo" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" />
                        <asp:BoundField DataField="Fizetve" HeaderText="Fizetve" SortExpression="Fizetve" />
                        <asp:ImageField DataImageUrlField="AllapotKep" HeaderText="Állapot" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT P.PugyID, SZEU.UgyfelNev, SZEU.SzulIdo, (SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE P.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE P.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS CimzettNev, EllForma.EllFormaTeljesNev, EllJogcim.JogcimTeljesNev, P.UtalasOsszeg, (SELECT SUM(Osszeg) FROM PugyPenzugyBontas B WHERE B.PugyID=P.PugyID) AS fizetendo, P.EsedekesDatum, P.Fizetve, CASE P.Fizetve WHEN 'F' THEN '~/images_elemek/KSZH_KERELEM_RED.png' ELSE '~/images_elemek/KSZH_KERELEM_PURPLE.png' END AS AllapotKep FROM PugyPenzugy AS P INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN SzeUgyfel AS SZEU ON SZEU.UgyfelID=F.UgyfelID INNER JOIN EllForma ON EllForma.EllFormaID=F.EllFormaID INNER JOIN EllJogcim ON EllJogcim.JogcimID=F.JogcimID WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Pénzügyi tétel">
                <ContentTemplate>
                    <asp:XmlDataSource ID="XmlActions" runat="server" />
                    <asp:SqlDataSource ID="dsPenznem" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <asp:Label ID="LabelCaptionPenzugy" runat="server" />
                        <asp:Label ID="LabelUgyfelNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelNev" runat="server" Field="UgyfelNev" />
                        <asp:Label ID="LabelSzulIdo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzulIdo" runat="server" Field="SzulIdo" />
                        <asp:Label ID="LabelCimzettNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCimzettNev" runat="server" Field="CimzettNev" />
                        <asp:Label ID="LabelEllFormaTeljesNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEllFormaTeljesNev" runat="server" Field="EllFormaTeljesNev" />
                        <asp:Label ID="LabelJogcimTeljesNev" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJogcimTeljesNev" runat="server" Field="JogcimTeljesNev" />
                        <asp:Label ID="LabelUtalasOsszeg" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUtalasOsszeg" runat="server" Field="UtalasOsszeg" />
                        <asp:Label ID="Labelfizetendo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBfizetendo" runat="server" Field="fizetendo" />
                        <asp:Label ID="LabelEsedekesDatum" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEsedekesDatum" runat="server" Field="EsedekesDatum" />
                        <asp:Label ID="LabelFizetve" runat="server" />
                        <asp:DropDownList ID="DropDownListFizetve" runat="server">
                            <asp:ListItem Value="N" Text="Nincs fizetve" />
                            <asp:ListItem Value="F" Text="Fizetve" />
                        </asp:DropDownList>
                        <asp:Label ID="LabelPugyUtalasTipusID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorPugyUtalasTipusID" runat="server" ControlToValidate="DropDownListPugyUtalasTipusID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPugyUtalasTipusID" runat="server" TargetControlID="RequiredFieldValidatorPugyUtalasTipusID" />
                        <asp:DropDownList ID="DropDownListPugyUtalasTipusID" runat="server" DataSourceID="DSUtalasTipus" DataTextField="PugyUtalasTipus" DataValueField="PugyUtalasTipusID" />
                        <asp:SqlDataSource ID="DSUtalasTipus" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT PugyUtalasTipusID, PugyUtalasTipus FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus" />
                        <asp:Label ID="LabelCimzettSzamlaSzam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCimzettSzamlaSzam" runat="server" Field="CimzettSzamlaSzam" />
                        <uc:MessageControl ID="MessageControlCimzettSzamlaSzam" runat="server" />
                        <asp:Label ID="LabelKozlemeny1" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKozlemeny1" runat="server" Field="Kozlemeny1" />
                        <asp:Label ID="LabelKozlemeny2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKozlemeny2" runat="server" Field="Kozlemeny2" />
                        <asp:Label ID="LabelKozlemeny3" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKozlemeny3" runat="server" Field="Kozlemeny3" />
                        <asp:Label ID="LabelMegjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMegjegyzes" runat="server" Field="Megjegyzes" />
                    </asp:Panel>
                    <asp:Panel ID="PanelKozlemeny" runat="server">
                        <asp:Label ID="Labelkozlemeny" runat="server" />
                        <asp:Label ID="Labelkozlemenyszam" runat="server" />
                        <asp:DropDownList ID="DropDownListkozlemenyszam" runat="server">
                            <asp:ListItem Value="1" Text="1" />
                            <asp:ListItem Value="2" Text="2" />
                            <asp:ListItem Value="3" Text="3" />
                        </asp:DropDownList>
                        <uc:MessageControl ID="MessageControlkozlszam" runat="server" />
                        <asp:Label ID="LabelMit" runat="server" />
                        <asp:DropDownList ID="DropDownListkozlemenymit" runat="server">
                            <asp:ListItem Value="1" Text="Ügyiratszám" />
                            <asp:ListItem Value="2" Text="Ellátás rövid neve" />
                            <asp:ListItem Value="3" Text="Esedékesség hónapja" />
                        </asp:DropDownList>
                        <uc:ImageLinkButton ID="IBBeiras" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
