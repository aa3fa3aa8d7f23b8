<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.SzukitoControl" %>
<%@ Register TagPrefix="my" TagName="BreakLine" Src="~/pages/UserControls/BreakLine.ascx" %>
<asp:Panel ID="PanelPanelSzukito" runat="server">
    <asp:Panel ID="PanelSzukitesAndGrid" runat="server">
        <table>
            <tr>
                <td style="vertical-align: top;">
                    <div class="control_div2">
                        <asp:Panel ID="PanelSzukitoMezok" runat="server" />
                        <asp:Literal ID="LiteralBasic" runat="server" />
                        <asp:Panel ID="SzukitoGombok" runat="server">
                            <asp:DropDownList ID="DropDownListSzukitItemNumber" runat="server" AutoPostBack="true" />
                            <asp:ImageButton ID="ImageButtonFind" runat="server" ImageUrl="~/images_elemek/KSZH_SEARCH_24_24.png" ToolTip="Keresés" CausesValidation="false" />
                            <asp:ImageButton ID="ImageButtonFindDelete" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_24_24.png" ToolTip="Szűrés törlése" CausesValidation="false" />
                        </asp:Panel>
                    </div>
                </td>
                <asp:Literal ID="LiteralBasicPlus" runat="server" />
            </tr>
        </table>
        <my:BreakLine ID="Breakline2" runat="server" />
        <asp:Panel ID="Gridpanel" runat="server">
            <asp:PlaceHolder ID="phContent" runat="server" />
        </asp:Panel>
    </asp:Panel>
</asp:Panel>
