/*
 * Page for supplement records that prepares its data sources from request and session context
 * before the master's shared init for "EllAddonsMov" keyed by "AddonsMovID". The module ID comes
 * from the static WebIKSZ getter and the database type from the master page. Both values feed the
 * main, care-form and base-table data sources. A modal open adds a ground filter, and the New
 * button is hooked.
 */
using System;
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using System.Data.SqlClient;


namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class EllKieg : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        /// <summary>
        /// Module ID as text, read at the start of every load and written into the ModulID and
        /// modulid parameters.
        /// </summary>
        string ModulID;
        /// <summary>
        /// Database type as text, written into the DBTipus parameter of all three data sources.
        /// </summary>
        string adatbazis_tipusa;
        public System.Web.UI.Control[] Mycontrolsalkalmaz;

        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected SqlDataSource qAddTorzs;
        protected Label LabelAddTorzsID;
        protected RequiredFieldValidator RequiredFieldValidatorAddTorzsID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderAddTorzsID;
        protected DropDownListDB DropDownListDBAddTorzsID;
        protected Label LabelEllFormaID;
        protected DropDownListDB DropDownListEllFormaID;
        protected SqlDataSource DSEllforma;
        protected GraphicalCheckBox GraphicalCheckBoxDeleted;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            ModulID = WebIKSZ.getModulIDStat().ToString();
            if (!IsPostBack)
            {
                // Only an exact MODAL value of "1" counts here, and only on the first load. In
                // that case setParameterInSqlSource runs with "EllJogcim" on the main source and
                // its Modal parameter is set to "1".
                if (this.Page.Request.Params.Get("MODAL") == "1")
                {
                    Fuggvenyek f = new Fuggvenyek();
                    f.setParameterInSqlSource("EllJogcim", SzukitoControlMaster.DsMaster);
                    SzukitoControlMaster.DsMaster.SelectParameters["Modal"].DefaultValue = "1";
                }
            }
            // Unlike the modal settings above, these defaults are set on every request, postbacks
            // included.
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = ModulID;
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
            DSEllforma.SelectParameters["modulid"].DefaultValue = ModulID;
            DSEllforma.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
            qAddTorzs.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
            // setKotelezo is applied to the base-table label, whose dropdown also has a required
            // validator.
            Fuggvenyek.Control_Functions.setKotelezo(LabelAddTorzsID);

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "EllAddonsMov", "AddonsMovID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);

        }

        protected void onNew(object sender, EventArgs e)
        {
            // A new supplement starts with the Deleted box cleared.
            GraphicalCheckBoxDeleted.Checked = false;
        }
    }
}
