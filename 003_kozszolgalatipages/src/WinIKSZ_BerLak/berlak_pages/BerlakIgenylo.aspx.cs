/*
 * Code-behind for a page that lists applicants in a filterable grid and shows the selected
 * applicant's details. On the first request it fills the dropdowns and loads three active scoring
 * tables into the fields, which Page_Load then stores per module so later postbacks can read them
 * back. On every request it sets the grid's extra filter from the JOGCIM parameter and attaches
 * OnSelect to the grid. Selecting a row shows or hides fields by the row's GroupID, binds the
 * benefit checkboxes and ticks the saved ones, then applies the withdrawal and rejection checkbox
 * states.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerlakIgenylo : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;
        /// <summary>
        /// These are filled only by dataSourceCharge(con), which runs only when the page is not a
        /// postback, so on postbacks they stay null and are not stored again.
        /// </summary>
        DataTable elonyok = null, jovedelemPont = null,GyermekPont=null;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // The new, edit and delete buttons are hidden on every request, not only the first.
            MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonDeleteVisible = false;
            if (!IsPostBack)
            {
                dataSourceCharge();
                using (SqlConnection con = new SqlConnection(DBFuncs.ConnS().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }
                    dataSourceCharge(con);
                }
            }

            String JogCim = Request.Params["JOGCIM"];
            int jogcimID;
            if (!string.IsNullOrEmpty(JogCim) && !JogCim.Equals("-1") && int.TryParse(JogCim, out jogcimID))
            {
                // Only a parsed integer goes into the condition, so JOGCIM=5 gives "I.GroupID IN
                // (SELECT J.GroupID FROM BerLakJogcim J WHERE J.ID=5)", which limits the grid to
                // that title's group.
                SzukitoControlMaster.DsMaster.SelectParameters["PlusszFelt"].DefaultValue = string.Format("I.GroupID IN (SELECT J.GroupID FROM BerLakJogcim J WHERE J.ID={0})", jogcimID);
            }
            else
            {
                // A missing JOGCIM, "-1" or a non-integer value falls back to the always-true
                // condition, so no rows are filtered out.
                SzukitoControlMaster.DsMaster.SelectParameters["PlusszFelt"].DefaultValue = "1=1";
            }
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakIgenylo", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);


            if (elonyok != null)
            {
                // InitElonyok reads this table back under the same "BerLakPontRendszer" key and
                // module ID, so it relies on it having been stored on an earlier request.
                Store.storeLocalParams(this.Page, "BerLakPontRendszer", MyMasterPage.getModulID().ToString(), elonyok);
            }
            if (jovedelemPont != null)
            {
                Store.storeLocalParams(this.Page, "BerLakPontJov", MyMasterPage.getModulID().ToString(), jovedelemPont);
            }
            if (GyermekPont != null)
            {
                Store.storeLocalParams(this.Page, "BerLakPontRendszerSzemelyekre", MyMasterPage.getModulID().ToString(), GyermekPont);
            }

            MyMasterControl.disableSelectHandler();
            // Handlers attached in code do not survive a postback, so OnSelect is attached again
            // on every load.
            SzukitoControlMaster.Grid.SelectedIndexChanging += OnSelect;

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
        }
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // The label is changed only when a withdrawal date has been entered; a year before
            // 2018 selects "Jogerős:", and any later year selects "Végleges:".
            if (!((TextBox)(InputDateVisszavonasDatuma.GetTextBoxDB)).Text.Equals(string.Empty))
            {
                if (InputDateVisszavonasDatuma.Date.Year < 2018)
                {
                    InputDateElutHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateElutHatJogero.LabelDate = "Végleges:";
                }
            }
        }
        private void OnSelect(object sender, GridViewSelectEventArgs e)
        {
            // A negative index means no row is being selected, so the detail panel is left
            // unchanged.
            if (e.NewSelectedIndex < 0)
            {
                return;
            }
            GridViewRow Sor = SzukitoControlMaster.Grid.Rows[e.NewSelectedIndex];

            SzukitoControlMaster.Grid.SelectedIndex = e.NewSelectedIndex;

            SetDetailVisible(Sor);
            // The checkbox list must be bound here before SetElonyok runs, because SetElonyok only
            // ticks items that already exist.
            InitElonyok(Sor);
            using (SqlConnection con = new SqlConnection(DBFuncs.ConnS().ToString()))
            {
                if (!(con.State == ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });
                SetElonyok(con, Sor);

            }
            // These run after the panel is loaded, so the visible sections follow the checkbox
            // values of the selected record.
            GraphicalCheckBoxIsVisszavonas_CheckedChanged();
            GraphicalCheckBoxIsElutasitva_CheckedChanged();

        }
        private void dataSourceCharge()
        {
            InputDropDownConMinimumSzobaSzam.loadFromArray(BerLakIgenyloiLista.Szobaszam, true);
            InputDropDownMaximumSzobaSzam.loadFromArray(BerLakIgenyloiLista.Szobaszam, true);
            InputDropDownJogcimBesorolas.loadFromArray(BerLakIgenyloiLista.JogcimBesorolas, true);
        }
        private void dataSourceCharge(SqlConnection con)
        {
            // For an admin, {1} becomes "1", so 1=1 lists all active type-1 employees. Otherwise
            // an employee is listed only if it has no user, or its user's Modul mask contains the
            // module bit. For example, with bit 4, Modul 6 matches (6&4=4) and Modul 2 does not
            // (2&4=0).
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev", WebIKSZ.GetModulBit(), MyMasterPage.IsAdmin ? "1" : "0"));
            InputDropDownUgyintezoID.loadFromDataTable(dt,true);

            string ugyintezo = Store.getUgyintezo<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            if (string.IsNullOrEmpty(ugyintezo))
            {
                // If no clerk is stored, the employee linked to the current user is used and
                // stored for later loads.
                dt = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + MyMasterPage.getUser());
                if (dt != null && dt.Rows.Count > 0)
                {
                    ugyintezo = dt.Rows[0][0].ToString();
                    Store.storeUgyintezo(this.Page, null, MyMasterPage.getModulID().ToString(), ugyintezo);
                }
            }
            if (!string.IsNullOrEmpty(ugyintezo))
            {
                try
                {
                    // Any exception from this assignment is ignored, so the dropdown keeps its
                    // default selection.
                    InputDropDownUgyintezoID.Value = ugyintezo;
                }
                catch (Exception) { }
            }


            String sqlPontok = String.Format(
                 @"SELECT PO.Megnevezes AS NAME, PO.ID AS VAN,GroupID,Azonosito,Pont
                 FROM BerLakPontRendszer PO 
                 WHERE Aktiv=1"
                );
            // Azonosito and GroupID are used later by InitElonyok to choose which benefit rows
            // become checkboxes.
            elonyok = DBFuncs.getValueFromSqlCon<DataTable>(con, sqlPontok);

            // A null MaximumFo is read as 25, so the upper person bound of each income band always
            // has a value.
            String jovedelem = String.Format(
                 @"SELECT MinimumJov,MaximumJov,Pont,GroupID,Aktiv,MinimumFo,ISNULL(MaximumFo,25) AS MaximumFo
                 FROM BerLakPontJov PO 
                 WHERE Aktiv=1"
                );
            jovedelemPont = DBFuncs.getValueFromSqlCon<DataTable>(con, jovedelem);

            String gyermekek = String.Format(
                     @"SELECT Megnevezes,Szemelytol,ISNULL(Szemelyig,25) AS Szemelyig,Aktiv,Pont,GroupID
                     FROM BerLakPontRendszerSzemelyekre PO 
                     WHERE Aktiv=1"
                    );
            // A null Szemelyig is likewise replaced with 25.
            GyermekPont = DBFuncs.getValueFromSqlCon<DataTable>(con, gyermekek);


            DataTable EO = DBFuncs.getValueFromSqlCon<DataTable>(con,string.Format(
                @"SELECT Megnevezes,ID FROM BerLakElutasitasOk WHERE Aktiv=1 ORDER BY Megnevezes"
                
                ));
            InputDropDownElutasitasOkID.loadFromDataTable(EO, true);
        }
        private void SetDetailVisible(GridViewRow SelectedRow)
        {
            String GroupID = GetGroupID(SelectedRow);
            // Group "1" or "2" shows the count and score fields. For example, with "2" these
            // fields appear but the child-related fields stay hidden. Any other group hides them.
            BreakLine1.Visible = BreakLine2.Visible =BreakLine17.Visible
                = InputTextFogyatekosokSzama.Visible=InputTextIgenylokSzamaDetail.Visible=InputTextPontszam.Visible= InputTextEgyFoJovDetail.Visible= (new string[] { "1", "2" }.Contains(GroupID));
           
            InputTextGyermekekSzama.Visible = InputTextVersenyenResztvevok.Visible =
                InputTextAllamiGondozottakSzama.Visible = GroupID.Equals("1");
            // The legal-person and title classification fields appear only for group "3".
            InputPairsButtonJogiSzemelyID.Visible = InputDropDownJogcimBesorolas.Visible = GroupID.Equals("3");
        }
        private String GetGroupID(GridViewRow SelectedRow)
        {
            // The value is read as the cell's rendered text, so the grid must contain a column
            // named GroupID.
            return SelectedRow.Cells[SelectedRow.GetColumnIndexByName("GroupID")].Text;
        }

        
        private void InitElonyok(GridViewRow SelectedRow)
        {
            String GroupID = GetGroupID(SelectedRow);
            DataTable dt = Store.getLocalParams<DataTable>(this.Page, "BerLakPontRendszer", MyMasterPage.getModulID().ToString());
            // Only benefit rows of the selected group that have no Azonosito become checkboxes.
            var rows = dt.AsEnumerable().Where(item => item["GroupID"].ToString().Equals(GroupID) && item["Azonosito"].Equals(DBNull.Value));

            // CopyToDataTable throws on an empty sequence, so an empty result only hides the list.
            if (rows != null && rows.Count() > 0)
            {
                CheckBoxListElony.DataSource = rows.CopyToDataTable();
                CheckBoxListElony.DataBind();
                CheckBoxListElony.Visible = true;
            }
            else
            {
                CheckBoxListElony.Visible = false;
            }
            
        }
        private void SetElonyok( SqlConnection con,GridViewRow SelectedRow)
        {
            String ID = MyMasterControl.getSelectedID();
            String GroupID = GetGroupID(SelectedRow);
            // This returns the scoring IDs already saved for the selected applicant in this group.
            // The list items are bound from the same VAN column, so the values can be compared.
            String SQLString = String.Format(
                @"SELECT PO.ID AS VAN
                 FROM BerLakIgenyloPlusz Jo
                 LEFT OUTER JOIN BerLakPontRendszer PO ON PO.ID=Jo.PontID AND Azonosito IS NULL
                 WHERE IgenyloID={0} AND GroupID={1} AND Aktiv=1", ID, GroupID);

            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con,SQLString);
            if(dt!= null && dt.Rows.Count > 0)
            {
                foreach (var item in CheckBoxListElony.Items)
                {
                    // An item is ticked when any returned ID equals its value.
                    var rows = dt.AsEnumerable().Where(itemdt => itemdt[0].ToString().Equals(((ListItem)item).Value));
                    ((ListItem)item).Selected = rows != null && rows.Count() > 0;
                }
            }
        }



            

        private void GraphicalCheckBoxIsVisszavonas_CheckedChanged()
        {
            InputDateVisszavonasDatuma.Visible =  GraphicalCheckBoxVisszavonta.Checked;
            if (!InputDateVisszavonasDatuma.Visible)
            {
                // Hiding the date also clears it, so the date field does not keep a value while
                // hidden.
                InputDateVisszavonasDatuma.Text = "";
            }
        }
        private void GraphicalCheckBoxIsElutasitva_CheckedChanged()
        {
            BreakLineElutasitva.Visible = LabelElut.Visible = InputDropDownElutasitasOkID.Visible = 
                InputTextElutHatSzam.Visible = InputDateElutHatKelte.Visible = InputDateElutHatJogero.Visible = GraphicalCheckBoxElutasitva.Checked;
            if (!GraphicalCheckBoxElutasitva.Checked)
            {
                InputDateElutHatKelte.Text = "";
                InputDateElutHatJogero.Text = "";
                // When the rejection box is unchecked, the decision number and both dates are
                // emptied.
                InputTextElutHatSzam.Text = "";
            }
            // The reason is required only while it is shown, so a hidden dropdown cannot block the
            // form.
            InputDropDownElutasitasOkID.Required = InputDropDownElutasitasOkID.Visible;
        }


    }
}
