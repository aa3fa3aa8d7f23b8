/*
 * Runs a household consumption-unit calculation for the client whose parameters sit in the session
 * Hashtable "SzamolLFT", then divides the household's total income by the result. On a qualifying
 * load the page fills the client, request and admission fields, builds the household member grid,
 * and shares it through the session key "TempControlHaztartasLFT". It then either reloads a saved
 * row from EllLftParameter or takes the income and adult and child counts fresh from the database.
 * calculateControls turns the counts into consumption units using weights from EllFogyArany, and
 * grid edits re-run the counts. The OK button saves the parameters, stores the per-unit income in
 * the session and closes the window.
 */
using static kozszolgalati.Fuggvenyek;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FogyEgyseg : System.Web.UI.Page
    {
        #region Properties
        /// <summary>
        /// Null when the session has no "SzamolLFT" entry or it is not a Hashtable;
        /// OnFrissitHaztartas reads ELLATOTT through it.
        /// </summary>
        private Hashtable GetParam
        {
            get => Session["SzamolLFT"] as Hashtable;
        }
        #endregion
        #region Events
        /// <summary>
        /// Fields are filled only when the session parameters exist and the postback control id is
        /// empty or is RadioButtonListSzamolasiMod. Otherwise param stays an empty Hashtable, the
        /// form keeps its posted values, and the data source parameters below become "".
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                labelVisible();
            }

            object szamolas = Session["SzamolLFT"];
            string postbackControl = Control_Functions.GetPostBackControlId(this);
            Hashtable param = new Hashtable();
            bool feltoltheto = false;
            if (szamolas != null && (postbackControl.Length == 0 || postbackControl.Equals("RadioButtonListSzamolasiMod")))
            {
                param = (Hashtable)szamolas;
                ImageButtonFuttat.ImageUrl = kozszolgalati.pages.Szoc.WinIKSZ.Img_Save;
                // Clearing the date here lets a saved row or BEADASDATUM supply it later in this
                // method; the disability and single-parent counts restart at "0".
                resetControls();
                // ELLATOTT and ELLATOTT_NAME must be present in the Hashtable, because calling
                // ToString on a missing entry throws.
                TextBoxDBUgyfel.Text = param["ELLATOTT"].ToString();
                TextBoxDBUgyfelNev.Text = param["ELLATOTT_NAME"].ToString();
                TextBoxDBKerelem.Text = (param["KERELEMID"] ?? "").ToString();
                // When the parameters carry no request id, a non-empty session "KerelemID" fills
                // the request box instead.
                if (param["KERELEMID"] == null)
                {
                    if (Session["KerelemID"] != null && Session["KerelemID"].ToString() != string.Empty)
                    {
                        TextBoxDBKerelem.Text = Session["KerelemID"].ToString();
                    }
                }

                TextBoxDBFelvetel.Text = (param["FELVETELID"] ?? "").ToString();
                // This runs after the request and admission boxes are set, because haztartasTagok
                // queries saved member rows by those ids. It also rebuilds the grid and the
                // session table on every qualifying load, postbacks included.
                haztartasTagok(param["ELLATOTT"].ToString());
                string kerelembol = null;
                if (param["KERELEMBOL"] != null)
                {
                    kerelembol = param["KERELEMBOL"].ToString();
                }

                // feltoltheto true means values are derived fresh; false means a saved
                // EllLftParameter row was loaded. Example: first load with KERELEMID 123 and a
                // saved row gives selectParTable true, so feltoltheto is false and the stored
                // counts and units stay. A postback always derives fresh values.
                if (!IsPostBack)
                {
                    if (TextBoxDBKerelem.Text.Length > 0 || TextBoxDBFelvetel.Text.Length > 0)
                    {
                        feltoltheto = !selectParTable();
                    }
                    else if (kerelembol != null)
                    {
                        feltoltheto = !selectParTable(TextBoxDBUgyfel.Text);
                    }
                    else
                    {
                        feltoltheto = true;
                    }
                }
                else
                {
                    feltoltheto = true;
                }
                


                ImageButtonBrowse.Visible = true;
                TabPanel2.Visible = true;
                LabelCalculate.Visible = true;

                // The date is empty here unless selectParTable set it, so BEADASDATUM is used only
                // when no saved row exists. haztartasData later reads the first 10 characters of
                // this text.
                if (TextBoxDBDatum.Text.Length == 0)
                {
                    TextBoxDBDatum.Text = param["BEADASDATUM"].ToString();
                }
                if (feltoltheto)
                {
                    if (!IsPostBack)
                    {
                        // Total family income is recomputed only on the first load and only when
                        // no saved row was found.
                        TextBoxDBCsalOsszJov.Text = SzamolFHT.osszJov(TextBoxDBDatum.Text, param["ELLATOTT"].ToString());
                    }
                }
                if (!IsPostBack && feltoltheto)
                {
                    // Adult and child counts come from the household record only under the same
                    // first-load, no-saved-row condition.
                    haztartasData(TextBoxDBDatum.Text, param["ELLATOTT"].ToString());
                }


                // With false, the loaded consumption unit and cohabitant count stay as they are
                // and only the income per unit is recomputed.
                calculateControls(feltoltheto);
                setWichSource();
            }

            // This runs on every load. When the fill condition above failed, param is the empty
            // Hashtable, so both default values become "".
            dsLFTEltarol.SelectParameters["KerelemID"].DefaultValue = (param["KERELEMID"] ?? "").ToString();
            dsLFTEltarol.SelectParameters["FelvetelID"].DefaultValue = (param["FELVETELID"] ?? "").ToString();
            // tempOkes stores the same data source object in the session again after saving.
            Session["TempControlHaztartasLFTDataSource"] = dsLFTEltarol;
            // Handlers attached in code must be attached again on each request so that the
            // postback click reaches OnFrissitHaztartas.
            IMGHaztartFrissit.Click += OnFrissitHaztartas;



            if (!IsPostBack)
            {
                try
                {
                    SqlConnection myConnect = new SqlConnection(Fuggvenyek.ConnS_Func_Ret());
                    myConnect.Open();
                    myConnect.Close();
                    myConnect = null;
                }
                catch (Exception)
                {

                }

                // Both view-state keys start empty on the first load.
                ViewState["LFT_EK"] = string.Empty;
                ViewState["LFT_SZORZO"] = string.Empty;
            }
        }

        /// <summary>
        /// Re-reads the members of every household that contains the admission's client, the
        /// request's client or ELLATOTT. Each member's edited flags and income are carried over
        /// from the session table by TagID, and the merged table is rebound to the grid. The
        /// session table must already exist, because Clone is called on it.
        /// </summary>
        private void OnFrissitHaztartas(object sender, ImageClickEventArgs e)
        {
            DataTable updatedTagok = (DataTable)Session["TempControlHaztartasLFT"];

            // Kiskoru is 1 when the relationship name contains "gyermek" or "gyerek". Income is
            // the newest SzeUgyfelJovedelem amount rounded to whole units. kell, Fogyatek and
            // EgyedulNevel start at 0.
            string selectSql = @"
                select 
                  null ID
                  ,U.UgyfelNev
                  ,U.AnyjaNeve
                  ,T.TagID
                  ,0 FelvetelID
                  ,0 KerelemID
                  ,(select top 1 convert(money, round(J.Jovedelem,0)) from SzeUgyfelJovedelem J where J.UgyfelID = T.TagID 
                    order by J.ErvenyessegKezdete desc) Jovedelem
                  ,null EloirasDatum 
                  ,0 kell
                  ,(case when 
                     R.MEGNEVEZES like '%gyermek%' or R.MEGNEVEZES like '%gyerek%' 
                     then 1
                     else 0
                  end) Kiskoru
                  ,U.SzulIdo
                  ,0 Fogyatek
                  ,0 EgyedulNevel
                  from SzeTag T
                  inner join SzeUgyfel U on (U.UgyfelID = T.TagID)
                  left outer join SzeRokoniAg R on (R.ID = T.RokoniAgID)
                where 
                  T.HaztartasID in (select Z.HaztartasID from SzeTag Z where    
                    (  
                      Z.TagID in
                      (select top 1 Y.UgyfelID from EllFelvetel Y where Y.FelvetelID = @FelvetelID) 
                    )
                    or 
                    (  
                      Z.TagID in
                      (select top 1 X.UgyfelID from EllKerelem X where X.KerelemID = @KerelemID) 
                    )    
                    or
                    (Z.TagID = @TagID)

                  )
                order by U.UgyfelNev, U.SzulIdo
                ";
            // An empty box becomes "0", an id that matches no EllFelvetel or EllKerelem row, so
            // only the criteria that are actually set select households.
            string felveteID = !string.IsNullOrEmpty(TextBoxDBFelvetel.Text) ? TextBoxDBFelvetel.Text : 0.ToString();
            string kerelemID = !string.IsNullOrEmpty(TextBoxDBKerelem.Text) ? TextBoxDBKerelem.Text : 0.ToString();
            string tag = GetParam["ELLATOTT"] != null && !string.IsNullOrEmpty(GetParam["ELLATOTT"].ToString()) ? GetParam["ELLATOTT"].ToString() : 0.ToString();
            SqlParameter[] sqlparam = new SqlParameter[] { new SqlParameter("@FelvetelID", felveteID),
                                                           new SqlParameter("@KerelemID", kerelemID),
                                                           new SqlParameter("@TagID", tag) };
            DataRowCollection res = DBFuncs.getValueFromSql<DataRowCollection>(selectSql, sqlparam, null, true, null, 300000);
            // Clone copies only the schema and column types of the session table, with no rows.
            DataTable newGrid = updatedTagok.Clone(); newGrid.Clear();
            if (res != null && res.Count > 0)
            {
                foreach (DataRow row in res)
                {
                    // Values are copied by column position, not by name, so this query's column
                    // count and order must follow the columns built in haztartasTagok. Example:
                    // position 3 is TagID in both.
                    object[] tagRowValues = new object[updatedTagok.Columns.Count];
                    for (int i = 0; i < updatedTagok.Columns.Count; i++)
                    {
                        tagRowValues[i] = row[i];
                    }
                    newGrid.Rows.Add(tagRowValues);
                }
            }

            // Only members present in both tables get the user's kell, Kiskoru, Fogyatek,
            // EgyedulNevel and income. New members keep the query defaults, and members no longer
            // in the household drop out. If an assignment throws, that row's remaining columns
            // keep their query values.
            if (updatedTagok.Rows != null && updatedTagok.Rows.Count > 0)
            {
                foreach (DataRow row in updatedTagok.Rows)
                {
                    if (newGrid.Rows != null && newGrid.Rows.Count > 0)
                    {
                        foreach (DataRow newRow in newGrid.Rows)
                        {
                            if (newRow["TagID"].ToString().Equals(row["TagID"].ToString()))
                            {
                                try
                                {
                                    newRow["kell"] = row["kell"];
                                    newRow["Kiskoru"] = row["Kiskoru"];
                                    newRow["Fogyatek"] = row["Fogyatek"];
                                    newRow["EgyedulNevel"] = row["EgyedulNevel"];
                                    newRow["Jovedelem"] = row["Jovedelem"];
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }
                    }
                }
            }

            // The new table replaces the session copy, so tagAdatokFrissit indexes rows in this
            // new order.
            Session["TempControlHaztartasLFT"] = newGrid;
            GridViewTagok.DataSource = newGrid;
            GridViewTagok.DataBind();

        }

        /// <summary>
        /// Reads the household record of the client and writes its Egyuttlakok and GyermekekSzama
        /// into the adult and child count boxes. beadas_datuma must be at least 10 characters long
        /// or Substring throws.
        /// </summary>
        public void haztartasData(string beadas_datuma, string tag)
        {
            SqlParameter[] sqlP = new SqlParameter[]{ new SqlParameter("@Kezdete", SqlDbType.DateTime,-1),
                                                      new SqlParameter("@Ugyfel",SqlDbType.Int,-1)
                                                    };
            sqlP[0].Value = beadas_datuma.Substring(0, 10);
            sqlP[1].Value = tag;

            string select_haztartas = " SELECT SzeHaztartas.* FROM (SELECT HaztartasID FROM SzeTag WHERE TagID = @Ugyfel)  tag"
                                    + " LEFT OUTER JOIN SzeHaztartas ON tag.HaztartasID=SzeHaztartas.HaztartasID";

            // When no household row is found, or a column holds DBNull, the matching count box is
            // set to "0".
            DataRow haztartasRes = DBFuncs.getValueFromSql<DataRow>(select_haztartas, sqlP, null, false, null, 300000);

            object egyuttlakok = haztartasRes == null ? null : haztartasRes["Egyuttlakok"];
            object gyermekek = haztartasRes == null ? null : haztartasRes["GyermekekSzama"];


            TextBoxDBNagykoruakSzama.Text = !(egyuttlakok != null && egyuttlakok != DBNull.Value) ? "0" : egyuttlakok.ToString();
            TextBoxDBKiskoruakSzama.Text = !(gyermekek != null && gyermekek != DBNull.Value) ? "0" : gyermekek.ToString();
        }
        #endregion


        #region Methods

        #region FogyEgysCalc

        /// <summary>
        /// Sums weighted adults, children, disabled members and single parents into a consumption
        /// unit. The defaults hold only when EllFogyArany has no row valid at the form date. A
        /// found row replaces all eight weights, with null columns becoming 0. Example with
        /// defaults: 2 adults, 1 child and 1 disabled child give 1 + 0.9 + 0.8 + 0.2 = 2.9.
        /// </summary>
        public string fogyEgysCalc()
        {
            // An empty box counts as 0; text that is not an integer makes int.Parse throw a
            // FormatException.
            int szunAk = int.Parse(string.IsNullOrEmpty(TextBoxDBNagykoruakSzama.Text) ? "0" : TextBoxDBNagykoruakSzama.Text);
            int szksZakSzama = int.Parse(string.IsNullOrEmpty(TextBoxDBKiskoruakSzama.Text) ? "0" : TextBoxDBKiskoruakSzama.Text);
            int fogyUNasr = int.Parse(string.IsNullOrEmpty(TextBoxDBNagykorFogy.Text) ? "0" : TextBoxDBNagykorFogy.Text);
            int fogyZaksr = int.Parse(string.IsNullOrEmpty(TextBoxDBKiskorFogy.Text) ? "0" : TextBoxDBKiskorFogy.Text);
            int gySzsz = int.Parse(string.IsNullOrEmpty(TextBoxDBGyermeketEgyed.Text) ? "0" : TextBoxDBGyermeketEgyed.Text);

            double fogysegEgysz = 0;
            double szunak1stKtg = 1;
            double szunak2ndKtg = 0.9, szunakKtg = 0.8, szunak3Ktg = 0.2, szunkPotlKKtg = 0.8;
            double szaksz2ndKtg = 0.8, szakszKtg = 0.7, szak3Ktg = 0.2;

            // Picks the latest weight set whose Ervenyes date is not after the form date.
            string select = "SELECT TOP 1 * FROM EllFogyArany WHERE Ervenyes <= @Datum ORDER BY Ervenyes DESC";
            SqlParameter[] sqlparam = new SqlParameter[] { new SqlParameter("@Datum", TextBoxDBDatum.Text) };
            DataRow res = DBFuncs.getValueFromSql<DataRow>(select, sqlparam, null, false, null, 300000);
            if (res != null)
            {
                szunak1stKtg = res["Nagyk1st"] != DBNull.Value ? Convert.ToDouble(res["Nagyk1st"]) : 0;
                szunak2ndKtg = res["Nagyk2nd"] != DBNull.Value ? Convert.ToDouble(res["Nagyk2nd"]) : 0;
                szunakKtg = res["NagykMore"] != DBNull.Value ? Convert.ToDouble(res["NagykMore"]) : 0;
                szunkPotlKKtg = res["Kisk1st"] != DBNull.Value ? Convert.ToDouble(res["Kisk1st"]) : 0;
                szaksz2ndKtg = res["Kisk2nd"] != DBNull.Value ? Convert.ToDouble(res["Kisk2nd"]) : 0;
                szakszKtg = res["KiskMore"] != DBNull.Value ? Convert.ToDouble(res["KiskMore"]) : 0;
                szunak3Ktg = res["NagykEmelt"] != DBNull.Value ? Convert.ToDouble(res["NagykEmelt"]) : 0;
                szak3Ktg = res["KiskEmelt"] != DBNull.Value ? Convert.ToDouble(res["KiskEmelt"]) : 0;
            }

            // Adults: 0 gives 0, 1 gives the first-adult weight, 2 adds the second-adult weight,
            // and each further adult adds NagykMore. Example with defaults: 4 adults give 1 + 0.9
            // + 2 × 0.8 = 3.5.
            switch (szunAk)
            {
                case 0:
                    fogysegEgysz = 0;
                    break;
                case 1:
                    fogysegEgysz = szunak1stKtg;
                    break;
                case 2:
                    fogysegEgysz = szunak1stKtg + szunak2ndKtg;
                    break;
                default:
                    fogysegEgysz = szunak1stKtg + szunak2ndKtg + (szunAk - 2) * szunakKtg;
                    break;
            }

            // Children are added on top, using Kisk1st for the first, Kisk2nd for the second and
            // KiskMore for each further child. Example with defaults: 3 children add 0.8 + 0.8 +
            // 0.7 = 2.3.
            switch (szksZakSzama)
            {
                case 0:
                    break;
                case 1:
                    fogysegEgysz += szunkPotlKKtg;
                    break;
                case 2:
                    fogysegEgysz = fogysegEgysz + szunkPotlKKtg + szaksz2ndKtg;
                    break;
                default:
                    fogysegEgysz = fogysegEgysz + szunkPotlKKtg + szaksz2ndKtg + (szksZakSzama - 2) * szakszKtg;
                    break;
            }
            // Disabled adults and single parents each add the NagykEmelt weight; disabled children
            // add KiskEmelt. Example: 1 disabled adult and 1 single parent add 2 × 0.2 = 0.4.
            fogysegEgysz += (fogyUNasr + gySzsz) * szunak3Ktg;
            fogysegEgysz += fogyZaksr * szak3Ktg;
            // A zero total, from an empty household or all-zero weights, becomes 1, so the
            // income-per-unit division in calculateControls always has a nonzero unit from this
            // method.
            if (fogysegEgysz == 0)
                fogysegEgysz = 1;
            return StringFunctions.NumberFunctions.convertNumber(fogysegEgysz).ToString();

        }
        #endregion FogyEgysCalc

        #region LakasMeretCalc
        /// <summary>
        /// Maps the cohabitant count to a flat size: 1→35, 2→45, 3→55, 4→65, then 5 more for each
        /// further person. Example: 6 gives 65 + 2 × 5 = 75. Zero or a negative count gives 0.
        /// </summary>
        public string lakasMeretCalc()
        {
            int lakasNagysag = 0;
            int egyuttLakok = int.Parse(string.IsNullOrEmpty(TextBoxDEgyuttlakok.Text) ? "0" : TextBoxDEgyuttlakok.Text);
            if (egyuttLakok == 1) { lakasNagysag = 35; }
            if (egyuttLakok == 2) { lakasNagysag = 45; }
            if (egyuttLakok == 3) { lakasNagysag = 55; }
            if (egyuttLakok == 4) { lakasNagysag = 65; }
            if (egyuttLakok > 4) { lakasNagysag = 65 + (egyuttLakok - 4) * 5; }

            return lakasNagysag.ToString();
        }

        #endregion LakasMeretCalc

        #region TortAllit
        public void tortAllit()
        {
        }

        #endregion TortAllit

        #region BTNCalc_Click
        /// <summary>
        /// Recalculates from the values currently in the boxes, always re-deriving the cohabitant
        /// count and the consumption unit.
        /// </summary>
        protected void BTNCalc_Click(object sender, ImageClickEventArgs e)
        {
            calculateControls(true);
            setWichSource();
        }
        #endregion BTNCalc_Click

        #region SetWichSource
        public void setWichSource()
        {
        }

        #endregion SetWichSource

        #region CalculateControls
        /// <summary>
        /// With feltoltheto true, the cohabitant count becomes adults plus children and the
        /// consumption unit is recomputed. The income per unit is always recomputed from the boxes
        /// as total income ÷ unit, rounded to two decimals. Example: 290000 ÷ 2.9 = 100000.
        /// </summary>
        public void calculateControls(bool feltoltheto)
        {
            if (feltoltheto)
            {
                #region EgyuttlakokSzam

                // The two counts are parsed as doubles and added before formatting. Example: "2"
                // and "1" give 3.
                TextBoxDEgyuttlakok.Text = StringFunctions.NumberFunctions.convertNumber(double.Parse(string.IsNullOrEmpty(TextBoxDBNagykoruakSzama.Text) ? "0" : TextBoxDBNagykoruakSzama.Text) +
                                           double.Parse(string.IsNullOrEmpty(TextBoxDBKiskoruakSzama.Text) ? "0" : TextBoxDBKiskoruakSzama.Text));

                #endregion

                #region FogyEgys
                TextBoxDBFogyEgys.Text = fogyEgysCalc();

                #endregion
            }

            #region FogyEgysJov

            TextBoxDBFogyEgysJov.Text = StringFunctions.NumberFunctions.convertNumber(Math.Round(double.Parse(string.IsNullOrEmpty(TextBoxDBCsalOsszJov.Text) ? "0" : TextBoxDBCsalOsszJov.Text) /
                double.Parse(string.IsNullOrEmpty(TextBoxDBFogyEgys.Text) ? "0" : TextBoxDBFogyEgys.Text), 2));
            #endregion

            tortAllit();

            // These three steps run after the income per unit is set and in this order.
            calculateTamogatasPer(feltoltheto);
            calculateSzamoltOsszeg();
            calculateTamOsszeg();
        }

        public void calculateTamogatasPer(bool feltoltheto)
        {            
        }

        public void calculateSzamoltOsszeg()
        {
        }

        public void calculateTamOsszeg()
        {

        }

        #endregion CalculateControls

        #region LabelVisible
        /// <summary>
        /// Runs on the first load only and leaves five labels at half opacity; the earlier opacity
        /// entry is removed before the new one is added.
        /// </summary>
        private void labelVisible()
        {
            LabelFogyEgysJov.Style.Remove("opacity");
            LabelFogyEgysJov.Style.Add("opacity", "0.5");
            LabelFogyEgys.Style.Remove("opacity");
            LabelFogyEgys.Style.Add("opacity", "0.5");
            LabelEgyuttlakok.Style.Remove("opacity");
            LabelEgyuttlakok.Style.Add("opacity", "0.5");
            LabelDatum.Style.Remove("opacity");
            LabelDatum.Style.Add("opacity", "0.5");
            LabelUgyfelNev.Style.Remove("opacity");
            LabelUgyfelNev.Style.Add("opacity", "0.5");
        }
        #endregion LabelVisible

        #region ResetControls
        /// <summary>
        /// The date is cleared so that it is always refilled, either from a saved row or from
        /// BEADASDATUM.
        /// </summary>
        private void resetControls()
        {
            TextBoxDBNagykorFogy.Text = "0";
            TextBoxDBKiskorFogy.Text = "0";
            TextBoxDBGyermeketEgyed.Text = "0";
            LiteralMegjegyzes.Text = "";
            TextBoxDBDatum.Text = "";
        }
        #endregion ResetControls

        #region TagAdatokFrissit
        /// <summary>
        /// Recounts the household from the grid. Only rows with chkKell checked are counted and
        /// written back to the session table; unchecked rows keep their stored values. Example:
        /// three checked rows with incomes 100000, 50000 and empty, one of them a disabled minor,
        /// give income 150000, 1 child, 1 disabled child and 2 adults. The results then feed
        /// calculateControls(true).
        /// </summary>
        protected void tagAdatokFrissit(object sender, EventArgs e)
        {
            // Switches the tab container back to its first tab.
            TabContainerLftTamogatasok.ActiveTabIndex = 0;
            int nagyK = 0;
            int nagyKFogy = 0;
            int kisK = 0;
            int kisKFogy = 0;
            int egyedNev = 0;
            double jovedelem = 0;
            double jovedelemTemp = 0;
            DataTable updatedTagok = (DataTable)Session["TempControlHaztartasLFT"];
            int temp = 0;
            // temp counts every grid row. It indexes the session table, so grid rows line
            // up with table rows only while the grid and the table keep the same order.
            foreach (GridViewRow gv in GridViewTagok.Rows)
            {
                CheckBox ck = (CheckBox)gv.FindControl("chkKell");
                if (ck.Checked)
                {
                    TextBox tb = (TextBox)gv.FindControl("TextBoxTagJov");
                    // An empty income box counts as 0; text that is not a number makes
                    // double.Parse throw.
                    jovedelemTemp = tb.Text.Length > 0 ? double.Parse(tb.Text) : 0;
                    jovedelem += jovedelemTemp;
                    updatedTagok.Rows[temp]["Jovedelem"] = jovedelemTemp;

                    CheckBox fogyatek = (CheckBox)gv.FindControl("chkFogyatek");
                    updatedTagok.Rows[temp]["Fogyatek"] = fogyatek.Checked;

                    CheckBox kiskoruc = (CheckBox)gv.FindControl("chkKiskoru");
                    if (ck.Checked && kiskoruc.Checked)
                    {
                        kisK++;
                        if (fogyatek.Checked) { kisKFogy++; }
                        updatedTagok.Rows[temp]["Kiskoru"] = true;
                    }
                    else if (ck.Checked && !kiskoruc.Checked)
                    {
                        // Any checked member not marked as a minor counts as an adult, and only
                        // adults can add to the single-parent count.
                        nagyK++;
                        if (fogyatek.Checked) { nagyKFogy++; }
                        CheckBox egk = (CheckBox)gv.FindControl("chkEgyedulNevel");
                        if (egk.Checked)
                        {
                            egyedNev++;
                            updatedTagok.Rows[temp]["EgyedulNevel"] = true;
                        }
                        else
                        {
                            updatedTagok.Rows[temp]["EgyedulNevel"] = false;
                        }
                        updatedTagok.Rows[temp]["Kiskoru"] = false;
                    }
                    updatedTagok.Rows[temp]["Kell"] = ck.Checked;

                }
                temp++;
            }
            // The sums replace the box values so that calculateControls reads them.
            TextBoxDBCsalOsszJov.Text = jovedelem.ToString();
            TextBoxDBGyermeketEgyed.Text = egyedNev.ToString();
            TextBoxDBKiskoruakSzama.Text = kisK.ToString();
            TextBoxDBKiskorFogy.Text = kisKFogy.ToString();
            TextBoxDBNagykoruakSzama.Text = nagyK.ToString();
            TextBoxDBNagykorFogy.Text = nagyKFogy.ToString();
            calculateControls(true);
            // The updated flags are saved so that OnFrissitHaztartas can carry them over to a
            // reloaded member list.
            Session["TempControlHaztartasLFT"] = updatedTagok;

        }
        #endregion TagAdatokFrissit

        #region HaztartasTagok
        /// <summary>
        /// First looks for per-member rows saved in EllLftUgyfelParam under the request or
        /// admission id. When none exist, it falls back to every member of the client's household,
        /// with their newest income, Kell 1 and Fogyatek 0. The rows fill a fixed-schema DataTable
        /// for the grid and the session, and an HTML list of the other members.
        /// </summary>
        public void haztartasTagok(string tag)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("ID", typeof(int)));
            dt.Columns.Add(new DataColumn("UgyfelNev", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("AnyjaNeve", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("TagID", typeof(int)));
            dt.Columns.Add(new DataColumn("KerelemID", typeof(int)));
            dt.Columns.Add(new DataColumn("FelvetelID", typeof(int)));
            dt.Columns.Add(new DataColumn("Jovedelem", System.Type.GetType("System.String")));
            dt.Columns.Add(new DataColumn("EloirasDatum", typeof(int)));
            dt.Columns.Add(new DataColumn("kell", typeof(bool)));
            dt.Columns.Add(new DataColumn("Kiskoru", typeof(bool)));
            dt.Columns.Add(new DataColumn("SzulIdo", typeof(DateTime)));
            dt.Columns.Add(new DataColumn("Fogyatek", typeof(bool)));
            dt.Columns.Add(new DataColumn("EgyedulNevel", typeof(bool)));
            SqlParameter[] sqlparam = null;
            DataRowCollection res = null;

            string sqlselect = @"SELEct 
	                    eup.ID
                        ,eup.TagID
                        ,eup.FelvetelID
                        ,eup.KerelemID
                        ,eup.Jovedelem
                        ,eup.EloirasDatum
                        ,eup.kell
                        ,eup.Kiskoru
                        ,eup.Fogyatek
                        ,eup.EgyedulNevel
                        ,U.UgyfelNev
                        ,U.AnyjaNeve
                        ,CONVERT(VARCHAR(11), U.SzulIdo, 102) AS SzulIdo
                    FROM EllLftUgyfelParam as eup
                        LEFT OUTER JOIN SzeUgyfel AS U ON EUP.TagID = U.UgyfelID
                    WHERE
	                    eup.KerelemID = @KerelemID
                        OR eup.FelvetelID = @FelvetelID
                    ORDER BY U.UgyfelNev";
            sqlparam = new SqlParameter[] { new SqlParameter("@KerelemID", SqlDbType.Int, -1),
                                                new SqlParameter("@FelvetelID", SqlDbType.Int,-1)};
            // An empty box becomes -1, so that condition matches no saved row.
            sqlparam[0].Value = TextBoxDBKerelem.Text == "" ? "-1" : TextBoxDBKerelem.Text;
            sqlparam[1].Value = TextBoxDBFelvetel.Text == "" ? "-1" : TextBoxDBFelvetel.Text;

            res = DBFuncs.getValueFromSql<DataRowCollection>(sqlselect, sqlparam, null, true, null, 300000);

            if (res == null || res.Count == 0)
            {
                sqlparam = new SqlParameter[] { new SqlParameter("@ELLATOTT", SqlDbType.Int, -1) };
                sqlparam[0].Value = tag;

                string
                sqlselect2 = @" SELECT TagID,UgyfelNev,MEGNEVEZES AS RokoniAg,0.0 AS FogyEgys, 0 AS Fogyatek, RokoniAgID AS RokoniAg_ID
                    ,CONVERT(VARCHAR(11), SzulIdo, 102) AS SzulIdo, AnyjaNeve
                    , CASE WHEN Jovedelem IS NULL THEN 0 ELSE Jovedelem END AS Jovedelem, 0 AS EgyedulNevel, 1 AS Kell 
                     FROM (SELECT TagID,RokoniAgID FROM SzeTag WHERE HaztartasID IN (SELECT HaztartasID FROM SzeTag WHERE TagID=@ELLATOTT)) Tag
                     LEFT OUTER JOIN SzeUgyfel ug ON Tag.TagID = ug.UgyfelID
                     LEFT OUTER JOIN SzeRokoniAg ro ON Tag.RokoniAgID = ro.ID
                     OUTER APPLY (SELECT TOP 1 J.Jovedelem FROM SzeUgyfelJovedelem J WHERE J.UgyfelID = ug.UgyfelID ORDER BY J.ErvenyessegKezdete DESC) uj
                     ORDER BY UgyfelNev";
                // This fallback query passes a value from TextAdminStatic where the first query
                // passes null.
                res = DBFuncs.getValueFromSql<DataRowCollection>(sqlselect2, sqlparam, null, true, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(this.Page), 300000);
            }

            StringBuilder sb = new StringBuilder("");
            sb.Append("<table>");
            sb.Append("<tr> <td colspan='3'>Az ügyfél háztartásának tagja(i): </td> </tr>");

            if (res != null)
            {
                foreach (DataRow dr in res)
                {
                    DataRow newRow = dt.NewRow();
                    // Kell comes from the saved value, or is always 1 from the fallback query.
                    newRow["Kell"] = dr["Kell"];
                    object tagnev = dr["UgyfelNev"];
                    newRow["UgyfelNev"] = !(tagnev != null && tagnev != DBNull.Value) ? "" : tagnev.ToString();
                    newRow["TagID"] = dr["TagID"];
                    // The row's request and admission ids follow the current boxes, not the stored
                    // row; an empty box gives DBNull, and non-numeric text makes int.Parse throw.
                    if (TextBoxDBKerelem.Text == string.Empty)
                    {
                        newRow["KerelemID"] = DBNull.Value;
                    }
                    else
                    {
                        newRow["KerelemID"] = int.Parse(TextBoxDBKerelem.Text);
                    }
                    if (TextBoxDBFelvetel.Text == string.Empty)
                    {
                        newRow["FelvetelID"] = DBNull.Value;
                    }
                    else
                    {
                        newRow["FelvetelID"] = int.Parse(TextBoxDBFelvetel.Text);
                    }
                    object szDatum = dr["SzulIdo"];
                    // Both queries format the birth date with SQL style 102 (yyyy.mm.dd), so the
                    // first 10 characters hold the whole date, e.g. "2010.05.17". A null date
                    // gives "", which is stored as DBNull.
                    string szuloIdo = !(szDatum != null && szDatum != DBNull.Value) ? "" : szDatum.ToString().Length > 10 ? szDatum.ToString().Substring(0, 10) : szDatum.ToString();
                    newRow["SzulIdo"] = szuloIdo.Length > 0 ? (object)szuloIdo : DBNull.Value;
                    string jov = dr["Jovedelem"].ToString();
                    // Income is normalised through double, and a zero result is shown as an empty
                    // cell. tagAdatokFrissit reads an empty cell as 0.
                    string ujJov = Convert.ToDouble(jov == string.Empty ? "0" : jov).ToString();
                    newRow["Jovedelem"] = ujJov.Equals("0") ? "" : ujJov;
                    newRow["EloirasDatum"] = DBNull.Value;
                    newRow["Fogyatek"] = dr["Fogyatek"];
                    ///Kiskoru(18 évesnél fiatalabb) kella szűzni a dolgot...
                    if (szuloIdo.Length > 0)
                    {
                        // The minor flag is always recomputed from the birth date and ignores any
                        // stored value. An age from 0 to 17 gives true; a negative age (a future
                        // date) gives false.
                        int korosztaly = StringFunctions.DateAndAgeFunctions.eletkor(Convert.ToDateTime(szDatum.ToString()));
                        if (korosztaly < 18 && !(korosztaly < 0))
                        {
                            newRow["Kiskoru"] = true;
                        }
                        else
                        {
                            newRow["Kiskoru"] = false;
                        }
                    }
                    else
                    {
                        newRow["Kiskoru"] = false;
                    }
                    newRow["EgyedulNevel"] = dr["EgyedulNevel"];

                    dt.Rows.Add(newRow);
                    // Each added row is marked unchanged, so the table handed to the grid and the
                    // session has no pending changes.
                    dt.AcceptChanges();

                    // The client's own row stays in the grid but is left out of the HTML list.
                    // TagID must be an int and tag must parse as one, or this step throws.
                    int tagId = (int)dr["TagID"];
                    if (tagId != int.Parse(tag))
                    {
                        sb.Append("<tr> <td>&nbsp&nbsp");
                        // The name, birth date and mother's name are HTML-encoded before they go
                        // into the literal's markup.
                        sb.Append(HttpUtility.HtmlEncode(dr["UgyfelNev"].ToString()));
                        sb.Append(" </td>");
                        sb.Append(" <td>");
                        sb.Append(HttpUtility.HtmlEncode(szuloIdo));
                        sb.Append(" </td>");
                        sb.Append(" <td>");
                        object anyja = dr["AnyjaNeve"];
                        sb.Append(!(anyja != null && anyja != DBNull.Value) ? "" : HttpUtility.HtmlEncode(anyja.ToString()));
                        sb.Append(" </td></tr>");
                    }
                }
            }

            // This table is the one tagAdatokFrissit indexes by grid row and the one
            // OnFrissitHaztartas merges into.
            Session["TempControlHaztartasLFT"] = dt;

            GridViewTagok.DataSource = dt;
            GridViewTagok.DataBind();
            sb.Append("</table>");
            LiteralTagok.Text = sb.ToString();
            LiteralTagok.Visible = true;
            LiteralTagok.DataBind();
        }

        #endregion HaztartasTagok

        #region TempOkes/TempCancel
        /// <summary>
        /// The per-unit income is written to the session key built by MasterControl before saving.
        /// The window closes only when insertParTable succeeds; on failure its error message is
        /// shown and the page stays open.
        /// </summary>
        protected void tempOkes(object sender, ImageClickEventArgs e)
        {
            Session[kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzamolLFT_VALUE", true)] = TextBoxDBFogyEgysJov.Text;
            if (insertParTable())
            {
                PageAndBrowserFunctions.windowClosePage(this.Page);
            }
            Session["TempControlHaztartasLFTDataSource"] = dsLFTEltarol;

        }

        protected void tempCancel(object sender, ImageClickEventArgs e)
        {
            // Clears the same session value so that the caller receives no result, then closes the
            // window.
            Session[kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzamolLFT_VALUE", true)] = null;
            PageAndBrowserFunctions.windowClosePage(this.Page);
        }
        #endregion TempOkes/TempCancel

        #region PrintText
        /// <summary>
        /// Builds print-layout table rows from the current box values. The client name is
        /// HTML-encoded, totals use SeparateNumber with the pattern passed here, and the remark
        /// rows are added only when the remark literal holds text.
        /// </summary>
        public string getPrintText()
        {
            string temp = "<td colspan='3'><table><tr>";
            string temp2 = "</tr></table></td>";
            string sor = "<tr> <td style='width:110mm;height:24px;'>{0}</td> <td align='right' style='width:55mm'>{1}</td><td style='width:15mm' align='left'>{2}</td> </tr> \r\n ";
            StringBuilder sb = new StringBuilder("");
            // The header row nests a three-cell table inside one cell that spans the three columns
            // of the row template in sor.
            sb.Append(string.Format("<tr style='background-color:#D9FFFF'>" + temp + " <td style='width:55mm'>{0}</td> <td align='center' style='width:70mm;font-weight:bold;'>{1}</td><td style='width:55mm'>{2}</td>" + temp2 + " </tr> \r\n ",
                                            "Kérelmező neve:", HttpUtility.HtmlEncode(TextBoxDBUgyfelNev.Text), ""));
            sb.Append(string.Format(sor, "Nagykorúak száma:", TextBoxDBNagykoruakSzama.Text, "&nbspfő"));
            sb.Append(string.Format(sor, "Kiskorúak száma:", TextBoxDBKiskoruakSzama.Text, "&nbspfő"));
            sb.Append(string.Format(sor, "Nagykorú fogyatékos vagy magasabb összegű családi pótlékban részesülők száma:", TextBoxDBNagykorFogy.Text, "&nbspfő"));
            sb.Append(string.Format(sor, "Kiskorú fogyatékos vagy magasabb összegű családi pótlékban részesülők száma:", TextBoxDBKiskorFogy.Text, "&nbspfő"));
            sb.Append(string.Format(sor, "Gyeremeket egyedül nevelők száma:", TextBoxDBGyermeketEgyed.Text, "&nbspfő"));
            sb.Append(string.Format(sor, "Fogyasztási egység:", TextBoxDBFogyEgys.Text, ""));
            sb.Append(string.Format(sor, "Háztartás összjövedelme:", TextBoxDBCsalOsszJov.Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));
            sb.Append(string.Format(sor, "Együttlakók száma:", TextBoxDEgyuttlakok.Text, "&nbspfő"));
            sb.Append(string.Format(sor, "Fogyasztási egységre jutó jövedelem:", TextBoxDBFogyEgysJov.Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));
            sb.Append(string.Format(sor, "", "", ""));

            if (LiteralMegjegyzes.Text.Length > 0)
            {
                sb.Append(string.Format(sor, "<i>Megjegyzés</i>", "", ""));
                sb.Append(string.Format(sor, LiteralMegjegyzes.Text, "", ""));
            }

            return sb.ToString();
        }
        #endregion PrintText

        #region Print
        protected void tempPrint(object sender, ImageClickEventArgs e)
        {
            // Swaps the CSS classes so that the print view shows and the screen view hides;
            // tempPrintCancel restores the original classes.
            screen_text.Attributes["class"] = "screentextView";
            print_text.Attributes["class"] = "printtextView";
        }
        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            // Emits a client-side window.print() call for the page.
            PageAndBrowserFunctions.startJavaScriptStat(this, "window.print();");
        }
        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentext";
            print_text.Attributes["class"] = "printtext";
        }
        #endregion Print
        #region InsertParTable
        /// <summary>
        /// An empty string becomes DBNull, and any other value goes to SQL Server as text for
        /// conversion.
        /// </summary>
        private static object dbValue(string value)
        {
            return value.Length > 0 ? (object)value : DBNull.Value;
        }

        /// <summary>
        /// Saves the current values as one EllLftParameter row. An admission id overrides a request
        /// id when both are set. With a key, the earlier row for that key and client is deleted in
        /// the same batch; without one, rows for the client pile up and selectParTable picks the
        /// newest. Returns false and shows a message on any database error.
        /// </summary>
        private bool insertParTable()
        {
            string k = "";
            string khandle = "";
            if (TextBoxDBKerelem.Text.Length > 0)
            {
                k = ",KerelemID";
                khandle = TextBoxDBKerelem.Text;
            }

            if (TextBoxDBFelvetel.Text.Length > 0)
            {
                k = ",FelvetelID";
                khandle = TextBoxDBFelvetel.Text;
            }

            string sqlParameterStr = @"@Osszjov,@szorzo,@alsohatar,@felsohatar,@szorzo2,@FogyasztasiEgyseg,@Lakasnagysag,@TamogatasMerteke";
            SqlParameter[] sqlparam = new SqlParameter[] { new SqlParameter(sqlParameterStr.Split(',')[0], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[1], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[2], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[3], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[4], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[5], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[6], SqlDbType.Decimal),
                                                           new SqlParameter(sqlParameterStr.Split(',')[7], SqlDbType.Decimal)};

            // Five of the eight decimal parameters are always "0", and ElismertKOltseg is always
            // written as a literal 0.
            sqlparam[0].Value = TextBoxDBCsalOsszJov.Text;
            sqlparam[1].Value = (0).ToString();
            sqlparam[2].Value = (0).ToString();
            sqlparam[3].Value = (0).ToString();
            sqlparam[4].Value = (0).ToString();
            sqlparam[5].Value = TextBoxDBFogyEgys.Text;
            sqlparam[6].Value = (0).ToString();
            sqlparam[7].Value = (0).ToString();

            sqlparam = sqlparam.Concat(new SqlParameter[] { new SqlParameter("@Datum", TextBoxDBDatum.Text),
                                                            new SqlParameter("@Nagykoru", dbValue(TextBoxDBNagykoruakSzama.Text)),
                                                            new SqlParameter("@Kiskoru", dbValue(TextBoxDBKiskoruakSzama.Text)),
                                                            new SqlParameter("@NagyKoruFogy", dbValue(TextBoxDBNagykorFogy.Text)),
                                                            new SqlParameter("@KisKoruFogy", dbValue(TextBoxDBKiskorFogy.Text)),
                                                            new SqlParameter("@Eggyuttlakok", dbValue(TextBoxDEgyuttlakok.Text)),
                                                            new SqlParameter("@EgyedulNeveli", dbValue(TextBoxDBGyermeketEgyed.Text)),
                                                            new SqlParameter("@Handle", TextBoxDBUgyfel.Text),
                                                            new SqlParameter("@KHandle", khandle)}).ToArray();

            // Example with admission 55: {0} is ",FelvetelID", {1} is ",@KHandle" and {2} is
            // "FelvetelID", so the DELETE runs first and the INSERT fills FelvetelID. With no key,
            // {0} and {1} are empty and only the INSERT runs.
            string sql =
                string.Format((k.Length > 0 ? "DELETE FROM EllLftParameter WHERE {2}=@KHandle AND Handle=@Handle;" : "")
                + "INSERT INTO EllLftParameter (Datum,Osszjov,Nagykoru,Kiskoru,NagyKoruFogy,KisKoruFogy,ElismertKOltseg,szorzo,alsohatar,felsohatar,szorzo2,Eggyuttlakok,FogyasztasiEgyseg,EgyedulNeveli,Lakasnagysag,TamogatasMerteke,Handle{0}) " +
                              "VALUES (@Datum,@Osszjov,@Nagykoru,@Kiskoru,@NagyKoruFogy,@KisKoruFogy,0,@szorzo,@alsohatar,@felsohatar,@szorzo2,@Eggyuttlakok,@FogyasztasiEgyseg,@EgyedulNeveli,@Lakasnagysag,@TamogatasMerteke,@Handle{1})",
                            k, k.Length > 0 ? ",@KHandle" : "", k.Replace(",", ""));

            try
            {
                DBFuncs.execSql(sql, sqlparam);
            }
            catch (Exception ex)
            {
                // Every user sees the generic message; admins also see the exception text on a new
                // line.
                string str = "A számolási paraméterek mentése nem sikerült!";
                if (Szoc.WinIKSZ.IsAdminStatic(this.Page))
                {
                    str += $"{Environment.NewLine}{ex.Message}";
                }

                MessageControlErrorOsszeg.myInitPage(false, str);

                return false;
            }
            return true;

        }
        /// <summary>
        /// Copies the newest saved row of a request to a new row under the request's client as
        /// Handle, optionally stamped with an admission id. It first deletes that client's rows
        /// that have no request id. A null KerelemID, or a FelvetelID that is null or the text
        /// "null", is sent as DBNull.
        /// </summary>
        public static void insertParTable(SqlConnection con, string KerelemID, string FelvetelID = "null")
        {
            string sql = "DELETE FROM EllLftParameter WHERE Handle IS NOT NULL AND Handle>0 AND KerelemID IS NULL AND Handle IN (SELECT UgyfelID FROM EllKerelem WHERE KerelemID=@KerelemID);" +
                "INSERT INTO EllLftParameter(FelvetelID,Datum,OsszJov,Eggyuttlakok,ElismertKOltseg,Lakasnagysag,szorzo,alsohatar,felsohatar,"
                                      + "TamogatasMerteke,szorzo2,Handle,Nagykoru,KisKoru,NagyKoruFogy,KisKoruFogy,EgyedulNeveli,FogyasztasiEgyseg) "
                                      + "SELECT @FelvetelID,Datum,OsszJov,Eggyuttlakok,ElismertKOltseg,Lakasnagysag,szorzo,alsohatar,felsohatar,"
                                      + "TamogatasMerteke,szorzo2,UgyfelID AS Handle,Nagykoru,KisKoru,NagyKoruFogy,KisKoruFogy,EgyedulNeveli,FogyasztasiEgyseg FROM "
                                      + "(SELECT TOP 1 * FROM EllLftParameter WHERE KerelemID=@KerelemID ORDER BY EllLftParameterID DESC ) EllLftParameter "
                                      + " LEFT OUTER JOIN (SELECT KerelemID,UgyfelID FROM EllKerelem WHERE KerelemID=@KerelemID) KER ON EllLftParameter.KerelemID = KER.KerelemID";
            SqlParameter[] sqlparam = new SqlParameter[] { new SqlParameter("@KerelemID", (object)KerelemID ?? DBNull.Value),
                                                           new SqlParameter("@FelvetelID", FelvetelID == null || FelvetelID == "null" ? (object)DBNull.Value : FelvetelID) };

            DBFuncs.execSql(sql, sqlparam);
        }
        #endregion InsertParTable

        #region SelectParTable
        /// <summary>
        /// Loads a saved parameter row into the boxes and returns true, or returns false when none
        /// is found. Passing a client id looks only at that client's newest row that has neither a
        /// request id nor an admission id.
        /// </summary>
        private bool selectParTable(string ellatott = null)
        {
            // An admission ID takes priority over a request ID. When neither is set and no client
            // is given, the method reports that no saved row exists.
            bool kerelem = true;
            if (TextBoxDBFelvetel.Text.Length > 0)
            {
                kerelem = false;
            }
            else if (TextBoxDBKerelem.Text.Length > 0)
            {
                kerelem = true;
            }
            else if(ellatott == null)
            {
                return false;
            }

            string sql;
            string id;
            if (ellatott != null)
            {
                sql = "SELECT * FROM EllLftParameter WHERE Handle=@ID AND KerelemID IS NULL AND FelvetelID IS NULL ORDER BY EllLftParameterID DESC";
                id = ellatott;
            }
            else
            {
                if (kerelem)
                {
                    sql = "SELECT * FROM EllLftParameter WHERE KerelemID=@ID";
                    id = TextBoxDBKerelem.Text;
                }
                else
                {
                    sql = "SELECT * FROM EllLftParameter WHERE FelvetelID=@ID";
                    id = TextBoxDBFelvetel.Text;
                }
            }

            SqlParameter[] sqlparam = new SqlParameter[] { new SqlParameter("@ID", id) };
            // Only the first row returned is used.
            DataRow res = DBFuncs.getValueFromSql<DataRow>(sql, sqlparam,null,false,null,300000);
            if (res == null)
            {
                return false;
            }
            else
            {
                // The date goes through ToDateFormat. The income and consumption unit are
                // normalised through double, and a null consumption unit leaves its box empty.
                TextBoxDBDatum.Text = res["Datum"] != DBNull.Value ? res["Datum"].ToString().ToDateFormat(true,false) : "";
                TextBoxDBCsalOsszJov.Text = Convert.ToDouble(res["Osszjov"].ToString()).ToString();
                TextBoxDBNagykoruakSzama.Text = res["Nagykoru"].ToString();
                TextBoxDBKiskoruakSzama.Text = res["Kiskoru"].ToString();
                TextBoxDBNagykorFogy.Text = res["NagyKoruFogy"].ToString();
                TextBoxDBKiskorFogy.Text = res["KisKoruFogy"].ToString();
                // The stored cohabitant count is used as it is, so calculateControls(false) does
                // not recompute it.
                TextBoxDEgyuttlakok.Text = res["Eggyuttlakok"].ToString();
                TextBoxDBFogyEgys.Text = res["FogyasztasiEgyseg"] != DBNull.Value ? Convert.ToDouble(res["FogyasztasiEgyseg"].ToString()).ToString() : "";
                TextBoxDBGyermeketEgyed.Text = res["EgyedulNeveli"].ToString();
                return true;
            }
        }
        #endregion SelectParTable
        #endregion Methods
    }

}
