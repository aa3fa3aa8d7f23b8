<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_BerLak.UserControls.BerletiDijControl" %>
<asp:ImageButton ID="ImageButtonShowOsszeg" runat="server" ImageUrl="~/images_elemek/KSZH_CALC_36_36.png" CausesValidation="false" />
<asp:Label ID="LabelShowOsszeg" runat="server" Text="Bérleti díj számítása" />
<asp:Panel ID="PanelBerletiDij" runat="server" CssClass="modalPopup" Style="display: none">
    <asp:Label ID="LabelUgyfel" runat="server" /><br />
    Egységár: <asp:Label ID="LabelEgysegar" runat="server" /><br />
    Alapterület: <asp:Label ID="LabelAlapterulet" runat="server" /><br />
    Alapdíj: <asp:Label ID="LabelAlapDij" runat="server" /><br />
    Kedvezmény: <asp:Label ID="LabelKedvezmeny" runat="server" /><br />
    Bérleti díj: <asp:Label ID="LabelBerletiDij" runat="server" /><br />
    Új egységár: <asp:TextBox ID="TextBoxNewAlapDij" runat="server" />
    <asp:ImageButton ID="ImageButtonSaveOsszeg" runat="server" ImageUrl="~/images_elemek/KSZH_POPUP_OK_28_28.png" CausesValidation="false" />
    <asp:ImageButton ID="ImageButtonCancel" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" CausesValidation="false" />
</asp:Panel>
<asp:Button ID="ButtonBerletiDijTarget" runat="server" Style="display: none" />
<ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderBerletiDij" runat="server" TargetControlID="ButtonBerletiDijTarget" PopupControlID="PanelBerletiDij" />
