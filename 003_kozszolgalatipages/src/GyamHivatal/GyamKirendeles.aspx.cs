/*
 * Drives a web form that records a guardian appointment for a child, on top of a shared master
 * page and its master control. Page_Load gets both of these on every request and wires the New,
 * Post, Edit and grid-selection events to handlers here. It also binds three lookup popups, for
 * the child, the representative and the office. Choosing a child, or selecting a grid row, runs
 * refreshPreviousChild, which fills read-only child fields from one SQL query. OnPost lets the
 * master control save the record, and only if that save succeeds does it pass the new ID to
 * MyTesokCheck for sibling records.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;


using static kozszolgalati.Fuggvenyek;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyamKirendeles : System.Web.UI.Page
    {

        /// <summary>
        /// Both are set at the start of Page_Load, so every handler below depends on Page_Load
        /// having run earlier in the same request.
        /// </summary>
        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage = null;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = (kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl)MyMasterPage.getMasterControl();

            // Runs on every request, unlike the call inside the block below.
            Control_Functions.setKotelezo(new WebControl[] { LabelUgyint, LabelChildsPreviousDataID, LabelTorvKepv });
            // The dropdown is filled on first load, and again on a postback that arrives with no
            // items.
            if (!IsPostBack || InputDropDownKirendelesOka.Items.Count == 0)
            {
                InputDropDownKirendelesOka.loadFromArray(Okok, true, "");
                Control_Functions.setKotelezo(new WebControl[] { LabelGondozasHatarozatSzam });
            }

            // Binds the grid, filter control, tabs and data panel to table "GyhivGyamKirendeles"
            // with key column "ID". The postback flag is passed so the master page can tell a
            // first load from a postback.
            MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData,
                                                        this.SzukitoControlMaster,
                                                        TabContainer2,
                                                        PanelAdatok,
                                                        "GyhivGyamKirendeles",
                                                        "ID",
                                                        dsMaster,
                                                        Page.IsPostBack,
                                                        this.ImageButtonReturn);


            // ASP.NET does not keep event subscriptions across postbacks, so these handlers are
            // attached again on every load. Without this, clicks on a postback would not reach
            // them.
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(onNew);
            MyMasterControl.getGridView().SelectedIndexChanged += new System.EventHandler(GyamKirendeles_SelectedIndexChanged);

            // disablePostHandler is called before OnPost is attached. OnPost then calls
            // MyMasterControl.Post itself, so the save goes through this page's handler, and Edit
            // follows the same pattern.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(OnEdit);

            if (!IsPostBack)
            {
                // SetControlMax runs only on the first load.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // gyermek
            PopupChild.myInit(BrowseButtonChild, "SzeUgyfel", TextBoxInPairsChildsPreviousDataID, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // Only the child popup gets an OK handler, which fills the child's details and the
            // sibling list. The representative and office popups just return their selection.
            PopupChild.ButtonOK.Click += new ImageClickEventHandler(ButtonOK_Click);
            // kepviselő
            PopupKepviselo.myInit(BrowseButtonKepviselo, "SzeUgyfel", TextBoxInPairsTorvKepv, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            // gyamhivatal
            PopupGyhivatal.myInitD(BrowseButtonGyamHiv, Common.GyHivCommon.TABLE_JOGISZ, DropDownListGyamHiv, dsGyamHiv, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
        }

        /// <summary>
        /// this event fires after "Page_Load"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_LoadComplete(Object sender, EventArgs e)
        {
            //datum selectbol visszatoltes
            if (InputDateGondozasHatarozatKelte.GetTextBoxDB.Text != string.Empty)
            {
                // The label depends on the decision date. For example, 2017-12-31 gives "Jogerős:"
                // and 2018-01-05 gives "Végleges:". With an empty date the label keeps its
                // previous text.
                if (InputDateGondozasHatarozatKelte.Date.Year < 2018)
                {
                    InputDateGondozasHatarozatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateGondozasHatarozatJogeros.LabelDate = "Végleges:";
                }
            }
        }

        /// <summary>
        /// szervezet beallitasa felvitelkor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onNew(object sender, EventArgs e)
        {
            //ugyintezo beallitasa
            kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.setUgyintezo(MyMasterPage.getUser(), DropDownListValue,
                new SqlConnection(ConnS_Func_Ret().ToString()));

            // A separate connection is opened here to look up the user's own organization.
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) con.Open();

                string szervezetUnk = kozszolgalati.pages.Common.SqlViews.getSajatSzervezetunk(con);
                // If the lookup returns null or empty, the office dropdown keeps its current
                // selection.
                if (!string.IsNullOrEmpty(szervezetUnk))
                    DropDownListGyamHiv.SelectedValue = szervezetUnk;
            }

            // A new record starts with an empty, hidden sibling list.
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // The recorder field is set to the current user before Edit runs.
            TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
            MyMasterControl.Edit(true, null, false, null, false);
        }
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();

            // The same open connection is passed to both the master save and the sibling save.
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret()))
            {
                conn.Open();

                MyMasterControl.Post(conn, true, false, null, false);
                // If the main save reports an error, the method returns here and no sibling rows
                // are written.
                if (MyMasterControl.IsPostError)
                    return;

                //--------------------------------------------------tobb gyerek 
                if (!MyTesokCheck.IsEmpty)
                {
                    // getPostedNewID supplies the ID of the record just saved, and "GyermekID"
                    // names the child column used by the sibling rows.
                    MyTesokCheck.execute(conn, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(),
                        "GyermekID", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                        MyMasterControl, false);
                }
            }
        }

        /// <summary>
        /// felvitel modban is tolti
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GyamKirendeles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the details of the child ID already in the text box. refreshPreviousChild
            // does nothing when that ID is empty or not numeric.
            refreshPreviousChild(TextBoxInPairsChildsPreviousDataID.TextId);
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            refreshPreviousChild(TextBoxInPairsChildsPreviousDataID.TextId);

            // The sibling list is shown only when PUB_TOBBGYERMEK is set and the post button is
            // visible, that is, while the form can save.
            MyTesokCheck.Visible = (Common.GyHivCommon.PUB_TOBBGYERMEK &&
                    MyMasterControl.getPostButton().Visible);
            // With a child chosen, the list is filled from the child ID, the table name and the
            // decision number. Otherwise it is cleared.
            if (!string.IsNullOrEmpty(TextBoxInPairsChildsPreviousDataID.TextId))
                MyTesokCheck.fill(int.Parse(TextBoxInPairsChildsPreviousDataID.TextId),
                    MyMasterControl.getTBName(), TextBoxDBGondozasHatarozatSzam.Text,"HatSzam","GyermekID");
            else
                MyTesokCheck.clear();


        }

        /// <summary>
        /// A gyermek adatainak betoltese
        /// </summary>
        /// <param name="selectedid"></param>
        /// <param name="con"></param>
        private void refreshPreviousChild(string selectedid, SqlConnection con = null)
        {
            // On empty or non-integer input the method returns early, and all child fields keep
            // their old values.
            if (string.IsNullOrEmpty(selectedid))
                return;

            int id;
            if (!int.TryParse(selectedid, out id))
                return;

            // {0} is filled with the parsed int, so only a number enters the query. Address type 1
            // becomes AllandoCim and type 2 becomes THely. Because SQL Server's + yields NULL when
            // any part is NULL, one missing street or house number turns the whole address into
            // ''. "Magyar állampolgár" is removed from the residence-title text before it is
            // combined with the citizenship name.
            string sql = @" SELECT TOP 1 U.UgyfelID, ISNULL(U.Vez_Nev+' '+U.Uto_Nev,'') AS Neve
            , ISNULL(dbo.LongYearMonthDay2(U.SzulIdo),'') AS SzulIdo, ISNULL(S.TelepulesNev,'') AS SzulHely
            , ISNULL(U.AnyjaNeve,'') AS AnyjaNeve, dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag
            , ISNULL( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim
            , ISNULL( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely
            FROM SzeUgyfel U 
            LEFT OUTER JOIN CimTelepules S ON (S.TelepulesID = U.SzulHely)
            LEFT OUTER JOIN SzeAllampolgarsag A ON (A.ID = U.AllampolgarsagID)
            LEFT OUTER JOIN SzeMoTartozkodasJogcim MT ON (MT.ID = U.MoTartozkodasJogcimID)
	        LEFT OUTER JOIN SzeUgyfelCim UC1 ON (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1 )
	        LEFT OUTER JOIN CimTelepules CT1 ON (CT1.TelepulesID = UC1.TelepulesID )
    	    LEFT OUTER JOIN CimUtca CU1 ON (CU1.UtcaID = UC1.UtcaID)
	        LEFT OUTER JOIN SzeUgyfelCim UC2 ON (UC2.UgyfelID = U.UgyfelID and UC2.CimTipusID = 2)
	        LEFT OUTER JOIN CimTelepules CT2 ON (CT2.TelepulesID = UC2.TelepulesID )
    	    LEFT OUTER JOIN CimUtca CU2 ON (CU2.UtcaID = UC2.UtcaID)
            WHERE U.UgyfelID={0} ";
            DataRowCollection rac = null;

            // Without a connection, the self-contained query call is used with a 300000 argument.
            // Otherwise the caller's connection is used with 0.
            if (con == null)
            {
                rac = DBFuncs.getValueFromSql<DataRowCollection>(string.Format(sql, id), null, null, true, null, 300000);
                if (rac == null || rac.Count == 0)
                    return;
            }
            else
            {
                rac = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(sql, id), null, null, true, null, 0);
                if (rac == null || rac.Count == 0)
                    return;
            }

            // The fields are written only when a row came back. Neve is selected but not
            // displayed.
            TextBoxInPairsChildsPreviousDataID.TextId = selectedid;
            TextBoxDBChildsPreviousDataAnyjaNeve.Text = rac[0]["AnyjaNeve"].ToString();
            TextBoxDBChildsPreviousDataLakohely.Text = rac[0]["AllandoCim"].ToString();
            TextBoxDBChildsPreviousDataTartHely.Text = rac[0]["THely"].ToString();
            TextBoxDBChildsPreviousDataAllam.Text = rac[0]["Allampolgarsag"].ToString();
        }

        //gyamhiv/gyamsag/oktatal
        private static readonly string[,] Okok = new string[,]{ 
            {"a) ideiglenes hatállyal való elhelyezés", "1"},
            {"b) szülői hozzájárulás örökbefogadáshoz", "2"},
            {"c) a gyermek szülei ismeretlen helyen tartózkodnak", "3"},
            {"d) nevelésbe vette a gyermeket", "4"}
        };

        /// <summary>
        /// Egy MASTER kerelembol lekeri a kepviselo-gyerek (id,Nev) tartast.
        /// </summary>
        /// <param name="page"></param>
        /// <param name="childID"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static DataRow getTorvGyam(Page page, string childID, SqlConnection conn=null)
        {
            // Returns null when childID is not an integer.
            DataRow rw = null;
            int id;
            if (!int.TryParse(childID, out id))
                return rw;
            // Picks the most recent request for the child by Kezdete. Because of the LEFT JOIN,
            // UgyfelID and UgyfelNev can be DBNull when the request has no representative.
            string sql = string.Format(@"SELECT TOP 1 UgyfelID,UgyfelNev FROM GyHivKerelemMain
                  LEFT OUTER JOIN SzeUgyfel ON KepviseloID=UgyfelID
                  WHERE GyermekID={0} ORDER BY Kezdete DESC", id);
            try
            {
                // The using statement disposes whichever connection it holds, so a connection
                // passed in by the caller is closed on return and cannot be reused.
                using (SqlConnection cnn = (conn ?? new SqlConnection(ConnS_Func_Ret().ToString())))
                {
                    if (!cnn.State.Equals(System.Data.ConnectionState.Open)) cnn.Open();

                    rw = DBFuncs.getValueFromSqlCon<DataRow>(cnn, sql, null, null, false,
                        kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(page), 0);
                }
            }
            catch (Exception exp)
            {
                // Admins get an exception that includes the SQL text. For everyone else the error
                // is swallowed and null is returned.
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(page))
                    throw new Exception(string.Format("{0}:<br/>{1}", sql, exp.ToString()));
            }

            return rw;
        } 
    }
}
