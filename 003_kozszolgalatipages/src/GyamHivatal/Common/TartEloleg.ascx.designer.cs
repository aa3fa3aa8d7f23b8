namespace kozszolgalati.pages.GyamHivatal.Common {
    
    
    public partial class TartEloleg {
        
        /// <summary>
        /// PanelAdatok control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        
        /// <summary>
        /// MessageControlUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUgyfelID;
        
        /// <summary>
        /// LabelUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelUgyfelID;
        
        /// <summary>
        /// RequiredFieldValidatorUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUgyfelID;
        
        /// <summary>
        /// ValidatorCalloutExtenderUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelID;
        
        /// <summary>
        /// TextBoxInPairsUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        
        /// <summary>
        /// BrowseControlUgyfelBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlUgyfelBrowse;
        
        /// <summary>
        /// LabelSzulIdo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelSzulIdo;
        
        /// <summary>
        /// TextBoxDBSzulIdo control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBSzulIdo;
        
        /// <summary>
        /// LabelAnyjaNeve control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAnyjaNeve;
        
        /// <summary>
        /// TextBoxDBAnyjaNeve control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBAnyjaNeve;
        
        /// <summary>
        /// LabelAllam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAllam;
        
        /// <summary>
        /// TextBoxDBAllam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBAllam;
        
        /// <summary>
        /// LabelLakohely control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelLakohely;
        
        /// <summary>
        /// TextBoxDBLakohely control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBLakohely;
        
        /// <summary>
        /// LabelTartHely control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelTartHely;
        
        /// <summary>
        /// TextBoxDBTartHely control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBTartHely;
        
        /// <summary>
        /// LabelKepviseltID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelKepviseltID;
        
        /// <summary>
        /// RequiredFieldValidatorKepviseltID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorKepviseltID;
        
        /// <summary>
        /// ValidatorCalloutExtenderKepviseltID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderKepviseltID;
        
        /// <summary>
        /// TextBoxInPairsKepviseltID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsKepviseltID;
        
        /// <summary>
        /// MessageControlKepviseltID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlKepviseltID;
        
        /// <summary>
        /// BrowseControlKepviseltIDBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviseltIDBrowse;
        
        /// <summary>
        /// LabelSzulIdoG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelSzulIdoG;
        
        /// <summary>
        /// TextBoxDBSzulIdoG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBSzulIdoG;
        
        /// <summary>
        /// LabelAnyjaNeveG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAnyjaNeveG;
        
        /// <summary>
        /// TextBoxDBAnyjaNeveG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBAnyjaNeveG;
        
        /// <summary>
        /// LabelAllamG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAllamG;
        
        /// <summary>
        /// TextBoxDBAllamG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBAllamG;
        
        /// <summary>
        /// LabelLakohelyG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelLakohelyG;
        
        /// <summary>
        /// TextBoxDBLakohelyG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBLakohelyG;
        
        /// <summary>
        /// LabelTartHelyG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelTartHelyG;
        
        /// <summary>
        /// TextBoxDBTartHelyG control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBTartHelyG;
        
        /// <summary>
        /// LabelAnotherChildrenCaption control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAnotherChildrenCaption;
        
        /// <summary>
        /// KepviseltekChk control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.CheckBoxList KepviseltekChk;
        
        /// <summary>
        /// DivEllatas control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel DivEllatas;
        
        /// <summary>
        /// LabelBirJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelBirJogiSzemelyID;
        
        /// <summary>
        /// DropDownListDBBirJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.DropDownListDB DropDownListDBBirJogiSzemelyID;
        
        /// <summary>
        /// dsBirHiv control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.SqlDataSource dsBirHiv;
        
        /// <summary>
        /// RFBirJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RFBirJogiSzemelyID;
        
        /// <summary>
        /// VEBirJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEBirJogiSzemelyID;
        
        /// <summary>
        /// BrowseControlBirHivBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlBirHivBrowse;
        
        /// <summary>
        /// InputTextBirIteletSzam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputText InputTextBirIteletSzam;
        
        /// <summary>
        /// InputDateBirDatum control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateBirDatum;
        
        /// <summary>
        /// InputDateBirJogeros control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateBirJogeros;
        
        /// <summary>
        /// BreakLine1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        
        /// <summary>
        /// ImageButtonRefresh control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonRefresh;
        
        /// <summary>
        /// InputTextVegIratSzama control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputText InputTextVegIratSzama;
        
        /// <summary>
        /// InputDateVegIratKelte control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVegIratKelte;
        
        /// <summary>
        /// InputTextBirOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputText InputTextBirOsszeg;
        
        /// <summary>
        /// LabelVisszafizetoID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelVisszafizetoID;
        
        /// <summary>
        /// RequiredFieldValidatorVisszafizetoID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorVisszafizetoID;
        
        /// <summary>
        /// ValidatorCalloutExtenderVisszafizetoID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderVisszafizetoID;
        
        /// <summary>
        /// TextBoxInPairsVisszafizetoID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsVisszafizetoID;
        
        /// <summary>
        /// MessageControlVisszafizetoID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlVisszafizetoID;
        
        /// <summary>
        /// BrowseControlVisszafizetoIDBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlVisszafizetoIDBrowse;
        
        /// <summary>
        /// LabelSzulIdoK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelSzulIdoK;
        
        /// <summary>
        /// TextBoxDBSzulIdoK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBSzulIdoK;
        
        /// <summary>
        /// LabelAnyjaNeveK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelAnyjaNeveK;
        
        /// <summary>
        /// TextBoxDBAnyjaNeveK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBAnyjaNeveK;
        
        /// <summary>
        /// LabelLakohelyK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelLakohelyK;
        
        /// <summary>
        /// TextBoxDBLakohelyK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBLakohelyK;
        
        /// <summary>
        /// LabelTartHelyK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelTartHelyK;
        
        /// <summary>
        /// TextBoxDBTartHelyK control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBTartHelyK;
        
        /// <summary>
        /// LabelGyamHiv control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelGyamHiv;
        
        /// <summary>
        /// DropDownListGyamHiv control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.DropDownListDB DropDownListGyamHiv;
        
        /// <summary>
        /// dsGyamHiv control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.SqlDataSource dsGyamHiv;
        
        /// <summary>
        /// BrowseControlGyamHivBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyamHivBrowse;
        
        /// <summary>
        /// LabelHatTipus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelHatTipus;
        
        /// <summary>
        /// DropDownListHatTipus control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.DropDownListDB DropDownListHatTipus;
        
        /// <summary>
        /// LabelHatarozatSzam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelHatarozatSzam;
        
        /// <summary>
        /// RequiredFieldValidatorHatarozatSzam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorHatarozatSzam;
        
        /// <summary>
        /// ValidatorCalloutExtenderHatarozatSzam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderHatarozatSzam;
        
        /// <summary>
        /// TextBoxDBHatarozatSzam control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBHatarozatSzam;
        
        /// <summary>
        /// InputDateHatarozatKelte control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatarozatKelte;
        
        /// <summary>
        /// InputDateHatarozatJogeros control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatarozatJogeros;
        
        /// <summary>
        /// InputTextFelvEgyFoJov control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFelvEgyFoJov;
        
        /// <summary>
        /// LabelHatTartalma control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelHatTartalma;
        
        /// <summary>
        /// TextBoxHatTartalma control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxHatTartalma;
        
        /// <summary>
        /// InputDateFolyositasDatum control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFolyositasDatum;
        
        /// <summary>
        /// InputDateMegszKelte control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegszKelte;
        
        /// <summary>
        /// LabelElsoOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelElsoOsszeg;
        
        /// <summary>
        /// FilteredTextBoxExtenderElsoOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderElsoOsszeg;
        
        /// <summary>
        /// TextBoxDBElsoOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBElsoOsszeg;
        
        /// <summary>
        /// ImageButtonOsszegSzamit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonOsszegSzamit;
        
        /// <summary>
        /// LabelOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelOsszeg;
        
        /// <summary>
        /// RequiredFieldValidatorOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorOsszeg;
        
        /// <summary>
        /// ValidatorCalloutExtenderOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderOsszeg;
        
        /// <summary>
        /// FilteredTextBoxOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxOsszeg;
        
        /// <summary>
        /// TextBoxDBOsszeg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBOsszeg;
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// DropDownListDBElrendelesTip control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.DropDownListDB DropDownListDBElrendelesTip;
        
        /// <summary>
        /// ElrendelesSor control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlTableRow ElrendelesSor;
        
        /// <summary>
        /// PanelElrendelesSor control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel PanelElrendelesSor;
        
        /// <summary>
        /// LabelTovOka control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelTovOka;
        
        /// <summary>
        /// TextBoxDBTovOka control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBTovOka;
        
        /// <summary>
        /// LabelTovJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelTovJogiSzemelyID;
        
        /// <summary>
        /// DropDownListDBTovJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.DropDownListDB DropDownListDBTovJogiSzemelyID;
        
        /// <summary>
        /// dsGyamHivTov control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.SqlDataSource dsGyamHivTov;
        
        /// <summary>
        /// BrowseControlTovJogiSzemelyIDBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlTovJogiSzemelyIDBrowse;
        
        /// <summary>
        /// BreakLine3 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        
        /// <summary>
        /// InputDropDownMegszOkaID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMegszOkaID;
        
        /// <summary>
        /// BrowseButtonMegszOkaID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonMegszOkaID;
        
        /// <summary>
        /// InputTextMegsz_indok control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputText InputTextMegsz_indok;
        
        /// <summary>
        /// BreakLine2 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        
        /// <summary>
        /// LabelMegszJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelMegszJogiSzemelyID;
        
        /// <summary>
        /// DropDownListDBMegszJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.DropDownListDB DropDownListDBMegszJogiSzemelyID;
        
        /// <summary>
        /// dsGyamHivMegsz control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.SqlDataSource dsGyamHivMegsz;
        
        /// <summary>
        /// BrowseControlGyamHivMegszBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyamHivMegszBrowse;
        
        /// <summary>
        /// LabelMegszHat control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelMegszHat;
        
        /// <summary>
        /// TextBoxMegszHat control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxMegszHat;
        
        /// <summary>
        /// InputDateMegsz_HatKelte control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegsz_HatKelte;
        
        /// <summary>
        /// InputDateMegsz_HatJogero control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegsz_HatJogero;
        
        /// <summary>
        /// InputDropDownUtalasTipusID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUtalasTipusID;
        
        /// <summary>
        /// LabelPFelvUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelPFelvUgyfelID;
        
        /// <summary>
        /// RequiredFieldValidatorPFelvUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPFelvUgyfelID;
        
        /// <summary>
        /// ValidatorCalloutExtenderPFelvUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPFelvUgyfelID;
        
        /// <summary>
        /// TextBoxInPairsPFelvUgyfelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPFelvUgyfelID;
        
        /// <summary>
        /// LabelPFelvszulido control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelPFelvszulido;
        
        /// <summary>
        /// TextBoxInPairsPFelvUszulido control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPFelvUszulido;
        
        /// <summary>
        /// BrowseControlPFelvUgyfelIDBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlPFelvUgyfelIDBrowse;
        
        /// <summary>
        /// LabelPFelvJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelPFelvJogiSzemelyID;
        
        /// <summary>
        /// RequiredFieldValidatorPFelvJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPFelvJogiSzemelyID;
        
        /// <summary>
        /// ValidatorCalloutExtenderPFelvJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPFelvJogiSzemelyID;
        
        /// <summary>
        /// TextBoxInPairsPFelvJogiSzemelyID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsPFelvJogiSzemelyID;
        
        /// <summary>
        /// MessageControlPFelvID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlPFelvID;
        
        /// <summary>
        /// BrowseControlPfelvJogiSzemelyIDBrowse control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlPfelvJogiSzemelyIDBrowse;
        
        /// <summary>
        /// TextBoxmegjegyzes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxmegjegyzes;
        
        /// <summary>
        /// TextBoxDBRogzitoIDA control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        
        /// <summary>
        /// TextBoxDBModulID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBModulID;
        
        /// <summary>
        /// TextBoxDBKerelemID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemID;
        
        /// <summary>
        /// TextBoxDBFelvetelID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBFelvetelID;
        
        /// <summary>
        /// TextBoxDBEllFormaID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBEllFormaID;
        
        /// <summary>
        /// TextBoxDBJogcimID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.TextBoxDB TextBoxDBJogcimID;
        
        /// <summary>
        /// GraphicalCheckBoxMegszunt control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszunt;
        
        /// <summary>
        /// GraphicalCheckBoxEgyszeri control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxEgyszeri;
        
        /// <summary>
        /// PopupMegszOkaID control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.UserControls.Popup PopupMegszOkaID;
    }
}
