<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.OrokbefoFelbonta" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivOrokbefFelbontasMain Q" />
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <uc:InputText ID="InputTextIratszam" runat="server" Field="Iratszam" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsDBOrokbefogadasID" runat="server" Field="DBOrokbefogadasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBOrokbefogado1ID" runat="server" Field="Orokbefogado1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBOrokbefogado2ID" runat="server" Field="Orokbefogado2ID" />
                        <asp:Label ID="LabelOrokbefogadasID" runat="server" />
                        <asp:TextBox ID="TextBoxDBOrokbefogadasUgyiratszam" runat="server" />
                        <uc:BrowseButton ID="BrowseButtonOrokbefogadasIDBrowse" runat="server" />
                        <uc:UgyfelAlapControl ID="MyOrokbefogadott" runat="server" />
                        <uc:UgyfelAlapControl ID="MyOrokbefogadoAnya" runat="server" />
                        <uc:UgyfelAlapControl ID="MyOrokbefogadoApa" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <uc:InputDropDown ID="InputDropDownKerelmezo" runat="server" Field="Kerelmezo" />
                        <uc:BreakLine ID="m34857634" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:Popup ID="PopupOrokbeFogadas" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
