/*
 * Computes a support amount for one applicant's household: members are gathered into the
 * TempControlHaztartas grid, each gets a FogyEgyseg weight, and the weights are summed into
 * TextBoxDBFogyEgy. refresh runs fogyEgysAllit, then csalJovHat, then tamogatasOsszege. That sum
 * times TextBoxDBFogyEgyJov (NyugdMin × Szorzo / 100) gives the limit TextBoxDBCsalJovHat, which
 * is compared with the total income TextBoxDBCsalOsszJov to produce TextBoxDBTamogatasOsszeg.
 * Page_Load reads its inputs from the Session["SzamolFHT"] hashtable and can restore earlier
 * figures from EllRSzSParameter through selectParTable; tempOkes writes them back through
 * insertParTable. The static fields dbTipus and csaladFoID are loaded on a first GET and shared by
 * every request in the application domain.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using AjaxControlToolkit;
using kozszolgalati.pages.UserControls;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk;
using static Fuggvenyek.Constants;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class SzamolFHT : System.Web.UI.Page
    {
        /// <summary>
        /// Returns the Osszeg of the KedvOsszeg row whose Kezdete is the latest one not after the
        /// given date for CONST_OREGSEGI. A null value or one shorter than 10 characters yields "".
        /// Page_Load puts the result into TextBoxDBNyugdMin, where fogyEgysJovAllit then treats ""
        /// as "0".
        /// </summary>
        public static string nyugdMin(string beadas_datuma) {
            if( beadas_datuma == null || beadas_datuma.Length<10 ) return "";

            SqlParameter[] pars = {
                new SqlParameter("@Kezdete",SqlDbType.DateTime,-1)
            };
            // Only the first ten characters, the date part, are bound, so any time portion after
            // them is ignored.
            pars[0].Value = beadas_datuma.Substring(0,10);
            // Only the date is parameterised; the KedvValtozoID constant is written into the text.
            // The subquery finds the latest Kezdete, and the outer query reads the row at that
            // Kezdete.
            string sql = @"SELECT Kezdete,Osszeg FROM KedvOsszeg 
                WHERE Kezdete = (SELECT MAX(Kezdete) FROM KedvOsszeg WHERE KedvValtozoID=" + DatumhozKotottKonstansok.CONST_OREGSEGI.ToString() + " AND Kezdete<=@Kezdete)";
            decimal val = DBFuncs.getValueFromSql<decimal>(sql, pars, "Osszeg", false);
            // Passing through double drops the decimal's trailing zeros, so a stored 28500.00
            // comes back as "28500". Both conversions use the current culture, so the decimal
            // separator written is the one read back.
            return Convert.ToDouble(val.ToString()).ToString();
        }

        /// <summary>
        /// Adds up the most recent Jovedelem of every member of every household that contains the
        /// client tag, giving the figure for TextBoxDBCsalOsszJov. beadas_datuma must have at least
        /// 10 characters, because Substring is called without a length guard.
        /// </summary>
        public static string osszJov(string beadas_datuma,string tag) {
            SqlParameter[] pars = {
                new SqlParameter("@Kezdete",SqlDbType.DateTime,-1),
                new SqlParameter("@Ugyfel",SqlDbType.Int,-1)
            };
            pars[0].Value = beadas_datuma.Substring(0, 10);
            pars[1].Value = tag;
            // For each SzeTag row of those households, OUTER APPLY takes the SzeUgyfelJovedelem
            // row with the latest ErvenyessegKezdete. Members without any income row add 0 through
            // the CASE, and with no rows at all SUM yields NULL.
            string sql = @"SELECT SUM(CASE WHEN Jovedelem IS NULL THEN 0 ELSE Jovedelem END) AS jov FROM (SELECT * FROM SzeTag WHERE HaztartasID IN (SELECT HaztartasID FROM SzeTag WHERE TagID=@Ugyfel)) Tag LEFT OUTER JOIN SzeUgyfel ug ON Tag.TagID = ug.UgyfelID OUTER APPLY (SELECT TOP 1 J.Jovedelem FROM SzeUgyfelJovedelem J WHERE J.UgyfelID = ug.UgyfelID ORDER BY J.ErvenyessegKezdete DESC) uj";

            decimal val = DBFuncs.getValueFromSql<decimal>(sql, pars, "jov", false);
            // Same double round-trip as in nyugdMin; for example 60000.00 becomes "60000".
            return Convert.ToDouble(val.ToString()).ToString();
        }
       
        private void resetControls() {
            TextBoxDBCsalOsszJov.Text = "0";
            TextBoxDBNagykoru.Text = "0";
            TextBoxDBGyermekek.Text = "0";
            TextBoxDBNyugdMin.Text = "0";
            TextBoxDBFogyEgyJov.Text = "0";
            TextBoxDBMinberPlaf.Text = "0";
            GraphicalCheckBoxFHT.Checked = GraphicalCheckBoxUgyMintFht.Checked = false;
            TextBoxDBFogyEgy.Text = "0";
            TextBoxDBCsalJovHat.Text = "0";
            TextBoxDBSzamOsszeg.Text = "0";
            TextBoxDBTamogatasOsszeg.Text = "0";

            TextBoxDBKerelem.Text = "";
            TextBoxDBFelvetel.Text = "";

            TempControlHaztartas.clearTable();
            
        }

        /// <summary>
        /// Schema of the placeholder rows that BTNCalc_Click builds from the typed counts. All
        /// columns are strings except the boolean Fogyatekos; the row is handed to
        /// TempControlHaztartas.tempSave, which owns the grid's real table.
        /// </summary>
        private DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn column;

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "TagID";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "UgyfelNev";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "RokoniAg";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "FogyEgyseg";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Boolean");
            column.ColumnName = "Fogyatekos";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "RokoniAgID";
            dt.Columns.Add(column);

            return dt;
        }

        /// <summary>
        /// Builds placeholder members from the counts typed into TextBoxDBGyermekek and
        /// TextBoxDBNagykoru, stores them in the grid and recalculates. Example: 3 children and 2
        /// adults give child rows with TagID 3, 4, 5 and weights 0.8, 0.8, 0.7, a TagID 1 row with
        /// "1" and a TagID 2 row with 0.9.
        /// </summary>
        protected void BTNCalc_Click(object sender, ImageClickEventArgs e)
        {
            DataTable dtGridDataSource = CreateDataTable();
            // A box's Enabled state marks whether its count may still be turned into rows; each
            // generating branch disables the box, so a second click does not add the same rows
            // again.
            if (TextBoxDBGyermekek.Enabled)
            {
                // int.Parse throws on empty or non-numeric text; resetControls and fogyEgysAllit
                // keep the box numeric.
                int ki = int.Parse(TextBoxDBGyermekek.Text);
                for (int i = 0; i < ki; i++)
                {
                    DataRow drG = dtGridDataSource.NewRow();
                    // Child TagIDs start at 3 because the adult rows below use "1" and "2".
                    drG["TagID"] = (3 + i).ToString();
                    drG["UgyfelNev"] = "Gyermek " + i;
                    drG["RokoniAg"] = "Gyermek";
                    // The first two children weigh 0.8 and later ones 0.7; ToString writes the
                    // culture's decimal separator.
                    drG["FogyEgyseg"] = i < 2 ? 0.8.ToString() : 0.7.ToString();
                    drG["Fogyatekos"] = false;
                    drG["RokoniAgID"] = "4";
                    dtGridDataSource.Rows.Add(drG);
                    TextBoxDBGyermekek.Enabled = false;
                }
            }

            if (TextBoxDBNagykoru.Enabled)
            {
                int na = int.Parse(TextBoxDBNagykoru.Text);
                if (na > 0)
                {
                    DataRow rowCs = dtGridDataSource.NewRow();
                    rowCs["TagID"] = "1";
                    rowCs["UgyfelNev"] = "Családfő";
                    rowCs["RokoniAg"] = "Családfő";
                    // A lone adult weighs 1.2; with two or more adults this row weighs 1.
                    rowCs["FogyEgyseg"] = na < 2 ? 1.2.ToString() : "1";
                    rowCs["Fogyatekos"] = false;
                    // csaladFoID is set on a first GET; int.Parse throws while it is still empty.
                    rowCs["RokoniAgID"] = int.Parse(csaladFoID);
                    dtGridDataSource.Rows.Add(rowCs);
                    TextBoxDBNagykoru.Enabled = false;
                }

                // At most one further adult row is added, so a count of 3 or more still yields
                // only two adult rows.
                if (na > 1)
                {
                    DataRow rowHz = dtGridDataSource.NewRow();
                    rowHz["TagID"] = "2";
                    rowHz["UgyfelNev"] = "Házastárs";
                    rowHz["RokoniAg"] = "Házastárs";
                    rowHz["FogyEgyseg"] = 0.9.ToString();
                    rowHz["Fogyatekos"] = false;
                    rowHz["RokoniAgID"] = "2";
                    dtGridDataSource.Rows.Add(rowHz);
                
                }
            }
           
            // With nothing generated, the grid keeps its current rows and the amount is recomputed
            // from the existing boxes below.
            if (dtGridDataSource.Rows.Count > 0)
            {
                TempControlHaztartas.tempSave(dtGridDataSource);
            }
            

            // csaladFoEll needs at least one grid row marked Csaladfo, Egyedulallo, or with
            // RokoniAgID equal to csaladFoID; without one the calculation stops here with a
            // message.
            if (!csaladFoEll())
            {
                MessageControlGrid.myInitPage(false, "Családfő kötelezően kell, hogy legyen", null, null);
                return;
            }

            // New rows need a full refresh so their weights are recalculated; otherwise only the
            // final amount is derived from the boxes already shown.
            if (dtGridDataSource.Rows.Count > 0)
            {
                refresh(true);
            }
            else
            {
                tamogatasOsszege(TextBoxDBDatum.Text);
            }
        
        }

        private void fogyEgysJovAllit() {
            if (TextBoxDBNyugdMin.Text.Length == 0) {
                TextBoxDBNyugdMin.Text = "0";
            }
            TextBoxDBFogyEgyJov.Text = (Convert.ToDouble(TextBoxDBNyugdMin.Text) * Convert.ToDouble(TextBoxDBSzorzo.Text) / 100.0).ToString() ;
        }

        /// <summary>
        /// Chooses the extra filter felnottekSzama adds: Csaladfo keeps rows with Csaladfo=1,
        /// HazasElettars keeps rows whose Csaladfo is null or not 1, and Felnott adds no condition.
        /// </summary>
        enum TagTip : int {
            Csaladfo=0,
            HazasElettars=1,
            Felnott=2
        }

        /// <summary>
        /// Two passes over the grid table. The first counts rows with Kiskoru true or RokoniAgID 4
        /// or 5 into felnottSzam. The second gives each row a weight, writes it back into the grid
        /// by TagID, and sums weights into fs and Jovedelem into hd. Example: a Csaladfo row that
        /// is the only non-Kiskoru row, with two non-disabled Kiskoru rows: all = 1 and felnottSzam
        /// = 2 give 1 + 0.2 = 1.2, the children 0.8 each, so fs = 2.8.
        /// </summary>
        private void fogyEgysAllit( bool feltoltheto ) {
            int kiskoruSzam = 0;
            int kiskoruFogyatekosSzam = 0;
            int felnottSzam = 0;
            DataTable dt = TempControlHaztartas.getDataTable();
            DataTable dtRokoniAG = DBFuncs.getValueFromSql<DataTable>("SELECT ID,MEGNEVEZES FROM SzeRokoniAg");
            double fs = 0.0;
            double hd = 0.0;
            int all = 0;

            try
            {
                foreach (DataRow r in dt.Rows)
                {
                    // Fields of a deleted row cannot be read, so such rows are passed over in both
                    // loops.
                    if (r.RowState == DataRowState.Deleted) continue;
                    if (r["RokoniAgID"] == System.DBNull.Value) continue;
                    // The (int) casts need RokoniAgID to hold a boxed Int32; any other type
                    // throws, and the catch below zeroes the count boxes before rethrowing.
                    if (Convert.ToBoolean((r["Kiskoru"].ToString() == "" ? "false" : r["Kiskoru"].ToString())) || (int)r["RokoniAgID"]==4  || (int)r["RokoniAgID"] == 5)
                    {
                        felnottSzam++;
                    }

                }

                foreach (DataRow r in dt.Rows)
                {
                    double value = 0;

                    if (r.RowState == DataRowState.Deleted) continue;

                    // A DBNull flag counts as 0 and true as 1, so the later checks only compare
                    // with zero.
                    int fogy = (r["Fogyatekos"] == DBNull.Value ? 0 : (Convert.ToBoolean(r["Fogyatekos"]) ? 1 : 0));
                    int fogyTam = (r["FogyTam"] == DBNull.Value ? 0 : (Convert.ToBoolean(r["FogyTam"]) ? 1 : 0));

                    if (r["RokoniAgID"] == DBNull.Value)
                    {
                        value = 0;
                    }
                    else if ((r["Csaladfo"] != DBNull.Value && (bool)r["Csaladfo"])
                            ||
                            (r["Egyedulallo"] != DBNull.Value && (bool)r["Egyedulallo"] && all == 0)

                            )
                    {
                        // With uj true, felnottekSzama counts the rows whose Kiskoru is not 1
                        // among the current rows. A count of exactly 1 together with felnottSzam >
                        // 0 adds 0.2 to this row's weight.
                        all = felnottekSzama(dt, TagTip.Felnott, true);
                        value = 1 + (fogyTam > 0 ? 0.2 : 0) + (all == 1 && felnottSzam>0 ? 0.2 : 0);
                    }
                    else if ((Convert.ToBoolean((r["Kiskoru"].ToString() == "" ? "false" : r["Kiskoru"].ToString())) || checkRokoniAG(dtRokoniAG, Convert.ToInt32(r["RokoniAgID"]), new int[] { 4, 5 }, new string[] { "GYERMEK" })))
                    {
                        kiskoruSzam++;
                        // kiskoruFogyatekosSzam grows for rows with fogy 0, and its value picks
                        // the weight: below 3 a row gets 0.8 (+0.2 when fogy is 1), afterwards 0.7
                        // (+0.3).
                        if (fogy < 1)
                        {
                            kiskoruFogyatekosSzam++;
                        }
                        if (kiskoruFogyatekosSzam<3)
                        {
                            value = 0.8 + (fogy > 0 ? 0.2 : 0);
                        }
                        else
                        {
                            value = 0.7 + (fogy > 0 ? 0.3 : 0);
                        }
                    }
                    else
                    {
                        // Every other row with a RokoniAgID weighs 0.9, plus 0.2 when FogyTam is
                        // set.
                        value = 0.9 + (fogyTam > 0 ? 0.2 : 0);
                    }

                    // Only positive weights enter fs; a row without RokoniAgID still has 0 written
                    // back, so it shows no stale weight.
                    if (value > 0)
                    {

                        TempControlHaztartas.updateColumn<double>("FogyEgyseg", value, "TagID", r["TagID"].ToString());
                        fs += value;
                    }
                    else
                    {
                        TempControlHaztartas.updateColumn<double>("FogyEgyseg", 0, "TagID", r["TagID"].ToString());
                    }
                    // An empty Jovedelem counts as 0; the value is converted to int before it is
                    // added to hd.
                    hd += Convert.ToInt32(r["Jovedelem"].ToString()=="" ? "0" : r["Jovedelem"]);
                    
                }

                TempControlHaztartas.refresh();

                // feltoltheto is false when Page_Load restored saved figures; the grid weights are
                // still refreshed, but the restored boxes keep their values.
                if (feltoltheto)
                {
                    TextBoxDBFogyEgy.Text = fs.ToString(); 
                    // all stays 0 unless a Csaladfo or Egyedulallo row was found, and then
                    // TextBoxDBNagykoru keeps its earlier value.
                    if (all > 0)
                    {
                        TextBoxDBNagykoru.Text = all.ToString();
                        TextBoxDBNagykoru.Enabled = false;
                    }

                    if (kiskoruSzam > 0)
                    {
                        TextBoxDBGyermekek.Text = kiskoruSzam.ToString();
                    }
                    else 
                    {
                        TextBoxDBGyermekek.Text = "0";
                    }

                    TextBoxDBCsalOsszJov.Text = hd.ToString();
                }
                TempControlHaztartas.sort(null);
            }
            catch (Exception ex)
            {
                // The count boxes are reset before rethrowing, so no half-computed counts are left
                // in them.
                TextBoxDBNagykoru.Text = "0";
                TextBoxDBGyermekek.Text = "0";
                TextBoxDBFogyEgy.Text = "0";
                throw ex;
            }
        }

        /// <summary>
        /// Sets the limit TextBoxDBCsalJovHat to TextBoxDBFogyEgy × TextBoxDBFogyEgyJov, for
        /// example 2.8 × 25650 = 71820. Text that cannot be parsed gives "0", and with feltoltheto
        /// false a restored limit is left as it is.
        /// </summary>
        private void csalJovHat(bool feltoltheto)
        {
            if (feltoltheto)
            {
                try
                {
                    TextBoxDBCsalJovHat.Text = (Convert.ToDouble(TextBoxDBFogyEgy.Text) * Convert.ToDouble(TextBoxDBFogyEgyJov.Text)).ToString();
                }
                catch (Exception)
                {
                    TextBoxDBCsalJovHat.Text = "0";
                }
            }
                
        }

        /// <summary>
        /// Returns the fixed amount from DatumhozKotottKonstansok.getTamogatasOsszeg only when the
        /// limit is positive and at least the total income; an empty income counts as 0. Example:
        /// limit 71820 with income 60000 returns that amount, while income 80000 returns "0".
        /// </summary>
        private string getFhtOsszeg( DateTime time ) {
            if (Convert.ToDouble(TextBoxDBCsalJovHat.Text) > 0 &&
                    (Convert.ToDouble(TextBoxDBCsalJovHat.Text) >= Convert.ToDouble(TextBoxDBCsalOsszJov.Text == string.Empty ? "0" : TextBoxDBCsalOsszJov.Text))
                    )
            {
                return DatumhozKotottKonstansok.getTamogatasOsszeg(time).ToString();
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Writes limit minus income into TextBoxDBSzamOsszeg; the result can be negative, which
        /// tamogatasOsszege handles. When the plafon box is visible and GraphicalCheckBoxFHT is
        /// checked, a deduction is also subtracted and the result is capped at TextBoxDBMinberPlaf.
        /// Example: 71820 − 60000 − 0 = 11820, capped at 50000, stays 11820.
        /// </summary>
        private void szamoltOsszeg( DateTime time ) {
            double levonas = 0;
            if (TextBoxDBMinberPlaf.Visible &&  GraphicalCheckBoxFHT.Checked )
            {
                // If CONST_FHT_LEVONAS is positive for the date, the deduction becomes the result
                // of getFhtOsszeg, which is 0 when the limit is below the income; a constant of 0
                // or less is subtracted as it is.
                levonas = DatumhozKotottKonstansok.getKonstansErtek2(DatumhozKotottKonstansok.CONST_FHT_LEVONAS, time);
                if (levonas > 0)
                {
                    levonas = Double.Parse(getFhtOsszeg(time));
                }
                double temp = Convert.ToDouble(TextBoxDBCsalJovHat.Text) - Convert.ToDouble(TextBoxDBCsalOsszJov.Text == string.Empty ? "0" : TextBoxDBCsalOsszJov.Text) - levonas;
                TextBoxDBSzamOsszeg.Text = Math.Min(temp, Convert.ToDouble(TextBoxDBMinberPlaf.Text)).ToString();
            }
            else
            {
                TextBoxDBSzamOsszeg.Text = ( Convert.ToDouble(TextBoxDBCsalJovHat.Text) - Convert.ToDouble(TextBoxDBCsalOsszJov.Text == string.Empty ? "0" : TextBoxDBCsalOsszJov.Text)).ToString();
            }
        }

        /// <summary>
        /// Reads year, month and day from fixed character positions 0–3, 5–6 and 8–9, so the
        /// separators may be any character, but a string shorter than 10 characters or with
        /// non-digits there throws.
        /// </summary>
        private void szamoltOsszeg(string time) {
            szamoltOsszeg(new DateTime(int.Parse(time.Substring(0, 4)), int.Parse(time.Substring(5, 2)), int.Parse(time.Substring(8, 2))));
        }

        /// <summary>
        /// Same fixed-position date parsing as the szamoltOsszeg overload.
        /// </summary>
        private void tamogatasOsszege( string time ) {
            tamogatasOsszege(new DateTime(int.Parse(time.Substring(0, 4)), int.Parse(time.Substring(5, 2)), int.Parse(time.Substring(8, 2))));
        }

        /// <summary>
        /// The visibility of TextBoxDBSzamOsszeg, switched by setRszsKonstansErtekek and
        /// GraphicalCheckBoxUgyMintFht_CheckedChanged, selects the mode: the computed difference
        /// with limits, or the fixed amount from getFhtOsszeg.
        /// </summary>
        private void tamogatasOsszege(DateTime time)
        {
            if (TextBoxDBSzamOsszeg.Visible)
            {
                szamoltOsszeg(time);
                // num keeps the raw difference so the checks below can tell a small positive
                // result from a zero or negative one.
                double num = double.Parse(TextBoxDBSzamOsszeg.Text);
                TextBoxDBTamogatasOsszeg.Text = num > 0 ? TextBoxDBSzamOsszeg.Text : "0";                
                // The result is the plafon when the difference exceeds it, otherwise the
                // difference itself. Example: 60000 with plafon 50000 gives "50000".
                TextBoxDBTamogatasOsszeg.Text = num > double.Parse(TextBoxDBMinberPlaf.Text) ? TextBoxDBMinberPlaf.Text : TextBoxDBSzamOsszeg.Text ;
                // A negative difference, for example −2000, ends as "0".
                if (double.Parse(TextBoxDBTamogatasOsszeg.Text) < 0) TextBoxDBTamogatasOsszeg.Text = "0";
                // A positive difference under 1000, for example 650, is raised to "1000".
                if (double.Parse(TextBoxDBSzamOsszeg.Text) < 1000 && num > 0) TextBoxDBTamogatasOsszeg.Text = "1000";
            }
            else
            {
                TextBoxDBTamogatasOsszeg.Text = getFhtOsszeg(time);
            }
        }//tamogatasOsszege

        /// <summary>
        /// Counts rows of dt with DataTable.Select, which returns only current rows, so deleted
        /// rows are not counted. The filter is "Kiskoru&lt;&gt;1 AND
        /// {rokoniag}&lt;&gt;{fogyegyseg}" plus the TagTip condition. With uj true the pair becomes
        /// 0&lt;&gt;1, which always holds. With uj false the pair comes from TempControlHaztartas
        /// (its id name and selected value) and 1 is added to the result.
        /// </summary>
        private int felnottekSzama(DataTable dt,
                                    TagTip wich_ = TagTip.Felnott,
                                    bool uj=true ) {
            string fogyegyseg = "1";
            string rokoniag = "1";
            if (TextBoxDBFogyEgyseg.Text.Length > 0)
            {
                fogyegyseg = this.TempControlHaztartas.getSelectedValue();
                rokoniag = this.TempControlHaztartas.getIdName();
            }
            // rokoniag is chosen before fogyegyseg is reassigned, because both lines test the
            // original fogyegyseg.
            rokoniag = (!uj && !string.IsNullOrEmpty(fogyegyseg) ? rokoniag : "0");
            fogyegyseg = (!uj && !string.IsNullOrEmpty(fogyegyseg) ? fogyegyseg : "1");

            string append = "";
            if (wich_.Equals(TagTip.Csaladfo))
            {
                append = " AND [Csaladfo] IS NOT NULL AND Csaladfo=1";
            }
            else if (wich_.Equals(TagTip.HazasElettars))
            {
                append = " AND ([Csaladfo] IS NULL OR Csaladfo<>1)";
            }
            
            int value = 0;
            if (dt != null)
            {
                value = dt.Select(string.Format("Kiskoru<>1 AND {0}<>{1} {2}", rokoniag, fogyegyseg, append)).Length;
            }

            if (value < 0) value = 0;

            return value + (uj ? 0 : 1);
        }

        /// <summary>
        /// True when SzeRokoniAg has a row whose ID equals RokoniAgID and either that ID is in ids
        /// or its upper-cased MEGNEVEZES is in megnev. Example: RokoniAgID 4 with ids {4,5} is
        /// true; an ID outside ids is true only if its name upper-cases to one of megnev.
        /// </summary>
        private bool checkRokoniAG(DataTable RokoniAG,
                                    int RokoniAgID,
                                    int[] ids,
                                    params string[] megnev )
        {
            EnumerableRowCollection<DataRow> where = from item in RokoniAG.AsEnumerable()
                                                where Convert.ToInt32(item["ID"]) == RokoniAgID && (ids.Contains(Convert.ToInt32(item["ID"])) || megnev.Contains(item["MEGNEVEZES"].ToString().ToUpper()))
                                                select item;

            // The query result is never null; Count enumerates it, and any match gives true.
            return ((where != null && where.Count<DataRow>() > 0) ? true : false);
        }

        /// <summary>
        /// Checks the grid for at least one row flagged Csaladfo, flagged Egyedulallo, or with
        /// RokoniAgID equal to csaladFoID. An empty grid gives false.
        /// </summary>
        private bool csaladFoEll() {
            DataTable dt = TempControlHaztartas.getDataTable();

            EnumerableRowCollection<DataRow> where = from item in dt.AsEnumerable()               
                                                where (item["Csaladfo"] != DBNull.Value && (bool)item["Csaladfo"] )
                                                || (item["Egyedulallo"] != DBNull.Value && (bool)item["Egyedulallo"])
                                                || ( item["RokoniAgID"] != DBNull.Value && Convert.ToInt32(item["RokoniAgID"]) == Convert.ToInt32(csaladFoID) )
                                                     select item;

            return (where.Count<DataRow>() > 0 ? true : false);
        }

        /// <summary>
        /// Validates the member being saved before onPost stores it. A new entry is recognised by
        /// an empty TextBoxDBFogyEgyseg and counts itself as 1. If its RokoniAg is csaladFoID, the
        /// total of Csaladfo rows may not exceed one. Otherwise, for a non-Kiskuru entry that is
        /// not "GYERMEK", the total of non-Kiskoru rows without Csaladfo=1 may not exceed one.
        /// Example: adding a new Csaladfo while one exists gives 1 + 1 = 2 and fails.
        /// </summary>
        private bool letszamEll() {
            bool uj = TextBoxDBFogyEgyseg.Text.Length == 0;

            if (DropDownListRokoniAgID.SelectedValue.Equals(csaladFoID))
            {
                // When editing, uj is false, so no 1 is added here; felnottekSzama adds 1 itself
                // instead.
                int values = (uj ? 1 : 0) + felnottekSzama(TempControlHaztartas.getDataTable(), TagTip.Csaladfo, uj);
                if (values > 1)
                {
                    MessageControlGrid.myInitPage(false, "Családfőből, csak egy személy lehet", null, null);
                    return false;
                }
            }
            else if (!GraphicalCheckBoxKiskuru.Checked && !DropDownListRokoniAgID.SelectedItem.Text.ToUpper().Equals("GYERMEK"))
            {
                int values = (uj ? 1 : 0) + felnottekSzama(TempControlHaztartas.getDataTable(), TagTip.HazasElettars, uj);
                if (values > 1)
                {
                    MessageControlGrid.myInitPage(false, "Házastárs és élettárs, eggyüttesen csak egy személy lehet", null, null);
                    return false;
                }
            }

            return true;
        }

        
        /// <summary>
        /// Shows the plafon and computed-amount controls; that visibility is what switches
        /// tamogatasOsszege to the difference mode. The plafon constant depends on
        /// GraphicalCheckBoxFHT, and an empty constant gives "0". TextBoxDBDatum must already hold
        /// a date in the fixed-position format. Szorzo is set here too, so fogyEgysJovAllit has to
        /// run afterwards to use it.
        /// </summary>
        private void setRszsKonstansErtekek(){
                LabelMinberPlaf.Visible = TextBoxDBMinberPlaf.Visible =
                LabelSzamOsszeg.Visible = TextBoxDBSzamOsszeg.Visible = true;

            DateTime datum = new DateTime(
                int.Parse(TextBoxDBDatum.Text.Substring(0, 4)),
                int.Parse(TextBoxDBDatum.Text.Substring(5, 2)),
                int.Parse(TextBoxDBDatum.Text.Substring(8, 2))
            );

            string plafon;
            if (GraphicalCheckBoxFHT.Checked)
            {
                plafon = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(
                    Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_REND_SZOC_PLAF_RSZS, datum);
            }
            else
            {
                plafon = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(
                    Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_REND_SZOC_PLAF, datum);
            }
            TextBoxDBMinberPlaf.Text = string.IsNullOrEmpty(plafon) ? "0" : plafon;

            TextBoxDBSzorzo.Text = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(
                Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_OREGSEGI_SZAZ_RSZSVanFHT, datum);
        }

        /// <summary>
        /// The order is required: the weight sum feeds the limit, and the limit feeds the amount.
        /// Both steps run in filling mode, so their boxes are always overwritten; the delete-all
        /// controls then follow ButtonAdd's visibility.
        /// </summary>
        private void refresh(bool feltoltheto) {
            fogyEgysAllit( true );
            csalJovHat( true );
            tamogatasOsszege(TextBoxDBDatum.Text);
            setVisibleDeleteAll();
        }


        /// <summary>
        /// Restores saved figures from EllRSzSParameter into the boxes and returns whether a row
        /// was found. If both TextBoxDBFelvetel and TextBoxDBKerelem are empty, it returns false
        /// before any query. With ellatott set, the row is looked up by Handle with both keys null;
        /// otherwise a filled Felvetel takes precedence over Kerelem.
        /// </summary>
        private bool selectParTable(string ellatott=null) {
            // egyikMegadva ends up true only when Kerelem alone is filled, which selects the
            // KerelemID query below.
            bool egyikMegadva = true;
            if (TextBoxDBFelvetel.Text.Length > 0)
            {
                egyikMegadva = false;
            }
            else if (TextBoxDBKerelem.Text.Length > 0)
            {
                egyikMegadva = true;
            }
            else {
                return false;
            }
            string sql;
            SqlParameter[] pars = {
                new SqlParameter("@ID",SqlDbType.Int)
            };

            if (ellatott!=null)
            {
                sql = @"SELECT * FROM EllRSzSParameter WHERE Handle=@ID AND KerelemID IS NULL AND EllFelvetelID IS NULL";
                pars[0].Value = ellatott;
            }
            else
            {
                if (egyikMegadva)
                {
                    sql = @"SELECT * FROM EllRSzSParameter WHERE KerelemID=@ID";
                    pars[0].Value = TextBoxDBKerelem.Text;
                }
                else
                {
                    sql = @"SELECT * FROM EllRSzSParameter WHERE EllFelvetelID=@ID";
                    pars[0].Value = TextBoxDBFelvetel.Text;
                }
            }

            // No matching row gives null and false, and Page_Load then computes the income from
            // the database instead.
            DataRow selectedRow = DBFuncs.getValueFromSql<DataRow>(sql, pars, null, false);
            if (selectedRow == null) return false;
            // A null Datum falls back to the current date; in Page_Load this box is afterwards
            // overwritten with BEADASDATUM.
            TextBoxDBDatum.Text = (selectedRow["Datum"] == DBNull.Value ? StringFunctions.DateAndAgeFunctions.formatDateNow(true)
                                            : selectedRow["Datum"].ToString().ToDateFormat());
            // Passing through double drops trailing zeros from the stored decimal, as in nyugdMin.
            TextBoxDBCsalOsszJov.Text = Convert.ToDouble(selectedRow["Osszjov"].ToString()).ToString();
            TextBoxDBNagykoru.Text = selectedRow["Nagykoru"].ToString();
            TextBoxDBGyermekek.Text = selectedRow["Kiskoru"].ToString();
            TextBoxDBFogyEgy.Text = Convert.ToDouble(selectedRow["FogyasztasiEgys"].ToString()).ToString();
            TextBoxDBCsalJovHat.Text = selectedRow["Felsohatar"].ToString();

            return true;
        }//selectParTable

        /// <summary>
        /// Save handler of the grid, wired in Page_Load. When letszamEll rejects the entry, the
        /// grid is only re-sorted and nothing is stored. Otherwise the edit is stored, its row
        /// states are committed with acceptChanges, and everything is recalculated.
        /// </summary>
        protected void onPost(object sender, EventArgs e)
        {
            if (!letszamEll())
            {
                TempControlHaztartas.sort(null);
                return;
            }
            
            TempControlHaztartas.tempSave();
            TempControlHaztartas.acceptChanges();
            TempControlHaztartas.sort(null);
            refresh(true);            
        }//onPost

        /// <summary>
        /// Cancelling an edit only re-syncs the delete-all controls with ButtonAdd.
        /// </summary>
        protected void onCancel(object sender, EventArgs e)
        {
            setVisibleDeleteAll();        
        }//onCancel

        /// <summary>
        /// Validates the TAJ number with EllenorzoFuggvenyek.tajEllString, where null or empty
        /// means valid. Only then is it written to SzeUgyfel for the client chosen in
        /// TextBoxInPairsUgyfel; otherwise the returned message is shown in lblTajHiba.
        /// </summary>
        protected void btnTajSzamJavit_Click(object sender, EventArgs e)
        {
            string ret = string.Empty;

            ret = EllenorzoFuggvenyek.tajEllString(TextBoxDBTAJSZAM.Text);
                       
            if (ret == null || ret == string.Empty)
            {
                SqlParameter[] pars = {
                    new SqlParameter("@TAJSzam",SqlDbType.VarChar,-1),
                    new SqlParameter("@UgyfelID",SqlDbType.Int)
                };
                pars[0].Value = TextBoxDBTAJSZAM.Text;
                pars[1].Value = TextBoxInPairsUgyfel.TextId;

                DBFuncs.execSql("UPDATE SzeUgyfel SET TAJSzam = @TAJSzam WHERE UgyfelID = @UgyfelID",pars);
            }
            else
            {
                lblTajHiba.Visible = true;
                lblTajHiba.Text = ret;
            }
        }

        /// <summary>
        /// Makes the delete-all button and label follow ButtonAdd's visibility. Page_Load re-adds
        /// both controls on every request before the postback handlers run, so FindControl can
        /// locate them by ID.
        /// </summary>
        private void setVisibleDeleteAll() {                 
            bool ins = TempControlHaztartas.ButtonAdd.Visible;
            TempControlHaztartas.getPanel().FindControl("OSSZES_TORLESE").Visible = ins;
            TempControlHaztartas.getPanel().FindControl("OSSZES_TORLESE_LABEL").Visible = ins;
        }

        /// <summary>
        /// After the grid deletes a row, the weights and amount are recomputed from the remaining
        /// rows.
        /// </summary>
        protected void onDelete(object sender, EventArgs e)
        {
            refresh( true );
        }

        /// <summary>
        /// Clear removes every row outright instead of marking them deleted; after saving and
        /// committing, refresh recomputes everything, giving zero weights and a zero sum.
        /// </summary>
        protected void onDeleteAll(object sender, EventArgs e) 
        {
            DataTable dt = TempControlHaztartas.getDataTable();
            dt.Clear();
            TempControlHaztartas.tempSave(dt);
            TempControlHaztartas.acceptChanges();
            refresh(true);

        }//onDeleteAll

        /// <summary>
        /// Marked Obsolete; selecting a grid row only re-syncs the delete-all controls.
        /// </summary>
        [Obsolete("Gyermek után  a felnőtt, szerkesztésre nem azt hozza amit kell")]
        protected void onEdit(object sender, EventArgs e) {            
            setVisibleDeleteAll();
        }

        /// <summary>
        /// Prepares the form for a new member: all five checkboxes are shown, and four of them are
        /// unchecked while FogyTam keeps its state.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            GraphicalCheckBoxKiskuru.Visible = GraphicalCheckBoxCsaladfo.Visible = GraphicalCheckBoxFogyatekos.Visible = GraphicalCheckBoxFogyTam.Visible = GraphicalCheckBoxEgyedulallo.Visible = true;

            GraphicalCheckBoxCsaladfo.Checked = GraphicalCheckBoxKiskuru.Checked = GraphicalCheckBoxFogyatekos.Checked = GraphicalCheckBoxEgyedulallo.Checked = false;

            setVisibleDeleteAll();          
        }

        /// <summary>
        /// Keeps the flags consistent. A checked Kiskuru hides and clears Csaladfo, Egyedulallo and
        /// FogyTam and leaves only Fogyatekos visible, unchecked. Unchecking brings the three back
        /// unchecked and hides and clears Fogyatekos.
        /// </summary>
        protected void GraphicalCheckBoxKiskuru_CheckedChanged(object sender, EventArgs e) {
            if (GraphicalCheckBoxKiskuru.Checked)
            {
                GraphicalCheckBoxCsaladfo.Checked = false;
                GraphicalCheckBoxCsaladfo.Visible = false;
                GraphicalCheckBoxEgyedulallo.Checked = false;
                GraphicalCheckBoxEgyedulallo.Visible = false; 
                GraphicalCheckBoxFogyTam.Visible = GraphicalCheckBoxFogyTam.Checked = GraphicalCheckBoxFogyatekos.Checked = false;
                GraphicalCheckBoxFogyatekos.Visible = true;
            }
            else
            {
                GraphicalCheckBoxCsaladfo.Visible = GraphicalCheckBoxEgyedulallo.Visible = GraphicalCheckBoxFogyTam.Visible = true;
                // One chained assignment sets three Checked values and both Visible and Checked of
                // Fogyatekos to false.
                GraphicalCheckBoxEgyedulallo.Checked = GraphicalCheckBoxCsaladfo.Checked = GraphicalCheckBoxFogyTam.Checked =
                    GraphicalCheckBoxFogyatekos.Visible = GraphicalCheckBoxFogyatekos.Checked = false;
            }
        }

        /// <summary>
        /// A checked Csaladfo hides and clears Kiskuru and Egyedulallo and selects csaladFoID in
        /// the dropdown; setting SelectedValue to an item not in the list throws. Unchecking
        /// restores the two checkboxes and resets the dropdown to its first item.
        /// </summary>
        protected void GraphicalCheckBoxCsaladfo_CheckedChanged(object sender, EventArgs e){
            if (GraphicalCheckBoxCsaladfo.Checked)
            {
                GraphicalCheckBoxKiskuru.Visible = GraphicalCheckBoxKiskuru.Checked = false;
                GraphicalCheckBoxEgyedulallo.Checked = false;
                GraphicalCheckBoxEgyedulallo.Visible = false;
                DropDownListRokoniAgID.SelectedValue = csaladFoID;
                GraphicalCheckBoxFogyTam.Visible = true;
            }
            else
            {
                GraphicalCheckBoxEgyedulallo.Visible = GraphicalCheckBoxKiskuru.Visible = true;
                GraphicalCheckBoxEgyedulallo.Checked = GraphicalCheckBoxKiskuru.Checked = false;
                DropDownListRokoniAgID.SelectedIndex = 0;
                DropDownListRokoniAgID.Text = "";
                
            }
        }

        /// <summary>
        /// Checking Egyedulallo rebinds the dropdown from a two-statement batch. Table 0 holds the
        /// first SzeRokoniAg row named 'egyedülálló' or 'Igénylő' in descending name order; table 1
        /// holds every MEGNEVEZES/ID pair aliased as RokoniAg/RokoniAgID. Unchecking resets the
        /// dropdown to its first item. Either way Kiskuru and Csaladfo are cleared and shown only
        /// while Egyedulallo is off.
        /// </summary>
        protected void GraphicalCheckBoxEgyedulallo_CheckedChanged(object sender, EventArgs e){
            
            if (GraphicalCheckBoxEgyedulallo.Checked)
            {
                DataSet ds = DBFuncs.getValueFromSql<DataSet>("SELECT TOP 1 ag.ID, ag.MEGNEVEZES FROM SzeRokoniAg AS ag WHERE ag.MEGNEVEZES IN ('egyedülálló','Igénylő') ORDER BY MEGNEVEZES DESC;SELECT DISTINCT T.MEGNEVEZES AS RokoniAg, T.ID as RokoniAgID FROM [SzeRokoniAg]  T ");
                dsRokoniAg.SelectParameters["Egyedulallo"].DefaultValue = "";

                // DataSourceID is cleared because ASP.NET does not allow both DataSourceID and
                // DataSource on the same control.
                DropDownListRokoniAgID.DataSourceID = "";
                
                DropDownListRokoniAgID.DataSource = ds.Tables[1];
                DropDownListRokoniAgID.DataBind();

                try
                {                    
                    // If table 0 is empty or its ID is not in the list, the exception is swallowed
                    // and the dropdown keeps its default selection.
                    DropDownListRokoniAgID.SelectedValue = ds.Tables[0].Rows[0][0].ToString();
                }catch(Exception){
                }
                                
            }
            else
            {
                DropDownListRokoniAgID.SelectedIndex = 0;
                DropDownListRokoniAgID.Text = "";
            }
            this.GraphicalCheckBoxKiskuru.Visible = this.GraphicalCheckBoxCsaladfo.Visible = !GraphicalCheckBoxEgyedulallo.Checked;
            this.GraphicalCheckBoxKiskuru.Checked = this.GraphicalCheckBoxCsaladfo.Checked = false;
        }

        

        /// <summary>
        /// Marked Obsolete; sets the checkboxes from the dropdown value against the fixed values
        /// "1", "2", "3", "4" and "29". For "1" to "3" Kiskuru is hidden and Csaladfo, Egyedulallo
        /// and FogyTam are shown. "4" shows only Kiskuru and Fogyatekos. "29" checks Egyedulallo
        /// and hides Kiskuru and Csaladfo. Any other value shows all five checkboxes.
        /// </summary>
        [Obsolete("A fix kódok nem biztos, hogy mindenhol ugyanazok, ellenőrízni")]
        public void defaultRokoniAg()
        {
            switch (this.DropDownListRokoniAgID.SelectedValue.ToString())
            {
                case "1":
                case "2":
                case "3":
                    this.GraphicalCheckBoxKiskuru.Checked = this.GraphicalCheckBoxKiskuru.Visible = false;
                    this.GraphicalCheckBoxCsaladfo.Visible = this.GraphicalCheckBoxEgyedulallo.Visible = this.GraphicalCheckBoxFogyTam.Visible = true;
                    this.GraphicalCheckBoxFogyatekos.Visible =
                        this.GraphicalCheckBoxCsaladfo.Checked =
                            this.GraphicalCheckBoxEgyedulallo.Checked = false;
                    break;
                case "4":
                    this.GraphicalCheckBoxKiskuru.Visible =
                        this.GraphicalCheckBoxFogyatekos.Visible = true;
                    this.GraphicalCheckBoxFogyTam.Visible = false;
                    this.GraphicalCheckBoxKiskuru.Checked =
                        this.GraphicalCheckBoxCsaladfo.Checked =
                            this.GraphicalCheckBoxEgyedulallo.Checked =
                            this.GraphicalCheckBoxEgyedulallo.Visible =
                            this.GraphicalCheckBoxCsaladfo.Visible = false;
                    break;
                case "29":
                    this.GraphicalCheckBoxEgyedulallo.Visible = this.GraphicalCheckBoxEgyedulallo.Checked = true;
                    this.GraphicalCheckBoxFogyTam.Visible = true;
                    this.GraphicalCheckBoxKiskuru.Visible = this.GraphicalCheckBoxKiskuru.Checked =
                        this.GraphicalCheckBoxCsaladfo.Visible = this.GraphicalCheckBoxCsaladfo.Checked = 
                        this.GraphicalCheckBoxFogyTam.Checked = false;
                    break;
                default:
                    this.GraphicalCheckBoxCsaladfo.Visible = this.GraphicalCheckBoxKiskuru.Visible = this.GraphicalCheckBoxFogyatekos.Visible = this.GraphicalCheckBoxFogyTam.Visible = this.GraphicalCheckBoxEgyedulallo.Visible = true;
                    this.GraphicalCheckBoxCsaladfo.Checked = this.GraphicalCheckBoxKiskuru.Checked = this.GraphicalCheckBoxFogyatekos.Checked = this.GraphicalCheckBoxEgyedulallo.Checked = false;
                    break;
            }
        }

        /// <summary>
        /// Dropdown handler that only delegates to defaultRokoniAg.
        /// </summary>
        protected void chkAllit(object sender, EventArgs e)
        {
            defaultRokoniAg();
        }

        /// <summary>
        /// Wired in Page_Load. Unchecking shows GraphicalCheckBoxFHT and calls
        /// setRszsKonstansErtekek, so tamogatasOsszege uses the capped difference. Checking hides
        /// the plafon and computed-amount controls and sets Szorzo to "90", so the fixed amount
        /// from getFhtOsszeg is used instead. The amount is then recomputed with TextBoxDBDatum.
        /// </summary>
        private void GraphicalCheckBoxUgyMintFht_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxUgyMintFht.Checked == false)
            {
                this.GraphicalCheckBoxFHT.Visible = true;
                setRszsKonstansErtekek();
            }
            else
            {
                LabelMinberPlaf.Visible = TextBoxDBMinberPlaf.Visible = GraphicalCheckBoxFHT.Visible
                = LabelSzamOsszeg.Visible = TextBoxDBSzamOsszeg.Visible = false;
                TextBoxDBSzorzo.Text = "90";
            }
            tamogatasOsszege(TextBoxDBDatum.Text);
        }

        /// <summary>
        /// Adds the other members of the client's household, namely the same HaztartasID and
        /// Csaladszama excluding the client. {0} is replaced with the parameter name by
        /// HaztartasVagyCsaladTobbiTagja, which takes the client from Session["SzamolUgyfelID"].
        /// Page_Load hides this button when dbTipus is 1.
        /// </summary>
        protected void btnHaztartasTobbiTagja_Click(object sender, EventArgs e)
        {
            string cikkely = @"DECLARE @HaztartasID int 
                    DECLARE @Csaladszama int
                    DECLARE @TagID int
                    SET @TagID = {0}

                    SELECT 
                        @HaztartasID = tag.HaztartasID
                        ,@Csaladszama = tag.Csaladszama
                    FROM SzeTag AS tag 
                    WHERE 
                        tag.TagID = @TagID

                    SELECT 
                        tag.TagID
                        ,tag.HaztartasID
                        ,tag.RokoniAgID
                        ,tag.Csaladszama
                        ,tag.Fogyatekos
                        ,rokon.MEGNEVEZES AS RokoniAg
                        ,U.UgyfelNev 
                        ,U.TAJSZAM
                        ,0 AS Fogyegyseg
                        ,U.SzulIdo
                        ,0 AS Csaladfo
                        ,0 AS Egyedulallo
                    FROM SzeTag AS tag
	                    LEFT OUTER JOIN SzeRokoniAg AS rokon ON tag.RokoniAgID = rokon.ID
                        LEFT OUTER JOIN SzeUgyfel AS U ON tag.TagID = U.UgyfelID
                    WHERE 
	                    tag.HaztartasID = @HaztartasID 
                        AND tag.Csaladszama = @Csaladszama 
                        AND tag.TagID <> @TagID
                    ORDER BY U.UgyfelNev ";
            HaztartasVagyCsaladTobbiTagja(cikkely);
        }

        /// <summary>
        /// dbTipus picks the data model: 0 reads SzeTag households, 1 reads SzeCsaladTag families,
        /// and any other value does nothing. Both pass TextBoxDBUgyfel.Text as the client, ahead of
        /// the session value.
        /// </summary>
        protected void btnCsaladTobbiTagja_Click(object sender, EventArgs e)
        {
            switch (dbTipus)
            {
                case 0:
                    {
                        // Returns every other member of the client's household, limited by the TOP
                        // 1 subquery to a single HaztartasID. Csaladfo and Egyedulallo are always
                        // 0, so those flags come only from the grid.
                        string cikkely = @"DECLARE @HaztartasID int 
                    DECLARE @TagID int SET @TagID = {0}
                    SELECT 
                        tag.TagID
                        ,tag.HaztartasID
                        ,tag.RokoniAgID
                        ,tag.Csaladszama
                        ,tag.Fogyatekos
                        ,rokon.MEGNEVEZES AS RokoniAg
                        ,U.UgyfelNev
                        ,0 AS Fogyegyseg
                        ,U.SzulIdo
                        ,U.TAJSZAM
                        ,0 AS Csaladfo
                        ,0 AS Egyedulallo
                    FROM SzeTag AS tag 
	                    LEFT OUTER JOIN SzeRokoniAg AS rokon ON tag.RokoniAgID = rokon.ID
                        LEFT OUTER JOIN SzeUgyfel AS U ON tag.TagID = U.UgyfelID
                    WHERE 
	                    tag.HaztartasID in (select t.HaztartasID from SzeTag as t where t.TagID = @TagID )
                        AND tag.TagID <> @TagID
                        and tag.HaztartasID in ( select top 1 tagSub.HaztartasID from SzeTag as tagSub where tagSub.TagID = @TagID )
                    ORDER BY U.UgyfelNev ";

                        HaztartasVagyCsaladTobbiTagja(cikkely, TextBoxDBUgyfel.Text);
                        break;
                    }

                case 1:
                    {
                        // Returns every other client in any CsaladID the client belongs to;
                        // Fogyatekos is fixed at 0 because SzeCsaladTag is not read for it.
                        string cikkely = @"DECLARE @HaztartasID int 
                    DECLARE @TagID int SET @TagID = {0}

                    SELECT 
	                    tag.ID
                        ,tag.UgyfelID AS TagID
                        ,tag.RokoniAgID
                        ,ag.MEGNEVEZES AS RokoniAg
                        ,U.UgyfelNev
	                    ,0 AS Fogyegyseg
                        ,U.SzulIdo
                        ,U.TAJSZAM
                        ,0 AS Fogyatekos
                        ,0 AS Csaladfo
                        ,0 AS Egyedulallo
                    FROM SzeCsaladTag AS tag
	                    LEFT OUTER JOIN SzeRokoniAg AS ag ON tag.RokoniAgID = ag.ID
                        LEFT OUTER JOIN SzeUgyfel AS U ON tag.UgyfelID = U.UgyfelID
                    WHERE
	                    tag.UgyfelID <> @TagID
	                    AND tag.CsaladID IN ( SELECT t_sub.CsaladID FROM SzeCsaladTag as t_sub WHERE t_sub.UgyfelID = @TagID )
                    ";

                        HaztartasVagyCsaladTobbiTagja(cikkely, TextBoxDBUgyfel.Text);
                        break;
                    }

            }

          }

        private void HaztartasVagyCsaladTobbiTagja(string skull, string tagID = null)
        {
            if (Session["SzamolUgyfelID"]!=null)
            {            
                SqlParameter[] pars = {
                    new SqlParameter("@SzamolUgyfelID",SqlDbType.Int)
                };
                pars[0].Value = tagID ?? Session["SzamolUgyfelID"].ToString();
                DataTable dt_hz_cscstag = DBFuncs.getValueFromSql<DataTable>(string.Format(skull, "@SzamolUgyfelID"), pars);
                DataTable dt_tc = TempControlHaztartas.getDataTable();

                DataRow[] drs = null;
                DataRow r = null;

                int kis_korul_letszama = 0;
                int nagy_korul_letszama = 0;

                if (dt_hz_cscstag != null && dt_hz_cscstag.Rows.Count > 0)
                {
                    for (int i = 0; i < dt_hz_cscstag.Rows.Count; i++)
                    {
                        // Rows are matched on UgyfelID, so a client already in the grid is not
                        // added again; Page_Load runs this on every request.
                        drs = dt_tc.Select("UgyfelID = " + dt_hz_cscstag.Rows[i]["TagId"].ToString());

                        if (drs.Length == 0)
                        {
                            r = dt_tc.NewRow();
                            r["UgyfelID"] = dt_hz_cscstag.Rows[i]["TagId"];

                            // New rows take the current FelvetelID and KerelemID from the session
                            // when those are set.
                            if (Session["FelvetelID"] != null)
                            {
                                r["FelvetelID"] = Session["FelvetelID"].ToString();
                            }
                            if (Session["KerelemID"] != null)
                            {
                                r["KerelemID"] = Session["KerelemID"].ToString();
                            }

                            // An empty value or "0" means false; any other text makes the row
                            // Fogyatekos.
                            if (dt_hz_cscstag.Rows[i]["Fogyatekos"].ToString() == "" || dt_hz_cscstag.Rows[i]["Fogyatekos"].ToString().ToLower().Equals("0"))
                            {
                                r["Fogyatekos"] = false;
                            }
                            else
                            {
                                r["Fogyatekos"] = true;
                            }
                            
                            r["Fogytam"] = 0;
                                                        
                            r["UgyfelNev"] = dt_hz_cscstag.Rows[i]["UgyfelNev"].ToString();
                            r["RokoniAg"] = (dt_hz_cscstag.Rows[i]["RokoniAg"] == DBNull.Value ? "" :  dt_hz_cscstag.Rows[i]["RokoniAg"].ToString());
                            r["RokoniAgID"] = dt_hz_cscstag.Rows[i]["RokoniAgID"];
                            r["Csaladfo"] = dt_hz_cscstag.Rows[i]["Csaladfo"];
                            r["Egyedulallo"] = dt_hz_cscstag.Rows[i]["Egyedulallo"];
                            r["TAJSZAM"] = dt_hz_cscstag.Rows[i]["TAJSZAM"];
                                                       

                            if (dt_hz_cscstag.Rows[i]["Fogyegyseg"] != null)
                            {
                                r["Fogyegyseg"] = dt_hz_cscstag.Rows[i]["Fogyegyseg"];
                            }

                            // Kiskoru and the counters are set only when SzulIdo is present. The
                            // flag depends on the RokoniAg name "gyermek" or RokoniAgID 4 or 5,
                            // not on the birth date.
                            if (dt_hz_cscstag.Rows[i]["SzulIdo"].ToString() != string.Empty)
                            {
                                bool kiskoru = dt_hz_cscstag.Rows[i]["RokoniAg"].ToString().ToLower().Equals("gyermek")
                                    || (dt_hz_cscstag.Rows[i]["RokoniAgID"].ToString() != string.Empty && dt_hz_cscstag.Rows[i]["RokoniAgID"].ToString().Equals("4"))
                                    || (dt_hz_cscstag.Rows[i]["RokoniAgID"].ToString() != string.Empty && dt_hz_cscstag.Rows[i]["RokoniAgID"].ToString().Equals("5"));

                                if (kiskoru)
                                {
                                    r["Kiskoru"] = true;
                                    kis_korul_letszama += 1;
                                }
                                else
                                {
                                    r["Kiskoru"] = false;
                                    nagy_korul_letszama += 1;
                                }
                            }
                            dt_tc.Rows.Add(r);
                        }                        
                    }

                    // The grid table is replaced only when the query returned rows; the rebinding
                    // below runs in every case.
                    TempControlHaztartas.setDataTable(dt_tc);
                }               

                TextBoxDBNagykoru.Text = nagy_korul_letszama.ToString();
                TextBoxDBGyermekek.Text = kis_korul_letszama.ToString();
                              
                TempControlHaztartas.GridViewtemp.DataSource = dt_tc;
                TempControlHaztartas.GridViewtemp.DataBind();

                refresh( true );
            }
        }//HaztartasVagyCsaladTobbiTagja

        /// <summary>
        /// Clears the session value the opener reads and closes the window without saving.
        /// </summary>
        protected void tempCancel(object sender, ImageClickEventArgs e)
        {
            Session[MasterControl.getRowSelectedIdNameStat("SzamolFHT_VALUE", true)] = null;
            PageAndBrowserFunctions.windowClosePage(this.Page);
        }

        /// <summary>
        /// Publishes the amount in the session under the opener's key before saving, so the value
        /// is set even when saving fails. The window closes only after insertParTable succeeds; on
        /// failure it stays open with the error shown.
        /// </summary>
        protected void tempOkes(object sender, ImageClickEventArgs e)
        {
            Session[MasterControl.getRowSelectedIdNameStat("SzamolFHT_VALUE", true)] = TextBoxDBTamogatasOsszeg.Text;

            if (insertParTable())
            {
                PageAndBrowserFunctions.windowClosePage(this.Page);
            }
            Session["TempControlHaztartasDataSource"] = dsHaztartas;
        }

        private bool insertParTable()
        {
            string keyFieldNev = "";
            string keyFieldErtek = "";
            if (TextBoxDBKerelem.Text.Length > 0)
            {
                keyFieldNev = ",KerelemID";
                keyFieldErtek = TextBoxDBKerelem.Text;
            }

            if (TextBoxDBFelvetel.Text.Length > 0)
            {
                keyFieldNev = ",EllFelvetelID";
                keyFieldErtek = TextBoxDBFelvetel.Text;
            }

            SqlParameter[] pars = {
                new SqlParameter("@Osszjov",SqlDbType.Decimal),
                new SqlParameter("@FogyasztasiEgys",SqlDbType.Decimal),
                new SqlParameter("@Datum",SqlDbType.VarChar,-1),
                new SqlParameter("@Nagykoru",SqlDbType.Int),
                new SqlParameter("@Kiskoru",SqlDbType.Int),
                new SqlParameter("@Felsohatar",SqlDbType.Decimal),
                new SqlParameter("@Handle",SqlDbType.Int),
                new SqlParameter("@KeyID",SqlDbType.Int)
            };
            pars[0].Value = TextBoxDBCsalOsszJov.Text == string.Empty ? "0" : TextBoxDBCsalOsszJov.Text;
            pars[1].Value = TextBoxDBFogyEgy.Text;
            pars[2].Value = TextBoxDBDatum.Text;
            pars[3].Value = TextBoxDBNagykoru.Text;
            pars[4].Value = TextBoxDBGyermekek.Text;
            pars[5].Value = TextBoxDBCsalJovHat.Text;
            pars[6].Value = TextBoxDBUgyfel.Text;
            // Without a key, @KeyID is DBNull.
            pars[7].Value = keyFieldErtek.Length > 0 ? (object)keyFieldErtek : DBNull.Value;

            string sql = (keyFieldNev.Length > 0 ?
                string.Format("DELETE FROM EllRSzSParameter WHERE {0}=@KeyID;", keyFieldNev.Replace(",",""))
                : "DELETE FROM EllRSzSParameter WHERE Handle=@Handle")
                + string.Format("INSERT INTO EllRSzSParameter (Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar,Handle{0}) VALUES (@Datum,@Osszjov,@Nagykoru,@Kiskoru,@FogyasztasiEgys,@Felsohatar,@Handle{1})",
                keyFieldNev,
                keyFieldNev.Length > 0 ? ",@KeyID" : "");
            try
            {

                DBFuncs.execSql(sql, pars);
            }
            catch (Exception ex)
            {
                string ret = "A számolási paraméterek mentése nem sikerült!";
                // Only admins also see the exception message under the general failure text.
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(this.Page))
                    ret += string.Format("{0}{1}", Environment.NewLine, ex.Message);

                this.MessageControlErrorOsszeg.myInitPage(false, ret, "350", null);
                return false;
            }
            return true;
        }

        /*Page Events-----------------------------------------------------------------------------------------------*/

        private static int dbTipus = -1;
        /// <summary>
        /// Static, so it is shared by every user and request in the application domain. It is set
        /// only on a first GET, and the methods that int.Parse it throw while it is still empty.
        /// </summary>
        public static string csaladFoID =string.Empty;

        /// <summary>
        /// Runs on every request. On a first GET it loads the shared settings and resets the boxes.
        /// It then fills the dsHaztartas parameters and the boxes from Session["SzamolFHT"],
        /// restoring saved figures when possible, and rebuilds the grid and the dynamic controls.
        /// Handlers are wired again, and the applicant's own row is merged in through
        /// HaztartasVagyCsaladTobbiTagja, which also recalculates.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {


            if (!IsPostBack) {
                // dbTipus selects between household and family lookups in
                // btnCsaladTobbiTagja_Click and hides the household button below when 1.
                dbTipus = DBFuncs.getValueFromSql<int>("SELECT ParamInt FROM DBParams WHERE ParamName LIKE 'DBTipus'", null, "ParamInt", new bool?(false), null, 300000);       
                // csaladFoID is the ID of the first SzeRokoniAg row whose name starts with either
                // pattern; it ends up in grid rows, queries and checks across the page.
                csaladFoID = DBFuncs.getValueFromSql<int>("SELECT TOP 1 id FROM SzeRokoniAg AS ag WHERE ag.MEGNEVEZES LIKE 'családf%' OR ag.MEGNEVEZES LIKE 'igénylő%'", null, "id", new bool?(false), null, 300000).ToString();
                if (dbTipus == 1)
                {
                    // The CREATE TABLE only runs while the table is missing and DBParams also
                    // reports type 1, so repeated first loads leave an existing table unchanged.
                    DBFuncs.execSql(@"
                    IF ( SELECT dbo.tableExists('EllRSZSUgyfelParam') ) = 0
                    AND ( SELECT p.ParamInt FROM DBParams AS p WHERE LOWER(p.ParamName) like 'dbtipus' ) = 1
                        CREATE TABLE [dbo].[EllRSZSUgyfelParam] (
                          [ID] int IDENTITY(1, 1) NOT NULL,
                          [UgyfelID] int NOT NULL,
                          [RokoniagID] int NOT NULL,
                          [FelvetelID] int NULL,
                          [KerelemID] int NULL,
                          [EloirasDatum] int NOT NULL,
                          [Fogyegyseg] money NOT NULL,
                          [Fogyatekos] bit NULL,
                          [Fogytam] bit NULL,
                          [Csaladfo] bit CONSTRAINT [DF__EllRSZSUg__Csala__7B7524EE] DEFAULT 0 NULL,
                          [Kiskoru] bit CONSTRAINT [DF__EllRSZSUg__Kisko__7C694927] DEFAULT 0 NULL,
                          [Egyedulallo] bit CONSTRAINT [DF__EllRSZSUg__Egyed__7D5D6D60] DEFAULT 0 NULL,
                          [Jovedelem] money NULL,
                          CONSTRAINT [EllRSZSUgyfelParam_uq] UNIQUE ([UgyfelID], [FelvetelID], [KerelemID], [EloirasDatum]),
                          CONSTRAINT [PK_EllRSzSUgyfelparamID] PRIMARY KEY CLUSTERED ([ID]),
                          CONSTRAINT [EllRSZSUgyfelParam_fk_FelvetelID] FOREIGN KEY ([FelvetelID]) 
                          REFERENCES [dbo].[EllFelvetel] ([FelvetelID]) 
                          ON UPDATE NO ACTION
                          ON DELETE CASCADE,
                          CONSTRAINT [EllRSZSUgyfelParam_fk_KerelemID] FOREIGN KEY ([KerelemID]) 
                          REFERENCES [dbo].[EllKerelem] ([KerelemID]) 
                          ON UPDATE NO ACTION
                          ON DELETE CASCADE,
                          CONSTRAINT [EllRSZSUgyfelParam_fk_RokoniagID] FOREIGN KEY ([RokoniagID]) 
                          REFERENCES [dbo].[SzeRokoniAg] ([ID]) 
                          ON UPDATE NO ACTION
                          ON DELETE NO ACTION,
                          CONSTRAINT [EllRSZSUgyfelParam_fk_UgyfelID] FOREIGN KEY ([UgyfelID]) 
                          REFERENCES [dbo].[SzeUgyfel] ([UgyfelID]) 
                          ON UPDATE NO ACTION
                          ON DELETE NO ACTION
                        )
                        ON [PRIMARY]", null, CommandType.Text, null, 0);
                }
            }

                if (dbTipus == 1)
                {
                    btnHaztartasTobbiTagja.Visible = false;
                }
                               
                if (!IsPostBack)
                {
                    resetControls();
                }

                // Makes sure the session holds the list from
                // Tamogatasok_onk.CreateEllatasSzamolTagok.
                if (Session[Tamogatasok_onk.sessionEllatasSzamolTagok] == null)
                {
                    Session[Tamogatasok_onk.sessionEllatasSzamolTagok] = Tamogatasok_onk.CreateEllatasSzamolTagok();
                }

                if (Session["FelvetelID"] != null)
                {
                    dsHaztartas.SelectParameters["FelvetelID"].DefaultValue = Session["FelvetelID"].ToString();
                }
                
                // The caller's hashtable must contain ELLATOTT, ELLATOTT_NAME, ELLATAS and
                // BEADASDATUM, whose values are converted with ToString without a null check.
                // KERELEMID, FELVETELID and KERELEMBOL are optional.
                object valuesHt = Session["SzamolFHT"];
                Hashtable eaValuesHt = new Hashtable();
                string postbackControlId = Fuggvenyek.Control_Functions.GetPostBackControlId(this);

                bool select_par_nem = false;

                if (valuesHt != null)
                {
                    eaValuesHt = (Hashtable)valuesHt;

                    // Every key that names a dsHaztartas select parameter becomes that parameter's
                    // default; the special keys are then set below.
                    foreach (DictionaryEntry deHt in eaValuesHt)
                    {

                        if (dsHaztartas.SelectParameters[deHt.Key.ToString()] != null)
                        {
                            dsHaztartas.SelectParameters[deHt.Key.ToString()].DefaultValue = deHt.Value.ToString();
                        }
                    }

                    // Looks up the client's Csaladszama for the household query; any failure is
                    // swallowed and the parameter keeps its previous default.
                    try
                    {
                        SqlParameter[] parsCsaladszama = {
                            new SqlParameter("@TagID",SqlDbType.Int)
                        };
                        parsCsaladszama[0].Value = eaValuesHt["ELLATOTT"].ToString();
                        DataTable dtCsaladszama = DBFuncs.getValueFromSql<DataTable>(
                            @"SELECT TOP 1 Csaladszama FROM SzeTag WHERE TagID=@TagID", parsCsaladszama
                        );
                        
                        if (dtCsaladszama != null && dtCsaladszama.Rows.Count>0)
                        {
                            if ( dtCsaladszama.Rows[0]["Csaladszama"].ToString().Length > 0 )
                            {
                                dsHaztartas.SelectParameters["Csaladszama"].DefaultValue = dtCsaladszama.Rows[0]["Csaladszama"].ToString();
                            }
                                                        
                        }
                    }
                    catch (Exception)
                    {
                    }
                    


                    
                    
                    /* A kérelemnél, ha a rsz-s-es önkormányzati támogatás van kiválasztva,
                     * akkor a kérelemből jön az id, ha nincs, akkor a szárazon kódtár torétl hámrmat kér vissza 
                     * minden esetben
                     */


                    if (eaValuesHt["KERELEMID"] == null)
                    {
                        // A missing or empty id is passed as "-1".
                        dsHaztartas.SelectParameters["KerelemID"].DefaultValue = "-1";
                    }
                    else
                    {
                        dsHaztartas.SelectParameters["KerelemID"].DefaultValue = (eaValuesHt["KERELEMID"].ToString() == string.Empty
                                                ? "-1" : eaValuesHt["KERELEMID"].ToString());
                    }



                    if (eaValuesHt["FELVETELID"] == null)
                    {
                        dsHaztartas.SelectParameters["FelvetelID"].DefaultValue = "-1";
                    }
                    else
                    {
                        dsHaztartas.SelectParameters["FelvetelID"].DefaultValue = (eaValuesHt["FELVETELID"].ToString() == string.Empty
                                                ? "-1" : eaValuesHt["FELVETELID"].ToString());
                    }
                    
                    // Runs only after every default above is set, so the rewritten command sees
                    // the final values.
                    DBFuncs.replaceParInSqlCommand(dsHaztartas);

                    TextBoxDBUgyfel.Text = eaValuesHt["ELLATOTT"].ToString();
                    TextBoxDBUgyfelNeve.Text = eaValuesHt["ELLATOTT_NAME"].ToString();
                    TextBoxDBKerelem.Text = (eaValuesHt["KERELEMID"] == null) ? "" : eaValuesHt["KERELEMID"].ToString();

                    if (Session["KerelemID"] != null && Session["KerelemID"].ToString() != string.Empty)
                    {
                        TextBoxDBKerelemID.Text = Session["KerelemID"].ToString();                    
                    }
                    else
                    {
                        TextBoxDBKerelemID.Text = "";
                    }

                    TextBoxDBFelvetel.Text = (eaValuesHt["FELVETELID"] == null) ? "" : eaValuesHt["FELVETELID"].ToString();


                    string kerelembol = null;
                    if (eaValuesHt["KERELEMBOL"] != null)
                    {
                        kerelembol = eaValuesHt["KERELEMBOL"].ToString();
                    }

                    // The ELLATAS code is written into the label first because getPrintTitle reads
                    // the label's text; the next line replaces it with the title, or "" for an
                    // unknown code.
                    LabelCaptionPrintTitle.Text = eaValuesHt["ELLATAS"].ToString();
                    LabelCaptionPrintTitle.Text = getPrintTitle();

                    // Saved figures are restored only on a first GET. select_par_nem true means
                    // nothing was restored, so the income is computed from the database and the
                    // later calculation may overwrite the boxes.
                    if (!IsPostBack)
                    {
                        if (this.TextBoxDBKerelem.Text.Length > 0 ||
                            this.TextBoxDBFelvetel.Text.Length > 0 )
                        {
                            select_par_nem = !selectParTable();
                        }
                        else if (kerelembol!=null)
                        {
                            select_par_nem = !selectParTable(TextBoxDBUgyfel.Text);
                        }
                        else {
                            select_par_nem = true;
                        }

                    }
                    else {
                        select_par_nem = true;
                    }
                    
                    // BEADASDATUM always replaces the date, including one restored by
                    // selectParTable.
                    TextBoxDBDatum.Text = eaValuesHt["BEADASDATUM"].ToString();

                    if (select_par_nem==true)
                    {
                        if (!IsPostBack)
                        {
                            // Income is computed from the database only on a first GET and only
                            // when nothing was restored.
                            TextBoxDBCsalOsszJov.Text = osszJov(TextBoxDBDatum.Text, eaValuesHt["ELLATOTT"].ToString());
                        }

                    }

                    TempControlHaztartas.gombokVisible(false);
                    ImageButtonBrowse.Visible = true;
                    // NyugdMin is re-read for the date on every request that carries the session
                    // values.
                    TextBoxDBNyugdMin.Text = nyugdMin(TextBoxDBDatum.Text);

                    if (eaValuesHt["ELLATAS"] != null)
                    {
                        // Only for ELLATAS "2102" or "2200" are the two checkboxes shown and the
                        // plafon constants loaded; for other codes setRszsKonstansErtekek is not
                        // called here.
                        if (eaValuesHt["ELLATAS"].ToString().Equals("2102") || eaValuesHt["ELLATAS"].ToString().Equals("2200"))
                        {
                            GraphicalCheckBoxFHT.Visible = GraphicalCheckBoxUgyMintFht.Visible = true;
                            setRszsKonstansErtekek();
                        }

                    }

                    // Runs after setRszsKonstansErtekek, so a Szorzo it set is already used.
                    fogyEgysJovAllit();

                }

                // After ImageButtonOK or once a client is picked in TextBoxInPairsUgyfel, the
                // literals wrap the block in a hidden div and the name is copied over.
                if (postbackControlId.Equals("ImageButtonOK") || TextBoxInPairsUgyfel.Text != "")
                {
                    litKezd.Text = "<div style=\"display:none; \">";
                    litVege.Text = "</div>";
                    this.TextBoxDBUgyfelNev.Text = TextBoxInPairsUgyfel.Text;
                }
                else
                {
                    litKezd.Text = "<div class='control_div2'>";
                    litVege.Text = "</div>";
                }

                // The opened connection is what tempInit receives; it is disposed at the end of
                // the using block.
                using (SqlConnection SQLConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!SQLConn.State.Equals(ConnectionState.Open))
                    {
                        SQLConn.Open();
                    }



                    TempControlHaztartas.initPage(this.TempControlokHaztartas, null, true, null, null, false);
                    // ha nem azok a parameterek melyeknek a visszatérése után frissülni NEM kell a aterület
                    if (!postbackControlId.Equals("DropDownListRokoniAgID")
                        && !postbackControlId.Equals("ImageButtonSave")
                        && !postbackControlId.Equals("ImageButtonBrowse")
                        && !postbackControlId.Equals("ImageButtonOK")
                        && !postbackControlId.Equals("ImageButtonClose")
                        && !postbackControlId.Equals("ImageButtonDelete")
                        && !postbackControlId.Equals("btnTajSzamJavit")
                        && !postbackControlId.Equals("GraphicalCheckBoxKiskuru")
                        && !postbackControlId.Equals("GraphicalCheckBoxCsaladfo")
                        && !postbackControlId.Equals("GraphicalCheckBoxEgyedulallo"))
                    {
                        // For postbacks from any other control, the grid is reloaded from
                        // dsHaztartas, keyed by TagID and sorted by RokoniAgID, then Fogyatekos
                        // descending.
                        TempControlHaztartas.basicSetVisible();
                        TempControlHaztartas.tempInit(SQLConn, dsHaztartas, "TagID", "RokoniAgID,Fogyatekos DESC");
                    }

                }


                // The full calculation runs here only when no postback control is identified.
                // feltoltheto is select_par_nem, so figures restored on a first GET are not
                // overwritten.
                if (valuesHt != null && postbackControlId.Length == 0)
                {
                    fogyEgysAllit(select_par_nem);
                    csalJovHat(select_par_nem);
                    tamogatasOsszege(eaValuesHt["BEADASDATUM"].ToString());
                }

                // The grid's own save handler is switched off and onPost takes its place. Handlers
                // added in code do not persist between requests, so they are attached again each
                // time.
                TempControlHaztartas.disableSaveHandler();
                TempControlHaztartas.ButtonSave.Click += new ImageClickEventHandler(onPost);
                TempControlHaztartas.ButtonAdd.Click += new ImageClickEventHandler(onNew);
                TempControlHaztartas.ButtonDelete.Click += new ImageClickEventHandler(onDelete);
                TempControlHaztartas.GridViewtemp.SelectedIndexChanged += onEdit;
                TempControlHaztartas.ButtonCancel.Click += onCancel;

                GraphicalCheckBoxUgyMintFht.AutoPostBack = true;
                GraphicalCheckBoxUgyMintFht.CheckedChanged += GraphicalCheckBoxUgyMintFht_CheckedChanged;

                // The delete-all button and label are recreated on every request with fixed IDs,
                // so that setVisibleDeleteAll can find them and a click on the button reaches
                // onDeleteAll.
                TempControlHaztartas.getPanel().Controls.Add(new LiteralControl(@"<br />"));
                ImageButton imageOK = new ImageButton();//innét imagebuttonok                
                imageOK.ID = "OSSZES_TORLESE";
                imageOK.ImageUrl = Szoc.WinIKSZ.Img_Cancel;
                imageOK.Click += onDeleteAll;
                imageOK.ToolTip = "Összes törlése";
                imageOK.CssClass = "tempPlusControl";
                TempControlHaztartas.getPanel().Controls.Add(imageOK);//add to tempplus

                TempControlHaztartas.getPanel().Controls.Add(new LiteralControl(@"<br />"));

                Label labelOk = new Label();
                labelOk.ID = "OSSZES_TORLESE_LABEL";
                labelOk.Text = "Összes törlése";
                labelOk.CssClass = "tempPlusControl2";
                labelOk.DataBind();

                TempControlHaztartas.getPanel().Controls.Add(labelOk);




                // Links the browse button to a SzeUgyfel picker that fills TextBoxInPairsUgyfel.
                PopupSzeugyfel.myInit(this.BrowseButtonKerelmezo, "SzeUgyfel", TextBoxInPairsUgyfel, "u.Ugyfelid", new Panel[] { this.pnlTempControl });
                TextBoxDBFelvetelID.Text = (Session["FelvetelID"] ?? "").ToString();



                // Merges the applicant as a grid row with RokoniAgID csaladFoID, weight 1 and
                // Fogyatekos 0. It is marked Csaladfo when its household has other members and
                // Egyedulallo otherwise. Through HaztartasVagyCsaladTobbiTagja this recalculates
                // on every request while Session["SzamolUgyfelID"] is set.
                HaztartasVagyCsaladTobbiTagja(@"DECLARE @TagID int SET @TagID = {0}
                    SELECT 
                        TagID
                        ,UgyfelNev
                        ,RokoniAgID
                        ,RokoniAg
                        ,Fogyatekos
                        ,Fogyegyseg
                        ,SzulIdo
	                    ,CASE WHEN ossz > 0 THEN 1 ELSE 0
                        END AS Csaladfo
  	                    ,CASE WHEN ossz = 0 THEN 1 ELSE 0
                        END AS Egyedulallo
                        ,TAJSZAM
                    FROM (SELECT 
                              U.UgyfelID AS TagID
                              ,U.UgyfelNev
                              ," + csaladFoID + @" AS RokoniAgID
                              ,'Családfő' AS RokoniAg
                              ,0 AS Fogyatekos
                              ,1 AS Fogyegyseg
                              ,U.SzulIdo
                              ,U.TAJSZAM
                              ,(SELECT 
                                  COUNT(*)
                              FROM SzeTag AS tag 
                                  LEFT OUTER JOIN SzeRokoniAg AS rokon ON tag.RokoniAgID = rokon.ID
                                  LEFT OUTER JOIN SzeUgyfel AS U ON tag.TagID = U.UgyfelID
                              WHERE 
                                  tag.HaztartasID in (select t.HaztartasID from SzeTag as t where t.TagID = @TagID )
                                  AND tag.TagID <> @TagID) AS ossz
                          FROM SzeUgyfel AS U 
                          WHERE 
                              U.UgyfelID = @TagID ) AS QUERY
                     ORDER BY UgyfelNev");               
                btnCsaladTobbiTagja.Click += this.btnCsaladTobbiTagja_Click;
                GraphicalCheckBoxKiskuru.CheckedChanged += new EventHandler(GraphicalCheckBoxKiskuru_CheckedChanged);
                GraphicalCheckBoxCsaladfo.CheckedChanged += new EventHandler(GraphicalCheckBoxCsaladfo_CheckedChanged);
                GraphicalCheckBoxEgyedulallo.CheckedChanged += new EventHandler(GraphicalCheckBoxEgyedulallo_CheckedChanged);
        }

        /// <summary>
        /// Maps the code held in LabelCaptionPrintTitle to a printed title; an unrecognised code
        /// gives "".
        /// </summary>
        public string getPrintTitle()
        {
            if (LabelCaptionPrintTitle.Text.Equals("2116"))
            {
                return "Foglalkoztatást helyetttesítő támogatás számítása";
            }
            else if (LabelCaptionPrintTitle.Text.Equals("2115"))
            {
                return "Bérpótló juttatás számítása";
            }
            else if (LabelCaptionPrintTitle.Text.Equals("2114"))
            {
                return "Rendelkezésre állási támogatás számítása";
            }
            else if (LabelCaptionPrintTitle.Text.Equals("2102"))
            {
                return "Rendszeres szociális segély számítása";
            }

            return "";
        }

        /// <summary>
        /// Builds the HTML rows of the printed summary from the boxes and the grid. It shows the
        /// name from the first row with RokoniAgID equal to csaladFoID, the member count, the
        /// income per weight, the figures, then every current member sorted by RokoniAgID, weight
        /// descending and name. A final note is added when the amount is below 1.
        /// </summary>
        public string getPrintText()
        {
            string td_kezd = "<td colspan='3'><table><tr>";
            string td_vege = "</tr></table></td>";
            string skeletstr_alap_sor = @"<tr> <td style='width:110mm;height:24px;'>{0}</td> <td align='right' style='width:55mm'>{1}</td><td style='width:15mm' align='left'>{2}</td> </tr> 
 ";

            DataTable dtGridDataSource = TempControlHaztartas.getDataTable();
            string szoc_kerelmezo_neve = "";
            foreach (DataRow r in dtGridDataSource.Rows) {
                if(r["RokoniAgID"]!=DBNull.Value && (int)r["RokoniAgID"]== int.Parse(csaladFoID) ){
                    szoc_kerelmezo_neve = r["UgyfelNev"].ToString();
                    break;
                }
            }

            //adatkitöltés 
            StringBuilder str = new StringBuilder("");

            str.Append(string.Format("<tr style='background-color:#D9FFFF'>" + td_kezd + @" <td style='width:55mm'>{0}</td> <td align='center' style='width:70mm;font-weight:bold;'>{1}</td><td style='width:55mm'>{2}</td>" + td_vege + @" </tr> 
 ", "Kérelmező neve:", szoc_kerelmezo_neve, ""));
            str.Append(string.Format(skeletstr_alap_sor, "Eggyüttlakók száma:", (int.Parse(TextBoxDBNagykoru.Text) + int.Parse(TextBoxDBGyermekek.Text)).ToString(), "&nbspfő"));
            // Income per weight is OsszJov / FogyEgy rounded to two decimals, for example 60000 /
            // 2.8 = 21428.57, then formatted with SeparateNumber. An empty income counts as 0.
            str.Append(string.Format(skeletstr_alap_sor, "Fogyasztási egységre jutó jövedelem:", (Extensions.SeparateNumber(Math.Round(double.Parse((TextBoxDBCsalOsszJov.Text == string.Empty ? "0" : TextBoxDBCsalOsszJov.Text)) / double.Parse(TextBoxDBFogyEgy.Text), 2).ToString(), "# ### ### ### ##0")), "&nbspFt"));
            str.Append(string.Format(skeletstr_alap_sor, "Fogyasztási egység:", TextBoxDBFogyEgy.Text, ""));
            str.Append(string.Format(skeletstr_alap_sor, "Családi jövedelemhatár:", Extensions.SeparateNumber(TextBoxDBCsalJovHat.Text,"# ### ### ### ##0"), "&nbspFt"));
            str.Append(string.Format(skeletstr_alap_sor, "Család összjövedelme:", Extensions.SeparateNumber(TextBoxDBCsalOsszJov.Text, "# ### ### ### ##0"), "&nbspFt"));
            str.Append(string.Format(skeletstr_alap_sor, "Számolt összeg:", Extensions.SeparateNumber(TextBoxDBSzamOsszeg.Text, "# ### ### ### ##0"), "&nbspFt"));

            str.Append(string.Format(skeletstr_alap_sor, "", "", ""));

            str.Append(string.Format(@"<tr style='background-color:#D9FFFF;font-weight:bold;' >" + td_kezd + @" <td style='width:35mm'>{0}</td> <td align='center' style='width:110mm'>{1}</td><td style='width:35mm'>{2}</td>" + td_vege + @" </tr> 
 ", "Név", "Rokoni ág", "Fogyasztási egység"));

            // Select with "1=1" returns every current row in the given order; deleted rows are
            // also checked in the loop.
            DataRow[] drs = dtGridDataSource.Select("1=1", "RokoniAgID ASC, FogyEgyseg DESC, UgyfelNev ASC");
            foreach (DataRow r in drs)
            {
                if (r.RowState == DataRowState.Deleted) continue;
                str.Append(string.Format(@"<tr>" + td_kezd + @" <td style='width:35mm'>{0}</td> <td align='center' style='width:110mm'>{1}</td><td style='width:35mm' align='center'>{2}</td>" + td_vege + @" </tr> 
 ", r["UgyfelNev"], r["RokoniAg"], r["FogyEgyseg"]));
            }

            str.Append(string.Format(skeletstr_alap_sor, "", "", ""));

            str.Append(string.Format(@"<tr style='background-color:#D9FFFF;font-weight:bold;'>" + td_kezd + @" <td style='width:55mm'>{0}</td> <td align='right' style='width:115mm'>{1}</td><td style='width:10mm'>{2}</td>" + td_vege + @" </tr> 
 ", "A támogatás összege:", Extensions.SeparateNumber(TextBoxDBTamogatasOsszeg.Text, "# ### ### ### ##0"), "&nbspFt"));
            // An amount below 1, including "0", adds the line stating the applicant is not
            // eligible.
            if (double.Parse(TextBoxDBTamogatasOsszeg.Text) < 1)
            {
                str.Append(string.Format(@"<tr> <td style='width:110mm;height:24px;'>{0}</td> <td align='right' style='width:55mm;font-size:14px;'>{1}</td><td style='width:15mm' align='left'>{2}</td> </tr> 
 ", "", "<b>Támogatásra nem jogosult</b>", "")); 
            }

            return str.ToString();
        }

        /// <summary>
        /// Swaps the CSS classes of screen_text and print_text to show the print layout;
        /// tempPrintCancel restores the original classes.
        /// </summary>
        protected void tempPrint(object sender, ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentextView";
            print_text.Attributes["class"] = "printtextView";
        }

        /// <summary>
        /// Sends a script to the browser that opens its print dialog.
        /// </summary>
        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            PageAndBrowserFunctions.startJavaScriptStat(this, "window.print();");
        }

        /// <summary>
        /// Restores the screen classes set before tempPrint.
        /// </summary>
        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentext";
            print_text.Attributes["class"] = "printtext";
	    }
    }
}
