<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.ListakJaras" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:SqlDataSource ID="dsEllforma" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EllFormaID, EllFormaTeljesNev FROM EllForma WHERE ModulID = @modulid AND (DBTipus = 2 OR DBTipus = @DBTipus) AND (@aktiv IS NULL OR Aktiv = @aktiv) ORDER BY ellformateljesnev">
        <SelectParameters>
            <asp:Parameter Name="modulid" />
            <asp:Parameter Name="DBTipus" />
            <asp:Parameter Name="aktiv" />
        </SelectParameters>
    </asp:SqlDataSource>
    <%-- the page puts the chosen benefits in place of (-1), the databases before EllJogcim, and flips Aktiv=1 --%>
    <asp:SqlDataSource ID="dsJogcim" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT JogcimID, JogcimTeljesNev, EllFormaID FROM EllJogcim WHERE EllFormaID IN (-1) AND Aktiv=1 ORDER BY JogcimTeljesNev" />
    <table id="FoTabla" runat="server"></table>
    <asp:Label ID="ChangeDatabaseLabel" runat="server" />
    <uc:ChangeDatabase ID="Databases" runat="server" />
    <asp:Label ID="LabelListaTipus" runat="server" />
    <asp:DropDownList ID="DropDownListListaTipus" runat="server" OnSelectedIndexChanged="DropDownListListaTipus_SelectedIndexChanged" AutoPostBack="true">
    </asp:DropDownList>
    <uc:MessageControl ID="MessageControlListatipus" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsakNevsor" runat="server" />
    <asp:Panel ID="PanelListaTipus" runat="server" />
    <asp:DropDownList ID="DropDownListEllatasTip" runat="server">
        <asp:ListItem Value="" Text="Mind" />
        <asp:ListItem Value="1" Text="Aktív" />
        <asp:ListItem Value="0" Text="Inaktív" />
    </asp:DropDownList>
    <asp:DropDownList ID="DropDownListJogcim" runat="server">
        <asp:ListItem Value="1" Text="Aktív" />
        <asp:ListItem Value="0" Text="Inaktív" />
    </asp:DropDownList>
    <asp:Panel ID="PanelTamogatas" runat="server">
        <asp:Label ID="LabelTamogatasok" runat="server" />
        <asp:Panel ID="PanelTamogatasok" runat="server" />
        <asp:CheckBoxList ID="CheckBoxListTamogatasok" runat="server" DataSourceID="dsEllforma" DataTextField="EllFormaTeljesNev" DataValueField="EllFormaID" />
        <uc:MessageControl ID="MessageControlTamogatasok" runat="server" />
        <asp:ImageButton ID="ImageButtonJogcimfeltolt" runat="server" OnClick="CheckJogcimfeltolt_Click" />
        <asp:Label ID="LabelJogcimek" runat="server" />
        <asp:Panel ID="PanelJogcimek" runat="server" />
        <uc:MessageControl ID="MessageControlJogcimek" runat="server" />
        <asp:ImageButton ID="ImageButton_TamAll" runat="server" OnClick="CheckTamALL_Click" />
        <asp:ImageButton ID="ImageButton_TamNone" runat="server" OnClick="CheckTamNone_Click" />
        <asp:ImageButton ID="ImageButton_JogcimAll" runat="server" OnClick="CheckJogcimALL_Click" />
        <asp:ImageButton ID="ImageButton_JogcimNone" runat="server" OnClick="CheckJogcimNone_Click" />
        <asp:Panel ID="PanelTamAdat" runat="server" />
        <asp:Label ID="LabelTamadat" runat="server" />
        <uc:DatumValasztoControl ID="EllatasDatumValaszto" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVanOsszeg" runat="server" />
        <asp:Label ID="Labelosszegallapot" runat="server" />
        <asp:DropDownList ID="DropDownListOsszegAllapot" runat="server">
            <asp:ListItem Value="M" Text="Mind" />
            <asp:ListItem Value="N" Text="N" />
            <asp:ListItem Value="F" Text="F" />
            <asp:ListItem Value="S" Text="S" />
        </asp:DropDownList>
        <uc:InputDropDownSimple ID="InputDropDownListUtalasTipus" runat="server" />
        <uc:InputDropDown ID="InputDropDownSimpleUgyintezoID" runat="server" />
        <uc:DatumValasztoControl ID="HatKelteDatumValaszto" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoFelulVizsgalat" runat="server" />
        <asp:Label ID="LabelFelulvizsgDontes" runat="server" />
        <asp:DropDownList ID="DropDownListDontesTipus" runat="server">
            <asp:ListItem Value="H" Text="Mind" />
            <asp:ListItem Value="T" Text="Továbbfolyósító" />
            <asp:ListItem Value="M" Text="Megszüntető" />
        </asp:DropDownList>
        <asp:Label ID="LabelDontesOka" runat="server" />
        <asp:DropDownList ID="DropDownListDontesOka" runat="server" />
        <asp:Label ID="LabelApolt" runat="server" />
        <BelneDex:TextBoxInPairs ID="TextBoxInPairsApolt" runat="server" />
        <uc:MessageControl ID="MessageControlApolt" runat="server" />
        <uc:BrowseControl ID="BrowseControlApoltBrowse" runat="server" />
        <asp:Label ID="LabelTamAllapot" runat="server" />
        <asp:DropDownList ID="DropDownListTamAllapot" runat="server" OnSelectedIndexChanged="DropDownListTamAllapot_SelectedIndexChanged" AutoPostBack="true">
            <asp:ListItem Value="0" Text="" />
            <asp:ListItem Value="1" Text="Kérelem benyújtva" />
            <asp:ListItem Value="4" Text="Ellátás megszűnt" />
            <asp:ListItem Value="6" Text="Szünetel" />
            <%-- enabled for the benefits 2116, 2221 and 2200 --%>
            <asp:ListItem Value="5" Text="Folyamatban" Enabled="false" />
        </asp:DropDownList>
        <asp:Label ID="LabelMegszOkaID" runat="server" />
        <asp:DropDownList ID="DropDownListMegszOkaID" runat="server" DataTextField="MegszuntetesOka" DataValueField="MegszOkaID" AppendDataBoundItems="true">
        </asp:DropDownList>
        <%-- @DBTipus, @modulid and @EllFormaID are replaced in the text by the page --%>
        <asp:SqlDataSource ID="DSMegszOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT M.MegszOkaID, M.MegszuntetesOka FROM EllMegszuntetesOka M LEFT OUTER JOIN EllForma F ON M.EllFormaID = F.EllFormaID WHERE M.Aktiv = 1 AND (F.DBTipus IS NULL OR F.DBTipus IN (2, @DBTipus)) AND (M.EllFormaID IS NULL OR M.EllFormaID IN (@EllFormaID)) ORDER BY M.MegszuntetesOka" />
        <asp:DropDownList ID="DropDownListSzunetOka" runat="server" DataTextField="SzunetOka" DataValueField="SzunetOkaID" AppendDataBoundItems="true">
        </asp:DropDownList>
        <asp:SqlDataSource ID="DSSzunetOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT SzunetOkaID, SzunetOka FROM EllSzunetOka ORDER BY SzunetOka" />
        <uc:DatumValasztoControl ID="AllapotDatumValaszto" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelFelulvizsg" runat="server">
        <asp:Label ID="LabelFelCapt1" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlFellEllatastKap" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlFelFolyDat" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlFelKovfel" runat="server" />
        <uc:InputDropDown ID="InputDropDownFelUgyintezoID" runat="server" />
        <asp:Label ID="LabelFelCapt2" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlFelDate" runat="server" />
        <uc:InputDropDown ID="InputDropDownFelVegzo" runat="server" />
        <uc:InputDropDown ID="InputDropDownEllenorizte" runat="server" />
        <uc:InputDropDown ID="InputDropDownFelHatTip" runat="server" />
        <uc:InputDropDown ID="InputDropDownFelDontTip" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelTranzakcio" runat="server">
        <asp:Label ID="LabelTranzakcioEllatasCaption" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlTranzakcioPugyesed" runat="server" />
        <asp:Label ID="LabelTranzakcioUtalastip" runat="server" />
        <asp:DropDownList ID="DropDownListTranzakcioUtalastip" runat="server" />
        <asp:Label ID="LabelTranzakcioUgyiratszam" runat="server" />
        <asp:TextBox ID="TextBoxTranzakcioUgyiratszam" runat="server" />
        <asp:Label ID="LabelTranzakcioCaption" runat="server" />
        <asp:Label ID="LabelTranzakcioSzam" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTranzakcioSzam" runat="server" TargetControlID="TextBoxTranzakcioSzam" />
        <asp:TextBox ID="TextBoxTranzakcioSzam" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlTranzakcioTerhelesDatum" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelKerelem" runat="server">
        <table id="TableKerelem" runat="server"></table>
        <asp:Label ID="LabelKerelem" runat="server" />
        <uc:DatumValasztoControl ID="KerelemDatumValaszto" runat="server" />
        <asp:Label ID="LabelKerelemAllapot" runat="server" />
        <asp:DropDownList ID="DropDownListKerelemAllapot" runat="server">
            <asp:ListItem Value="0" Text="" />
        </asp:DropDownList>
        <asp:DropDownList ID="DropDownListKerelemAllapotGy" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="E" Text="E" />
            <asp:ListItem Value="N" Text="N" />
        </asp:DropDownList>
        <uc:DatumValasztoControl ID="DatumValasztoControlAllapot" runat="server" />
        <uc:InputDropDown ID="InputDropDownCselekmenyID" runat="server" />
        <uc:InputDropDown ID="InputDropDownUgyintezo" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelUgyfel" runat="server">
        <asp:Label ID="LabelUgyfelAdatok" runat="server" />
        <uc:DatumValasztoControl ID="SzulIdoDatumValaszto" runat="server" />
        <asp:Label ID="LabelNeme" runat="server" />
        <asp:DropDownList ID="DropDownListNeme" runat="server">
            <asp:ListItem Value="0" Text="" />
            <asp:ListItem Value="1" Text="1" />
            <asp:ListItem Value="2" Text="2" />
        </asp:DropDownList>
        <asp:Label ID="LabelUtca" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUtca" runat="server" TargetControlID="TextBoxUtca" />
        <asp:TextBox ID="TextBoxUtca" runat="server" />
        <asp:Label ID="LabelJelleg" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderJelleg" runat="server" TargetControlID="TextBoxJelleg" />
        <asp:TextBox ID="TextBoxJelleg" runat="server" />
        <asp:Label ID="LabelUgyfel" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUgyfel" runat="server" TargetControlID="TextBoxUgyfel" />
        <asp:TextBox ID="TextBoxUgyfel" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHajlektalan" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelApolasi" runat="server">
        <asp:Label ID="LabelApolas" runat="server" />
        <asp:Label ID="LabelApolasiTip" runat="server" />
        <asp:DropDownList ID="DropDownListApolasiTip" runat="server" OnSelectedIndexChanged="DropDownListApolasiTip_SelectedIndexChanged" AutoPostBack="true">
            <asp:ListItem Value="1" Text="Ápoló" />
            <asp:ListItem Value="2" Text="Ápolt" />
        </asp:DropDownList>
        <asp:DropDownList ID="DropDownListApoloKor" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="30 alatt" />
            <asp:ListItem Value="2" Text="31-50" />
            <asp:ListItem Value="3" Text="51-62" />
            <asp:ListItem Value="4" Text="62 felett" />
        </asp:DropDownList>
        <asp:DropDownList ID="DropDownListApoltKor" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="11 alatt" />
            <asp:ListItem Value="2" Text="11-17" />
            <asp:ListItem Value="3" Text="18-30" />
            <asp:ListItem Value="4" Text="31-50" />
            <asp:ListItem Value="5" Text="51-64" />
            <asp:ListItem Value="6" Text="64 felett" />
        </asp:DropDownList>
        <asp:Label ID="LblApoltrokonikapcsolat" runat="server" />
        <asp:DropDownList ID="DropDownListRokoniKapcsolat" runat="server" />
        <asp:Label ID="LabelAdatDate" runat="server" />
        <asp:CompareValidator ID="CompareValidatorAdatDate" runat="server" ControlToValidate="TextAdatDate" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderSzulIdoAdatDate" runat="server" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtenderAdatDate" runat="server" TargetControlID="TextAdatDate" />
        <asp:TextBox ID="TextAdatDate" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxRokoniAg" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKoronkent" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTelepulesenkent" runat="server" />
        <asp:Label ID="LabelApoloStatusz" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelGyod" runat="server">
        <asp:Label ID="LabelGyod" runat="server" />
        <asp:Label ID="LabelGyodTip" runat="server" />
        <asp:DropDownList ID="DropDownListGyodTip" runat="server" OnSelectedIndexChanged="DropDownListGyodTip_SelectedIndexChanged" AutoPostBack="true">
            <asp:ListItem Value="1" Text="Gondozó" />
            <asp:ListItem Value="2" Text="Gondozott" />
        </asp:DropDownList>
        <asp:DropDownList ID="DropDownListGondozoKor" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="18 alatt" />
            <asp:ListItem Value="2" Text="18-29" />
            <asp:ListItem Value="3" Text="30-44" />
            <asp:ListItem Value="4" Text="45-62" />
            <asp:ListItem Value="5" Text="62 felett" />
        </asp:DropDownList>
        <asp:DropDownList ID="DropDownListGondozottKor" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="6 alatt" />
            <asp:ListItem Value="2" Text="6-13" />
            <asp:ListItem Value="3" Text="14-17" />
            <asp:ListItem Value="4" Text="18-39" />
            <asp:ListItem Value="5" Text="40-62" />
            <asp:ListItem Value="6" Text="62 felett" />
        </asp:DropDownList>
        <asp:Label ID="LblGyodRokonikapcsolat" runat="server" />
        <asp:DropDownList ID="DropDownListGyodRokoniKapcsolat" runat="server" />
        <asp:Label ID="LabelGyodAdatDate" runat="server" />
        <asp:CompareValidator ID="CompareValidatorGyodAdatDate" runat="server" ControlToValidate="TextGyodAdatDate" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtenderGyodAdatDate" runat="server" TargetControlID="TextGyodAdatDate" />
        <asp:TextBox ID="TextGyodAdatDate" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxRokoniAgGyod" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKoronkentGyod" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTelepulesenkentGyod" runat="server" />
        <asp:Label ID="LabelGondozoStatusz" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelSikertelenFiz" runat="server">
        <asp:Label ID="LabelCaptionSikertelenKif" runat="server" />
        <asp:Label ID="LabelKezeltek" runat="server" />
        <asp:DropDownList ID="DropDownListKezeltek" runat="server">
            <asp:ListItem Value="1" Text="Mind" />
            <asp:ListItem Value="2" Text="2" />
            <asp:ListItem Value="3" Text="3" />
        </asp:DropDownList>
        <uc:DatumValasztoControl ID="DatumValasztoControlJovairas" runat="server" />
        <asp:Label ID="LabelUtalasTip" runat="server" />
        <asp:DropDownList ID="DropDownListUtalasTip" runat="server" />
        <asp:Label ID="LabelTargetPerson" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTargetPerson" runat="server" TargetControlID="TextBoxTargetPerson" />
        <asp:TextBox ID="TextBoxTargetPerson" runat="server" />
        <asp:Label ID="LabelClient" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderClient" runat="server" TargetControlID="TextBoxClient" />
        <asp:TextBox ID="TextBoxClient" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelSzunetelesek" runat="server">
        <asp:Label ID="LabelSzuneteltekCaption" runat="server" />
        <asp:CheckBoxList ID="CBLTablak" runat="server" />
        <uc:InputShortDate ID="InputShortDateLevonasKezdete" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelLevonasok" runat="server">
        <asp:Label ID="Label1" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlLevEllatastKap" runat="server" />
        <uc:DatumValasztoControl ID="DatumValasztoControlLevFolyositas" runat="server" />
        <uc:InputDropDown ID="InputDropDownlevUgyintezo" runat="server" />
        <uc:InputTextSimple ID="InputTextSimpleLevonasName" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelApoloApolt" runat="server">
        <asp:Panel ID="PanelApoloSzemely" runat="server" />
        <asp:Label ID="LabelApoloAdat" runat="server" />
        <asp:Label ID="LabelUgyfelNev" runat="server" />
        <BelneDex:TextBoxInPairs ID="UgyfelAdatTextBoxInPairs" runat="server" />
        <uc:BrowseButton ID="ApoloAdatBrowseButton" runat="server" />
        <uc:DatumValasztoControl ID="ApoloUgyfelDatumValaszto" runat="server" />
        <asp:DropDownList ID="DropDownListApoloNeme" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="1" />
            <asp:ListItem Value="2" Text="2" />
        </asp:DropDownList>
        <uc:InputText ID="InputTextApoloMinKor" runat="server" />
        <uc:InputText ID="InputTextApoloMaxKor" runat="server" />
        <uc:InputText ID="InputTextTajszam" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <BelneDex:TextBoxInPairs ID="ApoloUgyfelCimTextBoxInPairs" runat="server" />
        <uc:BrowseButton ID="ApoloUgyfelCimBrowseButton" runat="server" />
        <uc:InputDropDown ID="InputDropDownRokoniAg" runat="server" />
        <asp:Panel ID="PanelApoltSzemely" runat="server" />
        <asp:Label ID="LabelApoltAdat" runat="server" />
        <asp:Label ID="ApoltUgyfelLabel" runat="server" />
        <BelneDex:TextBoxInPairs ID="TextBoxInPairsApoltUgyfel" runat="server" />
        <uc:BrowseButton ID="ApoltAdatBrowseButton" runat="server" />
        <uc:DatumValasztoControl ID="ApoltUgyfelDatumValaszto" runat="server" />
        <asp:DropDownList ID="DropDownListApoltNeme" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="1" Text="1" />
            <asp:ListItem Value="2" Text="2" />
        </asp:DropDownList>
        <uc:InputText ID="InputTextApoltMinKor" runat="server" />
        <uc:InputText ID="InputTextApoltMaxKor" runat="server" />
        <uc:InputText ID="ApoltUgyfelTajszam" runat="server" />
        <asp:Label ID="ApoltUgyfelCimLabel" runat="server" />
        <BelneDex:TextBoxInPairs ID="ApoltUgyfelCimTextBoxInPairs" runat="server" />
        <uc:BrowseButton ID="ApoltUgyfelCimBrowseButton" runat="server" />
    </asp:Panel>
    <uc:Popup ID="PopupApoloUgyfel" runat="server" />
    <uc:Popup ID="PopupApoltUgyfel" runat="server" />
    <uc:Popup ID="PopupUtcaApolo" runat="server" />
    <uc:Popup ID="PopupUtcaApolt" runat="server" />
    <asp:Label ID="LabelAllTip" runat="server" />
    <asp:DropDownList ID="DropDownListAllTip" runat="server" AutoPostBack="true" >
        <asp:ListItem Value="0" Text="xls" />
        <asp:ListItem Value="1" Text="csv" />
        <asp:ListItem Value="2" Text="xls (sablon)" />
        <asp:ListItem Value="3" Text="xlsx" />
    </asp:DropDownList>
    <asp:HyperLink ID="hyl" runat="server" />
    <asp:ImageButton ID="Btn_Nyomtat" runat="server" OnClick="Btn_Nyomtat_Click" />
    <asp:Label ID="LabelBtn_Nyomtat" runat="server" />
    <uc:MessageControl ID="MessageControlLista" runat="server" />
    <asp:ImageButton ID="ImageButtonTablazat" runat="server" OnClick="Tablazat_Click" />
    <asp:Label ID="LabelTablazat" runat="server" />
</asp:Content>
