<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerLakHibaBejelento" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                <ContentTemplate>
                    <asp:GridView ID="GridViewData" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                        <Columns>
                            <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                            <asp:BoundField DataField="BejelentesDatuma" HeaderText="Bejelentés" SortExpression="BejelentesDatuma" />
                            <asp:BoundField DataField="BejelentesiSzam" HeaderText="Bejelentési szám" SortExpression="BejelentesiSzam" />
                            <asp:BoundField DataField="BejelentoNeve" HeaderText="Bejelentő" SortExpression="BejelentoNeve" />
                            <asp:BoundField DataField="HibaLeirasa" HeaderText="Hiba" SortExpression="HibaLeirasa" />
                        </Columns>
                    </asp:GridView>
                    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT HB.ID, HB.BejelentesDatuma, HB.BejelentesiSzam, HB.BejelentoNeve, HB.HibaLeirasa FROM BerLakHibaBejelento HB WHERE 1=1" />
                </ContentTemplate>
            </uc:SzukitoControl>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerHibaBejelentoMain" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelHibaBejelento1" runat="server" HeaderText="TabPanelHibaBejelento1">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <asp:Label ID="LabelHibaBejelentoHibaFelvetel" runat="server" />
                        <uc:InputDate ID="InputDateBejelentesDatuma" runat="server" Field="BejelentesDatuma" />
                        <uc:InputText ID="InputTextBejelentesiSzam" runat="server" Field="BejelentesiSzam" />
                        <asp:RadioButtonList ID="RadioButtonListBejelentoABerlo" runat="server">
                            <asp:ListItem Value="0" Text="Más" />
                            <asp:ListItem Value="1" Text="A bérlő" />
                        </asp:RadioButtonList>
                        <uc:BreakLine ID="BreakLineHibaBejelentoBejelento" runat="server" />
                        <uc:InputText ID="InputTextBejelentoNeve" runat="server" Field="BejelentoNeve" />
                        <uc:InputText ID="InputTextBejelentoTelefon" runat="server" Field="BejelentoTelefon" />
                        <uc:InputText ID="InputTextHibaLeirasa" runat="server" Field="HibaLeirasa" />
                        <uc:InputText ID="InputTextMegjegyzes" runat="server" Field="Megjegyzes" />
                        <uc:BreakLine ID="BreakLineHibaBejelentoBerlo" runat="server" />
                        <asp:Label ID="LabelHibaBejelentoBerlo" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonBerbeAdasID" runat="server" Field="BerbeAdasID" />
                        <uc:InputTextSimple ID="InputTextSimpleCim" runat="server" Field="Cim" />
                        <uc:InputTextSimple ID="InputTextSimpleTelefon" runat="server" Field="Telefon" />
                        <uc:BreakLine ID="BreakLineHibaBejelentoMunkalapAdatai" runat="server" />
                        <asp:Label ID="LabelHibaBejelentoMunkalapAdatai" runat="server" />
                        <uc:InputDate ID="InputDateKiallitasDatuma" runat="server" Field="KiallitasDatuma" />
                        <uc:InputDropDown ID="InputDropDownKiallitoID" runat="server" Field="KiallitoID" />
                        <uc:InputDate ID="InputDateHatarIdo" runat="server" Field="HatarIdo" />
                        <uc:InputDropDown ID="InputDropDownMunkanemID" runat="server" Field="MunkanemID" />
                        <uc:InputDropDown ID="InputDropDownKoltsegHelySzamID" runat="server" Field="KoltsegHelySzamID" />
                        <uc:InputText ID="InputTextMunkaLeiras" runat="server" Field="MunkaLeiras" />
                        <uc:BreakLine ID="BreakLineHibaBejelentoMunkaAllapot" runat="server" />
                        <asp:Label ID="LabelHibaBejelentoMunkaAllapot" runat="server" />
                        <uc:InputDropDown ID="InputDropDownStatusz" runat="server" Field="Statusz" />
                        <uc:InputDate ID="InputDateBefejezes" runat="server" Field="Befejezes" />
                        <uc:FileMultipleUpload ID="FileMultipleUploadMunkalap" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLakasID" runat="server" Field="LakasID" />
                        <uc:Popup ID="PopupBerbeAdas" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
