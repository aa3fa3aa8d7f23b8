<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Common.Tablazat" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:UpdatePanel ID="UpdatePanelUgyfel" runat="server">
        <ContentTemplate>
            <asp:Panel ID="PanelFieldsUgyfel" runat="server">
                <asp:Label ID="LabelCaptionCaptionKerelem" runat="server" Text="Ügyfél adatai" />
                <asp:GridView ID="GridViewFieldsUgyfel" runat="server" DataKeyNames="FieldID" />
                <asp:SqlDataSource ID="dsMasterUgyfel" runat="server" ConnectionString="<%$ ConnS: %>" />
                <asp:ImageButton ID="ImageButtonRight" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="Right_Click" CausesValidation="false" />
                <asp:ImageButton ID="ImageButtonLeft" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="Left_Click" CausesValidation="false" />
            </asp:Panel>
            <asp:Panel ID="PanelSelectedFieldsUgyfel" runat="server">
                <asp:Label ID="LabelSelectedFieldsUgyfel" runat="server" Text="Kiválasztott ügyféladatok" />
                <asp:GridView ID="GridViewSelectedFieldsUgyfel" runat="server" DataKeyNames="FieldID" />
                <asp:SqlDataSource ID="dsDetailUgyfel" runat="server" ConnectionString="<%$ ConnS: %>" />
                <asp:UpdatePanel ID="UpdatePanelEllatas" runat="server">
                    <ContentTemplate>
                        <asp:Panel ID="PanelFieldsEllatas" runat="server">
                            <asp:Label ID="LabelFieldsEllatas" runat="server" Text="Ellátás adatai" />
                            <asp:GridView ID="GridViewFieldsEllatas" runat="server" DataKeyNames="FieldID" />
                            <asp:SqlDataSource ID="dsMasterEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                        </asp:Panel>
                        <asp:Panel ID="PanelButtonEllatas" runat="server">
                            <asp:ImageButton ID="ImageButtonRightEllatas" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="Right_Click_Ellatas" CausesValidation="false" />
                            <asp:ImageButton ID="ImageButtonLeftEllatas" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="Left_Click_Ellatas" CausesValidation="false" />
                        </asp:Panel>
                        <asp:Panel ID="PanelSelectedFieldsEllatas" runat="server">
                            <asp:Label ID="LabelSelectedFieldsEllatas" runat="server" Text="Kiválasztott ellátásadatok" />
                            <asp:GridView ID="GridViewSelectedFieldsEllatas" runat="server" DataKeyNames="FieldID" />
                            <asp:SqlDataSource ID="dsDetailEllatas" runat="server" ConnectionString="<%$ ConnS: %>" />
                            <asp:UpdatePanel ID="UpdatePanelSzuneteles" runat="server">
                                <ContentTemplate>
                                    <asp:Panel ID="PanelFieldsSzuneteles" runat="server">
                                        <asp:Label ID="LabelFieldsSzuneteles" runat="server" Text="Szünetelés adatai" />
                                        <asp:GridView ID="GridViewFieldsSzuneteles" runat="server" DataKeyNames="FieldID" />
                                        <asp:SqlDataSource ID="dsMasterSzuneteles" runat="server" ConnectionString="<%$ ConnS: %>" />
                                    </asp:Panel>
                                    <asp:Panel ID="PanelSzuneteles" runat="server">
                                        <asp:ImageButton ID="ImageButtonRightSzuneteles" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="Right_Click_Szuneteles" CausesValidation="false" />
                                        <asp:ImageButton ID="ImageButtonLeftSzuneteles" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="Left_Click_Szuneteles" CausesValidation="false" />
                                    </asp:Panel>
                                    <asp:Panel ID="PanelSelectedFieldsSzuneteles" runat="server">
                                        <asp:Label ID="LabelSelectedFieldsSzuneteles" runat="server" Text="Kiválasztott szünetelésadatok" />
                                        <asp:GridView ID="GridViewSelectedFieldsSzuneteles" runat="server" DataKeyNames="FieldID" />
                                        <asp:SqlDataSource ID="dsDetailSzuneteles" runat="server" ConnectionString="<%$ ConnS: %>" />
                                        <asp:UpdatePanel ID="UpdatePanelPenzugy" runat="server">
                                            <ContentTemplate>
                                                <asp:Panel ID="PanelFieldsPenzugy" runat="server">
                                                    <asp:Label ID="LabelFieldsPenzugy" runat="server" Text="Pénzügyi adatok" />
                                                    <asp:GridView ID="GridViewFieldsPenzugy" runat="server" DataKeyNames="FieldID" />
                                                    <asp:SqlDataSource ID="dsMasterPenzugy" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                </asp:Panel>
                                                <asp:Panel ID="PanelPenzugy" runat="server">
                                                    <asp:ImageButton ID="ImageButtonRightPenzugy" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="Right_Click_Penzugy" CausesValidation="false" />
                                                    <asp:ImageButton ID="ImageButtonLeftPenzugy" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="Left_Click_Penzugy" CausesValidation="false" />
                                                </asp:Panel>
                                                <asp:Panel ID="PanelSelectedFieldsPenzugy" runat="server">
                                                    <asp:Label ID="LabelSelectedFieldsPenzugy" runat="server" Text="Kiválasztott pénzügyi adatok" />
                                                    <asp:GridView ID="GridViewSelectedFieldsPenzugy" runat="server" DataKeyNames="FieldID" />
                                                    <asp:SqlDataSource ID="dsDetailPenzugy" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                    <asp:UpdatePanel ID="UpdatePanelExtractDat" runat="server">
                                                        <ContentTemplate>
                                                            <asp:Panel ID="PanelFieldsExtractDat" runat="server">
                                                                <asp:Label ID="LabelFieldsExtractDat" runat="server" Text="Egyéb adatok" />
                                                                <asp:GridView ID="GridViewFieldsExtractDat" runat="server" DataKeyNames="FieldID" />
                                                                <asp:SqlDataSource ID="dsMasterExtractDat" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                            </asp:Panel>
                                                            <asp:Panel ID="PanelExtractDat" runat="server">
                                                                <asp:ImageButton ID="ImageButtonRightExtractDat" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_RIGHT_24_24.png" OnClick="Right_Click_ExtractDat" CausesValidation="false" />
                                                                <asp:ImageButton ID="ImageButtonLeftExtractDat" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_24_24.png" OnClick="Left_Click_ExtractDat" CausesValidation="false" />
                                                            </asp:Panel>
                                                            <asp:Panel ID="PanelSelectedFieldsExtractDat" runat="server">
                                                                <asp:Label ID="LabelSelectedFieldsExtractDat" runat="server" Text="Kiválasztott egyéb adatok" />
                                                                <asp:GridView ID="GridViewSelectedFieldsExtractDat" runat="server" DataKeyNames="FieldID" />
                                                                <asp:SqlDataSource ID="dsDetailExtractDat" runat="server" ConnectionString="<%$ ConnS: %>" />
                                                                <asp:UpdatePanel ID="UpdatePanelExcel" runat="server">
                                                                    <ContentTemplate>
                                                                        <asp:Panel ID="PanelExcel" runat="server">
                                                                            <asp:Label ID="LabelAllTip" runat="server" Text="Kimenet" />
                                                                            <asp:DropDownList ID="DropDownListAllTip" runat="server">
                                                                                <asp:ListItem Value="0" Text="CSV" />
                                                                                <asp:ListItem Value="2" Text="Excel 97-2003 (xls)" />
                                                                                <asp:ListItem Value="3" Text="Excel (xlsx)" Selected="True" />
                                                                            </asp:DropDownList>
                                                                            <asp:HyperLink ID="hyl" runat="server" Visible="false" />
                                                                            <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                                                                                <ContentTemplate>
                                                                                    <asp:ImageButton ID="ImageButtonLevalogat" runat="server" ImageUrl="~/images_elemek/KSZH_START_28x28.png" OnClick="Levalogat_Click" CausesValidation="false" />
                                                                                    <asp:ImageButton ID="ImageButtonCancel" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_28_28.png" OnClick="Cancel_Click" CausesValidation="false" />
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
