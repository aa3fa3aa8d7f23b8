<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.JovSavok" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:MasterControl ID="MyMasterControl" runat="server" />
    <asp:Panel ID="PanelSelect" runat="server" />
    <asp:DropDownList ID="DDLEllformaSelect" runat="server" />
    <asp:Label ID="LabelInfo" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
    <asp:GridView ID="GridViewData" runat="server" />
    <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM TTEgyfoJovSavok WHERE EllFormaID = @EllFormaID ORDER BY JovSavMin"><SelectParameters><asp:Parameter Name="EllFormaID" /></SelectParameters></asp:SqlDataSource>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                <uc:InputText ID="InputTextJovSavMin" runat="server" />
                <uc:InputText ID="InputTextJovSavSzazalekMin" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJovSavMinPlus1" runat="server" />
                <uc:ImageLinkButton ID="ILBCalcMin" runat="server" />
                <uc:InputText ID="InputTextJovSavMax" runat="server" />
                <uc:InputText ID="InputTextJovSavSzazalekMax" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxJovSavMaxMinus1" runat="server" />
                <uc:ImageLinkButton ID="ILBCalcMax" runat="server" />
                <uc:BreakLine ID="BreakLine1" runat="server" />
                <uc:InputText ID="InputTextOsszeg" runat="server" />
                <uc:InputText ID="InputTextOsszegSzazalek" runat="server" />
                <uc:ImageLinkButton ID="ILBCalcOsszeg" runat="server" />
                <uc:BreakLine ID="BreakLine2" runat="server" />
                <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" />
                <uc:InputDropDown ID="InputDropDownPlusFeltetel" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEllformaID" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
