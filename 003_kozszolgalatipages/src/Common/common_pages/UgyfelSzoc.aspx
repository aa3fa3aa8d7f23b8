<%@ Page Language="C#" MasterPageFile="~/pages/Common/UgyfelAll.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.common_pages.UgyfelSzoc" %>
<asp:Content ID="ContentUgyfel" ContentPlaceHolderID="ContentPlaceHolderUgyfel" runat="server" />
