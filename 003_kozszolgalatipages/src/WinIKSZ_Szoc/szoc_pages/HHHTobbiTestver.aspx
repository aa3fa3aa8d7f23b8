<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.HHHTobbiTestver" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelHHH" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT U.UgyfelID, U.UgyfelNev FROM SzeUgyfel U WHERE U.KepviseloID = @KepviseloID AND U.UgyfelID <> @UgyfelID AND U.Aktiv = 1 ORDER BY U.UgyfelNev"><SelectParameters><asp:Parameter Name="KepviseloID" /><asp:Parameter Name="UgyfelID" /></SelectParameters></asp:SqlDataSource>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:CheckBoxList ID="CheckBoxListTobbiTestver" runat="server" />
                <asp:ImageButton ID="IMGbtnMentes" runat="server" OnClick="IMGbtnMentes_Click" />
                <asp:ImageButton ID="IMGBTNVissza" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
