/*
 * Code-table page for group-assignment grounds on the WebIKSZ master page. On each request it
 * gives the master's shared init the filter grid, tab container, data panel, the
 * "PugyCsoportosMegbizasJogcime" name and the "T.JogcimID" key. On the first load only, it also
 * runs SetControlMax over the code-table panel and the tab container.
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
    public class CsoportosMegbizasJogcime : System.Web.UI.Page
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

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "PugyCsoportosMegbizasJogcime", "T.JogcimID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
        }
        /// <summary>
        /// Like the other protected fields, these are bound by ID to controls in the page markup;
        /// no code in this class reads them.
        /// </summary>
        protected InputText InputTextJogcimKod;
        protected InputText InputTextJogcim;
    }
}
