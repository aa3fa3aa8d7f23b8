<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.LevonasokListazasa" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:RadioButtonList ID="RadioButtonListIdoszak" runat="server">
            <asp:ListItem Value="0" Text="Esedékesség szerint" Selected="True" />
            <asp:ListItem Value="1" Text="Utalás szerint" />
        </asp:RadioButtonList>
        <uc:InputDate ID="InputDateIdoszakKezd" runat="server" />
        <uc:InputDate ID="InputDateIdoszakVege" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelSzolgaltatok" runat="server">
        <asp:ImageButton ID="ImageButtonCheck_All" runat="server" OnClick="CheckSzolgaltatoALL_Click" />
        <asp:ImageButton ID="ImageButtonCheck_None" runat="server" OnClick="CheckSzolgaltatoNone_Click" />
        <asp:Label ID="LabelSzolgaltatok" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListSzolgaltatok" runat="server" DataSourceID="dsSzolgal" DataTextField="Nev" DataValueField="JogiSzemelyID" RepeatColumns="2" />
        <asp:SqlDataSource ID="dsSzolgal" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DISTINCT J.JogiSzemelyID, J.Nev FROM JogiSzemely J INNER JOIN LevonasJogcim L ON L.CelJogiSzemelyID=J.JogiSzemelyID ORDER BY J.Nev" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleLevonasTipus" runat="server" />
        <uc:InputDropDownSimple ID="InputDropDownSimpleEllFormaSelect" runat="server" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" DataKeyNames="PugyBontasID" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="PugyBontasID" HeaderText="Azonosító" />
                        <asp:BoundField DataField="LevonasJogcim" HeaderText="Levonás" SortExpression="LevonasJogcim" />
                        <asp:BoundField DataField="Szolgaltato" HeaderText="Szolgáltató" SortExpression="Szolgaltato" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Ügyfél" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="FelvUgyiratszam" HeaderText="Ügyiratszám" SortExpression="FelvUgyiratszam" />
                        <asp:BoundField DataField="Osszeg" HeaderText="Összeg" SortExpression="Osszeg" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" SortExpression="EsedekesDatum" DataFormatString="{0:yyyy.MM.dd}" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT PB.PugyBontasID, L.LevonasJogcim, S.Nev AS Szolgaltato, U.UgyfelNev, F.FelvUgyiratszam, PB.Osszeg, PB.EsedekesDatum FROM PugyPenzugyBontas PB LEFT OUTER JOIN LevonasJogcim L ON PB.BontasJogcimID=L.LevonasJogcimID LEFT OUTER JOIN PugyPenzugy P ON PB.PugyID=P.PugyID LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID LEFT OUTER JOIN JogiSzemely S ON PB.CimzettJogiSzemelyID=S.JogiSzemelyID WHERE PB.BontasJogcimID&lt;&gt;12" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Állomány">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:UpdatePanel ID="UpdatePanelExcel" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <asp:Panel ID="PanelExcel" runat="server">
                                    <asp:Label ID="LabelAllTip" runat="server" />
                                    <asp:DropDownList ID="DropDownListAllTip" runat="server">
                                        <asp:ListItem Value="0" Text="Excel (xls) fájlba (ODBC)" />
                                        <asp:ListItem Value="1" Text="Excel (Csv) fájlba" />
                                        <asp:ListItem Value="2" Text="Excel (xls) fájlba" />
                                        <asp:ListItem Value="3" Text="Excel (xlsx) fájlba" />
                                    </asp:DropDownList>
                                    <asp:HyperLink ID="hyl" runat="server" />
                                </asp:Panel>
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <div id="div_PrintButton2" runat="server"></div>
            <asp:ImageButton ID="ButtonPrint" runat="server" />
            <asp:Label ID="LblPrintButton" runat="server" />
            <div id="divSzolgTAb" runat="server"></div>
            <asp:ImageButton ID="ButtonSzolgTabla" runat="server" />
            <asp:Label ID="LblSzolgTabla" runat="server" />
            <div id="divLetiltTAb" runat="server"></div>
            <asp:ImageButton ID="ButtonLetiltLista" runat="server" OnClick="ImageButtonLetiltasok_Click" />
            <asp:Label ID="LblLetiltLista" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
