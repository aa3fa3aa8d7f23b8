<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.FogyEgyseg" %>
<!DOCTYPE html>
<html>
<head id="fej" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
    <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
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
                <asp:Label ID="LabelNagykoruakSzama" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNagykoruakSzama" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBNagykoruakSzama" runat="server" />
                <asp:Label ID="LabelNagykorFogy" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNagykorFogy" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBNagykorFogy" runat="server" />
                <asp:Label ID="LabelDatum" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" />
                <asp:Label ID="LabelUgyfelNev" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBUgyfelNev" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBKerelem" runat="server" />
                <BelneDex:TextBoxDB ID="TextBoxDBFelvetel" runat="server" />
                <asp:Panel ID="PanelTagok" runat="server" />
                <asp:Literal ID="LiteralTagok" runat="server" />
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
