/*
 * Drives a master-detail editor for family rows (GyHivCsalad) and their member rows
 * (GyHivCsaladTag), using the grids and button bars that the MasterAndDetail master page provides.
 * Page_Load runs on every request: it sets up both grids, switches off the master page's default
 * new, post, edit, delete and select handlers, and attaches this page's own handlers in their
 * place. Saving on the master side inserts a family row and its first member row in one SQL batch.
 * Saving a member goes through the detail control and then sets the parents' relation value on
 * every member of the family. The restriction checkboxes write a client filter named "UgyfelWhere"
 * into ServerVariables.Store, where the client browse popups can use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using WebIKSZ = kozszolgalati.pages.Szoc.WinIKSZ;
using System.Data;
using AjaxControlToolkit;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class GyHivCsalad : System.Web.UI.Page
    {
        private MasterAndDetail MyMasterPage;
        private MasterControl MyMasterControl;
        private MasterControl MyDetailControl;

        /// <summary>
        /// This value is backed by ViewState, but Page_Load resets it to null on every request and
        /// refills it only in modal mode, so its stored value never carries over to the next
        /// request.
        /// </summary>
        private object SzukitesID { get { return ViewState["Views_SzukitesID"]; } set { ViewState["Views_SzukitesID"] = value; } }
        /// <summary>
        /// True when the selected relation text, lowercased and without trailing spaces, ends in
        /// "gyermek". For example, "Mostoha gyermek " gives true and "Anya" gives false.
        /// </summary>
        private bool IsGyermek { get { return InputDropDownRokoniAgID.Text.ToLower().TrimEnd(' ').EndsWith("gyermek"); } }

        /// <summary>
        /// The master key is kept in a page text box rather than a field, so the value comes back
        /// with each postback's form data.
        /// </summary>
        private string MasterKey
        {
            get { return TextBoxDBMasterkey.Text; }
            set { TextBoxDBMasterkey.Text = value; }
        }


        protected void Page_UnLoad(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Event subscriptions do not survive between WebForms requests, so all of the wiring below
        /// has to run on every request, postbacks included. Control click events fire after Load,
        /// so the handlers attached here are the ones that receive them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)this.Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            MyMasterControl.setEditUrl("~/images_elemek/KSZH_EDIT_COLORLESS_NEW_24_24.png");
            Control[] contr = { LabelKepzelt, LabelTagID, LabelTagIDMaster };
            // Marks the imaginary-person label and the two member-ID labels as mandatory fields.
            Control_Functions.setKotelezo(contr);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainerMaster);

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();
                    // Fills the parents' relation dropdown from SzeSzulokKapcsolata, ordered by
                    // ID. This and the relation dropdowns are loaded only on the first request.
                    InputDropDownSimpleSzulokKapcsolata.loadFromSql(con, "select ID,Nev from SzeSzulokKapcsolata order by 1", true);

                    dataSourceCharge(con, WebIKSZ.getModulIDStat());

                   
                }



            }



            // The family filter is cleared on every request. When the page is opened with MODAL=1,
            // it is taken from the stored "WhereFix" parameter for the current module.
            SzukitesID = null;
            if (Page.Request.Params.Get("MODAL") == "1")
            {
                SzukitesID = ServerVariables.Store.getLocalParams<string>(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString());
            }

            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelCsaladAdatok, "GyHivCsalad", "CsaladID", SzukitoControlMaster.DsMaster, IsPostBack, null);
            // The filter is copied into TextBoxDBCsaladID before the detail grid is set up on the
            // next call, so the detail grid's CsaladID filter reads the fixed family.
            if (SzukitesID != null)
            {
                TextBoxDBCsaladID.Text = SzukitesID.ToString();
            }
            // The detail grid and the dsTag source show the member rows whose CsaladID equals the
            // value in TextBoxDBCsaladID.
            MyMasterPage.InitLeszarmazottDetailDataSzukito(GridViewTag, null, TabContainerDetail, PanelAdatokTag, "GyHivCsaladTag", "ID", dsTag, IsPostBack, TextBoxDBCsaladID, "CsaladID", null);


            MyMasterControl.DisableAutoCloseIfModal();
            MyDetailControl.DisableAutoCloseIfModal();





            if (!IsPostBack)
            {
                // On the first request, runs the master search once so the grid opens already
                // filled.
                SzukitoControlMaster.Find_Click();
            }


            MyDetailControl.setValidationGroup("InsDetailData");


            // The filter-clear button's default delete handling is swapped for delPlusWhere, which
            // clears the filter and then searches again.
            SzukitoControlMaster.disableDeleteHandler();
            SzukitoControlMaster.ButtonFindDelete.Click += delPlusWhere;

            // For modules 13 and 14, the "kepzelt" parameter of dsTag receives an SQL fragment
            // that leaves out clients whose KepzeltSzemely is set. Every other module gets a
            // single space, which adds no condition.
            string kepzeltCondition = " ";

            if (WebIKSZ.getModulIDStat() == 13 || WebIKSZ.getModulIDStat() == 14) kepzeltCondition = " AND U.KepzeltSzemely is null ";      
            

            dsTag.SelectParameters["kepzelt"].DefaultValue = kepzeltCondition;




            // From here on, each default handler of the master page or control is disabled first
            // and this page's handler is attached after it, so each button click is handled only
            // once.
            MyMasterPage.disableRowSelectHandler();
            SzukitoControlMaster.Grid.RowEditing += OnRowEditingMaster;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += MasterPost_Click;
            MyMasterControl.getNewButton().Click += OnNewMaster;

            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnEditMaster);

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


            MyMasterControl.disableSelectHandler();
            // Both handlers run in the order they are attached: the detail is first reloaded for
            // the current master key, and then OnEditDetail resets the form flags and looks up the
            // imaginary-person label.
            GridViewTag.SelectedIndexChanged += new EventHandler(OnSelectedIndexChangedDetail);
            GridViewTag.SelectedIndexChanged += new EventHandler(OnEditDetail);

            MyMasterPage.addPostEvent(true, true, false, false);

            MyDetailControl.getGridView().RowEditing += OnRowEditingDetail;

            // buttonAddfirst puts the "delete all members" image button at the front of the detail
            // button bar. Element 0 of the returned array is that button, and it is cast to
            // ImageButton to attach OnDeleteDetailAll.
            Control[] deleteSingleAll = MyDetailControl.buttonAddfirst("BrowseDeleteAll", "~/images_elemek/KSZH_ERASE_28_28.png","Összes családtag törlése");


            ((ImageButton)deleteSingleAll[0]).ToolTip = "Összes családtag törlése";
            ((ImageButton)deleteSingleAll[0]).Click += OnDeleteDetailAll;

            MyMasterPage.addPlusControls(deleteSingleAll, MyDetailControl.getEditButton(), true, true);
            MyMasterPage.addEventVisiblePluss();

            MyMasterControl.setCaptionIfModal("Család");


            // Each client popup writes its choice into its own pair text box and is given the
            // panels it belongs with. Its OK button then pre-fills the membership start date from
            // the client's birth date.
            PopupUgyfel.myInit(BrowseButtonUgyfel, "SzeUgyfel", TextBoxInPairsUgyfelIDMaster, "u.Ugyfelid", new Panel[] { PanelCsaladAdatok, MyMasterControl.getPanelBTN() });
            PopupUgyfel.ButtonOK.Click += ButtonUgyfelMasterClick;
            PopupUgyfelID.myInit(BrowseButtonUgyfelID, "SzeUgyfel", TextBoxInPairsUgyfelID, "u.Ugyfelid", new Panel[] { PanelAdatokTag, MyDetailControl.getPanelBTN() });
            PopupUgyfelID.ButtonOK.Click += ButtonUgyfelDetailClick;

            // The master checkbox takes precedence over the detail one. When the master box is
            // checked, the filter shows only clients who are not yet a member of any family.
            if (GraphicalCheckBoxKorlatozottMaster.Checked)
            {
                ServerVariables.Store.storeLocalParams<string>(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString(), string.Format(" u.UgyfelID NOT IN (SELECT DISTINCT ISNULL(UgyfelID,-1) FROM GyHivCsaladTag )"));
            }
            else if (GraphicalCheckBoxKorlatozottDetail.Checked)
            {
                int ugyfelID;
                // The detail filter also lets the current client through. If TextId is "57", it
                // adds "OR u.UgyfelID=57". Any text that does not parse as an integer becomes -1,
                // and only the parsed integer is placed in the SQL.
                ServerVariables.Store.storeLocalParams<string>(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString(), string.Format(" (u.UgyfelID NOT IN (SELECT DISTINCT ISNULL(UgyfelID,-1) FROM GyHivCsaladTag) OR u.UgyfelID={0})", int.TryParse(TextBoxInPairsUgyfelID.TextId, out ugyfelID) ? ugyfelID.ToString() : "-1"));
            }
            else
            {
                // When neither box is checked, the stored filter is removed so the popups list
                // every client.
                ServerVariables.Store.clearLocalParams(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString());
            }
            if (!IsPostBack)
            {
                // The KepzeltSzemely column is set up on the first request only, and it is shown
                // only when the module ID is 17.
                MyDetailControl.getGridView().Columns[Control_Functions.getColumnIndexByName(MyDetailControl.getGridView(), "KepzeltSzemely")].Visible = (WebIKSZ.getModulIDStat() == 17);
            }

            // Selecting a row in the detail control's grid closes the page window through
            // TTT_Click.
            MyDetailControl.getGridView().SelectedIndexChanged += TTT_Click;

          

        }


        private void TTT_Click(object sender, EventArgs e)
        {
            // Closes the current browser window for the page.
            PageAndBrowserFunctions.windowClosePage(Page);
        }

        /// <summary>
        /// Felvitel és módosítás, ha nincs születési idő akkor a beírt ügyfél születésiidejéből kiolvassa azt.
        /// </summary>
        private void ButtonUgyfelMasterClick(object sender, ImageClickEventArgs e)
        {
            // Runs only when a client has been chosen and the membership start date is still
            // empty, so a date the user typed is never overwritten. A birth date that is NULL in
            // the database leaves the field empty.
            if (TextBoxInPairsUgyfelIDMaster.TextId.Length > 0 && InputDateTagsagKezdeteMaster.GetTextBoxDB.Text.Length == 0)
            {
                string cmdText = "SELECT SzulIdo FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                SqlParameter[] spar = new SqlParameter[] { new SqlParameter("@UgyfelID", SqlDbType.Int) { Value = TextBoxInPairsUgyfelIDMaster.TextId } };
                DataTable dt = DBFuncs.getValueFromSql<DataTable>(cmdText, spar, null, null, MyMasterPage.MasterPage.TextAdmin, 300000);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0][0] != DBNull.Value)
                    {
                        InputDateTagsagKezdeteMaster.GetTextBoxDB.Text = dt.Rows[0][0].ToString().ToDateFormat(true, false);
                    }
                }
            }
        }
        /// <summary>
        /// Felvitel és módosítás, ha nincs születési idő akkor a beírt ügyfél születésiidejéből kiolvassa azt.
        /// </summary>
        private void ButtonUgyfelDetailClick(object sender, ImageClickEventArgs e)
        {
            // This is the detail counterpart of ButtonUgyfelMasterClick. It fills
            // InputDateTagsagKezdete from the chosen member's SzulIdo, under the same two
            // conditions.
            if (TextBoxInPairsUgyfelID.TextId.Length > 0 && InputDateTagsagKezdete.GetTextBoxDB.Text.Length == 0)
            {
                string cmdText = "SELECT SzulIdo FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                SqlParameter[] spar = new SqlParameter[] { new SqlParameter("@UgyfelID", SqlDbType.Int) { Value = TextBoxInPairsUgyfelID.TextId } };
                DataTable dt = DBFuncs.getValueFromSql<DataTable>(cmdText, spar, null, null, MyMasterPage.MasterPage.TextAdmin, 300000);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0][0] != DBNull.Value)
                    {
                        InputDateTagsagKezdete.GetTextBoxDB.Text = dt.Rows[0][0].ToString().ToDateFormat(true, false);
                    }
                }
            }
        }

        protected void OnNewDetail(object sender, EventArgs e)
        {
            detChkLathat.Visible = true;
            // New members start with the restriction on, so the client popup offers only clients
            // who are not yet in a family, plus the current one.
            GraphicalCheckBoxKorlatozottDetail.Checked = true;

            LabelKepzelt.Text = "";

            if (MyMasterControl.isModal())
            {
                // DataItemIndex counts across all pages, and DataKeys covers only the current
                // page. For example, item 23 with PageSize 10 gives index 3, and the second key
                // value of that row becomes the master key.
                int index = SzukitoControlMaster.Grid.SelectedRow.DataItemIndex % SzukitoControlMaster.Grid.PageSize;
                MasterKey = SzukitoControlMaster.Grid.DataKeys[index][1].ToString();
            }

            // Opens an empty detail form tied to the master row that the "ID=key" filter selects.
            MyMasterPage.DetailNewClick(string.Format("ID={0}", MasterKey));

            GraphicalCheckBoxCsaladdalEgyuttEl.Checked = true;
        }

        /// <summary>
        /// Clears LabelKepzelt and then sets it from the member's SzeUgyfel.KepzeltSzemely code:
        /// "K" and "D" each get a caption, and any other value leaves it empty. checkDetail uses
        /// this label when the member is saved.
        /// </summary>
        protected void OnEditDetail(object sender, EventArgs e)
        {
            detChkLathat.Visible = false;
            GraphicalCheckBoxKorlatozottDetail.Checked = true;
            LabelKepzelt.Text = "";

            if (TextBoxInPairsUgyfelID.TextId.Length > 0)
            {
                string cmdText = "SELECT KepzeltSzemely FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                SqlParameter[] spar = new SqlParameter[] { new SqlParameter("@UgyfelID", SqlDbType.Int) { Value = TextBoxInPairsUgyfelID.TextId } };
                DataTable dt = DBFuncs.getValueFromSql<DataTable>(cmdText, spar, null, null, MyMasterPage.getMyMasterPage().TextAdmin, 300000);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (!string.IsNullOrEmpty(dt.Rows[0][0].ToString()))
                    {
                        switch (dt.Rows[0][0].ToString())
                        {
                            case "K":
                                LabelKepzelt.Text = "Képzelt személy";
                                break;
                            case "D":
                                LabelKepzelt.Text = "Hatósági döntéssel megállapított személy";
                                break;
                        }

                    }
                }
            }
        }

        protected void OnDeleteDetail(object sender, EventArgs e)
        {
            bool isControl = false;
            SqlParameter[] spar = new SqlParameter[1];
            spar[0] = new SqlParameter("@CsaladID", SqlDbType.Int, -1);
            spar[0].Value = TextBoxDBCsaladID.Text;

            // Counts the family's member rows that have aktiv=1. This runs before the selected
            // member is deleted, so a count of 2 or more means at least one member should remain
            // afterwards.
            string getSelect = string.Format($"SELECT COUNT(*) AS ELS FROM GyHivCsaladTag LEFT OUTER JOIN SzeUgyfel ON SzeUgyfel.UgyfelID=GyHivCsaladTag.UgyfelID WHERE aktiv=1 AND CsaladID=@CsaladID;");

            string deleteStat = @"DELETE GyHivCsalad WHERE ID NOT IN (SELECT DISTINCT CsaladID FROM GyHivCsaladTag) AND ID = @CsaladID ";


            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }

                try
                {
                    // If the count query throws, the exception is swallowed and isControl stays
                    // false. In that case the family delete below is still tried, but its NOT IN
                    // condition protects families that still have members.
                    int elso = DBFuncs.getValueFromSqlCon<int>(con, getSelect, spar, "ELS", false, null, 0);

                    if (elso > 1) isControl = true;
                }
                catch (System.Exception)
                {
                }
                // Deletes the selected member row on the same open connection.
                MyMasterPage.getGridDetailControl().Delete(con, true, false, false);



                // When the count was 0 or 1, the family row is removed as well, but only if no
                // GyHivCsaladTag row still refers to it.
                if (!isControl) DBFuncs.execSqlcon(con, deleteStat, spar, CommandType.Text, MyMasterPage.getMyMasterPage().TextAdmin, 0);

            }




        }

        /// <summary>
        /// Removes every member of the family and then the family row itself in one batch. Members
        /// are deleted first so that no member row is left pointing at the removed family ID.
        /// </summary>
        protected void OnDeleteDetailAll(object sender, ImageClickEventArgs e)
        {
            SqlParameter[] spar = new SqlParameter[1];
            spar[0] = new SqlParameter("@CsaladID", SqlDbType.Int, -1);
            spar[0].Value = TextBoxDBCsaladID.Text;

            string deleteStat = @"
                DELETE GyHivCsaladTag WHERE CsaladID = @CsaladID
                DELETE GyHivCsalad WHERE ID = @CsaladID ";


            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
               
                DBFuncs.execSqlcon(con, deleteStat, spar, CommandType.Text, MyMasterPage.getMyMasterPage().TextAdmin, 0);
           
            }

            // After the delete, the detail edit is cancelled and the detail area is hidden,
            // because its family no longer exists.
            MyMasterPage.getGridDetailControl().Cancel(false, true);
                MyMasterPage.DetailVisibleFalse();
        }

        protected void OnPostDetail(object sender, EventArgs e)
        {
            // The save is refused when a non-parent relation is combined with an imaginary or
            // officially determined person.
            if (!checkDetail()) return;

            string csaladid = TextBoxDBCsaladID.Text;
            string kapcsid = InputDropDownSimpleSzulokKapcsolata.Value;

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }

                // isFamily returns true when the dates are invalid and it has already shown the
                // error, so in that case the member is not posted.
                if (isFamily(InputDateTagsagKezdete.GetTextBoxDB.Text, InputDateTagsagVege.GetTextBoxDB.Text, MessageControlDetailError))
                {

                }
                else
                {
                    MyDetailControl.Post(con, true, false, null, false);
                }
                // Runs even when the date check fails, and sets the parents' relation value on all
                // members of the family.
                updateSzulokKapcs(csaladid, kapcsid, con);
            }
        }

        protected void OnUpdateDetail(object sender, EventArgs e)
        {
            if (!checkDetail()) return;

            // The save path here matches OnPostDetail, except that MyDetailControl.Edit updates
            // the selected member instead of posting a new one.
            string id = MyDetailControl.getSelectedID();
            string csaladid = TextBoxDBCsaladID.Text;
            string kapcsid = InputDropDownSimpleSzulokKapcsolata.Value;

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                if (isFamily(InputDateTagsagKezdete.GetTextBoxDB.Text, InputDateTagsagVege.GetTextBoxDB.Text, MessageControlDetailError))
                {
                }
                else
                {
                    MyDetailControl.Edit(con, true, null, false, null, false);
                }
                updateSzulokKapcs(csaladid, kapcsid, con);
            }
        }

        /// <summary>
        /// In modal mode, the master key is taken from the selected master row, using the same
        /// modulo-by-page calculation as OnNewDetail, before the detail is reloaded for "ID=key".
        /// </summary>
        protected void OnSelectedIndexChangedDetail(object sender, EventArgs e)
        {
            if (MyMasterControl.isModal())
            {
                int index = SzukitoControlMaster.Grid.SelectedRow.DataItemIndex % SzukitoControlMaster.Grid.PageSize;
                MasterKey = SzukitoControlMaster.Grid.DataKeys[index][1].ToString();
            }
            MyMasterPage.selectedIndexChangedDetail(string.Format("ID={0}", MasterKey));
        }

        private void OnRowEditingDetail(object sender, GridViewEditEventArgs e)
        {
            // In modal mode, a row-edit request on the detail grid closes the window instead of
            // starting an edit.
            if (MyMasterControl.isModal())
            {
                PageAndBrowserFunctions.windowClosePage(this.Page);
            }
        }

        protected void OnRowEditingMaster(object sender, System.EventArgs e)
        {
            rowEditingMaster();
        }

        private void rowEditingMaster()
        {
            // The master key is the second data key of the selected row, located on the current
            // page through DataItemIndex % PageSize.
            int index = SzukitoControlMaster.Grid.SelectedRow.DataItemIndex % SzukitoControlMaster.Grid.PageSize;
            MasterKey = SzukitoControlMaster.Grid.DataKeys[index][1].ToString();
        }

        protected void OnNewMaster(object sender, System.EventArgs e)
        {
            // A new family shows the restriction checkbox and turns it on. Editing a family turns
            // it on too but hides the checkbox, so the user cannot turn it off there.
            masterChkLathat.Visible = true;
            GraphicalCheckBoxKorlatozottMaster.Checked = true;

        }

        protected void OnEditMaster(object sender, System.EventArgs e)
        {
            masterChkLathat.Visible = false;
            GraphicalCheckBoxKorlatozottMaster.Checked = true;
        }

        private void MasterPost_Click(object sender, ImageClickEventArgs e)
        {
            // Builds a GyHivCsaladTag INSERT from the controls in PanelCsaladAdatok. Its text is
            // then rewritten so that it first creates a family row and then links the member to
            // it.
            SqlCommand command = DataBase_Func.InsertSQlCommand("GyHivCsaladTag", null, null, null, null, new Panel[] { PanelCsaladAdatok });

            // The rewrite only works if the generated text contains "GyHivCsaladTag (" and "VALUES
            // (" exactly. The result has the form "INSERT INTO GyHivCsalad (Megjegyzes) VALUES
            // (null);INSERT INTO GyHivCsaladTag (CsaladID,...) VALUES (@@identity,...)", so
            // @@identity carries the new family ID into the member row.
            command.CommandText = "INSERT INTO GyHivCsalad (Megjegyzes) VALUES (null);" +
                command.CommandText.Replace("GyHivCsaladTag (", "GyHivCsaladTag (CsaladID,").Replace("VALUES (", "VALUES (@@identity,");

            //lesz paraméter amit csak az első inserthez akarok használni, ezért tömböt raktam bele
            List<SqlParameter> prosParameter = new List<SqlParameter>();

            // A SqlParameter can belong to only one SqlParameterCollection at a time. The
            // parameters are therefore taken out of the built command before they are passed to
            // execSqlcon as an array.
            while (command.Parameters.Count > 0)
            {
                prosParameter.Add(command.Parameters[0]);
                command.Parameters.Remove(command.Parameters[0]);
            }

            try
            {

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();
                    if (isFamily(InputDateTagsagKezdeteMaster.GetTextBoxDB.Text, InputDateTagsagVegeMaster.GetTextBoxDB.Text, MessageControlMaster))
                    {
                    }
                    else
                    {
                        DBFuncs.execSqlcon(con, command.CommandText, prosParameter.ToArray(), CommandType.Text, MyMasterPage.getMyMasterPage().TextAdmin, 0);
                    }
                    // The master control's post and data refresh run even when the date check has
                    // blocked the insert.
                    MyMasterControl.Post();
                    MyMasterControl.setPostData(con);
                }
            }
            catch (Exception ex)
            {
                // Any failure while connecting or saving is reported in the page message together
                // with the exception text.
                MyMasterPage.getMyMasterPage().setLBLMessage(Constants.SIKERTELEN_MENTES + " " + ex.Message);
            }
        }

        /// <summary>
        /// Returns true, after showing the error in the given message control, only when both dates
        /// are filled in and the start date is later than the end date. If either date is empty, it
        /// returns false. DateTime.Parse uses the current culture and throws on text it cannot
        /// read.
        /// </summary>
        private bool isFamily(string begin, string end, MessageControl mess)
        {
            if (begin.Length > 0 && end.Length > 0)
            {
                if (DateTime.Parse(begin) > DateTime.Parse(end))
                {
                    mess.myInitPage
                        (false, string.Format("A kezdő dátumnak kissebbnek kell lennie mint a záró dátumnak!"), "450");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only APA, ANYA or SZÜLŐ, compared in upper case, may carry an imaginary-person label.
        /// For example, "Gyám" with a filled LabelKepzelt is rejected, while any relation with an
        /// empty label passes.
        /// </summary>
        private bool checkDetail()
        {
            string[] szulo = new string[] { "APA", "ANYA", "SZÜLŐ" };

            if (!szulo.Contains(InputDropDownRokoniAgID.Text.ToUpper()) && LabelKepzelt.Text.Length > 0)
            {
                MessageControlDetailError.myInitPage(false,
                    string.Format("Csak Szülő lehet Képzelt vagy döntéssel megállapított személy!"), "450");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates every member row of the family, not only the one that was just saved. An empty
        /// kapcsid sets the column to NULL, and any other value is sent as an Int parameter.
        /// </summary>
        private void updateSzulokKapcs(string csaladid, string kapcsid, SqlConnection con)
        {
            List<SqlParameter> spar = new List<SqlParameter>();
            spar.Add(new SqlParameter("@CsaladID", SqlDbType.Int) { Value = csaladid });

            if (!kapcsid.Equals(string.Empty))
            {
                spar.Add(new SqlParameter("@SzulokKapcsolata", SqlDbType.Int) { Value = kapcsid });
                DBFuncs.execSqlcon(con, "update GyHivCsaladTag set SzulokKapcsolata = @SzulokKapcsolata where CsaladID = @CsaladID", spar.ToArray(), CommandType.Text, null, 0);
            }
            else
            {
                DBFuncs.execSqlcon(con, "update GyHivCsaladTag set SzulokKapcsolata = null where CsaladID = @CsaladID", spar.ToArray(), CommandType.Text, null, 0);
            }
        }

        private void delPlusWhere(object sender, EventArgs e)
        {
            // The filter is cleared without rebinding so the grid is bound only once, by the
            // search that follows.
            SzukitoControlMaster.ClearSzukitoWithoutDataBind();
            SzukitoControlMaster.Find_Click();
        }

        /// <summary>
        /// Counts the member rows of every family the client belongs to. The IN subquery lists each
        /// family once, so a client in one family of three members gives 3. The result is 0 when
        /// there are no rows or when the query returns null.
        /// </summary>
        public static int getCsaladTagDarab(SqlConnection con, Page page, string ugyfel_id)
        {
            string query = "SELECT ID FROM GyHivCsaladTag WHERE CsaladID IN (SELECT CsaladID FROM GyHivCsaladTag WHERE UgyfelID=@UgyfelID)";
            SqlParameter[] spar = new SqlParameter[] { new SqlParameter("@UgyfelID", SqlDbType.Int) { Value = ugyfel_id } };
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, query, spar, null, null, Szoc.WinIKSZ.TextAdminStatic(page), 0);

            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows.Count;
            }

            return 0;
        }
        /// <summary>
        /// Betölti a dropdownlistbe a lehetséges értékeket
        /// </summary>
        private void dataSourceCharge(SqlConnection con, int modul)
        {
            // Loads a fixed list of relation names from SzeRokoniAg, ordered by the sorrend column
            // and then by name. The same table fills both the detail and the master relation
            // dropdowns, each starting with an empty entry.
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"
                SELECT MEGNEVEZES,ID FROM SzeRokoniAg
                WHERE
                    MEGNEVEZES IN 
                    ('anya', 'apa', 'gyermek', 'mostoha gyermek', 'mostohaszülő','gyám'
                    , 'nevelőszülő', 'nevelt gyermek', 'örökbefogadó szülő', 'örökbefogadott gyermek'
                    )
                ORDER BY sorrend,MEGNEVEZES")
            , null, null, null, null, 0);

            InputDropDownRokoniAgID.loadFromDataTable(dt, true, "");
            InputDropDownRokoniAgIDMaster.loadFromDataTable(dt, true, "");


        }

        protected void TTT_Click1(object sender, EventArgs e)
        {

        }

    }
}
