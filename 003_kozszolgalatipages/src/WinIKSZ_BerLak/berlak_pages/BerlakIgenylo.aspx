<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerlakIgenylo" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewDetail" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Igénylő" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="Igenyles" HeaderText="Igénylési lista" SortExpression="Igenyles" />
                        <asp:BoundField DataField="GroupID" HeaderText="GroupID" SortExpression="GroupID" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsVisszafizetve" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT I.ID, U.UgyfelNev, IL.Megnevezes AS Igenyles, IL.GroupID FROM BerLakIgenylo I LEFT OUTER JOIN BerLakIgenyles IL ON I.IgenylesID=IL.ID LEFT OUTER JOIN SzeUgyfel U ON I.UgyfelID=U.UgyfelID WHERE 1=1">
                    <SelectParameters>
                        <asp:Parameter Name="PlusszFelt" Type="String" DefaultValue="1=1" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                        <uc:InputDropDown ID="InputDropDownUgyintezoID" runat="server" Field="UgyintezoID" />
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:InputPairsButton ID="InputPairsButtonJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
                        <uc:InputText ID="InputTextEgyFoJovDetail" runat="server" Field="EgyFoJovDetail" />
                        <uc:InputDropDown ID="InputDropDownJogcimBesorolas" runat="server" Field="JogcimBesorolas" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleLakasElhelyezkedese" runat="server" Field="LakasElhelyezkedese" />
                        <uc:InputDropDown ID="InputDropDownConMinimumSzobaSzam" runat="server" Field="ConMinimumSzobaSzam" />
                        <uc:InputDropDown ID="InputDropDownMaximumSzobaSzam" runat="server" Field="MaximumSzobaSzam" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVisszavonta" runat="server" Field="Visszavonta" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxBekoltozott" runat="server" Field="Bekoltozott" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxElutasitva" runat="server" Field="Elutasitva" />
                        <uc:InputDate ID="InputDateVisszavonasDatuma" runat="server" Field="VisszavonasDatuma" />
                        <uc:BreakLine ID="BreakLineElutasitva" runat="server" />
                        <asp:Label ID="LabelElut" runat="server" />
                        <uc:InputDropDown ID="InputDropDownElutasitasOkID" runat="server" Field="ElutasitasOkID" />
                        <uc:InputText ID="InputTextElutHatSzam" runat="server" Field="ElutHatSzam" />
                        <uc:InputDate ID="InputDateElutHatKelte" runat="server" Field="ElutHatKelte" />
                        <uc:InputDate ID="InputDateElutHatJogero" runat="server" Field="ElutHatJogero" />
                        <uc:BreakLine ID="BreakLine17" runat="server" />
                        <uc:InputText ID="InputTextIgenylokSzamaDetail" runat="server" Field="IgenylokSzamaDetail" />
                        <uc:InputText ID="InputTextGyermekekSzama" runat="server" Field="GyermekekSzama" />
                        <uc:InputText ID="InputTextVersenyenResztvevok" runat="server" Field="VersenyenResztvevok" />
                        <uc:InputText ID="InputTextAllamiGondozottakSzama" runat="server" Field="AllamiGondozottakSzama" />
                        <uc:InputText ID="InputTextFogyatekosokSzama" runat="server" Field="FogyatekosokSzama" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:CheckBoxList ID="CheckBoxListElony" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:InputText ID="InputTextPontszam" runat="server" Field="Pontszam" />
                        <uc:BreakLine ID="Breakline21" runat="server" />
                        <asp:Label ID="LabelMegjegyzesDetail" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMegjegyzes" runat="server" Field="Megjegyzes" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
