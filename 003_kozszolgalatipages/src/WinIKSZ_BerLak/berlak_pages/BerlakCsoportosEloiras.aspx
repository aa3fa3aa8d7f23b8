<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerlakCsoportosEloiras" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" Field="JogcimID" />
            <uc:InputDropDown ID="InputDropDownKomfortfokozat" runat="server" Field="Komfortfokozat" />
            <asp:RangeValidator ID="RangeValidatorEv" runat="server" ControlToValidate="InputTextEv" Display="None" Visible="false" MinimumValue="1900" MaximumValue="2999" Type="Integer" />
            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEv" runat="server" TargetControlID="RangeValidatorEv" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" TargetControlID="InputTextEv" FilterType="Numbers" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidatorEv" runat="server" ControlToValidate="InputTextEv" Display="None" Visible="false" />
            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEv2" runat="server" TargetControlID="RequiredFieldValidatorEv" />
            <uc:InputText ID="InputTextEv" runat="server" Field="Ev" />
            <uc:InputDropDownSimple ID="InputDropDownSimpleHonap" runat="server" Field="Honap" />
            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNemModosit" runat="server" Field="NemModosit" />
            <div id="div_PrintButton2" runat="server"></div>
            <asp:ImageButton ID="ButtonPrint" runat="server" />
            <asp:Label ID="LblPrint_BackButton" runat="server" />
            <asp:Panel ID="PanelAdatMegjelenito" runat="server">
                <uc:SzukitoControl ID="SzukitoControlMasterCsopEloiras" runat="server">
                    <ContentTemplate>
                        <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                            <Columns>
                                <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                                <asp:BoundField DataField="UgyfelNev" HeaderText="Bérlő" SortExpression="UgyfelNev" />
                                <asp:BoundField DataField="Cim" HeaderText="Cím" SortExpression="Cim" />
                                <asp:BoundField DataField="Jogcim" HeaderText="Jogcím" SortExpression="Jogcim" />
                                <asp:BoundField DataField="BerlesDatum" HeaderText="Bérbeadás" SortExpression="BerlesDatum" />
                            </Columns>
                        </asp:GridView>
                        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT BA.ID, U.UgyfelNev, ISNULL(CU.UtcaNev+ISNULL(' '+L.HazSz,''),L.Helyrajziszam) AS Cim, J.Megnevezes AS Jogcim, BA.BerlesDatum FROM BerLakBerbeAdas BA LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID LEFT OUTER JOIN BerLakLakasok L ON BA.LakasID=L.ID LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID LEFT OUTER JOIN CimUtca CU ON L.UtcaID=CU.UtcaID LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID WHERE 1=1" />
                    </ContentTemplate>
                </uc:SzukitoControl>
            </asp:Panel>
            <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
                <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
                    <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                        <ContentTemplate>
                            <asp:Panel ID="PanelAdatok" runat="server">
                                <asp:Panel ID="PanelUjAdatok" runat="server">
                                    <uc:InputText ID="InputTextOsszeg" runat="server" Field="Osszeg" />
                                    <asp:ImageButton ID="ButtonIndit" runat="server" OnClick="ButtonIndit_Click" />
                                    <asp:Label ID="LabelCsoportosEloirasIndit" runat="server" />
                                </asp:Panel>
                            </asp:Panel>
                        </ContentTemplate>
                    </ajaxToolkit:TabPanel>
                </ajaxToolkit:TabContainer>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
