<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.IgazolatlanOrakJelzesei" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivIgazolatlanJelzesek Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <asp:Label ID="LabelDatum" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" Field="Datum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderDatum" runat="server" TargetControlID="TextBoxDBDatum" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator6" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:RequiredFieldValidator ID="ValDatum" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="ValDatum" />
                        <asp:Label ID="LabelJelzes" runat="server" />
                        <asp:DropDownList ID="DropDownListJelzes" runat="server" />
                        <asp:RequiredFieldValidator ID="ValJelzes" runat="server" ControlToValidate="DropDownListJelzes" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="ValJelzes" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsIskID" runat="server" Field="IskID" />
                        <uc:BrowseControl ID="BrowseControlIskIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxIskCime" runat="server" />
                        <asp:DropDownList ID="DropDownListTanuloStatusz" runat="server" />
                        <uc:BrowseControl ID="BrowseControlTanuloStatuszBrowse" runat="server" />
                        <asp:DropDownList ID="DropDownListIntezkIgenyel" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
