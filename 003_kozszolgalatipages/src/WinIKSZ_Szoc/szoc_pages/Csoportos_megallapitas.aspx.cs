/*
 * Lets the user filter existing EllFelvetel records, or, with GraphicalCheckBoxOnlyPartner ticked,
 * active SzeUgyfel clients in a birth-date range, show how many match, and then record a new entry
 * for every match in one batch. Page_Load runs on every request: it restores the grid's select
 * command and extra WHERE text from ViewState and re-attaches the search, clear and checkbox
 * handlers. ButtonFind_Click picks basic_sql or onlyPerson, builds the extra condition through
 * plusWhere2, plusWhere and Get2H3HCondition, stores both in ViewState and runs a separate count
 * query. ButtonFelad_Click rebuilds the same filter with quotes doubled again, inserts the matches
 * into the temporary table #EllFelvTmp0 through dynamic SQL, then calls EllInsertFelvetel. That
 * call runs on the same open connection, so the temporary table is still in scope when it runs.
 * SqlText and SqlInt prepare user values before they are concatenated into SQL.
 */
using Fuggvenyek;
using kozszolgalati.pages;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using System.Web.Services;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Csoportos_megallapitas : System.Web.UI.Page
    {
        #region Data/Viewstates/Properties
        /// <summary>
        /// Grid query template for client-only mode, filled by string.Format with the two
        /// birth-date bounds. The columns are aliased to the same names and order as basic_sql,
        /// with UgyfelID as FelvetelID and empty or null fillers, so one grid can bind either
        /// query. Unlike basic_sql, the title gets its trailing space only when it exists: a client
        /// with no title yields "Name" here but " Name" from basic_sql.
        /// </summary>
        private static string onlyPerson = @"
               SELECT TOP 10 U.UgyfelID FelvetelID, U.UgyfelID, U.UgyfelNev,ISNULL(ti.MEGNEVEZES + ' ','') + U.Ugyfelnev AS FullName, convert(varchar(10), U.SzulIdo, 102) SzulIdo, U.AnyjaNeve,
                 '' AS FolyositasDatum, '' as MegszunesDatuma,0 as Megszunt,null as JogcimID, 
                 'Csak ügyfél' AS Jogcim,null AS Folyositas,'' AS FelvUgyiratszam
                 FROM (SELECT UgyfelID, UgyfelNev,dbo.LongYearMonthDay2(SzulIdo) AS SzulIdo, AnyjaNeve,aktiv,TitulusID FROM SzeUgyfel) U
                 LEFT OUTER JOIN SzeTitulus ti ON (U.TitulusID = ti.ID)
                 WHERE U.SzulIdo BETWEEN '{0}' AND '{1}' and U.aktiv=1
                 ORDER BY UgyfelNev
             ";
        /// <summary>
        /// Grid query for existing records; TOP 10 limits only the grid, because the count query
        /// keeps just the text from FROM onward. The join to EllAddonsView under alias A exists so
        /// that the A.Field4 condition built in plusWhere has a table to refer to.
        /// </summary>
        private static string basic_sql = @" 
               SELECT TOP 10 F.FelvetelID, F.UgyfelID, U.UgyfelNev, ISNULL(ti.MEGNEVEZES,'') + ' ' + U.Ugyfelnev AS FullName, SzulIdo, U.AnyjaNeve,
                 F.FolyositasDatum, F.MegszunesDatuma, 
                 F.Megszunt, F.JogcimID, J.Jogcim, J.Folyositas, F.FelvUgyiratszam
                 FROM EllFelvetel F 
                 LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID=J.JogcimID       
                 LEFT OUTER JOIN EllAddonsView A ON A.FelvetelID=F.FelvetelID AND A.AddTorzsID=-2 AND A.Deleted=0
                 INNER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID
                 LEFT OUTER JOIN SzeTitulus ti ON (U.TitulusID = ti.ID)
                 WHERE F.Rontott = 0 AND (1=1) 
                 ORDER BY UgyfelNev
            ";

        /// <summary>
        /// Cast from Page.Master at the start of each Page_Load; every handler depends on it having
        /// been set on that request.
        /// </summary>
        private WebIKSZ MyMasterPage;

        /// <summary>
        /// Extra WHERE text kept across postbacks; the getter fails on a null entry, so it relies
        /// on the first, non-postback load having assigned it.
        /// </summary>
        private string PlusWhereWS
        {
            get { return ViewState["PLUSWHERE"].ToString(); }
            set { ViewState["PLUSWHERE"] = value; }
        }

        /// <summary>
        /// The EllFormaID value for which the Ovodaztatasi date filter is offered and applied.
        /// </summary>
        private const string FELM = "1201";

        /// <summary>
        /// Set to "0" on the first load and to EllatasJogcim1's form ID on each search; plusWhere
        /// puts it directly after "F.Ellformaid=".
        /// </summary>
        private string CurrentEllatasWS
        {
            get { return ViewState["ELLATID"].ToString(); }
            set { ViewState["ELLATID"] = value; }
        }

        /// <summary>
        /// The grid's active select command, kept in ViewState so a search result survives later
        /// postbacks.
        /// </summary>
        private string SQLWS
        {
            get { return ViewState["SQL"].ToString(); }
            set { ViewState["SQL"] = value; }
        }
        /// <summary>
        /// Session-backed copy of the narrowing panel; while nothing is stored, the getter returns
        /// the control's live PanelSzukitomezok instead.
        /// </summary>
        private System.Web.UI.WebControls.Panel SzukitoPanel
        {
            get { return (((Session["CSMSZUKIT"] != null) ? ((System.Web.UI.WebControls.Panel)Session["CSMSZUKIT"]) : SzukitoControlMaster.PanelSzukitomezok)); }
            set { Fuggvenyek.SessionFunctions.putSessionStat<System.Web.UI.WebControls.Panel>(this, "CSMSZUKIT", value); }
        }
        #endregion
        #region Init
        protected void Page_Load(object sender, EventArgs e)
        {
            //*************************************
            // Masters
            MyMasterPage = (WebIKSZ)this.Page.Master;
            //*************************************
            Control_Functions.setKotelezo(LabelRovidNev, LabelUgyintezo, LabelFizmod);
            // Marks the mandatory labels and explicitly keeps the not-on-date field optional; both
            // calls run on every request.
            Control_Functions.setNemKotelezo(InputDateFNEMDatum);
            bool hidden=GraphicalCheckBoxOnlyPartner.AutoPostBack;
            // Lookups, defaults and the ViewState entries that the getters need are set up only on
            // the first request.
            if (!IsPostBack)
            {
                // The disadvantaged-status label and dropdown appear only for DB type 0 together
                // with module 13; LiteralHelp further down uses the same test.
                LabelHHH.Visible = (MyMasterPage.getDBTipus() == 0 && MyMasterPage.getModulID()==13);
                DropDownListHHvHHH.Visible = (MyMasterPage.getDBTipus() == 0 && MyMasterPage.getModulID() == 13);
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(conn.State == System.Data.ConnectionState.Open))
                    {
                        conn.Open();
                    }
                    // The original select command of the data source is stored in ViewState and
                    // written back on every load further down, because later searches replace it.
                    SQLWS = SzukitoControlMaster.DsMaster.SelectCommand;
                    // By default the payment type is copied from each matched record, so the
                    // payment-type dropdown stays disabled until the box is cleared.
                    GraphicalCheckBoxFizMod.Checked = true;
                    EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), null, null, false);
                    EllatasJogcim2.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), null, null, false);
                    // Both ViewState values must exist before the code below reads them, or their
                    // getters would fail.
                    PlusWhereWS = string.Empty;
                    CurrentEllatasWS = "0";
                    datasourceCharge(conn);
                }

                LiteralHelp.Visible = (MyMasterPage.getDBTipus() == 0 && MyMasterPage.getModulID() == 13);
                if (LiteralHelp.Visible)
                {
                    LiteralHelp.Text = @"<table width='698' cellspacing='0' cellpadding='0' >    
                        <tr> <td style='width: 698px;'>         
                            <span style='font-size:12px;'>
                                Egyszeri gyermekvédelmi kedvezmény felvitel dokumentációja <a href='../../../doksik/Egyszeri_gyermekvédelmi_kedvezmény_felvitele.doc' target='_blank'>
                                    innen letölthető</a>.<br/>
                                <br/>
                            </span>
                          </td>
                        </tr>  
                    </table>";
                }
            }

            // Event registrations are not kept across postbacks, so this one and the handlers
            // below are attached again on every load.
            EllatasJogcim1.setEllatasSelectedIndexChangedEvent(EllatasJogcim1_Ellatas_SelectedIndexChanged);
            MyMasterPage.getMasterControl().ButtonModifyVisible = false;

            // Turns off the narrowing control's own find handling so that only this page's search
            // logic runs.
            SzukitoControlMaster.disableFindHandler();
            SzukitoControlMaster.ButtonFind.Click += new ImageClickEventHandler( ButtonFind_Click);
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler( ButtonFindDelete_Click);

            // When no search has run yet and client-only mode is off, Constants.COND_FALSE is
            // passed on instead of an empty filter.
            if (PlusWhereWS.Equals(string.Empty) && !GraphicalCheckBoxOnlyPartner.Checked)
            {
                PlusWhereWS = Constants.COND_FALSE;
            }
            SzukitoControlMaster.WherePlus = PlusWhereWS;

            MyMasterPage.getMasterControl().setWhere_plus(PlusWhereWS, "");

            // The select command is put back before InitLeszarmazottDataSzukito and
            // Szukites_Panel_SQL_Create use the data source.
            SzukitoControlMaster.DsMaster.SelectCommand = SQLWS;

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);
            SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true);

            MyMasterPage.getMasterControl().showButtons(false);

            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            SzukitoControlMaster.ButtonFindDelete.ValidationGroup = "Szurofelt";
            GraphicalCheckBoxOnlyPartner.CheckedChanged += OnlyPartnerChange;
            GraphicalCheckBoxEredetiugyiratszam.CheckedChanged += GraphicalCheckBoxEredetiugyiratszam_CheckedChanged;
            GraphicalCheckBoxFizMod.CheckedChanged += GraphicalCheckBoxFizMod_CheckedChanged;
            GraphicalCheckBoxOvodaztatasi.CheckedChanged += GraphicalCheckBoxOvodaztatasi_CheckedChanged;
            DesignFunctions.setPanelColor(PanelFelt, false);

            // Runs on every request, so the submit controls are hidden again after each postback
            // for flagged users.
            onlyRanger();

        }

        /// <summary>
        /// The date is required only while it can be edited, so an unticked box never blocks
        /// validation.
        /// </summary>
        private void GraphicalCheckBoxOvodaztatasi_CheckedChanged(object sender, EventArgs e)
        {
            InputDateOvodaztatasi.Enabled = GraphicalCheckBoxOvodaztatasi.Checked;
            InputDateOvodaztatasi.Must = InputDateOvodaztatasi.Enabled;
        }

        /// <summary>
        /// The payment-type list is editable only when the type is not copied from the existing
        /// records.
        /// </summary>
        private void GraphicalCheckBoxFizMod_CheckedChanged(object sender, EventArgs e)
        {
            DropDownListUtalasTipusID.Enabled = !GraphicalCheckBoxFizMod.Checked;
        }

        /// <summary>
        /// A typed file number is accepted only when the original file number is not being reused.
        /// </summary>
        private void GraphicalCheckBoxEredetiugyiratszam_CheckedChanged(object sender, EventArgs e)
        {
            InputTextSimpleUgyiratszam.Enabled = !GraphicalCheckBoxEredetiugyiratszam.Checked;
        }
        #endregion
        #region msg

        /// <summary>
        /// Looks up the onlyRanger flag of the logged-in user, matching FelhNev with spaces trimmed
        /// on both sides and only for UserID above 30. When the first row's flag is true, the
        /// submit button and its label are hidden. With no row, a null table or any exception, both
        /// controls stay as they are.
        /// </summary>
        private void onlyRanger()
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }
                //AdmUser
                string sql = string.Format(@"SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30",SqlText(User.Identity.Name));

                try
                {
                    DataTable table = DBFuncs.getValueFromSqlCon<DataTable>(conn, sql);
                    if (table != null && table.Rows.Count>0 && Convert.ToBoolean(table.Rows[0]["onlyRanger"]))
                    {
                        OsszegFeladLabel.Visible = false;
                        ButtonFelad.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    String message = ex.ToString();
                }
                
            }
        }


        #endregion
        #region eventFunctions
        /// <summary>
        /// Client-only mode embeds the two birth dates into onlyPerson. It also unticks and locks
        /// both copy-from-record options, because a client-only row has no record to copy from, so
        /// ButtonFelad_Click then requires a typed file number and payment type.
        /// </summary>
        private void ButtonFind_Click(object sender, ImageClickEventArgs e)
        {
            if (!GraphicalCheckBoxOnlyPartner.Checked)
            {
                SQLWS = basic_sql;
                GraphicalCheckBoxEredetiugyiratszam.Enabled = true;
                GraphicalCheckBoxFizMod.Enabled = true;
            }
            else
            {
                SQLWS = (string.Format(@"{0}", string.Format(onlyPerson,SqlText(InputDateSzuletetttol.Text),SqlText(InputDateSzuletettig.Text))));
                GraphicalCheckBoxEredetiugyiratszam.Checked=GraphicalCheckBoxEredetiugyiratszam.Enabled = false;
                GraphicalCheckBoxFizMod.Checked= GraphicalCheckBoxFizMod.Enabled = false;
            }
            
            // The form ID has to be stored first, because plusWhere2 reads CurrentEllatasWS.
            CurrentEllatasWS = EllatasJogcim1.getEllFormaID();        
            PlusWhereWS = plusWhere2();
            SzukitoControlMaster.DsMaster.SelectCommand = SQLWS;
            // The disadvantaged-status condition starts with AND, so it is appended after the base
            // filter, or after an always-true condition when there is no base filter.
            string hhhCond = Get2H3HCondition();
            // Worked case: in client-only mode plusWhere2 returns "", so with HHH index 1
            // PlusWhereWS becomes " 1=1" followed by " AND (exists ...)". In record mode the
            // filter already starts with " F.Ellformaid=", so nothing is added in front.
            PlusWhereWS += (PlusWhereWS.Length == 0 && hhhCond.Length > 0 ? " 1=1" : "") + hhhCond;
            SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true, PlusWhereWS);
            // Stores the panel in Session so that the SzukitoPanel getter returns this state on
            // later requests.
            SzukitoPanel = SzukitoControlMaster.PanelSzukitomezok;
            string cond = "";
    		
            if (!string.IsNullOrWhiteSpace(PlusWhereWS))
            {
                cond = " ( " + PlusWhereWS + " )";
            }
            else
            {
                cond= Constants.COND_TRUE;
            }

            // The count query takes SQLWS from its first "FROM" onward, which drops the select
            // list and TOP 10, so it counts every match and not only the rows shown. The condition
            // is spliced in after the WHERE token, and "ORDER BY" becomes "--", which comments out
            // the ordering for the aggregate.
            string sql = "select count(1) res " + SQLWS.Substring(SQLWS.IndexOf("FROM")).Replace(WinIKSZ.W_WHERE, WinIKSZ.W_WHERE + cond + WinIKSZ.W_AND).Replace("ORDER BY", "--");

            LBTalalatok.Text = "Találatok száma: " + DBFuncs.getValueFromSql<int>(sql,null,"res", false, null, 300000).ToString();
        }

        /// <summary>
        /// Clears every narrowing input, then reruns the search so that the grid and the count
        /// reflect the empty filter.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            SzukitoControlMaster.ClearSzukito(true);
            ButtonFind_Click(sender, e);
        }

        /// <summary>
        /// Switching mode empties the narrowing text boxes, since a filter typed for one query may
        /// not fit the other. In client-only mode the birth dates are required, and the three date
        /// fields move to the "UjAdatok" group that the search buttons do not validate.
        /// </summary>
        private void OnlyPartnerChange(object sender, EventArgs e)
        {
            List<TextBox> temp = SzukitoControlMaster.SzukitesTextBoxes;
            foreach (var text in temp)
            {
                text.Text = string.Empty;
            }
            EllatasJogcim1.setEnabled(!GraphicalCheckBoxOnlyPartner.Checked);
            InputDateSzuletetttol.Must = GraphicalCheckBoxOnlyPartner.Checked;
            InputDateSzuletettig.Must = GraphicalCheckBoxOnlyPartner.Checked;
            if (GraphicalCheckBoxOnlyPartner.Checked)
            {

                DropDownListUtalasTipusID.Enabled = true;
                InputDateFDatum.ValidationGroup = InputDateSzuletetttol.ValidationGroup = InputDateSzuletettig.ValidationGroup = "UjAdatok";
            }
            else
            {
                InputDateFDatum.ValidationGroup = InputDateSzuletetttol.ValidationGroup = InputDateSzuletettig.ValidationGroup = "Szurofelt";
            }

        }

        /// <summary>
        /// The Ovodaztatasi controls are shown and enabled only when the module ID is "13" and the
        /// chosen form ID equals FELM; in every other case they are hidden.
        /// </summary>
        public void EllatasJogcim1_Ellatas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (MyMasterPage.getModulID().ToString().Equals("13") && EllatasJogcim1.getEllFormaID().Equals(FELM))
            {
                GraphicalCheckBoxOvodaztatasi.Visible = InputDateOvodaztatasi.Visible = GraphicalCheckBoxOvodaztatasi.Enabled = true;
            }
            else
            {
                GraphicalCheckBoxOvodaztatasi.Visible = InputDateOvodaztatasi.Visible = GraphicalCheckBoxOvodaztatasi.Enabled = false;
            }
        }


        /// <summary>
        /// Returns "" in client-only mode. Otherwise it returns plusWhere's text and also passes
        /// any non-empty value to the master control.
        /// </summary>
        private string plusWhere2()
        {

            string where = string.Empty;
            if (!GraphicalCheckBoxOnlyPartner.Checked)
            {
                where = plusWhere("");
                if (where.Length > 0)
                {
                    MyMasterPage.getMasterControl().setWhere_plus(where, "");
                }
            }
            return where;
        }

        /// <summary>
        /// Builds an AND-joined condition. In record mode it starts without AND ("
        /// F.Ellformaid=..."); in client-only mode each part starts with " AND", and callers supply
        /// what comes before it. It always ends with the U.Aktiv test, so the result is never
        /// empty.
        /// </summary>
        private string plusWhere(string speckar = "")
        {
            string pwhere = "";
            if (!GraphicalCheckBoxOnlyPartner.Checked)
            {
                pwhere = " F.Ellformaid=" + CurrentEllatasWS;
                if (EllatasJogcim1.getJogcim().Length > 0)
                {
                    pwhere += " AND F.JogcimID=" + SqlInt(EllatasJogcim1.getJogcimID()) + " ";


                }
                else
                {
                    pwhere += " AND F.JogcimID IN (SELECT JogcimID FROM EllJogcim WHERE DBTipus=" + MyMasterPage.getDBTipus().ToString() + ")";

                }

                // FDatum keeps records that run on that date under both end columns, and FNEMDatum
                // keeps records that do not run on its date. A NULL end date is replaced by
                // '2099.01.21', so an open record passes the FDatum test for any date up to it.
                if (InputDateFDatum.Text.Length > 0 && InputDateFNEMDatum.Text.Length > 0)
                {
                    pwhere += " AND ('" + SqlText(InputDateFDatum.Text) + @"' BETWEEN F.FolyositasDatum AND ISNULL(F.megszunesdatuma,'2099.01.21') AND '" + SqlText(InputDateFDatum.Text) + @"' BETWEEN F.FolyositasDatum AND ISNULL (F.Megsz_HatKelte,'2099.01.21'))";
                    pwhere += " AND ( F.megszunesdatuma < '" + SqlText(InputDateFNEMDatum.Text) + @"' OR F.Megsz_HatKelte < '" + SqlText(InputDateFNEMDatum.Text) + @"' OR F.FolyositasDatum > '" + SqlText(InputDateFNEMDatum.Text) + @"')";
                }
                else if (InputDateFDatum.Text.Length > 0 && InputDateFNEMDatum.Text.Length == 0)
                {
                    pwhere += " AND ('" + SqlText(InputDateFDatum.Text) + @"' BETWEEN F.FolyositasDatum AND ISNULL(F.megszunesdatuma,'2099.01.21') AND '" + SqlText(InputDateFDatum.Text) + @"' BETWEEN F.FolyositasDatum AND ISNULL (F.Megsz_HatKelte,'2099.01.21'))";
                }
                else if (InputDateFDatum.Text.Length == 0 && InputDateFNEMDatum.Text.Length > 0)
                {
                    pwhere += " AND ( F.megszunesdatuma < '" + SqlText(InputDateFNEMDatum.Text) + @"' OR F.Megsz_HatKelte < '" + SqlText(InputDateFNEMDatum.Text) + @"' OR F.FolyositasDatum > '" + SqlText(InputDateFNEMDatum.Text) + @"')";
                }
            }
            if (InputDateSzuletetttol.Text != "")
            {
                // An empty upper bound is written back into the input itself, so the user sees
                // '2099.01.21' after the search.
                if (InputDateSzuletettig.Text == "") InputDateSzuletettig.Text = "2099.01.21";

                pwhere += " AND U.SzulIdo BETWEEN '" + SqlText(InputDateSzuletetttol.Text) + "' and '" + SqlText(InputDateSzuletettig.Text) + "'";

            }

            if (!GraphicalCheckBoxOnlyPartner.Checked)
            {
                if (GraphicalCheckBoxOvodaztatasi.Checked)
                {
                    if (EllatasJogcim1.getEllFormaID().Equals(FELM) && InputDateOvodaztatasi.Text.Length > 0)
                    {
                        // A missing A.Field4 counts as '1990.01.01', so records without that addon
                        // pass only when the given date is earlier than it.
                        pwhere += string.Format(@" AND ( ISNULL(A.Field4,'1990.01.01')>'{0}')",SqlText(InputDateOvodaztatasi.Text));
                    }
                }
                
            }
            pwhere += " AND U.Aktiv = 1";
            //megállapítás ideje
            if (!GraphicalCheckBoxOnlyPartner.Checked && InputDateMegallapitTol.Text != "")
            {
                // An empty end of the range becomes '2099.12.31'; the range is used only in record
                // mode.
                pwhere += string.Format(@" AND F.FelvetelDatuma BETWEEN '{0}'AND '{1}' ", SqlText(InputDateMegallapitTol.Text), String.IsNullOrEmpty(InputDateMegallapitIg.Text)?"2099.12.31": SqlText(InputDateMegallapitIg.Text));
            }

            return pwhere;
        }
        #endregion
        #region logic
        /// <summary>
        /// Validates the file number and payment type, then inserts one row per matching record or
        /// client and hands them to EllInsertFelvetel.
        /// </summary>
        protected void ButtonFelad_Click(object sender, EventArgs e)
        {
            string sudugyiratszam = "";
            if (GraphicalCheckBoxEredetiugyiratszam.Checked) sudugyiratszam = "F.FelvUgyiratszam";
            else
            {
                if (InputTextSimpleUgyiratszam.Text == "")
                {
                    MessageControlUgyiratszam.myInitPage(false, "Nincs megadva Ügyiratszám", "640");
                    return;
                }
                // The value ends up inside the @S string literal, which exec runs, so its quotes
                // have to survive two levels. For example A'B becomes A''''B here, A''B inside @S,
                // and 'A''B' when executed, which gives A'B. The surrounding '' pairs become the
                // literal's own quotes.
                sudugyiratszam = "''" + SqlText(SqlText(InputTextSimpleUgyiratszam.Text)) + "''";
            }

            string sutalastipusid = "";
            if (GraphicalCheckBoxFizMod.Checked) sutalastipusid = "F.UtalasTipusID";
            else
            {
                if (DropDownListUtalasTipusID.SelectedIndex == 0)
                {
                    MessageControlUtalasTipus.myInitPage(false, "Nincs megadva a kifizetés módja", "640");
                    return;
                }
                // SqlInt turns the selected value into a canonical integer, and the doubled quotes
                // make it a quoted literal inside @S.
                sutalastipusid = "''" + SqlInt(DropDownListUtalasTipusID.SelectedValue) + "''";
            }


            try
            {
                Int32 db;
                Boolean szamol = false;
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    conn.Open();
                    // Paired with DropEventTable further down, and both run on this same
                    // connection.
                    Szoc_esem.CreateEventTable(conn, "");
                    // A # table exists only for this connection, so the INSERT and the procedure
                    // below must use conn and no other connection.
                    DBFuncs.execSqlcon(conn, @"
                        CREATE TABLE #EllFelvTmp0 (TableID int PRIMARY KEY IDENTITY (1, 1) NOT NULL, FelvetelID int NOT NULL,
                              FelvetelDatuma datetime NOT NULL,FolyositasDatum datetime NOT NULL,PenzOsszeg money, PenznemID int NOT NULL,
                              UgyintezoID int NOT NULL,Ugyiratszam varchar(30),EllatasID int NOT NULL,JogcimID int NOT NULL,
                              UtalasTipusID int,Fizetes char(1),Megjegyzes varchar(400))
                      ");
                    string szuro = plusWhere("'");
                    string hhh = Get2H3HCondition().Replace("'","''");
                    if(szuro.Length > 0 && hhh.Length>0)  szuro += " AND ";
                    else if(GraphicalCheckBoxOnlyPartner.Checked && hhh.Length > 0) szuro += " AND ";
                    szuro += hhh;
                    // {3} is either " WHERE 1=1 ", which fits the leading " AND" of the
                    // client-only filter, or joins that end in "AND", which fit record mode's "
                    // F.Ellformaid=" start. {11} rebuilds the filter with its quotes doubled for
                    // @S. @@ROWCOUNT after exec returns the number of inserted rows.
                    string sqlt0 = string.Format(@"
                    declare @S varchar(max); 
                    SET @S='INSERT INTO #EllFelvTmp0 (FelvetelID,FelvetelDatuma,FolyositasDatum,PenzOsszeg,PenznemID,
                     UgyintezoID,Ugyiratszam,EllatasID,JogcimID,UtalasTipusID,Megjegyzes) 

                     SELECT {2}, ''{4}'',''{5}'',''{6}
                          '',{7},{8},{9},
                     {0},{1},{10},null 
                     FROM SzeUgyfel AS U{3} {11}
                     ORDER BY U.UgyfelNev';
                     exec (@S); SELECT @@ROWCOUNT", 
                         SqlInt(EllatasJogcim2.getEllFormaID()),//{0}
                         SqlInt(EllatasJogcim2.getJogcimID()), //{1}
                         GraphicalCheckBoxOnlyPartner.Checked?"U.UgyfelID FelvetelID" : "F.FELVETELID",//{2}
                         GraphicalCheckBoxOnlyPartner.Checked?" WHERE 1=1 " : @",EllFelvetel AS F LEFT OUTER JOIN EllAddonsView A 
                        ON A.FelvetelID=F.FelvetelID AND A.AddTorzsID=-2 AND A.Deleted=0
                        WHERE F.Rontott = 0  AND F.UgyfelID=U.UgyfelID AND", //{3}
                         SqlText(SqlText(InputDateFelvetelDatuma.Text)), SqlText(SqlText(InputDateFolyositasDatuma.Text)), SqlText(SqlText(InputTextOsszeg.Text)), SqlInt(DropDownListPenznemID.SelectedValue), //{4}-{7}
                         SqlInt(DropDownListUgyintezo.SelectedValue), sudugyiratszam, sutalastipusid,(plusWhere("'").Replace("'","''") + Get2H3HCondition().Replace("'", "''"))); //{8}-{11}

                    db = DBFuncs.getValueFromSqlCon<Int32>(conn, sqlt0, null, "COLUMN1", false);
                    // Only a positive insert count sets szamol, which decides the final message.
                    if (db > 0)
                    {
                        szamol = true;
                        MessageControlFelvetelDatuma.myInitPage(false, "Rögzített támogatások száma: " + db.ToString(), "640");

                    }
                    
                    // The flag is 0 in record mode and 1 in client-only mode. The procedure's
                    // return value is read into db, but the message below depends on szamol.
                    string sql = @"DECLARE @RETURN_VALUE int; exec @RETURN_VALUE=EllInsertFelvetel " + MyMasterPage.getUser() + (!GraphicalCheckBoxOnlyPartner.Checked ? ",0," : ",1,") + MyMasterPage.getModulID().ToString() + "; SELECT @RETURN_VALUE";

                    db = DBFuncs.getValueFromSqlCon<Int32>(conn, sql, null, "COLUMN1", false, null, 300);

                    // The event table is dropped before the connection closes.
                    Szoc_esem.DropEventTable(conn);

                    conn.Close();
                }
                if (szamol == true)
                {
                    LabelUzenet.Text = "A támogatások feladása megtörtént. <br/>";
                    LabelUzenet.Visible = true;
                    ButtonFelad.Enabled = true;
                }
                else
                {
                    LabelUzenet.Text = "Nincs rögzítendő támogatás. <br/>";
                    LabelUzenet.Visible = true;
                    ButtonFelad.Enabled = true;
                }
            }
            catch
            {
                LabelUzenet.Text = "A támogatások feladása sikertelen volt. <br/>";
                LabelUzenet.Visible = true;
            }

        }
        #endregion

        /// <summary>
        /// Fills the lookup dropdowns on the first load: only the default currency, active payment
        /// types and active employees of TipusID 1. ButtonFelad_Click treats payment-type index 0
        /// as no selection.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {

            System.Data.DataTable Penznem = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT TOP 1 RovidNev,penznemid FROM penznem WHERE [default]=1");

            Control_Functions.fillControl(new System.Web.UI.WebControls.ListControl[] { DropDownListPenznemID }, Penznem);

            System.Data.DataTable UtalasTipus = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus");

            Control_Functions.fillControl(new System.Web.UI.WebControls.ListControl[] { DropDownListUtalasTipusID }, UtalasTipus,null,true,"");

            System.Data.DataTable dolgozo = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE TipusID=1 AND Aktiv=1 ORDER BY DolgozoNev");

            Control_Functions.fillControl(new System.Web.UI.WebControls.ListControl[] { DropDownListUgyintezo }, dolgozo);

            //Ha van dolgozoID, azt választsuk ki alapból

            dolgozo = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + MyMasterPage.getUser());
            // Preselects the employee linked to the current user. Setting SelectedValue to a value
            // that is not in the list throws, and the empty catch then leaves the default
            // selection.
            if (dolgozo!=null && dolgozo.Rows.Count>0)
            {
                try
                {
                    DropDownListUgyintezo.SelectedValue = dolgozo.Rows[0][0].ToString();
                }
                catch (Exception)
                {                

                }
                
            }
        }

        /// <summary>
        /// Index 0 returns "". Index 1 keeps clients who have a non-rejected SzeUgyfelHHH record
        /// valid on the FDatum date, and index 2 keeps those with none. The text starts with AND
        /// and uses alias U, so callers put a base condition before it.
        /// </summary>
        private string Get2H3HCondition()
        {
            string plus = "";
            switch (DropDownListHHvHHH.SelectedIndex)
            {
                case 1:
                    plus+= $@" 
                     AND (
                        exists(select TOP 1 1 
                        from SzeUgyfelHHH Z 
                        where Z.UgyfelID = U.UgyfelID 
                        and isnull(Z.ErvenyessegVege, '9900.01.01') 
                            >= isnull('{SqlText(InputDateFDatum.Text)}', '1900.01.01')
                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') 
                            <= isnull('{SqlText(InputDateFDatum.Text)}', '9900.01.01') and Z.Elutasitott = 0
                    ))";
                    break;
                case 2:
                    plus += $@" 
                     AND (
                        not exists(select TOP 1 1 
                        from SzeUgyfelHHH Z 
                        where Z.UgyfelID = U.UgyfelID 
                        and isnull(Z.ErvenyessegVege, '9900.01.01') 
                            >= isnull('{SqlText(InputDateFDatum.Text)}', '1900.01.01')
                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') 
                            <= isnull('{SqlText(InputDateFDatum.Text)}', '9900.01.01') and Z.Elutasitott = 0
                    ))";
                    break;
            }
            return plus;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a SQL string literal, for example
        /// A'B becomes A''B; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Trims the value, parses it as an invariant-culture integer and returns its canonical
        /// form, so " 042 " gives "42". Null turns into "" and, like any non-integer text, makes
        /// int.Parse throw instead of returning a value.
        /// </summary>
        private static string SqlInt(object value)
        {
            return int.Parse(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
