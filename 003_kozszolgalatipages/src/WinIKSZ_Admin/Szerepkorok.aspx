<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Admin.Szerepkorok" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
    </asp:Panel>
    <asp:Panel ID="PanelAdatMegjelenito" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM AdmCsoport" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextCsoportNev" runat="server" TargetControlID="InputTextCsoportNev$TBText" FilterType="Custom, LowercaseLetters, UppercaseLetters, Numbers" ValidChars=" _-" />
                        <uc:InputText ID="InputTextCsoportNev" runat="server" Field="CsoportNev" Label="Csoport Név" />
                        <asp:ImageButton ID="ImageButtonCheck_All" runat="server" OnClick="CheckALLClick" CausesValidation="false" />
                        <asp:ImageButton ID="ImageButtonCheck_None" runat="server" OnClick="CheckNone_Click" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBVisible" runat="server" Field="Visible" />
                        <BelneDex:TextBoxDB ID="TextBoxDBmodul" runat="server" Field="modul" />
                        <BelneDex:TextBoxDB ID="TextBoxDBstandard" runat="server" Field="standard" />
                        <asp:Label ID="Label1" runat="server" />
                        <asp:CheckBoxList ID="CheckBoxListUserModuls" runat="server" DataTextField="NAME" DataValueField="VAN" RepeatColumns="3" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
