<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.NewUser" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:CreateUserWizard ID="CreateUserWizard1" runat="server" LoginCreatedUser="false" DisplayCancelButton="true"
        OnCreatedUser="CreateUserWizard1_CreatedUser" OnFinishButtonClick="CreateUserWizard1_FinishButtonClick" OnCancelButtonClick="CancelButton">
        <WizardSteps>
            <asp:CreateUserWizardStep ID="CreateUserWizardStep1" runat="server">
                <ContentTemplate>
                    <asp:TextBox ID="UserName" runat="server" />
                    <asp:TextBox ID="Password" runat="server" TextMode="Password" />
                    <asp:TextBox ID="ConfirmPassword" runat="server" TextMode="Password" />
                    <asp:TextBox ID="TextBoxFullName" runat="server" />
                    <asp:TextBox ID="Email" runat="server" />
                    <%-- the user's group: its value is stored as the CsoportID of the AdmUser row --%>
                    <asp:DropDownList ID="DBComboBoxTelepules" runat="server" DataSourceID="dsCsoport" DataTextField="CsoportNev" DataValueField="CsoportID" />
                    <asp:SqlDataSource ID="dsCsoport" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT CsoportID, CsoportNev FROM AdmCsoport ORDER BY CsoportNev" />
                    <asp:Literal ID="ErrorMessage" runat="server" EnableViewState="false" />
                </ContentTemplate>
            </asp:CreateUserWizardStep>
            <asp:CompleteWizardStep ID="CompleteWizardStep1" runat="server" />
        </WizardSteps>
    </asp:CreateUserWizard>
    <asp:Label ID="lbSiker" runat="server" />
</asp:Content>
