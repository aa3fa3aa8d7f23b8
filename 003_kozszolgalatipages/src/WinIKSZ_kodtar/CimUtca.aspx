<%@ Page Language="C#" MasterPageFile="~/WebIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_kodtar.CimUtca" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatMegjelenito" runat="server">
                    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
                        <ContentTemplate>
                            <asp:GridView ID="GridViewData" runat="server" AutoGenerateColumns="true" />
                            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM CimUtca" />
                        </ContentTemplate>
                    </uc:SzukitoControl>
                </asp:Panel>
                <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
                    <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
                        <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                            <ContentTemplate>
                                <asp:Panel ID="PanelAdatok" runat="server">
                                    <asp:ImageButton ID="ImageButtonReturn" runat="server" CausesValidation="false" />
                                    <uc:InputText ID="InputTextKozteruletNev" runat="server" Field="KozteruletNev" Label="Közterület Név" />
                                    <asp:Label ID="LabelJellegID" runat="server" Text="Jelleg" />
                                    <BelneDex:DropDownListDB ID="DropDownListJellegID" runat="server" Field="JellegID" DataSourceID="dsKozterulet" DataValueField="KozJellegID" DataTextField="Megnevezes" />
                                    <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxAktiv" runat="server" Field="Aktiv" Text="Aktív" />
                                    <asp:Label ID="LabelCimUtcaCsopNev" runat="server" Text="Cím Utca Csop Név" />
                                    <BelneDex:DropDownListDB ID="DropDownListCsoportID" runat="server" Field="CsoportID" DataSourceID="dsCimUtcaCsopNev" DataValueField="ID" DataTextField="CsopNev" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></BelneDex:DropDownListDB>
                                    <uc:InputTextSimple ID="InputTextSimplePugyShortName" runat="server" Field="PugyShortName" Label="Pénzügy rövid név" />
                                    <uc:InputDate ID="InputDateModifyDate" runat="server" Field="ModifyDate" Label="Módosítás Date" />
                                    <asp:Label ID="lblModifyUserID" runat="server" />
                                    <BelneDex:TextBoxInPairs ID="TextBoxInPairsModifyUserID" runat="server" Field="ModifyUserID" />
                                    <asp:HyperLink ID="hLogView" runat="server" />
                                    <asp:Image ID="imgLogView" runat="server" />
                                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                                    <BelneDex:TextBoxDB ID="TextBoxDBUtcaNev" runat="server" Field="UtcaNev" />
                                    <asp:SqlDataSource ID="dsKozterulet" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT KozJellegID, Megnevezes FROM CimKozterJellege ORDER BY Megnevezes" />
                                    <asp:SqlDataSource ID="dsCimUtcaCsopNev" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT ID, CsopNev FROM CimUtcaCsop ORDER BY CsopNev" />
                                </asp:Panel>
                            </ContentTemplate>
                        </ajaxToolkit:TabPanel>
                    </ajaxToolkit:TabContainer>
                </asp:Panel>
            </ContentTemplate>
        </asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
