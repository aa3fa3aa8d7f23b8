<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.VeszelyeztetesIdoszak" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzeVeszUgyfel" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="LabelUgyfelID" runat="server" AssociatedControlID="TextBoxInPairsUgyfelID" Text="Ügyfél" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:BrowseButton ID="BrowseButtonUgyfel" runat="server" />
                        <asp:Literal ID="Literal1" runat="server" Text="Kezdete" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVeszKezdete" runat="server" Field="VeszKezdete" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorVeszOka" runat="server" ControlToValidate="TextBoxDBVeszKezdete" Display="None" ErrorMessage="A kezdet megadása kötelező!" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderVeszOka" runat="server" TargetControlID="RequiredFieldValidatorVeszOka" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TextBoxDBVeszKezdete" Format="yyyy.MM.dd" />
                        <asp:Literal ID="Literal2" runat="server" Text="Vége" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVeszVege" runat="server" Field="VeszVege" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender2" runat="server" TargetControlID="TextBoxDBVeszVege" Format="yyyy.MM.dd" />
                        <asp:Label ID="Label1" runat="server" Text="Okai" />
                        <asp:SqlDataSource ID="SqlDataSource_VeszOka" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT VeszOkaID, VeszOka FROM SzeVeszOka WHERE ISNULL(Aktiv, 1) = 1 ORDER BY VeszOka" />
                        <asp:CheckBoxList ID="CheckBoxListVeszOka" runat="server" DataSourceID="SqlDataSource_VeszOka" DataValueField="VeszOkaID" DataTextField="VeszOka" RepeatColumns="2" />
                        <asp:Label ID="Label2" runat="server" Text="Jelzés" />
                        <div id="jelzes" runat="server">
                            <asp:RadioButtonList ID="RBJelzes" runat="server" RepeatDirection="Horizontal">
                                <asp:ListItem Value="I" Text="Igen" />
                                <asp:ListItem Value="N" Text="Nem" />
                                <asp:ListItem Value="" Text="Nincs" />
                            </asp:RadioButtonList>
                        </div>
                        <BelneDex:TextBoxDB ID="TextBoxDBJelzes" runat="server" Field="Jelzes" Style="display: none" />
                        <uc:Popup ID="PopupUgyfel" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
