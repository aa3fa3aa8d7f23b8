/*
 * Sets up a page of institution records on each load. It takes the master page and its control
 * from Page.Master and hides the new and delete buttons. It then hands the grid, tabs, details
 * panel and data source to the master page's setup call, and binds three popups to their
 * input-pair controls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Web.Security;
using OfficeOpenXml;
using AjaxControlToolkit;
using System.Resources;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Hivatal_Adatok : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        UserControls.MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws if the master is not a WebIKSZ, and the control fetched next depends
            // on it.
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterControl.ButtonNewVisible = false;
            MyMasterControl.ButtonDeleteVisible = false;

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, null, TabContainer2, PanelAdatok, "Intezmeny", "IntezmenyID", dsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);

            //A popup-ok init-je
            PopupCimHely.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs, "TelepulesID",
               new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID",
               new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            // Unlike the two address popups, this one gets null as its last key argument.
            PopupUgyintezo.myInit(InputPairsButtonUgyintezo.GetButton, "Dolgozo", InputPairsButtonUgyintezo.GetPairs, null,
               new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
        }
    }
}
