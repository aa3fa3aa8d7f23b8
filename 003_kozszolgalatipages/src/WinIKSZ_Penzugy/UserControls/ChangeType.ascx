<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.UserControls.ChangeType" %>
<asp:ImageButton ID="ImageButtonCheckJogcimPopup" runat="server" OnClick="CheckJogcimPopupClick" />
<uc:MessageControl ID="MessageControlCheckJogcim" runat="server" />
<asp:ImageButton ID="ImageButtonCheckJogcimPopupHidden" runat="server" Style="display: none" />
<asp:Panel ID="PanelCheckJogcimPopup" runat="server">
    <asp:Label ID="LabelJogcimek" runat="server" />
    <asp:Panel ID="PanelJogcimek" runat="server">
        <asp:CheckBoxList ID="CheckBoxListJogcimek" runat="server" DataTextField="Megnevezes" DataValueField="ID" />
    </asp:Panel>
    <asp:ImageButton ID="ImageButtonReturn" runat="server" OnClick="ReturnClick" />
    <asp:Label ID="LblReturn" runat="server" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderCheckJogcimPopup" runat="server" TargetControlID="ImageButtonCheckJogcimPopupHidden" PopupControlID="PanelCheckJogcimPopup" />
