<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.Listazas.PenzFelhasznalas" %>
<asp:Content ID="Content1" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Label ID="LabelEv" runat="server" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEv" runat="server" TargetControlID="TextBoxYear" />
    <asp:RangeValidator ID="RangeValidatorYear" runat="server" ControlToValidate="TextBoxYear" Display="None" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidatorYear" runat="server" ControlToValidate="TextBoxYear" Display="None" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderYear" runat="server" TargetControlID="RangeValidatorYear" />
    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderYear1" runat="server" TargetControlID="RequiredFieldValidatorYear" />
    <asp:TextBox ID="TextBoxYear" runat="server" />
    <ajaxToolkit:NumericUpDownExtender ID="KulonbsegNumericUpDownExtender" runat="server" TargetControlID="TextBoxYear" />
    <asp:ImageButton ID="ImageButtonUp" runat="server" />
    <asp:ImageButton ID="ImageButtonDown" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewMaster" runat="server" DataKeyNames="EloiranyzatID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EE.*, F.EllFormaTeljesNev FROM EllEloiranyzat EE LEFT OUTER JOIN EllForma F ON F.EllFormaID = EE.EllFormaID WHERE EE.ModulID = @ModulID AND EE.Ev &gt;= @YEAR1 AND EE.Ev &lt;= @YEAR2">
                <SelectParameters>
                    <asp:Parameter Name="ModulID" />
                    <asp:Parameter Name="YEAR1" />
                    <asp:Parameter Name="YEAR2" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelMaster" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelMaster" runat="server" HeaderText="TabPanelMaster">
            <ContentTemplate>
                <asp:Panel ID="PanelMasterAdatok" runat="server">
                    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                        <ContentTemplate>
                            <div id="div_PrintButton1" runat="server">
                                <asp:ImageButton ID="ButtonPrint" runat="server" />
                                <asp:Label ID="LblPrint" runat="server" />
                            </div>
                            <div id="div_PrintButton2" runat="server">
                                <asp:ImageButton ID="ButtonPrintHavi" runat="server" />
                                <asp:Label ID="LblPrint_BackButton" runat="server" />
                            </div>
                        </ContentTemplate>
                    </asp:UpdatePanel>
                    <asp:Panel ID="PanelKodtarakDetail" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewDetail" runat="server" DataKeyNames="TetelID" />
            <asp:SqlDataSource ID="dsDetail" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT E.*, J.JogcimTeljesNev FROM EllEloiranyzatTetel E INNER JOIN EllEloiranyzat EE ON EE.EloiranyzatID = E.EloiranyzatID LEFT OUTER JOIN EllJogcim J ON J.JogcimID = E.JogcimID WHERE EE.Ev = @YEAR1 AND (@ELLFORMAID IS NULL OR EE.EllFormaID = @ELLFORMAID)">
                <SelectParameters>
                    <asp:Parameter Name="YEAR1" />
                    <asp:Parameter Name="ELLFORMAID" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelDetail" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelDetail" runat="server" HeaderText="TabPanelDetail">
            <ContentTemplate>
                <asp:Panel ID="PanelDetailAdatok" runat="server">
                    <BelneDex:TextBoxDB ID="TextBoxDBEloiranyzatID" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
