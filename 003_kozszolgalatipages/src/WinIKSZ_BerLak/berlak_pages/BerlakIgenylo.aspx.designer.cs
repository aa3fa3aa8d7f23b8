namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerlakIgenylo
    {
        protected global::System.Web.UI.WebControls.Panel PanelKodtarak;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewDetail;
        protected global::System.Web.UI.WebControls.SqlDataSource dsVisszafizetve;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUgyintezoID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUgyfelID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonJogiSzemelyID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextEgyFoJovDetail;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogcimBesorolas;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleLakasElhelyezkedese;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownConMinimumSzobaSzam;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownMaximumSzobaSzam;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxVisszavonta;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxBekoltozott;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxElutasitva;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVisszavonasDatuma;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLineElutasitva;
        protected global::System.Web.UI.WebControls.Label LabelElut;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownElutasitasOkID;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextElutHatSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElutHatKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateElutHatJogero;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine17;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextIgenylokSzamaDetail;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextGyermekekSzama;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextVersenyenResztvevok;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextAllamiGondozottakSzama;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextFogyatekosokSzama;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListElony;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextPontszam;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline21;
        protected global::System.Web.UI.WebControls.Label LabelMegjegyzesDetail;
        protected global::BelneDex.TextBoxDB TextBoxDBMegjegyzes;
    }
}
