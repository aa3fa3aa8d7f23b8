<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Besorolas" %>
<asp:Content ID="ContentMaster" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Panel ID="Panel3" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewEllatas" runat="server" DataKeyNames="BesorolasID" />
                <%-- the KSH parameter of the request narrows the list after the (1=1) placeholder --%>
                <asp:SqlDataSource ID="dsBesorolas" runat="server" ConnectionString="<%$ ConnS: %>"
                    SelectCommand="SELECT B.* FROM EllBesorolas B WHERE (1=1) AND (B.ModulID=@ModulID) AND (B.DBTipus=2 OR B.DBTipus=@DBTipus)">
                    <SelectParameters>
                        <asp:Parameter Name="ModulID" />
                        <asp:Parameter Name="DBTipus" />
                    </SelectParameters>
                </asp:SqlDataSource>
            </ContentTemplate>
        </uc:SzukitoControl>
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelMaster" runat="server" HeaderText="Besorolás">
                <ContentTemplate>
                    <asp:Panel ID="PanelEllatasAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturnMaster" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewJogcim" runat="server" DataKeyNames="JogcimBesorolasID" />
            <asp:SqlDataSource ID="dsJogcim" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT J.* FROM EllJogcimBesorolas J" />
        </ContentTemplate>
    </uc:SzukitoControl>
    <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
        <ajaxToolkit:TabPanel ID="TabPanelDetail" runat="server" HeaderText="Jogcímek">
            <ContentTemplate>
                <asp:Panel ID="PanelAdatokJogcim" runat="server">
                    <BelneDex:TextBoxDB ID="TextBoxDBBesorolasID" runat="server" Style="display: none" />
                    <div id="DivJogcimSzukit" runat="server">
                        <asp:DropDownList ID="DDLEv" runat="server" AutoPostBack="true">
                            <asp:ListItem Value="0" Text="Minden ellátás" />
                            <asp:ListItem Value="1" Text="A statisztikai időszakban folyósított ellátások" />
                        </asp:DropDownList>
                    </div>
                    <uc:InputDropDown ID="InputDropDownEllFormaID" runat="server" AutoPostBack="true" />
                    <uc:InputDropDown ID="InputDropDownJogcimID" runat="server" AutoPostBack="true" />
                    <asp:CheckBox ID="CheckBoxMindenJogcimre" runat="server" Text="Minden jogcímre" />
                    <BelneDex:TextBoxDB ID="TextBoxDBEllFormaID" runat="server" Style="display: none" />
                    <BelneDex:TextBoxDB ID="TextBoxDBJogcimID" runat="server" Style="display: none" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Style="display: none" />
                    <BelneDex:TextBoxDB ID="TextBoxDBRogzitesDatuma" runat="server" Style="display: none" />
                </asp:Panel>
            </ContentTemplate>
        </ajaxToolkit:TabPanel>
    </ajaxToolkit:TabContainer>
</asp:Content>
