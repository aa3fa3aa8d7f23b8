<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.GyamhivataliLista" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelAdatok" runat="server">
        <%-- the kinds of decision of the list (uh.HHHGyamOkID), as the CSGYJ client page reads them --%>
        <asp:SqlDataSource ID="dsOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT HHHOKID, Rovidites AS Nev FROM SzeHalomozottanHatranyoshelyzetOk" />
        <asp:Panel ID="PanelGyamhivatal" runat="server">
            <asp:Label ID="LabelGyamhivatalAdatok" runat="server" />
            <asp:Label ID="LabelListaTipus" runat="server" />
            <asp:DropDownList ID="ListaTipusID" runat="server" DataSourceID="dsOka" DataTextField="Nev" DataValueField="HHHOKID" />
            <asp:Label ID="LabelAllapot" runat="server" />
            <asp:DropDownList ID="DropDownAllapotAzonosito" runat="server">
                <asp:ListItem Value="" Text="Mind" />
                <asp:ListItem Value="E" Text="Érvényes" />
            </asp:DropDownList>
            <uc:InputText ID="InputTextHatarozatSzama" runat="server" />
            <uc:DatumValasztoControl ID="HatarozatKelteDatumValaszto" runat="server" />
            <uc:DatumValasztoControl ID="VeglegesDatumValaszto" runat="server" />
            <uc:DatumValasztoControl ID="MegallapotasDatumValaszto" runat="server" />
        </asp:Panel>
        <asp:Panel ID="PanelUgyfelAdatok" runat="server">
            <asp:Label ID="UgyfelAdatokLabel" runat="server" />
            <asp:Label ID="LabelUgyfelNev" runat="server" />
            <BelneDex:TextBoxInPairs ID="UgyfelAdatTextBoxInPairs" runat="server" />
            <uc:BrowseButton ID="UgyfelAdatBrowseButton" runat="server" />
            <uc:DatumValasztoControl ID="SzulIdoDatumValaszto" runat="server" />
            <uc:InputText ID="InputTextTajszam" runat="server" />
            <asp:Label ID="EletkorLabel" runat="server" />
            <uc:InputText ID="EletkorMinInputText" runat="server" />
            <uc:InputText ID="EletkorMaxInputText" runat="server" />
            <asp:Label ID="Label1" runat="server" />
            <BelneDex:TextBoxInPairs ID="UgyfelCimTextBoxInPairs" runat="server" />
            <uc:BrowseButton ID="UgyfelCimBrowseButton" runat="server" />
        </asp:Panel>
        <uc:Popup ID="PopupKerelmezo" runat="server" />
        <uc:Popup ID="PopupUtca" runat="server" />
        <asp:Panel ID="PanelListaExport" runat="server">
            <asp:ImageButton ID="ImageButtonTablazat" runat="server" OnClick="Tablazat_Click" />
            <asp:Label ID="LabelTablazat" runat="server" />
            <asp:HyperLink ID="HyperLinkGyamhivataliLista" runat="server" Visible="false" />
        </asp:Panel>
    </asp:Panel>
</asp:Content>
