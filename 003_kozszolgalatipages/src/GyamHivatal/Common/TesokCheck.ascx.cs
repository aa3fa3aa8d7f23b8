/*
 * Shows, as checkboxes, the other members of the given client's families who have the relative
 * type 'gyermek' and no row yet in a given table for a document number, then copies a table row
 * once for each checked member. fill builds the list from a SQL query. execute calls the stored
 * procedure TableRowClone with each selected item's value as the new ID, then clears and hides the
 * control and, unless DontClose is set, refreshes the MasterControl. fill and execute both stop
 * early when GyHivCommon.PUB_TOBBGYERMEK is false, and execute does nothing on an empty list, so
 * fill must run first.
 */
namespace kozszolgalati.pages.GyamHivatal.Common
{
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.Configuration;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class TesokCheck : UserControl
    {
        protected Label Caption;
        protected CheckBoxList CheckBoxListTesok;
        public CheckBoxList GetControl { get { return this.CheckBoxListTesok; } }

        public string GetCaption { 
            get 
            { 
                return this.Caption.Text; 
            }
            set
            {
                this.Caption.Text = value;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return this.CheckBoxListTesok.Items.Count == 0;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        
        public void fill(int UgyfelID, string tbname, string ugyiratszam, string UgyiratMezo = "Ugyiratszam", string UgyfelMezo = "UgyfelID")
        {
            // Returning here leaves the list untouched, so a hidden control or a false flag keeps
            // whatever items it already had.
            if (!this.Visible || !GyHivCommon.PUB_TOBBGYERMEK)
                return;
            // Doubling single quotes keeps a quote in the document number from ending the SQL
            // string literal it is placed in.
            ugyiratszam = ugyiratszam.Replace("'", "''");

            // tbname, UgyfelMezo and UgyiratMezo go into the text as written, so they must name an
            // existing table and columns. When NagykoruvaValas is null, the age limit is SzulIdo
            // plus 18 years: someone born on a given day is listed only until that day 18 years
            // later.
            string sql =
                @"
                select T.UgyfelID, U.UgyfelNev 
                from GyHivCsaladTag T 
                inner join SzeUgyfel U on U.UgyfelID = T.UgyfelID
                inner join SzeRokoniAg A on A.ID = T.RokoniAgID and A.MEGNEVEZES = 'gyermek'
                where T.CsaladID in 
                (select QQ.CsaladID from GyHivCsaladTag QQ where QQ.UgyfelID = " + UgyfelID.ToString() + @") 
                and T.UgyfelID != " + UgyfelID.ToString() + @"                
                and T.UgyfelID not in (select QQ." + UgyfelMezo + @" from " + tbname + @" QQ where QQ." + UgyiratMezo + " = '" + ugyiratszam + @"')
                and isnull(U.OnjoguvaValt,0) = 0
                and isnull(U.NagykoruvaValas, (DATEADD(yy, 18, U.SzulIdo)) ) > GETDATE()
                and T.CsaladdalEgyuttEl=1
                and U.Aktiv=1
                order by U.UgyfelNev ";

            DataRowCollection records = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(sql);

            // The list is cleared before the result is checked, so a null or empty result leaves
            // it empty, which IsEmpty then reports.
            CheckBoxListTesok.Items.Clear();

            if (records != null && records.Count > 0) {

                foreach (DataRow r in records) {
                    // The item value is the client ID, and execute passes it on as the new ID of
                    // the clone.
                    this.CheckBoxListTesok.Items.Add(new ListItem(r["UgyfelNev"].ToString(), r["UgyfelID"].ToString()));
                }

            }
        
        }

        public void clear()
        {
            this.CheckBoxListTesok.Items.Clear();
        }


        public void refreshMasterControl(MasterControl master, bool DontClose)
        {
            CheckBoxListTesok.Items.Clear();
            this.Visible = false;
            if (!DontClose)
                master.refresh();
        }

        /// <summary>
        /// Null arguments become empty strings, so each of the nine parameters always has a value.
        /// </summary>
        public static void tableRowClone(SqlConnection conn, string table, string ID, string IDField, string NewID, string Except0, string Except1, string Except2, string Except3, string EsemenyField)
        {
            Fuggvenyek.DBFuncs.execSqlcon(conn,
                "EXEC TableRowClone @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8 ",
                new SqlParameter[]
                {
                    new SqlParameter("@p0", table ?? string.Empty),
                    new SqlParameter("@p1", ID ?? string.Empty),
                    new SqlParameter("@p2", IDField ?? string.Empty),
                    new SqlParameter("@p3", NewID ?? string.Empty),
                    new SqlParameter("@p4", Except0 ?? string.Empty),
                    new SqlParameter("@p5", Except1 ?? string.Empty),
                    new SqlParameter("@p6", Except2 ?? string.Empty),
                    new SqlParameter("@p7", Except3 ?? string.Empty),
                    new SqlParameter("@p8", EsemenyField ?? string.Empty)
                });
        }

        public void execute(SqlConnection conn, string table, string ID, string IDField, string Except0, string Except1, string Except2, string Except3, string EsemenyField, MasterControl master, bool DontClose = false)
        {
            // An empty list means either that fill found no one or that fill was skipped.
            if (this.CheckBoxListTesok.Items.Count == 0 || !GyHivCommon.PUB_TOBBGYERMEK)
                return;
            foreach (ListItem r in CheckBoxListTesok.Items)
            {
                if (r.Selected)
                {
                    // Only NewID changes between calls, so the same source row is copied once for
                    // each checked member.
                    tableRowClone(conn, table, ID, IDField, r.Value, Except0, Except1, Except2, Except3, EsemenyField);
                }
            }

            refreshMasterControl(master, DontClose);
           
        }
    }

}
