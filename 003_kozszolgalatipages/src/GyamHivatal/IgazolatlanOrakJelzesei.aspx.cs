/*
 * Code-behind for a page that edits rows of the GyHivIgazolatlanJelzesek table through the shared
 * master page grid and its master control, with ID as the key column. Page_Load registers the
 * grid, fills the drop-down lists on the first request and re-attaches the New, Post, Edit and
 * Select handlers on every request. Those handlers move client data between MyUgyfelAdatok and
 * TextBoxDBUgyfelID, and they fill the school address from the database. A school or
 * student-status code can be picked in a browse window. After a post where
 * DropDownListIntezkIgenyel is "A", the browser goes on to IskolaztatasiSzun.aspx with the client
 * ID in the NEWID parameter.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class IgazolatlanOrakJelzesei : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned from Page.Master at the start of every Page_Load; every handler below depends
        /// on it being set first.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage = null;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            //A Master page-hez hozzarendeljuk
            MyMasterPage = ((kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master);

            // This runs on every request, before the first-load block, so the grid and data source
            // are bound even on postbacks.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok
                , "GyHivIgazolatlanJelzesek", "ID", dsMaster, IsPostBack, this.ImageButtonReturn);

            if (!IsPostBack)
            {
                Control_Functions.setKotelezo(LabelJelzes, LabelDatum);

                // Filled only on the first request; on postbacks the items come back from view
                // state.
                Control_Functions.fillControlWithArray2(DropDownListJelzes, ListaData.IgazolatlanJelzesek.Jelzes, false, false, "");

                Control_Functions.fillControlWithArray2(DropDownListIntezkIgenyel, ListaData.IgazolatlanJelzesek.IntezkedestIgenyel, false, false, "");

                this.refreshTanuloiStatuszDropDown();

                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            //Esemenykezelok ellatasa
            MyMasterControl = MyMasterPage.getMasterControl();

            // Event delegates are not kept between requests, so every handler has to be attached
            // again on each load.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(this.OnNew);

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(this.OnPost);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(this.OnEdit);

            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(this.OnSelect);

            // Iskola
            this.BrowseControlIskIDBrowse.setTargetMyControl(this.TextBoxInPairsIskID);

            this.BrowseControlIskIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.OnIskola); ;

            // TanuloStatus
            this.BrowseControlTanuloStatuszBrowse.setTargetMyControl(DropDownListTanuloStatusz);

            this.BrowseControlTanuloStatuszBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.OnTanuloiStatusz);

            // Links the client control to TextBoxDBUgyfelID; OnNew and OnSelect later call
            // loadFromTextBoxDB, and OnEdit and OnPost call saveToTextBoxDB.
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, null
                , null
                , null, null
                , null, true);
        }


        /// <summary>
        /// The query orders by its second column (nev), so the list is alphabetical by name;
        /// fillControl is called with true.
        /// </summary>
        private void refreshTanuloiStatuszDropDown()
        {
            Control_Functions.fillControl(DropDownListTanuloStatusz
                            , "select id,nev from GyHivKodTanuloiStatusz order by 2"
                            , "id", "nev", true);
        }


        private void OnTanuloiStatusz(object sender, ImageClickEventArgs e)
        {
            // Opens the GyHivKodTanuloiStatusz code table in a 1000 x 670 modal window; an empty
            // result means no value came back.
            string rslt = this.BrowseControlTanuloStatuszBrowse.browseWindow(this, sender
                , PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?tipus=x&table=GyHivKodTanuloiStatusz&MODAL=1")
                , PanelAdatok, "GyHivKodTanuloiStatusz", null
                , null, null
                , MyMasterControl.getPanelBTN(), false, true, 1000, 670);

            if (rslt.Equals(string.Empty))
            {
                return;
            }
            else
            {
                // The list is reloaded before SelectedValue is set, so a code just added in the
                // browse window is an item; a DropDownList throws when SelectedValue names a value
                // missing from its items.
                this.refreshTanuloiStatuszDropDown();
                this.DropDownListTanuloStatusz.SelectedValue = rslt;
            }
        }

        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // A newly constructed SqlConnection is closed, so this check always ends in Open; the
            // using block closes it when the handler ends.
            using (SqlConnection conAdat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conAdat.State.Equals(ConnectionState.Open))
                    conAdat.Open();

                this.MyUgyfelAdatok.loadFromTextBoxDB(conAdat);

                this.loadIskolaCime(conAdat);
            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            using (SqlConnection conAdat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conAdat.State.Equals(ConnectionState.Open))
                    conAdat.Open();



                // The selected row is loaded into PanelAdatok first, so the client control and the
                // address lookup then read that row's values.
                this.MyMasterControl.SelectedIndex(conAdat, new Panel[] { this.PanelAdatok });

                this.MyUgyfelAdatok.loadFromTextBoxDB(conAdat);

                this.loadIskolaCime(conAdat);
            }
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            string ugyfelID = this.MyUgyfelAdatok.getID();

            // Copies the client control back into its backing text box before Edit, so the client
            // ID is saved with the record.
            this.MyUgyfelAdatok.saveToTextBoxDB();

            this.MyMasterControl.Edit();
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {

            // Read before the post so it can be passed to the next page as NEWID.
            string ugyfelID = this.MyUgyfelAdatok.getID();

            this.MyUgyfelAdatok.saveToTextBoxDB();
            this.MyMasterControl.Post();

            // Response.Redirect ends the current response by default, so nothing after it runs on
            // this request.
            if (this.DropDownListIntezkIgenyel.SelectedItem.Value.Equals("A"))
                // Intézkedés igénye stádiumban van
                this.Response.Redirect
                    (string.Format("IskolaztatasiSzun.aspx?{0}={1}"
                    , IskolaztatasiSzun.PARAMS_NEWID, ugyfelID));
        }

        private void OnIskola(object sender, ImageClickEventArgs e)
        {
            // Read before browseWindow is called; when it is true the handler returns after the
            // browse call without loading an address.
            bool rslt = this.BrowseControlIskIDBrowse.isBrowseMode(sender);

            MasterControl.SzukitesFirstSt(this, TextBoxInPairsIskID, GyHivCommon.PK_JOGISZ, "");

            this.BrowseControlIskIDBrowse.browseWindow(this, sender, GyHivCommon.PAGE_ISKOLA, PanelAdatok, GyHivCommon.TABLE_JOGISZ
                , TextBoxInPairsIskID, null
                , null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);

            if (rslt /* Visszatérő hívás */)
            {
                return;
            }
            else
            {
                // No school chosen: the address text box is left as it is.
                if (this.TextBoxInPairsIskID.Text.Equals(string.Empty))
                    return;

                using (SqlConnection conAdat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!conAdat.State.Equals(ConnectionState.Open))
                        conAdat.Open();

                    this.loadIskolaCime(conAdat);
                }
            }
        }

        /// <summary>
        /// Builds "postal code settlement street house-number", separated by spaces, from the
        /// school's site that has Elsodleges = 1. Under SQL Server's default null handling, a NULL
        /// in any part makes the whole value NULL. ExecuteScalar returns the first column of the
        /// first row, so if there are several primary sites one of them is used. An empty ID, no
        /// row or a NULL result all leave the box empty.
        /// </summary>
        private void loadIskolaCime(SqlConnection con)
        {
            var iskolaID = this.TextBoxInPairsIskID.TextId;

            if (iskolaID == null || string.IsNullOrEmpty(iskolaID.ToString()))
            {
                this.TextBoxIskCime.Text = string.Empty;
                return;
            }

            using (SqlCommand cmd = new SqlCommand(@"select T.Irszam +' '+T.TelepulesNev+' '+C.UtcaNev+' '+J.Hazszam cime 
 from jsztelephely J 
 inner join CimTelepules T on (T.TelepulesID = J.TelepulesID) 
 inner join CimUtca C on (C.UtcaID = J.UtcaID) 
 where JogiSzemelyID=@JogiSzemelyID and Elsodleges=1", con))
            {
                // The ID is passed as a parameter, not pasted into the SQL text.
                cmd.Parameters.AddWithValue("@JogiSzemelyID", iskolaID);

                object cime = cmd.ExecuteScalar();

                this.TextBoxIskCime.Text = (cime == null || cime == DBNull.Value) ? string.Empty : cime.ToString();
            }
        }
    }
}
