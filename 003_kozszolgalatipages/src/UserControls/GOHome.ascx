<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.GOHome" %>
<img id="Img3" runat="server" alt="" src="" />
