<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Oregsegi" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewMaster" runat="server" DataKeyNames="KedvOsszegID" />
            <asp:SqlDataSource ID="qMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM KedvOsszeg" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <uc:InputDate ID="InputDateKezdete" runat="server" />
                    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderOsszeg" runat="server" TargetControlID="InputTextOsszeg" />
                    <uc:InputText ID="InputTextOsszeg" runat="server" />
                    <uc:InputDropDown ID="InputDropDownAfaKulcsID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBMEgysegID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBKedvValtozoID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" />
                    <BelneDex:TextBoxDB ID="TextBoxDBPenznem" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
