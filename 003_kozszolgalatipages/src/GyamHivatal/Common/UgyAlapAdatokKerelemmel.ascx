<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.UgyAlapAdatokKerelemmel" %>
<asp:Panel ID="APanel" runat="server">
    <uc:MessageControl ID="MessageControlKerelem" runat="server" />
    <uc:InputDate ID="InputDateDatum" runat="server" Field="NyilvDatum" Table="GyHivOtthonTerTam" />
    <uc:InputDate ID="InputDateKIktatasDatum" runat="server" Field="IktatasDatum" Table="GyHivKerelemMain" />
    <uc:InputTextSimple ID="InputTextSimpleIktatoSzam" runat="server" Field="IktatoSzam" Table="GyHivKerelemMain" />
    <uc:InputText ID="InputTextUgyiratszam" runat="server" Field="Ugyiratszam" Table="GyHivOtthonTerTam" />
    <asp:Label ID="LabelUgyint" runat="server" />
    <asp:RequiredFieldValidator ID="Val" runat="server" ControlToValidate="DropDownListValue" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VEVal" runat="server" TargetControlID="Val" />
    <BelneDex:DropDownListDB ID="DropDownListValue" runat="server" Field="UgyintezoID" />
    <asp:SqlDataSource ID="dsDolgozo" runat="server" ConnectionString="<%$ ConnS: %>" />
    <asp:Panel ID="DivEllatas" runat="server" />
    <asp:Label ID="LabelEljarasAllapot" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListEljarasAllapot" runat="server" Field="EljarasAllapot" Table="GyHivOtthonTerTam" AutoPostBack="true" />
    <uc:InputDate ID="InputDateLezarasDatum" runat="server" Field="LezarasDatum" Table="GyHivOtthonTerTam" />
    <asp:Label ID="LBEljInd" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListMeginditva" runat="server" Field="Meginditva" Table="GyHivOtthonTerTam" AutoPostBack="true" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" />
    <asp:Literal ID="LiteralNewRow" runat="server" />
    <asp:Panel ID="PanelElutKerelem" runat="server" />
    <uc:InputTextSimple ID="InputTextElutIktatoSzam" runat="server" Field="ElutIktatoSzam" Table="GyHivKerelemMain" />
    <uc:InputDate ID="InputDateElutasitasDatum" runat="server" Field="ElutasitasDatum" Table="GyHivKerelemMain" />
    <uc:InputDate ID="InputDateElutJogero" runat="server" />
    <asp:Literal ID="LiteralEndRow" runat="server" />
    <asp:Button ID="masolk" runat="server" />
</asp:Panel>
