<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.FelulvControls" %>
<asp:Panel ID="Panel1" runat="server">
    <uc:TempControl ID="TempControlFelulvizsgalat" runat="server" />
    <asp:SqlDataSource ID="dsFelulvizsgalat" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.*, case FelulvEredmeny2 when 'A' then 'fenntart' when 'B' then 'megváltoztat' when 'C' then 'megszüntet' else '' end TEredmeny2 FROM GyHivFelulv F WHERE F.$=@FKID">
        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="PanelTempControlFelulvizsgalat" runat="server" />
    <asp:Label ID="LabelFVegzoSzerv" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListFVegzoSzerv" runat="server" AutoPostBack="true" />
    <asp:RequiredFieldValidator ID="RFVFVegzoSzerv" runat="server" ControlToValidate="DropDownListFVegzoSzerv" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VEVegzoSzerv" runat="server" TargetControlID="RFVFVegzoSzerv" />
    <asp:Label ID="LabelGyamHiv" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBGyamHiv" runat="server" Field="GyamHiv" />
    <asp:SqlDataSource ID="dsGyamHiv" runat="server" ConnectionString="<%$ ConnS: %>" />
    <asp:SqlDataSource ID="dsBirHiv" runat="server" ConnectionString="<%$ ConnS: %>" />
    <uc:BrowseButton ID="BrowseButtonGyamHivBrowse" runat="server" />
    <uc:BrowseButton ID="BrowseButtonBiroDontBrowse" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBGyamHiv" runat="server" Field="GyamHiv" />
    <uc:BreakLine ID="BreakLine3" runat="server" />
    <uc:InputText ID="InputTextFelulvHatSzam_" runat="server" Field="FelulvHatSzam" />
    <uc:InputDate ID="InputDateFelulvKelte_" runat="server" Field="FelulvKelte" />
    <uc:InputDate ID="InputDateFelulvJogero_" runat="server" Field="FelulvJogero" />
    <div id="DivFelulvBirDontesTart" runat="server"></div>
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <uc:InputText ID="InputTextFelulvBirDontesTart_" runat="server" Field="FelulvBirDontesTart" />
    <uc:BreakLine ID="BreakLine4" runat="server" />
    <uc:InputText ID="InputTextFelulvHatSzam" runat="server" Field="FelulvHatSzam" />
    <uc:InputDate ID="InputDateFelulvKelte" runat="server" Field="FelulvKelte" />
    <uc:InputDate ID="InputDateFelulvJogero" runat="server" Field="FelulvJogero" />
    <uc:InputText ID="InputTextFelulvBirDontesTart" runat="server" Field="FelulvBirDontesTart" />
    <asp:Label ID="LabelFelulvEredmeny2" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBFelulvEredmeny2" runat="server" Field="FelulvEredmeny2" />
    <BelneDex:TextBoxDB ID="TextBoxDBTEredmeny2" runat="server" Field="TEredmeny2" />
    <asp:Panel ID="Div_Felulvhattipus" runat="server" />
    <asp:Label ID="LabelFelulvHatTipus" runat="server" />
    <asp:DropDownList ID="DropDownListFelulvHatTipus" runat="server" />
    <uc:InputText ID="InputTextFelulvEredmeny" runat="server" Field="FelulvEredmeny" />
    <uc:BreakLine ID="BreakLine5" runat="server" />
    <asp:Panel ID="DivFelulvIdeighatDontes" runat="server" />
    <asp:Label ID="LabelFelulvIdeighatDontes" runat="server" />
    <asp:DropDownList ID="DropDownListFelulvIdeighatDontes" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelulvHatTipus" runat="server" Field="FelulvHatTipus" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelulvIdeighatDontes" runat="server" Field="FelulvIdeighatDontes" />
    <div id="DivIdeiglHatFenntart" runat="server"></div>
    <uc:InputDate ID="InputDateFIdeiglHatFenntKezdete" runat="server" Field="FIdeiglHatFenntKezdete" />
    <uc:InputDate ID="InputDateFIdeiglHatFenntVege" runat="server" Field="FIdeiglHatFenntVege" />
    <uc:InputText ID="InputTextFIdeiglHatFenntOka" runat="server" Field="FIdeiglHatFenntOka" />
    <asp:Panel ID="DivFelulvIskolaztatasiSzun" runat="server" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <asp:Label ID="LabelFIskolaztSzunetEredmenyStat" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBFIskolaztSzunetEredmenyStat" runat="server" Field="FIskolaztSzunetEredmenyStat" />
    <BelneDex:TextBoxDB ID="TextBoxDBFIskolaztSzunetEredmenyStat" runat="server" Field="FIskolaztSzunetEredmenyStat" />
    <BelneDex:TextBoxDB ID="TextBoxDBFIdeiglHatFenntKezdete" runat="server" Field="FIdeiglHatFenntKezdete" />
    <BelneDex:TextBoxDB ID="TextBoxDBFIdeiglHatFenntVege" runat="server" Field="FIdeiglHatFenntVege" />
    <BelneDex:TextBoxDB ID="TextBoxDBFIdeiglHatFenntOka" runat="server" Field="FIdeiglHatFenntOka" />
    <uc:Popup ID="PopupGyamHiv" runat="server" />
    <uc:Popup ID="PopupBirosag" runat="server" />
    <asp:Panel ID="PanelKovFelulv" runat="server" />
    <div id="NagySemmmmmmmmmmmmmmmmmmmmmi" runat="server"></div>
    <uc:InputDate ID="InputDateKovFelulVizs_" runat="server" Field="KovFelulVizs" />
</asp:Panel>
