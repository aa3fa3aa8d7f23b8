<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportHeader" %>
<div>
    <asp:Label ID="LabelKibocsajto" runat="server" />
    <asp:Label ID="LabelDate" runat="server" />
</div>
