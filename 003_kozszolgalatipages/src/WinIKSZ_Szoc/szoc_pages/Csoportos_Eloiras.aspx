<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Csoportos_Eloiras" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <uc:MasterControl ID="MyMasterControl" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:EllatasJogcim ID="EllatasJogcim1" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="false">
                <Columns>
                <asp:BoundField DataField="FelvetelID" HeaderText="FelvetelID" />
                <asp:BoundField DataField="UgyfelNev" HeaderText="UgyfelNev" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="DSMaster" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server" />
                <asp:Panel ID="PanelUjAdatok" runat="server" />
                <asp:RangeValidator ID="RangeValidatorEv" runat="server" ControlToValidate="InputTextEv$TBText" Type="Integer" MinimumValue="1900" MaximumValue="2099" Display="None" />
                <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEv" runat="server" TargetControlID="RangeValidatorEv" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" />
                <uc:InputText ID="InputTextEv" runat="server" />
                <asp:Label ID="LabelHonap" runat="server" />
                <asp:DropDownList ID="DropDownListHonap" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" />
                <uc:InputText ID="InputTextOsszeg" runat="server" />
                <asp:Label ID="LabelRovidNev" runat="server" />
                <asp:DropDownList ID="DropDownListPenznemID" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxNemModosit" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
                <asp:ImageButton ID="ButtonIndit" runat="server" OnClick="ButtonIndit_Click" />
                <asp:Label ID="OsszegFeladLabel" runat="server" />
                <asp:UpdateProgress ID="UpdateProgress1" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
