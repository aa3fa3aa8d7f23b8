/*
 * The code behind this page edits families as master records, with their members as detail rows
 * linked by CsaladID. Page_Load gets the two grid controls from the master page and replaces their
 * post, new, edit and delete handlers with the page's own. On the first request it also loads the
 * dropdown lists. A master post inserts a new SzeCsalad row and its first SzeCsaladTag row in one
 * SQL batch. Detail post and update check the relationship, date order and, for members who live
 * together, a matching primary address before the detail control saves. When the request has
 * MODAL=1, the family ID is pre-filled from stored local params and the edit button is hidden.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.WebIKSZ;

#endregion

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Csalad : Page
    {
        /// <summary>
        /// These three fields are assigned at the start of every Page_Load. The click and selection
        /// handlers below run after Load in the same request, so they rely on these fields already
        /// being set.
        /// </summary>
        private MasterAndDetail MyMasterPage;
        private MasterControl MyMasterControl;
        private MasterControl MyDetailControl;

        /// <summary>
        /// This is a static field, so every request and instance in the process shares one value.
        /// PopupSzukito overwrites it with this page's app-relative path on each load.
        /// </summary>
        public static string abc = "";

        #region Page_

        /// <summary>
        /// The value is kept in ViewState. Page_Load resets it to null on every request and fills
        /// it again only in modal mode.
        /// </summary>
        private object SzukitesID
        {
            set { ViewState["Views_SzukitesID"] = value; }
            get { return ViewState["Views_SzukitesID"]; }
        }

        /// <summary>
        /// Lowercases the relationship text and trims trailing spaces, then tests the ending.
        /// Compound names such as "mostoha gyermek" also count as a match.
        /// </summary>
        bool IsGyermek
        {
            get { return InputDropDownRokoniAgID.Text.ToLower().TrimEnd(' ').EndsWith("gyermek"); }
        }


        protected void Page_UnLoad(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Preload

            // This is a hard cast. If the page runs under a master page of another type, the cast
            // throws InvalidCastException.
            MyMasterPage = (MasterAndDetail)Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            MyMasterControl.setEditUrl("~/images_elemek/LORMETEC_EDIT_COLORLESS_NEW_24_24.png");

            Control_Functions.setKotelezo(LabelKepzelt, LabelTagID, LabelTagIDMaster);

            // The dropdown data sources are queried only on the first GET, not on postbacks.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainerMaster);

                using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // A newly constructed SqlConnection is always Closed, so this check always
                    // leads to Open.
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    dataSourceCharge(con, getModulIDStat());
                }
            }

            SzukitesID = null;
            if (Page.Request.Params.Get("MODAL") == "1")
            {
                SzukitesID = Store.getLocalParams<string>(Page, "WhereFix", getModulIDStat().ToString());
            }

            // Array Contains uses ordinal equality, so the selected composition text must match
            // one of these two entries exactly, including case. Only then is the master
            // relationship field optional.
            var kommunal = new string[] { "egyedül élő", "egyéb", };
            if (kommunal.Contains(InputDropDownCsaladiOsszetetelID.Item.Text))
            {
                InputDropDownRokoniAgIDMaster.Required = false;
            }
            else
            {
                InputDropDownRokoniAgIDMaster.Required = true;
            }

            // The master initialisation runs first. Then the modal family ID is copied into
            // TextBoxDBCsaladID before the detail initialisation receives that text box as its
            // CsaladID filter.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelCsaladAdatok, "SzeCsalad", "CsaladID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            //Modalkor előtöltés értékekkel 
            if (SzukitesID != null)
            {
                TextBoxDBCsaladID.Text = SzukitesID.ToString();
            }

            MyMasterPage.InitLeszarmazottDetailDataSzukito(GridViewTag, null, TabContainerDetail, PanelAdatokTag, "SzeCsaladTag", "ID", dsTag, IsPostBack, TextBoxDBCsaladID, "CsaladID", null);


            #endregion Preload

            #region byComputerControl

            MyMasterControl.DisableAutoCloseIfModal();
            MyDetailControl.DisableAutoCloseIfModal();

            if (!IsPostBack)
            {
                // The initial search runs on the first request. In modal mode the check further
                // down runs Find_Click a second time on that same request.
                SzukitoControlMaster.Find_Click();
            }

            MyDetailControl.setValidationGroup("InsDetailData");

            #endregion

            // The find control's delete button now calls delPlusWhere. That clears the filter
            // without a data bind and then searches again.
            SzukitoControlMaster.disableDeleteHandler();
            SzukitoControlMaster.ButtonFindDelete.Click += delPlusWhere;

            #region kepzelt dropdownlist whereje
            // This SQL fragment becomes the default of dsTag's "kepzelt" select parameter. In
            // modules 13 and 14 it filters out rows whose U.KepzeltSzemely is set. In every other
            // module it is a single space.
            string kepzelt = " ";
            if (pages.Szoc.WinIKSZ.getModulIDStat() == 13 || pages.Szoc.WinIKSZ.getModulIDStat() == 14)
            {
                kepzelt = " AND U.KepzeltSzemely is null ";
            }
            dsTag.SelectParameters["kepzelt"].DefaultValue = kepzelt;
            #endregion
            #region DisableHandlers

            // Master_ items

            MyMasterPage.disableRowSelectHandler();
            // Handlers are attached on every request, postbacks included. ASP.NET event
            // subscriptions last for one request only, and button click events are raised after
            // Load.
            SzukitoControlMaster.Grid.RowEditing += OnRowEditingMaster;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += MasterPost_Click;

            MyMasterControl.getNewButton().Click += OnNewMaster;

            SzukitoControlMaster.Grid.SelectedIndexChanged += OnEditMaster;

            // Detail items

            MyMasterPage.disableNewHandler();
            MyDetailControl.getNewButton().Click += OnNewDetail;

            MyMasterPage.disablePostHandler();
            MyDetailControl.disablePostHandler();
            MyDetailControl.getPostButton().Click += OnPostDetail;

            MyMasterPage.disableUpdateHandler();

            MyDetailControl.disableEditHandler();
            MyDetailControl.getEditButton().Click += OnUpdateDetail;

            MyMasterPage.disableDetailDeleteHandler();
            MyDetailControl.disableDeleteHandler();

            MyDetailControl.getDeleteButton().Click += OnDeleteDetail;

            // Detail
            MyMasterControl.disableSelectHandler();

            // Both handlers are subscribed to the same event and run in this order. The master key
            // is resolved and the detail is selected before OnEditDetail sets the field states.
            GridViewTag.SelectedIndexChanged += OnSelectedIndexChangedDetail;
            GridViewTag.SelectedIndexChanged += OnEditDetail;

            // The four flags are passed to addPostEvent as they stand.
            MyMasterPage.addPostEvent(true, true, false, false);

            MyDetailControl.getGridView().RowEditing += OnRowEditingDetail;

            GraphicalCheckBoxCsaladdalEgyuttEl.CheckedChanged += GraphicalCheckBoxCsaladdalEgyuttEl_CheckedChanged;

            #endregion DisableHandlers


            MyMasterPage.addEventVisiblePluss();

            MyMasterControl.setCaptionIfModal("Család");

            if (!IsPostBack && Page.Request.Params.Get("MODAL") == "1")
            {
                SzukitoControlMaster.Find_Click();
            }
            if (Page.Request.Params.Get("MODAL") == "1")
            {
                MyMasterControl.setVisibleEdit(false);
            }

            //Ugyfel select
            PopupUgyfel.myInit(BrowseButtonUgyfel, "SzeUgyfel", TextBoxInPairsUgyfelIDMaster,
                "u.Ugyfelid", new Panel[] {
                    PanelCsaladAdatok,
                    MyMasterControl.getPanelBTN()
                });
            // After a client is picked in the master popup, ButtonUgyfelMasterClick may fill the
            // membership start date with that client's birth date.
            PopupUgyfel.ButtonOK.Click += ButtonUgyfelMasterClick;

            PopupUgyfelID.myInit(BrowseButtonUgyfelID, "SzeUgyfel", TextBoxInPairsUgyfelID,
                "u.Ugyfelid", new Panel[] {
                    PanelAdatokTag,
                    MyDetailControl.getPanelBTN()
                });
            PopupUgyfelID.ButtonOK.Click += ButtonUgyfelDetailClick;

            //Ugyfelekből ki kell kötni a csaladtagot
            PopupSzukito();

            // The KepzeltSzemely column is shown only in module 17. It is set on the first request
            // only.
            if (!IsPostBack)
                MyDetailControl.getGridView().Columns[Control_Functions.getColumnIndexByName(MyDetailControl.getGridView(), "KepzeltSzemely")].Visible = pages.Szoc.WinIKSZ.getModulIDStat() == 17;

            // Selecting a row in the detail control's grid also triggers TTT_Click, which closes
            // the page window.
            MyDetailControl.getGridView().SelectedIndexChanged += TTT_Click;
            //Lattatas beallitasa
            InputDateTagsagVege.Required = !GraphicalCheckBoxCsaladdalEgyuttEl.Checked;
            setVis();
        }

        public void PopupSzukito()
        {
            // Stores a WHERE fragment under "UgyfelWhere", keyed by the module ID, for client
            // selection. The master checkbox takes precedence over the detail checkbox. The
            // subqueries use ISNULL(UgyfelID,-1) because NOT IN against a list containing NULL
            // would match no rows at all.
            abc = Page.TemplateControl.AppRelativeVirtualPath;
            // With the master restriction on, any client is excluded who is a member living
            // together (CsaladdalEgyuttEl = 1) with no TagsagVege in any family.
            if (GraphicalCheckBoxKorlatozottMaster.Checked)
                Store.storeLocalParams<string>(Page, "UgyfelWhere",
                WebIKSZ.getModulIDStat().ToString(),
                string.Format(" u.UgyfelID NOT IN (SELECT DISTINCT ISNULL(UgyfelID,-1) FROM SzeCsaladTag WHERE CsaladdalEgyuttEl = 1 AND TagsagVege IS NULL)"));
            else if (GraphicalCheckBoxKorlatozottDetail.Checked)
                Store.storeLocalParams<string>(Page, "UgyfelWhere",
                WebIKSZ.getModulIDStat().ToString(),
                string.Format(" (u.UgyfelID NOT IN (SELECT DISTINCT ISNULL(UgyfelID,-1) FROM SzeCsaladTag WHERE CsaladdalEgyuttEl = 1) OR u.UgyfelID={0})", int.TryParse(TextBoxInPairsUgyfelID.TextId, out var ugyfelId) ? ugyfelId.ToString() : "-1"));
            else
                Store.clearLocalParams(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString());
        }

        private void setVis()
        {
            // The comment label is visible only when the module ID is 17.
            var modStr = pages.Szoc.WinIKSZ.getModulIDStat().ToString();

            //Atailte
            if (modStr == "17")
            {
                LabelCommentDetail.Visible = true;
            }
            else
            {
                LabelCommentDetail.Visible = false;
            }
        }

        #endregion Page_

        #region Multble bullshit

        /// <summary>
        /// Unchecking "lives with family" makes the end date required and editable. Checking it
        /// makes the end date optional and disabled.
        /// </summary>
        private void GraphicalCheckBoxCsaladdalEgyuttEl_CheckedChanged(object sender, EventArgs e)
        {
            InputDateTagsagVege.Required = !GraphicalCheckBoxCsaladdalEgyuttEl.Checked;
            if (!GraphicalCheckBoxCsaladdalEgyuttEl.Checked)
            {
                InputDateTagsagVege.Required = true;
                InputDateTagsagVege.Enabled = true;
            }
            else
            {
                InputDateTagsagVege.Required = false;
                InputDateTagsagVege.Enabled = false;
            }
        }

        #endregion

        #region Servers

        /// <summary>
        /// Closes the page window through PageAndBrowserFunctions.
        /// </summary>
        private void TTT_Click(object sender, EventArgs e)
        {
            PageAndBrowserFunctions.windowClosePage(Page);
        }



        #region Myevents
        private void ButtonUgyfelMasterClick(object sender, ImageClickEventArgs e)
        {
            // The birth date is looked up only when a client ID is set and the start date is still
            // empty, so a date the user typed is never overwritten. A NULL SzulIdo leaves the
            // field empty.
            if (TextBoxInPairsUgyfelIDMaster.TextId.Length > 0 && ((TextBox)InputDateTagsagKezdeteMaster.GetTextBoxDB).Text.Length == 0)
            {
                var sql = "SELECT SzulIdo FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                var par = new SqlParameter[] {
                    new SqlParameter("@UgyfelID", TextBoxInPairsUgyfelIDMaster.TextId) ,
                };
                var dt = DBFuncs.getValueFromSql<DataTable>(sql, par, null, null, MyMasterPage.MasterPage.TextAdmin);
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != System.DBNull.Value)
                {
                    ((TextBox)InputDateTagsagKezdeteMaster.GetTextBoxDB).Text = dt.Rows[0][0].ToString().ToDateFormat(true, false);
                }
            }
        }

        private void ButtonUgyfelDetailClick(object sender, ImageClickEventArgs e)
        {
            // This is the same birth date fill-in as the master handler, but it uses the detail
            // form's client and start date.
            if (TextBoxInPairsUgyfelID.TextId.Length > 0 && ((TextBox)InputDateTagsagKezdete.GetTextBoxDB).Text.Length == 0)
            {
                var sql = "SELECT SzulIdo FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                var par = new SqlParameter[] {
                    new SqlParameter("@UgyfelID", TextBoxInPairsUgyfelID.TextId) ,
                };
                var dt = DBFuncs.getValueFromSql<DataTable>(sql, par, null, null, MyMasterPage.MasterPage.TextAdmin);
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0] != System.DBNull.Value)
                {
                    ((TextBox)InputDateTagsagKezdete.GetTextBoxDB).Text = dt.Rows[0][0].ToString().ToDateFormat(true, false);
                }
            }
        }
        #endregion
        #region Detail events

        /// <summary>
        /// Sets up the form for a new member. The row defaults to living with the family, with the
        /// end date disabled and optional. Every member field is re-enabled because OnEditDetail
        /// may have locked them.
        /// </summary>
        protected void OnNewDetail(object sender, EventArgs e)
        {

            detChkLathat.Visible = true;
            GraphicalCheckBoxKorlatozottDetail.Checked = true;
            LabelKepzelt.Text = "";

            if (MyMasterControl.isModal())
            {
                // DataItemIndex counts across all pages, so the modulo gives the row's index
                // within the current page's DataKeys. For example, item 23 with PageSize 10 reads
                // DataKeys[3]. The family key is taken from position 1 of that key array.
                var r = SzukitoControlMaster.Grid.SelectedRow.DataItemIndex % SzukitoControlMaster.Grid.PageSize;
                MasterKey = SzukitoControlMaster.Grid.DataKeys[r][1].ToString();
            }

            MyMasterPage.DetailNewClick(MasterKeyWhere());

            GraphicalCheckBoxCsaladdalEgyuttEl.Checked = true;
            InputDateTagsagKezdete.Enabled = true;
            InputDateTagsagVege.Enabled = false;
            BrowseButtonUgyfelID.Enabled = true;
            InputDropDownRokoniAgID.Enabled = true;
            GraphicalCheckBoxCsaladdalEgyuttEl.Enabled = true;
            TextBoxDBCsaladID.Enabled = true;
            NeTorlodjonKiControlok.Enabled = true;
            InputDateTagsagVege.Required = false;
        }

        /// <summary>
        /// Reads KepzeltSzemely for the selected client. "K" and "D" set LabelKepzelt to one of two
        /// texts; any other value leaves it empty. checkDetail later uses a non-empty label to
        /// allow only parent relationships.
        /// </summary>
        protected void OnEditDetail(object sender, EventArgs e)
        {
            detChkLathat.Visible = false;
            GraphicalCheckBoxKorlatozottDetail.Checked = true;
            LabelKepzelt.Text = "";

            if (TextBoxInPairsUgyfelID.TextId.Length > 0)
            {
                var sql = "SELECT KepzeltSzemely FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                var par = new SqlParameter[] {
                    new SqlParameter("@UgyfelID", TextBoxInPairsUgyfelID.TextId) ,
                };
                var dt = DBFuncs.getValueFromSql<DataTable>(sql, par, null, null, MyMasterPage.getMyMasterPage().TextAdmin);
                if (dt != null && dt.Rows.Count > 0 && !string.IsNullOrEmpty(dt.Rows[0][0].ToString()))
                {
                    switch (dt.Rows[0][0].ToString())
                    {
                        case ("K"):
                            LabelKepzelt.Text = "Képzelt személy";
                            break;

                        case ("D"):
                            LabelKepzelt.Text = "Hatósági döntéssel megállapított személy";
                            break;
                    }
                }
            }
            // A member who does not live with the family and already has an end date is locked
            // completely, and delete is hidden. If the end date is still empty, only the required
            // flag is set and delete visibility is left as it was.
            if (!GraphicalCheckBoxCsaladdalEgyuttEl.Checked)
            {
                InputDateTagsagVege.Required = true;
                if (((TextBox)InputDateTagsagVege.GetTextBoxDB).Text != "")
                {
                    InputDateTagsagKezdete.Enabled = false;
                    InputDateTagsagVege.Enabled = false;
                    BrowseButtonUgyfelID.Enabled = false;
                    InputDropDownRokoniAgID.Enabled = false;
                    GraphicalCheckBoxCsaladdalEgyuttEl.Enabled = false;
                    TextBoxDBCsaladID.Enabled = false;
                    NeTorlodjonKiControlok.Enabled = false;
                    MyMasterControl.ButtonDeleteVisible = false;
                    MyMasterControl.setVisibleDelete(false);
                    MyDetailControl.ButtonDeleteVisible = false;
                    MyDetailControl.setVisibleDelete(false);
                }
            }
            else
            {
                InputDateTagsagKezdete.Enabled = true;
                InputDateTagsagVege.Enabled = false;
                InputDateTagsagVege.Required = false;
                BrowseButtonUgyfelID.Enabled = true;
                InputDropDownRokoniAgID.Enabled = true;
                GraphicalCheckBoxCsaladdalEgyuttEl.Enabled = true;
                TextBoxDBCsaladID.Enabled = true;
                NeTorlodjonKiControlok.Enabled = true;
                MyMasterControl.ButtonDeleteVisible = false;
                MyMasterControl.setVisibleDelete(false);
                MyDetailControl.ButtonDeleteVisible = false;
                MyDetailControl.setVisibleDelete(false);
            }
        }

        /// <summary>
        /// Counts the family's rows where aktiv=1 before this member is deleted. A count above 1
        /// means other members remain, so the family row is kept. A count of 0 or 1, or a failed
        /// count query (which is swallowed), leads to the family delete statement.
        /// </summary>
        protected void OnDeleteDetail(object sender, EventArgs e)
        {
            var moreThanOne = false;
            var parCount = new SqlParameter[] {
                new SqlParameter("@CsaladID", SqlDbType.Int, -1) ,
            };
            parCount[0].Value = TextBoxDBCsaladID.Text;
            var sqlCount = string.Format(@"SELECT COUNT(*) AS ELS FROM SzeCsaladTag LEFT OUTER JOIN SzeUgyfel ON SzeUgyfel.UgyfelID=SzeCsaladTag.UgyfelID WHERE aktiv=1 AND CsaladID=@CsaladID;");
            // The family row is removed only when no SzeCsaladTag row references it any more,
            // inactive ones included. This guards the delete even when the count was wrong or
            // failed.
            var sql = string.Format("DELETE SzeCsalad WHERE ID NOT IN (SELECT DISTINCT CsaladID FROM SzeCsaladTag) AND ID = @CsaladID ");

            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                try
                {
                    var count = DBFuncs.getValueFromSqlCon<int>(con, sqlCount, parCount, "ELS");

                    if (count > 1)
                    {
                        moreThanOne = true;
                    }
                }
                catch (Exception) { }

                // The member row is deleted before the family delete, so the NOT IN subquery no
                // longer sees this member.
                MyMasterPage.getGridDetailControl().Delete(con);

                //Torlom a csaldot, ha a tagok nem csaldo ellenben vannak
                if (!moreThanOne)
                {
                    DBFuncs.execSqlcon(con, sql, parCount, CommandType.Text, MyMasterPage.getMyMasterPage().TextAdmin);
                }
            }
        }

        /// <summary>
        /// Deletes every member row of the family and then the family row, in one batch. It then
        /// cancels the detail edit and hides the detail area.
        /// </summary>
        protected void OnDeleteDetailAll(object sender, ImageClickEventArgs e)
        {
            var par = new SqlParameter[] {
                new SqlParameter("@CsaladID", SqlDbType.Int, -1) ,
            };
            par[0].Value = TextBoxDBCsaladID.Text;
            var sql = @"
                DELETE SzeCsaladTag WHERE CsaladID = @CsaladID
                DELETE SzeCsalad WHERE ID = @CsaladID ";

            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                DBFuncs.execSqlcon(con, sql, par, CommandType.Text, MyMasterPage.getMyMasterPage().TextAdmin);
            }

            MyMasterPage.getGridDetailControl().Cancel(false, true);
            MyMasterPage.DetailVisibleFalse();
        }

        protected void OnPostDetail(object sender, EventArgs e)
        {
            // Validation runs in this order: relationship rule, then address match (only for
            // living-together members), then date order. The first failure shows its message and
            // stops the save.
            if (!checkDetail()) return;

            if (GraphicalCheckBoxCsaladdalEgyuttEl.Checked)
            {
                if (!CsalcimEll())
                {
                    MyMasterPage.getMyMasterPage().setLBLMessage("Az egy családban élők lakcímének meg kell egyeznie!", false);
                    return;
                }
            }

            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                // isFamily returns true when it has reported a date error. The post therefore
                // happens only on false.
                if (!isFamily(((TextBox)InputDateTagsagKezdete.GetTextBoxDB).Text, ((TextBox)InputDateTagsagVege.GetTextBoxDB).Text, MessageControlDetailError))
                {
                    MyDetailControl.Post(con, true);
                }
            }
        }

        /// <summary>
        /// Same as OnPostDetail, with one addition: a relationship must also be selected before the
        /// update.
        /// </summary>
        protected void OnUpdateDetail(object sender, EventArgs e)
        {
            if (!checkDetail())
            {
                return;
            }

            if (!checkRokoniAg())
            {
                MessageControlDetailError.myInitPage(false, "A Rokoni ág mező kitöltése kötelező!", "450");
                return;
            }

            if (GraphicalCheckBoxCsaladdalEgyuttEl.Checked)
            {
                if (!CsalcimEll())
                {
                    MyMasterPage.getMyMasterPage().setLBLMessage("Az egy családban élők lakcímének meg kell egyeznie!", false);
                    return;
                }
            }

            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();

                if (!isFamily(((TextBox)InputDateTagsagKezdete.GetTextBoxDB).Text, ((TextBox)InputDateTagsagVege.GetTextBoxDB).Text, MessageControlDetailError))
                {
                    MyDetailControl.Edit(con, true, null, false);
                }
            }

        }

        //Az egyutt elo csaladtag elsodleges lakcimenek egyeznie kell az uj tag lakcimevel
        private bool CsalcimEll()
        {
            // An empty family ID (a family not saved yet) passes without any query.
            var csaladId = TextBoxDBCsaladID.Text;

            if (string.IsNullOrEmpty(csaladId))
            {
                return true;
            }

            try
            {
                using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    var parCsalad = new SqlParameter[] {
                        new SqlParameter("@CsaladID", SqlDbType.Int) ,
                    };
                    parCsalad[0].Value = int.Parse(csaladId);
                    // Picks one living-together member as the reference, ordered by the
                    // relationship's sorrend and then MEGNEVEZES. When the edited member is that
                    // top member, it is compared with itself.
                    var sqlTag = @" SELECT TOP 1 UgyfelID, RokoniAgID, TagsagKezdete,CsaladdalEgyuttEl FROM SzeCsaladTag SzCsT 
                        LEFT OUTER JOIN SzeRokoniAg SzRA ON SzCsT.RokoniAgID = SzRA.ID 
                        WHERE CsaladID=@CsaladID AND CsaladdalEgyuttEl = 1 
                        ORDER BY SzRA.sorrend, MEGNEVEZES";
                    var tagRows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlTag, parCsalad, null, true);

                    var tagUgyfelId = string.Empty;
                    var ujUgyfelId = TextBoxInPairsUgyfelID.TextId;

                    foreach (DataRow row in tagRows)
                    {
                        tagUgyfelId = row[0].ToString();
                    }

                    var sqlCim = @"SELECT TOP 1 SzUC.TelepulesID, UtcaID, Hazszam,Elsodleges, CT.TelepulesNev  FROM SzeUgyfelCim  SzUC
                        LEFT OUTER JOIN CimTelepules CT ON SzUC.TelepulesID = CT.TelepulesID
                        WHERE Elsodleges = 1 AND UgyfelID = @UgyfelID";

                    var parTag = new SqlParameter[] {
                        new SqlParameter("@UgyfelID", SqlDbType.Int) ,
                    };
                    // If the family has no living-together member, tagUgyfelId stays empty.
                    // int.Parse then throws, the catch below swallows it, and the check passes. A
                    // non-numeric new client ID does the same.
                    parTag[0].Value = int.Parse(tagUgyfelId);
                    var tagCimRows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCim, parTag, null, true);

                    var parUj = new SqlParameter[] {
                        new SqlParameter("@UgyfelID", SqlDbType.Int) ,
                    };
                    parUj[0].Value = int.Parse(ujUgyfelId);
                    var ujCimRows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCim, parUj, null, true);

                    var tagTelepules = string.Empty;
                    var tagUtca = string.Empty;
                    var tagHazszam = string.Empty;
                    var ujTelepules = string.Empty;
                    var ujUtca = string.Empty;
                    var ujHazszam = string.Empty;

                    // Only the primary address is read. The comparison uses the settlement name,
                    // the street ID and the house number with dots and spaces removed. For
                    // example, "12/A." and "12 /A" both become "12/A" and match.
                    foreach (DataRow row in tagCimRows)
                    {
                        tagTelepules = row[4].ToString();
                        tagUtca = row[1].ToString();
                        tagHazszam = row[2].ToString();
                        tagHazszam = tagHazszam.Replace(".", "");
                        tagHazszam = tagHazszam.Replace(" ", "");
                    }

                    foreach (DataRow row in ujCimRows)
                    {
                        ujTelepules = row[4].ToString();
                        ujUtca = row[1].ToString();
                        ujHazszam = row[2].ToString();
                        ujHazszam = ujHazszam.Replace(".", "");
                        ujHazszam = ujHazszam.Replace(" ", "");
                    }

                    // When neither client has a primary address, all six strings stay empty and
                    // the addresses count as equal.
                    if (tagTelepules == ujTelepules && tagUtca == ujUtca && tagHazszam == ujHazszam)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception) { }

            // Reached only after an exception, so any failure lets the save go ahead.
            return true;
        }
        #endregion
        #region Masterevents

        private void updateSzulokKapcs(string csaladid, string kapcsid, SqlConnection con)
        {
            // Sets SzulokKapcsolata on every member row of the family. An empty kapcsid writes
            // NULL. A null kapcsid throws on Equals.
            if (!kapcsid.Equals(string.Empty))
            {
                var par = new SqlParameter[] {
                    new SqlParameter("@SzulokKapcsolata", kapcsid) ,
                    new SqlParameter("@CsaladID", csaladid) ,
                };
                DBFuncs.execSqlcon(con, "update SzeCsaladTag set SzulokKapcsolata = @SzulokKapcsolata where CsaladID = @CsaladID", par, CommandType.Text);
            }
            else
            {
                var par = new SqlParameter[] {
                    new SqlParameter("@CsaladID", csaladid) ,
                };
                DBFuncs.execSqlcon(con, "update SzeCsaladTag set SzulokKapcsolata = null where CsaladID = @CsaladID", par, CommandType.Text);
            }
        }

        private void delPlusWhere(object sender, EventArgs e)
        {
            SzukitoControlMaster.ClearSzukitoWithoutDataBind(false);
            SzukitoControlMaster.Find_Click();
        }

        /// <summary>
        /// Counts member rows in every family that contains the client, not the number of families.
        /// For example, a client in two families of 3 and 2 members gives 5. A client with no
        /// membership gives 0.
        /// </summary>
        public static int getCsaladTagDarab(SqlConnection con, Page page, string ugyfel_id)
        {
            var sql = "SELECT ID FROM SzeCsaladTag WHERE CsaladID IN (SELECT CsaladID FROM SzeCsaladTag WHERE UgyfelID=@UgyfelID)";
            var par = new SqlParameter[] {
                new SqlParameter("@UgyfelID", ugyfel_id) ,
            };

            var dt = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, par, null, null, pages.Szoc.WinIKSZ.TextAdminStatic(page));
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows.Count;
            }

            return 0;
        }
        #endregion
        #region Genric

        private void dataSourceCharge(SqlConnection con, int modul)
        {
            // Only the listed relationship names are loaded, ordered by sorrend. The same table
            // fills both the detail and the master relationship dropdowns.
            var dt = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"
                SELECT MEGNEVEZES,ID FROM SzeRokoniAg
                WHERE
                    MEGNEVEZES IN 
                    ('anya', 'apa', 'gyermek', 'mostoha gyermek', 'mostohaszülő'
                    , 'nevelőszülő', 'nevelt gyermek', 'örökbefogadó szülő', 'örökbefogadott gyermek'
                    , 'egyéb', 'házastárs', 'testvér', 'gyám', 'élettárs', 'házastárs egyenes ágbeli rokona'
                    , 'élettárs egyenes ágbeli rokona', 'testvér házastársa'
                    )
                ORDER BY sorrend,MEGNEVEZES"));

            InputDropDownRokoniAgID.loadFromDataTable(dt, true);
            InputDropDownRokoniAgIDMaster.loadFromDataTable(dt, true);

            // DISTINCT together with MIN(ID) per name shows each composition name once, using its
            // smallest ID, even if the table has duplicate names.
            var dt2 = DBFuncs.getValueFromSqlCon<DataTable>(con, @"
                    SELECT DISTINCT  MEGNEVEZES, (SELECT MIN(cs1.ID) FROM SzeCsaladiOsszetetel cs1
					WHERE cs2.MEGNEVEZES = cs1.MEGNEVEZES) AS ID FROM SzeCsaladiOsszetetel  cs2
                    WHERE MEGNEVEZES IN ( 'egyedül élő', 'egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)',
                    'egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)', 
                    'házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül', 
                    'házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)', 
                    'házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)', 'egyéb' 
                    )
                    ORDER BY MEGNEVEZES");

            InputDropDownCsaladiOsszetetelID.loadFromDataTable(dt2, true);
        }

        protected void TTT_Click1(object sender, EventArgs e)
        {


        }
        #endregion

        #region Child Special

        /// <summary>
        /// The master key lives in a text box on the form, so it comes back on each postback.
        /// MasterKeyWhere reads it from there.
        /// </summary>
        private String MasterKey
        {
            get => ((TextBox)TextBoxDBMasterkey).Text;
            set => ((TextBox)TextBoxDBMasterkey).Text = value;
        }

        //saját child szabályok
        private bool checkDetail()
        {
            // Both sides are compared in upper case, so "apa" from the dropdown matches "APA". A
            // relationship outside these three names is rejected only when LabelKepzelt carries a
            // text.
            var allthough = new string[] { "APA", "ANYA", "SZÜLŐ" };
            if (!allthough.Contains(InputDropDownRokoniAgID.Text.ToUpper()) && LabelKepzelt.Text.Length > 0)
            {
                MessageControlDetailError.myInitPage(false, "Csak Szülő lehet Képzelt vagy döntéssel megállapított személy!", "450");
                return false;
            }

            return true;
        }

        private bool checkRokoniAg()
        {
            // Index 0 counts as no selection.
            if (InputDropDownRokoniAgID.SelectedIndex == 0)
            {
                return false;
            }

            return true;
        }


        private void rowEditingMaster()
        {
            // Uses the same page-relative index calculation as OnNewDetail to put the selected
            // master row's key into MasterKey.
            var r = SzukitoControlMaster.Grid.SelectedRow.DataItemIndex % SzukitoControlMaster.Grid.PageSize;
            MasterKey = SzukitoControlMaster.Grid.DataKeys[r][1].ToString();
        }

        protected void OnSelectedIndexChangedDetail(object sender, EventArgs e)
        {
            if (MyMasterControl.isModal())
            {
                var r = SzukitoControlMaster.Grid.SelectedRow.DataItemIndex % SzukitoControlMaster.Grid.PageSize;
                MasterKey = SzukitoControlMaster.Grid.DataKeys[r][1].ToString();
            }

            MyMasterPage.selectedIndexChangedDetail(MasterKeyWhere());
        }

        private string MasterKeyWhere()
        {
            // A non-numeric or empty key gives "T.ID=-1" instead of placing raw text into the
            // filter. For example, key "15" gives "T.ID=15".
            return string.Format("T.ID={0}", int.TryParse(MasterKey, out var masterId) ? masterId.ToString() : "-1");
        }

        private void OnRowEditingDetail(object sender, GridViewEditEventArgs e)
        {
            // In modal mode, starting an edit on a detail row closes the window instead of
            // editing.
            if (MyMasterControl.isModal())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        protected void OnRowEditingMaster(object sender, EventArgs e)
        {
            rowEditingMaster();
        }

        protected void OnNewMaster(object sender, EventArgs e)
        {
            // The restriction checkbox container is shown only for a new master. The restriction
            // is switched on in both cases, so the next PopupSzukito call applies the master
            // client filter.
            masterChkLathat.Visible = true;
            GraphicalCheckBoxKorlatozottMaster.Checked = true;
        }

        protected void OnEditMaster(object sender, EventArgs e)
        {
            masterChkLathat.Visible = false;
            GraphicalCheckBoxKorlatozottMaster.Checked = true;
        }

        private void MasterPost_Click(object sender, ImageClickEventArgs e)
        {
            // The INSERT for SzeCsaladTag is built from the controls in PanelCsaladAdatok, and its
            // text is then rewritten.
            var insertTag = DataBase_Func.InsertSQlCommand("SzeCsaladTag", null, null, null, null,
                new Panel[] {
                    PanelCsaladAdatok
                });

            // An empty SzeCsalad row is inserted first. CsaladID is then added as the first
            // column, with @@identity as its value, so the member row links to the new family in
            // the same batch. This depends on the generated text containing "SzeCsaladTag (" and
            // "VALUES (".
            insertTag.CommandText = "INSERT INTO SzeCsalad (Megjegyzes) VALUES (null);" + insertTag.CommandText
                .Replace("SzeCsaladTag (", "SzeCsaladTag (CsaladID,")
                .Replace("VALUES (", "VALUES (@@identity,");

            var parList = new System.Collections.Generic.List<SqlParameter>();
            // A SqlParameter can belong to only one SqlParameterCollection at a time. The
            // parameters are therefore detached from insertTag before being passed to another
            // command.
            while (insertTag.Parameters.Count > 0)
            {
                parList.Add(insertTag.Parameters[0]);
                insertTag.Parameters.Remove(insertTag.Parameters[0]);
            }

            try
            {
                using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();

                    // When the dates are out of order, the insert is skipped, but Post and
                    // setPostData below still run.
                    if (!isFamily(((TextBox)InputDateTagsagKezdeteMaster.GetTextBoxDB).Text, ((TextBox)InputDateTagsagVegeMaster.GetTextBoxDB).Text, MessageControlMaster))
                    {
                        DBFuncs.execSqlcon(con, insertTag.CommandText, parList.ToArray(), CommandType.Text, MyMasterPage.getMyMasterPage().TextAdmin);
                    }

                    MyMasterControl.Post(false, false);
                    MyMasterControl.setPostData(con, true);
                }
            }
            catch (Exception er)
            {
                // Any exception during the save shows the failed-save constant followed by the
                // exception message.
                MyMasterPage.getMyMasterPage().setLBLMessage(
                    Fuggvenyek.Constants.SIKERTELEN_MENTES
                    + " " + er.Message, false);
            }
        }
        #endregion

        #region Page Rules

        bool isFamily(string begin, string end, UserControls.MessageControl mess)
        {
            // Returns true (an error, with the message shown) only when both dates are filled and
            // the start is later than the end. Equal dates, or an empty start or end, return
            // false. DateTime.Parse uses the current culture and throws FormatException on text it
            // cannot read.
            if (begin.Length > 0 && end.Length > 0)
            {
                if ((DateTime.Parse(begin)).CompareTo(DateTime.Parse(end)) > 0)
                {
                    mess.myInitPage(false, "A kezdő dátumnak kissebbnek kell lennie mint a záró dátumnak!", "450");
                    return true;
                }
            }

            return false;
        }
        #endregion

        #endregion
    }
}
