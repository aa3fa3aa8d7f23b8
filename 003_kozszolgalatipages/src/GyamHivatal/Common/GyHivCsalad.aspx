<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.Common.GyHivCsalad" %>
<asp:Content ID="ContentMaster" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewCsalad" runat="server" />
                <asp:SqlDataSource ID="dsCsalad" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivCsalad Q" />
            </ContentTemplate>
        </uc:SzukitoControl>
        <asp:Panel ID="PanelCsalad" runat="server">
            <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
                <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Család">
                    <ContentTemplate>
                        <%-- the family's first member: saved into GyHivCsaladTag with the new family --%>
                        <asp:Panel ID="PanelCsaladAdatok" runat="server">
                            <div id="masterChkLathat" runat="server">
                                <uc:MessageControl ID="MessageControlKorlatozottMaster" runat="server" />
                                <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKorlatozottMaster" runat="server" Field="Korlatozott" />
                            </div>
                            <asp:Label ID="LabelTagIDMaster" runat="server" />
                            <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelIDMaster" runat="server" ControlToValidate="TextBoxInPairsUgyfelIDMaster" Display="None" />
                            <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelIDMaster" runat="server" TargetControlID="RequiredFieldValidatorUgyfelIDMaster" />
                            <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelIDMaster" runat="server" Field="UgyfelID" />
                            <uc:BrowseButton ID="BrowseButtonUgyfel" runat="server" />
                            <uc:InputDropDown ID="InputDropDownRokoniAgIDMaster" runat="server" Field="RokoniAgID" />
                            <uc:InputDate ID="InputDateTagsagKezdeteMaster" runat="server" Field="TagsagKezdete" />
                            <uc:InputDate ID="InputDateTagsagVegeMaster" runat="server" Field="TagsagVege" />
                            <uc:MessageControl ID="MessageControlMaster" runat="server" />
                        </asp:Panel>
                        <uc:Popup ID="PopupRokoniAgM" runat="server" />
                        <uc:Popup ID="PopupUgyfel" runat="server" />
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
        </asp:Panel>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetail" ContentPlaceHolderID="DetailHolder" runat="server">
    <asp:Label ID="LabelCommentDetail" runat="server" />
    <asp:GridView ID="GridViewTag" runat="server" />
    <asp:SqlDataSource ID="dsTag" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivCsaladTag Q">
        <SelectParameters><asp:Parameter Name="kepzelt" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:Panel ID="PanelTag" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelJogcim" runat="server" HeaderText="Családtag">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatokTag" runat="server">
                        <div id="detChkLathat" runat="server">
                            <uc:MessageControl ID="MessageControlKorlatozottDetail" runat="server" />
                            <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKorlatozottDetail" runat="server" Field="Korlatozott" />
                        </div>
                        <asp:Label ID="LabelTagID" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorUgyfelID" runat="server" ControlToValidate="TextBoxInPairsUgyfelID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderUgyfelID" runat="server" TargetControlID="RequiredFieldValidatorUgyfelID" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:BrowseButton ID="BrowseButtonUgyfelID" runat="server" />
                        <uc:InputDropDown ID="InputDropDownRokoniAgID" runat="server" Field="RokoniAgID" />
                        <uc:InputDate ID="InputDateTagsagKezdete" runat="server" Field="TagsagKezdete" />
                        <uc:InputDate ID="InputDateTagsagVege" runat="server" Field="TagsagVege" />
                        <asp:Label ID="LabelKepzelt" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxCsaladdalEgyuttEl" runat="server" Field="CsaladdalEgyuttEl" />
                        <uc:InputDropDownSimple ID="InputDropDownSimpleSzulokKapcsolata" runat="server" Field="SzulokKapcsolata" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCsaladID" runat="server" Field="CsaladID" />
                        <asp:Panel ID="NeTorlodjonKiControlok" runat="server">
                            <BelneDex:TextBoxDB ID="TextBoxDBMasterkey" runat="server" />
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
