/*
 * Collects list rows from every configured database into one DataTable, and keeps the list page's
 * filter controls filled and in step. selectAllDatabase runs one formatted query for each row that
 * Databases.getDatabase returns. On request it narrows each query by the jogcim checkboxes that
 * plusWhere and databaseWhere read from PanelJogcimek, with getDatabaseName tying each checkbox
 * list to its database. The rows are merged, optionally sorted, and empty results surface as
 * private exceptions. The other members fill dropdowns from the database or from static arrays,
 * build a date expression for SQL, and show the reason dropdowns and their shared label according
 * to the selected status.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Fuggvenyek;
using System.Data.Common;
using AjaxControlToolkit;
using kozszolgalati.pages.WinIKSZ_Szoc.Listazas;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class ListakJaras : System.Web.UI.Page
    {
        /// <summary>
        /// Each row pairs a display label with a short code; dataSourceCharge loads this array into
        /// the decision type dropdown and UgyletTipusa below into the case type dropdown.
        /// </summary>
        public static readonly string[,] DontesTipusa = { { "Továbbfolyósító", "T" }, { "Megszüntető", "M" } };
        public static readonly string[,] UgyletTipusa = { { "Hivatalból induló", "PTLFELH" }, { "Ügyfél által indított", "PTLFELU" }, { "Egyéb szerv által indított", "PTLFELE" } };

        /// <summary>
        /// Marker exceptions with no payload, private to this page; selectAllDatabase and plusWhere
        /// throw them so a caller can tell apart a missing database list, an empty result and a
        /// database with nothing ticked.
        /// </summary>
        private class NincsJogcimException : Exception { }
        private class NincsAdatException : Exception { }
        private class NincsAdatBazisException : Exception { }
        private class NincsEsedekesDatumException : Exception { }

        private string UgyintezoID = null;

        /// <summary>
        /// Runs sql once per database and stacks the rows. sql is a format string: {0} gets the
        /// running row count from earlier databases, {1} a literal column with the database's
        /// display name aliased db, and {2}, if present, the jogcim condition, which is otherwise
        /// appended at the end. With excel the comma comes after that column instead of before it.
        /// Throws NincsAdatBazisException when there are no databases and NincsAdatException when
        /// no rows come back.
        /// </summary>
        private DataTable selectAllDatabase(string sql, bool database_where, string order, bool excel = false)
        {
            DataTable tab_dbs = Databases.getDatabase();//adatbázis lista
            DataTable tab_all = null;
            int record_num = 0;// no_row - formnál kell mértnysaroksorokhoz
            if (tab_dbs != null && tab_dbs.Rows.Count > 0)
            {
                foreach (DataRow row_db in tab_dbs.Rows)
                {
                    string connect = row_db["Connection"].ToString();
                    string db_id = row_db["Id"].ToString();
                    string plus_column = (excel ? "" : ",") + "'" + row_db["Name"].ToString() + "' AS db" + (excel ? "," : "");
                    string database = row_db["DatabaseName"].ToString();
                    // NincsJogcimException from plusWhere is not caught here, so it ends the whole
                    // loop instead of skipping this database.
                    string db_where = database_where ? plusWhere(tab_dbs, database) : "";

                    if (db_where == null) continue;
                    string plus = "";
                    if (sql.IndexOf("{2}") < 0)
                    {
                        // Without a {2} slot the condition is appended, so such sql must end where
                        // an " AND ..." clause can follow.
                        plus = string.Format(sql, record_num, plus_column);
                        plus += db_where; 
                    }
                    else { 
                        plus = string.Format(sql, record_num, plus_column, db_where); 
                    }
                    DataTable tab_act = DBFuncs.getValueFromSqlConnect<DataTable>(new SqlConnection(connect), plus);// egy adatbázis rekordjai
                    // Counted after each query, so the next database's {0} continues the
                    // numbering; for example, 10 rows from the first database make the second
                    // query start at 10. A null result adds nothing.
                    record_num += tab_act == null ? 0 : tab_act.Rows.Count;

                    // The first non-null result is copied to become the accumulator. Later results
                    // are merged into it, which appends rows, or updates rows with the same key
                    // when the table has a primary key.
                    if (tab_all == null && tab_act != null)
                    {
                        tab_all = tab_act.Copy();
                    }
                    else if (tab_act != null)
                    {
                        tab_all.Merge(tab_act);
                    }
                }
                if (tab_all != null && tab_all.Rows.Count > 0 && !string.IsNullOrEmpty(order))
                {
                    // The filter 1=1 keeps every row, so Select only applies the sort in order,
                    // and CopyToDataTable turns the sorted rows back into a table.
                    tab_all = tab_all.Select("1=1", order).CopyToDataTable();
                }
            }
            else { throw new NincsAdatBazisException(); }// nem lehet raszedni Adatbázisok control
            if (tab_all == null || tab_all.Rows.Count == 0) { throw new NincsAdatException(); }
            return tab_all;
        }
        /// <summary>
        /// Turns the checkbox selection for one database into a condition on F.JogcimID. Example:
        /// ticked values 5 and 7 give "-1,5,7" from databaseWhere, and Substring(3) drops the "-1,"
        /// prefix, leaving " AND F.JogcimID IN (5,7)".
        /// </summary>
        private string plusWhere(DataTable table, string database)
        {
            string db_where = databaseWhere(PanelJogcimek, table, database) ?? "";
            // "-1" alone means the database's checkbox list was found but none of its items is
            // selected.
            if (db_where == "-1") { throw new NincsJogcimException(); }
            if (!string.IsNullOrEmpty(db_where))
            {
                db_where = db_where.Substring(3);
                db_where = string.Format(" AND F.JogcimID IN ({0})", db_where);
            }
            else
            {
                // Reached when databaseWhere found no checkbox list for this database.
                db_where = string.Format(" AND F.JogcimID IN (-1)");
            }
            return db_where;
        }
        /// <summary>
        /// Walks the panel's controls in order. A LiteralControl naming the requested database sets
        /// dbname, and the first non-empty CheckBoxList after it gives the result: "-1" plus
        /// ",value" for each selected item. null means no such list was reached.
        /// </summary>
        private string databaseWhere(Panel pan, DataTable table, string database)
        {//megnézi, hogy a listában az adott adatbázishoz tartozó checkboxok közül melyik van bepipálva
            string dbname = null;
            string jogcim = "-1";
            // An empty panel is handed to jogcimRefresh before the walk starts.
            if (pan.Controls.Count == 0) { jogcimRefresh(pan, false); }
            foreach (Control con in pan.Controls)
            {
                if (con is LiteralControl)
                {
                    // The ?? keeps an earlier match, so literals for other databases that come
                    // later do not clear dbname.
                    dbname = getDatabaseName(table, ((LiteralControl)con).Text, database) ?? dbname;
                }
                else if (con is CheckBoxList && dbname != null)
                {
                    // Empty lists are passed over, and the search goes on with the next control.
                    if (((CheckBoxList)con).Items.Count > 0)
                    {
                        foreach (ListItem li in ((CheckBoxList)con).Items)
                        {
                            if (li.Selected) jogcim += "," + li.Value.ToString();
                        }
                        return jogcim;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns database when a row has that DatabaseName and its Name, wrapped in &lt;b&gt;
        /// tags, contains full_name. Example: the Name Alpha gives "&lt;b&gt;Alpha&lt;/b&gt;",
        /// which a literal text of "&lt;b&gt;Alpha&lt;/b&gt;" or of "Alpha" matches.
        /// </summary>
        public static string getDatabaseName(DataTable table, string full_name, string database)
        {
            foreach (DataRow row in table.Rows)
            {
                string Name = row["Name"].ToString();

                if (("<b>" + Name + "</b>").Contains(full_name) && database.Equals(row["DatabaseName"].ToString()))
                {
                    return row["DatabaseName"].ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Táblázatok feltöltése
        /// </summary>
        /// <param name="con"></param>
        private void datasourceCharge(SqlConnection con)
        {
            // Only active employees with TipusID 1, sorted by name; this one table fills all five
            // employee dropdowns.
            string strSQL = "SELECT DolgozoNev,DolgozoID FROM DOLGOZO WHERE [Aktiv]=1 AND TipusID=1 ORDER BY DolgozoNev";
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL);
            Control_Functions.fillControl(new ListControl[] {
                InputDropDownFelUgyintezoID.GetControl,
                InputDropDownSimpleUgyintezoID.GetControl,
                InputDropDownFelVegzo.GetControl,
                InputDropDownEllenorizte.GetControl,
                InputDropDownlevUgyintezo.GetControl,
            }, dt);

            // The next two tables each fill a single dropdown and select Megnevezes first and ID
            // second, like the employee query.
            strSQL = "SELECT Megnevezes,ID FROM EllKerelemEljarasiCselekmeny ORDER BY Megnevezes";
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL);
            Control_Functions.fillControl(new ListControl[] { InputDropDownCselekmenyID.GetControl }, dt);

            strSQL = "SELECT Megnevezes,ID FROM SzeRokoniAg ORDER BY Megnevezes";
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL);
            Control_Functions.fillControl(new ListControl[] { InputDropDownRokoniAg.GetControl }, dt);

            
        }

        private void dataSourceCharge()
        {
            InputDropDownFelHatTip.loadFromArray(UgyletTipusa);
            InputDropDownFelDontTip.loadFromArray(DontesTipusa);
        }


        /// <summary>
        /// Chooses the date expression for SQL: the Ellatas date if it is filled, else the HatKelte
        /// date, else GETDATE(), the server's current date. A filled value comes back as a quoted
        /// literal.
        /// </summary>
        private string dateCheckerForSQL()
        {
            if (EllatasDatumValaszto.getDatumToValue().Length > 0)
            { return sqlStringLiteral(EllatasDatumValaszto.getDatumToValue()); }
            else if (HatKelteDatumValaszto.getDatumToValue().Length > 0)
            { return sqlStringLiteral(HatKelteDatumValaszto.getDatumToValue()); }
            else return "GETDATE()";

        }

        


        /// <summary>
        /// Wraps value in single quotes and doubles each quote inside it; for example, a'b becomes
        /// 'a''b'.
        /// </summary>
        private static string sqlStringLiteral(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        //---------------------------------------------------------------------------------
        protected void DropDownListTamAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Both lists are cleared and their sources detached, so nothing from the previous
            // status stays before a new source is attached.
            DropDownListMegszOkaID.Items.Clear();
            DropDownListMegszOkaID.DataSourceID = "";

            DropDownListSzunetOka.Items.Clear();
            DropDownListSzunetOka.DataSourceID = "";


            // Status 4 binds dsMegszoka and status 6 binds DSSzunetOka; any other value leaves
            // both lists without a source.
            if (DropDownListTamAllapot.SelectedValue == "4")
            {
                DropDownListMegszOkaID.DataSourceID = "dsMegszoka";
                rechargeDropDownListMegszOkaID();
            }

            if (DropDownListTamAllapot.SelectedValue == "6")
            {
                DropDownListSzunetOka.DataSourceID = "DSSzunetOka";
            }


            // One blank item with value 0 is created, selected, and added to both lists.
            ListItem li = new ListItem();
            li.Value = "0";
            li.Text = "";
            li.Selected = true;

            DropDownListMegszOkaID.Items.Add(li);
            DropDownListSzunetOka.Items.Add(li);



            DropDownListMegszOkaID.DataBind();
            DropDownListSzunetOka.DataBind();



            // LabelMegszOkaID is the caption for whichever list is shown, so it is visible for
            // status 4 and 6 and is hidden with both lists otherwise.
            if (DropDownListTamAllapot.SelectedValue == "4")
            {
                LabelMegszOkaID.Visible = true;
                DropDownListMegszOkaID.Visible = true;
                DropDownListSzunetOka.Visible = false;
            }
            else if (DropDownListTamAllapot.SelectedValue == "6")
            {
                LabelMegszOkaID.Visible = true;
                DropDownListSzunetOka.Visible = true;
                DropDownListMegszOkaID.Visible = false;
            }
            else
            {
                LabelMegszOkaID.Visible = DropDownListMegszOkaID.Visible = DropDownListSzunetOka.Visible = false;
            }

        }

        /// <summary>
        /// Reapplies the status handler's visibility rule on every request, so the label and the
        /// lists match the current status even on postbacks that did not change it.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // On first load the reason list starts hidden; the branches below then set the
                // final state.
                LabelMegszOkaID.Visible = DropDownListMegszOkaID.Visible = false;
            }

            if (DropDownListTamAllapot.SelectedValue == "4")
            {
                LabelMegszOkaID.Visible = true;
                DropDownListMegszOkaID.Visible = true;
                DropDownListSzunetOka.Visible = false;
            }
            else if (DropDownListTamAllapot.SelectedValue == "6")
            {
                LabelMegszOkaID.Visible = true;
                DropDownListSzunetOka.Visible = true;
                DropDownListMegszOkaID.Visible = false;
            }
            else
            {
                LabelMegszOkaID.Visible = DropDownListMegszOkaID.Visible = DropDownListSzunetOka.Visible = false;
            }
        }

    }
}
