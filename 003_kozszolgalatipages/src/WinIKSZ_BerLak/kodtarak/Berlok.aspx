<%@ Page Language="C#" MasterPageFile="~/pages/Common/UgyfelAll.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.Berlok" %>
<asp:Content ID="ContentContentPlaceHolderUgyfel" ContentPlaceHolderID="ContentPlaceHolderUgyfel" runat="server">
    <asp:RadioButtonList ID="RadioButtonListFeltetel" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonLakasID" runat="server" Field="LakasID" />
    <uc:InputDropDown ID="InputDropDownKomfortfokozat" runat="server" Field="Komfortfokozat" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKesedelmes" runat="server" Field="Kesedelmes" />
    <asp:Panel ID="PanelBasicData" runat="server">
        <uc:InputTextSimple ID="InputTextSzemelyiSzam" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelExtendedData" runat="server">
        <uc:InputTextSimple ID="InputTextBerLakImportAzon" runat="server" />
        <asp:ImageButton ID="ButtonGenerateIdent" runat="server" />
        <uc:InputText ID="InputTextKikForAzon" runat="server" Field="KikForAzon" />
    </asp:Panel>
    <asp:Panel ID="PanelBasicDataTwo" runat="server">
        <uc:InputPairsButton ID="InputPairsButtonFoglalkozasID" runat="server" Field="FoglalkozasID" />
    </asp:Panel>
    <asp:Panel ID="PanelElerhetosegek" runat="server">
        <ajaxToolkit:FilteredTextBoxExtender ID="TextBoxMunkahely_FilteredTextBoxExtender" runat="server" TargetControlID="TODO" FilterType="Numbers" />
        <uc:InputTextSimple ID="InputTextSimpleMunkahely" runat="server" Field="Munkahely" />
        <ajaxToolkit:FilteredTextBoxExtender ID="TextBoxMunkahelyCim_FilteredTextBoxExtender" runat="server" TargetControlID="TODO" FilterType="Numbers" />
        <uc:InputTextSimple ID="InputTextSimpleMunkahelyCim" runat="server" Field="MunkahelyCim" />
    </asp:Panel>
    <asp:Panel ID="PanelExtendedDataElerhetosegek" runat="server">
        <uc:InputDate ID="InputDateMunkaViszonyKezdete" runat="server" Field="MunkaViszonyKezdete" />
        <uc:TempControl ID="TempControlBerlakas" runat="server" />
        <asp:SqlDataSource ID="dsBerlakas" runat="server" ConnectionString="<%$ ConnS: %>" />
    </asp:Panel>
    <asp:Panel ID="TempControlokBerlakas" runat="server">
        <uc:InputTextSimple ID="InputTextSimpleJogcimID" runat="server" Field="JogcimID" />
        <uc:BreakLine ID="BreakLine6" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleCim" runat="server" Field="Cim" />
        <uc:InputTextSimple ID="InputTextSimpleKomfortfokozat" runat="server" Field="Komfortfokozat" />
        <uc:InputTextSimple ID="InputTextSimpleSzobak" runat="server" Field="Szobak" />
        <uc:InputTextSimple ID="InputTextSimpleAlapterulet" runat="server" Field="Alapterulet" />
        <uc:BreakLine ID="Breakline2" runat="server" />
        <uc:InputDate ID="InputDateKiirasDatum" runat="server" Field="KiirasDatum" />
        <uc:InputTextSimple ID="InputTextSimpleIktatoSzam" runat="server" Field="IktatoSzam" />
        <uc:BreakLine ID="Breakline8" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleElutasitasOk" runat="server" Field="ElutasitasOk" />
        <uc:InputText ID="InputTextElutHatSzam" runat="server" Field="ElutHatSzam" />
        <uc:InputDate ID="InputDateBerlesDatum" runat="server" Field="BerlesDatum" />
        <uc:InputDate ID="InputDateBerlesVege" runat="server" Field="BerlesVege" />
        <uc:InputText ID="InputTextMegallHatSzam" runat="server" Field="MegallHatSzam" />
        <uc:InputDate ID="InputDateJogcimNelkuliVege" runat="server" Field="JogcimNelkuliVege" />
        <uc:BreakLine ID="Breakline3" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleMegszOk" runat="server" Field="MegszOk" />
        <uc:InputText ID="InputTextMegszHatSzam" runat="server" Field="MegszHatSzam" />
        <BelneDex:TextBoxDB ID="TextBoxDBB_LakasokID" runat="server" Field="B_LakasokID" />
        <asp:Label ID="LabelOka" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBOka" runat="server" Field="Oka" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJogcimNelkuli" runat="server" Field="JogcimNelkuli" />
        <uc:TempControl ID="TempControlKesedelem" runat="server" />
        <asp:SqlDataSource ID="dsKesedelem" runat="server" ConnectionString="<%$ ConnS: %>" />
    </asp:Panel>
    <asp:Panel ID="TempControlokKesedelem" runat="server">
        <uc:InputTextSimple ID="InputTextSimpleKeCim" runat="server" Field="KeCim" />
        <uc:InputTextSimple ID="InputTextSimpleKeKomfort" runat="server" Field="KeKomfort" />
        <uc:BreakLine ID="BreakLine7" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleTipus" runat="server" Field="Tipus" />
        <uc:InputTextSimple ID="InputTextSimpleNev" runat="server" Field="Nev" />
        <uc:InputDate ID="InputDateEsedekessegDatuma" runat="server" Field="EsedekessegDatuma" />
        <uc:InputDate ID="InputDateKiegyenlitesDatuma" runat="server" Field="KiegyenlitesDatuma" />
        <uc:InputTextSimple ID="InputTextSimpleKesedelemNap" runat="server" Field="KesedelemNap" />
        <uc:InputTextSimple ID="InputTextSimpleDb" runat="server" Field="Db" />
        <uc:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" Field="Osszeg" />
        <uc:BreakLine ID="BreakLine1" runat="server" />
        <uc:InputDate ID="InputDateKesBerlesDatum" runat="server" Field="KesBerlesDatum" />
        <uc:InputDate ID="InputDateKesBerlesVege" runat="server" Field="KesBerlesVege" />
        <uc:InputText ID="InputTextKesMegallHatSzam" runat="server" Field="KesMegallHatSzam" />
        <BelneDex:TextBoxDB ID="TextBoxDBKesLakasokID" runat="server" Field="KesLakasokID" />
        <uc:Popup ID="PopupLakasok" runat="server" />
        <uc:Popup ID="PopupFoglalk" runat="server" />
    </asp:Panel>
</asp:Content>
