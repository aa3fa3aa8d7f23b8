/*
 * Code-table page with a validity date and eight numeric inputs. Each request hides the Delete
 * button and runs the master's shared init for "EllFogyArany" keyed by "ID". It then hooks the New
 * button so that a new row starts with today's date, and disables the delete handler.
 */
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class FogyArany : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsFogyArany;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected InputDate InputDateErvenyes;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderKulcs;
        protected InputTextSimple InputTextN1st;
        protected InputTextSimple InputTextN2nd;
        protected InputTextSimple InputTextNMore;
        protected InputTextSimple InputTextNUp;
        protected InputTextSimple InputTextK1st;
        protected InputTextSimple InputTextK2nd;
        protected InputTextSimple InputTextKMore;
        protected InputTextSimple InputTextKUp;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Deletion is switched off twice: the button is hidden before the shared init runs,
            // and the handler is disabled after the New handler is attached.
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                TabContainer2, PanelAdatok, "EllFogyArany", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            MyMasterControl.disableDeleteHandler();
        }

        void onNew(object sender, ImageClickEventArgs e)
        {
            // formatDateNow(true) supplies today's date as the input's text. Only a New click runs
            // this, so edited rows keep their stored date.
            InputDateErvenyes.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
        }
    }
}
