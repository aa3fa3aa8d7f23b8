<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.GyamKirendelesAdatai" %>
<BelneDex:TextBoxDB ID="TextBoxDBGyvGyamKirID" runat="server" Field="GyvGyamKirID" />
<uc:BrowseControl ID="BrowseControlGyvGyamKirIDBrowse" runat="server" />
<asp:TextBox ID="TextBoxKelte" runat="server" />
<asp:TextBox ID="TextBoxJogeros" runat="server" />
<asp:TextBox ID="TextBoxGYvGyamNeve" runat="server" />
<uc:MessageControl ID="MCRefresh" runat="server" />
