<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.report.GyamHivListazas" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:CheckBoxList ID="ListazandoCheck" runat="server" />
    <asp:CheckBox ID="ChkBoxMind" runat="server" AutoPostBack="true" />
    <uc:BreakLine ID="BreakLine4" runat="server" />
    <uc:DatumValasztoControl ID="DatumBeerk" runat="server" />
    <uc:DatumValasztoControl ID="DatumKelte" runat="server" />
    <uc:BreakLine ID="BreakLine2" runat="server" />
    <uc:DatumValasztoControl ID="DatumJogeros" runat="server" />
    <uc:DatumValasztoControl ID="DatumKovFelulv" runat="server" />
    <uc:BreakLine ID="BreakLine3" runat="server" />
    <uc:DatumValasztoControl ID="DatumMegszKelte" runat="server" />
    <uc:DatumValasztoControl ID="DatumMegszJogeros" runat="server" />
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <uc:DatumValasztoControl ID="DatumSzulido" runat="server" />
    <uc:BreakLine ID="BreakLine5" runat="server" />
    <uc:InputDate ID="DatumIntezkedesAlatt" runat="server" />
    <asp:DropDownList ID="DLRendezes" runat="server" />
    <uc:ImageLinkButton ID="ILPrint" runat="server" />
</asp:Content>
