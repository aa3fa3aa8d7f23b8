<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.MegelPartfFelulvControls" %>
<asp:Panel ID="Panel1" runat="server">
    <uc:TempControl ID="TempControlFelulvizsgalatMP" runat="server" />
    <asp:SqlDataSource ID="dsFelulvizsgalatMP" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivVedVetMPFelulv WHERE $=@FKID">
        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="PanelTempControlFelulvizsgalatMP" runat="server" />
    <div id="divFelulvMPPartfogoID" runat="server"></div>
    <asp:Label ID="Label2" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsFelulvMPPartfogoID" runat="server" Field="FelulvMPPartfogoID" />
    <uc:BrowseButton ID="BrowseButtonFelulvMPPartfogoID" runat="server" />
    <div id="divFelulvMPPartfogoAdatok" runat="server"></div>
    <uc:InputText ID="InputTextFelulvMPPartfogoCim" runat="server" Field="FelulvMPPartfogoCim" />
    <uc:InputText ID="InputTextFelulvMPPartfogoID" runat="server" Field="FelulvMPPartfogoID" />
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
    <uc:InputText ID="InputTextFelulvMPSzama_" runat="server" Field="FelulvMPSzama" />
    <uc:InputDate ID="InputDateFelulvMPKelte_" runat="server" Field="FelulvMPKelte" />
    <uc:InputDate ID="InputDateFelulvMPJogero_" runat="server" Field="FelulvMPJogero" />
    <div id="DivFelulvBirDontesTart" runat="server"></div>
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <uc:InputText ID="InputTextFelulvMPBirDontesTart_" runat="server" Field="FelulvMPBirDontesTart" />
    <uc:BreakLine ID="BreakLine4" runat="server" />
    <uc:InputText ID="InputTextFelulvMPSzama" runat="server" Field="FelulvMPSzama" />
    <uc:InputDate ID="InputDateFelulvMPKelte" runat="server" Field="FelulvMPKelte" />
    <uc:InputDate ID="InputDateFelulvMPJogero" runat="server" Field="FelulvMPJogero" />
    <uc:InputText ID="InputTextFVMPUgyfelNev" runat="server" Field="FVMPUgyfelNev" />
    <uc:InputText ID="InputTextFelulvMPBirDontesTart" runat="server" Field="FelulvMPBirDontesTart" />
    <asp:Label ID="LabelFelulvMPEredmeny" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBFelulvEredmeny" runat="server" Field="FelulvEredmeny" />
    <BelneDex:TextBoxDB ID="TextBoxDBTEredmeny2" runat="server" Field="TEredmeny2" />
    <asp:Panel ID="Div_Felulvhattipus" runat="server" />
    <asp:Label ID="LabelFelulvHatTipus" runat="server" />
    <asp:DropDownList ID="DropDownListFelulvHatTipus" runat="server" />
    <uc:InputText ID="InputTextFelulvMPEredmeny" runat="server" Field="FelulvMPEredmeny" />
    <uc:BreakLine ID="BreakLine5" runat="server" />
    <asp:Panel ID="DivFelulvIdeighatDontes" runat="server" />
    <asp:Label ID="LabelFelulvIdeighatDontes" runat="server" />
    <asp:DropDownList ID="DropDownListFelulvIdeighatDontes" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelulvHatTipus" runat="server" Field="FelulvHatTipus" />
    <uc:Popup ID="PopupGyamHiv" runat="server" />
    <uc:Popup ID="PopupBirosag" runat="server" />
    <uc:Popup ID="PopupMegPartFo" runat="server" />
    <asp:Panel ID="PanelKovFelulvMP" runat="server" />
    <div id="NagySemmmmmmmmmmmmmmmmmmmmmi" runat="server"></div>
    <uc:InputDate ID="InputDateMPKovFelulv_" runat="server" Field="MPKovFelulv" />
</asp:Panel>
