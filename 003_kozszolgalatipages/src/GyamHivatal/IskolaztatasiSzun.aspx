<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.IskolaztatasiSzun" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <div id="DivAutoStart" runat="server"></div>
            <uc:MessageControl ID="MCAutoStart" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivIskolaztatasiSzunetMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <asp:Label ID="LabelDatum1" runat="server" />
                        <asp:Label ID="Label2Datum" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBDatum" runat="server" Field="Datum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderDatum" runat="server" TargetControlID="TextBoxDBDatum" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator6" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:RequiredFieldValidator ID="ValTextBoxDBDatum" runat="server" ControlToValidate="TextBoxDBDatum" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="ValTextBoxDBDatum" />
                        <asp:Label ID="LabelIratSzam" runat="server" />
                        <asp:TextBox ID="TextBoxIratSzam" runat="server" />
                        <asp:RequiredFieldValidator ID="ValTextBoxIratSzam" runat="server" ControlToValidate="TextBoxIratSzam" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender3" runat="server" TargetControlID="ValTextBoxIratSzam" />
                        <uc:MessageControl ID="RequiredUgyiratszam" runat="server" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <asp:Label ID="LabelJogosultSzemely" runat="server" />
                        <asp:DropDownList ID="DropDownListJogosult" runat="server" AutoPostBack="true" />
                        <asp:RequiredFieldValidator ID="RFVJogosult" runat="server" ControlToValidate="DropDownListJogosult" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="CompareValidator1" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Label ID="LabelFennallSzunetOka" runat="server" />
                        <asp:DropDownList ID="DropDownListFennallSzunetOka_" runat="server" />
                        <asp:Label ID="LabelKezdemenyezes_" runat="server" />
                        <asp:DropDownList ID="DropDownListKezdemenyezes_" runat="server" AutoPostBack="true" />
                        <uc:MessageControl ID="MCKezdemenyezes" runat="server" />
                        <asp:Label ID="LabelElerte50Orat1_" runat="server" />
                        <asp:Label ID="LabelElerte50Orat2_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBElerte50Orat_" runat="server" Field="Elerte50Orat" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="TextBoxDBElerte50Orat_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="TextBoxDBElerte50Orat_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVedelembeVetel_" runat="server" Field="VedelembeVetel" />
                        <asp:Label ID="LabelEsetiGondnKirend" runat="server" />
                        <asp:DropDownList ID="DropDownListEsetiGondnKirend_" runat="server" />
                        <asp:Label ID="LabelEsetiGID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsEsetiGID_" runat="server" Field="EsetiGID" />
                        <uc:BrowseButton ID="BrowseButtonEsetiGIDBrowse" runat="server" />
                        <asp:Label ID="LabelMegszoka" runat="server" />
                        <asp:DropDownList ID="DropDownListStatMegszunOka_" runat="server" />
                        <asp:Label ID="LabelStatSzunRGYK" runat="server" />
                        <asp:DropDownList ID="DropDownListStatSzunRGYK_" runat="server" />
                        <uc:Popup ID="PopupKijelEsetGondnok" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE IskolaztatasiSzunetID=@IskolaztatasiSzunetID">
                            <SelectParameters><asp:SessionParameter Name="IskolaztatasiSzunetID" /></SelectParameters>
                        </asp:SqlDataSource>
                        <uc:ElovezetesParams ID="MyElovezetesControl" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelFelulvizsgalat" runat="server" HeaderText="Felulvizsgalat">
                <ContentTemplate>
                    <uc:FelulvControls ID="MyFelulvControls" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
