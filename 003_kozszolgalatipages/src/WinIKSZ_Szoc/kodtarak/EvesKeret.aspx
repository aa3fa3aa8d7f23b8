<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.EvesKeret" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MasterHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewEllatas" runat="server" DataKeyNames="EloiranyzatID" />
            <asp:SqlDataSource ID="dsEloiranyzat" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllEloiranyzat WHERE (DBTipus = 2 OR DBTipus = @DBTipus) AND ModulID = @ModulID">
                <SelectParameters>
                    <asp:Parameter Name="DBTipus" />
                    <asp:Parameter Name="ModulID" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel3" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelEllatasAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturnMaster" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" TargetControlID="InputTextEv" />
                    <uc:InputText ID="InputTextEv" runat="server" />
                    <uc:InputDropDown ID="InputDropDownEllFormaID" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="InputTextOsszeg" />
                    <uc:InputText ID="InputTextOsszeg" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOnResz" runat="server" TargetControlID="InputTextOnResz" />
                    <uc:InputText ID="InputTextOnResz" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFinResz" runat="server" TargetControlID="InputTextFinResz" />
                    <uc:InputText ID="InputTextFinResz" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBPenznemID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBModulID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoIDMaster" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewJogcim" runat="server" DataKeyNames="TetelID" />
            <asp:SqlDataSource ID="dsEllTetel" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT J.* FROM EllEloiranyzatTetel J WHERE (J.DBTipus = 2 OR J.DBTipus = @DBTipus)">
                <SelectParameters>
                    <asp:Parameter Name="DBTipus" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel2" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelJogcim" runat="server" HeaderText="TabPanelJogcim">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatokJogcim" runat="server">
                    <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszegDetail" runat="server" TargetControlID="InputTextOsszegDetail" />
                    <uc:InputText ID="InputTextOsszegDetail" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOnReszDetail" runat="server" TargetControlID="InputTextOnReszDetail" />
                    <uc:InputText ID="InputTextOnReszDetail" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderFinReszDetail" runat="server" TargetControlID="InputTextFinReszDetail" />
                    <uc:InputText ID="InputTextFinReszDetail" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBPenznemIDDetail" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBEloiranyzatID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" />
                    <uc:Popup ID="PopupJogcim" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
