<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.EllatasOtthonteremtesiTam" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Label ID="LabelAllapotFeltetel" runat="server" />
        <asp:DropDownList ID="DropDownListAllapotFeltetel" runat="server" />
        <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
        <asp:GridView ID="GridViewData" runat="server" OnSelectedIndexChanged="SelectedIndexChanged2" />
        <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT F.*, U.UgyfelNev, J.Folyositas, FP.EljarasAllapot, K.ElutasitasDatum AS ElutIdo FROM EllFelvetel F LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=F.UgyfelID LEFT OUTER JOIN EllJogcim J ON J.JogcimID=F.JogcimID LEFT OUTER JOIN GyHivOtthonTerTam FP ON FP.FelvetelID=F.FelvetelID LEFT OUTER JOIN GyHivKerelemMain K ON K.ID=F.GyHivKerelemID WHERE F.ModulID=@modulid AND F.EllFormaID=17001">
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
                        <uc:DataOtthonT ID="MyDataOtthonT" runat="server" />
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
                        <asp:Label ID="LabelEloirasDatum" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorEloirasDatum" runat="server" ControlToValidate="TextBoxDBEloirasDatum" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderEloirasDatum" runat="server" TargetControlID="RequiredFieldValidatorEloirasDatum" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderEloirasDatum" runat="server" TargetControlID="TextBoxDBEloirasDatum" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEloirasDatum" runat="server" Field="EloirasDatum" />
                        <ajaxToolkit:CalendarExtender ID="CalendarExtenderEloirasDatum" runat="server" TargetControlID="TextBoxDBEloirasDatum" Format="yyyy.MM.dd" />
                        <uc:MessageControl ID="MessageControlEloirasDatum" runat="server" />
                        <asp:Label ID="LabelPenzOsszeg" runat="server" />
                        <asp:RequiredFieldValidator ID="RequiredFieldValidatorPenzOsszeg" runat="server" ControlToValidate="TextBoxDBPenzOsszeg" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtenderPenzOsszeg" runat="server" TargetControlID="RequiredFieldValidatorPenzOsszeg" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderPenzOsszeg" runat="server" TargetControlID="TextBoxDBPenzOsszeg" />
                        <BelneDex:TextBoxDB ID="TextBoxDBPenzOsszeg" runat="server" Field="PenzOsszeg" />
                        <BelneDex:DropDownListDB ID="DropDownListPenznemID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEloirasID" runat="server" Field="EloirasID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBE_FelvetelID" runat="server" Field="E_FelvetelID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelTempControlSzeIngatlanCim" runat="server" HeaderText="TempControlSzeIngatlanCim">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlCim_InOtth" runat="server" />
                    <asp:SqlDataSource ID="dsArticle" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM SzeIngatlanCim WHERE UgyfelID=@UgyfelID">
                        <SelectParameters><asp:SessionParameter Name="UgyfelID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:SqlDataSource ID="dsCity" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:SqlDataSource ID="dsStreet" runat="server" ConnectionString="<%$ ConnS: %>" />
                    <asp:Panel ID="TempControlokCimOtth" runat="server">
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxElsodleges" runat="server" Field="Elsodleges" />
                        <asp:Label ID="LabelTempCimCaption" runat="server" />
                        <uc:InputPairsButton ID="InputPairsButtonTelepulesNev" runat="server" Field="TelepulesNev" />
                        <uc:InputPairsButton ID="InputPairsButtonUtcaNev" runat="server" Field="UtcaNev" />
                        <asp:Label ID="LabelHazSz" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHazSz" runat="server" Field="HazSz" />
                        <asp:Label ID="LabelEpulet" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEpulet" runat="server" Field="Epulet" />
                        <asp:Label ID="LabelLepcsoHaz" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBLepcsoHaz" runat="server" Field="LepcsoHaz" />
                        <asp:Label ID="LabelEmelet" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEmelet" runat="server" Field="Emelet" />
                        <asp:Label ID="LabelAjto" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBAjto" runat="server" Field="Ajto" />
                        <asp:Label ID="LabelHelyrajziSzam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBHelyrajziSzam" runat="server" Field="HelyrajziSzam" />
                        <asp:Label ID="LabelTilalom" runat="server" />
                        <asp:RadioButtonList ID="RBIdegenites" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBEv" runat="server" Field="Ev" />
                        <asp:Label ID="LabelEv" runat="server" />
                        <asp:Label ID="LabelIngHatTipus" runat="server" />
                        <BelneDex:DropDownListDB ID="DropDownListIngHatTipus" runat="server" />
                        <asp:Label ID="LabelIngUgyiratszam" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBIngUgyiratszam" runat="server" Field="IngUgyiratszam" />
                        <uc:InputDate ID="InputDateIngDatum" runat="server" Field="IngDatum" />
                        <uc:InputDate ID="InputDateIngJogeros" runat="server" Field="IngJogeros" />
                        <asp:Label ID="LabelCaptionIngMegjegyzes" runat="server" />
                        <asp:TextBox ID="TextBoxIngMegjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBCimID" runat="server" Field="CimID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:Popup ID="PopupCimHely" runat="server" />
                        <uc:Popup ID="PopupUtca" runat="server" />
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
            <ajaxToolkit:TabPanel ID="TabPanelGyhivOtthonZarol" runat="server" HeaderText="GyhivOtthonZarol">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGyhivOtthonZarol" runat="server" />
                    <asp:SqlDataSource ID="dsZarolas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyhivOtthonZarol WHERE FelvetelID=@FelvetelID">
                        <SelectParameters><asp:SessionParameter Name="FelvetelID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="TempControlokZarolas" runat="server">
                        <uc:InputText ID="InputTextIktatoSzam" runat="server" Field="IktatoSzam" />
                        <uc:InputDate ID="InputDateIktatasDatum" runat="server" Field="IktatasDatum" />
                        <uc:InputDate ID="InputDateZarolasKezdete" runat="server" Field="ZarolasKezdete" />
                        <uc:InputTextSimple ID="InputTextSimpleHitelintezetNeve" runat="server" Field="HitelintezetNeve" />
                        <uc:InputTextSimple ID="InputTextSimpleHatSzam" runat="server" Field="HatSzam" />
                        <uc:InputDate ID="InputDateHat_Kelte" runat="server" Field="Hat_Kelte" />
                        <uc:InputDate ID="InputDateJogero" runat="server" Field="Jogero" />
                        <uc:InputDropDownSimple ID="InputDropDownDontes" runat="server" Field="Dontes" />
                        <uc:InputDate ID="InputDateZarolasFeloldasa" runat="server" Field="ZarolasFeloldasa" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderVisszautaltosszeg" runat="server" TargetControlID="TextBoxDBUgyfelID" />
                        <uc:InputTextSimple ID="InputTextSimpleVisszautaltosszeg" runat="server" Field="Visszautaltosszeg" />
                        <asp:Label ID="LabelZaMegjegyzes" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBZaMegjegyzes" runat="server" Field="ZaMegjegyzes" />
                        <BelneDex:TextBoxDB ID="TextBoxDBZarolID" runat="server" Field="ZarolID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFelvetelID" runat="server" Field="FelvetelID" />
                    </asp:Panel>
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
