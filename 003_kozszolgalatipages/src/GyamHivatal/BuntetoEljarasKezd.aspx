<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.GyamHivatal.BuntetoEljarasKezd" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Panel ID="PanelKodtarak" runat="server">
        <asp:Panel ID="PanelAdatMegjelenito" runat="server">
            <uc:SzukitoControl ID="SzukitoControlMaster" runat="server" />
            <asp:GridView ID="GridViewData" runat="server" />
            <asp:SqlDataSource ID="dsMaster" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Q.*, E.nev AS TipusNev FROM GyHivBuntetoEljarasok Q LEFT OUTER JOIN $1$ E ON E.id=Q.Tipus" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="PanelReszletesAdatMegjelenito" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainer2" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Adatok">
                <ContentTemplate>
                    <asp:Panel ID="PanelAdatok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturn" runat="server" ImageUrl="~/images_elemek/KSZH_MOVE_LEFT_28_28.png" CausesValidation="false" />
                        <BelneDex:TextBoxDB ID="TextBoxDBGyermekID" runat="server" Field="GyermekID" />
                        <uc:UgyfelAlapControl ID="MyUgyfelAdatok" runat="server" />
                        <asp:Label ID="LabelTipus" runat="server" />
                        <asp:DropDownList ID="DropDownListTipus" runat="server" />
                        <asp:RequiredFieldValidator ID="ValTipus" runat="server" ControlToValidate="DropDownListTipus" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="VCTipus" runat="server" TargetControlID="ValTipus" />
                        <asp:Label ID="LabelEredmeny" runat="server" />
                        <asp:DropDownList ID="DropDownListEredmeny" runat="server" />
                        <asp:RequiredFieldValidator ID="RFVEredmeny" runat="server" ControlToValidate="DropDownListEredmeny" Display="None" />
                        <ajaxToolkit:ValidatorCalloutExtender ID="ValidatorCalloutExtender1" runat="server" TargetControlID="RFVEredmeny" />
                        <uc:InputText ID="InputTextHatSzama" runat="server" Field="HatSzama" />
                        <uc:InputDate ID="InputDateHatKelte" runat="server" Field="HatKelte" />
                        <uc:InputDate ID="InputDateHatJogeros" runat="server" Field="HatJogeros" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
