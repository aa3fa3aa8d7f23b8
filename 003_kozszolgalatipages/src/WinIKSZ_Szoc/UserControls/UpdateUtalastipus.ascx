<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.UpdateUtalastipus" %>
    <ajaxToolkit:AlwaysVisibleControlExtender ID="AlwaysVisibleControlExtenderPugyUtalasTipusID" runat="server" />
    <asp:Panel ID="PanelPugyUtalasTipusID" runat="server" />
    <asp:Panel ID="Panel_PugyUtalasTipusID" runat="server" />
    <asp:Label ID="LabelPugyUtalasTipusID" runat="server" />
    <asp:Label ID="LabelUtalasTipusID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorUtalasTipusID" runat="server" ControlToValidate="DropDownListUtalasTipusID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUtalasTipusID" runat="server" TargetControlID="RequiredFieldValidatorUtalasTipusID" />
    <asp:DropDownList ID="DropDownListUtalasTipusID" runat="server" />
    <asp:SqlDataSource ID="DSUtalasTipus" runat="server" ConnectionString="<%$ ConnS: %>"></asp:SqlDataSource>
    <asp:ImageButton ID="ImageButtonYES" runat="server" />
    <asp:Label ID="LbImageButtonYES" runat="server" />
    <asp:ImageButton ID="ImageButtonNO" runat="server" />
    <asp:Label ID="LbImageButtonNO" runat="server" />
