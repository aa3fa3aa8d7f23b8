<%@ Page Language="C#" MasterPageFile="~/pages/Common/UgyfelAll.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.CSGYJ.Munka.SzemelyCSGYJ" %>
<asp:Content ID="ContentUgyfel" ContentPlaceHolderID="ContentPlaceHolderUgyfel" runat="server">
    <asp:Panel ID="pnlSzemelyiAdatok" runat="server">
        <uc:InputPairsButton ID="InputPairsButtonAnya" runat="server" Field="KepviseloID" Label="Anya" />
        <uc:Popup ID="PopupAnya" runat="server" />
        <uc:InputPairsButton ID="InputPairsButtonApa" runat="server" Field="Kepviselo2" Label="Apa" />
        <uc:Popup ID="PopupApa" runat="server" />
        <uc:InputDropDown ID="InputDropDownCselekvokepesID" runat="server" Field="CselekvokepesID" Label="Cselekvőképesség" />
        <uc:InputDropDown ID="InputDropDownGyamTipus" runat="server" Field="GyamTipus" Label="Gyám típusa" />
        <uc:InputPairsButton ID="InputPairsButtonGyam" runat="server" Field="Kepviselo3" Label="Gyám" />
        <uc:Popup ID="PopupGyam" runat="server" />
        <uc:InputDropDown ID="InputDropDownKepviseloGyamRokonsagiFok3" runat="server" Field="KepviseloGyamRokonsagiFok3" Label="Gyám rokonsági foka" />
        <uc:InputPairsButton ID="InputPairsButtonGyamVagyonkezeloID" runat="server" Field="GyamVagyonkezeloID" Label="Gyám vagyonkezelő" />
        <uc:Popup ID="PopupGyamVagyonkezelo" runat="server" />
        <uc:InputDropDown ID="InputDropDownGondnokTipus" runat="server" Field="GondnokTipus" Label="Gondnok típusa" />
        <uc:InputPairsButton ID="InputPairsButtonGondnokID" runat="server" Field="GondnokID" Label="Gondnok" />
        <uc:InputPairsButton ID="InputPairsButtonGondnokVagyonkezelo" runat="server" Field="GondnokVagyonkezeloID" Label="Gondnok vagyonkezelő" />
        <uc:Popup ID="PopupGondnok" runat="server" />
        <uc:Popup ID="PopupGondnokVagyonkezelo" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlMunkahelyiAdatok" runat="server">
        <asp:SqlDataSource ID="dsMasterPluszField" runat="server" ConnectionString="<%$ ConnS: %>" />
    </asp:Panel>
    <asp:Panel ID="PanelHHH" runat="server">
        <asp:Label ID="LabelHH_v_HHH" runat="server" Text="Helyzet" />
        <BelneDex:DropDownListDB ID="DropDownListDBHH_v_HHH" runat="server" Field="HH_v_HHH" AutoPostBack="true">
            <asp:ListItem Value="0" Text="Hátrányos helyzetű" />
            <asp:ListItem Value="1" Text="Halmozottan hátrányos helyzetű" />
        </BelneDex:DropDownListDB>
        <uc:InputDate ID="InputDateHHHKezdete" runat="server" Field="ErvenyessegKezdete" Label="Érvényesség kezdete" />
        <uc:InputDate ID="InputDateHHHVege" runat="server" Field="ErvenyessegVege" Label="Érvényesség vége" />
        <uc:ImageLinkButton ID="ILBVegeCalc" runat="server" ImageUrl="~/images_elemek/KSZH_CALC_36_36.png" ToolTip="Vége: egy év" />
        <asp:Label ID="labelHHHOka1" runat="server" Text="HHH oka 1" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka1" runat="server" Field="HHHOKID1" />
        <asp:Label ID="labelHHHOka2" runat="server" Text="HHH oka 2" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka2" runat="server" Field="HHHOKID2" />
        <asp:Label ID="labelHHHOka3" runat="server" Text="HHH oka 3" />
        <BelneDex:DropDownListDB ID="DropDownListDBHHHOka3" runat="server" Field="HHHOKID3" />
        <asp:Label ID="LabelIskola" runat="server" Text="Iskola" />
        <BelneDex:DropDownListDB ID="DropDownListDBIskola" runat="server" Field="JogiszemelyID" />
        <uc:BrowseButton ID="BrowseButtonIntezmeny" runat="server" />
        <uc:Popup ID="PopupIntezmeny" runat="server" />
        <uc:InputDate ID="InputDateKelte" runat="server" Field="Kelte" Label="Kelte" />
        <uc:InputDate ID="InputDateJogeros" runat="server" Field="Jogeros" Label="Jogerős" />
        <asp:ImageButton ID="IMGbtnHHHTobbiGyerek" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" ToolTip="Többi testvér" OnClick="IMGbtnHHHTobbiGyerek_Click" CausesValidation="false" />
        <uc:TempControl ID="TempControlHHH" runat="server" />
        <asp:SqlDataSource ID="dsHHH" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzeUgyfelHHH WHERE UgyfelID=@UgyfelID">
            <SelectParameters><asp:Parameter Name="UgyfelID" Type="Int32" /></SelectParameters>
        </asp:SqlDataSource>
        </asp:Panel>
    <asp:Panel ID="PanelCsalad" runat="server">
        <asp:GridView ID="GridViewCsalad" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="UgyfelNev" HeaderText="Név" />
                <asp:BoundField DataField="RokoniAg" HeaderText="Rokoni ág" />
                <asp:BoundField DataField="CsaladiOsszeTetel" HeaderText="Családi összetétel" />
                <asp:BoundField DataField="TagsagKezdete" HeaderText="Tagság kezdete" />
                <asp:BoundField DataField="TagsagVege" HeaderText="Tagság vége" />
                <asp:BoundField DataField="CsaladdalEgyuttEl" HeaderText="Együtt él" />
                <asp:BoundField DataField="Aktiv" HeaderText="Aktív" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
</asp:Content>
