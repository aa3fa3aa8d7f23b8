<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.EllatottakNyilv" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelTamogatasok" runat="server">
        <%-- the page puts the permitted forms before the ORDER BY; aktiv is the value of DropDownListEllatasTip (empty: all) --%>
        <asp:SqlDataSource ID="dsEllforma" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EllFormaID, EllFormaTeljesNev FROM EllForma WHERE ModulID = @modulid AND (DBTipus = 2 OR DBTipus = @DBTipus) AND (@aktiv IS NULL OR Aktiv = @aktiv) ORDER BY ellformateljesnev">
            <SelectParameters>
                <asp:Parameter Name="modulid" />
                <asp:Parameter Name="DBTipus" />
                <asp:Parameter Name="aktiv" />
            </SelectParameters>
        </asp:SqlDataSource>
        <asp:DropDownList ID="DropDownListEllatasTip" runat="server">
            <asp:ListItem Value="" Text="Mind" />
            <asp:ListItem Value="1" Text="Aktív" />
            <asp:ListItem Value="0" Text="Inaktív" />
        </asp:DropDownList>
        <uc:BreakLine ID="Breakline6" runat="server" />
        <table id="TableEllatasok" runat="server">
            <tr>
                <td>
                    <asp:Label ID="LabelEllatasok" runat="server" />
                    <asp:CheckBoxList ID="CheckBoxListEllatasok" runat="server" DataSourceID="dsEllforma" DataTextField="EllFormaTeljesNev" DataValueField="EllFormaID" />
                    <asp:ImageButton ID="ImageButtonCheck_TamAll" runat="server" OnClick="CheckTamALLClick" />
                    <asp:ImageButton ID="ImageButtonCheck_TamNone" runat="server" OnClick="CheckTamNone_Click" />
                </td>
            </tr>
        </table>
        <uc:DatumValasztoControl ID="EllatasDatumValaszto" runat="server" />
        <asp:Panel ID="PanelExcel" runat="server">
            <asp:Label ID="LabelAllTip" runat="server" />
            <%-- 0: xls, 1: csv, 2: xls from the template, 3: xlsx (ExcelExportClick) --%>
            <asp:DropDownList ID="DropDownListAllTip" runat="server">
                <asp:ListItem Value="0" Text="xls" />
                <asp:ListItem Value="1" Text="csv" />
                <asp:ListItem Value="2" Text="xls (sablon)" />
                <asp:ListItem Value="3" Text="xlsx" />
            </asp:DropDownList>
            <asp:HyperLink ID="hyl" runat="server" />
        </asp:Panel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:ImageButton ID="ImageButtonExporPost" runat="server" />
                <asp:ImageButton ID="ImageButtonExpor" runat="server" />
                <asp:Label ID="LblExcelExportButton_Ap" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdateProgress ID="UpdateProgress1" runat="server" AssociatedUpdatePanelID="UpdatePanel1"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
    </asp:Panel>
</asp:Content>
