/*
 * Care-form code-table page. On the first load it sets the module filter of the grid's data source
 * and, for a modal open, runs setParameterInSqlSource with "EllForma". On every load it runs
 * replaceParInSqlCommand and relabels the page for module "16". It then hides the New and Delete
 * buttons and runs the master's shared init keyed by "T.EllFormaID".
 */
using System;
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class Ellatas : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected Label LabelEllForma;
        protected TextBox TextBoxEllForma;
        protected Label LabelRovidnev;
        protected TextBox TextBoxRovidnev;
        protected Label LabelSegely_kod;
        protected TextBox TextBoxSegely_kod;
        protected Label LabelSegely_tip;
        protected TextBox TextBoxSegely_tip;
        protected Label LabelEllFormaID;
        protected TextBox TextBoxEllFormaID;
        protected TextBoxDB TextBoxDBModulID;

        /// <summary>
        /// Backing value for Modul; an empty string means it has not been read yet.
        /// </summary>
        private string Modul_ = string.Empty;
        /// <summary>
        /// Reads the module ID from session on first use and keeps it for the rest of the request.
        /// If session gives an empty string, it is read again on every access.
        /// </summary>
        private string Modul { get { return Modul_ == string.Empty ? Modul_ = Fuggvenyek.SessionFunctions.getStaticSessionByID(KSZH_Future.SESSION_MODULID) : Modul_; } }


        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                if (this.Page.Request.Params.Get("MODAL") == "1")
                {
                    Fuggvenyek f = new Fuggvenyek();
                    f.setParameterInSqlSource("EllForma", SzukitoControlMaster.DsMaster);
                }
                SzukitoControlMaster.DsMaster.SelectParameters["MODULID"].DefaultValue = Modul;  
            }
            Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);

            // For module "16", the name column header and the form label read "Intézkedés", and
            // the benefit code and type labels and boxes are hidden.
            if (Modul.Equals("16"))
            {
                Extensions.SetColumnHeaderText(SzukitoControlMaster.Grid, "EllFormaTeljesNev", "Intézkedés");
                LabelEllForma.Text = "Intézkedés";
                Fuggvenyek.Control_Functions.setControlsVisible(false, LabelSegely_kod, LabelSegely_tip,TextBoxSegely_kod,TextBoxSegely_tip);

            }

            // Both buttons are hidden on every request, before the shared init runs.
            MyMasterControl.ButtonNewVisible = false;
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "EllForma", "T.EllFormaID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
        }
    }
}
