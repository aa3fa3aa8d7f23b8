/*
 * Edits the EllKozgyogy record for one FelvetelID and shows a summary of the latest review row.
 * loadFromSql clears both panels and reads the main row into the base fields. It then picks the
 * review data from the DataTable passed in. setTempTable works the other way: it packs the current
 * field values into a one-row DataTable in Session and registers it with the MasterControl under
 * the key that SetPostID uses later. The review panel is visible only when at least one of its
 * summary fields holds a value.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Linq;
using kozszolgalati.pages.Szoc;
using System.Data.SqlClient;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class KozgyogyControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Used only to build the KozgyogyID key.
        /// </summary>
        public static string PARS_TEMPC = "EllKozgyogy";

        #region Properties
        /// <summary>
        /// Yields "SESSION_EllKozgyogy". The same string serves as the Session key, the temp-table
        /// ID and the data-table name, so SetPostID finds the entry that setTempTable registered.
        /// </summary>
        private string KozgyogyID
        {
            get
            {
                return "SESSION_" + PARS_TEMPC;
            }
        }

        public string DateErvClientID
        {
            get
            {
                return InputDateErv.GetTextBoxDB.ClientID;
            }
        }

        public InputDate DateErv
        {
            get
            {
                return this.InputDateErv;
            }
        }

        public string DateVegeClientID
        {
            get
            {
                return InputDateGyogyszerKer.GetTextBoxDB.ClientID;
            }
        }

        public bool TextEnabled
        {
            get
            {
                return PanelAlapAdatok.Enabled;
            }
            set
            {
                PanelAlapAdatok.Enabled = value;
            }
        }
        #endregion

        #region Inicializalas
        public Panel GetPanelAlapAdatok()
        {
            return PanelAlapAdatok;
        }
        public Panel GetPanelFelulvizsgalat()
        {
            return PanelFelulvizsgalat;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void loadFromSql(SqlConnection con, string FelvetelID, DataTable FelulVizsg)
        {
            int felvetelId;
            // TryParse yields 0 for non-numeric text, and the query then looks up FelvetelID 0.
            // Only the parsed integer reaches the SQL text.
            Int32.TryParse(FelvetelID, out felvetelId);
            string sql = String.Format(@"
                SELECT 
                    ErvenyesegDatuma,GyogyszerKeretDatuma,IgazolvanySzama,EgyeniGyKeret,Koltsege,SzakhatosagKelte,SzakhatosagSzama,EsetiKeret,ElozoIgazolvanyLejarta
                FROM EllKozgyogy WHERE FelvetelID={0}", felvetelId);

            // Clears both panels first, so values from a previous record do not remain when no row
            // is found. Passing true leaves visibility to be recalculated below.
            resetControl(true);

            DataRow Main = null;
            var Res = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
            if (Res != null && Res.Rows.Count > 0)
            {
                // Only the first row is used. When there is no row, Main stays null.
                Main = Res.Rows[0];
            }

            loadFromSql(Main, FelulVizsg);
        }

        private void loadFromSql(DataRow Main, DataTable FelulVizsg)
        {
            // With no main row, the fields stay cleared and no review data is loaded, so the
            // review panel ends up hidden.
            if (Main != null)
            {
                // Date columns pass through ToDateFormat for display. The other columns show their
                // raw string form.
                InputDateErv.Text = Main["ErvenyesegDatuma"].ToString().ToDateFormat(true);
                InputDateGyogyszerKer.Text = Main["GyogyszerKeretDatuma"].ToString().ToDateFormat(true);
                InputTextSimpleIgazolvanySzama.Text = Main["IgazolvanySzama"].ToString();
                InputTextEgyeniGyKeret.Text = Main["EgyeniGyKeret"].ToString();
                InputTextSimpleKoltsege.Text = Main["Koltsege"].ToString();
                InputDateSzakhatosagKelte.Text = Main["SzakhatosagKelte"].ToString().ToDateFormat(true);
                InputTextSimpleSzakhatosagSzama.Text = Main["SzakhatosagSzama"].ToString();
                InputTextEsetiKeret.Text = Main["EsetiKeret"].ToString();
                InputDateElozoIgazolvanyLejarta.Text = Main["ElozoIgazolvanyLejarta"].ToString().ToDateFormat(true);

                loadFromTempFelulvizsgalat(FelulVizsg);
            }
            setVisibleToPanelFelulvizsgalat(true);
            isVisibleSettings(true);
        }

        public void refreshFelulV(DataTable FelulVizsg)
        {
            // Clears only the review panel and leaves the base fields as they were edited.
            Classes.Controls_Muveletek.ControlDefault(PanelFelulvizsgalat);
            loadFromTempFelulvizsgalat(FelulVizsg);
            setVisibleToPanelFelulvizsgalat(true);
        }

        private void loadFromTempFelulvizsgalat(DataTable FelulVizsg)
        {
            if (FelulVizsg != null && FelulVizsg.Rows.Count > 0)
            {
                // Skips deleted rows and rows with an empty EgyeniGyKeret, then sorts descending
                // by the formatted Datum text. The first row is the one shown.
                var Last = FelulVizsg.AsEnumerable().Where(item => item.RowState != DataRowState.Deleted && item["EgyeniGyKeret"].ToString().Length > 0).OrderByDescending(item => item["Datum"].ToString().ToDateFormat(true));
                if (Last != null && Last.Count() > 0)
                {
                    // Copied into a DataTable so that the first row can be read by index.
                    var Last2 = Last.CopyToDataTable();

                    InputTextSimpleFelEgyeniGyKeret.Text = Last2.Rows[0]["EgyeniGyKeret"].ToString();
                    InputTextSimpleFelKoltsege.Text = Last2.Rows[0]["Koltsege"].ToString();
                    InputDateFelSzakhatosagKelte.Text = Last2.Rows[0]["SzakhatosagKelte"].ToString().ToDateFormat(true);
                    InputTextSimpleFelSzakhatosagSzama.Text = Last2.Rows[0]["SzakhatosagSzama"].ToString();
                    InputDateTovabbFoly.Text = Last2.Rows[0]["TovabbDatum"].ToString().ToDateFormat(true);
                }
            }
        }

        /// <summary>
        /// Tells whether FelulvGyoKeret differs by more than 999 from the latest EgyeniGyKeret
        /// dated before FelulvDate. The candidates are the live review rows plus one added row for
        /// MegallGyKeret at MegallDate. For example, a value of 5000 against a previous 3800 gives
        /// a difference of 1200 and returns true. Against 4500, the difference is 500 and the
        /// result is false.
        /// </summary>
        private bool getBeforeValue(DataTable FelulVizsg, int MegallGyKeret, DateTime MegallDate, string FelulvGyoKeret, DateTime FelulvDate)
        {
            // An empty value counts as 0. Non-numeric text makes Int32.Parse throw.
            int EdelmeMost = FelulvGyoKeret.Length == 0 ? 0 : Int32.Parse(FelulvGyoKeret);

            // With no review rows, the method returns false without looking at MegallGyKeret.
            if (FelulVizsg != null && FelulVizsg.Rows.Count > 0)
            {
                DataTable new_Table = new DataTable();
                new_Table.Columns.Add("FVizsgID", typeof(int));
                new_Table.Columns.Add("EgyeniGyKeret", typeof(int));
                new_Table.Columns.Add("Datum", typeof(DateTime));

                // Projects each live row into the three-column schema. Datum is read as
                // non-nullable, so a row with a null Datum throws here.
                var New = FelulVizsg.AsEnumerable()
                    .Where(item => item.RowState != DataRowState.Deleted)
                    .Select(item => new_Table.LoadDataRow(new object[] { item.Field<int?>("FVizsgID"), item.Field<int?>("EgyeniGyKeret"), item.Field<DateTime>("Datum") }, false))
                    .CopyToDataTable();

                DataRow Uj = New.NewRow();
                // The FVizsgID of the added row plays no part in the comparison below.
                Uj["FVizsgID"] = -5;
                Uj["EgyeniGyKeret"] = MegallGyKeret;
                Uj["Datum"] = MegallDate;
                New.Rows.Add(Uj);

                // Keeps rows dated strictly before FelulvDate with a non-empty EgyeniGyKeret,
                // sorted descending by the formatted date text. The first one is taken as the
                // preceding value.
                EnumerableRowCollection<DataRow> Last = New.AsEnumerable().OrderByDescending(item => item["Datum"].ToString().ToDateFormat(true))
                    .Where(item => item["Datum"].ToString().ToDate() < FelulvDate && item["EgyeniGyKeret"].ToString().Length > 0);

                if (Last != null && Last.Count() > 0)
                {
                    int EdelmeMegelozo = Int32.Parse(Last.ToArray()[0]["EgyeniGyKeret"].ToString());
                    return (Math.Abs(EdelmeMost - EdelmeMegelozo) > 999);
                }
            }

            return false;
        }

        /// <summary>
        /// Both calls clear both panels. With edit false, the review panel is also hidden; with
        /// edit true, visibility is left for the caller to recalculate.
        /// </summary>
        public void resetControl(bool edit)
        {
            Classes.Controls_Muveletek.ControlDefault(PanelAlapAdatok, PanelFelulvizsgalat);

            if (!edit)
            {
                setVisibleToPanelFelulvizsgalat(false);
                isVisibleSettings(false);
            }
        }

        public void isVisibleSettings(bool pars)
        {
            // Assigns the four inputs to the shared "ValidNone" validation group.
            InputDateGyogyszerKer.ValidationGroup = InputDateErv.ValidationGroup = InputTextEgyeniGyKeret.ValidationGroup = InputTextEsetiKeret.ValidationGroup = "ValidNone";
        }

        public void loadElozoLejarta(SqlConnection con, string UgyfelID)
        {
            int ugyfelId;
            Int32.TryParse(UgyfelID, out ugyfelId);
            // Takes the row with the highest FelvetelID among this client's rows that have the
            // fixed EllformaID value. A non-numeric UgyfelID is looked up as 0.
            string sql = String.Format("SELECT TOP 1 MegszunesDatuma FROM EllFelvetel WHERE UgyfelID={0} AND EllformaID=2210 ORDER BY FelvetelID DESC", ugyfelId);

            var Res = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
            // When nothing matches, the field keeps its current value.
            if (Res != null && Res.Rows.Count > 0)
            {
                InputDateElozoIgazolvanyLejarta.Text = Res.Rows[0]["MegszunesDatuma"].ToString().ToDateFormat(true);
            }
        }
        #endregion


        public void SetPostID(MasterControl mc, string PostID)
        {
            // Looks up the temp entry under KozgyogyID, the key that setTempTable registers.
            TempOperation Itemm = mc.getItemTempTable(KozgyogyID);
            Itemm.setPostID(PostID);
        }


        /// <summary>
        /// Builds a one-row table that mirrors EllKozgyogy from the inputs. An empty input leaves
        /// DBNull in its column.
        /// </summary>
        public bool setTempTable(MasterControl mc, WinIKSZ master, string selectedID = null)
        {
            DataTable new_Table = new DataTable();
            new_Table.Columns.Add("ID", typeof(Int32));
            new_Table.Columns.Add("FelvetelID", typeof(Int32));
            new_Table.Columns.Add("ErvenyesegDatuma", typeof(DateTime));
            new_Table.Columns.Add("GyogyszerKeretDatuma", typeof(DateTime));
            new_Table.Columns.Add("IgazolvanySzama", typeof(String));
            new_Table.Columns.Add("EgyeniGyKeret", typeof(Int32));
            new_Table.Columns.Add("Koltsege", typeof(Int32));
            new_Table.Columns.Add("SzakhatosagKelte", typeof(DateTime));
            new_Table.Columns.Add("SzakhatosagSzama", typeof(String));
            new_Table.Columns.Add("EsetiKeret", typeof(Int32));
            new_Table.Columns.Add("ElozoIgazolvanyLejarta", typeof(DateTime));

            DataRow Uj = new_Table.NewRow();

            if (!String.IsNullOrEmpty(selectedID))
            {
                Uj["FelvetelID"] = Int32.Parse(selectedID);
            }
            // Number fields use Int32.Parse, so non-numeric text throws. The DataTable converts
            // date texts to DateTime on assignment and throws for text it can't convert.
            if (InputTextEgyeniGyKeret.Text.Length > 0) { Uj["EgyeniGyKeret"] = Int32.Parse(InputTextEgyeniGyKeret.Text); }
            if (InputTextSimpleKoltsege.Text.Length > 0) { Uj["Koltsege"] = Int32.Parse(InputTextSimpleKoltsege.Text); }
            if (InputTextEsetiKeret.Text.Length > 0) { Uj["EsetiKeret"] = Int32.Parse(InputTextEsetiKeret.Text); }
            if (!String.IsNullOrEmpty(InputDateErv.Text)) { Uj["ErvenyesegDatuma"] = InputDateErv.Text; }
            if (!String.IsNullOrEmpty(InputDateGyogyszerKer.Text)) { Uj["GyogyszerKeretDatuma"] = InputDateGyogyszerKer.Text; }
            if (!String.IsNullOrEmpty(InputDateSzakhatosagKelte.Text)) { Uj["SzakhatosagKelte"] = InputDateSzakhatosagKelte.Text; }
            if (!String.IsNullOrEmpty(InputTextSimpleIgazolvanySzama.Text)) { Uj["IgazolvanySzama"] = InputTextSimpleIgazolvanySzama.Text; }
            if (!String.IsNullOrEmpty(InputTextSimpleSzakhatosagSzama.Text)) { Uj["SzakhatosagSzama"] = InputTextSimpleSzakhatosagSzama.Text; }
            if (!String.IsNullOrEmpty(InputDateElozoIgazolvanyLejarta.Text)) { Uj["ElozoIgazolvanyLejarta"] = InputDateElozoIgazolvanyLejarta.Text; }

            new_Table.Rows.Add(Uj);
            // Stored in Session under KozgyogyID, the same name passed below as
            // SessionDataTableName.
            Session[KozgyogyID] = new_Table;

            mc.putListTempTable(new TempOperation(KozgyogyID, new TempControl()
            {
                ID = KozgyogyID,
                SessionDataTableName = KozgyogyID
            }, new SqlDataSource()
            {
                SelectCommand = @"SELECT FelvetelID,ErvenyesegDatuma,GyogyszerKeretDatuma,IgazolvanySzama,EgyeniGyKeret,Koltsege,SzakhatosagKelte,SzakhatosagSzama,EsetiKeret,ElozoIgazolvanyLejarta 
                                          FROM EllKozgyogy
                                          WHERE FelvetelID=@FelvetelID",
                UpdateCommand = "FelvetelID,ErvenyesegDatuma,GyogyszerKeretDatuma,IgazolvanySzama,EgyeniGyKeret,Koltsege,SzakhatosagKelte,SzakhatosagSzama,EsetiKeret,ElozoIgazolvanyLejarta"
            }, "EllKozgyogy", "FelvetelID", "ID", master, false, selectedID));
            // The result is always true.
            return true;
        }

        private void setVisibleToPanelFelulvizsgalat(bool edit)
        {
            // The panel is visible only in edit mode and when any of the four summary fields has a
            // value; InputDateTovabbFoly alone does not count. For example, if only the review
            // cost holds "1200", the panel shows.
            bool Vis = (edit && (InputTextSimpleFelEgyeniGyKeret.Text.Length > 0 || InputTextSimpleFelKoltsege.Text.Length > 0 || InputDateFelSzakhatosagKelte.Text.Length > 0 || InputTextSimpleFelSzakhatosagSzama.Text.Length > 0));
            PanelFelulvizsgalat.Visible = Vis;
        }
    }
}
