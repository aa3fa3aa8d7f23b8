<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.EllKieg" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelAdatMegjelenito" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewData" runat="server" DataKeyNames="AddonsMovID" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllAddonsMov WHERE (@Modal = 0 OR Aktiv = 1) AND ModulID = @ModulID AND (DBTipus = 2 OR DBTipus = @DBTipus)">
                <SelectParameters>
                    <asp:Parameter Name="Modal" DefaultValue="0" />
                    <asp:Parameter Name="ModulID" />
                    <asp:Parameter Name="DBTipus" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server" />
    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="TabPanel1">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatok" runat="server">
                    <asp:ImageButton ID="ImageButtonReturn" runat="server" />
                    <asp:SqlDataSource ID="qAddTorzs" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT AddTorzsID, TorzsNev FROM EllAddTorzs WHERE (DBTipus = 2 OR DBTipus = @DBTipus) ORDER BY TorzsNev">
                        <SelectParameters>
                            <asp:Parameter Name="DBTipus" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Label ID="LabelAddTorzsID" runat="server" />
                    <asp:RequiredFieldValidator ID="RequiredFieldValidatorAddTorzsID" runat="server" ControlToValidate="DropDownListDBAddTorzsID" Display="None" />
                    <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderAddTorzsID" runat="server" TargetControlID="RequiredFieldValidatorAddTorzsID" />
                    <BelneDex:DropDownListDB ID="DropDownListDBAddTorzsID" runat="server" DataSourceID="qAddTorzs" DataTextField="TorzsNev" DataValueField="AddTorzsID" />
                    <asp:Label ID="LabelEllFormaID" runat="server" />
                    <BelneDex:DropDownListDB ID="DropDownListEllFormaID" runat="server" DataSourceID="DSEllforma" DataTextField="EllFormaTeljesNev" DataValueField="EllFormaID" />
                    <asp:SqlDataSource ID="DSEllforma" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT EllFormaID, EllFormaTeljesNev FROM EllForma WHERE ModulID = @modulid AND (DBTipus = 2 OR DBTipus = @DBTipus) ORDER BY EllFormaTeljesNev">
                        <SelectParameters>
                            <asp:Parameter Name="modulid" />
                            <asp:Parameter Name="DBTipus" />
                        </SelectParameters>
                    </asp:SqlDataSource>
                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxDeleted" runat="server" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
