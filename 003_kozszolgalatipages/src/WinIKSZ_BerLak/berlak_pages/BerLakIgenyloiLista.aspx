<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages.BerLakIgenyloiLista" %>
<asp:Content ID="ContentMasterHolder" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Label ID="LabelTartozo" runat="server" />
    <asp:DropDownList ID="DropDownListListTip" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewMaster" runat="server" DataKeyNames="ID" AllowPaging="true" AllowSorting="true" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="ID" HeaderText="Azonosító" SortExpression="ID" />
                        <asp:BoundField DataField="Megnevezes" HeaderText="Igénylési lista" SortExpression="Megnevezes" />
                        <asp:BoundField DataField="Kezdete" HeaderText="Kezdete" SortExpression="Kezdete" />
                        <asp:BoundField DataField="Vege" HeaderText="Vége" SortExpression="Vege" />
                        <asp:BoundField DataField="GroupID" HeaderText="GroupID" SortExpression="GroupID" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsVisszafizetendo" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT V.ID, V.Megnevezes, V.Kezdete, V.Vege, V.GroupID FROM BerLakIgenyles V WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelMaster" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelMaster1" runat="server" HeaderText="TabPanelMaster1">
                <ContentTemplate>
                    <asp:Panel ID="PanelMain" runat="server">
                        <asp:ImageButton ID="ImageButtonReturnMaster" runat="server" />
                        <uc:InputDate ID="InputDateKezdete" runat="server" Field="Kezdete" />
                        <uc:InputDate ID="InputDateVege" runat="server" Field="Vege" />
                        <uc:InputDropDown ID="InputDropDownGroupID" runat="server" Field="GroupID" />
                    </asp:Panel>
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
                        <ContentTemplate>
                            <div id="div_PrintButton2" runat="server"></div>
                            <asp:ImageButton ID="ButtonPrint" runat="server" />
                            <asp:Label ID="LblPrint_BackButton" runat="server" />
                            <asp:Label ID="LabelAllTipExp" runat="server" />
                            <asp:DropDownList ID="DropDownListAllTipExp" runat="server" />
                            <asp:HyperLink ID="hylExp" runat="server" />
                        </ContentTemplate>
                    </asp:UpdatePanel>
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
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Igénylő" SortExpression="UgyfelNev" />
                        <asp:BoundField DataField="Pontszam" HeaderText="Pontszám" SortExpression="Pontszam" />
                        <asp:BoundField DataField="EgyFoJov" HeaderText="Egy főre jutó jövedelem" SortExpression="EgyFoJov" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsVisszafizetve" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT IG.ID, U.UgyfelNev, IG.Pontszam, IG.EgyFoJov, IG.IgenylesID FROM BerLakIgenylo IG LEFT OUTER JOIN SzeUgyfel U ON IG.UgyfelID=U.UgyfelID WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelDetail1" runat="server" HeaderText="TabPanelDetail1">
                <ContentTemplate>
                    <asp:Panel ID="PanelDetail" runat="server">
                        <asp:ImageButton ID="ImageButtonReturnDetail" runat="server" />
                        <uc:InputDropDown ID="InputDropDownUgyintezoID" runat="server" Field="UgyintezoID" />
                        <uc:InputPairsButton ID="InputPairsButtonUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleJogiSzemelyID" runat="server" Field="JogiSzemelyID" />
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
                        <asp:ImageButton ID="ImageButtonSzamol" runat="server" OnClick="BTNCalc_Click" />
                        <uc:BreakLine ID="Breakline21" runat="server" />
                        <asp:Label ID="LabelMegjegyzesDetail" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMegjegyzes" runat="server" Field="Megjegyzes" />
                        <BelneDex:TextBoxDB ID="TextBoxDBOvadekIgenylesID" runat="server" Field="OvadekIgenylesID" />
                        <uc:Popup ID="PopupIgenylo" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
