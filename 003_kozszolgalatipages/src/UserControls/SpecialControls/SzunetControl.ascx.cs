/*
 * Edits one suspension period of a record and keeps all period rows of that record in a
 * session-cached DataTable. getDataTable fills the cache once from dsMaster. tempLoad copies the
 * cached row whose start falls in the same month as the entered start date into the form, and
 * tempSave replaces that month's row with one built from the form panels. TextBoxDBSzunetKezdete
 * remembers the start date of the period last loaded or saved, so tempSave knows which month's
 * rows tempDelete has to drop first. myInit must run before the reason dropdown, the browse popup
 * and the order-type panel react, and the reason handler decides whether a free-text reason is
 * required.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Fuggvenyek;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.SessionState;
using BelneDex;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class SzunetControl : System.Web.UI.UserControl
    {
        public GraphicalCheckBox SubReady
        {
            get { return GraphicalCheckBoxSubReady; }
        }

        public InputText ElbirAzonControl
        {
            get { return InputTextElbirAzon; }
        }

        /// <summary>
        /// Handlers are attached on every request because event wiring does not survive a postback;
        /// the reason list is filled from the database only on the first load.
        /// </summary>
        public void myInit()
        {
            DropDownListDBElrendelesTip.SelectedIndexChanged += DropDownListDBElrendelesTip_SelectedIndexChanged;

            if (!IsPostBack)
            {
                refreshSzunetOkok();
            }

            BrowseButtonSzunetOkaID.setTargetMyControl(DropDownListDBSzunetOkaID);
            // The popup gets the same query and key column as the dropdown, so a reason picked
            // there matches an item of the list.
            PopupSzunetOkaID.myInitD2(BrowseButtonSzunetOkaID, "EllSzunetOka"
                , DropDownListDBSzunetOkaID, SQL_SZUNETOKOK, "SzunetOkaID", TempControlokSzunet);

            DropDownListDBSzunetOkaID.SelectedIndexChanged += DropDownListDBSzunetOkaID_SelectedIndexChanged;
        }

        private void DropDownListDBSzunetOkaID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A reason counts as other when the selected item has an empty value or its text
            // begins with "egyéb" in any letter case; then the free-text field is shown and
            // required and the dropdown's validator is off, otherwise the reverse.
            bool isOther = (string.IsNullOrEmpty(DropDownListDBSzunetOkaID.SelectedItem.Value) || DropDownListDBSzunetOkaID.SelectedItem.Text.ToLower().StartsWith("egyéb"));
            InputTextSzunetOka.Visible = isOther;
            RVSzunetOkaID.Enabled = !isOther;

            InputTextSzunetOka.Required = isOther;
            Fuggvenyek.Control_Functions.setControlsKotelezoOpcionalis(!isOther, LabelSzunetOkaID2);
        }

        public Panel PanelSzuneteles
        {
            get { return TempControlokSzunet; }
        }

        public Panel PanelElrendelesTipus
        {
            get
            {
                return PanelElrendelesTip;
            }
        }

        public SqlDataSource SqlDataSourceSzunetPlusz
        {
            get
            {
                return dsMaster;
            }
        }

        public string TextSzunetelesKezdete
        {
            get { return InputDateKezdete.GetTextBoxDB.Text; }
        }

        public string TextSzunetelesVege
        {
            get { return InputDateVege.GetTextBoxDB.Text; }
        }


        /// <summary>
        /// Call before saving: the start and end dates are mirrored into the copy text boxes, and a
        /// hidden free-text reason is cleared so text typed while "other" was chosen is not saved
        /// with a listed reason.
        /// </summary>
        public void saveBefore()
        {
            TextBoxDBKezdeteCopy.Text = InputDateKezdete.GetTextBoxDB.Text;
            TextBoxDBVegeCopy.Text = InputDateVege.GetTextBoxDB.Text;

            if (!InputTextSzunetOka.Visible)
            {
                InputTextSzunetOka.reset();
            }
        }

        /// <summary>
        /// Re-applies the reason rules after the dropdown was set in code, where no change event
        /// fires; the handler ignores its arguments, so passing nulls is fine.
        /// </summary>
        public void AfterSelect()
        {
            DropDownListDBSzunetOkaID_SelectedIndexChanged(null, null);
        }

        private static string SQL_SZUNETOKOK = @"select SzunetOkaID,SzunetOka from EllSzunetOka order by 2";

        /// <summary>
        /// The key is constant, so every instance of this control within one session shares the
        /// same cached table.
        /// </summary>
        public static readonly string SESSION_EllSzunetPlusInfo = "SESSION_EllSzunetPlusInfo";

        /// <summary>
        /// On a cache miss the rows are loaded through TempControl.tempLoadCon with dsMaster and
        /// FelvetelID on a new connection and cached; later calls get the cached table whatever
        /// FelvetelID they pass, until resetTable clears it.
        /// </summary>
        public DataTable getDataTable(string FelvetelID)
        {
            object obj = Session[SESSION_EllSzunetPlusInfo];
            DataTable dt = null;
            if (obj == null)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    dt = kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl.tempLoadCon(con, dsMaster
                        , "ID", FelvetelID, new List<string>(), false);
                    Session[SESSION_EllSzunetPlusInfo] = dt;
                }
            }
            else
            {
                dt = (DataTable)obj;
            }

            return dt;
        }

        /// <summary>
        /// Nothing happens while the start date is empty. Otherwise the panels are shown and the
        /// first non-deleted cached row whose formatted SzunetKezdete shares its first seven
        /// characters with the formatted start date is copied into the form; with no such row the
        /// form keeps its values.
        /// </summary>
        public void tempLoad(kozszolgalati.pages.Szoc.WinIKSZ page, params Panel[] myPanel)
        {
            string FelvetelID = TextBoxDBFelvetelID.Text;
            string aktual = InputDateKezdete.GetTextBoxDB.Text;
            string eloiras;

            if (aktual.Length == 0) return;

            foreach (Panel pan in myPanel) pan.Visible = true;

            DataTable dt = getDataTable(FelvetelID);
            eloiras = aktual.ToDateFormat(true, false);
            if (dt != null && dt.Rows.Count > 0)
            {
                var selectSzunteles = dt.AsEnumerable()
                    .Where(items => !items.RowState.Equals(DataRowState.Deleted)
                        && items["SzunetKezdete"].ToString().ToDateFormat(true, false).Substring(0, 7).Equals(eloiras.Substring(0, 7)));

                if (selectSzunteles != null && selectSzunteles.ToArray().Length > 0)
                {
                    DataRow dr = selectSzunteles.ToArray()[0];

                    // Only direct children of each panel are filled, and only InputDate, TextBoxDB
                    // and DropDownListDB controls whose Field names a column of the row.
                    foreach (Panel panel in myPanel)
                    {
                        for (int i = 0; i < panel.Controls.Count; i++)
                        {
                            if (panel.Controls[i] is InputDate)
                            {
                                if (!dr.Table.Columns.Contains(((InputDate)panel.Controls[i]).Field)) continue;
                                TempTables.setControl(null, dr
                                    , ((InputDate)panel.Controls[i]).Field, panel.Controls[i], true);
                            }
                            else if (panel.Controls[i] is TextBoxDB)
                            {
                                if (!dr.Table.Columns.Contains(((TextBoxDB)panel.Controls[i]).Field)) continue;
                                TempTables.setControl(null, dr
                                    , ((TextBoxDB)panel.Controls[i]).Field, panel.Controls[i], true);
                            }
                            else if (panel.Controls[i] is DropDownListDB)
                            {
                                if (!dr.Table.Columns.Contains(((DropDownListDB)panel.Controls[i]).Field)) continue;
                                TempTables.setControl(null, dr
                                    , ((DropDownListDB)panel.Controls[i]).Field, panel.Controls[i], true);
                            }

                        }
                    }
                }
            }
            // Recorded after loading so that a later tempSave replaces this month's row instead of
            // adding a second one.
            TextBoxDBSzunetKezdete.Text = aktual;
            // The loaded order type may differ from the previous one, so the dependent panel's
            // visibility is refreshed.
            ElrendelesTipChanged();
        }

        /// <summary>
        /// A unique-constraint violation is reported as "Ilyen elem már létezik!" and other
        /// constraint errors are thrown on; otherwise the new row is added, the table is flagged
        /// CHANGE = UPDATE and true is returned.
        /// </summary>
        public bool tempSave(string FelvetelID, params Panel[] myPanel)
        {
            string aktual = InputDateKezdete.GetTextBoxDB.Text;
            try
            {
                DataTable dt = getDataTable(FelvetelID);
                if (TextBoxDBSzunetKezdete.Text.Length > 0) //Ha van aktuális időszak
                {
                    // tempDelete stores a new table in the session instead of changing dt, so the
                    // table has to be read back from the session afterwards.
                    tempDelete(dt);
                    dt = (Session[SESSION_EllSzunetPlusInfo] != null) ? (DataTable)Session[SESSION_EllSzunetPlusInfo] : null;
                }
                // Set before the row is added, so the next save targets this month.
                TextBoxDBSzunetKezdete.Text = aktual;
                dt = TempTables.TempTable_Add_NewRow(dt, myPanel);
                dt.ExtendedProperties["CHANGE"] = "UPDATE";

                Session[SESSION_EllSzunetPlusInfo] = dt;
            }
            catch (ConstraintException ex)
            {
                if (!(ex.ToString().ToLower().IndexOf("unique") < 0))
                {
                    throw (new Exception("Ilyen elem már létezik!"));
                }
                else
                    throw (ex);
            }

            return true;
        }

        /// <summary>
        /// Uses the given table or else the cached one, and does nothing when it is missing or
        /// empty or no period start is recorded.
        /// </summary>
        public void tempDelete(DataTable dt = null)
        {
            DataTable dtDEl = dt == null ? (Session[SESSION_EllSzunetPlusInfo] != null ? (DataTable)Session[SESSION_EllSzunetPlusInfo] : null) : dt;

            if (dtDEl != null && dtDEl.Rows.Count > 0 && TextBoxDBSzunetKezdete.Text.Length > 0)
            {
                string aktual = TextBoxDBSzunetKezdete.Text.ToDateFormat(true, false);


                // Keeps every row whose start falls in another month; unlike tempLoad, deleted
                // rows are not filtered out.
                var rows = dtDEl.AsEnumerable()
                    .Where(dr => !aktual.Substring(0, 7).Equals(dr["SzunetKezdete"].ToString().ToDateFormat(true, false).Substring(0, 7)));

                // The cache is replaced by a new table; with no rows left it is an empty copy of
                // the schema, and only the ID extended property is carried over.
                DataTable dtModDelIns = rows.Count() > 0 ? rows.CopyToDataTable() : dtDEl.Clone();
                dtModDelIns.ExtendedProperties["ID"] = (dtDEl.ExtendedProperties["ID"] ?? "").ToString();

                Session[SESSION_EllSzunetPlusInfo] = dtModDelIns;
            }
        }

        /// <summary>
        /// Drops the cache and reloads it at once, so following reads see the database rows for
        /// FelvetelID.
        /// </summary>
        public void resetTable(string FelvetelID)
        {
            Session[SESSION_EllSzunetPlusInfo] = null;
            getDataTable(FelvetelID);
        }

        public bool isDataTable()
        {
            return Session[SESSION_EllSzunetPlusInfo] != null ;
        }


        /*
         *      Elrendelés típusa
         */
        private void DropDownListDBElrendelesTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            ElrendelesTipChanged();
        }

        public void ElrendelesTipChanged()
        {
            // The dependent panel is shown only while the second item (index 1) is selected.
            PanelElrendelesTip.Visible = DropDownListDBElrendelesTip.SelectedIndex == 1;
        }


        public void refreshSzunetOkok()
        {
            Fuggvenyek.Control_Functions.fillControl(DropDownListDBSzunetOkaID, SQL_SZUNETOKOK, "SzunetOkaID", "SzunetOka", true);
        }

    }


}
