/*
 * Lists deposit obligations in a master grid and the payments recorded against the selected
 * obligation in a detail grid. This page attaches its own handlers to the detail control's new,
 * post, edit and delete buttons. Editing a master row keeps two values in view state: whether the
 * deposit is payable in one sum, and the prescribed amount. checkDetail compares an entered
 * payment with these and with the outstanding balance that selectUser reads from the database.
 * After a post or edit, the lease's payment date is set from the latest payment; deleting a
 * one-sum payment first clears that date. Printing stores the narrowed master query and the
 * dropdown value, then opens a report page in a popup.
 */
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerlakOvadek : Page
    {
        /// <summary>
        /// Set from the master page on every Page_Load, so handlers that run later in the same
        /// request can use it.
        /// </summary>
        private MasterAndDetail MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// The detail grid's toolbar uses the same MasterControl type as the master grid.
        /// </summary>
        private MasterControl MyDetailControl;
        /// <summary>
        /// Kept in the page's view state, so the values set in row editing belong to the current
        /// user's page only.
        /// </summary>
        private bool IsEgyosszegben
        {
            get { object v = ViewState["IsEgyosszegben"]; return v != null && (bool)v; }
            set { ViewState["IsEgyosszegben"] = value; }
        }
        /// <summary>
        /// Defaults to 0 until a master row is edited. It is written only by
        /// GridViewEllatas_RowEditing.
        /// </summary>
        private int EloirtOsszeg
        {
            get { object v = ViewState["EloirtOsszeg"]; return v == null ? 0 : (int)v; }
            set { ViewState["EloirtOsszeg"] = value; }
        }

        /// <summary>
        /// Each row pairs a display label with its one-letter code. The second index picks the
        /// label (0) or the code (1).
        /// </summary>
        public static readonly string[,] RendszeressegType = {
                                                         {"havonta fizetendő", "H"},
                                                         {"egy összegben fizetendő", "E"},
                                                         {"negyedévente fizetendő", "N"},
                                                         {"egyéb, éspedig", "X"}};

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            MyMasterPage.PermissionHandler = true;
            // Reapplied on every load, so the master data source follows the dropdown's current
            // value.
            MyMasterControl.setWhere_plusFix(SzukitoControlMaster.DsMaster, "Mind", DropDownListTartozo.SelectedValue);
            // The chained assignment sets all five master buttons to false.
            MyMasterControl.ButtonPrintVisible = MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonModifyVisible = MyMasterControl.ButtonDeleteVisible = false;


            // ASP.NET does not keep event subscriptions between postbacks, so this and the other
            // handlers are attached on every load.
            SzukitoControlMaster.Grid.RowEditing += new GridViewEditEventHandler(GridViewEllatas_RowEditing);

            // Each disable call is followed by attaching this page's handler to the same button.
            // For post and edit, that handler runs checkDetail before the control's own Post or
            // Edit.
            MyDetailControl.disablePostHandler();
            MyDetailControl.getPostButton().Click += new ImageClickEventHandler(OnPostDetail);

            MyDetailControl.disableEditHandler();
            MyDetailControl.getEditButton().Click += new ImageClickEventHandler(OnEditDetail);

            MyDetailControl.disableDeleteHandler();
            MyDetailControl.getDeleteButton().Click += new ImageClickEventHandler(OnDeleteDetail);





            // ButtonManipulation hides the master grid's "Szerkeszt" column.
            MyMasterControl.ButtonManipulation = new MasterControl.PlusEvent(ButtonManipulation);


            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelVisszafizetendo, "BerLakOvadekEloiras", "V.ID", SzukitoControlMaster.DsMaster, IsPostBack, null);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelVisszafizetendo);

            // The detail grid is tied to the master by TextBoxDBOvadekEloirasID and the
            // "OvadekEloirasID" column. selectUser, updateOvadekDate and OnDeleteDetail all read
            // that text box.
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelVisszafizetve, "BerLakOvadek", "ID", SzukitoControlDetail.DsMaster, IsPostBack, TextBoxDBOvadekEloirasID, "OvadekEloirasID", ImageButtonReturnDetail);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelVisszafizetve);

            object ControlId = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);
            // Applies only when the postback came from the filter buttons, the dropdown or the
            // detail find buttons. In that case the master grid is rebound from the data source's
            // Select result.
            if (ControlId != null && new string[] { "ButtonSzukitCancel", "ButtonSzukit", "DropDownListTartozo", SzukitoControlDetail.ButtonFind.ID, SzukitoControlDetail.ButtonFindDelete.ID }.Contains(ControlId.ToString()))
            {
                // GridView throws if both DataSourceID and DataSource are set, so the ID is
                // cleared first.
                SzukitoControlMaster.Grid.DataSourceID = "";
                SzukitoControlMaster.Grid.DataSource = (System.Data.DataView)SzukitoControlMaster.DsMaster.Select(new DataSourceSelectArguments());
                SzukitoControlMaster.Grid.DataBind();
            }

            MyDetailControl.setValidationGroup("InsDetailData");

            if (!IsPostBack)
            {
                // Runs on the first load only.
                MyMasterPage.SetControlMax(PanelKodtarak, null, null);
            }

            ButtonPrint.Click += new ImageClickEventHandler(onPrint);
            MyDetailControl.getNewButton().Click += new ImageClickEventHandler(OnNewDetail);
            SzukitoControlDetail.Grid.SelectedIndexChanged += new EventHandler(OnSelectDetail);
            var controls = new Control[] { ButtonPrint, LblPrint_BackButton };
            // Places the print button and its label in the master narrowing panel. The filter
            // label and dropdown follow with different flags.
            MyMasterPage.addPlusControls(controls, SzukitoControlMaster.PanelSzukitomezok, true, true);
            controls = new Control[] { LabelTartozo, DropDownListTartozo };
            MyMasterPage.addPlusControls(controls, SzukitoControlMaster.PanelSzukitomezok, false, true);
            MyMasterPage.addEventVisiblePluss();
        }

        private void OnDeleteDetail(object sender, ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                //kapcsolat nyitása
                if (!sqlCon.State.Equals(System.Data.ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                // The lease update runs before Delete, while the payment row still exists. Its
                // inner join on BerLakOvadek needs that row to match. If the id text is not
                // numeric, toSqlId gives NULL and no row matches.
                if (IsEgyosszegben)
                {
                    Fuggvenyek.DBFuncs.execSql(Page, String.Format(@"UPDATE BerLakBerbeAdas SET BefizetesKelte = NULL
                                    FROM BerLakBerbeAdas AS BA
                                    INNER JOIN BerLakOvadekEloiras AS EI ON BA.ID = EI.BerbeAdasID
                                    INNER JOIN BerLakOvadek AS O ON EI.ID = O.OvadekEloirasID
                                    WHERE EI.ID = {0}", toSqlId(TextBoxDBOvadekEloirasID.Text)));
                }
                // Delete receives the connection opened above.
                MyDetailControl.Delete(sqlCon);
            }

        }

        private void GridViewEllatas_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // True when cell 10 shows a label containing "sszegben", such as "egy összegben
            // fizetendő".
            IsEgyosszegben = SzukitoControlMaster.Grid.Rows[e.NewEditIndex].Cells[10].Text.Contains("sszegben");
            // Removes the HTML non-breaking space entity before parsing, so "50&#160;000" becomes
            // 50000. int.Parse throws on text that is not an integer.
            EloirtOsszeg = int.Parse(SzukitoControlMaster.Grid.Rows[e.NewEditIndex].Cells[6].Text.Replace("&#160;", ""));
        }

        protected void OnNewDetail(object sender, EventArgs e)
        {
            // A new payment starts with today's date.
            InputDateDateDetail.GetTextBoxDB.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow();
            string hatralek = "";
            using (System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                //kapcsolat nyitása
                if (!sqlCon.State.Equals(System.Data.ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                // The outstanding balance goes into TextBoxDBHatralek, where checkDetail reads it.
                selectUser(sqlCon, out hatralek);
                TextBoxDBHatralek.Text = hatralek;
            }
        }

        protected void OnSelectDetail(object sender, EventArgs e)
        {
            string hatralek = "";
            using (System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                //kapcsolat nyitása
                if (!sqlCon.State.Equals(System.Data.ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                selectUser(sqlCon, out hatralek);
                TextBoxDBHatralek.Text = hatralek;
            }
            // Remembers the selected payment's amount. On an edit, checkDetail adds it back to the
            // balance, because the balance already subtracts this payment.
            TextBoxDBOldOsszeg.Text = InputTextOsszegDetail.Text;
        }

        protected void OnEditDetail(object sender, EventArgs e)
        {
            // Update mode: a one-sum payment must equal the prescribed amount, and the old amount
            // is added back to the balance.
            if (!checkDetail(true))
            {
                return;
            }
            MyDetailControl.Edit();
            // Runs after Edit, so the MAX over payment dates sees the edited date.
            updateOvadekDate();
        }

        protected void OnPostDetail(object sender, EventArgs e)
        {
            if (!checkDetail())
            {
                return;
            }
            MyDetailControl.Post();
            updateOvadekDate();
        }

        /// <summary>
        /// Sets the lease's BefizetesKelte to the latest payment date of the obligation. Because of
        /// the inner join on BerLakOvadek, nothing is updated when the obligation has no payments.
        /// </summary>
        private void updateOvadekDate()
        {
            using (System.Data.SqlClient.SqlConnection sqlCon = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                //kapcsolat nyitása
                if (!sqlCon.State.Equals(System.Data.ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                // Copies the latest payment date onto the lease.
                Fuggvenyek.DBFuncs.execSql(Page, String.Format(@"UPDATE BerLakBerbeAdas SET BefizetesKelte=(SELECT MAX(O2.Datum) FROM BerLakOvadek AS O2 WHERE O2.OvadekEloirasID = EI.ID)
                                    FROM BerLakBerbeAdas AS BA
                                    INNER JOIN BerLakOvadekEloiras AS EI ON BA.ID = EI.BerbeAdasID
                                    INNER JOIN BerLakOvadek AS O ON EI.ID = O.OvadekEloirasID
                                    WHERE EI.ID = {0}", toSqlId(TextBoxDBOvadekEloirasID.Text)));
            }
        }

        /// <summary>
        /// Lets only an integer or NULL into the SQL text. " 42 " becomes "42", while "" or "abc"
        /// becomes "NULL".
        /// </summary>
        private static string toSqlId(string text)
        {
            long id;
            return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the one-sum test fails in two cases. On a new
        /// payment, the amount differs from the balance. On an update, the amount differs from
        /// EloirtOsszeg. double.Parse uses the current culture and throws on empty text.
        /// </summary>
        private bool checkDetail(bool update = false)
        {
            if (IsEgyosszegben)
                if (double.Parse(TextBoxDBHatralek.Text) != double.Parse(InputTextOsszegDetail.Text) && !update ||
                    double.Parse(InputTextOsszegDetail.Text) != EloirtOsszeg && update)
                {
                    MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "Ez az óvadék csak <b>egy összegben</b> fizethető ki");
                    return false;
                }

            // TextBoxDBOldOsszeg is filled only by OnSelectDetail. Without it, an edit has no old
            // amount to add back.
            if (update && TextBoxDBOldOsszeg.Text.Length == 0)
            {
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "Az összeg nem módosítható, kérem törölje, majd vigye fel az új értéket");
                return false;
            }

            // Amounts below 1 are rejected, so 0.5 fails as well.
            if (double.Parse(InputTextOsszegDetail.Text) < 1)
            {
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "A beírt összegnek 0-nál nagyobbnak kell lennie");
                return false;
            }
            // Example: prescribed 100000, with this payment of 60000 already recorded, gives a
            // balance of 40000. An edit may then raise the amount to 40000 + 60000 = 100000.
            if (double.Parse(InputTextOsszegDetail.Text) > double.Parse(TextBoxDBHatralek.Text) + (update ? double.Parse(TextBoxDBOldOsszeg.Text) : 0))
            {
                MyMasterPage.getMyMasterPage().getMessageControl().myInitPage(false, "A beírt összeg nagyobb mint az ügyfél hátraléka");
                return false;
            }
            return true;
        }
        /// <summary>
        /// The balance is OSSZEG minus the sum of the obligation's payments; ISNULL makes that sum
        /// 0 when there are none. For example, 100000 with payments of 30000 and 20000 leaves
        /// 50000. index, when given, replaces the text box id.
        /// </summary>
        private void selectUser(System.Data.SqlClient.SqlConnection con, out string hatralek, string index = null)
        {
            var user = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataRow>(con, string.Format(@"
                    SELECT 
                        V.OSSZEG-ISNULL( (SELECT SUM(OSSZEG) FROM BerLakOvadek VF WHERE VF.OvadekEloirasID=V.ID),0) AS Hatralek 
                    FROM BerLakOvadekEloiras V 
                    WHERE V.ID={0}",
                                                        toSqlId(index ?? TextBoxDBOvadekEloirasID.Text)));

            hatralek = user["Hatralek"].ToString();
        }

        private void ButtonManipulation()
        {
            SzukitoControlMaster.Grid.SetColumnHidden(new string[] { "Szerkeszt" });
        }

        protected void onPrint(object sender, EventArgs e)
        {
            // Without a stored master data source there is no query to print, so the method
            // returns.
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("BerLakOvadekEloiras", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))] == null)
            {
                return;
            }

            System.Data.SqlClient.SqlCommand sq = SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("BerLakOvadekEloiras", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))], false, MyMasterControl.getWhere_plus());
            // Cuts the query at "ORDER BY". The text must contain it: otherwise IndexOf returns -1
            // and Substring throws.
            sq.CommandText = sq.CommandText.Substring(0, sq.CommandText.IndexOf("ORDER BY"));

            object[] serverVars = { sq, DropDownListTartozo.SelectedValue };
            // The report page reads back the query command and the dropdown value stored here.
            Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), serverVars);

            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/WinIKSZ_BerLak/report/OvadekReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }
    }
}
