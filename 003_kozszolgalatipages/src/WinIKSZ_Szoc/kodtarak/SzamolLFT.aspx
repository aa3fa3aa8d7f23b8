<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.SzamolLFT" %>
<!DOCTYPE html>
<html>
<head id="fej" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBMinOsszeg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBMaxOsszeg" runat="server" />
    <div id="screen_text" runat="server"></div>
    <ajaxToolkit:TabContainer ID="TabContainerLftTamogatasok" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Label ID="LabelCsalOsszJov" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxCsalOsszJov" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBCsalOsszJov" runat="server" />
                <asp:Label ID="LabelEgyuttlakok" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDEgyuttlakok" runat="server" />
                <asp:Label ID="LabelFogyEgysJov" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFogyEgysJov" runat="server" />
                <asp:Label ID="LabelElismertKolt" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderElismertKolt" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBElismertKolt" runat="server" />
                <asp:Label ID="LabelElismertLakMeret" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderElismertLakMeret" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBElismertLakMeret" runat="server" />
                <asp:Label ID="LabelElismertHaviKolt" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBElismertHaviKolt" runat="server" />
                <asp:Label ID="LabelOregsegiNyugdMin" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBOregsegiNyugdMin" runat="server" />
                <asp:Label ID="LabelSzorzo" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBEgyFoJov" runat="server" />
                <asp:Label ID="LabelElismertKoltAlHat" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderElismertKoltAlHatSzaz" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBElismertKoltAlHatSzaz" runat="server" />
                <asp:Label ID="LabelElismertKoltAlHat2" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBElismertKoltAlHat" runat="server" />
                <asp:Label ID="LabelFelsoHatSzaz" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFelsoHatSzaz" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelsoHatSzaz" runat="server" />
                <asp:Label ID="LabelFelsoHat" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelsoHat" runat="server" />
                <asp:Label ID="Label8" runat="server" />
                <div id="SzamMod1" runat="server"></div>
                <asp:Label ID="LabelSzorzoName" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderSzorzo" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzorzo" runat="server" />
                <asp:Label ID="LabelSzorzoSzazJel" runat="server" />
                <div id="SzamMod2" runat="server"></div>
                <asp:Label ID="LabelTamMertPar1a" runat="server" />
                <asp:Label ID="LabelTamMertPar1b" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTamMertPar1" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBTamMertPar1" runat="server" />
                <asp:Label ID="LabelTamMertPar1c" runat="server" />
                <asp:Label ID="LabelTamMertPar1d" runat="server" />
                <asp:Label ID="LabelSzamlalo" runat="server" />
                <asp:Label ID="LabelNevezo" runat="server" />
                <asp:Label ID="LabelTamMertPar2a" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderTamMertPar2" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBTamMertPar2" runat="server" />
                <asp:Label ID="LabelTamMertPar2b" runat="server" />
                <asp:Label ID="LabelNagykoruakSzama" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNagykoruakSzama" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBNagykoruakSzama" runat="server" />
                <asp:Label ID="LabelNagykorFogy" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNagykorFogy" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBNagykorFogy" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxLakasN" runat="server" />
                <asp:Label ID="LabelDatum" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" />
                <asp:Label ID="LabelUgyfelNev" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBUgyfelNev" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKerelem" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvetel" runat="server" />
                <asp:Panel ID="PanelTagok" runat="server" />
                <asp:Literal ID="LiteralTagok" runat="server" />
                <asp:Label ID="LabelTamogatMert" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBTamogatMert" runat="server" />
                <asp:Label ID="LabelSzamoltOssz" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBSzamoltOssz" runat="server" />
                <asp:Label ID="LabelTamogatasOssz" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBTamogatasOssz" runat="server" />
                <asp:Label ID="LabelJogosult" runat="server" />
                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxMegjegyzesbe" runat="server" />
                <asp:Label ID="LabelNoHaztartas" runat="server" />
                <asp:Literal ID="LiteralMegjegyzes" runat="server" />
                <asp:Label ID="LabelKiskoruakSzama" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderKiskoruakSzama" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKiskoruakSzama" runat="server" />
                <asp:Label ID="LabelKiskorFogy" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderKiskorFogy" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKiskorFogy" runat="server" />
                <asp:Label ID="LabelGyermeketEgyed" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderGyermeketEgyed" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBGyermeketEgyed" runat="server" />
                <asp:Label ID="LabelFogyEgys" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFogyEgys" runat="server" />
                <asp:ImageButton ID="ImageButtonBrowse" runat="server" />
                <asp:Label ID="LabelCalculate" runat="server" />
                <asp:ImageButton ID="ImageButtonOkes" runat="server" />
                <asp:Label ID="LblOK" runat="server" />
                <uc:MessageControl ID="MessageControlErrorOsszeg" runat="server" />
                <asp:ImageButton ID="ImageButtonCancel" runat="server" />
                <asp:Label ID="LabelCancel" runat="server" />
                <asp:ImageButton ID="ImageButtonPrint" runat="server" />
                <asp:Label ID="LabelPrint" runat="server" />
                <asp:ImageButton ID="ImageButtonPrintview" runat="server" />
                <asp:Label ID="LabelPrintview" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="TabPanel2">
            <ContentTemplate>
                <asp:SqlDataSource ID="dsLFTEltarol" runat="server" ConnectionString="<%$ ConnS: %>">
                    <SelectParameters>
                        <asp:Parameter Name="FelvetelID" />
                        <asp:Parameter Name="KerelemID" />
                    </SelectParameters>
                </asp:SqlDataSource>
                <asp:Panel ID="Panel1" runat="server" />
                <asp:GridView ID="GridViewTagok" runat="server" />
                <asp:ImageButton ID="ImageButtonFuttat" runat="server" />
                <asp:Label ID="LabelFuttat" runat="server" />
                <asp:ImageButton ID="IMGHaztartFrissit" runat="server" />
                <asp:Label ID="LabelFrissit" runat="server" />
                <div id="print_text" runat="server"></div>
                <div id="DivGombokPR" runat="server"></div>
                <asp:ImageButton ID="ImageButtonPrintInPreView" runat="server" />
                <asp:Label ID="LabelPrintInPreView" runat="server" />
                <div id="DivGombokBack" runat="server"></div>
                <asp:ImageButton ID="ImageButtonBack" runat="server" />
                <asp:Label ID="LabelBack" runat="server" />
                <uc:ReportHeader ID="ReportHeaderOne" runat="server" />
                <asp:Label ID="LabelCaptionPrintTitle" runat="server" />
                <uc:ReportFooter ID="ReportFooterOne" runat="server" />
                <asp:Label ID="lblKalapos" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</form>
</body>
</html>
