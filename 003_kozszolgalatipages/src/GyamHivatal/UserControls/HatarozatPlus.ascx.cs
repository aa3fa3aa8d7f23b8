/*
 * Keeps one DataTable of decision records per session, keyed by their EloirasDatum, and moves data
 * between that table and host panels. getDataTable builds the table through
 * TempControl.tempLoadCon from dsMaster and caches it under SESSION_EllEloirasPlusInfo. tempSave,
 * tempLoad, tempDelete, getBasicRecord and repairTable all read or replace that same session
 * entry, so resetTable affects every later call in the session. tempSave adds panel contents as a
 * row, and tempLoad fills panels with the rows of one date's month or, for a base record as judged
 * by getBasicRecord, blanks them. The LoadComplete handler picks the caption of the finality date
 * from the year of the decision date.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.GyamHivatal.report;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.UserControls
{
    public partial class HatarozatPlus : System.Web.UI.UserControl
    {
        /// <summary>
        /// Session key of the working table. Session is per user rather than per control, so every
        /// instance of this control in a session shares the one table.
        /// </summary>
        public static readonly string SESSION_EllEloirasPlusInfo = "SESSION_EllEloirasPlusInfo";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The LoadComplete handler is attached on every request because a new page object,
            // with no subscriptions, is built for each request.
            Control_Functions.setKotelezo(new Control[] { LabelHatTipus });
            Page.LoadComplete += Page_LoadComplete;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Date is read only when the text is non-empty. A decision dated 2017-12-31 captions
            // the second input "Jogerős:", and one dated 2018-01-01 captions it "Végleges:".
            if (((TextBox)InputDateHatarozatKelte.GetTextBoxDB).Text != String.Empty)
            {
                if (InputDateHatarozatKelte.Date.Year < 2018)
                {
                    InputDateHatarozatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatarozatJogeros.LabelDate = "Végleges:";
                }
            }
        }

        public Panel PanelHatarozat { get { return HatarozatAdatok; } }
        /// <summary>
        /// tempSave reads this box to decide whether to empty the table, and tempLoad writes the
        /// loaded date back into it.
        /// </summary>
        public TextBoxDB EloirasDatum { get { return TextBoxDBEloirasDatum; } set { TextBoxDBEloirasDatum = value; } }
       
        /// <summary>
        /// 1 - Ha az ideiglenes adat táblája létezik, azaz SESSION_EllEloirasPlusInfo has value, akkor igazat tér vissza
        /// 2 - Egyébként hamissal tér vissza.
        /// </summary>
        /// <returns></returns>
        public bool isDataTable() => Session[SESSION_EllEloirasPlusInfo] != null;
        /// <summary>
        /// The data source from which getDataTable builds the table when the session holds none.
        /// </summary>
        public SqlDataSource SqlDataSourceEloirasPlusz { get { return dsMaster; } }
        

        /// <summary>
        /// 1 - Ez a metódus ellenőrzi, hogy van e adattábla. Amennyiben nincs akkor létrehoz egyet.
        /// 2 - Törli az előírási év textboxát és hozzáadása a megfelelő dátummal
        /// 3 - Felveszi a kiválasztott panelobjektumok tartalmát
        /// </summary>
        /// <param name="EloirasDatum"></param>
        public void tempSave(string FelvetelID, string EloirasDatum = null, params Panel[] myPanel)
        {
            try
            {
                DataTable dt = getDataTable(FelvetelID);

                #region törlés egyszerbb megvalósításhoz
                // The CHANGE = UPDATE tag is stored in the table's ExtendedProperties and travels
                // with the table into session.
                dt.ExtendedProperties["CHANGE"] = "UPDATE";

                // With a non-empty date box, tempDelete(dt) removes every row (Clear) and stores
                // the table, so after the add the table holds only the new row. With an empty box,
                // the new row is appended to the existing rows.
                if (TextBoxDBEloirasDatum.Text.Length > 0)
                    dt = tempDelete(dt);
                #endregion
                #region mentés egyszerűbb megvalósításhoz
                // The date box gets the passed value before TempTable_Add_NewRow reads the panels.
                TextBoxDBEloirasDatum.Text = EloirasDatum;
              
                dt = TempTables.TempTable_Add_NewRow(dt, myPanel);

                // The table returned by TempTable_Add_NewRow is the one stored, and only
                // afterwards are the text boxes emptied.
                Session[SESSION_EllEloirasPlusInfo] = dt;
                clearTextBoxs();
                #endregion
            }
            catch (ConstraintException ex)
            {
                // A unique-constraint violation raised while adding the row becomes the message
                // "Ilyen elem már létezik!". Any other ConstraintException is rethrown.
                if (ex.ToString().ToLower().IndexOf("unique") >= 0)
                    throw new Exception("Ilyen elem már létezik!");
                else ; { throw ex; }
            }
        }
        /// <summary>
        /// Ablak textboxait kiüríti
        /// </summary>
        public void clearTextBoxs()
        {
            // Visits only two levels: the page's direct children and their direct children. Text
            // boxes nested deeper keep their text.
            foreach (Control ctrl in Page.Controls)
                foreach (Control ctrl2 in ctrl.Controls)
                    if(ctrl2 is TextBox)
                        ((TextBox)ctrl2).Text = "";
        }
        
        /// <summary>
        /// Az üzleti logika miatt megvan ez a metodus
        /// - Ha alaprekordról van szó, a paneleket alaphelyzetbe állítja
        /// - Egyébként a panelekbe betölti azokat a rekordokat, amelyeknek az előírási hónapja megegyezik a megadottal
        /// </summary>
        /// <param name="EloirasDatum"></param>
        public void tempLoad(string FelvetelID, string EloirasDatum, Szoc.WinIKSZ page, params Panel[] myPanel)
        {
            // A base record, including the case where the session holds no table yet, gets blank
            // visible panels. Otherwise the panels are shown and filled from the matching rows.
            if(getBasicRecord(EloirasDatum))
            {
                tempCancel(myPanel);

                foreach (Panel p in myPanel)
                    p.Visible = true;
            }
            else
            {
                foreach (Panel p in myPanel)
                    p.Visible = true;

                DataTable dt = getDataTable(FelvetelID);
                var eloiras = EloirasDatum.ToDateFormat();

                if (dt != null && dt.Rows.Count > 0)
                {
                    DataTable dtPar = null;

                    // Deleted rows are skipped because reading fields of a deleted DataRow throws.
                    // A row matches when the first seven characters of its ToDateFormat text equal
                    // those of the requested date, the same month test that tempDelete uses.
                    var rs = dt.AsEnumerable().Where(items => !items.RowState.Equals(DataRowState.Deleted) && items["EloirasDatum"].ToString().ToDateFormat().Substring(0, 7).Equals(eloiras.Substring(0, 7)));

                    if (rs != null && rs.ToArray().Length > 0)
                    {
                        // Mindenesetre van legalabbis egy ilyen
                        dtPar = rs.CopyToDataTable();

                        // One connection is opened and shared by all panel loads. Each panel's
                        // controls are filled from the copied rows in dtPar, and the connection
                        // closes when the using block ends.
                        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                        {
                            if (!conn.State.Equals(ConnectionState.Open))
                                conn.Open();

                            foreach (Panel p in myPanel)
                            {
                                TempTables.Select_LoadContent_Controls(conn, p, dtPar,null,null,null,null, page, null, null);
                            }
                        }
                    }
                }
            }

            // The requested date is written on both branches, and tempSave later checks it to
            // decide whether to empty the table.
            TextBoxDBEloirasDatum.Text = EloirasDatum;
        }

        /// <summary>
        /// Kiürti a kijelölt panelben szereplő tartalmat
        /// </summary>
        /// <param name="myPanel"></param>
        public void tempCancel(params Panel[] myPanel)
        {
            // Only the panels' controls are reset. The session table is not touched.
            foreach (Panel p in myPanel)
            {
                Classes.Controls_Muveletek.ControlDefaultRecursive(p, 1);
            }

        }

        public void resetTable(string FelvetelID)
        {
            // Clearing the entry makes getDataTable rebuild the table for FelvetelID, which drops
            // every change held only in session.
            Session[SESSION_EllEloirasPlusInfo] = null;
            getDataTable(FelvetelID);
        }

        /// <summary>
        /// Metódussal ürítjük a panelt.
        /// </summary>
        /// <param name="myPanel"></param>
        public void tempNew(params Panel[] myPanel)
        {
            // Same as the base-record branch of tempLoad: the panels are reset and made visible.
            tempCancel(myPanel);

            foreach (Panel p in myPanel)
                p.Visible = true;
        }

        /// <summary>
        /// Osszes rekordot elfelejti
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable tempDelete(DataTable dt = null)
        {
            // Clear removes the rows outright instead of marking them Deleted, and the same object
            // is stored back in session.
            dt.Clear();
            Session[SESSION_EllEloirasPlusInfo] = dt;
            return dt;
        }

        /// <summary>
        /// Metodus torli a megadott előírási hónaphoz tartozó rekordokat
        /// </summary>
        /// <param name="EloirasDatum"></param>
        /// <param name="dt"></param>
        public DataTable tempDelete(string EloirasDatum, DataTable dt = null)
        {
            // The session table is used only when no table is passed in. A passed table is used as
            // it is.
            var a = (dt == null) ? Session[SESSION_EllEloirasPlusInfo] : null;
            DataTable ddt = (dt ?? (a != null ? (DataTable)a : null)) ;

            // With no table, an empty table or a null date, null is returned and session is left
            // unchanged.
            if (ddt != null && ddt.Rows.Count > 0 && EloirasDatum != null)
            {
                string aktual = EloirasDatum.ToDateFormat();
                // Keeps every non-deleted row whose month differs from the given one. The column
                // text is passed through ToDateFormat before the compare.
                var rs = ddt.AsEnumerable().Where(dr => !dr.RowState.Equals(DataRowState.Deleted) && !aktual.Substring(0, 7).Equals(dr["EloirasDatum"].ToString().ToDateFormat().Substring(0, 7)));

                // CopyToDataTable throws on an empty sequence, so when every row falls in the
                // given month an empty clone with the same columns is stored instead. Example:
                // with March and April rows, an April date leaves only the March rows.
                DataTable toRow = (rs.Count() > 0) ? rs.CopyToDataTable() : ddt.Clone();
                // The ID extended property is set from the source table, or to an empty string
                // when the source has none.
                toRow.ExtendedProperties["ID"] = (ddt.ExtendedProperties["ID"] ?? "").ToString();

                Session[SESSION_EllEloirasPlusInfo] = toRow;

                return toRow;
            }
            else return null;
        }

        public DataTable getDataTable(string FelvetelID)
        {
            // The table loads only once per session. Later calls return the cached table whatever
            // FelvetelID they pass, until resetTable clears the entry.
            object dt = Session[SESSION_EllEloirasPlusInfo];

            DataTable ddt = null;

            if (dt == null)
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    ddt = TempControl.tempLoadCon(conn, dsMaster, "ID", FelvetelID, new List<string>());
                    Session[SESSION_EllEloirasPlusInfo] = ddt;
                }
            }
            else
            {
                ddt = (DataTable)dt;
            }

            return ddt;
        }
        
        /// <summary>
        /// Returns true when the session holds no table, or when no non-deleted row is dated
        /// strictly before EloirasDatum and the row on exactly that date has no HatUgyiratszam.
        /// Example: rows on 2023-01-01 and 2023-02-01, both with empty HatUgyiratszam. Asking for
        /// 2023-02-01 finds the January row earlier and returns false, while asking for 2023-01-01
        /// finds nothing earlier and returns true.
        /// </summary>
        public bool getBasicRecord(string EloirasDatum = null)
        {
            var a = Session[SESSION_EllEloirasPlusInfo];
            try
            {
                DataTable dt = (a != null) ? (DataTable)a : null;

                if (dt == null)
                    return true;

                // Unlike the month test in tempLoad, this compares whole DateTime values, and only
                // the first matching row's HatUgyiratszam is checked.
                var rs = dt.AsEnumerable().Where(items => !items.RowState.Equals(DataRowState.Deleted) && Convert.ToDateTime(items["EloirasDatum"]).Equals(Convert.ToDateTime(EloirasDatum)));

                if (rs != null && rs.Any())
                {
                    DataTable cmp = rs.CopyToDataTable();

                    if (cmp != null && cmp.Rows.Count > 0)
                    {
                        DataRow dr = cmp.Rows[0];

                        if (dr["HatUgyiratszam"].ToString().Length > 0)
                            return false;
                    }
                }

                // Any earlier non-deleted row makes the date a non-base record.
                var smallers = dt.AsEnumerable().Where(items => !items.RowState.Equals(DataRowState.Deleted) && Convert.ToDateTime(items["EloirasDatum"]) < Convert.ToDateTime(EloirasDatum));

                if (smallers == null || !smallers.Any())
                    return true;

                DataTable meSmaller = smallers.CopyToDataTable();

                if (meSmaller == null || meSmaller.Rows.Count == 0)
                    return true;

                return false;

            }
            catch (Exception ex)
            {
                // A conversion failure, such as a DBNull EloirasDatum cell or an unparsable
                // argument, is rethrown for admins and counts as false for everyone else.
                if (WinIKSZ.IsAdminStatic(this.Page))
                    throw ex;
                else return false;
            }
        }
   
        public void repairTable()
        {
            object dt = Session[SESSION_EllEloirasPlusInfo];
            DataTable ddt = null;

            if (dt != null)
            {
               
                // Rows are changed in place inside the session table, so nothing needs to be
                // written back to session.
                ddt = (DataTable)dt;

                // Rows are ordered by due date, so the first row is the earliest non-deleted row
                // in the table.
                var an = ddt.AsEnumerable().Where(items => !items.RowState.Equals(DataRowState.Deleted))
                            .OrderBy(items => Convert.ToDateTime(items["EloirasDatum"])).ToArray();

                if (an != null && an.Length != 0)
                {
                    if (an.ToList()[0]["HatTipus"].ToString().Length > 0)
                    {
                        foreach (DataColumn a in ddt.Columns)
                        {
                            // Only these nine columns, and only those the table has, are set to
                            // DBNull. EloirasDatum and the row's other values stay.
                            if (new string[] { "BirJogiSzemelyID", "BirIteletSzam", "BirDatum", "BirJogeros", "HatUgyiratszam", "HatDatum", "HatJogeros", "HatTipus", "BirOsszeg" }.Contains(a.ColumnName))
                            {
                                an.ToList()[0][a.ColumnName] = DBNull.Value;
                            }
                        }
                    }
                }
            }

        }

    }
}
