<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.UserControls.PanelQuestion" %>
<asp:Panel ID="PanelQuestionFinish" runat="server">
    <asp:Label ID="LabelCondition" runat="server" />
    <asp:ImageButton ID="ImageButtonQuestionOk" runat="server" />
    <asp:ImageButton ID="ImageButtonQuestionCancel" runat="server" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderQuestionFinish" runat="server" TargetControlID="ModalPopupExtenderQuestionFinishTarget" PopupControlID="PanelQuestionFinish" />
<asp:Button ID="ModalPopupExtenderQuestionFinishTarget" runat="server" Style="display: none" />
