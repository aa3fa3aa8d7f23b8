<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.Listazas" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <asp:Label ID="Label2" runat="server" />
    <div id="DivListaTipusok" runat="server"></div>
    <asp:DropDownList ID="DDLListaTipusok" runat="server" />
    <asp:CheckBox ID="CBOsszevont" runat="server" />
    <asp:Label ID="Label1" runat="server" />
    <asp:Button ID="BTNMindKijll" runat="server" />
    <asp:Button ID="BTNMindTrls" runat="server" />
    <asp:Panel ID="DivIntJogcim" runat="server">
        <div id="DIVIntezkedes" runat="server"></div>
        <asp:Label ID="Label3" runat="server" />
        <asp:CheckBox ID="CBIdoszak" runat="server" />
        <BelneDex:TextBoxDB ID="TBIdoszakTol" runat="server" Field="TBIdoszakTol" />
        <BelneDex:TextBoxDB ID="TBIdoszakIg" runat="server" Field="TBIdoszakIg" />
        <ajaxToolkit:CalendarExtender ID="CETBIdoszakTol" runat="server" TargetControlID="CETBIdoszakTol" Format="yyyy.MM.dd" />
        <ajaxToolkit:CalendarExtender ID="CETBIdoszakIg" runat="server" TargetControlID="CETBIdoszakIg" Format="yyyy.MM.dd" />
        <BelneDex:DropDownListDB ID="DDLGyamDontesDatum" runat="server" Field="DDLGyamDontesDatum" />
        <BelneDex:TextBoxDB ID="TBDontesTol" runat="server" Field="TBDontesTol" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBDontesTol" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <BelneDex:TextBoxDB ID="TBDontesIg" runat="server" Field="TBDontesIg" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBDontesIg" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <BelneDex:DropDownListDB ID="DDLGyamDontesID" runat="server" Field="DDLGyamDontesID" />
        <asp:CheckBox ID="CBFelulv" runat="server" />
        <BelneDex:TextBoxDB ID="TBFelulvTol" runat="server" Field="TBFelulvTol" />
        <BelneDex:TextBoxDB ID="TBFelulvIg" runat="server" Field="TBFelulvIg" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBFelulvTol" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBFelulvIg" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <asp:CheckBox ID="CBAdatEgyz" runat="server" />
        <BelneDex:TextBoxDB ID="TBAdatEgyzTol" runat="server" Field="TBAdatEgyzTol" />
        <BelneDex:TextBoxDB ID="TBAdatEgyzIg" runat="server" Field="TBAdatEgyzIg" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <asp:CheckBox ID="CBVeszoka" runat="server" />
        <asp:SqlDataSource ID="SDVesz" runat="server" ConnectionString="<%$ ConnS: %>" />
        <asp:CheckBoxList ID="CBLVesz" runat="server" />
        <div id="DIVKezd" runat="server"></div>
        <asp:Label ID="Label4" runat="server" />
        <asp:CheckBox ID="CBKezdIdoszak" runat="server" />
        <BelneDex:TextBoxDB ID="TBKezdTol" runat="server" Field="TBKezdTol" />
        <BelneDex:TextBoxDB ID="TBKezdIg" runat="server" Field="TBKezdIg" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender9" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender10" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <asp:Literal ID="LBLKezdDontes" runat="server" />
        <asp:DropDownList ID="DDLKezdDontes" runat="server" />
        <asp:CheckBox ID="CBDontesDatumKell" runat="server" />
        <asp:TextBox ID="TBKezdDontesTol" runat="server" />
        <asp:TextBox ID="TBKezdDontesIg" runat="server" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBKezdDontesTol" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBKezdDontesIg" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <asp:DropDownList ID="DDLElutOka" runat="server" />
        <asp:Label ID="Label5" runat="server" />
        <asp:CheckBox ID="CBSzukiKorra" runat="server" />
        <BelneDex:TextBoxDB ID="TBKorTol" runat="server" Field="TBKorTol" />
        <BelneDex:TextBoxDB ID="TBKorIg" runat="server" Field="TBKorIg" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FTETBKorTol" runat="server" TargetControlID="FTETBKorTol" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FTETBKorIg" runat="server" TargetControlID="FTETBKorIg" />
        <asp:Button ID="BTNKorToDate" runat="server" />
        <uc:MessageControl ID="MCSzamolasHiba" runat="server" />
        <asp:TextBox ID="TBSzulTol" runat="server" />
        <asp:TextBox ID="TBSzulIg" runat="server" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender7" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <ajaxToolkit:CalendarExtender ID="CalendarExtender8" runat="server" TargetControlID="??" Format="yyyy.MM.dd" />
        <BelneDex:DropDownListDB ID="DDLNeme" runat="server" Field="DDLNeme" />
        <BelneDex:GraphicalCheckBox ID="GCBHHH" runat="server" Field="GCBHHH" Text="GCBHHH" />
        <asp:CheckBox ID="CBIgOrak" runat="server" />
        <asp:TextBox ID="TBTanev" runat="server" />
        <asp:TextBox ID="TBIgazolatlan" runat="server" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FTTanev" runat="server" TargetControlID="FTTanev" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FTIgazolatlan" runat="server" TargetControlID="FTIgazolatlan" />
        <asp:Label ID="Label6" runat="server" />
        <asp:DropDownList ID="DDLRendez1" runat="server" />
        <asp:DropDownList ID="DDLSorrend1" runat="server" />
        <asp:DropDownList ID="DDLRendez2" runat="server" />
        <asp:DropDownList ID="DDLSorrend2" runat="server" />
        <asp:DropDownList ID="DDLRendez3" runat="server" />
        <asp:DropDownList ID="DDLSorrend3" runat="server" />
        <asp:ImageButton ID="IBPrint" runat="server" CausesValidation="false" />
        <asp:LinkButton ID="LNKPrint" runat="server" />
    </asp:Panel>
</asp:Content>
