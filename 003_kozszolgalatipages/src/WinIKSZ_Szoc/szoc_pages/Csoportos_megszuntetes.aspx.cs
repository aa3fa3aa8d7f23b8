/*
 * Marks many EllFelvetel rows as terminated in one step (Megszunt=1 with a date and a reason), or
 * undoes such a group termination. On each request Page_Load builds a WHERE fragment from the
 * filter controls through plusWhere, shows how many rows match, hands the fragment to the master
 * control for the result grid, refills the termination-reason list and hides the start button for
 * onlyRanger users. RadioButtonListDBTipus index 0 lists active records with the termination
 * panel; index 1 lists terminated ones with the undo panel. ButtonIndit_Click runs one UPDATE over
 * the count's joins and filter; ButtonMegszuntet_Click calls a stored procedure; both then rebuild
 * the grid query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public class Csoportos_megszuntetes : System.Web.UI.Page
    {
        // A master page-hez kapcsolódó saját master object
        private WebIKSZ MyMasterPage;
        /// <summary>
        /// Taken from MyMasterPage.getMasterControl() at the start of every Page_Load, so it is set
        /// again on each request.
        /// </summary>
        private MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        /// <summary>
        /// Mode switch read by index: 0 adds Megszunt=0 to the filter and shows PanelUjAdatok; 1
        /// adds Megszunt=1, leaves MegszunesDatuma IS NULL out of the count and shows
        /// PanelVisszavonas.
        /// </summary>
        protected RadioButtonList RadioButtonListDBTipus;
        protected kozszolgalati.pages.UserControls.DatumValasztoControl EllatasDatumValaszto;
        /// <summary>
        /// Date on which a record must be in disbursement; when filled it is also the reference
        /// date of the HH/HHH filter in plusWhere.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputDate InputDateFDatum;
        /// <summary>
        /// Date on which a record must not be in disbursement, meaning it ended before that date or
        /// starts after it.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputDate InputDateFNEMDatum;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyPartner;
        protected kozszolgalati.pages.UserControls.DatumValasztoControl SzulIdoDatumValaszto;
        protected Label LabelHHH;
        /// <summary>
        /// Read by index in plusWhere: 1 keeps clients with a matching SzeUgyfelHHH record, 2 keeps
        /// clients without one, and any other index adds no condition.
        /// </summary>
        protected DropDownList DropDownListHHvHHH;
        protected UpdatePanel UpdatePanelOvodaztatasi;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOvodaztatasi;
        protected kozszolgalati.pages.UserControls.InputDate InputDateOvodaztatasi;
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
        protected UpdatePanel UpdatePanelEredetiugyiratszam;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEredetiugyiratszam;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUgyiratszam;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUgyiratszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderMegszDatuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateMegszDatuma;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszDatuma;
        protected Label LabelMegszOkaID;
        protected RequiredFieldValidator RequiredFieldValidatorMegszOkaID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderMegszOkaID;
        protected DropDownList DropDownListMegszOkaID;
        protected Label LabelUzenet;
        protected ImageButton ButtonIndit;
        protected Label OsszegFeladLabel;
        protected Panel PanelVisszavonas;
        /// <summary>
        /// Year and month whose first day is passed to the undo procedure as its start date.
        /// </summary>
        protected kozszolgalati.pages.UserControls.DateYearAndMonthControl DateYearAndMonthControlUndo;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszuntetUndo;
        protected ImageButton ButtonMegszuntet;
        protected Label LabelMegszuntet;

        /// <summary>
        /// Runs on first loads and postbacks alike. Panels, the initial grid query, the default
        /// date and EllatasJogcim1 are set only on the first load, while the filter, count, grid
        /// setup, reason list and onlyRanger check are redone every time. addPlusWhere runs before
        /// InitLeszarmazottDataSzukito, so the master control already holds the current fragment
        /// when the filter elements are initialized.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A master page eléréséhez
            MyMasterPage = ((WebIKSZ)Page.Master);

            // A tartalmi rész eléréséhez
            MyMasterControl = MyMasterPage.getMasterControl();

            if (IsPostBack == false)
            {                
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                this.PanelUjAdatok.Visible = true;
            }
            // PanelVisszavonas is kept the opposite of PanelUjAdatok; every place that changes
            // PanelUjAdatok repeats this line, so one of the two panels is shown at a time.
            this.PanelVisszavonas.Visible = this.PanelUjAdatok.Visible != true;

            #region Új instance-ban a saját adatok betöltése
            // Főpanel kezdőértékadása                
            if (IsPostBack == false)
            {
                #region Szurős, masteres tábla init

                //Kezdeti SQL szöveg összeállítása
                SzukitoControlMaster.DsMaster.SelectCommand =
               " \r\n" +
               "               SELECT TOP 20 F.FelvetelID, F.UgyfelID, U.UgyfelNev, SzulIdo, U.AnyjaNeve,\r\n" +
               "                 F.FolyositasDatum, F.MegszunesDatuma, \r\n" +
               "                 F.Megszunt, F.JogcimID, J.Jogcim, J.Folyositas, F.FelvUgyiratszam\r\n" +
               "                 FROM EllFelvetel F\r\n" +
               "                 LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID = J.JogcimID\r\n" +
               "                 LEFT OUTER JOIN EllAddonsView A ON A.FelvetelID = F.FelvetelID AND A.AddTorzsID = -2 AND A.Deleted = 0\r\n" +
               "                 INNER JOIN SzeUgyfel U ON F.UgyfelID = U.UgyfelID\r\n" +
               "                 WHERE F.Rontott = 0 AND F.UgyfelID=U.UgyfelID and 1=0 \r\n" +
               "                 ORDER BY UgyfelNev\r\n" +
               "            ";

                // Defaults the termination date to today. The initial grid select above carries
                // 1=0, so the first grid load returns no rows.
                InputDateMegszDatuma.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);

                #endregion
            }

            // Adat panel kezdőértékadása                
            if (IsPostBack == false)
            {
                #region Adatpanel - kodtarak betöltése
                // Set up once from the master page's DB type and module ID; its selected form and
                // title then feed plusWhere, the reason query in datasourceCharge and the undo
                // procedure's arguments.
                this.EllatasJogcim1.myInit(
                       MyMasterPage.getDBTipus().ToString(),
                       MyMasterPage.getModulID().ToString(),
                       null,
                       null,
                       false
                       );
                #endregion
            }

            // és a plusz where feltétel ezen paneleken lévő értékekkel                                                        
            addPlusWhere();

            // Szurő-master elements initialize
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            // Ez esetben nincs szükség
            MyMasterPage.getMasterControl().showButtons(false);

            // Az igazolom kihúzása a masterből            
            SzukitoControlMaster.Grid.Columns[0].Visible = false;

            // Ez azért szükséges, mert az szűrésnél két ValidationGroup-ot kell használni, er megnézzük, hogy amit lett-e módosítva, ez a SzukitőControlMaster.ascx-ben van                
            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            #endregion
            // Esemény hozzárendelése a radiobuttonlisthez
            RadioButtonListDBTipus.SelectedIndexChanged += RadioButtonListDBTipus_SelectedIndexChanged;

            // Handlers added in code are not kept between requests, so both are attached on every
            // load; ASP.NET raises change events after Page_Load, so attaching them here is early
            // enough.
            GraphicalCheckBoxEredetiugyiratszam.CheckedChanged += GraphicalCheckBoxEredetiugyiratszam_CheckedChanged;

            // Üzenetek visszaállítása
            this.LabelUzenet.Visible = false;            

            // Tartalmi adatok kezdőértékadása
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // Refills DropDownListMegszOkaID on every request, so the reasons follow the form
                // currently selected in EllatasJogcim1.
                datasourceCharge(con);
            }

            // Called on every request, so the start button stays hidden on postbacks too for an
            // onlyRanger user; it opens its own connection because the one above is disposed by
            // now.
            onlyRanger();

        }

        /// <summary>
        /// Only toggles the panels. The posted index is loaded before Page_Load and this handler
        /// runs after it, so addPlusWhere has already built the Megszunt filter for the new mode.
        /// </summary>
        private void RadioButtonListDBTipus_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 0, including -1 when nothing is selected, shows the undo panel.
            if (RadioButtonListDBTipus.SelectedIndex == 0)
            {
                this.PanelUjAdatok.Visible = true;
                this.PanelVisszavonas.Visible = this.PanelUjAdatok.Visible != true;
            }
            else
            {
                this.PanelUjAdatok.Visible = false;
                this.PanelVisszavonas.Visible = this.PanelUjAdatok.Visible != true;
            }
        }

        /// <summary>
        /// onlyRanger jogosultságú felhasználónál az indítás gomb elrejtése
        /// </summary>
        private void onlyRanger()
        {
            // con.Open runs outside the try below, so a failure to open the connection is not
            // absorbed by its catch.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                // The user name is trimmed on both sides in SQL and its apostrophes doubled, e.g.
                // a'b becomes a''b; a null name becomes an empty string. Only rows with UserID
                // above 30 can match.
                string szoveg = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", (User.Identity.Name ?? "").Replace("'", "''"));
                try
                {
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, szoveg,null,null,null,null);
                    // Hides the controls only when a row exists and its value converts to true. No
                    // row or false leaves them visible; a DBNull value makes Convert.ToBoolean
                    // throw, which the catch takes.
                    if(dt!=null && dt.Rows.Count>0 && Convert.ToBoolean(dt.Rows[0]["onlyRanger"]))
                    {
                        ButtonIndit.Visible = false;
                        OsszegFeladLabel.Visible = false;
                    }
                }
                catch(Exception ex)
                {
                    // Query and conversion errors end here, and the page goes on with ButtonIndit
                    // and OsszegFeladLabel visible.
                    var hiba = ex.ToString();
                }
            }
        }

        /// <summary>
        /// The string function to use on the page to build the where part of the sql string
        /// </summary>        
        private string plusWhere(string speckar = "")
        {
            // The fragment always opens with the form term, so callers can append it straight
            // after an AND. Example with form 3, no title, mode 0, no dates and HH/HHH index 0:
            // F.Ellformaid=3 AND F.Megszunt=0 AND F.FelvetelDatuma BETWEEN '1990.01.01' AND
            // '2099.12.31' AND U.SzulIdo Between '1900.01.01' AND '2900.01.01'.
            string plusWhereS = "F.Ellformaid=" + EllatasJogcim1.getEllFormaID();
            // The title condition is added only when a title text is selected. The form and title
            // IDs are inserted unquoted.
            if(EllatasJogcim1.getJogcim().Length > 0)
            {
                plusWhereS += " AND F.JogcimID=" + EllatasJogcim1.getJogcimID() + " ";
            }

            // An index other than 0 or 1 adds no Megszunt condition.
            if (RadioButtonListDBTipus.SelectedIndex == 0)
            {
                // Megszüntetéskor csak a folyósok közül listázza ki
                plusWhereS += " AND F.Megszunt=0 ";
            }
            else if(RadioButtonListDBTipus.SelectedIndex == 1)
            {
                // Visszavonáskor csak a megszüntetettek közül listázza ki
                plusWhereS += " AND F.Megszunt=1 ";
            }

            // Felvétel dátuma
            if (EllatasDatumValaszto.getDatumFromValue().ToString() == "" && EllatasDatumValaszto.getDatumToValue().ToString() == "")
            {
                // Missing bounds are replaced with fixed limits, so a FelvetelDatuma BETWEEN is
                // added in all four cases; e.g. a start of 2020.01.01 with no end gives BETWEEN
                // '2020.01.01' AND '2099.12.31'.
                plusWhereS += " AND F.FelvetelDatuma BETWEEN '1990.01.01' AND '2099.12.31'";
            }
            else if (EllatasDatumValaszto.getDatumFromValue().ToString() != "" && EllatasDatumValaszto.getDatumToValue().ToString() == "")
            {
                plusWhereS += " AND F.FelvetelDatuma BETWEEN '"+ sqlSzoveg(EllatasDatumValaszto.getDatumFromValue().ToString()) + "' AND '2099.12.31'";
            }
            else if (EllatasDatumValaszto.getDatumFromValue().ToString() == "" && EllatasDatumValaszto.getDatumToValue().ToString() != "")
            {
                plusWhereS += " AND F.FelvetelDatuma BETWEEN '1990.01.01' AND '" + sqlSzoveg(EllatasDatumValaszto.getDatumToValue().ToString()) + "'";
            }
            else
            {
                plusWhereS += " AND F.FelvetelDatuma BETWEEN '" + sqlSzoveg(EllatasDatumValaszto.getDatumFromValue().ToString()) + "' AND '" + sqlSzoveg(EllatasDatumValaszto.getDatumToValue().ToString()) + "' ";
            }

            // Folyósítási intervallum megadás
            if(InputDateFDatum.Text.Length >0 && InputDateFNEMDatum.Text.Length > 0)
            {
                // Mindkettő ki van töltve
                plusWhereS += " AND ('"+ sqlSzoveg(InputDateFDatum.Text) + "' BETWEEN F.FolyositasDatum AND ISNULL(F.megszunesdatuma,'2099.01.21') )";
                // In disbursement on a date means FolyositasDatum <= date <= megszunesdatuma,
                // where a missing end counts as 2099.01.21. Not in disbursement means ended before
                // or starting after the date; with a NULL megszunesdatuma the first comparison is
                // unknown, so only a later FolyositasDatum lets such a record through.
                plusWhereS += " AND ( F.megszunesdatuma < '" + sqlSzoveg(InputDateFNEMDatum.Text) + "' OR F.FolyositasDatum > '" + sqlSzoveg(InputDateFNEMDatum.Text) + "')";
            }
            else if (InputDateFDatum.Text.Length > 0 && InputDateFNEMDatum.Text.Length == 0)
            {
                // Csak a folyósítási dátum ki van töltve
                plusWhereS += " AND ('" + sqlSzoveg(InputDateFDatum.Text) + "' BETWEEN F.FolyositasDatum AND ISNULL(F.megszunesdatuma,'2099.01.21') )";

            }
            else if (InputDateFDatum.Text.Length == 0 && InputDateFNEMDatum.Text.Length >0)
            {
                // Csak a folyósítás NEMkezdete dátuma ki van töltve
                 plusWhereS += " AND ( F.megszunesdatuma < '" + sqlSzoveg(InputDateFNEMDatum.Text) + "' OR F.FolyositasDatum > '" + sqlSzoveg(InputDateFNEMDatum.Text) + "')";
            }

            // Születési intervallum megadása
            if (SzulIdoDatumValaszto.getDatumFromValue() == "" && SzulIdoDatumValaszto.getDatumToValue() == ""){
                // The birth-date range gets its own defaults, 1900.01.01 and 2900.01.01, and one
                // of the four branches always adds a condition.
                plusWhereS += " AND U.SzulIdo Between '1900.01.01' AND '2900.01.01' "; 
            }
            else if (SzulIdoDatumValaszto.getDatumFromValue() != "" && SzulIdoDatumValaszto.getDatumToValue() != "")
            {
                plusWhereS += " AND U.SzulIdo BETWEEN '" + sqlSzoveg(SzulIdoDatumValaszto.getDatumFromValue()) + "' AND '" + sqlSzoveg(SzulIdoDatumValaszto.getDatumToValue()) + "' ";
            }
            else if(SzulIdoDatumValaszto.getDatumFromValue() == "" && SzulIdoDatumValaszto.getDatumToValue() != "")
            {
                plusWhereS += " AND U.SzulIdo BETWEEN '1900.01.01' AND '"+ sqlSzoveg(SzulIdoDatumValaszto.getDatumToValue())+ "' ";
            }
            else if(SzulIdoDatumValaszto.getDatumFromValue() != "" && SzulIdoDatumValaszto.getDatumToValue() == "")
            {
                plusWhereS += " AND U.SzulIdo BETWEEN '" + sqlSzoveg(SzulIdoDatumValaszto.getDatumFromValue())+ "' AND '2900.01.01' ";
            }


            // HH,HHH megadása
            if (InputDateFDatum.Text != "")
            {
                // The HH/HHH reference is chosen in order: InputDateFDatum if filled, otherwise
                // the FelvetelDatuma range if either bound is filled, otherwise today's date.
                switch (DropDownListHHvHHH.SelectedIndex)
                {
                    case 1:

                        // Keeps clients with at least one SzeUgyfelHHH record whose validity
                        // covers the date. A missing start counts as 1900.01.01 and a missing end
                        // as 9900.01.01, so open-ended records match.
                        plusWhereS += string.Format(" \r\n" +
                            "                     AND (\r\n" +
                            "                        exists(select TOP 1 1 \r\n" +
                            "                        from SzeUgyfelHHH Z \r\n" +
                            "                        where Z.UgyfelID = U.UgyfelID \r\n" +
                            "                        and isnull(Z.ErvenyessegVege, '9900.01.01') \r\n" +
                            "                            >= isnull('{0}', '1900.01.01')\r\n" +
                            "                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') \r\n" +
                            "                            <= isnull('{0}', '9900.01.01')\r\n" +
                            "                    ))", sqlSzoveg(InputDateFDatum.Text));

                        break;

                    case 2:

                        // The same test negated: keeps clients with no covering record, including
                        // clients with no SzeUgyfelHHH rows at all.
                        plusWhereS += string.Format(" \r\n" +
                            "                     AND (\r\n" +
                            "                        not exists(select TOP 1 1 \r\n" +
                            "                        from SzeUgyfelHHH Z \r\n" +
                            "                        where Z.UgyfelID = U.UgyfelID \r\n" +
                            "                        and isnull(Z.ErvenyessegVege, '9900.01.01') \r\n" +
                            "                            >= isnull('{0}', '1900.01.01')\r\n" +
                            "                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') \r\n" +
                            "                            <= isnull('{0}', '9900.01.01')\r\n" +
                            "                    ))", sqlSzoveg(InputDateFDatum.Text));
                        break;

                }
            }
            else if(EllatasDatumValaszto.getDatumFromValue().ToString() != "" || EllatasDatumValaszto.getDatumToValue().ToString() != "")
            {
                
                // Reached only when the range filter has at least one bound; each missing bound is
                // replaced, e.g. only an end of 2021.06.30 gives 1900.01.01 to 2021.06.30.
                string datumFrom = string.Empty;

                string datumTo = string.Empty;

                if (EllatasDatumValaszto.getDatumFromValue().ToString() != "")
                {
                    datumFrom = sqlSzoveg(EllatasDatumValaszto.getDatumFromValue().ToString());
                }
                else
                {
                    // These defaults, 1900.01.01 and 9900.01.01, differ from the 1990.01.01 and
                    // 2099.12.31 used for the FelvetelDatuma condition above.
                    datumFrom = "1900.01.01";
                }

                if (EllatasDatumValaszto.getDatumToValue().ToString() != "")
                {
                    datumTo = sqlSzoveg(EllatasDatumValaszto.getDatumToValue().ToString());                    
                }
                else
                {
                    datumTo = "9900.01.01";                    
                }
                
                switch (DropDownListHHvHHH.SelectedIndex)
                {
                    case 1:

                        // Keeps clients for whom dbo.IsSameInterval_Faster returns 1 for at least
                        // one SzeUgyfelHHH validity interval compared with the datumFrom and
                        // datumTo range.
                        plusWhereS += " AND (SELECT COUNT(*) FROM SzeUgyfelHHH WHERE UgyfelID=U.UgyfelID AND\r\n" +
                                      "                                                        dbo.IsSameInterval_Faster(ErvenyessegKezdete,ErvenyessegVege,'" + datumFrom + "','" + datumTo + "')=1 \r\n" +
                                      "    \t\t\t\t\t\t\t\t\t\t\t\t\t) > 0 ";

                        break;


                    case 2:

                        // A count of 0 keeps clients with no such interval.
                        plusWhereS += " AND (SELECT COUNT(*) FROM SzeUgyfelHHH WHERE UgyfelID=U.UgyfelID AND \r\n" +
                                      "                                                        dbo.IsSameInterval_Faster(ErvenyessegKezdete,ErvenyessegVege,'" + datumFrom + "','" + datumTo + "')=1 \r\n" +
                                      "    \t\t\t\t\t\t\t\t\t\t\t\t\t) = 0 ";
                        break;


                }
            }
            else
            {
                string datum = string.Empty;
                // With no date filled, today's date in yyyy.MM.dd form is the reference, so the
                // filter follows the current HH/HHH status.
                datum = DateTime.Today.ToString("yyyy.MM.dd");
                switch (DropDownListHHvHHH.SelectedIndex)
                {
                    case 1:

                        plusWhereS += string.Format(" \r\n" +
                            "                     AND (\r\n" +
                            "                        exists(select TOP 1 1 \r\n" +
                            "                        from SzeUgyfelHHH Z \r\n" +
                            "                        where Z.UgyfelID = U.UgyfelID \r\n" +
                            "                        and isnull(Z.ErvenyessegVege, '9900.01.01') \r\n" +
                            "                            >= isnull('{0}', '1900.01.01')\r\n" +
                            "                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') \r\n" +
                            "                            <= isnull('{0}', '9900.01.01')\r\n" +
                            "                    ))", datum);

                        break;

                    case 2:

                        plusWhereS += string.Format(" \r\n" +
                            "                     AND (\r\n" +
                            "                        not exists(select TOP 1 1 \r\n" +
                            "                        from SzeUgyfelHHH Z \r\n" +
                            "                        where Z.UgyfelID = U.UgyfelID \r\n" +
                            "                        and isnull(Z.ErvenyessegVege, '9900.01.01') \r\n" +
                            "                            >= isnull('{0}', '1900.01.01')\r\n" +
                            "                        and isnull(Z.ErvenyessegKezdete, '1900.01.01') \r\n" +
                            "                            <= isnull('{0}', '9900.01.01')\r\n" +
                            "                    ))", datum);
                        break;

                }
            }
            
            return plusWhereS;
        }

        /// <summary>
        /// Szöveges érték SQL string literálba illesztéséhez (aposztrófok duplázása)
        /// </summary>
        private static string sqlSzoveg(string ertek)
        {
            // Doubles each apostrophe so the value stays inside a single-quoted SQL literal, e.g.
            // x'y becomes x''y; null becomes an empty string.
            return (ertek ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Adds the plus where to the Master control
        /// </summary>
        private void addPlusWhere()
        {
            // Counts the matching rows with the same joins and base conditions as the UPDATE in
            // ButtonIndit_Click. In mode 0 the shown number is therefore the number of rows a
            // termination would change at the moment of counting.
            string plusWhereS = plusWhere("");
            if (plusWhereS.Length > 0)
            {
                // In undo mode (index 1) the MegszunesDatuma IS NULL condition is left out, so
                // terminated records with a date are counted. The text ends in AND, which
                // plusWhereS completes.
                string szoveg =
                  " \r\n" +
                "               select count(1) res\r\n" +
                "                 FROM EllFelvetel F\r\n" +
                "                 LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID = J.JogcimID\r\n" +
                "                 LEFT OUTER JOIN EllAddonsView A ON A.FelvetelID = F.FelvetelID AND A.AddTorzsID = -2 AND A.Deleted = 0\r\n" +
                "                 INNER JOIN SzeUgyfel U ON F.UgyfelID = U.UgyfelID\r\n" +
                "                 WHERE F.Rontott = 0 AND F.UgyfelID=U.UgyfelID AND " + (RadioButtonListDBTipus.SelectedIndex == 1 ? "" : "F.MegszunesDatuma IS NULL AND ") + "\r\n" +
                "            ";

                szoveg += plusWhereS;
                try
                {
                    // Reads the count from the res column; any error while running the query shows
                    // 0 instead of failing the page.
                    LBTalalatok.Text = "Találatok száma: " + Fuggvenyek.DBFuncs.getValueFromSql<int>(szoveg, null, "res", false, null, 300000).ToString();
                }
                catch
                {
                    LBTalalatok.Text = "Találatok száma: 0";
                }
                // The master control receives the fragment even when the count failed.
                MyMasterPage.getMasterControl().setWhere_plus(plusWhereS);
            }
        }

        #region csoportos megszüntetés button
        /// <summary>
        /// Terminates every row matching the current filter in a single UPDATE, then reports
        /// completion and rebuilds the grid query from the refreshed filter.
        /// </summary>
        protected void ButtonIndit_Click(object sender, EventArgs e)
        {
            LabelUzenet.Visible = true;
            LabelUzenet.Text = "A Csoportos megszüntetés folyamatban !!!";
            // Kept for the grid refresh below; the UPDATE builds its own fragment from the same
            // control values.
            string plusWhereS = plusWhere("");
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // A kapcsolat megnyitása                
                    con.Open();

                    Szoc_esem.CreateEventTable(con, "");

                    // With a file number entered, MegszUgyiratszam is written too; with an empty
                    // text that column is left as it was.
                    if (InputTextSimpleUgyiratszam.Text != "")
                    {
                        // Megsz_HatKelte and MegszunesDatuma both get the termination date. Rows
                        // are limited by the count's joins, F.MegszunesDatuma IS NULL and the
                        // filter. The date and reason are passed as string parameters, which SQL
                        // Server converts to the column types.
                        Fuggvenyek.DBFuncs.execSqlcon(con,
                            "UPDATE EllFelvetel SET Megszunt = 1, MegszUgyiratszam = @MegszUgyiratszam, Megsz_HatKelte = @MegszDatuma, MegszOkaID = @MegszOkaID, MegszunesDatuma = @MegszDatuma" +
                            " FROM EllFelvetel F LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID = J.JogcimID LEFT OUTER JOIN EllAddonsView A ON A.FelvetelID = F.FelvetelID AND A.AddTorzsID = -2 AND A.Deleted = 0 INNER JOIN SzeUgyfel U ON F.UgyfelID = U.UgyfelID" +
                            " WHERE F.Rontott = 0 AND F.UgyfelID = U.UgyfelID  AND F.MegszunesDatuma IS NULL AND " + plusWhere(""),
                            new SqlParameter[] {
                                new SqlParameter("@MegszUgyiratszam", InputTextSimpleUgyiratszam.Text),
                                new SqlParameter("@MegszDatuma", InputDateMegszDatuma.Text),
                                new SqlParameter("@MegszOkaID", DropDownListMegszOkaID.SelectedValue)
                            });
                    }
                    else
                    {
                        Fuggvenyek.DBFuncs.execSqlcon(con,
                            "UPDATE EllFelvetel SET Megszunt = 1, Megsz_HatKelte = @MegszDatuma, MegszOkaID = @MegszOkaID, MegszunesDatuma = @MegszDatuma" +
                            " FROM EllFelvetel F LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID = J.JogcimID LEFT OUTER JOIN EllAddonsView A ON A.FelvetelID = F.FelvetelID AND A.AddTorzsID = -2 AND A.Deleted = 0 INNER JOIN SzeUgyfel U ON F.UgyfelID = U.UgyfelID" +
                            " WHERE F.Rontott = 0 AND F.UgyfelID = U.UgyfelID AND F.MegszunesDatuma IS NULL AND " + plusWhere(""),
                            new SqlParameter[] {
                                new SqlParameter("@MegszDatuma", InputDateMegszDatuma.Text),
                                new SqlParameter("@MegszOkaID", DropDownListMegszOkaID.SelectedValue)
                            });
                    }

                    con.Close();
                }
            }
            catch (Exception Err)
            {
                // The error only appears on the master's exception label. The code below still
                // runs, so the message reads finished and the grid is rebuilt either way.
                MyMasterPage.SetExceptionLabel(Err);
            }

            LabelUzenet.Text = "A művelet befejeződött. ";
            ButtonIndit.Enabled = true;

            // A panel frissítése
            if (plusWhereS.Length > 0)
                MyMasterPage.getMasterControl().setWhere_plus(plusWhereS);

            // Rebuilds the grid query so the list shows the state after the update.
            SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true);
        }
        #endregion csoportos megszüntetés button 

        // Visszavonás gomb
        protected void ButtonMegszuntet_Click(object sender, EventArgs e)
        {
            // Reverts a group termination through the EllCsopMegszuntetUndo procedure for the
            // selected form and title, starting from the first day of the chosen month, then
            // returns the page to termination mode. There is no catch here, so a failure ends the
            // request before the reset below.
            LabelUzenet.Visible = true;
            LabelUzenet.Text = "A Csoportos megszüntetés visszavonása folyamatban !!!";
            string ev = DateYearAndMonthControlUndo.Year.ToString();
            // Months below 10 get a leading zero, e.g. year 2023 and month 3 give mettol
            // 2023.03.01.
            string honap = DateYearAndMonthControlUndo.Month < 10 ? "0" + DateYearAndMonthControlUndo.Month.ToString() : DateYearAndMonthControlUndo.Month.ToString();
            string mettol = ev + "." + honap + ".01";
            string esemenyText;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A kapcsolat megnyitása                
                con.Open();

                Szoc_esem.CreateEventTable(con, "");

                // User, module, form and title IDs go in unquoted and mettol quoted; the last
                // argument is 1 when GraphicalCheckBoxMegszuntetUndo is checked, else 0. The same
                // batch then selects the nType=3 row from #EsemenyTmp.
                string szoveg =
                    "DECLARE @RETURN_VALUE int; " +
                    "exec @RETURN_VALUE=EllCsopMegszuntetUndo " + MyMasterPage.getUser() +
                    "," + MyMasterPage.getModulID().ToString() +
                    "," + EllatasJogcim1.getEllFormaID() +
                    "," + EllatasJogcim1.getJogcimID() +
                    ",'" + mettol + "'" +
                    "," + (GraphicalCheckBoxMegszuntetUndo.Checked ? ("1") : ("0")) +
                    "; SELECT Esemeny FROM #EsemenyTmp WHERE nType=3;";

                // #EsemenyTmp is a session temporary table, so it is read on this same connection,
                // between CreateEventTable and DropEventTable.
                esemenyText = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con,
                    szoveg,
                    null,
                    "Esemeny",
                    false);

                // Shows the event text returned by the batch in the message control.
                MessageControlMegszDatuma.myInitPage(false,
                    esemenyText,
                    "640");


                // Az ideiglenes tábla törlése
                Szoc_esem.DropEventTable(con);

                con.Close();
            }
            // Returning to index 0 also makes the filter built below list active records again,
            // with Megszunt=0.
            RadioButtonListDBTipus.SelectedIndex = 0;
            this.PanelUjAdatok.Visible = true;
            this.PanelVisszavonas.Visible = this.PanelUjAdatok.Visible != true;
            LabelUzenet.Text = "A művelet befejeződött.";
            ButtonIndit.Enabled = true;

            // A panel frissítése
            string plusWhereS = plusWhere("");
            if (plusWhereS.Length > 0)
                MyMasterPage.getMasterControl().setWhere_plus(plusWhereS);

            // Rebuilds the grid query with the mode 0 fragment set just above.
            SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true);
        }

        private void GraphicalCheckBoxEredetiugyiratszam_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box disables the file number field. ButtonIndit_Click still decides by
            // the field's text, not by this box, whether MegszUgyiratszam is written.
            InputTextSimpleUgyiratszam.Enabled = !GraphicalCheckBoxEredetiugyiratszam.Checked;
        }

        /// <summary>
        /// Loads the termination reasons for all forms (EllFormaID NULL) and for the selected form,
        /// sorted by text, into DropDownListMegszOkaID. If the query fails, fillControl is skipped
        /// and the error is swallowed.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {
            try
            {
                #region Megszüntetés oka forrásadatok
                // The reason text is converted to varchar(100), so longer texts are cut at 100
                // characters.
                DataTable MegszuntetesOka = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con,
                    "SELECT convert(varchar(100),MegszuntetesOka) MegszuntetesOka,MegszOkaID FROM" +
                    " EllMegszuntetesOka WHERE EllFormaID IS NULL OR EllFormaID = " + EllatasJogcim1.getEllFormaID().ToString() + " " +
                    " ORDER BY MegszuntetesOka");
                Fuggvenyek.Control_Functions.fillControl(
                    new ListControl[]
                    {
                        DropDownListMegszOkaID
                    },
                    MegszuntetesOka,
                    null,
                    false);
                #endregion
            }
            catch { }        
        }
    }
}
