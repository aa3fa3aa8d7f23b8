<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.UserControls.UtalasiAdatokJaras" %>
<asp:Panel ID="PanelAdatbazisok" runat="server">
    <uc:ChangeDatabase ID="ChangeDatabaseJaras" runat="server" />
</asp:Panel>
<asp:Panel ID="PanelFizetesiFeltetelek" runat="server">
    <uc:DatumValasztoControl ID="EsedekesDatumValaszto" runat="server" />
    <uc:MessageControl ID="MessageControlDatumValaszto" runat="server" />
    <asp:ImageButton ID="ImageButtonDatumAlkalmaz" runat="server" ToolTip="Alkalmaz" CausesValidation="false" />
    <asp:Label ID="LabelSorokSzama" runat="server" />
    <asp:Label ID="LabelOsszevonasMertek" runat="server" Text="Összevonás mértéke" />
    <asp:DropDownList ID="DropDownListMertek" runat="server" AutoPostBack="true">
        <asp:ListItem Value="0" Text="Jogcímenként és havonta" />
        <asp:ListItem Value="1" Text="Havonta" />
        <asp:ListItem Value="2" Text="Egy összegben" />
    </asp:DropDownList>
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxOsszevonUgyirat" runat="server" Text="Ügyiratszámok összevonása" />
</asp:Panel>
<asp:Label ID="LabelUtalasTipusok" runat="server" Text="Utalástípusok" />
<asp:Panel ID="PanelUtalasTipusok" runat="server" />
<uc:MessageControl ID="MessageControlUtTip" runat="server" />
<asp:ImageButton ID="ImageButtonUtTipAll" runat="server" CausesValidation="false" />
<asp:ImageButton ID="ImageButtonUtTipNone" runat="server" CausesValidation="false" />
<asp:Label ID="LabelTamogatasok" runat="server" Text="Támogatások" />
<asp:CheckBoxList ID="CheckBoxListTamogatasok" runat="server" RepeatColumns="2" />
<uc:MessageControl ID="MessageControlTamogatasok" runat="server" />
<asp:ImageButton ID="ImageButtonTamAll" runat="server" CausesValidation="false" />
<asp:ImageButton ID="ImageButtonTamNone" runat="server" CausesValidation="false" />
<asp:ImageButton ID="ImageButtonJogcimfeltolt" runat="server" ToolTip="Jogcímek frissítése" CausesValidation="false" />
<asp:Label ID="LabelJogcimek" runat="server" Text="Jogcímek" />
<asp:Panel ID="PanelJogcimek" runat="server" />
<uc:MessageControl ID="MessageControlJogcimek" runat="server" />
<asp:ImageButton ID="ImageButtonJogcimAll" runat="server" CausesValidation="false" />
<asp:ImageButton ID="ImageButtonJogcimNone" runat="server" CausesValidation="false" />
<asp:Label ID="LabelBontasok" runat="server" Text="Bontások" />
<asp:Panel ID="PanelBontasok" runat="server" />
<uc:MessageControl ID="MessageControlBontasok" runat="server" />
<asp:ImageButton ID="ImageButtonBontasAll" runat="server" CausesValidation="false" />
<asp:ImageButton ID="ImageButtonBontasNone" runat="server" CausesValidation="false" />
