<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.FelulvizsgFrame" %>
<asp:Panel ID="PanelFelulvizsgalat" runat="server">
    <uc:InputDate ID="InputDateDatum" runat="server" Label="Felülvizsgálat dátuma:" Field="Datum" Table="EllFelulvizsgalat" />
    <uc:InputText ID="InputTextUgyiratszam" runat="server" Label="Ügyiratszám:" Field="Ugyiratszam" Table="EllFelulvizsgalat" />
    <uc:InputDropDown ID="InputDropDownUgyletTipus" runat="server" Label="Indította:" Field="UGYLETTIPUS" Table="EllFelulvizsgalat" />
    <uc:InputDate ID="InputDateKikuldDatuma" runat="server" Label="Kiküldve:" Field="KikuldDatuma" Table="EllFelulvizsgalat" />
    <uc:InputDate ID="InputDateAtvetelDatuma" runat="server" Label="Átvéve:" Field="AtvetelDatuma" Table="EllFelulvizsgalat" />
    <uc:InputDate ID="InputDateHatKelte" runat="server" Label="Határozat kelte:" Field="HatKelte" Table="EllFelulvizsgalat" />
    <uc:InputDate ID="InputDateHatJogero" runat="server" Label="Jogerő:" Field="HatJogero" Table="EllFelulvizsgalat" />
    <uc:InputDropDown ID="InputDropDownDontesTipusa" runat="server" Label="Döntés:" Field="DONTES_TIPUSA" Table="EllFelulvizsgalat" />
    <uc:InputDate ID="InputDateTovabbDatum" runat="server" Label="Továbbfolyósítás:" Field="TovabbDatum" Table="EllFelulvizsgalat" />
    <uc:InputDate ID="InputDateMegszDatum" runat="server" Label="Megszüntetés:" Field="MegszDatum" Table="EllFelulvizsgalat" />
    <uc:InputDropDown ID="InputDropDownMegszOkaID" runat="server" Label="Megszüntetés oka:" Field="MegszOkaID" Table="EllFelulvizsgalat" />
    <uc:EgyFoJovExtendedControl ID="EgyFoJovExtendedControlFelulvizsgalat" runat="server" Field="EgyFoJov" />
    <uc:InputDropDown ID="InputDropDownPenznemID" runat="server" Label="Pénznem:" Field="PenznemID" Table="EllFelulvizsgalat" />
    <uc:InputDropDown ID="InputDropDownVegezteDolgozoID" runat="server" Label="Végezte:" Field="VegezteDolgozoID" Table="EllFelulvizsgalat" />
    <uc:InputDropDown ID="InputDropDownEllenorDolgozoID" runat="server" Label="Ellenőrizte:" Field="EllenorDolgozoID" Table="EllFelulvizsgalat" />
    <asp:Panel ID="PanelModszertan" runat="server" Visible="false">
        <asp:Label ID="LabelModszertan" runat="server" Text="A felülvizsgálathoz módszertani vélemény kell." />
    </asp:Panel>
    <BelneDex:TextBoxDB ID="TextBoxDBFVizsgID" runat="server" Field="FVizsgID" Table="EllFelulvizsgalat" Visible="false" />
    <BelneDex:TextBoxDB ID="TextBoxDBFV_FelvetelID" runat="server" Field="FelvetelID" Table="EllFelulvizsgalat" Visible="false" />
</asp:Panel>
<asp:Panel ID="PanelKovFelulvizsgalat" runat="server">
    <asp:Label ID="LabelFelulvizsIdoszak" runat="server" />
    <uc:InputDate ID="InputDateKovFelulVizsg" runat="server" Label="Következő felülvizsgálat:" />
    <uc:InputDate ID="InputDateKovetkezoEllenorzes" runat="server" Label="Következő ellenőrzés:" />
</asp:Panel>
