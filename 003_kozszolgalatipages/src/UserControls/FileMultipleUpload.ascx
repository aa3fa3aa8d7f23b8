<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.FileMultipleUpload" %>
<asp:Panel ID="Panel1" runat="server" />
<asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
<asp:Panel ID="PanelUpload" runat="server" />
<asp:Label ID="LabelUploadItems" runat="server" />
<input type="file" id="flAttachment" runat="server" />
<asp:Button ID="BTNUploadItems" runat="server" />
<asp:GridView ID="GridViewFiles" runat="server" AutoGenerateColumns="false" />
<asp:Label ID="LabelError" runat="server" />
<BelneDex:TextBoxDB ID="TBText" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSelectID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBMainSelectID" runat="server" />
<BelneDex:TextBoxDB ID="TextBoxDBSessionName" runat="server" />
