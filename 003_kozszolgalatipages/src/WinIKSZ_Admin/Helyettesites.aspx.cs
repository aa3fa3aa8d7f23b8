/*
 * Sets up a master/detail page over "IktHelyettesek", keyed by "T.IktHelyettesekID", and lets the
 * user fill two person fields by picking a user in a popup. Both browse buttons go through
 * Felhasznalokeres. One branch opens UsersAndPermissions.aspx modally. The other reads the ID left
 * in Session and fills the ID box and its paired date box, or clears both.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class Helyettesites : System.Web.UI.Page
    {
        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;

            MyMasterControl = MyMasterPage.getMasterControl();

            Control_Functions.setKotelezo(new System.Web.UI.Control[] { LabelHelyettesitettID, LabelHelyettesID });

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                                                     "IktHelyettesek", "T.IktHelyettesekID", SzukitoControlMaster.DsMaster, IsPostBack,
                                                     ImageButtonReturn);

            // Event handlers are not kept between requests, so both browse buttons are re-wired on
            // every load, postbacks included.
            BrowseControlHelyettesitettIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNHelyettesitettBrowse_Click);
            BrowseControlHelyettesIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNHelyettesBrowse_Click);
        }

        protected void BTNHelyettesitettBrowse_Click(object sender, EventArgs e)
        {
            Felhasznalokeres(sender, BrowseControlHelyettesitettIDBrowse, TextBoxInPairsHelyettesitettID, TextBoxInPairsHelyettesitettSzulDat);
        }

        protected void BTNHelyettesBrowse_Click(object sender, EventArgs e)
        {
            Felhasznalokeres(sender, BrowseControlHelyettesIDBrowse, TextBoxInPairsHelyettesID, TextBoxInPairsHelyettesSzulDat);
        }

        
        /// <summary>
        /// The branch depends on the browse mode that browse reports for the clicked sender. The
        /// first branch opens the popup and calls setBrowseMode with false. The second calls it
        /// with true and then takes the result.
        /// </summary>
        private void Felhasznalokeres(object sender, BrowseControl browse, BelneDex.TextBoxInPairs first_target, BelneDex.TextBoxInPairs second_target)
        {
            if (browse.isBrowseMode(sender))
            {


                PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/WinIKSZ_Admin/UsersAndPermissions.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

                browse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                browse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true);

                // The selection is read under the key MasterControl builds for "AdmUser", and the
                // same ID is loaded into both boxes.
                if (!SessionFunctions.isSelectedIDNull(this.Page, MasterControl.getRowSelectedIdNameStat("AdmUser", true)))
                {

                    String id = SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat("AdmUser", true));

                    first_target.loadData(id);

                    // Both callers pass a second box, but null is accepted and simply skips it.
                    if (second_target != null)
                    {
                        second_target.loadData(id);
                    }

                }
                else
                {
                    // With no selection both boxes are reset, so an earlier choice does not remain
                    // on screen.
                    first_target.resetData();
                    if (second_target != null)
                        second_target.resetData();
                }

            }
        }



    }
}
