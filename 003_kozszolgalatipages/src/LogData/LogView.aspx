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
                        <asp:Label ID="LabelUserID" runat="server" Text="Felhasználó" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsTeljesNev" runat="server" Field="UserID" />
                        <uc:InputTextSimple ID="InputTextSimpleEventType" runat="server" Label="Esemény" />
                        <uc:BreakLine ID="Breakline2" runat="server" />
                        <uc:InputDate ID="InputDateModifyDate" runat="server" Field="ModifyDate" Label="Időpont" />
                        <asp:TreeView ID="TreeViewValtozasok" runat="server" />
                        <uc:InputText ID="InputTextEvent" runat="server" Field="Event" Label="Változás" MultiLine="true" />
                        <asp:Panel ID="asdf" runat="server">
                            <uc:InputTextSimple ID="InputTextSimpleEvent" runat="server" Label="Változás" />
                            <BelneDex:TextBoxDB ID="TextBoxDBEventType" runat="server" Field="EventType" />
                            <div id="divLogField" runat="server">
                            <asp:ImageButton ID="ibtnLogField" runat="server" ImageUrl="~/images_elemek/KSZH_EDIT_36_36.png" ToolTip="Naplózott mezők" OnClick="ibtnLogField_Click" CausesValidation="false" />
                            <asp:Label ID="LblPrint_BackButton" runat="server" Text="Naplózott mezők" />
                            </div>
                        </asp:Panel>
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
