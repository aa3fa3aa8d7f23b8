<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.PenzugyShortDatas" %>
    <asp:ImageButton ID="ImageButtonChangePasswordHidden2" runat="server" />
    <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderPenzugyiOsszegek" runat="server" />
    <asp:Panel ID="PanelPenzugyiOsszegek" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate></ContentTemplate></asp:UpdatePanel>
    <asp:Label ID="lblUgyfelAdatok" runat="server" />
    <asp:ImageButton ID="ImgBtnPugyOsszegekBezar" runat="server" OnClick="ImgBtnPugyOsszegekBezar_Click" />
    <asp:GridView ID="GridViewPugyOsszegek" runat="server" />
    <asp:SqlDataSource ID="dsPugyAdatok" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT CONVERT(VARCHAR(10), P.EsedekesDatum, 102) AS EsedekesDatum, P.UtalasOsszeg, P.Fizetve FROM PugyPenzugy P WHERE P.FelvetelID = @FelvetelID ORDER BY P.EsedekesDatum">
        <SelectParameters>
            <asp:Parameter Name="FelvetelID" />
        </SelectParameters>
    </asp:SqlDataSource>
