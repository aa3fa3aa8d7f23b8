<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Csalad" %>
<asp:Content ID="ContentMaster" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewCsalad" runat="server" DataKeyNames="CsaladID" />
                <asp:SqlDataSource ID="dsCsalad" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT C.* FROM SzeCsalad C" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelCsalad" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Család">
                <ContentTemplate>
                    <asp:Panel ID="PanelCsaladAdatok" runat="server">
                        <div id="masterChkLathat" runat="server">
                            <uc:MessageControl ID="MessageControlKorlatozottMaster" runat="server" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKorlatozottMaster" runat="server" />
                        </div>
                        <asp:Label ID="LabelTagIDMaster" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelIDMaster" runat="server" ControlToValidate="TextBoxInPairsUgyfelIDMaster" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelIDMaster" runat="server" TargetControlID="RequiredFieldValidatorUgyfelIDMaster" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelIDMaster" runat="server" />
                        <uc:BrowseButton ID="BrowseButtonUgyfel" runat="server" />
                        <uc:InputDropDown ID="InputDropDownCsaladiOsszetetelID" runat="server" />
                        <uc:InputDropDown ID="InputDropDownRokoniAgIDMaster" runat="server" />
                        <uc:InputDate ID="InputDateTagsagKezdeteMaster" runat="server" />
                        <uc:InputDate ID="InputDateTagsagVegeMaster" runat="server" />
                        <uc:MessageControl ID="MessageControlMaster" runat="server" />
                    </asp:Panel>
                    <uc:Popup ID="PopupRokoniAgM" runat="server" />
                    <uc:Popup ID="PopupUgyfel" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <asp:Label ID="LabelCommentDetail" runat="server" />
    <asp:GridView ID="GridViewTag" runat="server" DataKeyNames="ID">
        <Columns>
            <asp:BoundField DataField="KepzeltSzemely" HeaderText="Képzelt személy" />
        </Columns>
    </asp:GridView>
    <%-- kepzelt is a single space, or the text of the filter on imaginary persons (modules 13 and 14) --%>
    <asp:SqlDataSource ID="dsTag" runat="server" ConnectionString="<%$ ConnS: %>"
        SelectCommand="SELECT T.*, U.UgyfelNev, U.KepzeltSzemely FROM SzeCsaladTag T INNER JOIN SzeUgyfel U ON U.UgyfelID = T.UgyfelID WHERE (@kepzelt = ' ' OR U.KepzeltSzemely IS NULL)">
        <SelectParameters>
            <asp:Parameter Name="kepzelt" />
        </SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="PanelTag" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelJogcim" runat="server" HeaderText="Családtag">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatokTag" runat="server">
                        <div id="detChkLathat" runat="server">
                            <uc:MessageControl ID="MessageControlKorlatozottDetail" runat="server" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKorlatozottDetail" runat="server" />
                        </div>
                        <asp:Label ID="LabelTagID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" ValidationGroup="InsDetailData" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" />
                        <uc:BrowseButton ID="BrowseButtonUgyfelID" runat="server" />
                        <uc:InputDropDown ID="InputDropDownRokoniAgID" runat="server" />
                        <uc:InputDate ID="InputDateTagsagKezdete" runat="server" />
                        <uc:InputDate ID="InputDateTagsagVege" runat="server" />
                        <asp:Label ID="LabelKepzelt" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsaladdalEgyuttEl" runat="server" AutoPostBack="true" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCsaladID" runat="server" Style="display: none" />
                        <asp:Panel ID="NeTorlodjonKiControlok" runat="server">
                            <BelneDex:TextBoxDB ID="TextBoxDBMasterkey" runat="server" Style="display: none" />
                        </asp:Panel>
                        <uc:MessageControl ID="MessageControlDetailError" runat="server" />
                    </asp:Panel>
                    <uc:Popup ID="PopupUgyfelID" runat="server" />
                    <uc:Popup ID="PopupRokoniAg" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
