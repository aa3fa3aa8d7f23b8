<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.VeszUgyfelMain" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivVeszUgyfelMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <asp:Literal ID="Literal1" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <asp:RequiredFieldValidator ID="RFVUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RFVUgyfelID" />
                        <uc:BrowseControl ID="BrowseControlUgyfelIDBrowse" runat="server" />
                        <asp:Label ID="lblKezdete" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorVeszOka" runat="server" ControlToValidate="CheckBoxListVeszOka" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderVeszOka" runat="server" TargetControlID="RequiredFieldValidatorVeszOka" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVeszKezdete" runat="server" Field="VeszKezdete" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TextBoxDBVeszKezdete" Format="yyyy.MM.dd" />
                        <asp:Literal ID="Literal3" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVeszVege" runat="server" Field="VeszVege" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="TextBoxDBVeszVege" Format="yyyy.MM.dd" />
                        <asp:Label ID="Label1" runat="server" />
                        <asp:SqlDataSource ID="SqlDataSource_VeszOka" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:CheckBoxList ID="CheckBoxListVeszOka" runat="server" />
                        <asp:Label ID="Label2" runat="server" />
                        <div id="jelzes" runat="server"></div>
                        <asp:RadioButtonList ID="RBJelzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJelzes" runat="server" Field="Jelzes" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
