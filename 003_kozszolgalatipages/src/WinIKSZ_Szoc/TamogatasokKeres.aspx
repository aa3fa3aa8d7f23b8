<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.TamogatasokKeres" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelTamogatasok" runat="server" />
    <asp:Label ID="LabelAllapotFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server">
        <asp:ListItem Value="0" Text="" />
        <asp:ListItem Value="1" Text="Folyamatban levő" />
        <asp:ListItem Value="2" Text="Függő" />
        <asp:ListItem Value="3" Text="Szünetel" />
        <asp:ListItem Value="4" Text="Megszűnt" />
        <asp:ListItem Value="5" Text="Folyamatban levő rendszeres / egyedi" />
    </asp:DropDownList>
    <asp:Label ID="LabelIntezkedesFeltetel" runat="server" />
    <asp:DropDownList ID="DropDownListIntezkedesFeltetel" runat="server">
        <asp:ListItem Value="0" Text="" />
        <asp:ListItem Value="1" Text="Intézkedésre vár" />
        <asp:ListItem Value="2" Text="Határozat készíthető" />
        <asp:ListItem Value="3" Text="Határozat érvényes" />
        <asp:ListItem Value="4" Text="Határozat megszűnt" />
    </asp:DropDownList>
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnlyread" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktivak" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonKepviselo" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="FelvetelID" />
            <%-- the filters go after WHERE; the permitted forms and the own cases after "where ModulID = @ModulID" --%>
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.*, J.JogcimTeljesNev, (SELECT E.EllFormaTeljesNev FROM EllForma E WHERE E.EllFormaID = F.EllFormaID) AS EllFormaTeljesNev, U.UgyfelNev FROM EllFelvetel F INNER JOIN EllJogcim J ON J.JogcimID = F.JogcimID INNER JOIN SzeUgyfel U ON U.UgyfelID = F.UgyfelID WHERE (J.DBTipus = 2 OR J.DBTipus = @DBTipus) AND F.FelvetelID IN (SELECT FelvetelID FROM EllFelvetel where ModulID = @ModulID)">
                <SelectParameters>
                    <asp:Parameter Name="modulid" />
                    <asp:Parameter Name="DBTipus" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                    <uc:Popup ID="PopupUgyfel" runat="server" />
                    <uc:Popup ID="PopupKepviselo" runat="server" />
                    <uc:PenzugyShortDatas ID="PenzugyShortDatasControl" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
