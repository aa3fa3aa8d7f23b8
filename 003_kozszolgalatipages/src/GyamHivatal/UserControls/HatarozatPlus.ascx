<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.UserControls.HatarozatPlus" %>
<%@ Register TagPrefix="my" TagName="InputDate" Src="~/pages/UserControls/InputDate.ascx" %>
<asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllEloirasPlusInfo WHERE FelvetelID=@FelvetelID">
    <SelectParameters><asp:Parameter Name="FelvetelID" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Panel ID="HatarozatAdatok" runat="server">
    <asp:Label ID="LabelHatTipus" runat="server" Text="Határozat típusa:" />
    <BelneDex:DropDownListDB ID="DropDownListHatTipus" runat="server" Table="EllEloirasPlusInfo" Field="HatTipus" />
    <asp:Label ID="LabelHatarozatSzam" runat="server" Text="Határozat száma:" />
    <BelneDex:TextBoxDB ID="TextBoxDBHatarozatSzam" runat="server" Table="EllEloirasPlusInfo" Field="HatUgyiratszam" />
    <my:InputDate ID="InputDateHatarozatKelte" runat="server" Table="EllEloirasPlusInfo" Field="HatDatum" />
    <my:InputDate ID="InputDateHatarozatJogeros" runat="server" Table="EllEloirasPlusInfo" Field="HatJogeros" />
    <BelneDex:TextBoxDB ID="TextBoxDBEloirasDatum" runat="server" Table="EllEloirasPlusInfo" Field="EloirasDatum" style="display:none" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxElsoEgyedi" runat="server" Table="EllEloirasPlusInfo" Field="ElsoEgyedi" />
</asp:Panel>
