<%@ Page Language="C#" MasterPageFile="~/MasterAndDetail.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages.Tranzakciok" %>
<asp:Content ID="ContentMasterHolder" ContentPlaceHolderID="MasterHolder" runat="server">
    <asp:Label ID="LabelUtalasEv" runat="server" />
    <asp:RangeValidator ID="RangeValidatorUtalasEv" runat="server" ErrorMessage="Hibás év!" ControlToValidate="TextBoxUtalasEv" Display="None" MinimumValue="1900" MaximumValue="2999" Type="Integer" />
    <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtenderUtalasEv" runat="server" TargetControlID="TextBoxUtalasEv" FilterType="Numbers" />
    <asp:TextBox ID="TextBoxUtalasEv" runat="server" />
    <asp:DropDownList ID="DropDownListHonap" runat="server">
        <asp:ListItem Value="1" Text="január" />
        <asp:ListItem Value="2" Text="február" />
        <asp:ListItem Value="3" Text="március" />
        <asp:ListItem Value="4" Text="április" />
        <asp:ListItem Value="5" Text="május" />
        <asp:ListItem Value="6" Text="június" />
        <asp:ListItem Value="7" Text="július" />
        <asp:ListItem Value="8" Text="augusztus" />
        <asp:ListItem Value="9" Text="szeptember" />
        <asp:ListItem Value="10" Text="október" />
        <asp:ListItem Value="11" Text="november" />
        <asp:ListItem Value="12" Text="december" />
    </asp:DropDownList>
    <asp:Label ID="LabelCimzettNevKeres" runat="server" />
    <asp:TextBox ID="TextBoxCimzettNevKeres" runat="server" />
    <asp:Label ID="LabelUgyfelNevkeres" runat="server" />
    <asp:TextBox ID="TextBoxUgyfelNevkeres" runat="server" />
    <uc:SzukitoControl ID="SzukitoControlMaster" runat="server">
        <ContentTemplate>
            <asp:GridView ID="GridViewTranzakciok" runat="server" DataKeyNames="TranzakcioID" AutoGenerateColumns="false">
                <Columns>
                    <asp:BoundField DataField="TranzakcioID" HeaderText="Tranzakció" />
                    <asp:BoundField DataField="RogzitesDatuma" HeaderText="Rögzítés" DataFormatString="{0:yyyy.MM.dd}" />
                    <asp:BoundField DataField="Utalas_Tipus" HeaderText="Utalás típusa" />
                    <asp:BoundField DataField="RogzitoNev" HeaderText="Rögzítő" />
                </Columns>
            </asp:GridView>
            <asp:SqlDataSource ID="dsTranzakcio" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT TT.TranzakcioID, TT.RogzitesDatuma, TT.Utalas_Tipus, U.TeljesNev AS RogzitoNev FROM PugyTranzakcio TT LEFT OUTER JOIN AdmUser U ON TT.UserID=U.UserID WHERE dbo.FirstDayOfMonth(TT.RogzitesDatuma)=@Datum">
                <SelectParameters>
                    <asp:Parameter Name="Datum" Type="String" DefaultValue="" />
                    <asp:Parameter Name="Wheredetail" Type="String" DefaultValue="1=1" />
                </SelectParameters>
            </asp:SqlDataSource>
        </ContentTemplate>
    </uc:SzukitoControl>
    <asp:Panel ID="Panel3" runat="server">
        <ajaxToolkit:TabContainer ID="TabContainerMaster" runat="server">
            <ajaxToolkit:TabPanel ID="TabPanel1" runat="server" HeaderText="Tranzakció adatai">
                <ContentTemplate>
                    <asp:Panel ID="PanelTranzakciok" runat="server">
                        <asp:ImageButton ID="ImageButtonReturnMaster" runat="server" />
                        <asp:Label ID="LabelCaptionTranzakcioAdatai" runat="server" />
                        <uc:InputTextSimple ID="InputTextSimpleTranzakcioID" runat="server" Field="TranzakcioID" />
                        <uc:InputTextSimple ID="InputTextSimpleRogzitesDatuma" runat="server" Field="RogzitesDatuma" />
                        <asp:Label ID="LabelRogzitoID" runat="server" />
                        <asp:DropDownList ID="DropDownListRogzitoID" runat="server" DataSourceID="DSRogzitoID" DataTextField="TeljesNev" DataValueField="UserID" />
                        <asp:SqlDataSource ID="DSRogzitoID" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT UserID, TeljesNev FROM AdmUser ORDER BY TeljesNev" />
                        <uc:InputTextSimple ID="InputTextSimpleUtalas_Tipus" runat="server" Field="Utalas_Tipus" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
<asp:Content ID="ContentDetailHolder" ContentPlaceHolderID="DetailHolder" runat="server">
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
                        <uc:InputTextSimple ID="InputTextSimpleCimzettSzamlaszam" runat="server" Field="CimzettSzamlaszam" />
                        <uc:InputTextSimple ID="InputTextSimpleUtalasCim" runat="server" Field="UtalasCim" />
                        <BelneDex:TextBoxDB ID="TextBoxDBTranzakcioID" runat="server" Field="TranzakcioID" />
                    </asp:Panel>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </asp:Panel>
</asp:Content>
