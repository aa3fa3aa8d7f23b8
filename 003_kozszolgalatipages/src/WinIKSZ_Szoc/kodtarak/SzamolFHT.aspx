<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.SzamolFHT" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
    <asp:Panel ID="pnlTempControl" runat="server" />
    <div id="screen_text" runat="server"></div>
    <asp:Label ID="LabelCsalOsszJov" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderCsalOsszJov" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBCsalOsszJov" runat="server" />
    <asp:Label ID="LabelNagykoru" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderNagykoru" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBNagykoru" runat="server" />
    <asp:Label ID="LabelGyermekek" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderGyermekek" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBGyermekek" runat="server" />
    <asp:Label ID="LabelNyugdMin" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBNyugdMin" runat="server" />
    <asp:Label ID="LabelSzorzo" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzorzo" runat="server" />
    <asp:Label ID="LabelSzorzoSzaz" runat="server" />
    <asp:Label ID="LabelFogyEgyJov" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFogyEgyJov" runat="server" />
    <asp:Label ID="LabelDatum" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" />
    <asp:Label ID="LabelUgyfelNeve" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBUgyfelNeve" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBUgyfel" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBKerelem" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelvetel" runat="server" />
    <asp:Label ID="LabelMinberPlaf" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBMinberPlaf" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFHT" runat="server" />
    <asp:Label ID="LabelFogyEgy" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFogyEgy" runat="server" />
    <asp:Label ID="LabelCsalJovHat" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBCsalJovHat" runat="server" />
    <asp:Label ID="LabelSzamOsszeg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBSzamOsszeg" runat="server" />
    <asp:Button ID="btnCsaladTobbiTagja" runat="server" />
    <asp:Button ID="btnHaztartasTobbiTagja" runat="server" OnClick="btnHaztartasTobbiTagja_Click" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxUgyMintFht" runat="server" />
    <asp:ImageButton ID="ImageButtonBrowse" runat="server" />
    <asp:Label ID="LabelTamogatasOsszeg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTamogatasOsszeg" runat="server" />
    <uc:TempControl ID="TempControlHaztartas" runat="server" />
    <uc:MessageControl ID="MessageControlGrid" runat="server" />
    <asp:SqlDataSource ID="dsHaztartas" runat="server" ConnectionString="<%$ ConnS: %>">
        <SelectParameters>
            <asp:Parameter Name="Csaladszama" />
            <asp:Parameter Name="FelvetelID" />
            <asp:Parameter Name="KerelemID" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="dsRokoniAg" runat="server" ConnectionString="<%$ ConnS: %>">
        <SelectParameters>
            <asp:Parameter Name="Egyedulallo" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="TempControlokHaztartas" runat="server" />
    <asp:Label ID="LabelKerelmezoID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfel" runat="server" />
    <uc:BrowseButton ID="BrowseButtonKerelmezo" runat="server" />
    <asp:Literal ID="litKezd" runat="server" />
    <asp:Label ID="LabelUgyfelNev" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBUgyfelNev" runat="server" />
    <asp:Literal ID="litVege" runat="server" />
    <asp:Label ID="LabelRokoniAg" runat="server" />
    <asp:DropDownList ID="DropDownListRokoniAgID" runat="server" />
    <asp:Label ID="LabelFogyEgyseg" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFogyEgyseg" runat="server" />
    <asp:Label ID="LabelJovedelem" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBJovedelem" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFogyatekos" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKiskuru" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxFogyTam" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsaladfo" runat="server" />
    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxEgyedulallo" runat="server" />
    <asp:Label ID="LabelTAJSZAM" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTAJSZAM" runat="server" />
    <asp:Button ID="btnTajSzamJavit" runat="server" OnClick="btnTajSzamJavit_Click" />
    <asp:Label ID="lblTajHiba" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBTagID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBEloirasDatum" runat="server" />
    <asp:ImageButton ID="ImageButtonOkes" runat="server" />
    <asp:Label ID="LblOK" runat="server" />
    <uc:MessageControl ID="MessageControlErrorOsszeg" runat="server" />
    <asp:ImageButton ID="ImageButtonCancel" runat="server" />
    <asp:Label ID="LabelCancel" runat="server" />
    <asp:ImageButton ID="ImageButtonPrint" runat="server" />
    <asp:Label ID="LabelPrint" runat="server" />
    <asp:ImageButton ID="ImageButtonPrintview" runat="server" />
    <asp:Label ID="LabelPrintview" runat="server" />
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
    <uc:Popup ID="PopupSzeugyfel" runat="server" />
</form>
</body>
</html>
