<%@ Page Language="C#" MasterPageFile="~/KSZH_Future.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Default" %>
<asp:Content ID="ContentCenter" ContentPlaceHolderID="ContentPlaceHolderCenterMaster" runat="server">
    <asp:Label ID="LabelErrorMessage" runat="server" CssClass="errormessage" Visible="false" />
</asp:Content>
