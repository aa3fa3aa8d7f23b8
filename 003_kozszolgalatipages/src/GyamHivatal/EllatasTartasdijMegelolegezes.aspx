<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.EllatasTartasdijMegelolegezes" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelAllapotFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
        <asp:Label ID="LabelElrendelesTipusFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListElrendelesTipusFeltetel" runat="server" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
        <asp:GridView ID="GridViewData" runat="server" OnSelectedIndexChanged="SelectedIndexChanged2" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.*, U.UgyfelNev, J.Folyositas, FP.EljarasAllapot, K.ElutasitasDatum AS ElutIdo FROM EllFelvetel F LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=F.UgyfelID LEFT OUTER JOIN EllJogcim J ON J.JogcimID=F.JogcimID LEFT OUTER JOIN GyHivTartasdijMegelloleg FP ON FP.FelvetelID=F.FelvetelID LEFT OUTER JOIN GyHivKerelemMain K ON K.ID=F.GyHivKerelemID WHERE F.ModulID=@modulid AND F.EllFormaID=17002">
            <SelectParameters><asp:Parameter Name="modulid" /></SelectParameters>
        </asp:SqlDataSource>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:UgyAlapAdatokKerelemmel ID="MyUgyAlapAdatok" runat="server" />
                        <uc:TartEloleg ID="MyTartEloleg" runat="server" />
                        <div id="DivPTELL" runat="server"></div>
                        <uc:PtellData ID="PtellDataBAsic" runat="server" />
                        <uc:BreakLine ID="BreakLine5" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleEllatasAzon" runat="server" Field="EllatasAzon" />
                        <uc:InputTextSimple ID="InputTextSimpleMegallapitAzon" runat="server" Field="MegallapitAzon" />
                        <uc:InputTextSimple ID="InputTextSimpleMegszAzon" runat="server" Field="MegszAzon" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlEllEloiras" runat="server" HeaderText="TempControlEllEloiras">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlEloiras" runat="server" />
                    <asp:SqlDataSource ID="dsEloiras" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllEloiras WHERE FelvetelID=@FelvetelID">
                        <SelectParameters><asp:SessionParameter Name="FelvetelID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:SqlDataSource ID="dsPenznem2" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:Panel ID="TempControlokEloiras" runat="server">
                        <uc:BreakLine ID="BreakLine1" runat="server" />
                        <asp:Label ID="LabelCaptionEloiras" runat="server" />
                        <uc:BreakLine ID="BreakLine2" runat="server" />
                        <asp:Label ID="LabelEloirasDatum" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorEloirasDatum" runat="server" ControlToValidate="TextBoxDBEloirasDatum" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEloirasDatum" runat="server" TargetControlID="RequiredFieldValidatorEloirasDatum" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEloirasDatum" runat="server" Field="EloirasDatum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderEloirasDatum" runat="server" TargetControlID="TextBoxDBEloirasDatum" Format="yyyy.MM.dd" />
                        <uc:MessageControl ID="MessageControlEloirasDatum" runat="server" />
                        <asp:Label ID="LabelPenzOsszeg" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorPenzOsszeg" runat="server" ControlToValidate="TextBoxDBPenzOsszeg" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPenzOsszeg" runat="server" TargetControlID="RequiredFieldValidatorPenzOsszeg" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPenzOsszeg" runat="server" Field="PenzOsszeg" />
                        <uc:HatarozatPlus ID="MyHatarozatPlus" runat="server" />
                        <uc:BreakLine ID="BreakLine3" runat="server" />
                        <uc:BirosagPlus ID="MyBirosagPlus" runat="server" />
                        <uc:BreakLine ID="BreakLine4" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListPenznemID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEloirasID" runat="server" Field="EloirasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBE_FelvetelID" runat="server" Field="E_FelvetelID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlPugyPenzugy" runat="server" HeaderText="TempControlPugyPenzugy">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlPenzugy" runat="server" />
                    <asp:SqlDataSource ID="dspenzugy" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM PugyPenzugy WHERE FelvetelID=@FelvetelID">
                        <SelectParameters><asp:SessionParameter Name="FelvetelID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:SqlDataSource ID="dspenznem_pugy" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <uc:PugyControl ID="PugyControlBase" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlPugyLevonas" runat="server" HeaderText="TempControlPugyLevonas">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlPugyLevonas" runat="server" />
                    <asp:SqlDataSource ID="dsLevonas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM pugylevonas WHERE FelvetelID=@FelvetelID">
                        <SelectParameters><asp:SessionParameter Name="FelvetelID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:SqlDataSource ID="dslevtipus" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <uc:LevonasControl ID="LevonasControlBase" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlEllSzunet" runat="server" HeaderText="TempControlEllSzunet">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlEllSzunet" runat="server" />
                    <asp:SqlDataSource ID="dsSzunet" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM EllSzunet WHERE FelvetelID=@FelvetelID">
                        <SelectParameters><asp:SessionParameter Name="FelvetelID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <uc:SzunetControl ID="SzunetControlBase" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelVisszafizetes" runat="server" HeaderText="Visszafizetes">
                <ContentTemplate>
                    <uc:ViszFizControl ID="ViszFizControlBase" runat="server" />
                    <uc:PtellInfo ID="PtellInfoBasic" runat="server" />
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
