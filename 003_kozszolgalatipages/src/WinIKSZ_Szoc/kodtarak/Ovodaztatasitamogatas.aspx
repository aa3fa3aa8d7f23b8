<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Ovodaztatasitamogatas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="Panelszukito" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" />
    <%-- the child protection benefits of the client (ELLATOTT), with its values written into the text --%>
    <asp:SqlDataSource ID="quellatas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.*, E.EllFormaTeljesNev FROM EllFelvetel F INNER JOIN EllForma E ON E.EllFormaID = F.EllFormaID WHERE F.UgyfelID = @ELLATOTT">
        <SelectParameters>
            <asp:Parameter Name="ELLATOTT" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <div id="screen_text" runat="server">
                    <asp:Panel ID="Adatok" runat="server">
                        <asp:Label ID="LabelTitle" runat="server" />
                        <asp:Label ID="LabelUgyfelID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" />
                        <asp:Label ID="Labelszulido" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsszulido" runat="server" />
                        <asp:Label ID="Labelkor" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxInPairskor" runat="server" />
                        <asp:Label ID="LabelAnyjaneve" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsAnyjaneve" runat="server" />
                        <asp:Label ID="LabelKepviselo" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsKepviselo" runat="server" />
                        <asp:Label ID="LabelHatranyosHelyzetu" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelem" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelvetel" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBBEADASDATUM" runat="server" />
                        <asp:Panel ID="PanelTempControlokGyermekvedelem" runat="server">
                            <asp:Label ID="LabelJogEllFormaTeljesNev" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBEllFormaTeljesNev" runat="server" />
                            <asp:Label ID="LabelJogcimtext" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBJogcimtext" runat="server" />
                            <asp:Label ID="LabelFolyositasDatum" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBUFolyositasDatum" runat="server" />
                            <asp:Label ID="LabelFelvUgyiratszam" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBFelvUgyiratszam" runat="server" />
                            <asp:Label ID="Labelelsoovdatum" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBelsoovdatum" runat="server" />
                            <asp:Label ID="Labelutolsodatum" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDButolsodatum" runat="server" />
                            <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
                        </asp:Panel>
                        <asp:Label ID="LabelJogosult" runat="server" />
                    </asp:Panel>
                    <asp:ImageButton ID="ImageButtonPrint" runat="server" />
                    <asp:Label ID="LabelPrint" runat="server" />
                </div>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
