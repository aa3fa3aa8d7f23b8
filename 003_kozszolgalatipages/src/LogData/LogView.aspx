<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.LogData.LogView" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM LOG" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="tbcLogData" runat="server">
            <ajaxToolkit:TabPanel ID="tbLogData" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <asp:Label ID="LabelUserID" runat="server" Text="User" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsTeljesNev" runat="server" Field="TeljesNev" />
                        <uc:InputTextSimple ID="InputTextSimpleEventType" runat="server" Field="EventType" Label="Event Type" />
                        <uc:BreakLine ID="Breakline2" runat="server" />
                        <uc:InputDate ID="InputDateModifyDate" runat="server" Field="ModifyDate" Label="Módosítás Date" />
                        <asp:TreeView ID="TreeViewValtozasok" runat="server" />
                        <uc:InputText ID="InputTextEvent" runat="server" Field="Event" Label="Event" />
                        <asp:Panel ID="asdf" runat="server">
                            <uc:InputTextSimple ID="InputTextSimpleEvent" runat="server" Field="Event" Label="Event" />
                            <BelneDex:TextBoxDB ID="TextBoxDBEventType" runat="server" Field="EventType" />
                            <div id="divLogField" runat="server"></div>
                            <asp:ImageButton ID="ibtnLogField" runat="server" CausesValidation="false" />
                            <asp:Label ID="LblPrint_BackButton" runat="server" />
                        </asp:Panel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
