/*
 * Lists a client's family members selected by SQL_Feltoltes and lets the user assign each one a
 * different client record, then runs a stored procedure for each chosen one. fillControlsByID
 * loads them into a list kept in session state. putControls builds a checkbox, a read-only text
 * box and a browse button for each entry, with the list index in each control ID. A browse button
 * remembers its row in ViewState and opens a modal client search, and choosing a grid row writes
 * that client into the row's text box and list entry. cloneAllUgyfel reads the checkbox states
 * through getResultSet, calls dbo.CloneGyhivOrokbefogadas for every ticked row that has a client,
 * then empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using System.ComponentModel;


namespace kozszolgalati.pages.GyamHivatal
{
    /// <summary>
    /// One row of the control; serializable because the list of these is kept in Session, and
    /// out-of-process session state serializes it.
    /// </summary>
    [Serializable]
    public class OrokbEngTobbTestverControls 
    {
        public int ID;
        public string NeveSzul;
        public bool Checked;
        public string UjNeve;
        /// <summary>
        /// Client picked in the search grid; null until then, and cloneAllUgyfel skips rows where
        /// it is still null.
        /// </summary>
        public int? NewID;
    }

    [Serializable]
    public class OrokbEngTobbTestver : System.Web.UI.UserControl
    {
        protected System.Web.UI.UpdatePanel UPTes;
        protected System.Web.UI.HtmlControls.HtmlTable TesokTTable;
        protected Panel TesokPanel;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderTes;
        protected Button KamuButtonka;
        protected Panel PanelUgyfelSelect;
        protected ImageButton IBCancel;
        protected TextBox SearchNev;
        protected TextBox SearchSzulIdo;
        protected TextBox SearchAN;
        protected ImageButton IBSearch;
        protected GridView GWUgyfelSelect;

        /// <summary>
        /// Backed by Session, so the list survives postbacks and is shared by every instance of
        /// this control in the session; it is null before the first load and after a load that
        /// found no rows.
        /// </summary>
        public List<OrokbEngTobbTestverControls> GetControlData
        {
            get { return ((List<OrokbEngTobbTestverControls>)(Session["OrokbefControlData"])); }
            set { Session["OrokbefControlData"] = value; }
        }

        /// <summary>
        /// The list index is appended to each prefix, so row 2 gets PanelT2, CBTobbT2, TBTobbT2 and
        /// IBTobbT2, and swapping one prefix for another finds a control of the same row.
        /// </summary>
        private static readonly string ID_Check = "CBTobbT";
        private static readonly string ID_Text = "TBTobbT";
        private static readonly string ID_Panel = "PanelT";
        private static readonly string ID_ImageButton = "IBTobbT";

        /// <summary>
        /// Each parameter is a LIKE pattern, and the birth date is compared as its style-102 text
        /// (yyyy.mm.dd). At most ten rows come back, sorted by that text in descending order, which
        /// for this format puts the latest birth first.
        /// </summary>
        private static readonly string SQL_UgyfelSelect =
            @"SELECT TOP 10 UgyfelID, UgyfelNev, convert(varchar(10), SzulIdo, 102) SzulIdo, AnyjaNeve from SzeUgyfel 
              WHERE 
                (UgyfelNev like @p1) 
                AND (convert(varchar(10), SzulIdo, 102) like @p2)
                AND (AnyjaNeve like @p3)
              ORDER BY 3 DESC";

        /// <summary>
        /// String.Format fills {0} with the client ID and {1} with the register record ID. The
        /// query returns the other members of the client's first family whose role is 'gyermek' or
        /// 'örökbefogadott gyermek' and whose Ugyiratszam matches that of record {1}.
        /// </summary>
        private static readonly string SQL_Feltoltes =
            @"
            select 
                U.UgyfelID
                , U.UgyfelNev
                , convert(varchar(10), U.Szulido, 102) Szulido
                , U.AnyjaNeve
            from GyHivCsaladTag CS
            inner join SzeUgyfel U on CS.UgyfelID = U.UgyfelID
            inner join SzeRokoniAg R on R.ID = CS.RokoniAgID
            where
                CS.CsaladID in 
                (select top 1 Q.CsaladID from GyHivCsaladTag Q 
                where Q.UgyfelID = {0})
                and U.UgyfelID != {0}
                and R.MEGNEVEZES in ('gyermek','örökbefogadott gyermek')
                and U.UgyfelID in
                  (
                    select N.UgyfelID from GyHivOrokbefGyerOrokbefNyilvMain N
                    where N.Ugyiratszam like
                        (select top 1 QQ.Ugyiratszam from GyHivOrokbefGyerOrokbefNyilvMain QQ
                         where QQ.ID = {1}
                        )
                  )
            ";

        public bool ControlsVisible
        {
            set 
            {
                Visible = value;
                TesokTTable.Visible = value;
            }
        }

        public bool hasUgyfel
        {
            get
            {
                return ((GetControlData != null) && (GetControlData.Count > 0));
            }
        }


        //a panel oldal oldalnevvel visszateresnel valasztott oldal betoltesehez
        private string GetCurrentPanel
        {
            // Holds a row panel ID such as PanelT3 in ViewState, so the row chosen by a browse
            // button is still known on the search and selection postbacks.
            get { return (string)ViewState["CurrentPanel"]; }
            set { ViewState["CurrentPanel"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached only while the control is visible, so a hidden instance does
            // not react to search or grid selection.
            if (!Visible)
                return;
            GWUgyfelSelect.SelectedIndexChanged += GWUgyfelSelect_SelectedIndexChanged;
            IBSearch.Click +=IBSearch_Click;
        }

        private void IBSearch_Click(object sender, ImageClickEventArgs e)
        {
            // A % is appended for prefix matching: typing Kov searches UgyfelNev LIKE 'Kov%', and
            // an empty field becomes '%'.
            UgyfelRefresh(SearchNev.Text + "%", SearchSzulIdo.Text + "%", SearchAN.Text + "%");

            // The search postback closes the popup, so it is pointed at the current row's text box
            // and shown again.
            ModalPopupExtenderTes.TargetControlID = GetTextBoxControl(GetCurrentPanel).ID;
            ModalPopupExtenderTes.Show();
        }

        private void OnTestverBrowse(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Maps the button to its row panel; for example, IBTobbT2 becomes PanelT2.
            GetCurrentPanel = ((ImageButton)sender).ID.Replace(ID_ImageButton, ID_Panel);
            SearchNev.Text = String.Empty;
            SearchSzulIdo.Text = String.Empty;
            UgyfelRefresh("%", "%", "%");
            ModalPopupExtenderTes.TargetControlID = GetTextBoxControl(GetCurrentPanel).ID;
            ModalPopupExtenderTes.Show();
        }

        private void GWUgyfelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable UgyfelRecord = (DataTable)Session["OrokbefEngUgyfelRec"];
            // Finds the chosen grid row in the result cached by UgyfelRefresh by comparing IDs as
            // text; ci[0] is the match used below.
            DataRow[] ci = UgyfelRecord.AsEnumerable().Where(t => t["UgyfelID"].ToString().Equals(GWUgyfelSelect.SelectedValue.ToString())).ToArray();

            TextBox TB = GetTextBoxControl(GetCurrentPanel);
            TB.Text = ci[0]["UgyfelNev"].ToString() + ", születési idő: " + ci[0]["Szulido"].ToString() + " ,Anyja neve: " + ci[0]["AnyjaNeve"].ToString();

            // Recovers the list index from the panel ID: removing the PanelT prefix from PanelT3
            // leaves 3.
            int i = int.Parse(GetCurrentPanel.Replace(ID_Panel, String.Empty));
            OrokbEngTobbTestverControls cd = GetControlData[i];
            cd.UjNeve = TB.Text;
            cd.NewID = (int?)(ci[0]["UgyfelID"]);

        }

        public void NewControlData()
        {
            GetControlData = new List<OrokbEngTobbTestverControls>();
            TesokPanel.Controls.Clear();
        }

        private void AddControlData(OrokbEngTobbTestverControls OrokbEngTobbTestverControl)
        {
            GetControlData.Add(OrokbEngTobbTestverControl);
        }


        public void fillControlsByID(SqlConnection conn, int UgyfelID, int OrNyilID)
        {
            // Cleared first, so a load that returns no rows leaves the list null and hasUgyfel
            // false.
            GetControlData = null;

            String SQL = String.Format(SQL_Feltoltes, UgyfelID, OrNyilID);

           DataRowCollection drc = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn
                                        , String.Format(SQL_Feltoltes, UgyfelID, OrNyilID)
                                        , null, null, true);

            if ((drc != null) && (drc.Count > 0))
                {
                    // A new list is created only when rows came back; every row starts unticked,
                    // with no client chosen.
                    NewControlData();

                    foreach (DataRow dr in drc)
                    {
                        OrokbEngTobbTestverControls cd = new OrokbEngTobbTestverControls()
                        {
                            ID = int.Parse(dr["UgyfelID"].ToString()),
                            NeveSzul = dr["UgyfelNev"].ToString() + ", szül:" + dr["Szulido"].ToString(),
                            Checked = false,
                            UjNeve = String.Empty,
                            NewID = null
                        };
                       AddControlData(cd);
                    }
                }
        }

        public void putControls()
        {
            // The row controls are created in code, so they exist on a postback only after this
            // has rebuilt them. The browse, selection and result methods all find them by these
            // IDs.
            TesokPanel.Controls.Clear();

            int i = 0;

            if (GetControlData == null)
                return;

            foreach (OrokbEngTobbTestverControls cd in GetControlData)
            {
                // The index i gives every control in this row its ID suffix and equals the entry's
                // position in the list.
                Panel p = new Panel() { ID = ID_Panel + i.ToString() };

                p.Controls.Add(new LiteralControl("<table><tr><td>"));

                p.Controls.Add(new LiteralControl("<div style='float:left; margin-right:20px;'><br/>"));
                p.Controls.Add(new System.Web.UI.WebControls.CheckBox() { Text = cd.NeveSzul, Checked = cd.Checked, Page = this.Page, Visible = true, ID = ID_Check + i.ToString() });
                p.Controls.Add(new LiteralControl("</div>"));

                p.Controls.Add(new LiteralControl("<div style='float:left'>Örökbefogadást követő név:<br/>"));
                p.Controls.Add(new TextBox() { ReadOnly=true, Text = cd.UjNeve, Width=Unit.Pixel(420), Page = this.Page, Visible = true, ID = ID_Text + i.ToString(), BackColor= System.Drawing.Color.LightGray });
                p.Controls.Add(new LiteralControl("</div>"));

                p.Controls.Add(new LiteralControl("<div style='float:left'><br/>"));
                ImageButton IB = new ImageButton() { ImageUrl = "~/images_elemek/KSZH_BROWSE_36_36.png", ID = ID_ImageButton + i.ToString() };
                IB.Click += OnTestverBrowse;
                p.Controls.Add(IB);
                p.Controls.Add(new LiteralControl("</div>"));

                p.Controls.Add(new LiteralControl("</td></tr></table>"));
                TesokPanel.Controls.Add(p);
                i++;
            }

            // An existing but empty list hides the whole control.
            ControlsVisible = (GetControlData.Count > 0);
        }


        private void UgyfelRefresh(string p1, string p2, string p3)
        {
            SqlParameter[] sps = new SqlParameter[3];
            sps[0] = new SqlParameter() { ParameterName = "p1", DbType = DbType.String, Value = p1 };
            sps[1] = new SqlParameter() { ParameterName = "p2", DbType = DbType.String, Value = p2 };
            sps[2] = new SqlParameter() { ParameterName = "p3", DbType = DbType.String, Value = p3 };

            DataTable table = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(SQL_UgyfelSelect, sps);
            // Cached in Session so the selection handler can read the chosen row's fields on a
            // later postback.
            Session["OrokbefEngUgyfelRec"] = table;

            GWUgyfelSelect.DataSource = table;
            GWUgyfelSelect.DataBind();

            Color evenRowcolor = Color.FromArgb(208, 223, 238);
            Color oddRowcolor = Color.FromArgb(228, 233, 239);
            bool alter = false;

            // alter flips before each row, so rows 1, 3 and 5 get the first colour and rows 2 and
            // 4 the second.
            foreach (GridViewRow row in GWUgyfelSelect.Rows)
            {
                alter = !alter;
                row.BackColor = (alter) ? evenRowcolor : oddRowcolor;
            }
        }

        /// <summary>
        /// Swaps the prefix of a panel ID to find the row's checkbox inside that panel; PanelT1
        /// gives CBTobbT1.
        /// </summary>
        private CheckBox GetCheckBoxControl(String im)
        {
            Panel panel = (Panel)TesokPanel.FindControl(im);
            return (CheckBox)panel.FindControl(im.Replace(ID_Panel, ID_Check));
        }

        private TextBox GetTextBoxControl(String im)
        {
            Panel panel = (Panel)TesokPanel.FindControl(im);
            return (TextBox)panel.FindControl(im.Replace(ID_Panel, ID_Text));
        }

        public List<OrokbEngTobbTestverControls> getResultSet()
        {
            // Returns the session list itself, updated in place with the posted checkbox states.
            List<OrokbEngTobbTestverControls> OrokbEngTobbTestverControlsResultSet = GetControlData;

            foreach (Control control in TesokPanel.Controls)
            {
                if (control is Panel)
                {
                    CheckBox cb = GetCheckBoxControl(((Panel)control).ID);

                    // Panel ID PanelT4 gives list index 4; this works because putControls built
                    // the panels from this same list.
                    int i = int.Parse(control.ID.Replace(ID_Panel, String.Empty));
                    OrokbEngTobbTestverControls cd = GetControlData[i];
                    cd.Checked = cb.Checked;

                }

            }

            return OrokbEngTobbTestverControlsResultSet;
        }


        /// <summary>
        /// Runs the procedure with the four integers formatted into the command text, in the order
        /// id, old client, new client, base register ID.
        /// </summary>
        private void cloneUgyfel(SqlConnection con, int id, int oldUgyfelID, int newUgyfelID, int BasefonyilID)
        {
            Fuggvenyek.DBFuncs.execSqlcon(con, String.Format("EXEC dbo.CloneGyhivOrokbefogadas {0},{1},{2},{3}", 
                                                id, 
                                                oldUgyfelID, 
                                                newUgyfelID, 
                                                BasefonyilID
                                                ));
        }

        public void cloneAllUgyfel(SqlConnection con, int id, int BasefonyilID)
        {
            foreach (OrokbEngTobbTestverControls cd in getResultSet())
            {
                // Only rows that are both ticked and given a new client are passed on.
                if (((cd.NewID != null)) && ((true == cd.Checked)))
                {
                    cloneUgyfel(con, id, cd.ID, cd.NewID.Value, BasefonyilID);
                }
            }

            // The list is then replaced by an empty one and the row controls are removed, so a
            // second call runs nothing.
            NewControlData();
        }

    }
}
