<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.kodtarak.FelhasznalasiCel" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
        <asp:GridView ID="GridViewData" runat="server" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivFelhasznalasiCel Q" />
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <asp:CheckBox ID="CheckBoxOurs" runat="server" />
                        <asp:Label ID="LabelMEGNEVEZES" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidator_MEGNEVEZES" runat="server" ControlToValidate="TextBoxMEGNEVEZES" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderMEGNEVEZES" runat="server" TargetControlID="RequiredFieldValidator_MEGNEVEZES" />
                        <asp:TextBox ID="TextBoxMEGNEVEZES" runat="server" />
                        <asp:Label ID="LabelPtellID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsPtellID" runat="server" Field="PtellID" />
                        <uc:BrowseButton ID="BrowseButtonFelhcel" runat="server" />
                        <asp:Label ID="LabelRogzito" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzito" runat="server" Field="Rogzito" />
                        <asp:Label ID="LabelRogzitesDatuma" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" />
                        <BelneDex:TextBoxDB ID="TextBoxDBMainId" runat="server" Field="MainId" />
                        <uc:Popup ID="PopupPtellKodtar" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
