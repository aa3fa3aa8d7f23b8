<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.CsaladiPotTerm" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivCsaladiPotTermMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <img id="ImgDown" runat="server" />
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBRogzitoID" runat="server" Field="RogzitoID" />
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <uc:InputText ID="InputTextIratSzam" runat="server" Field="IratSzam" />
                        <uc:MessageControl ID="RequiredUgyiratszam" runat="server" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <uc:TesokCheck ID="MyTesokCheck" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2ID" runat="server" Field="Kepviselo2ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo2Titulus" runat="server" Field="Kepviselo2Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai2" runat="server" />
                        <uc:AnyaAdatok ID="MyAnyaAdatok" runat="server" />
                        <uc:ApaAdatok ID="MyApaAdatok" runat="server" />
                        <asp:Panel ID="Adatok1Panel" runat="server" />
                        <uc:HatarozatAdatok ID="MyHatarozatAdatai" runat="server" />
                        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxVedelembeVetel_" runat="server" Field="VedelembeVetel" />
                        <uc:GOHome ID="GOHomeBasic" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelElovezetes" runat="server" HeaderText="Elovezetes">
                <ContentTemplate>
                    <asp:Panel ID="PanelElovezetes" runat="server">
                        <uc:TempControl ID="TempControlElovezetes" runat="server" />
                        <asp:SqlDataSource ID="DSElovezetes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivElovezetes WHERE CsaladiPotTermID=@CsaladiPotTermID">
                            <SelectParameters><asp:SessionParameter Name="CsaladiPotTermID" /></SelectParameters>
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
            <ajaxToolkit:TabPanel ID="TabPanelSzuneteles" runat="server" HeaderText="Szuneteles">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlSzuneteles" runat="server" />
                    <asp:SqlDataSource ID="DSSzuneteles" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivCsaladiPotlekSzunet WHERE FKID=@FKID">
                        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelSzuneteles" runat="server">
                        <uc:InputText ID="InputTextTolSzama" runat="server" Field="TolSzama" />
                        <uc:InputDate ID="InputDateTolKelte" runat="server" Field="TolKelte" />
                        <uc:InputDate ID="InputDateTolJogero" runat="server" Field="TolJogero" />
                        <uc:InputText ID="InputTextIgSzama" runat="server" Field="IgSzama" />
                        <uc:InputDate ID="InputDateIgKelte" runat="server" Field="IgKelte" />
                        <uc:InputDate ID="InputDateIgJogero" runat="server" Field="IgJogero" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelSzamadas" runat="server" HeaderText="Szamadas">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlSzamadas" runat="server" />
                    <asp:SqlDataSource ID="DSSzamadas" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivCsaladiPotlekSzamadas WHERE FKID2=@FKID2">
                        <SelectParameters><asp:SessionParameter Name="FKID2" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelSzamadas" runat="server">
                        <uc:InputText ID="InputTextSzamaErteke" runat="server" Field="SzamaErteke" />
                        <uc:InputText ID="InputTextSzamaKiadas" runat="server" Field="SzamaKiadas" />
                        <uc:InputText ID="InputTextKulonbozet" runat="server" Field="Kulonbozet" />
                        <uc:MessageControl ID="MSGSzamolasErr" runat="server" />
                        <uc:ImageLinkButton ID="ILBKulonbozet" runat="server" />
                        <asp:Label ID="LabelSzamaFormaNev" runat="server" />
                        <asp:DropDownList ID="DropDownListSzamaFormaNev" runat="server" />
                        <uc:BrowseControl ID="BrowseControlSzamaFormaNevBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzamaFormaID" runat="server" Field="SzamaFormaID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBSzamaFormaNev" runat="server" Field="SzamaFormaNev" />
                        <asp:Label ID="LabelSzamaEsetiGID" runat="server" />
                        <BelneDex:TextBoxInPairs ID="TextBoxInPairsSzamaEsetiGID" runat="server" Field="SzamaEsetiGID" />
                        <uc:BrowseControl ID="BrowseControlSzamaEsetiGIDBrowse" runat="server" />
                        <asp:TextBox ID="TextBoxEGTHelye" runat="server" />
                        <uc:InputDate ID="InputDateSzamaEsetiGElszKelte" runat="server" Field="SzamaEsetiGElszKelte" />
                        <uc:ImageLinkButton ID="ILBEgyenlegSzamolas" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelPenzfelhTerv" runat="server" HeaderText="PenzfelhTerv">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlPenzfelhTerv" runat="server" />
                    <asp:SqlDataSource ID="DSPenzfelhTerv" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivCsaladiPotlekPenzfelhTerv WHERE FKID3=@FKID3">
                        <SelectParameters><asp:SessionParameter Name="FKID3" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelPenzfelhTerv" runat="server">
                        <uc:InputText ID="InputTextErtek" runat="server" Field="Ertek" />
                        <asp:Label ID="LabelFormaNev" runat="server" />
                        <asp:DropDownList ID="DropDownListFormaNev" runat="server" />
                        <uc:BrowseControl ID="BrowseControlFormaNevBrowse" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBForma" runat="server" Field="Forma" />
                        <BelneDex:TextBoxDB ID="TextBoxDBFormaNev" runat="server" Field="FormaNev" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
