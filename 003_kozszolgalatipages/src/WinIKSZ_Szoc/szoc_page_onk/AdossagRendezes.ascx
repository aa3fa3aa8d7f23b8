<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.AdossagRendezes" %>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="PanelAlapAdatok" runat="server" />
    <asp:Panel ID="PanelElozo" runat="server" />
    <uc:InputDropDownSimple ID="InputDropDownElozo" runat="server" />
    <uc:InputTextSimple ID="InputTextSimpleBeerkezes" runat="server" />
    <uc:InputTextSimple ID="InputTextSimpleJogcim" runat="server" />
    <uc:BreakLine ID="BreaklineElozo" runat="server" />
    <uc:InputText ID="InputTextAdossag" runat="server" />
    <uc:InputDate ID="InputDateKeletkezes" runat="server" />
    <uc:InputPairsButton ID="InputPairsButtonJogiSzemelyID" runat="server" />
    <uc:InputText ID="InputTextOnresz" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="PanelAlapAdatok2" runat="server" />
    <uc:InputDate ID="InputDateReszlFizKezdet" runat="server" />
    <uc:InputText ID="InputTextReszlFizHonapok" runat="server" />
    <asp:ImageButton ID="ImageButtonKorabbiAthoz" runat="server" />
    <uc:InputDate ID="InputDateReszlFizVege" runat="server" />
    <uc:InputText ID="InputTextFelvetelID" runat="server" />
