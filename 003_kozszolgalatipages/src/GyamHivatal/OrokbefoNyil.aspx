<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.OrokbefoNyil" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.*, I.nev AS MeginditvaNev, H.nev AS HatTartalmaNev FROM GyHivOrokbefGyerOrokbefNyilvMain Q LEFT OUTER JOIN $I I ON I.id=Q.Meginditva LEFT OUTER JOIN $H H ON H.id=Q.HatTartalmaOrokbef WHERE 1=1" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <uc:InputText ID="InputTextUgyiratszam" runat="server" Field="Ugyiratszam" />
                        <asp:Label ID="LabelMeginditva" runat="server" />
                        <asp:DropDownList ID="DropDownListMeginditva" runat="server" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsAtmNevHatGyHivatalID" runat="server" Field="AtmNevHatGyHivatalID" />
                        <uc:BrowseControl ID="BrowseControlAtmNevHatGyHivatalIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextAtmNevHatSzama" runat="server" Field="AtmNevHatSzama" />
                        <uc:InputDate ID="InputDateAtmNevHatKelte" runat="server" Field="AtmNevHatKelte" />
                        <uc:InputDate ID="InputDateAtmNevHatJogero" runat="server" Field="AtmNevHatJogero" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsEsetiGID_" runat="server" Field="EsetiGID" />
                        <uc:BrowseControl ID="BrowseControlEsetiGIDBrowse" runat="server" />
                        <uc:InputText ID="InputTextEsetiHatSzama_" runat="server" Field="EsetiHatSzama" />
                        <uc:InputDate ID="InputDateEsetiHatKelte_" runat="server" Field="EsetiHatKelte" />
                        <uc:InputDate ID="InputDateEsetiHatJogero_" runat="server" Field="EsetiHatJogero" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzuloiFelJog_" runat="server" Field="SzuloiFelJog" />
                        <uc:CopySzulokToKepviselo ID="MyCopySzulokToKepviselo" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxSzuloiNyilatk" runat="server" Field="SzuloiNyilatk" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:DropDownList ID="DropDownListGondozTip" runat="server" AutoPostBack="true" />
                        <asp:Label ID="LabelGondozoID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondozoID" runat="server" Field="GondozoID" />
                        <uc:BrowseControl ID="BrowseControlGondozoIDBrowse" runat="server" />
                        <asp:Label ID="LabelGondIntezmenyID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsGondIntezmenyID" runat="server" Field="GondIntezmenyID" />
                        <uc:BrowseControl ID="BrowseControlGondIntezmenyIDBrowse" runat="server" />
                        <div id="DivGondozoCime" runat="server"></div>
                        <asp:TextBox ID="TextBoxGondozoCime" runat="server" />
                        <div id="DivIntezmenySzekhely" runat="server"></div>
                        <asp:TextBox ID="TextBoxIntSzekhely" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <uc:GyamKirendelesAdatai ID="MyGyamKirendelesAdatai" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelKapcsKorl" runat="server" HeaderText="KapcsKorl">
                <ContentTemplate>
                    <asp:Panel ID="PanelSzunVKorl" runat="server">
                        <asp:DropDownList ID="DropDownListKapcstSzunVKorl_" runat="server" AutoPostBack="true" />
                        <asp:Panel ID="PanelSzun" runat="server" />
                        <asp:DropDownList ID="DropDownListKapcstSzunModja_" runat="server" AutoPostBack="true" />
                        <uc:InputText ID="InputTextKapcstSzunHonap_" runat="server" Field="KapcstSzunHonap" />
                        <asp:Panel ID="PanelKorl" runat="server" />
                        <uc:InputText ID="InputTextKapcstKorlOka_" runat="server" Field="KapcstKorlOka" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
