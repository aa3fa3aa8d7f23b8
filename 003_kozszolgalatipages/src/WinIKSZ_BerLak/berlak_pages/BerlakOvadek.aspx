<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerlakOvadek" %>
<asp:Content ID="ContentMasterHolder" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Label ID="LabelTartozo" runat="server" />
    <asp:DropDownList ID="DropDownListTartozo" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewMaster" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Bérlő" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="Cim" HeaderText="Cím" SortExpression="Cim" />
                        <asp:BoundField DataField="BerlesDatum" HeaderText="Bérbeadás" SortExpression="BerlesDatum" />
                        <asp:BoundField DataField="Jogcim" HeaderText="Jogcím" SortExpression="Jogcim" />
                        <asp:BoundField DataField="BefizetesHatarido" HeaderText="Befizetési határidő" SortExpression="BefizetesHatarido" />
                        <asp:BoundField DataField="Osszeg" HeaderText="Előírt óvadék" SortExpression="Osszeg" />
                        <asp:BoundField DataField="Befizetett" HeaderText="Befizetett" SortExpression="Befizetett" />
                        <asp:BoundField DataField="Hatralek" HeaderText="Hátralék" SortExpression="Hatralek" />
                        <asp:BoundField DataField="Visszafizetendo" HeaderText="Visszafizetendő" SortExpression="Visszafizetendo" />
                        <asp:BoundField DataField="Fizetesmod" HeaderText="Fizetés módja" SortExpression="Fizetesmod" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsVisszafizetendo" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT V.ID, U.UgyfelNev, ISNULL(CU.UtcaNev+ISNULL(' '+L.HazSz,''),L.Helyrajziszam) AS Cim, BA.BerlesDatum, J.Megnevezes AS Jogcim, V.BefizetesHatarido, V.Osszeg, ISNULL((SELECT SUM(Osszeg) FROM BerLakOvadek VF WHERE VF.OvadekEloirasID=V.ID),0) AS Befizetett, V.Osszeg-ISNULL((SELECT SUM(Osszeg) FROM BerLakOvadek VF WHERE VF.OvadekEloirasID=V.ID),0) AS Hatralek, V.Visszafizetendo, CASE WHEN V.Egyosszegben=1 THEN 'Egy összegben' ELSE 'Részletekben' END AS Fizetesmod FROM BerLakOvadekEloiras V LEFT OUTER JOIN BerLakBerbeAdas BA ON V.BerbeAdasID=BA.ID LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID LEFT OUTER JOIN BerLakLakasok L ON BA.LakasID=L.ID LEFT OUTER JOIN CimUtca CU ON L.UtcaID=CU.UtcaID LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelMaster" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelMaster1" runat="server" HeaderText="TabPanelMaster1">
                <ContentTemplate>
                    <asp:Panel ID="PanelVisszafizetendo" runat="server">
                        <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
                            <ContentTemplate>
                                <div id="div_PrintButton2" runat="server"></div>
                                <asp:ImageButton ID="ButtonPrint" runat="server" />
                                <asp:Label ID="LblPrint_BackButton" runat="server" />
                            </ContentTemplate>
                        </asp:UpdatePanel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetailHolder" ContentPlaceHolderID="DetailHolder" runat="server">
    <asp:Panel ID="PanelKodtarakDetail" runat="server">
        <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewDetail" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="Osszeg" HeaderText="Összeg" SortExpression="Osszeg" />
                        <asp:BoundField DataField="Datum" HeaderText="Dátum" SortExpression="Datum" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsVisszafizetve" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT VF.ID, VF.Osszeg, VF.Datum, VF.OvadekEloirasID FROM BerLakOvadek VF WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelDetail1" runat="server" HeaderText="TabPanelDetail1">
                <ContentTemplate>
                    <asp:Panel ID="PanelVisszafizetve" runat="server">
                        <asp:ImageButton ID="ImageButtonReturnDetail" runat="server" />
                        <uc:InputText ID="InputTextOsszegDetail" runat="server" Field="OsszegDetail" />
                        <uc:InputDate ID="InputDateDateDetail" runat="server" Field="DateDetail" />
                        <BelneDex:TextBoxDB ID="TextBoxDBOvadekEloirasID" runat="server" Field="OvadekEloirasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHatralek" runat="server" Field="Hatralek" />
                        <BelneDex:TextBoxDB ID="TextBoxDBOldOsszeg" runat="server" Field="OldOsszeg" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
