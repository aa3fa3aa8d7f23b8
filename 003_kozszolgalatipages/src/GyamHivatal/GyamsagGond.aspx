<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.GyamsagGond" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivGyamGondAlattMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKerelemID" runat="server" Field="KerelemID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:UgyAdatFej ID="MyUgyAdatFej" runat="server" />
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:BreakLine ID="LCTesokElott" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHTartMinoseg" runat="server" Field="HTartMinoseg" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <asp:Label ID="LabelHGyamVGondnok" runat="server" />
                        <asp:DropDownList ID="DropDownListGyamFoTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="ValHGyamVGondnok" runat="server" ControlToValidate="DropDownListGyamFoTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="ValHGyamVGondnok" />
                        <asp:Label ID="LabelGyamTipus" runat="server" />
                        <asp:DropDownList ID="DropDownListGyamTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="ValGyamTipus" runat="server" ControlToValidate="DropDownListGyamTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender2" runat="server" TargetControlID="ValGyamTipus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHTartMinoseg2" runat="server" Field="HTartMinoseg2" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <asp:Label ID="LabelHGyamVGondnok2" runat="server" />
                        <asp:DropDownList ID="DropDownListGyamFoTipus2" runat="server" />
                        <asp:Label ID="LabelGyamTipus2" runat="server" />
                        <asp:DropDownList ID="DropDownListGyamTipus2" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxKirugas_" runat="server" Field="Kirugas" AutoPostBack="true" />
                        <asp:Panel ID="DivKirugas" runat="server" />
                        <asp:DropDownList ID="DropDownListKirugGyamOka_" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxGyamtiszMegsz_" runat="server" Field="GyamtiszMegsz" AutoPostBack="true" />
                        <asp:Panel ID="DivGyamtisz" runat="server" />
                        <asp:Label ID="LabelGyamtiszMegszSzama" runat="server" />
                        <asp:TextBox ID="TextBoxGyamtiszMegszSzama_" runat="server" />
                        <asp:Label ID="LabelGyamtiszMegszKelte" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyamtiszMegszKelte_" runat="server" Field="GyamtiszMegszKelte" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="TextBoxDBGyamtiszMegszKelte_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator5" runat="server" ControlToValidate="TextBoxDBGyamtiszMegszKelte_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <asp:Label ID="LabelGyamtiszMegszJogeros" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyamtiszMegszJogeros_" runat="server" Field="GyamtiszMegszJogeros" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtender7" runat="server" TargetControlID="TextBoxDBGyamtiszMegszJogeros_" Format="yyyy.MM.dd" />
                        <asp:CompareValidator ID="CompareValidator6" runat="server" ControlToValidate="TextBoxDBGyamtiszMegszJogeros_" Display="None" Operator="DataTypeCheck" Type="Date" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <div id="SzulokCaption" runat="server"></div>
                        <asp:Label ID="LBLSzuloCaption" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <asp:DropDownList ID="DropDownListGyamrOka_" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyRendHTartMinoseg_" runat="server" Field="GyRendHTartMinoseg" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <asp:Panel ID="Adatok2Panel" runat="server" />
                        <asp:DropDownList ID="DropDownListLeltarozottVagyon_" runat="server" />
                        <uc:MegszAdatai ID="MyMegszAdatai" runat="server" />
                        <asp:TextBox ID="TextBoxFeljegyzesek" runat="server" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE GyamsagID=@GyamsagID">
                            <SelectParameters><asp:SessionParameter Name="GyamsagID" /></SelectParameters>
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
