<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk.FHTImport" %>
<asp:Content ID="ContentContentPlaceHolderWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdateProgress ID="UpdateProgress1" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:FileUpload ID="FileUpLoad1" runat="server" />
    <asp:UpdatePanel ID="PPP" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:ImageLinkButton ID="ButtonUPLOAD" runat="server" />
    <asp:DropDownList ID="DDLAllomanyTipus" runat="server" />
    <uc:ImageLinkButton ID="ButtonExport" runat="server" />
    <uc:ImageLinkButton ID="ButtonTamGen" runat="server" />
    <uc:ImageLinkButton ID="ButtonDelAll" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:FileUpload ID="FileUpLoadCsalad" runat="server" />
    <asp:UpdatePanel ID="UpdatePanelCsaladFileUpload" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:ImageLinkButton ID="ibtnXLSFileUpload" runat="server" />
    <uc:ImageLinkButton ID="ibtnXLSDataLoad" runat="server" />
    <uc:ImageLinkButton ID="ibtnCsaladAdatok" runat="server" />
    <uc:ImageLinkButton ID="ibtnDeleteAllFamilyDatas" runat="server" />
    <asp:Label ID="LabelInfo" runat="server" />
    <asp:Label ID="LabelERR" runat="server" />
    <asp:UpdatePanel ID="PPP2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <uc:ImageLinkButton ID="ButtonSikeresTetelek" runat="server" />
    <uc:ImageLinkButton ID="ButtonHibasTetelek" runat="server" />
    <uc:ImageLinkButton ID="ButtonFolyTetelek" runat="server" />
    <uc:BreakLine ID="BreakLine1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Panel ID="PanelCompareReport" runat="server" />
    <asp:ImageButton ID="ButtonCompareReport" runat="server" />
    <asp:Label ID="LabelCompareReport" runat="server" />
    <asp:ImageButton ID="ImageButtonCompareSave" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:ImageButton ID="ImageButtonReplaceEllatasAzon" runat="server" />
    <asp:Label ID="LabelReplaceEllatasAzon" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="popupkesz" runat="server" />
    <asp:Button ID="popupButton" runat="server" />
    <asp:Panel ID="keszPanel" runat="server" />
    <asp:Label ID="keszUzenetLabel" runat="server" />
    <asp:ImageButton ID="keszOKButton" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:ImageButton ID="keszNOButton" runat="server" />
    <asp:Label ID="Label5" runat="server" />
</asp:Content>
