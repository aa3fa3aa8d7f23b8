<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim" %>
    <asp:Panel ID="PanelAdatok" runat="server" />
    <asp:Panel ID="PanelBTN" runat="server" />
    <asp:Panel ID="Panel_Ellatas" runat="server" />
    <asp:Label ID="LabelEllFormaID" runat="server" />
    <BelneDex:DropDownListDB ID="DropDownListEllFormaID" runat="server" OnSelectedIndexChanged="DropDownListEllFormaID_SelectedIndexChanged" />
    <asp:Label ID="LabelJogcimID" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorJogcimID" runat="server" ControlToValidate="DropDownListJogcimID" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderJogcimID" runat="server" TargetControlID="RequiredFieldValidatorJogcimID" />
    <BelneDex:DropDownListDB ID="DropDownListJogcimID" runat="server" />
    <uc:BrowseButton ID="BrowseButtonJogcim" runat="server" />
    <BelneDex:TextBoxDB ID="TextBoxDBEgyszeri" runat="server" />
