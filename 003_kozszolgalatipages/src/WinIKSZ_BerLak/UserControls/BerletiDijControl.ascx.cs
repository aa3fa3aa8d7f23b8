using Fuggvenyek;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.UserControls
{
    /// <summary>
    /// The rent of a letting for one charge month, shown in a popup: the unit price per square metre,
    /// the base rent, the discount of the deductions and increases of that month and the rent that
    /// remains. The user may give a new unit price there (TextNewAlapDij), which the letting page
    /// stores with the charge (BerLakEloiras.NewAlapDij).
    /// </summary>
    public partial class BerletiDijControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// The data of a letting that its rent is worked out from, and the discount of one charge month.
        /// The rules follow the invoice list of
        /// BerLakOsszegekFelvitele: a deduction or increase (Levonas/Noveles, with Szazalek or Osszeg)
        /// counts in the months from its start to its end (no end: open), and the unit price is the
        /// latest new unit price of the charges, or else that of the legal title and comfort level
        /// (BerLakJogcimBesor).
        /// </summary>
        public class BerletiDijAdatok
        {
            public ListItem Jogcim { get; private set; }
            public ListItem Komfortfokozat { get; private set; }
            public string Szobaszam { get; private set; }
            public string Alapterulet { get; private set; }
            /// <summary>The charge month, "yyyy.MM".</summary>
            public string EloirasDatum { get; private set; }
            /// <summary>The first charge of the letting: its rent is the tender's amount when it has one.</summary>
            public bool ElsoEloiras { get; private set; }
            public string PalyazatID { get; private set; }
            /// <summary>The discount in percent of the month (deductions less increases), or empty when none counts.</summary>
            public string Szazalek { get; private set; }
            /// <summary>The discount in forints of the month (deductions less increases), or empty when none counts.</summary>
            public string FixOsszeg { get; private set; }

            public BerletiDijAdatok(ListItem jogcim, ListItem komfortfokozat, string szobaszam, string alapterulet,
                DataTable levonas, DataTable noveles, string eloirasDatum, bool elsoEloiras, string palyazatID = null)
            {
                Jogcim = jogcim;
                Komfortfokozat = komfortfokozat;
                Szobaszam = szobaszam;
                Alapterulet = alapterulet;
                EloirasDatum = honap(eloirasDatum);
                ElsoEloiras = elsoEloiras;
                PalyazatID = palyazatID;

                decimal szazalek = 0, osszeg = 0;
                bool van = false;
                van |= osszegez(levonas, "LevonasKezdete", "LevonasVege", 1, ref szazalek, ref osszeg);
                van |= osszegez(noveles, "NovelesKezdete", "NovelesVege", -1, ref szazalek, ref osszeg);
                Szazalek = van ? Math.Round(szazalek).ToString(CultureInfo.InvariantCulture) : "";
                FixOsszeg = van ? Math.Round(osszeg).ToString(CultureInfo.InvariantCulture) : "";
            }

            /// <summary>"yyyy.MM" of a date text ("2020.09.15", "2020-09", "2020.09.") or of a DateTime; "" when empty.</summary>
            public static string honap(object value)
            {
                if (value == null || value == DBNull.Value) return "";
                if (value is DateTime) return ((DateTime)value).ToString("yyyy.MM", CultureInfo.InvariantCulture);
                string text = value.ToString().Trim().Replace('-', '.');
                return text.Length >= 7 ? text.Substring(0, 7) : text;
            }

            /// <summary>Adds the rows of the table that count in the charge month; whether any did.</summary>
            private bool osszegez(DataTable table, string kezdete, string vege, int elojel, ref decimal szazalek, ref decimal osszeg)
            {
                if (table == null || EloirasDatum.Length == 0) return false;
                bool van = false;
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    string tol = table.Columns.Contains(kezdete) ? honap(row[kezdete]) : "";
                    string ig = table.Columns.Contains(vege) ? honap(row[vege]) : "";
                    if ((tol.Length > 0 && string.CompareOrdinal(tol, EloirasDatum) > 0) || (ig.Length > 0 && string.CompareOrdinal(ig, EloirasDatum) < 0))
                        continue;
                    szazalek += elojel * szam(row, "Szazalek");
                    osszeg += elojel * szam(row, "Osszeg");
                    van = true;
                }
                return van;
            }

            private static decimal szam(DataRow row, string column)
            {
                if (!row.Table.Columns.Contains(column) || row.IsNull(column)) return 0;
                decimal d;
                return decimal.TryParse(row[column].ToString().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
            }

            /// <summary>
            /// The rent of the month from the base rent: less the discount percent of it and the
            /// discount in forints, rounded to forints, never below zero.
            /// </summary>
            public decimal BerletiDij(decimal alapBerletiDij)
            {
                decimal szazalek = Szazalek.Length > 0 ? decimal.Parse(Szazalek, CultureInfo.InvariantCulture) : 0;
                decimal fix = FixOsszeg.Length > 0 ? decimal.Parse(FixOsszeg, CultureInfo.InvariantCulture) : 0;
                decimal dij = Math.Round(alapBerletiDij - alapBerletiDij * szazalek / 100 - fix, MidpointRounding.AwayFromZero);
                return dij < 0 ? 0 : dij;
            }

            /// <summary>
            /// The base rent: for the first charge of a letting from a tender the tender's amount
            /// (when no new unit price is given), otherwise the unit price times the floor area.
            /// </summary>
            public decimal AlapBerletiDij(decimal egysegar, decimal? palyazatOsszeg)
            {
                if (ElsoEloiras && palyazatOsszeg.HasValue) return palyazatOsszeg.Value;
                decimal terulet;
                decimal.TryParse((Alapterulet ?? "").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out terulet);
                return Math.Round(egysegar * terulet, MidpointRounding.AwayFromZero);
            }
        }

        protected System.Web.UI.WebControls.ImageButton ImageButtonShowOsszeg;
        protected System.Web.UI.WebControls.Label LabelShowOsszeg;
        protected System.Web.UI.WebControls.Panel PanelBerletiDij;
        protected System.Web.UI.WebControls.Label LabelUgyfel;
        protected System.Web.UI.WebControls.Label LabelEgysegar;
        protected System.Web.UI.WebControls.Label LabelAlapterulet;
        protected System.Web.UI.WebControls.Label LabelAlapDij;
        protected System.Web.UI.WebControls.Label LabelKedvezmeny;
        protected System.Web.UI.WebControls.Label LabelBerletiDij;
        protected System.Web.UI.WebControls.TextBox TextBoxNewAlapDij;
        protected System.Web.UI.WebControls.ImageButton ImageButtonSaveOsszeg;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCancel;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderBerletiDij;

        /// <summary>Opens the popup: the page works out the data and calls initPage.</summary>
        public System.Web.UI.WebControls.ImageButton ButtonShowOsszeg { get { return ImageButtonShowOsszeg; } }
        /// <summary>Closes the popup; the page takes TextNewAlapDij.</summary>
        public System.Web.UI.WebControls.ImageButton ButtonSaveOsszeg { get { return ImageButtonSaveOsszeg; } }
        public string TextNewAlapDij { get { return TextBoxNewAlapDij.Text; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            ImageButtonSaveOsszeg.Click += (s, a) => ModalPopupExtenderBerletiDij.Hide();
            ImageButtonCancel.Click += (s, a) => ModalPopupExtenderBerletiDij.Hide();
        }

        /// <summary>Works out the rent of the charge month for the tenant and shows it.</summary>
        public void initPage(SqlConnection con, string ugyfelID, BerletiDijAdatok adatok, string newAlapDij)
        {
            int id;
            LabelUgyfel.Text = int.TryParse(ugyfelID, out id)
                ? DBFuncs.getValueFromSqlCon<string>(con, "SELECT UgyfelNev FROM SzeUgyfel WHERE UgyfelID=@UgyfelID", new[] { new SqlParameter("@UgyfelID", id) }, "UgyfelNev")
                : "";

            decimal egysegar = 0;
            if (!decimal.TryParse((newAlapDij ?? "").Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out egysegar))
            {
                int jogcim, komfort;
                if (int.TryParse(adatok.Jogcim == null ? null : adatok.Jogcim.Value, out jogcim) && int.TryParse(adatok.Komfortfokozat == null ? null : adatok.Komfortfokozat.Value, out komfort))
                    egysegar = DBFuncs.getValueFromSqlCon<decimal>(con, "SELECT TOP 1 Osszeg FROM BerLakJogcimBesor WHERE JogcimID=@JogcimID AND KomfortID=@KomfortID",
                        new[] { new SqlParameter("@JogcimID", jogcim), new SqlParameter("@KomfortID", komfort) }, "Osszeg");
            }
            decimal? palyazatOsszeg = null;
            int palyazat;
            if (adatok.ElsoEloiras && (newAlapDij ?? "").Length == 0 && int.TryParse(adatok.PalyazatID, out palyazat))
                palyazatOsszeg = DBFuncs.getValueFromSqlCon<decimal?>(con, "SELECT Osszeg FROM BerLakPalyazat WHERE ID=@ID", new[] { new SqlParameter("@ID", palyazat) }, "Osszeg");

            decimal alap = adatok.AlapBerletiDij(egysegar, palyazatOsszeg);
            LabelEgysegar.Text = egysegar.ToString("0.##", CultureInfo.InvariantCulture) + " Ft/m2";
            LabelAlapterulet.Text = (adatok.Alapterulet ?? "") + " m2";
            LabelAlapDij.Text = alap.ToString("0", CultureInfo.InvariantCulture) + " Ft";
            LabelKedvezmeny.Text = (adatok.Szazalek.Length > 0 ? adatok.Szazalek : "0") + " % + " + (adatok.FixOsszeg.Length > 0 ? adatok.FixOsszeg : "0") + " Ft";
            LabelBerletiDij.Text = adatok.BerletiDij(alap).ToString("0", CultureInfo.InvariantCulture) + " Ft";
            TextBoxNewAlapDij.Text = newAlapDij ?? "";
            ModalPopupExtenderBerletiDij.Show();
        }
    }
}
