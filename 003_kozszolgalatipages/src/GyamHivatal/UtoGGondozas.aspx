<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.UtoGGondozas" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivUtoGGondozasMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:InputDropDown ID="InputDropDownUgyfelTip" runat="server" Field="UgyfelTip" />
                        <uc:InputDropDown ID="InputDropDownMukodteto" runat="server" Field="Mukodteto" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleMukodteto2" runat="server" Field="Mukodteto2" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:InputDropDown ID="InputDropDownJogcim_" runat="server" Field="Jogcim" />
                        <uc:InputDate ID="InputDateKezdete_" runat="server" Field="Kezdete" />
                        <uc:InputDate ID="InputDateVege_" runat="server" Field="Vege" />
                        <uc:ImageLinkButton ID="ILBCalcIdoszak" runat="server" />
                        <uc:MessageControl ID="MSGIdoszak" runat="server" />
                        <uc:InputDate ID="InputDateHosszabbitas_" runat="server" Field="Hosszabbitas" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsmeteltElrend_" runat="server" Field="IsmeteltElrend" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:InputDropDown ID="InputDropDownMegszTipusa" runat="server" Field="MegszTipusa" />
                        <uc:InputDropDown ID="InputDropDownMegszOka1" runat="server" Field="MegszOka1" />
                        <uc:InputDropDown ID="InputDropDownMegszOka2" runat="server" Field="MegszOka2" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <div id="Div_Fel" runat="server"></div>
                        <div id="Div_Fel2" runat="server"></div>
                        <img id="Img1" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
