<%@ Page Language="C#" MasterPageFile="~/pages/Common/UgyfelAll.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.common_pages.UgyfelGyam" %>
<asp:Content ID="ContentUgyfel" ContentPlaceHolderID="ContentPlaceHolderUgyfel" runat="server">
    <uc:InputText ID="InputTextSzemelyiSzam" runat="server" Field="SzemelyiSzam" Label="Szemelyi Szám" />
    <asp:Panel ID="divNagykoru" runat="server">
        <uc:InputDate ID="InputDateNagykoruvaValas" runat="server" Field="NagykoruvaValas" Label="Nagykoruva Valas" />
        <uc:ImageLinkButton ID="ILBNagykoruvaValasCalc" runat="server" />
        <uc:MessageControl ID="MSGNagykoruvaValasCalc" runat="server" />
    </asp:Panel>
    <asp:Panel ID="divKepzelt" runat="server">
        <asp:Label ID="LabelKepzeltSzemely" runat="server" Text="Kepzelt Szemely" />
        <asp:DropDownList ID="DropDownListKepzeltSzemely" runat="server" />
    </asp:Panel>
    <asp:Panel ID="divSzuletes" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxStatIsmeretelenSzulo_" runat="server" Field="StatIsmeretelenSzulo_" Text="Stat Ismeretelen Szulo" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxStatSzulUtanKorhHagyott" runat="server" Field="StatSzulUtanKorhHagyott" Text="Stat Szül. Utan Korh Hagyott" />
    </asp:Panel>
    <asp:Panel ID="divOnjogu" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOnjoguvaValt" runat="server" Field="OnjoguvaValt" Text="Onjoguva Valt" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOrokbefogadhato" runat="server" Field="Orokbefogadhato" Text="Orokbefogadhato" />
    </asp:Panel>
    <asp:Panel ID="divGyam" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyamsKizart" runat="server" Field="GyamsKizart" Text="Gyams Kizart" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNevezettGyam" runat="server" Field="NevezettGyam" Text="Nevezett Gyam" />
        <uc:BreakLine ID="BreakLine1" runat="server" />
    </asp:Panel>
    <asp:Panel ID="divNevSzulo" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNeveloSzulo" runat="server" Field="NeveloSzulo" Text="Nevelo Szulo" />
        <uc:InputText ID="InputTextNeveloszuloiHalozat" runat="server" Field="NeveloszuloiHalozat" Label="Neveloszuloi Halozat" />
    </asp:Panel>
    <asp:Panel ID="divJavIntNev" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJavIntNev" runat="server" Field="JavIntNev" Text="Jav Int Név" />
    </asp:Panel>
    <asp:Panel ID="divGyerSzakEllat" runat="server">
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyerSzakEllat" runat="server" Field="GyerSzakEllat" Text="Gyer Szak Ellat" />
    </asp:Panel>
    <asp:Panel ID="PanelSZKJogiSzemelyID" runat="server">
        <uc:InputPairsButton ID="InputPairsButtonSZKJogiSzemelyID" runat="server" Field="SZKJogiSzemelyID" Label="SZK Jogi Szemely" />
    </asp:Panel>
    <asp:Panel ID="DivApaAnya" runat="server">
        <asp:TextBox ID="TextBoxAnya" runat="server" />
        <asp:TextBox ID="TextBoxApa" runat="server" />
        <uc:TempControl ID="TempControlSzuloiFJog" runat="server" />
        <asp:SqlDataSource ID="DSTempControlSzuloiFJog" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivSzuloiFelugyeletFJogSzunet WHERE FKID=@FKID">
            <SelectParameters><asp:Parameter Name="FKID" Type="Int32" /></SelectParameters>
        </asp:SqlDataSource>
    </asp:Panel>
    <asp:Panel ID="PanelSzuloiFJog" runat="server">
        <asp:Label ID="LabelApaAnya" runat="server" Text="Apa Anya" />
        <BelneDex:DropDownListDB ID="DropDownListDBApaAnya" runat="server" Field="ApaAnya" />
        <asp:RequiredFieldValidator ID="ValApaAnya" runat="server" ControlToValidate="DropDownListDBApaAnya" Display="None" ErrorMessage="Kötelező!" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender4" runat="server" TargetControlID="ValApaAnya" />
        <uc:InputDate ID="InputDateSzunetel" runat="server" Field="Szunetel" Label="Szunetel" />
        <asp:Label ID="LabelHatarozatSzunet" runat="server" Text="Határozat Szünet" />
        <BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzunet" runat="server" Field="HatarozatSzunet" />
        <asp:Label ID="LabelSzunetoka" runat="server" Text="Szunetoka" />
        <BelneDex:TextBoxDB ID="TextBoxDBSzunetoka" runat="server" Field="Szunetoka" />
        <uc:InputDate ID="InputDateFeleled" runat="server" Field="Feleled" Label="Feleled" />
        <asp:Label ID="LabelHatarozatFeleled" runat="server" Text="Határozat Feleled" />
        <BelneDex:TextBoxDB ID="TextBoxDBHatarozatFeleled" runat="server" Field="HatarozatFeleled" />
        <BelneDex:TextBoxDB ID="TextBoxDBApaAnyaStr" runat="server" Field="ApaAnyaStr" />
    </asp:Panel>
    <asp:Panel ID="PanelSzuloiFJogMegszunt" runat="server">
        <uc:InputDate ID="InputDateSzuloiFJogMegszunt" runat="server" Field="SzuloiFJogMegszunt" Label="Szuloi F Jog Megszunt" />
        <asp:Label ID="LabelSzuloiFJogMegszHatsz" runat="server" Text="Szuloi F Jog Megsz Hatsz" />
        <BelneDex:TextBoxDB ID="TextBoxDBSzuloiFJogMegszHatsz" runat="server" Field="SzuloiFJogMegszHatsz" />
        <asp:Label ID="LabelSzuloiFJogMegszOka" runat="server" Text="Szuloi F Jog Megsz oka" />
        <asp:DropDownList ID="DropDownListSzuloiFJogMegszOka" runat="server" />
        <uc:InputDate ID="InputDateSzuloiFJogMegszuntApa" runat="server" Field="SzuloiFJogMegszuntApa" Label="Szuloi F Jog Megszunt Apa" />
        <asp:Label ID="LabelSzuloiFJogMegszHatszApa" runat="server" Text="Szuloi F Jog Megsz Hatsz Apa" />
        <BelneDex:TextBoxDB ID="TextBoxDBSzuloiFJogMegszHatszApa" runat="server" Field="SzuloiFJogMegszHatszApa" />
        <asp:Label ID="LabelSzuloiFJogMegszOkaApa" runat="server" Text="Szuloi F Jog Megsz oka Apa" />
        <asp:DropDownList ID="DropDownListSzuloiFJogMegszOkaApa" runat="server" />
        <uc:KozvetitoiEljaras ID="MyKozvetitoiEljaras" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelTanulmanyok" runat="server">
        <asp:Label ID="lBlAltIskAlso" runat="server" />
        <uc:InputText ID="InputTextAlsoTagTol_" runat="server" Field="AlsoTagTol_" Label="Also Tag Tol" />
        <uc:InputText ID="InputTextAlsoTagIg_" runat="server" Field="AlsoTagIg_" Label="Also Tag Ig" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAlsoTagTulkorosGyermek_" runat="server" Field="AlsoTagTulkorosGyermek_" Text="Also Tag Tulkoros Gyermek" />
        <asp:Label ID="lBlAltIskFelso" runat="server" />
        <uc:InputText ID="InputTextFelsoTagTol_" runat="server" Field="FelsoTagTol_" Label="Felso Tag Tol" />
        <uc:InputText ID="InputTextFelsoTagIg_" runat="server" Field="FelsoTagIg_" Label="Felso Tag Ig" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFelsoTagTulkorosGyermek_" runat="server" Field="FelsoTagTulkorosGyermek_" Text="Felso Tag Tulkoros Gyermek" />
        <asp:Label ID="lBlKozepfok" runat="server" />
        <uc:InputText ID="InputTextKozepfIskTol_" runat="server" Field="KozepfIskTol_" Label="Kozepf Isk Tol" />
        <uc:InputText ID="InputTextKozepfIskIg_" runat="server" Field="KozepfIskIg_" Label="Kozepf Isk Ig" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKozepfIskTulkorosGyermek_" runat="server" Field="KozepfIskTulkorosGyermek_" Text="Kozepf Isk Tulkoros Gyermek" />
        <asp:Label ID="lBlFelsofok" runat="server" />
        <uc:InputText ID="InputTextFelsofIskTol_" runat="server" Field="FelsofIskTol_" Label="Felsof Isk Tol" />
        <uc:InputText ID="InputTextFelsofIskIg_" runat="server" Field="FelsofIskIg_" Label="Felsof Isk Ig" />
        <uc:TempControl ID="TempControlHHH" runat="server" />
        <asp:SqlDataSource ID="dsHHH" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzeUgyfelHHH WHERE UgyfelID=@UgyfelID">
            <SelectParameters><asp:Parameter Name="UgyfelID" Type="Int32" /></SelectParameters>
        </asp:SqlDataSource>
    </asp:Panel>
    <asp:Panel ID="PanelHHH" runat="server">
        <asp:Label ID="LabelHH_v_HHH" runat="server" Text="Helyzet" />
        <BelneDex:DropDownListDB ID="DropDownListDBHH_v_HHH" runat="server" Field="HH_v_HHH" AutoPostBack="true">
            <asp:ListItem Value="0" Text="Hátrányos helyzetű" />
            <asp:ListItem Value="1" Text="Halmozottan hátrányos helyzetű" />
        </BelneDex:DropDownListDB>
        <uc:InputTextSimple ID="InputTextSimpleKezdeteHatszam" runat="server" Field="KezdeteHatszam" Label="Határozatszám" />
        <uc:InputDate ID="InputDateKelte" runat="server" Field="Kelte" Label="Kelte" />
        <uc:InputDate ID="InputDateJogeros" runat="server" Field="Jogeros" Label="Jogerős" />
        <uc:BreakLine ID="BreakLine2H3H01" runat="server" />
        <uc:InputDate ID="InputDateHHHKezdete" runat="server" Field="ErvenyessegKezdete" Label="Érvényesség kezdete" />
        <uc:InputDate ID="InputDateHHHVege" runat="server" Field="ErvenyessegVege" Label="Érvényesség vége" />
        <uc:ImageLinkButton ID="ILBVegeCalc" runat="server" />
        <uc:BreakLine ID="BreakLine2H3H02" runat="server" />
        <asp:Label ID="LabelHHHOka1" runat="server" Text="HHH oka 1" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka1" runat="server" Field="HHHOKID1" />
        <asp:Label ID="labelHHHOka2" runat="server" Text="HHH oka 2" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka2" runat="server" Field="HHHOKID2" />
        <asp:Label ID="labelHHHOka3" runat="server" Text="HHH oka 3" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka3" runat="server" Field="HHHOKID3" />
        <asp:Label ID="LabelIskola" runat="server" Text="Iskola" />
        <BelneDex:DropDownListDB ID="DropDownListDBIskola" runat="server" Field="JogiszemelyID" />
        <uc:BrowseButton ID="BrowseButtonIntezmeny" runat="server" />
        <asp:Label ID="LabelTamogatas" runat="server" Text="Tamogatas" />
        <BelneDex:TextBoxInPairs ID="TextBoxInPairsEllfevetelID" runat="server" Field="FelvetelID" />
        <uc:BrowseButton ID="BrowseButtonEllFelvetel" runat="server" />
        <asp:Label ID="lblHHHTobbiGyerek" runat="server" />
        <asp:ImageButton ID="IMGbtnHHHTobbiGyerek" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" ToolTip="Többi testvér" OnClick="IMGbtnHHHTobbiGyerek_Click" CausesValidation="false" />
        <BelneDex:TextBoxDB ID="TextBoxDBPrimaryKey" runat="server" Field="SzUgyfelHHHID" Style="display: none" />
        <uc:Popup ID="PopupIntezmeny" runat="server" />
        <uc:Popup ID="PopupEllFelvetel" runat="server" />
        <uc:Popup ID="PopupSZKJogiSzemelyID" runat="server" />
    </asp:Panel>
</asp:Content>
