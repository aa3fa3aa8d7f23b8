<%@ Page Language="C#" MasterPageFile="~/pages/Common/UgyfelAll.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.CSGYJ.Munka.SzemelyCSGYJ" %>
<asp:Content ID="ContentUgyfel" ContentPlaceHolderID="ContentPlaceHolderUgyfel" runat="server">
    <asp:Panel ID="pnlSzemelyiAdatok" runat="server">
        <uc:InputPairsButton ID="InputPairsButtonAnya" runat="server" Field="Anya" Label="Anya" />
        <uc:Popup ID="PopupAnya" runat="server" />
        <uc:InputPairsButton ID="InputPairsButtonApa" runat="server" Field="Apa" Label="Apa" />
        <uc:Popup ID="PopupApa" runat="server" />
        <uc:InputDropDown ID="InputDropDownCselekvokepesID" runat="server" Field="CselekvokepesID" Label="Cselekvokepes" />
        <uc:InputDropDown ID="InputDropDownGyamTipus" runat="server" Field="GyamTipus" Label="Gyam Típus" />
        <uc:InputPairsButton ID="InputPairsButtonGyam" runat="server" Field="Gyam" Label="Gyam" />
        <uc:Popup ID="PopupGyam" runat="server" />
        <uc:InputDropDown ID="InputDropDownKepviseloGyamRokonsagiFok3" runat="server" Field="KepviseloGyamRokonsagiFok3" Label="Képviselő Gyam Rokonsagi Fok 3" />
        <uc:InputPairsButton ID="InputPairsButtonGyamVagyonkezeloID" runat="server" Field="GyamVagyonkezeloID" Label="Gyam Vagyonkezelo" />
        <uc:Popup ID="PopupGyamVagyonkezelo" runat="server" />
        <uc:InputDropDown ID="InputDropDownGondnokTipus" runat="server" Field="GondnokTipus" Label="Gondnok Típus" />
        <uc:InputPairsButton ID="InputPairsButtonGondnokID" runat="server" Field="GondnokID" Label="Gondnok" />
        <uc:InputPairsButton ID="InputPairsButtonGondnokVagyonkezelo" runat="server" Field="GondnokVagyonkezelo" Label="Gondnok Vagyonkezelo" />
        <uc:Popup ID="PopupGondnokVagyonkezelo" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlMunkahelyiAdatok" runat="server">
        <asp:SqlDataSource ID="dsMasterPluszField" runat="server" ConnectionString="<%$ ConnS: %>" />
    </asp:Panel>
    <asp:Panel ID="PanelHHH" runat="server">
        <BelneDex:DropDownListDB ID="DropDownListDBHH_v_HHH" runat="server" Field="HH_v_HHH" />
        <uc:InputDate ID="InputDateHHHKezdete" runat="server" Field="HHHKezdete" Label="HHH Kezdete" />
        <uc:InputDate ID="InputDateHHHVege" runat="server" Field="HHHVege" Label="HHH Vége" />
        <uc:ImageLinkButton ID="ILBVegeCalc" runat="server" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka1" runat="server" Field="HHHOka1" />
        <asp:Label ID="labelHHHOka2" runat="server" Text="HHH oka 2" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka2" runat="server" Field="HHHOka2" />
        <asp:Label ID="labelHHHOka3" runat="server" Text="HHH oka 3" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka3" runat="server" Field="HHHOka3" />
        <BelneDex:DropDownListDB ID="DropDownListDBIskola" runat="server" Field="Iskola" />
        <uc:BrowseButton ID="BrowseButtonIntezmeny" runat="server" />
        <uc:Popup ID="PopupIntezmeny" runat="server" />
        <uc:InputDate ID="InputDateKelte" runat="server" Field="Kelte" Label="Kelte" />
        <uc:InputDate ID="InputDateJogeros" runat="server" Field="Jogeros" Label="Jogerős" />
        <asp:ImageButton ID="IMGbtnHHHTobbiGyerek" runat="server" CausesValidation="false" />
        <uc:TempControl ID="TempControlHHH" runat="server" />
        <asp:SqlDataSource ID="dsHHH" runat="server" ConnectionString="<%$ ConnS: %>" />
        <asp:GridView ID="GridViewCsalad" runat="server" />
    </asp:Panel>
</asp:Content>
