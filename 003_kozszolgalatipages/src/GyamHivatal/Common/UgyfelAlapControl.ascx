<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.UgyfelAlapControl" %>
<asp:Panel ID="DataPanel" runat="server">
    <asp:Button ID="ButtonTeszt" runat="server" Text="Teszt" OnClick="OnTeszt" />
    <asp:Literal ID="LitCaption" runat="server" />
    <asp:Label ID="LabelUgyfelID" runat="server" />
    <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfel1ID" runat="server" Field="Ugyfel1ID" />
    <asp:RequiredFieldValidator ID="ValUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfel1ID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="VEUgyfelID" runat="server" TargetControlID="ValUgyfelID" />
    <uc:BrowseButton ID="BrowseButtonUgyfelIDBrowse" runat="server" />
    <asp:Panel ID="div_szemelyi" runat="server" />
    <div id="DivElozoNev" runat="server"></div>
    <asp:TextBox ID="TextBoxElozoNev" runat="server" />
    <div id="DivGyermekHelye" runat="server"></div>
    <asp:Label ID="LabelGyermekHelye" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListDBGyermekHelye" runat="server" Field="GyermekHelye" />
    <div id="DivSzuletesiNev" runat="server"></div>
    <asp:TextBox ID="TextBoxSzulNev" runat="server" />
    <asp:TextBox ID="TextBoxszulHelyIdo" runat="server" />
    <div id="DivNeme" runat="server"></div>
    <asp:TextBox ID="TextBoxNeme" runat="server" />
    <div id="DivAllamp" runat="server"></div>
    <asp:Label ID="LabelAllamp" runat="server" />
    <asp:TextBox ID="TextBoxAllamP" runat="server" />
    <div id="DivAnyus" runat="server"></div>
    <asp:TextBox ID="TextBoxAnyus" runat="server" />
    <div id="DivAnyusAllamp" runat="server"></div>
    <asp:Label ID="LabelAnyusAllamp" runat="server" />
    <asp:TextBox ID="TextBoxAnyusAllamp" runat="server" />
    <div id="DivLakh" runat="server"></div>
    <asp:TextBox ID="TextBoxLakh" runat="server" />
    <div id="DivTarth" runat="server"></div>
    <asp:TextBox ID="TextBoxTarth" runat="server" />
    <div id="DivTel" runat="server"></div>
    <asp:TextBox ID="TextBoxTel" runat="server" />
    <asp:Panel ID="DivNagykValas" runat="server" />
    <asp:TextBox ID="TextBoxNagyKValas" runat="server" />
    <ajaxToolkit:CalendarExtender ID="CalendarExtender9" runat="server" TargetControlID="TextBoxNagyKValas" Format="yyyy.MM.dd" />
    <asp:CompareValidator ID="CompareValidator8" runat="server" ControlToValidate="TextBoxNagyKValas" Display="None" Operator="DataTypeCheck" Type="Date" />
    <uc:ImageLinkButton ID="ILBNagykoruvaValasCalc" runat="server" />
    <uc:MessageControl ID="MSGNagykoruvaValasCalc" runat="server" />
    <uc:Popup ID="PopupUgyfel" runat="server" />
</asp:Panel>
