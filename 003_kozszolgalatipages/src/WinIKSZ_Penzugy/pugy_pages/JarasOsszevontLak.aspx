<%@ Page Language="C#" MasterPageFile="~/pages/WinIKSZ_Penzugy/JarasOsszevontUtalas.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.JarasOsszevontLak" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ2" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ2" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false" DataKeyNames="PugyBontasID" AllowPaging="true" AllowSorting="true">
                    <Columns>
                        <asp:BoundField DataField="PugyBontasID" HeaderText="Azonosító" />
                        <asp:BoundField DataField="CimzettNev" HeaderText="Címzett" SortExpression="CimzettNev" />
                        <asp:BoundField DataField="EllFormaTeljesNev" HeaderText="Ellátás" SortExpression="EllFormaTeljesNev" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" DataFormatString="{0:yyyy.MM.dd}" />
                        <asp:BoundField DataField="Kifizetendo" HeaderText="Fizetendő" SortExpression="Kifizetendo" />
                        <asp:BoundField DataField="KifizetendoKerek" HeaderText="Fizetendő" SortExpression="KifizetendoKerek" />
                        <asp:BoundField DataField="JogcimTeljesNev" HeaderText="Jogcím" SortExpression="JogcimTeljesNev" />
                        <asp:BoundField DataField="FelvUgyiratszam" HeaderText="Ügyiratszám" SortExpression="FelvUgyiratszam" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT MIN(B.PugyBontasID) AS PugyBontasID, B.CimzettNev, B.EllFormaTeljesNev, {0}, SUM(B.Kifizetendo) AS Kifizetendo, SUM(B.KifizetendoKerek) AS KifizetendoKerek, MIN(B.FelvUgyiratszam) AS FelvUgyiratszam FROM PugyTetelekWebViewFirst B WHERE 1=1 GROUP BY {1}B.CimzettID, B.CimzettNev, B.EllFormaTeljesNev"></asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Állomány adatai">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <uc:InputDate ID="InputDateTerhelesDatuma" runat="server" />
                        <asp:RangeValidator ID="RangeValidatorNapiSorszam" runat="server" ControlToValidate="InputTextNapiSorszam" Display="None" Visible="false" MinimumValue="1" MaximumValue="99" Type="Integer" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderNapiSorszam" runat="server" TargetControlID="RangeValidatorNapiSorszam" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNapiSorszam" runat="server" TargetControlID="InputTextNapiSorszam" FilterType="Numbers" />
                        <uc:InputText ID="InputTextNapiSorszam" runat="server" />
                        <asp:Label ID="LabelHivatalSzamlaszam" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorHivatalSzamlaszam" runat="server" ControlToValidate="DropDownListHivatalSzamlaszam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderHivatalSzamlaszam" runat="server" TargetControlID="RequiredFieldValidatorHivatalSzamlaszam" />
                        <asp:DropDownList ID="DropDownListHivatalSzamlaszam" runat="server" DataSourceID="DSSzamlaszam" DataTextField="Megnevezes" DataValueField="PugyUtalasTipusID" />
                        <asp:SqlDataSource ID="DSSzamlaszam" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT PugyUtalasTipusID, Szamlaszam+' '+PugyUtalasTipus AS Megnevezes FROM PugyUtalasTipus WHERE Aktiv=1 AND ISNULL(Szamlaszam,'')&lt;&gt;'' AND UtalasFajta=2 ORDER BY PugyUtalasTipus" />
                        <asp:Label ID="LabelKTK" runat="server" />
                        <asp:TextBox ID="TextBoxKTK" runat="server" />
                        <asp:Label ID="LabelKozlemeny1" runat="server" />
                        <asp:DropDownList ID="DropDownListKozlemeny1" runat="server" />
                        <asp:Label ID="LabelKozlemeny2" runat="server" />
                        <asp:DropDownList ID="DropDownListKozlemeny2" runat="server" />
                        <asp:Label ID="LabelKozlemeny3" runat="server" />
                        <asp:DropDownList ID="DropDownListKozlemeny3" runat="server" />
                        <asp:RadioButtonList ID="RadioButtonListKuldesDatuma" runat="server">
                            <asp:ListItem Value="0" Text="Mai nap" />
                            <asp:ListItem Value="1" Text="Terhelés napja" />
                        </asp:RadioButtonList>
                        <uc:InputDate ID="InputDateEloallitasDatuma" runat="server" />
                        <asp:Label ID="LabelTetelTipus" runat="server" />
                        <asp:DropDownList ID="DropDownListTetelTipus" runat="server">
                            <asp:ListItem Value="1" Text="1" />
                            <asp:ListItem Value="2" Text="2" />
                            <asp:ListItem Value="3" Text="3" />
                            <asp:ListItem Value="4" Text="4" />
                        </asp:DropDownList>
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzlaSzamKieg" runat="server" />
                        <asp:DropDownList ID="DropDownListSzlaSzamKieg" runat="server">
                            <asp:ListItem Value="0" Text="Nullával" />
                            <asp:ListItem Value="1" Text="Szóközzel" />
                        </asp:DropDownList>
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAtadojegyzek" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozlemeny" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
