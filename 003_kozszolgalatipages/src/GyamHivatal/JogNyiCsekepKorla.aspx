<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.JogNyiCsekepKorla" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="PageCaption" runat="server" />
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.* FROM GyHivJognyilCselkepKorlaMain Q" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <uc:InputDate ID="InputDateDatum" runat="server" Field="Datum" />
                        <asp:Label ID="LabelUgyintID" runat="server" />
                        <asp:RequiredFieldValidator ID="ValDropDownListUgyintID" runat="server" ControlToValidate="DropDownListUgyintID" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VEDownListUgyintID" runat="server" TargetControlID="ValDropDownListUgyintID" />
                        <asp:DropDownList ID="DropDownListUgyintID" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBUgyfelID" runat="server" Field="UgyfelID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1ID" runat="server" Field="Kepviselo1ID" />
                        <BelneDex:TextBoxDB ID="TextBoxDBKepviselo1Titulus" runat="server" Field="Kepviselo1Titulus" />
                        <uc:KepviseloAdatai ID="MyKepviseloAdatai" runat="server" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="TabPanelGondnJavasolt" runat="server" HeaderText="GondnJavasolt">
                <ContentTemplate>
                    <uc:TempControl ID="TempControlGondnJavasolt" runat="server" />
                    <asp:SqlDataSource ID="dsGondnJavasolt" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT * FROM GyHivJognyilCselkepKorlaGondnJavasolt WHERE FKID=@FKID">
                        <SelectParameters><asp:SessionParameter Name="FKID" /></SelectParameters>
                    </asp:SqlDataSource>
                    <asp:Panel ID="PanelGondnJavasolt" runat="server">
                        <BelneDex:TextBoxDB ID="TextBoxDBGondJavGondnokID" runat="server" Field="GondJavGondnokID" />
                        <uc:UgyfelAlapControl ID="MyGondJavGondnokID" runat="server" />
                        <uc:InputText ID="InputTextGondJavUgyfelNev" runat="server" Field="GondJavUgyfelNev" />
                        <uc:InputText ID="InputTextGondJavSzulIdo" runat="server" Field="GondJavSzulIdo" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
