<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EgyFoJovExtendedControl" %>
<%@ Register TagPrefix="my" TagName="EgyFoJovControl" Src="~/pages/UserControls/SpecialControls/EgyFoJovControl.ascx" %>
<%@ Register TagPrefix="my" TagName="SzamolFht" Src="~/pages/WinIKSZ_Szoc/UserControls/SzamolFht.ascx" %>
<%@ Register TagPrefix="my" TagName="SzamolLftControl" Src="~/pages/WinIKSZ_Szoc/UserControls/SzamolLftControl.ascx" %>
<my:EgyFoJovControl ID="EgyFoJovControlMegsz" runat="server" />
<my:SzamolFht ID="SzamolFhtControlmegsz" runat="server" />
<my:SzamolLftControl ID="SzamolLftControlMegsz" runat="server" />
