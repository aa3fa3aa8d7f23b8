<%@ Page Language="C#" AutoEventWireup="true" Inherits="kozszolgalati.pages.iratminta.IratmintaBrowser" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>Iratminták</title>
</head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <div id="DivHyperLinkDownload" runat="server" visible="false">
            <asp:HyperLink ID="HyperLinkDownload" runat="server" Target="_blank" />
        </div>
        <uc:InputDropDown ID="InputDropDownCsoport" runat="server" Label="Csoport:" />
        <uc:InputDropDown ID="InputDropDownAllomanyTip" runat="server" Label="Állomány típusa:" />
        <asp:TextBox ID="TextBoxSearch" runat="server" />
        <asp:ImageButton ID="ButtonSearch" runat="server" ImageUrl="~/images_elemek/KSZH_SEARCH_24_24.png" ToolTip="Keresés" OnClick="Searching" CausesValidation="false" />
        <asp:ImageButton ID="ButtonSearchCanceling" runat="server" ImageUrl="~/images_elemek/KSZH_CANCEL_24_24.png" ToolTip="Keresés törlése" OnClick="SearchCanceling" CausesValidation="false" />
        <BelneDex:GraphicalCheckBox ID="GraphicalCheckBoxHistory" runat="server" Text="Előzmény mentése" />
        <%-- the page puts the open-document column after the first one and the template column last --%>
        <asp:GridView ID="GVIratminta" runat="server" DataSourceID="SDIratmintak" DataKeyNames="IratmintaID" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="IratmintaNev" HeaderText="Iratminta" />
                <asp:ImageField DataImageUrlField="AssociationIMG" HeaderText="Típus" />
                <asp:CheckBoxField DataField="History" HeaderText="History" />
            </Columns>
        </asp:GridView>
        <asp:SqlDataSource ID="SDIratmintak" runat="server" ConnectionString="<%$ ConnS: %>" OnInit="SetConnection" />
        <asp:Label ID="LabelError" runat="server" CssClass="errormessage" />
        <uc:ImageLinkButton ID="ILBBezaras" runat="server" />
    </form>
</body>
</html>
