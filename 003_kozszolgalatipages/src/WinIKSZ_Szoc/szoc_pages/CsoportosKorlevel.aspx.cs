/*
 * Searches benefit records (EllFelvetel) for a group letter run and records the letters. The
 * filters are benefit form, legal title, a reference date, an optional decision-date range,
 * birth-date range, sex and, in module 13 with DB type 0, multiple-disadvantage (HHH) status.
 * ButtonFind_Click builds the WHERE text through plusWhere2, gives it to the grid's filter control
 * and shows a count of all matches. ButtonFelad_Click reuses the same WHERE text to fill a temp
 * table with the matching record IDs and then calls EllInsertKorlevel on that same connection. The
 * base query, the extra condition and the chosen form ID live in ViewState between requests.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public class CsoportosKorlevel : System.Web.UI.Page
    {
        #region UI Controls
        /// <summary>
        /// Taken from the master page at the start of every Page_Load, so it can't be used before
        /// that.
        /// </summary>
        private WebIKSZ MyMasterPage;
        protected Panel PanelKodtarak;
        protected Panel PanelFelt;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected kozszolgalati.pages.UserControls.InputDate InputDateMegallapitTol;
        protected kozszolgalati.pages.UserControls.InputDate InputDateMegallapitIg;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected kozszolgalati.pages.UserControls.InputDate InputDateFDatum;
        protected kozszolgalati.pages.UserControls.InputDate InputDateSzuletetttol;
        protected kozszolgalati.pages.UserControls.InputDate InputDateSzuletettig;
        protected Label LabelNeme;
        protected DropDownList DropDownListNeme;
        protected Label LabelHHH;
        protected DropDownList DropDownListHHvHHH;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource DSMaster;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected Label LBTalalatok;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected Panel PanelUjAdatok;
        protected UpdatePanel UpdatePanel1;
        protected UpdateProgress UpdateProgress1;
        protected ImageButton ButtonFelad;
        protected Label OsszegFeladLabel;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected Label LabelUzenet;
        protected Literal LiteralHelp;
        #endregion

        /// <summary>
        /// Extra WHERE text from the last search. The getter calls ToString on the ViewState entry,
        /// so the first-request branch of Page_Load must set it before anything reads it.
        /// </summary>
        private string PlusWhereWS
        {
            get
            {
                return ViewState["PLUSWHERE"].ToString();
            }
            set
            {
                ViewState["PLUSWHERE"] = value;
            }
        }

        /// <summary>
        /// Benefit form ID chosen at the last search, with a starting value of "0". plusWhere turns
        /// it into a number, so it must hold integer text.
        /// </summary>
        private string CurrentEllatasWS
        {
            get
            {
                return ViewState["ELLATID"].ToString();
            }
            set
            {
                ViewState["ELLATID"] = value;
            }
        }


        #region Page events
        /// <summary>
        /// On the first request it stores the grid's starting query and resets the search state. On
        /// every request it rewires the search buttons and reapplies the saved query and condition
        /// to the filter control.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            if (!IsPostBack)
            {
                // The HHH filter is shown only for DB type 0 in module 13. The help text below
                // uses the same rule.
                LabelHHH.Visible = MyMasterPage.getDBTipus() == 0 && MyMasterPage.getModulID() == 13;
                DropDownListHHvHHH.Visible = MyMasterPage.getDBTipus() == 0 && MyMasterPage.getModulID() == 13;
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }
                    // Saves the filter control's starting select command, so it can be put back on
                    // later requests until a search replaces it.
                    SQLWS = SzukitoControlMaster.DsMaster.SelectCommand;

                    EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), null, null, false);
                    PlusWhereWS = string.Empty;
                    // Starting form ID, so that plusWhere has a number to parse if a letter run
                    // comes before any search.
                    CurrentEllatasWS = "0";
                }

                LiteralHelp.Visible = MyMasterPage.getDBTipus() == 0 && MyMasterPage.getModulID() == 13;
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
            // Event handlers attached in code are not kept across postbacks, so the two Click
            // handlers are attached again on every request.
            MyMasterPage.getMasterControl().ButtonModifyVisible = false;
            SzukitoControlMaster.disableFindHandler();
            SzukitoControlMaster.ButtonFind.Click += ButtonFind_Click;
            SzukitoControlMaster.ButtonFindDelete.Click += ButtonFindDelete_Click;

            // Before any search the condition is empty. Constants.COND_FALSE is put in its place,
            // so the filter control never gets an empty condition.
            if (PlusWhereWS.Equals(string.Empty))
            {
                PlusWhereWS = Constants.COND_FALSE;
            }
            SzukitoControlMaster.WherePlus = PlusWhereWS;

            MyMasterPage.getMasterControl().setWhere_plus(PlusWhereWS,"");

            // Put back from ViewState on every request, so the grid keeps using the query from the
            // last search.
            SzukitoControlMaster.DsMaster.SelectCommand = SQLWS;

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2,
                PanelAdatok, "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true, null);

            MyMasterPage.getMasterControl().showButtons(false);
            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            SzukitoControlMaster.ButtonFindDelete.ValidationGroup = "Szurofelt";

            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setPanelColor(PanelFelt, false);

            // Runs last, so the hide decision for the letter button wins over anything set earlier
            // in the load.
            onlyRanger();

        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reparses the value as a whole number and writes it back in invariant form, for example
        /// "42" stays "42". Empty or non-numeric text throws a FormatException.
        /// </summary>
        private static string SqlNumber(object value)
        {
            return long.Parse(Convert.ToString(value), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Hides the letter-run button and its label when the signed-in user's AdmUser row (user
        /// IDs above 30, login compared trimmed) has onlyRanger set. If there is no row or the
        /// lookup fails, the button stays visible.
        /// </summary>
        private void onlyRanger()
        {

            using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_con.State.Equals(System.Data.ConnectionState.Open))
                {
                    _con.Open();
                }

                String _cmd = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", EscapeSql(User.Identity.Name));

                try
                {
                    System.Data.DataTable _dt = DBFuncs.getValueFromSqlCon<System.Data.DataTable>(_con, _cmd);

                    if ((_dt != null) && _dt.Rows.Count > 0 && Convert.ToBoolean(_dt.Rows[0]["onlyRanger"]))
                    {
                        ButtonFelad.Visible = false;
                        OsszegFeladLabel.Visible = false;
                    }
                }
                catch (Exception _hiba)
                {
                    string s = _hiba.ToString();
                }
            }


        }


        #region UI Events

        /// <summary>
        /// Returns the filter-field panel stored in the session if there is one, otherwise the
        /// filter control's own panel.
        /// </summary>
        private System.Web.UI.WebControls.Panel SzukitoPanel
        {
            get
            {
                return Session["CSMSZUKIT"] != null ? (System.Web.UI.WebControls.Panel)Session["CSMSZUKIT"] : SzukitoControlMaster.PanelSzukitomezok;
            }
            set
            {
                SessionFunctions.putSessionStat(this, "CSMSZUKIT", value);
            }

        }


        /// <summary>
        /// Select statement for the grid. Same rule as the other ViewState properties: it must be
        /// set before it is read.
        /// </summary>
        private string SQLWS
        {
            get
            {
                return ViewState["SQL"].ToString();
            }
            set
            {
                ViewState["SQL"] = value;
            }
        }

        /// <summary>
        /// TOP 10 limits only the grid preview. The count query in ButtonFind_Click keeps only the
        /// text from FROM onward, so it counts every match.
        /// </summary>
        private static string basic_sql = @" 
               SELECT TOP 10 F.FelvetelID, F.UgyfelID, U.UgyfelNev, ISNULL(ti.MEGNEVEZES + ' ','') + U.Ugyfelnev AS FullName, SzulIdo, U.AnyjaNeve,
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


        #endregion

        #endregion

        /// <summary>
        /// Rebuilds the query and condition from the current filter inputs, refreshes the grid's
        /// filter panel and shows how many records match in total.
        /// </summary>
        private void ButtonFind_Click(object sender, ImageClickEventArgs e)
        {
            SQLWS = basic_sql;
            // Must be set before plusWhere2 runs, because plusWhere reads the form ID from this
            // property.
            CurrentEllatasWS = EllatasJogcim1.getEllFormaID();
            PlusWhereWS = plusWhere2();
            SzukitoControlMaster.DsMaster.SelectCommand = SQLWS;

            SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true, PlusWhereWS);

            SzukitoPanel = SzukitoControlMaster.PanelSzukitomezok;

            string cond = "";
            if (!String.IsNullOrWhiteSpace(PlusWhereWS))
            {
                cond = " ( " + PlusWhereWS + " )";
            }
            else
            {
                cond = Constants.COND_TRUE;
            }

            // The count query drops the SELECT list and TOP by starting at the first FROM. It puts
            // the condition in parentheses right after the WinIKSZ.W_WHERE marker, and replacing
            // ORDER BY with "--" comments out the ordering clause.
            string sql = "select count(1) res " + SQLWS.Substring(SQLWS.IndexOf("FROM")).Replace(kozszolgalati.pages.Szoc.WinIKSZ.W_WHERE, kozszolgalati.pages.Szoc.WinIKSZ.W_WHERE + cond + kozszolgalati.pages.Szoc.WinIKSZ.W_AND).Replace("ORDER BY", "--");
            LBTalalatok.Text = "Találatok száma: " + DBFuncs.getValueFromSql<int>(sql, null, "res", false, null, 300000).ToString();
        }

        /// <summary>
        /// Clears the filter fields and then runs a normal search, so the grid and the count match
        /// the empty filter.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            SzukitoControlMaster.ClearSzukito(true);
            ButtonFind_Click(sender, e);
        }

        /// <summary>
        /// Empties every text box of the filter control and puts the date inputs into the
        /// "Szurofelt" validation group used by the search buttons.
        /// </summary>
        private void OnlyPartnerChange(object sender, EventArgs e)
        {
            foreach (var item in SzukitoControlMaster.SzukitesTextBoxes)
            {
                item.Text = string.Empty;
            }
            InputDateFDatum.ValidationGroup = InputDateSzuletetttol.ValidationGroup = InputDateSzuletettig.ValidationGroup = "Szurofelt";
        }

        /// <summary>
        /// Joins the base condition with the birth-date, sex and HHH parts. Both the search and the
        /// letter run use it, so both select the same records.
        /// </summary>
        private string plusWhere2(string speckar = "")
        {
            string _wherePlus = string.Empty;
            _wherePlus = plusWhere();

            // plusWhere always starts with the form test, so this always hands the base part,
            // without the birth-date, sex and HHH parts, to the master control.
            if (_wherePlus.Length > 0)
            {
                MyMasterPage.getMasterControl().setWhere_plus(_wherePlus,"");
            }

            _wherePlus += GetSzulIdoCondition();
            _wherePlus += GetNemeCondition();
            _wherePlus += Get2H3HCondition();

            return _wherePlus;
        }

        /// <summary>
        /// Builds the condition for form, legal title, reference date and decision-date range,
        /// using aliases F for EllFelvetel and U for the client.
        /// </summary>
        private string plusWhere()
        {
            string _wherePlus = string.Empty;

                _wherePlus = " F.Ellformaid=" + SqlNumber(CurrentEllatasWS);
                // With a title chosen only that title matches. Otherwise any title of the current
                // DB type matches.
                if (EllatasJogcim1.getJogcim().Length > 0)
                {
                    _wherePlus = _wherePlus + " AND F.JogcimID=" + SqlNumber(EllatasJogcim1.getJogcimID()) + " ";
                }
                else
                {
                    _wherePlus = _wherePlus + " AND F.JogcimID IN (SELECT JogcimID FROM EllJogcim WHERE DBTipus=" + MyMasterPage.getDBTipus().ToString() + ")";
                }

            // The reference date must fall between the record's start of payment and its end date.
            // Records with no end date are treated as open until the far-future default.
            _wherePlus = _wherePlus + " AND ('" + EscapeSql(InputDateFDatum.Text) + "' BETWEEN F.FolyositasDatum AND ISNULL(F.megszunesdatuma,'2099.01.21'))";

            // The decision-date range applies only when its start is filled in. An empty end takes
            // the far-future default.
            if (InputDateMegallapitTol.Text != "")
            {
                _wherePlus += string.Format(" AND F.FelvetelDatuma BETWEEN '{0}' AND '{1}' ", EscapeSql(InputDateMegallapitTol.Text),
                    string.IsNullOrEmpty(InputDateMegallapitIg.Text) ? "2099.12.31" : EscapeSql(InputDateMegallapitIg.Text));
            }
            return _wherePlus;
        }

        /// <summary>
        /// Runs the group letter job on one connection. It sets up the event table, fills
        /// #EllFelvTmp0 with the IDs of all matching records ordered by client name, calls
        /// EllInsertKorlevel and then drops the event table.
        /// </summary>
        protected void ButtonFelad_Click(object sender, EventArgs e)
        {
            int _res;
            using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                _con.Open();
                Szoc_esem.CreateEventTable(_con, "");

                // A local temp table belongs to this connection's session, so every later step of
                // this method must run on this same open connection.
                DBFuncs.execSqlcon(_con, "CREATE TABLE #EllFelvTmp0 (TableID int PRIMARY KEY IDENTITY (1, 1) NOT NULL, FelvetelID int NOT NULL)");

                // The condition is placed inside the quoted literal @S, so its quotes are doubled
                // once more. A literal 'x' becomes ''x'' inside @S and reads as 'x' again when
                // exec runs it. The aliases F, U and A here must match those the condition uses.
                string _cmd = string.Format(@"
                    DECLARE @S VARCHAR(MAX); 
                    SET @S = 'INSERT INTO #EllFelvTmp0 (FelvetelID)
                     SELECT F.FELVETELID
                     FROM SzeUgyfel AS U, EllFelvetel AS F LEFT OUTER JOIN EllAddonsView A
                        ON A.FelvetelID = F.FelvetelID AND A.AddTorzsID = -2 AND A.Deleted = 0
                        WHERE F.Rontott = 0 AND F.UgyfelID = U.UgyfelID AND {0}
                     ORDER BY U.UgyfelNev';
                     exec(@S); SELECT @@ROWCOUNT", plusWhere2().Replace("'", "''"));

                // SELECT @@ROWCOUNT right after exec gives the number of rows the insert added.
                _res = DBFuncs.getValueFromSqlCon<int>(_con, _cmd, null, "COLUMN1", false);

                if (_res > 0)
                {
                    LabelUzenet.Text = "Rögzített körlevelek száma: " + _res;
                    LabelUzenet.Visible = true;
                }

                _cmd = "DECLARE @RETURN_VALUE int; exec @RETURN_VALUE=EllInsertKorlevel " + MyMasterPage.getUser() + "," + MyMasterPage.getModulID().ToString() + "; SELECT @RETURN_VALUE";
                _res = DBFuncs.getValueFromSqlCon<int>(_con, _cmd, null, "COLUMN1", false, null, 300); // 5 percre emelve

                Szoc_esem.DropEventTable(_con);
                _con.Close();
            }
            // Turns the button back on after the run.
            ButtonFelad.Enabled = true;
        }

        /// <summary>
        /// Adds a birth-date range only when its start is filled in. An empty end is replaced by
        /// the far-future default, and that value is also written back into the input, so the user
        /// sees it.
        /// </summary>
        private string GetSzulIdoCondition()
        {
            string condition = "";

            if (InputDateSzuletetttol.Text != "")
            {
                if (InputDateSzuletettig.Text == "") InputDateSzuletettig.Text = "2099.01.21";
                condition += " AND U.SzulIdo BETWEEN '" + EscapeSql(InputDateSzuletetttol.Text) + "' and '" + EscapeSql(InputDateSzuletettig.Text) + "'";
            }

            return condition;
        }

        /// <summary>
        /// Selected index 1 keeps clients with an HHH record valid on the reference date, and index
        /// 2 keeps those without one. An empty start or end of validity counts as open-ended. Index
        /// 0 adds nothing.
        /// </summary>
        private string Get2H3HCondition()
        {
            string condition = "";

            switch (DropDownListHHvHHH.SelectedIndex)
            {
                case 1:
                    condition += string.Format(@" 
                     AND (
                        exists(select TOP 1 1 
                        from SzeUgyfelHHH Z 
                        where Z.UgyfelID = U.UgyfelID 
                        and isnull(Z.ErvenyessegVege, '9900.01.01') >= isnull('{0}', '1900.01.01')
                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') <= isnull('{0}', '9900.01.01')
                    ))", EscapeSql(InputDateFDatum.Text));
                    break;
                case 2:
                    condition += string.Format(@" 
                     AND (
                        not exists(select TOP 1 1 
                        from SzeUgyfelHHH Z 
                        where Z.UgyfelID = U.UgyfelID 
                        and isnull(Z.ErvenyessegVege, '9900.01.01') >= isnull('{0}', '1900.01.01')
                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') <= isnull('{0}', '9900.01.01')
                    ))", EscapeSql(InputDateFDatum.Text));
                    break;
                default:
                    break;
            }

            return condition;
        }

        /// <summary>
        /// Selected index 1 or 2 filters U.Neme to '1' or '2'. Any other index adds no condition.
        /// </summary>
        private string GetNemeCondition()
        {
            string condition = "";

            switch (DropDownListNeme.SelectedIndex)
            {
                case 1:
                    condition += " AND (U.Neme = '1')";
                    break;
                case 2:
                    condition += " AND (U.Neme = '2')";
                    break;
                default:
                    break;
            }

            return condition;
        }
    }
}
