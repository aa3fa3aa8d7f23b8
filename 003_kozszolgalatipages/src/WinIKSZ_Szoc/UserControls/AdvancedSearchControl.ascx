<%@ Control Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.UserControls.AdvancedSearchControl" %>
    <asp:Label ID="Label1" runat="server" />
    <asp:Panel ID="Panel0" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerBasic" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel0" runat="server" HeaderText="TabPanel0">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel2" runat="server" HeaderText="TabPanel2">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel3" runat="server" HeaderText="TabPanel3">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel4" runat="server" HeaderText="TabPanel4">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel5" runat="server" HeaderText="TabPanel5">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel6" runat="server" HeaderText="TabPanel6">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel7" runat="server" HeaderText="TabPanel7">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel8" runat="server" HeaderText="TabPanel8">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel9" runat="server" HeaderText="TabPanel9">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel10" runat="server" HeaderText="TabPanel10">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel11" runat="server" HeaderText="TabPanel11">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel12" runat="server" HeaderText="TabPanel12">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel13" runat="server" HeaderText="TabPanel13">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel14" runat="server" HeaderText="TabPanel14">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel15" runat="server" HeaderText="TabPanel15">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel16" runat="server" HeaderText="TabPanel16">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel17" runat="server" HeaderText="TabPanel17">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel18" runat="server" HeaderText="TabPanel18">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel19" runat="server" HeaderText="TabPanel19">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
        <ajaxToolkit:TabPanel ID="TabPanel20" runat="server" HeaderText="TabPanel20">
            <ContentTemplate>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
