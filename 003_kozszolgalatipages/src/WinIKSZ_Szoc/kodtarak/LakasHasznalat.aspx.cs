/*
 * Sets up the list page for table "SzeLakHasznalat", keyed by ID, and shows the New button only
 * when the master page reports an admin. A browse button, a popup, a label and an ID field are
 * shown or hidden together, according to isPTELLVisible. The popup is initialised on every load
 * with "PTell_Kodtabla" and writes into TextBoxInPairsPtellID with key column "ID".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class LakasHasznalat : System.Web.UI.Page
    {
        #region Declaration
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonNewVisible = MyMasterPage.IsAdmin;
            
            // All four controls share one visibility flag, so they appear or disappear as a group.
            Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(),
                new Control[] { BrowseButtonLakashasznalat, PopupPtellKodtar, LabelPtellID, TextBoxInPairsPtellID });

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SzeLakHasznalat", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
            
            // The panels passed are PanelAdatok and the master control's button panel from
            // getPanelBTN.
            PopupPtellKodtar.myInit(BrowseButtonLakashasznalat, "PTell_Kodtabla", TextBoxInPairsPtellID, "ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

        }
    }
}
