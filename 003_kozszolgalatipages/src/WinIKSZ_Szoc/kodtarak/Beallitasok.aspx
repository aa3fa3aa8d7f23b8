<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Beallitasok" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="lblSzovegSzerkesztoTipus" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBSzovegSzerkesztoTipus" runat="server" />
    <asp:Label ID="LabelCityName" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBCityName" runat="server" DataSourceID="dsCityName" DataTextField="TelepulesNev" DataValueField="TelepulesID" AppendDataBoundItems="true">
        <asp:ListItem Value="" Text="" />
    </BelneDex:DropDownListDB>
    <asp:SqlDataSource ID="dsCityName" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT TelepulesID, TelepulesNev FROM CimTelepules ORDER BY TelepulesNev" />
    <asp:Label ID="LabelChangePassScale" runat="server" />
    <%-- months between password changes, as the rental housing settings page offers them; empty: no interval --%>
    <BelneDex:DropDownListDB ID="DropDownListDBChangePassScale" runat="server">
        <asp:ListItem Value="" Text="" />
        <asp:ListItem Value="3" Text="3" />
        <asp:ListItem Value="6" Text="6" />
        <asp:ListItem Value="12" Text="12" />
    </BelneDex:DropDownListDB>
    <div id="DivFoka" runat="server">
        <asp:Label ID="Label2" runat="server" />
        <asp:TextBox ID="FokaNev" runat="server" />
    </div>
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:TextBox ID="TextBoxPEKAzon" runat="server" />
    <asp:Label ID="Label5" runat="server" />
    <asp:TextBox ID="TextBoxAllomanyKitPEK" runat="server" />
    <asp:Label ID="Label7" runat="server" />
    <asp:Label ID="Label6" runat="server" />
    <asp:TextBox ID="TextBoxOIS" runat="server" />
    <asp:Label ID="LabelCaptionOep" runat="server" />
    <asp:Panel ID="OEPAdatok" runat="server">
        <asp:Label ID="LabelCompanyName" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBCompanyName" runat="server" />
        <asp:Label ID="LabelTelepHelyAzon" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBTelepHelyAzon" runat="server" />
        <asp:Label ID="LabelTaxCode" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBTaxCode" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTBkif" runat="server" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxTakisz" runat="server" />
        <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" />
        <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" />
        <asp:Label ID="LabelHazSz" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBHazSz" runat="server" />
        <asp:Label ID="LabelEpulet" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBEpulet" runat="server" />
        <asp:Label ID="LabelLepcsoHaz" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBLepcsoHaz" runat="server" />
        <asp:Label ID="LabelEmelet" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBEmelet" runat="server" />
        <asp:Label ID="LabelAjto" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBAjto" runat="server" />
        <asp:Label ID="LabelTelefon" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBTelefon" runat="server" />
        <asp:Label ID="LabelFax" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBFax" runat="server" />
        <asp:Label ID="LabelEmail" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBEmail" runat="server" />
        <asp:Label ID="LabelMegye" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBMegye" runat="server" />
        <asp:Label ID="LabelCegIndul" runat="server" />
        <asp:CompareValidator ID="CompareValidatorCegIndul" runat="server" ControlToValidate="TextBoxDBCegIndul" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderCegIndul" runat="server" TargetControlID="CompareValidatorCegIndul" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtenderCegIndul" runat="server" TargetControlID="TextBoxDBCegIndul" />
        <BelneDex:TextBoxDB ID="TextBoxDBCegIndul" runat="server" />
        <asp:Label ID="LabelCegVeg" runat="server" />
        <asp:CompareValidator ID="CompareValidatorCegVeg" runat="server" ControlToValidate="TextBoxDBCegVeg" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderCegVeg" runat="server" TargetControlID="CompareValidatorCegVeg" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtenderCegVeg" runat="server" TargetControlID="TextBoxDBCegVeg" />
        <BelneDex:TextBoxDB ID="TextBoxDBCegVeg" runat="server" />
        <asp:Label ID="LabelUgyvezeto" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBUgyvezeto" runat="server" />
        <asp:Label ID="LabelOEP_MEGSZUNTDATUM" runat="server" />
        <asp:CompareValidator ID="CompareValidatorOEP_MEGSZUNTDATUM" runat="server" ControlToValidate="TextBoxDBOEP_MEGSZUNTDATUM" Display="None" />
        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderOEP_MEGSZUNTDATUM" runat="server" TargetControlID="CompareValidatorOEP_MEGSZUNTDATUM" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOEP_MEGSZUNTDATUM" runat="server" TargetControlID="TextBoxDBOEP_MEGSZUNTDATUM" />
        <BelneDex:TextBoxDB ID="TextBoxDBOEP_MEGSZUNTDATUM" runat="server" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtenderOEP_MEGSZUNTDATUM" runat="server" TargetControlID="TextBoxDBOEP_MEGSZUNTDATUM" />
        <asp:Label ID="LabelOEPJarasKshKOD" runat="server" />
        <BelneDex:TextBoxDB ID="TextBoxDBOEPJarasKshKOD" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelJarasiOszt" runat="server">
        <asp:TextBox ID="TextBoxJarasOsztaly" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelPartnerAzon" runat="server">
        <asp:TextBox ID="TextBoxPartnerAzon" runat="server" />
    </asp:Panel>
    <uc:Popup ID="PopupCimHely" runat="server" />
    <uc:Popup ID="PopupUtca" runat="server" />
    <uc:ImageLinkButton ID="Post" runat="server" />
</asp:Content>
