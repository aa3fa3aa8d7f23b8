/*
 * Keeps one EllKorlevelek row per KerelemID or FelvetelID, with DDLUgytipus choosing JoinType and
 * IBMent saving it. A Tipus starting with K selects the KerelemID column and one starting with T
 * selects FelvetelID; TableID names the row. Both values live in ViewState and must be set before
 * initialize, load or save. The save button's image doubles as its state: the coloured image means
 * there is something to save, the colourless one means there is not, and OnSave checks that before
 * writing.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data;
using System.Data.SqlClient;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class KorlevelControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// OnSave tests the URL for COLORLESS, so the inactive path must keep that text.
        /// </summary>
        private static readonly String IMG_ACTIVE = "~/images_elemek/KSZH_SAVE_28_28.png";
        private static readonly String IMG_INACTIVE = "~/images_elemek/KSZH_SAVE_COLORLESS_28_28.png";

        public String Tipus
        {
            // Empty when never set; that matches neither K nor T, so load and save throw.
            get { return ViewState["Tipus"] != null ? ViewState["Tipus"].ToString() : String.Empty; }
            set { ViewState["Tipus"] = value; }
        }

        public InputDropDownSimple GetDropDownSimple() => DDLUgytipus;

        public bool IBMentState
        {
            get { return IBMent.ImageUrl == IMG_ACTIVE; }
            set
            {
                if (value)
                {
                    IBMent.ImageUrl = IMG_ACTIVE;
                }
                else
                {
                    // Switching off also detaches OnSave for the rest of this request; Page_Load
                    // attaches it again on the next one.
                    IBMent.ImageUrl = IMG_INACTIVE;
                    IBMent.Click -= OnSave;
                }
            }
        }
        public int TableID
        {
            // Unboxing throws if TableID was never assigned, so it must be set before load or
            // save.
            get { return (int)ViewState["PTableID"]; }
            set { ViewState["PTableID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load, because handlers added in code do not survive postbacks.
            IBMent.Click += OnSave;

            DDLUgytipus.GetControl.SelectedIndexChanged += OnUgytipusChange;
        }

        private void OnUgytipusChange(Object sender, EventArgs e)
        {
            // A changed selection re-arms the save button and hides the saved label.
            IBMent.ImageUrl = IMG_ACTIVE;
            LBMentve.Visible = false;
        }

        private void OnSave(Object sender, ImageClickEventArgs e)
        {
            // The colourless image means nothing to save, so a second click after saving does
            // nothing until the selection changes or load runs.
            if (IBMent.ImageUrl.Contains("COLORLESS")) return;
            LBMentve.Visible = false;
            IBMent.ImageUrl = IMG_INACTIVE;

            save();

            LBMentve.Visible = true;
        }

        public void initialize()
        {
            if (Tipus.StartsWith("T"))
            {
                // The leading blank item is the empty choice that save treats as delete; other
                // Tipus prefixes leave the list as it was.
                DDLUgytipus.loadFromArray(new string[,] { { "", "" }, { "megállapítás", "2" }, { "felülvizsgálat", "3" }, { "szünetelés", "4" }, { "megszüntetés", "5" } }, false, "");
            }
            else if (Tipus.StartsWith("K"))
            {
                DDLUgytipus.loadFromArray(new string[,] { { "", "" }, { "elutasítás", "1" } }, false, "");
            }
        }
        private void save()
        {
            if (Tipus.StartsWith("K"))
            {
                // K mode always inserts JoinType 1, matching its only non-blank option; an
                // existing row is left as it is, and a blank choice deletes it.
                if (!DDLUgytipus.IsEmpty)
                {
                    DBFuncs.execSql($@"
                        IF NOT EXISTS (SELECT TOP 1 1 FROM EllKorlevelek WHERE KerelemID = {TableID})
                        BEGIN
                            INSERT INTO EllKorlevelek (KerelemID, JoinType, Datum)
                            SELECT {TableID}, {1}, '{DateTime.Now.ToStr(true, false)}';
                        END;                    
                        ");
                }
                else
                {
                    DBFuncs.execSql($@"
                        IF EXISTS (SELECT TOP 1 1 FROM EllKorlevelek WHERE KerelemID = {TableID})
                        BEGIN
                            DELETE EllKorlevelek WHERE KerelemID = {TableID}
                        END;                    
                        ");
                }
            }
            else if (Tipus.StartsWith("T"))
            {
                if (!DDLUgytipus.IsEmpty)
                {
                    // T mode inserts a row with the chosen JoinType or updates the existing one; a
                    // blank choice deletes it.
                    DBFuncs.execSql($@"
                        IF NOT EXISTS (SELECT TOP 1 1 FROM EllKorlevelek WHERE FelvetelID = {TableID})
                        BEGIN
                            INSERT INTO EllKorlevelek (FelvetelID, JoinType, Datum)
                            SELECT {TableID}, @JoinType, '{DateTime.Now.ToStr(true, false)}';
                        END
                        ELSE BEGIN
                            UPDATE EllKorlevelek SET JoinType = @JoinType WHERE FelvetelID = {TableID};
                        END;
                        ", new SqlParameter[] { new SqlParameter("@JoinType", DDLUgytipus.Value) });
                }
                else
                {
                    DBFuncs.execSql($@"
                        IF EXISTS (SELECT TOP 1 1 FROM EllKorlevelek WHERE FelvetelID = {TableID})
                        BEGIN
                            DELETE EllKorlevelek WHERE FelvetelID = {TableID}
                        END;                    
                        ");
                }
            }
            else
            {
                throw new Exception("A Tipus attribútum K/T lehet");
            }
        }

        public void load(SqlConnection Connection)
        {
            // Resets to a re-armed state with a blank selection before reading.
            LBMentve.Visible = false;
            IBMent.ImageUrl = IMG_ACTIVE;
            DDLUgytipus.Value = String.Empty;

            string field = string.Empty;

            if (Tipus.StartsWith("K"))
            {
                field = "KerelemID";
            }
            else if (Tipus.StartsWith("T"))
            {
                field = "FelvetelID";
            }
            else
            {
                throw new Exception("A Tipus attribútum K/T lehet");
            }

            // E.g. Tipus K and TableID 42 query JoinType WHERE KerelemID = 42; if no row is found,
            // the dropdown stays blank.
            DataRowCollection drC = DBFuncs.getValueFromSqlCon<DataRowCollection>(Connection, $"SELECT TOP 1 JoinType FROM EllKorlevelek WHERE " + field + " = " + TableID.ToString(), null, null, true, null, 0);
            if (drC != null && drC.Count > 0)
            {
                DDLUgytipus.Value = drC[0][0].ToString();
            }
        }
    }
}
