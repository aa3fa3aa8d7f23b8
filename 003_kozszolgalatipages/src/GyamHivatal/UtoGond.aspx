<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.UtoGond" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivUtogondozoiMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:InputDropDown ID="InputDropDownJogcim_" runat="server" Field="Jogcim" />
                        <uc:InputDate ID="InputDateKezdete_" runat="server" Field="Kezdete" />
                        <uc:InputDate ID="InputDateVege_" runat="server" Field="Vege" />
                        <asp:DropDownList ID="DropDownListElhelyezes_" runat="server" AutoPostBack="true" />
                        <asp:DropDownList ID="DropDownListElhTipus_" runat="server" />
                        <asp:Label ID="LabelElhelyezesTermID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezesTermID_" runat="server" Field="ElhelyezesTermID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsElhelyezesNemTermID_" runat="server" Field="ElhelyezesNemTermID" />
                        <uc:BrowseControl ID="BrowseControlElhelyezesTermIDBrowse" runat="server" />
                        <uc:BrowseControl ID="BrowseControlElhelyezesNemTermIDBrowse" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxIsmeteltElrend_" runat="server" Field="IsmeteltElrend" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCselKepKorlatozo_" runat="server" Field="CselKepKorlatozo" AutoPostBack="true" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKizaroGondnoksag_" runat="server" Field="KizaroGondnoksag" AutoPostBack="true" />
                        <asp:Label ID="LabelGondnokID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondnokID_" runat="server" Field="GondnokID" />
                        <uc:BrowseControl ID="BrowseControlGondnokID" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <div id="divLejaratDatum" runat="server"></div>
                        <asp:Label ID="LBLejaratDatum" runat="server" />
                        <asp:TextBox ID="TBLejarat" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <asp:DropDownList ID="DropDownListStatMegszOka" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelHosszabbit" runat="server" HeaderText="Hosszabbit">
                <ContentTemplate>
                    <uc:TempControl ID="TCUtoGondH" runat="server" />
                    <asp:SqlDataSource ID="DSUtoGondH" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivUtoGondozasHosszabbitasok WHERE FKHID=@FKHID">
                        <SelectParameters><asp:SessionParameter Name="FKHID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PaUtoGondH" runat="server">
                        <uc:InputText ID="InputTextHSzama" runat="server" Field="HSzama" />
                        <uc:InputDate ID="InputDateHKelte" runat="server" Field="HKelte" />
                        <uc:InputDate ID="InputDateHJogero" runat="server" Field="HJogero" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:InputDate ID="InputDateHDatum" runat="server" Field="HDatum" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TaPaApusDijfizus" runat="server" HeaderText="TaPaApusDijfizus">
                <ContentTemplate>
                    <uc:TempControl ID="TemCoApusDijfizus" runat="server" />
                    <asp:SqlDataSource ID="dsApusDijfizus" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivUtoGondApusDijfizus WHERE FKID1=@FKID1">
                        <SelectParameters><asp:SessionParameter Name="FKID1" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PaApusDijfizus" runat="server">
                        <uc:InputText ID="InputTextApaOsszeg" runat="server" Field="ApaOsszeg" />
                        <uc:InputText ID="InputTextApaHatSzam" runat="server" Field="ApaHatSzam" />
                        <uc:InputDate ID="InputDateApaHatKelte" runat="server" Field="ApaHatKelte" />
                        <uc:InputDate ID="InputDateApaHatJogeros" runat="server" Field="ApaHatJogeros" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TaPaAnyusDijfizus" runat="server" HeaderText="TaPaAnyusDijfizus">
                <ContentTemplate>
                    <uc:TempControl ID="TemCoAnyusDijfizus" runat="server" />
                    <asp:SqlDataSource ID="DSAnyusDijfizus" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivUtoGondAnyusDijfizus WHERE FKID2=@FKID2">
                        <SelectParameters><asp:SessionParameter Name="FKID2" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PaAnyusDijfizus" runat="server">
                        <uc:InputText ID="InputTextAnyaOsszeg" runat="server" Field="AnyaOsszeg" />
                        <uc:InputText ID="InputTextAnyaHatSzam" runat="server" Field="AnyaHatSzam" />
                        <uc:InputDate ID="InputDateAnyaHatKelte" runat="server" Field="AnyaHatKelte" />
                        <uc:InputDate ID="InputDateAnyaHatJogeros" runat="server" Field="AnyaHatJogeros" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
