/*
 * Binds the SzeGazdasagiAktivitas table, keyed by its ID column, to the WebIKSZ master page's
 * filter and detail handling on every page load.
 */
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Gazdakt : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast is explicit, so a master page of another type throws InvalidCastException
            // here.
            MyMasterPage = (WebIKSZ)(this.Page.Master);

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SzeGazdasagiAktivitas", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
        }
    }
}
