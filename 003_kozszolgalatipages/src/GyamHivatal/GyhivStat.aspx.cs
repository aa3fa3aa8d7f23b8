using AjaxControlToolkit;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using pages.Kulso.PTRExport;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.iratminta;
using System.Collections.Generic;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyhivStat : System.Web.UI.Page
    {
        /// <summary>
        /// Master page cast to WebIKSZ, assigned at the top of every Page_Load; OnStat reads the
        /// current user id from it, so it is valid only after Page_Load has run for the request.
        /// </summary>
        private WebIKSZ MyMasterPage;

        /// <summary>
        /// Session key handed to the database chooser; the field's value equals its name, so the
        /// chooser's selection is stored under that literal text.
        /// </summary>
        string SESSION_ADATBZSK = "SESSION_ADATBZSK";

        /// <summary>
        /// Reader for the query file, kept in Session under "GYHIVSTATXML" so the instance built on
        /// the first load outlives the page object and is still there for postbacks and for
        /// RunStatistics. It is null until a first, non-postback load has run in the session.
        /// </summary>
        XmlResourceReader xml
        {
            get { return (XmlResourceReader)Session["GYHIVSTATXML"]; }
            set { Session["GYHIVSTATXML"] = value; } 
        }

        #region Events
        /// <summary>
        /// Runs on every request. The master setup and the chooser init come before the first-load
        /// block, and the event wiring comes after it, so both first loads and postbacks reach the
        /// wiring at the end.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);
            ((ScriptManager)((KSZH_Future)MyMasterPage.Master).MyToolkitScriptManager).AsyncPostBackTimeout = 150000;
            // The database chooser keeps its selection under this Session key. getDatabase() in
            // RunStatistics reads that selection.
            Adatbazisok.myInit(SESSION_ADATBZSK, true);


            // Only the first load of the page sets the Session values and clears the progress;
            // postbacks keep what it stored, so a running or finished statistics run is not reset
            // by later clicks.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(null, null, null);

                // The central connection string and the XML reader are kept in Session. RunStatistics then
                // reads them from its background thread and later postbacks.
                Session["PBAR_CONN"] = Fuggvenyek.ConnS_Func_Ret();
                // The file sits under the application's physical root at
                // pages\GyamHivatal\Statisztika.xml. Every query below is fetched from this reader
                // by a region name and a key, so a new section needs a matching entry in that
                // file.
                xml = new XmlResourceReader(Page.Request.PhysicalApplicationPath + "\\pages\\GyamHivatal\\Statisztika.xml", "regions", "region", "sql", "select");

                // Zeroes the progress counter and clears the progress text for the current user
                // before any run, with the user id passed as a SQL parameter.
                Fuggvenyek.DBFuncs.execSql("update admuser set progress=0, ProgressStr='' where UserID = @UserID",
                    new SqlParameter[] { new SqlParameter("@UserID", MyMasterPage.getUser()) });
            }

            // Both buttons and the select-all box are bound on every load, postbacks included,
            // because handlers attached in code apply to the current request only; binding them
            // only on the first load would leave later clicks with no handler.
            ButtonStat.setEvent(OnStat);
            ButtonXls.setEvent(SaveXLS);

            CheckBoxAll.CheckedChanged += OnCheckBoxAll_CheckedChanged;
        }

        /// <summary>
        /// Keeps the select-all box and the table list in step: the box's label switches between
        /// its two texts, and every list item takes the box's checked state, so checking it selects
        /// all tables and unchecking it clears them all.
        /// </summary>
        private void OnCheckBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckBoxAll.Checked)
            {
                CheckBoxAll.Text = "Kijelölések törlése";
            }
            else
            {
                CheckBoxAll.Text = "Összes kiválasztása";
            }

            foreach (ListItem item in CBLTablak.Items)
            {
                item.Selected = CheckBoxAll.Checked;
            }
        }

        /// <summary>
        /// Click handler of the statistics button. It records the user for the background run and
        /// returns without waiting for the queries.
        /// </summary>
        protected void OnStat(object sender, EventArgs e)
        {
            // The master's user id string must be numeric; int.Parse throws a FormatException
            // otherwise, before the background run is started.
            Session["PBAR_USR"] = int.Parse(MyMasterPage.getUser());

            // BeginInvoke on a delegate runs RunStatistics asynchronously and ignores the result. Exceptions
            // from RunStatistics outside its own try are not reported to this request.
            MethodInvoker statisticsInvoker = new MethodInvoker(RunStatistics);
            // The request finishes as soon as the work is queued; the only lasting results of the
            // run are the progress values and the GyhivStat cells that RunStatistics writes.
            statisticsInvoker.BeginInvoke(null, null);
        }



        #endregion Events

        /// <summary>
        /// Runs all enabled sections. It reads which tables are selected, sizes the progress total,
        /// opens one connection per chosen database, then for each section runs the same query on
        /// every database, merges the results and writes the derived figures through InsErtek on
        /// the central connection. Errors inside the try are turned into a progress message; on
        /// success the progress is set to its total.
        /// </summary>
        private void RunStatistics()
        {
            DownlUrl.Text = string.Empty;
            // Reads the connection string stored by Page_Load's first-load block; if that block
            // never ran in this session the Session value is null and this line throws before the
            // try below.
            string connectionStrComm = Session["PBAR_CONN"].ToString();
            SqlConnection conn = new SqlConnection(connectionStrComm);
            // The central connection receives every progress update and every GyhivStat write; the
            // per-database connections below are only read from.
            conn.Open();

            // One weight per section, keyed by the list value below. A weight is zeroed when its
            // list item is not selected; each section runs only while its weight is positive, and
            // the weights summed below size the progress total.
            int s02 = 1;
            int s03 = 1;
            int s05 = 4;
            int s06 = 5;
            int s09 = 4;
            int s12 = 1;
            int s13 = 1;
            int s14 = 1;
            int s15 = 1;
            int s18 = 3;
            int s21 = 1;
            // Only unselected items change anything; a selected item keeps its section's default
            // weight, and an item whose value matches none of the codes is ignored.
            foreach (ListItem li in CBLTablak.Items)
            {
                if (!li.Selected)
                {
                    // The weight names do not follow the table codes: B03 drives s02, B10 s03, B14
                    // s05, B17 s06, B22 s09, B19 s12, B20 s13, B21 s14, B23 s15, B18 s18 and B24
                    // s21.
                    if (li.Value.Equals("B03"))
                        s02 = 0;
                    else if (li.Value.Equals("B10"))
                        s03 = 0;
                    else if (li.Value.Equals("B14"))
                        s05 = 0;
                    else if (li.Value.Equals("B17"))
                        s06 = 0;
                    else if (li.Value.Equals("B19"))
                        s12 = 0;
                    else if (li.Value.Equals("B20"))
                        s13 = 0;
                    else if (li.Value.Equals("B21"))
                        s14 = 0;
                    else if (li.Value.Equals("B22"))
                        s09 = 0;
                    else if (li.Value.Equals("B23"))
                        s15 = 0;
                    else if (li.Value.Equals("B18"))
                        s18 = 0;
                    else if (li.Value.Equals("B24"))
                        s21 = 0;
                }
            }

            // With every table selected the sum is 1+4+5+4+1+1+1+1+3+1, plus 1, which is 23;
            // unselecting B17 drops s06 and gives 18.
            int queryCount = s03 + s05 + s06 + s09 + s12 + s13 + s14 + s15 + s18 + s21 + 1;

            int progress = 0;
            // Each row of the chooser's table is one database with a "Name" and a "Connection"
            // column. With three databases and all tables selected the total is 4 + 3 × 23 = 73
            // steps; with an empty selection the total is 4 and no connection is opened.
            DataTable table = Adatbazisok.getDatabase();
            int all = 4 + table.Rows.Count * queryCount;
            // Connections opened for the run, in the order of the chooser's rows; every section
            // iterates over this list, and the cleanup loop after the try closes each entry.
            List<SqlConnection> cons = new List<SqlConnection>();
            progress = 1;
            // Progress starts at 1 and stays there while the connections are opened; each database
            // is named in the message, but the counter does not move until all of them are open.
            Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "Kapcsolatok felépítése...");
            foreach (DataRow row in table.Rows)
            {
                Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "Kapcsolódás a " + row["Name"].ToString() + " adatbázishoz.");
                string connectionStrComm1 = row["Connection"].ToString();
                SqlConnection cc = (new SqlConnection(row["Connection"].ToString()));
                cons.Add(cc);
                // Opening happens before the try, so a connection that fails to open ends the
                // method here without an error message in the progress text.
                cc.Open();
            }
            // After this step every later progress++ stands for one query run against one
            // database.
            progress++;
            Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "Kapcsolatok felépítése...kész!");

            // Set only by the catch below; it stops the method from overwriting the error message
            // with the completion message.
            bool uj = false;
            // The target year drives both the SQL variables below and the C# year filters of the
            // B19 and B20 sections, so changing it moves every date window together.
            int TARGYEV = 2016;
            // Each date is a quoted literal ready to paste into SQL: with the year 2016 these give
            // '2016.01.01', '2016.12.31', '2016.03.14' and, for the previous year's end,
            // '2015.12.31'.
            string JAN01 = "'" + TARGYEV.ToString() + ".01.01'";
            string DEC31 = "'" + TARGYEV.ToString() + ".12.31'";
            string MAR14 = "'" + TARGYEV.ToString() + ".03.14'";
            string eDEC31 = "'" + (TARGYEV - 1).ToString() + ".12.31'";
            // Prefix placed before every query read from the XML file: it declares @EV as the year
            // and @JAN01, @DEC31, @EDEC31 and @MAR14 as datetime values, so the stored queries can
            // use these names without defining them.
            string sql_intro = "declare @EV int; set @EV = " + TARGYEV.ToString() + ";\n" +
                    "declare @JAN01 datetime; set @JAN01 = " + JAN01 + ";\n" +
                    "declare @DEC31 datetime; set @DEC31 = " + DEC31 + ";\n" +
                    "declare @EDEC31 datetime; set @EDEC31 = " + eDEC31 + ";\n" +
                    "\n" +
                    "declare @MAR14 datetime; set @MAR14 = " + MAR14 + ";\n" +
                    "\n";
            // Every section runs inside this one try, so an exception in any section stops all the
            // sections after it; cells already written by earlier sections stay in GyhivStat.
            try
            {
                // With the box checked every stored figure is set to null before recomputing, so
                // cells of sections that are skipped or return no rows end up empty instead of
                // keeping a previous run's values.
                if (CheckBoxTorolAll.Checked)
                    Fuggvenyek.DBFuncs.execSqlcon(conn, "update GyhivStat set Ertek = null", this.Page);

                // B03 section: one query per database, then one distinct count per row number in
                // column b.
                if (s02 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    // Merge pattern used by every section: the first non-null result is copied,
                    // and each later one is merged into that copy, giving one table with the rows
                    // of all databases.
                    foreach (SqlConnection con in cons) // összesítés minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.03 1-14 lekérdezése...");
                        // The query comes from region "IHElhelyezes", key "B03_B", with the year
                        // variables in front of it.
                        string sql = sql_intro + xml.read("IHElhelyezes", "B03_B", false);
                        // A null result is skipped, so a database that yields no table adds
                        // nothing to the merged table and does not count as the first one.
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                // Copy makes a separate table with the same schema and rows, and
                                // later merges change only that copy.
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                // Merge adds the other table's rows; when the tables carry a
                                // primary key, rows with an equal key are updated in place instead
                                // of added.
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    // With no rows in any database nothing is written for this section, so its
                    // cells keep their previous values unless the clear-all box was checked.
                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // Rows 1 to 25 of the table are filled, except rows 3 and 11, which this
                        // loop never writes.
                        for (int i = 1; i <= 25; i++)
                        {
                            if (new int[] { 3, 11 }.Contains(i))
                                continue;

                            string UID = "UID";
                            // The row number is padded to two digits to match the query's flag
                            // columns: row 4 reads column "S04", row 12 reads "S12".
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            // The merged rows need an int flag column for the row and a string
                            // "tmp" column; the cast throws on a null or non-int flag, which ends
                            // the whole run through the catch.
                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            // Counts each UID once across all databases: flags 1, 1 and 0 on rows
                            // with UIDs "a", "a" and "b" give tmp values "a", "a" and "", so the
                            // row gets 1.
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            // The count goes to the table's column b for row i.
                            InsErtek(this.Page, conn, "B03", i, "b", ert);
                        }
                    }
                }

                // B10 section: same pattern as B03, one query per database from region
                // "NevelesbeVetel".
                if (s03 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.10 lekérdezése...");
                        string sql = sql_intro + xml.read("NevelesbeVetel", "B10_B", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // Rows 2 to 25 are filled with no gaps; row 1 is not written.
                        for (int i = 2; i <= 25; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B10", i, "b", ert);
                        }
                    }
                }

                // First of four B14 passes that share the s05 weight. This pass fills rows 2 to 5
                // in columns b and c.
                if (s05 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.14 2-5 b,c lekérdezése...");
                        string sql = sql_intro + xml.read("Gyamsag", "B14_B02_05", false).Replace("/*TARGYEV*/", "-- ");
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 2; i <= 5; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B14", i, "b", ert);

                            ert = 0;
                            // Column c uses the same per-row flags as column b but counts only
                            // rows whose KOR3 is 1; KOR3 must be a non-null int in every row.
                            var qq = olddatatab.AsEnumerable().Where(l => l.Field<int>("KOR3") == 1 && l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (qq != null)
                                ert = qq.Count();

                            InsErtek(this.Page, conn, "B14", i, "c", ert);
                        }
                    }
                }

                if (s05 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.14 2-5 d,e lekérdezése...");
                        string sql = sql_intro + xml.read("Gyamsag", "B14_B02_05", false).Replace("/*DEC31*/", "-- ");
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 2; i <= 5; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B14", i, "d", ert);

                            ert = 0;
                            var qq = olddatatab.AsEnumerable().Where(l => l.Field<int>("KOR3") == 1 && l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (qq != null)
                                ert = qq.Count();

                            InsErtek(this.Page, conn, "B14", i, "e", ert);
                        }
                    }

                    // Adds SZAMADAS over all merged rows, with no distinct step, so a row returned
                    // by two databases counts twice; an empty or null table gives 0.
                    int sss = 0;
                    if (olddatatab != null)
                        foreach (DataRow row in olddatatab.Rows)
                    {
                        sss += (int)row["SZAMADAS"];
                    }
                    // Written whether or not any rows came back, so row 6 column d becomes 0 after
                    // an empty run.
                    InsErtek(this.Page, conn, "B14", 6, "d", sss);
                }

                // Third B14 pass: key "B14_09_11" fills rows 9 to 11 in columns b and c, with
                // column c again limited to rows whose KOR3 is 1.
                if (s05 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.14 9-11 lekérdezése...");
                        string sql = sql_intro + xml.read("Gyamsag", "B14_09_11", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 9; i <= 11; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B14", i, "b", ert);

                            ert = 0;
                            var qq = olddatatab.AsEnumerable().Where(l => l.Field<int>("KOR3") == 1 && l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (qq != null)
                                ert = qq.Count();

                            InsErtek(this.Page, conn, "B14", i, "c", ert);
                        }
                    }
                }

                // Fourth B14 pass: key "B14_07_08" fills rows 7 and 8, column d only.
                if (s05 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.14 7,8 d lekérdezése...");
                        string sql = sql_intro + xml.read("Gyamsag", "B14_07_08", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 7; i <= 8; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B14", i, "d", ert);
                        }
                    }
                }

                // First B22 pass, weight s09: key "B22_B" fills column b.
                if (s09 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.22 lekérdezése...");
                        string sql = sql_intro + xml.read("VedelembeVetel", "B22_B", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 2; i <= 27; i++)
                        {
                            // Rows 18 to 26 are skipped here, so this loop writes rows 2 to 17 and
                            // row 27; row 18 and row 19 of column b are filled by the B22_B2 and
                            // B22_B3 passes below.
                            if (i > 17 && i < 27)
                                continue;

                            string UID;
                            // Row 27 counts distinct CSID values instead of UID, so that column
                            // must be a string in the query result.
                            if (i == 27)
                                UID = "CSID";
                            else
                                UID = "UID";

                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B22", i, "b", ert);
                        }
                    }
                }

                // Second B22 block: key "B22_C" fills column c for rows 20 to 27, and key "B22_C1"
                // then fills row 1 of column c.
                if (s09 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.22 lekérdezése...");
                        string sql = sql_intro + xml.read("VedelembeVetel", "B22_C", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 20; i <= 27; i++)
                        {
                            string UID;
                            if (i == 27)
                                UID = "CSID";
                            else
                                UID = "IID";

                            string ss = "" + i.ToString();
                            // No padding is needed because every row number here has two digits:
                            // row 20 reads "S20".
                            string SIDi = "S" + i.ToString();

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B22", i, "c", ert);
                        }
                    }

                    // The merge state is reset so the B22_C1 rows are not mixed into the B22_C
                    // table.
                    first = true;
                    olddatatab = null;
                    foreach (SqlConnection con in cons) // összesítés minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.22 lekérdezése...");
                        string sql = sql_intro + xml.read("VedelembeVetel", "B22_C1", false);
                        // This pass runs its query through "con", once per entry in
                        // "cons".
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }
                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // No per-row flag here: every non-empty UID in the merged table is counted
                        // once, so a UID returned by two databases adds 1.
                        var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("UID") != "").Select(l => l.Field<string>("UID")).Distinct();
                        int ert = 0;
                        if (q != null)
                            ert = q.Count();
                        InsErtek(this.Page, conn, "B22", 1, "c", ert);
                    }

                    // One extra step is reported after the B22 queries.
                    progress++;
                    Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.22 lekérdezése...kész");
                }

                // B22_B2 pass for row 18 of column b.
                if (s09 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.22 18.b lekérdezése...");
                        string sql = sql_intro + xml.read("VedelembeVetel", "B22_B2", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    int ert = 0;
                    if (olddatatab != null)
                    {
                        // No flag and no empty filter: every distinct UID is counted, and an empty
                        // string counts as one value.
                        var q = olddatatab.AsEnumerable().Select(l => l.Field<string>("UID")).Distinct();
                        if (q != null)
                            ert = q.Count();
                    }
                    // Written even when no database returned a table, so the cell becomes 0 in
                    // that case.
                    InsErtek(this.Page, conn, "B22", 18, "b", ert);
                }


                // B22_B3 pass for row 19 of column b, reading only the S19 flag.
                if (s09 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.22 19.b lekérdezése...");
                        string sql = sql_intro + xml.read("VedelembeVetel", "B22_B3", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // Same tmp marking as the numbered loops, for the single flag column S19.
                        foreach (var row in olddatatab.Rows)
                        {
                            DataRow l = (DataRow)row;
                            if ((int)l["S19"] == 1)
                            {
                                l["tmp"] = l["UID"];
                            }
                            else
                            {
                                l["tmp"] = "";
                            }
                        }
                    }

                    int ert = 0;
                    if (olddatatab != null)
                    {
                        var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                        if (q != null)
                            ert = q.Count();
                    }

                    // Written even when the merged table is null, giving 0.
                    InsErtek(this.Page, conn, "B22", 19, "b", ert);
                }

                // B23 section, weight s15, from region "VedelembeVetel", key "B23".
                if (s15 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.23 lekérdezése...");
                        string sql = sql_intro + xml.read("VedelembeVetel", "B23", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 1; i <= 19; i++)
                        {
                            // Rows 1 to 19 are filled except rows 9 and 17.
                            if (new int[] { 9, 17 }.Contains(i))
                                continue;

                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B23", i, "b", ert);
                        }
                    }
                }

                // B17 section, weight s06: five queries per database from region "Gondnoksag",
                // each filling its own band of rows in column b.
                if (s06 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.17 2-16 lekérdezése...");
                        string sql = sql_intro + xml.read("Gondnoksag", "B17", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 2; i <= 16; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B17", i, "b", ert);
                        }
                    }

                    // Second B17 query: rows 17 to 19.
                    first = true;
                    olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.17 17-19 sorok lekérdezése...");
                        string sql = sql_intro + xml.read("Gondnoksag", "B17_17_19", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 17; i <= 19; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B17", i, "b", ert);
                        }
                    }

                    first = true;
                    olddatatab = null;
                    // Third B17 query: rows 22 to 24, counted by distinct IID instead of UID.
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.17 22-24 sorok lekérdezése...");
                        string sql = sql_intro + xml.read("Gondnoksag", "B17_22_24", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 22; i <= 24; i++)
                        {
                            string UID = "IID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B17", i, "b", ert);
                        }
                    }

                    first = true;
                    olddatatab = null;
                    // Fourth B17 query: rows 26 to 33.
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.17 26-33 sorok lekérdezése...");
                        string sql = sql_intro + xml.read("Gondnoksag", "B17_26_33", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 26; i <= 33; i++)
                        {
                            if (new int[] { 36, 37 }.Contains(i))
                                continue;

                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B17", i, "b", ert);
                        }
                    }

                    first = true;
                    olddatatab = null;
                    // Fifth B17 query: rows 34 to 38.
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.17 34-38 sorok lekérdezése...");
                        string sql = sql_intro + xml.read("Gondnoksag", "B17_34_38", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 34; i <= 38; i++)
                        {
                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B17", i, "b", ert);
                        }
                    }
                }

                // A single-column scratch table, handed to the B20 helpers. The counts below take
                // each person (name and birth date) or case number once, from the queries.
                DataTable new_Table = new DataTable();
                new_Table.Columns.Add("UgyfelNev", typeof(string));

                // B20 section, weight s13: key "B20_B0" gives the type counts of rows 1 to 5, then
                // key "B20_B1" gives the age bands and the per-KshID rows.
                if (s13 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.20 lekérdezése...");
                        string sql = sql_intro + xml.read("OtthonTeremtT", "B20_B0", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }
                    int ert = 0;
                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // Counts merged rows, not distinct people. With 5 rows of Tipus 2, 2 of
                        // Tipus 3 and 4 of Tipus 1, rows 4, 5 and 2 get 5, 2 and 4, row 3 gets 7
                        // and row 1 gets 11; Tipus must be a non-null int.
                        var qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 2);
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            ert += vv;
                            InsErtek(this.Page, conn, "B20", 4, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B20", 4, "b", 0);
                        }
                    }
                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        var qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3);
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            ert += vv;
                            InsErtek(this.Page, conn, "B20", 5, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B20", 5, "b", 0);
                        }
                    }

                    // Row 3 is the sum of rows 4 and 5; it is written even when the table was
                    // empty, as 0.
                    InsErtek(this.Page, conn, "B20", 3, "b", ert);

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        var qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 1);
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            ert += vv;
                            InsErtek(this.Page, conn, "B20", 2, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B20", 2, "b", 0);
                        }
                    }

                    // Row 1 adds the Tipus 1 count to row 3's sum, giving all three types
                    // together.
                    InsErtek(this.Page, conn, "B20", 1, "b", ert);

                    // The B20_B1 figures start a new total and a new merged table.
                    ert = 0;
                    first = true;
                    olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.20 lekérdezése...");
                        string sql = sql_intro + xml.read("OtthonTeremtT", "B20_B1", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }
                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // People are keyed by name plus the birth date's text, so one person
                        // returned by several databases counts once. With the year 2016, row 7
                        // takes birth years after 1996.
                        var qq = olddatatab.AsEnumerable().Where(item => item.Field<DateTime>("SzulIdo").Year > TARGYEV - 20).Select(item =>
                            item.Field<string>("UgyfelNev") + item.Field<DateTime>("SzulIdo").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            ert += vv;
                            InsErtek(this.Page, conn, "B20", 7, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B20", 7, "c", 0);
                        }

                        // Birth years after 1991 and before 1997, that is 1992 to 1996, go to row
                        // 8.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<DateTime>("SzulIdo").Year > TARGYEV - 25
                            && item.Field<DateTime>("SzulIdo").Year < TARGYEV - 19).Select(item => item.Field<string>("UgyfelNev") + item.Field<DateTime>("SzulIdo").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            ert += vv;
                            InsErtek(this.Page, conn, "B20", 8, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B20", 8, "c", 0);
                        }

                        // Birth years 1987 to 1991 go to row 9; the three bands do not overlap, so
                        // a person lands in at most one of them.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<DateTime>("SzulIdo").Year > TARGYEV - 30
                             && item.Field<DateTime>("SzulIdo").Year < TARGYEV - 24).Select(item => item.Field<string>("UgyfelNev") + item.Field<DateTime>("SzulIdo").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            ert += vv;
                            InsErtek(this.Page, conn, "B20", 9, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B20", 9, "c", 0);
                        }

                        // Row 6 of column c is the sum of the three bands, and the total is reset
                        // for the per-KshID rows.
                        InsErtek(this.Page, conn, "B20", 6, "c", ert);
                        ert = 0;

                        // KshID 1 to 7 map to rows 11 to 17; each call writes its own row in
                        // column b and returns its count, and the sum goes to row 10.
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 11, 1);
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 12, 2);
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 13, 3);
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 14, 4);
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 15, 5);
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 16, 6);
                        ert += getCountPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 17, 7);

                        InsErtek(this.Page, conn, "B20", 10, "b", ert);
                        ert = 0;

                        // The same rows in column d get the summed Osszeg of each KshID group, and
                        // row 10 of column d their total.
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 11, 1);
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 12, 2);
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 13, 3);
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 14, 4);
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 15, 5);
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 16, 6);
                        ert += getSumPeopleFromGyhivOtthonT(conn, olddatatab, new_Table, 17, 7);

                        InsErtek(this.Page, conn, "B20", 10, "d", ert);
                    }
                }

                // B19 section, weight s12: one query per database, then column b counted by
                // distinct FelvUgyiratszam and column c by distinct KepviseltID.
                if (s12 > 0)
                {
                    // Running total used for row 1 of each column.
                    int c1 = 0;

                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.19 lekérdezése...");
                        string sql = sql_intro + xml.read("GyermekTartasDij", "B19_B0", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // Row 2 takes Tipus 1 rows whose ElutJogero falls in the target year; rows
                        // without that date are left out before the year is read.
                        var qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 1 && !item.IsNull("ElutJogero") && item.Field<DateTime>("ElutJogero").Year == TARGYEV)
                            .Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 2, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 2, "b", 0);
                        }

                        // Row 4 takes Tipus 3 rows with Megsz_HatJogero in the target year, and
                        // row 6 below takes Tipus 4 rows with HatJogero in the target year.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3 && !item.IsNull("Megsz_HatJogero") && item.Field<DateTime>("Megsz_HatJogero").Year == TARGYEV)
                            .Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 4, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 4, "b", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV)
                            .Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 6, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 6, "b", 0);
                        }

                        // Row 3 takes cases of each type started in the target year that had no
                        // final date by its end: a Tipus 4 row with FelvetelDatuma in the year and
                        // HatJogero null or in a later year qualifies. The start date column of
                        // the matching type must not be null.
                        qq = olddatatab.AsEnumerable().Where(item => (item.Field<int>("Tipus") == 4 && item.Field<DateTime>("FelvetelDatuma").Year == TARGYEV && (item.IsNull("HatJogero") || item.Field<DateTime>("HatJogero").Year > TARGYEV))
                            || (item.Field<int>("Tipus") == 1 && item.Field<DateTime>("ElutasitasDatum").Year == TARGYEV && (item.IsNull("ElutJogero") || item.Field<DateTime>("ElutJogero").Year > TARGYEV))
                            || (item.Field<int>("Tipus") == 3 && item.Field<DateTime>("MegszunesDatuma").Year == TARGYEV && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero").Year > TARGYEV)))
                            .Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 3, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 3, "b", 0);
                        }

                        // Row 1 of column b is rows 2, 4, 6 and 3 added together.
                        InsErtek(this.Page, conn, "B19", 1, "b", c1);

                        // Rows 8 and 7 split the Tipus 4 cases final in the year by ElrendelesTip
                        // "T" or "I"; they are not added to row 1.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && !item.IsNull("ElrendelesTip") && item.Field<string>("ElrendelesTip").Equals("T"))
                            .Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 8, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 8, "b", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && !item.IsNull("ElrendelesTip") && item.Field<string>("ElrendelesTip").Equals("I"))
                            .Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 7, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 7, "b", 0);
                        }

                        // Rows 19 and 20 split the Tipus 3 cases final in the year by whether
                        // JogiSzemelyID is null or set.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3 && !item.IsNull("Megsz_HatJogero") && item.Field<DateTime>("Megsz_HatJogero").Year == TARGYEV
                            && item.IsNull("JogiSzemelyID")).Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 19, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 19, "b", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3 && !item.IsNull("Megsz_HatJogero") && item.Field<DateTime>("Megsz_HatJogero").Year == TARGYEV
                            && !item.IsNull("JogiSzemelyID")).Select(item => item.Field<string>("FelvUgyiratszam")).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 20, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 20, "b", 0);
                        }

                        // Row 21 counts every Tipus 2 row with no distinct step, so a case number
                        // returned twice counts twice.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 2).Select(item => item.Field<string>("FelvUgyiratszam"));
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 21, "b", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 21, "b", 0);
                        }

                        // Column c starts its own total, and from here the key is KepviseltID
                        // turned into text.
                        c1 = 0;

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 1 && !item.IsNull("ElutJogero") && item.Field<DateTime>("ElutJogero").Year == TARGYEV)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 2, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 2, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3 && !item.IsNull("Megsz_HatJogero") && item.Field<DateTime>("Megsz_HatJogero").Year == TARGYEV)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 4, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 4, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 6, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 6, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => (item.Field<int>("Tipus") == 4 && item.Field<DateTime>("FelvetelDatuma").Year == TARGYEV && (item.IsNull("HatJogero") || item.Field<DateTime>("HatJogero").Year > TARGYEV))
                            || (item.Field<int>("Tipus") == 1 && item.Field<DateTime>("ElutasitasDatum").Year == TARGYEV && (item.IsNull("ElutJogero") || item.Field<DateTime>("ElutJogero").Year > TARGYEV))
                            || (item.Field<int>("Tipus") == 3 && item.Field<DateTime>("MegszunesDatuma").Year == TARGYEV && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero").Year > TARGYEV)))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 3, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 3, "c", 0);
                        }

                        InsErtek(this.Page, conn, "B19", 1, "c", c1);

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && !item.IsNull("ElrendelesTip") && item.Field<string>("ElrendelesTip").Equals("T"))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 8, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 8, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && !item.IsNull("ElrendelesTip") && item.Field<string>("ElrendelesTip").Equals("I"))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 7, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 7, "c", 0);
                        }

                        // Rows 9 to 11 band the Tipus 4 cases final in the year by MonthDif: 0 to
                        // 12 goes to row 9, 13 to 24 to row 10, over 24 to row 11. A MonthDif of
                        // 12 lands in row 9 and 13 in row 10; a negative value lands in none.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && item.Field<int>("MonthDif") >= 0 && item.Field<int>("MonthDif") < 13)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 9, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 9, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && item.Field<int>("MonthDif") > 12 && item.Field<int>("MonthDif") < 25)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 10, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 10, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero").Year == TARGYEV
                            && item.Field<int>("MonthDif") > 24)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 11, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 11, "c", 0);
                        }

                        // The quoted literals lose their quotes and are turned into DateTime
                        // values by ToDate, giving the first and last day of the target year for
                        // the comparisons below.
                        DateTime start = (JAN01.Replace("'", "")).ToDate();
                        DateTime end = (DEC31.Replace("'", "")).ToDate();

                        // Row 12 takes Tipus 4 cases final within the year and still running after
                        // its end, because Megsz_HatJogero is either empty or later than the last
                        // day.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero")
                            && item.Field<DateTime>("HatJogero").Year == TARGYEV && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") > end))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 12, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 12, "c", 0);
                        }

                        // Rows 13 to 16 split row 12's cases by osszeg: below 5000, 5000 to 9999,
                        // 10000 to 14250, above 14250. An osszeg of 5000 lands in row 14, 14250 in
                        // row 15 and 14251 in row 16.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero")
                            && item.Field<DateTime>("HatJogero").Year == TARGYEV && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") > end)
                            && item.Field<int>("osszeg") < 5000)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 13, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 13, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero")
                            && item.Field<DateTime>("HatJogero").Year == TARGYEV && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") > end)
                            && item.Field<int>("osszeg") > 4999 && item.Field<int>("osszeg") < 10000)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 14, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 14, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero")
                            && item.Field<DateTime>("HatJogero").Year == TARGYEV && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") > end)
                            && item.Field<int>("osszeg") > 9999 && item.Field<int>("osszeg") < 14251)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 15, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 15, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero")
                            && item.Field<DateTime>("HatJogero").Year == TARGYEV && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") > end)
                            && item.Field<int>("osszeg") > 14250)
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 16, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 16, "c", 0);
                        }

                        // Row 17 takes Tipus 4 cases final within the year that were still running
                        // at some point in it, their end being empty or not before the first day.
                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero")
                            && item.Field<DateTime>("HatJogero").Year == TARGYEV && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") >= start))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            InsErtek(this.Page, conn, "B19", 17, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 17, "c", 0);
                            InsErtek(this.Page, conn, "B19", 18, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3 && !item.IsNull("Megsz_HatJogero") && item.Field<DateTime>("Megsz_HatJogero").Year == TARGYEV
                            && item.IsNull("JogiSzemelyID"))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 19, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 19, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 3 && !item.IsNull("Megsz_HatJogero") && item.Field<DateTime>("Megsz_HatJogero").Year == TARGYEV
                            && !item.IsNull("JogiSzemelyID")).Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 20, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 20, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 2).Select(item => item.Field<int>("KepviseltID").ToString());
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 21, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 21, "c", 0);
                        }

                        // Row 18 of column d adds PenzOsszeg over Tipus 4 cases final by the
                        // year's end, from any year, that were running at some point in it; LINQ's
                        // int Sum throws an OverflowException if the total passes int range.
                        var cy = olddatatab.AsEnumerable().Where(item => item.Field<int>("Tipus") == 4 && !item.IsNull("HatJogero") && item.Field<DateTime>("HatJogero") <= end
                            && (item.IsNull("Megsz_HatJogero") || item.Field<DateTime>("Megsz_HatJogero") >= start));
                        if (cy != null && cy.Count() > 0)
                        {
                            int ssum = cy.Sum(datarow => datarow.Field<int>("PenzOsszeg"));
                            InsErtek(this.Page, conn, "B19", 18, "d", ssum);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 18, "d", 0);
                        }

                        // Rows 22 and 23 count people whose SzunElrendelesTip is "T" or "M", with
                        // no type or year filter.
                        qq = olddatatab.AsEnumerable().Where(item => !item.IsNull("SzunElrendelesTip") && item.Field<string>("SzunElrendelesTip").Equals("T"))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 22, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 22, "c", 0);
                        }

                        qq = olddatatab.AsEnumerable().Where(item => !item.IsNull("SzunElrendelesTip") && item.Field<string>("SzunElrendelesTip").Equals("M"))
                            .Select(item => item.Field<int>("KepviseltID").ToString()).Distinct();
                        if (qq != null && qq.Count() > 0)
                        {
                            int vv = qq.Count();
                            c1 += vv;
                            InsErtek(this.Page, conn, "B19", 23, "c", vv);
                        }
                        else
                        {
                            InsErtek(this.Page, conn, "B19", 23, "c", 0);
                        }
                    }
                }

                // B18 section, weight s18: key "B18" gives sums and flag counts, then keys
                // "B18_06" and "B18_08" give decimal sums in thousands.
                if (s18 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.18 lekérdezése...");
                        string sql = sql_intro + xml.read("VagyoniAdatok", "B18", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // Rows 1 and 2 sum S01 and S02 over all merged rows; each column must hold
                        // non-null ints.
                        int? ss = olddatatab.AsEnumerable().Sum(row => row.Field<int>("S01"));
                        InsErtek(this.Page, conn, "B18", 1, "b", ss.Value);

                        ss = olddatatab.AsEnumerable().Sum(row => row.Field<int>("S02"));
                        InsErtek(this.Page, conn, "B18", 2, "b", ss.Value);
                    }

                    // Rows 3 to 14 are filled by flag counts except 6, 8, 11 and 13, which come
                    // from the decimal sums below.
                    if (olddatatab != null)
                    for (int i = 3; i <= 14; i++)
                    {
                        if (new int[] { 6, 8, 11, 13 }.Contains(i))
                            continue;

                        string UID = "UID";
                        string ss1 = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                        string SIDi = "S" + ss1;

                        // This loop reuses the merged B18 table without the empty check used
                        // elsewhere. It runs only when that table is non-null.
                        foreach (DataRow nrow in olddatatab.Rows)
                            if ((int)nrow[SIDi] == 1)
                                nrow["tmp"] = nrow[UID];
                            else
                                nrow["tmp"] = "";

                        int ert = 0;
                        var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                        if (q != null)
                            ert = q.Count();

                        InsErtek(this.Page, conn, "B18", i, "b", ert);
                    }

                    first = true;
                    olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.18 06 lekérdezése...");
                        string sql = sql_intro + xml.read("VagyoniAdatok", "B18_06", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        // The sum is cut to a whole number, then integer-divided by 1000: 12345.67
                        // gives 12345 and then 12. Convert.ToInt32 throws if the sum is outside
                        // int range.
                        decimal? ss = olddatatab.AsEnumerable().Sum(row => row.Field<decimal>("S06"));
                        InsErtek(this.Page, conn, "B18", 6, "b", Convert.ToInt32(Math.Truncate(ss.Value)) / 1000);

                        ss = olddatatab.AsEnumerable().Sum(row => row.Field<decimal>("S11"));
                        // Row 11 rounds instead of cutting, with the .NET default rounding to the
                        // nearest even number on a tie, then divides by 1000: 12600.4 gives 12600
                        // and then 12.
                        InsErtek(this.Page, conn, "B18", 11, "b", Convert.ToInt32(Math.Round(ss.Value)) / 1000);
                    }

                    // Third B18 query, key "B18_08": S08 goes to row 8 cut and S13 to row 13
                    // rounded, both in thousands.
                    first = true;
                    olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.18 06 lekérdezése...");
                        string sql = sql_intro + xml.read("VagyoniAdatok", "B18_08", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        decimal? ss = olddatatab.AsEnumerable().Sum(row => row.Field<decimal>("S08"));
                        InsErtek(this.Page, conn, "B18", 8, "b", Convert.ToInt32(Math.Truncate(ss.Value)) / 1000);

                        ss = olddatatab.AsEnumerable().Sum(row => row.Field<decimal>("S13"));
                        InsErtek(this.Page, conn, "B18", 13, "b", Convert.ToInt32(Math.Round(ss.Value)) / 1000);
                    }
                }

                // B24 section, weight s21: rows 1 to 21 of column b except rows 5 and 10.
                if (s21 > 0)
                {
                    bool first = true;
                    DataTable olddatatab = null;
                    foreach (SqlConnection con in cons) //minden adatbázisból
                    {
                        progress++;
                        Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, progress, all, "B.24 lekérdezése...");
                        string sql = sql_intro + xml.read("Iskolazta", "B24", false);
                        DataTable datatab = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, null, 0);
                        if (datatab != null)
                        {
                            if (first)
                            {
                                olddatatab = datatab.Copy();
                                first = false;
                            }
                            else
                            {
                                olddatatab.Merge(datatab);
                            }
                        }
                    }

                    if (olddatatab != null && olddatatab.Rows.Count > 0)
                    {
                        for (int i = 1; i <= 21; i++)
                        {
                            if (new int[] { 5, 10 }.Contains(i))
                                continue;

                            string UID = "UID";
                            string ss = i < 10 ? "0" + i.ToString() : "" + i.ToString();
                            string SIDi = "S" + ss;

                            foreach (DataRow nrow in olddatatab.Rows)
                                if ((int)nrow[SIDi] == 1)
                                    nrow["tmp"] = nrow[UID];
                                else
                                    nrow["tmp"] = "";

                            int ert = 0;
                            var q = olddatatab.AsEnumerable().Where(l => l.Field<string>("tmp") != "").Select(l => l.Field<string>("tmp")).Distinct();
                            if (q != null)
                                ert = q.Count();

                            InsErtek(this.Page, conn, "B24", i, "b", ert);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Admins see the exception text with apostrophes replaced by "|" and shortened
                // through StringFunctions.SubString with 59; other users get a fixed message. The
                // counter is set to 0 in both cases.
                if (Szoc.WinIKSZ.IsAdminStatic(Page))
                    Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, 0, all, Fuggvenyek.StringFunctions.SubString(ex.Message.Replace("'", "|"), 59));
                else
                    Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, 0, all, "Hiba történt a leválogatás során ");
                // Marks the run as failed so the completion message below does not overwrite the
                // error.
                uj = true;
            }

            // Each source connection is closed on its own; a failing Close is ignored so the
            // others still get closed.
            foreach (SqlConnection con in cons)
            {
                try
                {
                    con.Close();
                }
                catch (Exception)
                {
                }
            }

            // After a failure the method stops here, leaving the error text as the last progress
            // state.
            if (uj) return;

            progress++;
            // The counter is set to the total itself rather than to the running count, so the
            // progress always ends full after a successful run.
            Fuggvenyek.DBFuncs.SetProgressStat(this.Page, conn, all, all, "Statisztika lekérdezése kész!");
            conn.Close();
            return;
        }

        /// <summary>
        /// Counts the persons (name and birth date) of the B20_B1 rows with the given KshID, each
        /// once, and stores the count in B20 row "row", column b. Zero is written explicitly so an
        /// empty group overwrites old figures. Returns the count for the row 10 total.
        /// </summary>
        private int getCountPeopleFromGyhivOtthonT(SqlConnection con, DataTable OsszData, DataTable new_Table, int row, int kshID)
        {
            // Example: rows (A, born X) from two databases and (B, born Y), all with KshID 3, give
            // two distinct keys, so row 13 gets 2. Every row must have a non-null int KshID and a
            // non-null birth date.
            int ert = 0;
            var qq = OsszData.AsEnumerable().Where(item => item.Field<int>("KshID") == kshID)
                                .Select(item => item.Field<string>("UgyfelNev") + item.Field<DateTime>("SzulIdo").ToString()).Distinct();
            if (qq != null && qq.Count() > 0)
            {
                int vv = qq.Count();
                ert += vv;
                InsErtek(this.Page, con, "B20", row, "b", vv);
            }
            else
            {
                InsErtek(this.Page, con, "B20", row, "b", 0);
            }

            return ert;
        }

        /// <summary>
        /// Adds Osszeg over the rows with the given KshID, with no distinct step, writes the sum to
        /// B20 row "row", column d, and returns it for the row 10 total. An empty group writes 0;
        /// three rows of 100 with KshID 2 write 300 to row 12.
        /// </summary>
        private int getSumPeopleFromGyhivOtthonT(SqlConnection con, DataTable OsszData, DataTable new_Table, int row, int kshID)
        {
            int ert = 0;
            var qq = OsszData.AsEnumerable().Where(item => item.Field<int>("KshID") == kshID);
            if (qq != null && qq.Count() > 0)
            {
                int ssum = qq.Sum(datarow => datarow.Field<int>("Osszeg"));
                ert += ssum;
                InsErtek(this.Page, con, "B20", row, "d", ssum);
            }
            else
            {
                InsErtek(this.Page, con, "B20", row, "d", 0);
            }

            return ert;
        }

        /// <summary>
        /// Stores one figure, addressed by table code, row number and column letter, in GyhivStat.
        /// The first statement creates the cell row if it is missing and the second sets its value,
        /// so repeated runs overwrite the same cell instead of adding rows.
        /// </summary>
        public static void InsErtek(System.Web.UI.Page page, SqlConnection conn, string tabla, int sor, string oszlop, int val)
        {
            // Creates the cell with only its three key columns; the sheet position columns read by
            // SaveXLS are not set here.
            Fuggvenyek.DBFuncs.execSqlcon(conn, "if not exists(select 1 from GyhivStat where Tabla='" + tabla + "' AND Sor = " + sor +
                " and Oszlop = '" + oszlop + "') insert into GyhivStat(Tabla,Sor,Oszlop) select '" + tabla + "'," + sor + ",Oszlop = '" + oszlop + "';", page);
            // Example: tabla "B03", sor 4, oszlop "b", val 7 sets Ertek to 7 on the row where
            // Tabla is B03, Sor is 4 and Oszlop is b.
            Fuggvenyek.DBFuncs.execSqlcon(conn, "update GyhivStat set Ertek = " + val + " where Tabla='" + tabla + "' AND Sor = " + sor + " and Oszlop = '" + oszlop + "';", page);
        }

        /// <summary>
        /// Builds the Excel file from what GyhivStat holds now, not from a fresh run, so it can be
        /// used before, during or after a statistics run.
        /// </summary>
        protected void SaveXLS(object sender, EventArgs e)
        {
            string connectionStrComm = Session["PBAR_CONN"].ToString();
            SqlConnection conn = new SqlConnection(connectionStrComm);
            conn.Open();


            IExcelTechnology logic = new EPPlusBase();
            logic.open(Page.Request.PhysicalApplicationPath + "\\sablon\\gyamstat.xlsx");

            // Only cells with an XRow are exported; ordering by sheet name keeps each sheet's
            // cells together so every sheet is opened once.
            DataRowCollection list = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, "select XSheetName, XRow, XCol, Ertek from GyhivStat where XRow is not null order by XSheetName, XCol, XRow", null, null, true, null, 0);

            string xs = string.Empty;
            foreach (DataRow row in list)
            {
                // When the sheet name changes, the previous sheet is closed first, then the new
                // one is opened by name; the empty starting value means there is nothing to close
                // before the first sheet.
                if (xs != row["XSheetName"].ToString())
                {
                    if (!xs.Equals(string.Empty))
                    {
                        logic.closeWorkSheet();
                    }
                    xs = row["XSheetName"].ToString();
                    logic.openWorkSheetByName(xs);
                }
                // The row is parsed as an int, the column letter code is turned into an index by
                // getIndex, and a null Ertek converts to an empty string, so a cleared cell is
                // written empty.
                logic.PasteText(int.Parse(row["XRow"].ToString()), IExcelTechnologyConsts.getIndex(row["XCol"].ToString()), row["Ertek"].ToString());
            }

            // Closes the last sheet opened by the loop; with no exportable cells no sheet was
            // opened, so nothing is closed.
            if (!xs.Equals(string.Empty))
            {
                logic.closeWorkSheet();
            }

            // The name carries an 18-digit time stamp of year, month, day, hour, minute, second
            // and four fraction digits, so exports made in different moments get different files.
            string xls = "gyamstat" + string.Format("{0:yyyyMMddHHmmssffff}", DateTime.Now) + ".xlsx";
            logic.close(Page.Request.PhysicalApplicationPath + "\\temp\\" + xls);
            // The link is relative to this page's folder and points two levels up to the temp
            // folder where the file was saved.
            DownlUrl.Text = "<a href='../../temp/" + xls + "'>Excel file letöltése</a>";
            conn.Close();

            return;
        }

        /// <summary>
        /// A parameterless delegate used to start RunStatistics asynchronously.
        /// </summary>
        public delegate void MethodInvoker();
    }
}
