<%@ Page Language="C#" MasterPageFile="~/pages/Szoc/WinIKSZ.Master" AutoEventWireup="true" Inherits="kozszolgalati.pages.Gyamugy.Listazas" %>
<asp:Content ID="ContentWinIKSZ" ContentPlaceHolderID="ContentPlaceHolderWinIKSZ" runat="server">
    <div id="DivListaTipusok" runat="server">
        <asp:Label ID="Label2" runat="server" Text="Lista" AssociatedControlID="DDLListaTipusok" />
        <asp:DropDownList ID="DDLListaTipusok" runat="server" AutoPostBack="true">
            <asp:ListItem Value="0" Text="Névsor" />
            <asp:ListItem Value="1" Text="Intézkedések" />
            <asp:ListItem Value="2" Text="Intézkedések a veszélyeztetettség okaival" />
            <asp:ListItem Value="3" Text="Kezdeményezések" />
        </asp:DropDownList>
        <asp:CheckBox ID="CBOsszevont" runat="server" Text="Összevont (ismétlődő sorok nélkül)" />
    </div>
    <asp:Label ID="Label1" runat="server" Text="Intézkedések és jogcímek" />
    <asp:Button ID="BTNMindKijll" runat="server" Text="Mind kijelöl" />
    <asp:Button ID="BTNMindTrls" runat="server" Text="Kijelölés törlése" />
    <asp:Panel ID="DivIntJogcim" runat="server" />
    <div id="DIVIntezkedes" runat="server">
        <asp:Label ID="Label3" runat="server" Text="Intézkedések szűrése" />
        <div>
            <asp:CheckBox ID="CBIdoszak" runat="server" Text="Időszak" />
            <BelneDex:TextBoxDB ID="TBIdoszakTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CETBIdoszakTol" runat="server" TargetControlID="TBIdoszakTol" Format="yyyy.MM.dd" />
            <BelneDex:TextBoxDB ID="TBIdoszakIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CETBIdoszakIg" runat="server" TargetControlID="TBIdoszakIg" Format="yyyy.MM.dd" />
        </div>
        <div>
            <BelneDex:DropDownListDB ID="DDLGyamDontesDatum" runat="server">
                <asp:ListItem Value="0" Text="Döntés dátuma nélkül" />
                <asp:ListItem Value="1" Text="Döntés dátuma" />
            </BelneDex:DropDownListDB>
            <BelneDex:TextBoxDB ID="TBDontesTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBDontesTol" runat="server" TargetControlID="TBDontesTol" Format="yyyy.MM.dd" />
            <BelneDex:TextBoxDB ID="TBDontesIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBDontesIg" runat="server" TargetControlID="TBDontesIg" Format="yyyy.MM.dd" />
            <BelneDex:DropDownListDB ID="DDLGyamDontesID" runat="server" DataSourceID="SDGyamDontes" DataValueField="DontesID" DataTextField="Dontes" AppendDataBoundItems="true">
                <asp:ListItem Value="0" Text="Minden döntés" />
            </BelneDex:DropDownListDB>
            <asp:SqlDataSource ID="SDGyamDontes" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT DontesID, Dontes FROM GyamDontes ORDER BY Dontes" />
        </div>
        <div>
            <asp:CheckBox ID="CBFelulv" runat="server" Text="Felülvizsgálat" />
            <BelneDex:TextBoxDB ID="TBFelulvTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBFelulvTol" runat="server" TargetControlID="TBFelulvTol" Format="yyyy.MM.dd" />
            <BelneDex:TextBoxDB ID="TBFelulvIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBFelulvIg" runat="server" TargetControlID="TBFelulvIg" Format="yyyy.MM.dd" />
        </div>
        <div>
            <asp:CheckBox ID="CBAdatEgyz" runat="server" Text="Adategyeztetés" />
            <BelneDex:TextBoxDB ID="TBAdatEgyzTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender5" runat="server" TargetControlID="TBAdatEgyzTol" Format="yyyy.MM.dd" />
            <BelneDex:TextBoxDB ID="TBAdatEgyzIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender6" runat="server" TargetControlID="TBAdatEgyzIg" Format="yyyy.MM.dd" />
        </div>
        <div>
            <asp:CheckBox ID="CBVeszoka" runat="server" Text="Veszélyeztetettség okai" />
            <asp:SqlDataSource ID="SDVesz" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT VeszOkaID, VeszOka FROM SzeVeszOka ORDER BY VeszOka" />
            <asp:CheckBoxList ID="CBLVesz" runat="server" DataValueField="VeszOkaID" DataTextField="VeszOka" RepeatColumns="3" AutoPostBack="true" />
        </div>
    </div>
    <div id="DIVKezd" runat="server">
        <asp:Label ID="Label4" runat="server" Text="Kezdeményezések szűrése" />
        <div>
            <asp:CheckBox ID="CBKezdIdoszak" runat="server" Text="Időszak" />
            <BelneDex:TextBoxDB ID="TBKezdTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender9" runat="server" TargetControlID="TBKezdTol" Format="yyyy.MM.dd" />
            <BelneDex:TextBoxDB ID="TBKezdIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender10" runat="server" TargetControlID="TBKezdIg" Format="yyyy.MM.dd" />
        </div>
        <div>
            <asp:Literal ID="LBLKezdDontes" runat="server" Text="Állapot" />
            <asp:DropDownList ID="DDLKezdDontes" runat="server" DataSourceID="SDKezdAllapot" DataValueField="Allapot" DataTextField="AllapotNev" AppendDataBoundItems="true">
                <asp:ListItem Value="0" Text="Minden állapot" />
            </asp:DropDownList>
            <asp:SqlDataSource ID="SDKezdAllapot" runat="server" ConnectionString="<%$ ConnS: %>" SelectCommand="SELECT Allapot, AllapotNev FROM KerelemAllapotok ORDER BY AllapotNev" />
            <asp:CheckBox ID="CBDontesDatumKell" runat="server" Text="Állapot dátuma" />
            <asp:TextBox ID="TBKezdDontesTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBKezdDontesTol" runat="server" TargetControlID="TBKezdDontesTol" Format="yyyy.MM.dd" />
            <asp:TextBox ID="TBKezdDontesIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender_TBKezdDontesIg" runat="server" TargetControlID="TBKezdDontesIg" Format="yyyy.MM.dd" />
            <asp:DropDownList ID="DDLElutOka" runat="server" />
        </div>
    </div>
    <div>
        <asp:Label ID="Label5" runat="server" Text="Ügyfelek szűrése" />
        <div>
            <asp:CheckBox ID="CBSzukiKorra" runat="server" Text="Életkor (év)" />
            <BelneDex:TextBoxDB ID="TBKorTol" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FTETBKorTol" runat="server" TargetControlID="TBKorTol" FilterType="Numbers" />
            <BelneDex:TextBoxDB ID="TBKorIg" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FTETBKorIg" runat="server" TargetControlID="TBKorIg" FilterType="Numbers" />
            <asp:Button ID="BTNKorToDate" runat="server" Text="Születési időre" />
            <uc:MessageControl ID="MCSzamolasHiba" runat="server" />
            <asp:TextBox ID="TBSzulTol" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender7" runat="server" TargetControlID="TBSzulTol" Format="yyyy.MM.dd" />
            <asp:TextBox ID="TBSzulIg" runat="server" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender8" runat="server" TargetControlID="TBSzulIg" Format="yyyy.MM.dd" />
        </div>
        <div>
            <BelneDex:DropDownListDB ID="DDLNeme" runat="server">
                <asp:ListItem Value="0" Text="Mindkét nem" />
                <asp:ListItem Value="1" Text="férfi" />
                <asp:ListItem Value="2" Text="nő" />
            </BelneDex:DropDownListDB>
            <BelneDex:GraphicalCheckBox ID="GCBHHH" runat="server" Text="Halmozottan hátrányos helyzetű" />
        </div>
        <div>
            <asp:CheckBox ID="CBIgOrak" runat="server" Text="Igazolatlan órák" />
            <asp:TextBox ID="TBTanev" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FTTanev" runat="server" TargetControlID="TBTanev" FilterType="Numbers" />
            <asp:TextBox ID="TBIgazolatlan" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FTIgazolatlan" runat="server" TargetControlID="TBIgazolatlan" FilterType="Numbers" />
        </div>
    </div>
    <div>
        <%-- each sort field is a part of the ORDER BY, {0} its direction, closed by a comma --%>
        <asp:Label ID="Label6" runat="server" Text="Rendezés" />
        <asp:DropDownList ID="DDLRendez1" runat="server">
            <asp:ListItem Value="UV.UgyfelNev {0}," Text="Név" />
            <asp:ListItem Value="UV.SzulIdo {0}," Text="Születési idő" />
            <asp:ListItem Value="EV.EllatasJogcim {0}," Text="Jogcím" />
            <asp:ListItem Value="UV.Cim {0}," Text="Cím" />
        </asp:DropDownList>
        <asp:DropDownList ID="DDLSorrend1" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="ASC" Text="növekvő" />
            <asp:ListItem Value="DESC" Text="csökkenő" />
        </asp:DropDownList>
        <asp:DropDownList ID="DDLRendez2" runat="server" AutoPostBack="true">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="UV.UgyfelNev {0}," Text="Név" />
            <asp:ListItem Value="UV.SzulIdo {0}," Text="Születési idő" />
            <asp:ListItem Value="EV.EllatasJogcim {0}," Text="Jogcím" />
            <asp:ListItem Value="UV.Cim {0}," Text="Cím" />
        </asp:DropDownList>
        <asp:DropDownList ID="DDLSorrend2" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="ASC" Text="növekvő" />
            <asp:ListItem Value="DESC" Text="csökkenő" />
        </asp:DropDownList>
        <asp:DropDownList ID="DDLRendez3" runat="server" AutoPostBack="true">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="UV.UgyfelNev {0}," Text="Név" />
            <asp:ListItem Value="UV.SzulIdo {0}," Text="Születési idő" />
            <asp:ListItem Value="EV.EllatasJogcim {0}," Text="Jogcím" />
            <asp:ListItem Value="UV.Cim {0}," Text="Cím" />
        </asp:DropDownList>
        <asp:DropDownList ID="DDLSorrend3" runat="server">
            <asp:ListItem Value="" Text="" />
            <asp:ListItem Value="ASC" Text="növekvő" />
            <asp:ListItem Value="DESC" Text="csökkenő" />
        </asp:DropDownList>
    </div>
    <asp:ImageButton ID="IBPrint" runat="server" ImageUrl="~/images_elemek/KSZH_PRINT_28_28.png" ToolTip="Nyomtatás" CausesValidation="false" />
    <asp:LinkButton ID="LNKPrint" runat="server" Text="Nyomtatás" CausesValidation="false" />
</asp:Content>
