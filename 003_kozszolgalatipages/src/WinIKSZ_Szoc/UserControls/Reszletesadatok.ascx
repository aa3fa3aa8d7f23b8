<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.Reszletesadatok" %>
    <ajaxToolkit:AlwaysVisibleControlExtender ID="AlwaysVisibleControlExtenderReszletes" runat="server" />
    <asp:Panel ID="PanelReszletes" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerBasic" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel0" runat="server" HeaderText="TabPanel0">
            <ContentTemplate>
                <asp:ImageButton ID="ImageButtonOk" runat="server" />
                <asp:Label ID="LbImageButtonOk" runat="server" />
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
