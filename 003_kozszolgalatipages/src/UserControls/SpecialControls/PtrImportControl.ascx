<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SpecialControls.PtrImportControl" %>
<%@ Register TagPrefix="my" TagName="ImageLinkButton" Src="~/pages/WinIKSZ_Szoc/UserControls/ImageLinkButton.ascx" %>
<asp:Panel ID="PanelExportControl" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:FileUpload ID="FileUpLoad1" runat="server" />
<my:ImageLinkButton ID="ILBExecute" runat="server" />
<asp:Literal ID="LiteralEredmeny" runat="server" />
