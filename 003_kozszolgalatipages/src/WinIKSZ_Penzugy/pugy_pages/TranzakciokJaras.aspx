<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.TranzakciokJaras" %>
<asp:Content ID="ContentMasterHolder" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Panel ID="PanelPlusSzukito" runat="server">
        <uc:DateYearAndMonthControl ID="DateYearAndMonthControlFelt" runat="server" />
        <uc:ChangeDatabase ID="Databases" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PanelKodtarak" runat="server">
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewMasterTranzakciok" runat="server" DataKeyNames="ID" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="TranzakcioID" HeaderText="Tranzakció" />
                        <asp:BoundField DataField="RogzitesDatuma" HeaderText="Rögzítés" DataFormatString="{0:yyyy.MM.dd}" />
                        <asp:BoundField DataField="Utalas_Tipus" HeaderText="Utalás típusa" />
                        <asp:BoundField DataField="RogzitoNev" HeaderText="Rögzítő" />
                        <asp:BoundField DataField="dbname" HeaderText="Település" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsTranzakcio" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT 0 AS ID, T.TranzakcioID, T.RogzitesDatuma, T.Utalas_Tipus, U.TeljesNev AS RogzitoNev FROM PugyTranzakcio T LEFT OUTER JOIN AdmUser U ON T.UserID=U.UserID WHERE dbo.FirstDayOfMonth(T.RogzitesDatuma)=@Datum" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="PanelPopup" runat="server">
        <div id="div_DeleteButton" runat="server"></div>
        <asp:ImageButton ID="ImageButtonMaster_DeleteButton" runat="server" />
        <asp:Label ID="LblMaster_DeleteButton" runat="server" />
        <ajaxToolkit:ConfirmButtonExtender ID="Master_DeleteButton_ConfirmButtonExtender" runat="server" TargetControlID="ImageButtonMaster_DeleteButton" />
    </asp:Panel>
    <asp:Panel ID="PanelMaster_DeleteButton" runat="server">
        <asp:Label ID="LabelMaster_DeleteButton" runat="server" />
        <asp:ImageButton ID="ImageButtonMaster_DeleteButtonYES" runat="server" />
        <asp:ImageButton ID="ImageButtonMaster_DeleteButtonNO" runat="server" />
        <ajaxToolkit:ModalPopupExtender ID="ModalPopupExtenderMaster_DeleteButton" runat="server" TargetControlID="ModalPopupExtenderMaster_DeleteButtonTarget" PopupControlID="PanelMaster_DeleteButton" />
        <asp:Button ID="ModalPopupExtenderMaster_DeleteButtonTarget" runat="server" Style="display: none" />
    </asp:Panel>
    <asp:Panel ID="Panel3" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Tranzakció adatai">
                <ContentTemplate>
                    <asp:Panel ID="PanelTranzakciok" runat="server">
                        <asp:Label ID="LabelCaptionTranzakcioAdatai" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleTranzakcioID" runat="server" Field="TranzakcioID" />
                        <uc:InputTextSimple ID="InputTextSimpleRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <asp:Label ID="LabelRogzitoID" runat="server" />
                        <asp:DropDownList ID="DropDownListRogzitoID" runat="server" DataSourceID="DSRogzitoID" DataTextField="TeljesNev" DataValueField="UserID" />
                        <asp:SqlDataSource ID="DSRogzitoID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT UserID, TeljesNev FROM AdmUser ORDER BY TeljesNev" />
                        <uc:InputTextSimple ID="InputTextSimpleUtalas_Tipus" runat="server" Field="Utalas_Tipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDatabaseMaster" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetailHolder" ContentPlaceHolderID="DetailHolder" runat="server">
    <asp:Panel ID="PanelKodtarakDetail" runat="server">
        <uc:SzukitoControl ID="SzukitoControlDetail" runat="server">
            <ContentTemplate>
                <asp:GridView ID="GridViewTetel" runat="server" DataKeyNames="PugyBontasID" AutoGenerateColumns="false">
                    <Columns>
                        <asp:BoundField DataField="PugyBontasID" HeaderText="Azonosító" />
                        <asp:BoundField DataField="CimzettNev" HeaderText="Címzett" />
                        <asp:BoundField DataField="FelvUgyiratSzam" HeaderText="Ügyiratszám" />
                        <asp:BoundField DataField="EsedekesDatum" HeaderText="Esedékes" DataFormatString="{0:yyyy.MM.dd}" />
                        <asp:BoundField DataField="Osszeg" HeaderText="Összeg" />
                        <asp:BoundField DataField="EllForma" HeaderText="Ellátás" />
                        <asp:BoundField DataField="UgyfelNev" HeaderText="Ügyfél" />
                        <asp:BoundField DataField="Jogcim" HeaderText="Jogcím" />
                        <asp:BoundField DataField="CimzettSzamlaszam" HeaderText="Számlaszám" />
                        <asp:BoundField DataField="UtalasCim" HeaderText="Utalási cím" />
                    </Columns>
                </asp:GridView>
                <asp:SqlDataSource ID="dsTetel" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT B.PugyBontasID, B.CimzettNev, B.FelvUgyiratSzam, B.EsedekesDatum, B.Osszeg, B.EllForma, B.UgyfelNev, B.Jogcim, B.CimzettSzamlaszam, B.UtalasCim, B.TranzakcioID FROM PugyBontasView B WHERE 1=1" />
            </ContentTemplate>
        </uc:SzukitoControl>
    </asp:Panel>
    <asp:Panel ID="Panel2" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerDetail" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanelTetelek" runat="server" HeaderText="Tételek">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatokTag" runat="server">
                        <uc:InputTextSimple ID="InputTextSimpleCimzettNev" runat="server" Field="CimzettNev" />
                        <uc:InputTextSimple ID="InputTextSimpleFelvUgyiratSzam" runat="server" Field="FelvUgyiratSzam" />
                        <uc:InputTextSimple ID="InputTextSimpleEsedekesDatum" runat="server" Field="EsedekesDatum" />
                        <uc:InputTextSimple ID="InputTextSimpleOsszeg" runat="server" Field="Osszeg" />
                        <uc:InputTextSimple ID="InputTextSimpleEllForma" runat="server" Field="EllForma" />
                        <uc:InputTextSimple ID="InputTextSimpleUgyfelNev" runat="server" Field="UgyfelNev" />
                        <uc:InputTextSimple ID="InputTextSimpleJogcim" runat="server" Field="Jogcim" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTranzakcioID" runat="server" Field="TranzakcioID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDatabaseDetail" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPugyBontasID" runat="server" Field="PugyBontasID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server" UpdateMode="Conditional">
        <ContentTemplate>
            <asp:Panel ID="PanelExcel" runat="server">
                <asp:Label ID="LabelAllTip" runat="server" />
                <asp:DropDownList ID="DropDownListAllTip" runat="server">
                    <asp:ListItem Value="0" Text="Excel (xls) fájlba (ODBC)" />
                    <asp:ListItem Value="1" Text="Excel (Csv) fájlba" />
                    <asp:ListItem Value="2" Text="Excel (xls) fájlba" />
                    <asp:ListItem Value="3" Text="Excel (xlsx) fájlba" />
                </asp:DropDownList>
                <asp:HyperLink ID="hyl" runat="server" />
            </asp:Panel>
            <asp:Panel ID="PanelExcelExportHivVALNORIA" runat="server">
                <asp:ImageButton ID="ImageButton_ExcelExport" runat="server" />
                <asp:Label ID="LblExcelExportButton" runat="server" />
            </asp:Panel>
            <asp:Panel ID="PanelExcelExportHivMELDANIX" runat="server">
                <asp:ImageButton ID="ImageButton_ExcelExport_Ap" runat="server" />
                <asp:Label ID="LblExcelExportButton_Ap" runat="server" />
                <asp:ImageButton ID="ImageButton_ExcelExport_Gyod" runat="server" />
                <asp:Label ID="LblExcelExportButton_Gyod" runat="server" />
                <asp:ImageButton ID="ImageButton_ExcelExport_Id" runat="server" />
                <asp:Label ID="LblExcelExportButton_Id" runat="server" />
                <asp:ImageButton ID="ImageButton_ExcelExport_Fht" runat="server" />
                <asp:Label ID="LblExcelExportButton_Fht" runat="server" />
                <asp:ImageButton ID="ImageButton_ExcelExport_Gy" runat="server" />
                <asp:Label ID="LblExcelExportButton_Gy" runat="server" />
                <asp:ImageButton ID="ImageButton_ExcelExport_Oth" runat="server" />
                <asp:Label ID="LblExcelExportButton_Oth" runat="server" />
            </asp:Panel>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
