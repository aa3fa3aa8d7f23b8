<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.LogData.LogFieldEditor" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM LogField" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="tbcLogFieldData" runat="server">
            <ajaxToolkit:TabPanel ID="tbLogFieldData" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <uc:InputText ID="InputTextTableName" runat="server" Field="TableName" Label="Table név" />
                        <uc:InputText ID="InputTextFieldName" runat="server" Field="FieldName" Label="Field név" />
                        <uc:InputText ID="InputTextFieldCaption" runat="server" Field="FieldCaption" Label="Field Caption" />
                        <uc:InputText ID="InputTextToLogASPX" runat="server" Field="ToLogASPX" Label="To Log ASPX" />
                        <uc:InputText ID="InputTextMultiElotag" runat="server" Field="MultiElotag" Label="Multi Elotag" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxToLog" runat="server" Field="ToLog" Text="To Log" />
                        <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" Field="ModulID" />
                        <uc:InputText ID="InputTextRekordAzonosito" runat="server" Field="RekordAzonosito" Label="Rekord Azonosito" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
