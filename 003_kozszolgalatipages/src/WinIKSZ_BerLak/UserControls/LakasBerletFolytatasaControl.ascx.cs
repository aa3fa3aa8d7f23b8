using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.UserControls
{
    /// <summary>
    /// The continuation of a terminated lease (lakásbérleti jog folytatása): one of the co-tenants who
    /// holds a co-tenant contract (BerLakBerloTars.Szerzodes) and whose tenancy has not ended is
    /// chosen, and a new letting of the same flat is made for that person, linked to the old one
    /// (the new one's ElozmenyID, the old one's FolytatoID). The new letting's ID is left in the page
    /// store under "Kesz" for the letting page, which reads it on the same click.
    /// </summary>
    public partial class LakasBerletFolytatasaControl : System.Web.UI.UserControl
    {
        protected ImageButton ImageButtonShowFolytat;
        protected Label LabelShowFolytat;
        protected Panel PanelFolytat;
        protected RadioButtonList RadioButtonListBerlotarsak;
        protected ImageButton ImageButtonFolytatOk;
        protected ImageButton ImageButtonFolytatCancel;
        protected HiddenField HiddenFieldBerbeAdasID;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderFolytat;

        public ImageButton ButtonShowFolytat { get { return ImageButtonShowFolytat; } }
        public ImageButton ButtonFolytatOk { get { return ImageButtonFolytatOk; } }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Wired here, before the page's Load wires its own handler to the same button, so that
            // the new letting is made before the page reads it.
            ImageButtonFolytatOk.Click += ButtonFolytatOk_Click;
            ImageButtonFolytatCancel.Click += (s, a) => ModalPopupExtenderFolytat.Hide();
        }

        /// <summary>
        /// The co-tenants of the letting that may continue it: those with a contract whose tenancy
        /// has not ended by today.
        /// </summary>
        public static DataRow[] Folytathatok(DataTable csaladtagok, DateTime ma)
        {
            if (csaladtagok == null) return new DataRow[0];
            return csaladtagok.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted
                && csaladtagok.Columns.Contains("Szerzodes") && !row.IsNull("Szerzodes") && Convert.ToBoolean(row["Szerzodes"], CultureInfo.InvariantCulture)
                && !row.IsNull("UgyfelID")
                && (!csaladtagok.Columns.Contains("Vege") || row.IsNull("Vege") || row["Vege"].ToString().Length == 0 || Convert.ToDateTime(row["Vege"], CultureInfo.GetCultureInfo("hu-HU")) > ma)).ToArray();
        }

        /// <summary>Offers the co-tenants that may continue the letting; none: NincsTarsBerloException.</summary>
        public void initPage(DataTable csaladtagok, string berbeAdasID)
        {
            DataRow[] rows = Folytathatok(csaladtagok, DateTime.Today);
            if (rows.Length == 0) throw new berlak_pages.BerbeAdas.NincsTarsBerloException();
            RadioButtonListBerlotarsak.Items.Clear();
            foreach (DataRow row in rows)
            {
                string nev = csaladtagok.Columns.Contains("UgyfelNev") ? row["UgyfelNev"].ToString() : row["UgyfelID"].ToString();
                RadioButtonListBerlotarsak.Items.Add(new ListItem(nev, row["UgyfelID"].ToString()));
            }
            RadioButtonListBerlotarsak.SelectedIndex = 0;
            HiddenFieldBerbeAdasID.Value = berbeAdasID;
            ModalPopupExtenderFolytat.Show();
        }

        private void ButtonFolytatOk_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int regi, ugyfel;
            if (!int.TryParse(HiddenFieldBerbeAdasID.Value, out regi) || !int.TryParse(RadioButtonListBerlotarsak.SelectedValue, out ugyfel)) return;
            string sql = @"INSERT INTO BerLakBerbeAdas (UgyfelID,LakasID,JogcimID,UgyintezoID,RogzitoID,ElozmenyID)
                    SELECT @UgyfelID,LakasID,JogcimID,UgyintezoID,@RogzitoID,ID FROM BerLakBerbeAdas WHERE ID=@ID AND FolytatoID IS NULL;
                DECLARE @UjID INT = SCOPE_IDENTITY();
                UPDATE BerLakBerbeAdas SET FolytatoID=@UjID WHERE ID=@ID AND @UjID IS NOT NULL;
                SELECT @UjID AS UjID;";
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                string uj = DBFuncs.getValueFromSqlCon<string>(con, sql, new[] {
                    new SqlParameter("@UgyfelID", ugyfel), new SqlParameter("@ID", regi),
                    new SqlParameter("@RogzitoID", (object)WinIKSZ.getUserStatic(Page) ?? DBNull.Value) }, "UjID");
                if (!string.IsNullOrEmpty(uj))
                    ServerVariables.Store.storeLocalParamsWithPars<string>(Page, null, WinIKSZ.getModulIDStat().ToString(), uj, "Kesz");
            }
            ModalPopupExtenderFolytat.Hide();
        }

        /// <summary>
        /// The SQL that takes a continuation back, to run with the deletion (torles) or the rejection
        /// of the continuing letting id: the former letting elozmenyID is no longer continued; a
        /// rejected continuing letting also drops its link to it.
        /// </summary>
        public static string GetVisszavonSQL(string id, string elozmenyID, bool torles)
        {
            long uj, regi;
            if (!long.TryParse(id, out uj) || !long.TryParse(elozmenyID, out regi)) return "";
            string sql = string.Format(CultureInfo.InvariantCulture, "UPDATE BerLakBerbeAdas SET FolytatoID=NULL WHERE ID={0} AND FolytatoID={1};", regi, uj);
            if (!torles)
                sql += string.Format(CultureInfo.InvariantCulture, "UPDATE BerLakBerbeAdas SET ElozmenyID=NULL WHERE ID={0};", uj);
            return sql;
        }
    }
}
