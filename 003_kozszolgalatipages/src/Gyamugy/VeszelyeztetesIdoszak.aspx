<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.VeszelyeztetesIdoszak" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzeVeszUgyfel" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:BrowseButton ID="BrowseButtonUgyfel" runat="server" />
                        <asp:Literal ID="Literal1" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorVeszOka" runat="server" ControlToValidate="??" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderVeszOka" runat="server" TargetControlID="RequiredFieldValidatorVeszOka" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVeszKezdete" runat="server" Field="VeszKezdete" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                        <asp:Literal ID="Literal2" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVeszVege" runat="server" Field="VeszVege" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
                        <asp:Label ID="Label1" runat="server" />
                        <asp:SqlDataSource ID="SqlDataSource_VeszOka" runat="server" ConnectionString="<%$ ConnS: %>" />
                        <asp:CheckBoxList ID="CheckBoxListVeszOka" runat="server" />
                        <asp:Label ID="Label2" runat="server" />
                        <div id="jelzes" runat="server"></div>
                        <asp:RadioButtonList ID="RBJelzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBJelzes" runat="server" Field="Jelzes" />
                        <uc:Popup ID="PopupUgyfel" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
