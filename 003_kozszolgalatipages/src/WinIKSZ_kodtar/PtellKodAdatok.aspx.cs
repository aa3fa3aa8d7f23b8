/*
 * Lists and edits PTell_Kodtabla entries of one dictionary type, taken from the szotarTipus query
 * string; the delete button is always hidden. For type MEGSZUNTETES_OKAI under module 13, the
 * select command is replaced by a fixed query. That query returns ID and Ertek only for a listed
 * set of KOD values, ordered by Ertek. The data source is configured before
 * InitLeszarmazottDataSzukito binds the grid to it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using Microsoft.Web.Services2.Messaging;
using kozszolgalati.pages.UserControls.SpecialControls;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public class PtellKodAdatok : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel panelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMegnevezes;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzotarTipus;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // Deleting is never offered on this page, whatever the user's rights.
            MyMasterControl.ButtonDeleteVisible = false;

            /* Kódtipus javítás URL alapján */
            SzukitoControlMaster.DsMaster.SelectParameters["szotarTipus"].DefaultValue = Request.QueryString["szotarTipus"];
            // When the query string has no szotarTipus, the default value is null, this test fails
            // and the markup query stays in place.
            if (SzukitoControlMaster.DsMaster.SelectParameters["szotarTipus"].DefaultValue == "MEGSZUNTETES_OKAI")
            {
                if (MyMasterPage.getModulID().ToString() == "13")
                {
                    // The fixed query names the type and the allowed KOD values directly instead
                    // of using the szotarTipus parameter; other types and modules keep the query
                    // from markup.
                    SzukitoControlMaster.DsMaster.SelectCommand =
                        "SELECT p.ID ,p.Ertek FROM PTell_Kodtabla as p " +
                        "WHERE p.SzotarTipus = 'MEGSZUNTETES_OKAI' " +
                        " AND KOD in ('KERTE_A_MEGSZUNTETEST', 'ELHUNYT', 'GYERMEK_TART_JOG_MEGSZUNT', 'GYERMEKVEDELEM', 'JOVEDELEMVALTOZAS', 'JOGSZABALYI_MERTEKET_MEGHALADO_VAGYON', 'TANULOI_JOGVISZONY_MEGSZUNESE', 'EGYUTTMUKODES_HIANYA_GYAM','UJ_JOGOSULTSAG_GYAMHOZ_KERULT') " +
                        "ORDER BY p.Ertek";
                }
            }
            /* Kódtipus javítás URL alapján END*/

            MyMasterPage.InitLeszarmazottDataSzukito(
                SzukitoControlMaster.Grid,
                SzukitoControlMaster,
                TabContainer2,
                PanelAdatok,
                "PTell_Kodtabla",
                "ID",
                SzukitoControlMaster.DsMaster,
                IsPostBack,
                ImageButtonReturn);
        }
    }
}
