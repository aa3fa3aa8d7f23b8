<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.HatranyosHelyzetAdatai" %>
<uc:BreakLine ID="BRHHH" runat="server" />
<div id="divShowHHH" runat="server"></div>
<uc:ImageLinkButton ID="ILBHHH" runat="server" />
<uc:BreakLine ID="BRHHH2" runat="server" />
<div id="divHHH" runat="server"></div>
<uc:InputTextSimple ID="InputTextSimple2H3H" runat="server" Field="2H3H" />
<uc:InputTextSimple ID="InputTextHHHErvenyes" runat="server" Field="HHHErvenyes" />
<uc:InputTextSimple ID="InputTextIskola" runat="server" Field="Iskola" />
<uc:BreakLine ID="BreakLine1" runat="server" />
<uc:InputTextSimple ID="InputTextOkok" runat="server" Field="Okok" />
<uc:BreakLine ID="BreakLine2" runat="server" />
