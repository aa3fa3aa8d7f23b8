<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.Tablazat" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdatePanel ID="UpdatePanelUgyfel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelFieldsUgyfel" runat="server">
                <asp:Label ID="LabelCaptionCaptionKerelem" runat="server" Text="Caption Caption Kerelem" />
                <asp:GridView ID="GridViewFieldsUgyfel" runat="server" />
                <asp:SqlDataSource ID="dsMasterUgyfel" runat="server" ConnectionString="<%$ ConnS: %>" />
                <asp:ImageButton ID="ImageButtonRight" runat="server" CausesValidation="false" />
                <asp:ImageButton ID="ImageButtonLeft" runat="server" CausesValidation="false" />
            </asp:Panel>
            <asp:Panel ID="PanelSelectedFieldsUgyfel" runat="server">
                <asp:Label ID="LabelSelectedFieldsUgyfel" runat="server" Text="Selected Fields Ügyfél" />
                <asp:GridView ID="GridViewSelectedFieldsUgyfel" runat="server" />
                <asp:SqlDataSource ID="dsDetailUgyfel" runat="server" ConnectionString="<%$ ConnS: %>" />
                <asp:UpdatePanel ID="UpdatePanelEllatas" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="PanelFieldsEllatas" runat="server">
                            <asp:Label ID="LabelFieldsEllatas" runat="server" Text="Fields Ellátás" />
                            <asp:GridView ID="GridViewFieldsEllatas" runat="server" />
                            <asp:SqlDataSource ID="dsMasterEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                        </asp:Panel>
                        <asp:Panel ID="PanelButtonEllatas" runat="server">
                            <asp:ImageButton ID="ImageButtonRightEllatas" runat="server" CausesValidation="false" />
                            <asp:ImageButton ID="ImageButtonLeftEllatas" runat="server" CausesValidation="false" />
                        </asp:Panel>
                        <asp:Panel ID="PanelSelectedFieldsEllatas" runat="server">
                            <asp:Label ID="LabelSelectedFieldsEllatas" runat="server" Text="Selected Fields Ellátás" />
                            <asp:GridView ID="GridViewSelectedFieldsEllatas" runat="server" />
                            <asp:SqlDataSource ID="dsDetailEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                            <asp:UpdatePanel ID="UpdatePanelSzuneteles" runat="server">
                                <ContentTemplate>
                                    <asp:Panel ID="PanelFieldsSzuneteles" runat="server">
                                        <asp:Label ID="LabelFieldsSzuneteles" runat="server" Text="Fields Szuneteles" />
                                        <asp:GridView ID="GridViewFieldsSzuneteles" runat="server" />
                                        <asp:SqlDataSource ID="dsMasterSzuneteles" runat="server" ConnectionString="<%$ ConnS: %>" />
                                    </asp:Panel>
                                    <asp:Panel ID="PanelSzuneteles" runat="server">
                                        <asp:ImageButton ID="ImageButtonRightSzuneteles" runat="server" CausesValidation="false" />
                                        <asp:ImageButton ID="ImageButtonLeftSzuneteles" runat="server" CausesValidation="false" />
                                    </asp:Panel>
                                    <asp:Panel ID="PanelSelectedFieldsSzuneteles" runat="server">
                                        <asp:Label ID="LabelSelectedFieldsSzuneteles" runat="server" Text="Selected Fields Szuneteles" />
                                        <asp:GridView ID="GridViewSelectedFieldsSzuneteles" runat="server" />
                                        <asp:SqlDataSource ID="dsDetailSzuneteles" runat="server" ConnectionString="<%$ ConnS: %>" />
                                        <asp:UpdatePanel ID="UpdatePanelPenzugy" runat="server">
                                            <ContentTemplate>
                                                <asp:Panel ID="PanelFieldsPenzugy" runat="server">
                                                    <asp:Label ID="LabelFieldsPenzugy" runat="server" Text="Fields Penzugy" />
                                                    <asp:GridView ID="GridViewFieldsPenzugy" runat="server" />
                                                    <asp:SqlDataSource ID="dsMasterPenzugy" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                </asp:Panel>
                                                <asp:Panel ID="PanelPenzugy" runat="server">
                                                    <asp:ImageButton ID="ImageButtonRightPenzugy" runat="server" CausesValidation="false" />
                                                    <asp:ImageButton ID="ImageButtonLeftPenzugy" runat="server" CausesValidation="false" />
                                                </asp:Panel>
                                                <asp:Panel ID="PanelSelectedFieldsPenzugy" runat="server">
                                                    <asp:Label ID="LabelSelectedFieldsPenzugy" runat="server" Text="Selected Fields Penzugy" />
                                                    <asp:GridView ID="GridViewSelectedFieldsPenzugy" runat="server" />
                                                    <asp:SqlDataSource ID="dsDetailPenzugy" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                    <asp:UpdatePanel ID="UpdatePanelExtractDat" runat="server">
                                                        <ContentTemplate>
                                                            <asp:Panel ID="PanelFieldsExtractDat" runat="server">
                                                                <asp:Label ID="LabelFieldsExtractDat" runat="server" Text="Fields Extract Dat" />
                                                                <asp:GridView ID="GridViewFieldsExtractDat" runat="server" />
                                                                <asp:SqlDataSource ID="dsMasterExtractDat" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                            </asp:Panel>
                                                            <asp:Panel ID="PanelExtractDat" runat="server">
                                                                <asp:ImageButton ID="ImageButtonRightExtractDat" runat="server" CausesValidation="false" />
                                                                <asp:ImageButton ID="ImageButtonLeftExtractDat" runat="server" CausesValidation="false" />
                                                            </asp:Panel>
                                                            <asp:Panel ID="PanelSelectedFieldsExtractDat" runat="server">
                                                                <asp:Label ID="LabelSelectedFieldsExtractDat" runat="server" Text="Selected Fields Extract Dat" />
                                                                <asp:GridView ID="GridViewSelectedFieldsExtractDat" runat="server" />
                                                                <asp:SqlDataSource ID="dsDetailExtractDat" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                                <asp:UpdatePanel ID="UpdatePanelExcel" runat="server">
                                                                    <ContentTemplate>
                                                                        <asp:Panel ID="PanelExcel" runat="server">
                                                                            <asp:Label ID="LabelAllTip" runat="server" Text="All Tip" />
                                                                            <asp:DropDownList ID="DropDownListAllTip" runat="server" />
                                                                            <asp:HyperLink ID="hyl" runat="server" />
                                                                            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                                                                                <ContentTemplate>
                                                                                    <asp:ImageButton ID="ImageButtonLevalogat" runat="server" CausesValidation="false" />
                                                                                    <asp:ImageButton ID="ImageButtonCancel" runat="server" CausesValidation="false" />
                                                                                    <uc:MessageControl ID="MessageControlGridMasertcontrol" runat="server" />
                                                                                    <asp:UpdateProgress ID="UpdateProgress1" runat="server"><ProgressTemplate></ProgressTemplate></asp:UpdateProgress>
                                                                                </ContentTemplate>
                                                                            </asp:UpdatePanel>
                                                                        </asp:Panel>
                                                                    </ContentTemplate>
                                                                </asp:UpdatePanel>
                                                            </asp:Panel>
                                                        </ContentTemplate>
                                                    </asp:UpdatePanel>
                                                </asp:Panel>
                                            </ContentTemplate>
                                        </asp:UpdatePanel>
                                    </asp:Panel>
                                </ContentTemplate>
                            </asp:UpdatePanel>
                        </asp:Panel>
                    </ContentTemplate>
                </asp:UpdatePanel>
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
