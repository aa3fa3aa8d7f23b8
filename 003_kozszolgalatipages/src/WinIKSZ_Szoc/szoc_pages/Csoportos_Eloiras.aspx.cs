/*
 * Starts a bulk charge entry (EllCsopEloiras) for all records of a chosen benefit form and legal
 * title. Page_Load sets up the grid with an empty query, fills the currency list and presets the
 * year. On every request it passes the form and title condition to the master control.
 * ButtonIndit_Click calls the stored procedure with the user, module, form, title, a mode flag,
 * the first day of the chosen month, the amount and the currency. It then shows the event text the
 * procedure leaves behind. Users marked onlyRanger don't see the start button.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public class Csoportos_Eloiras : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected Panel PanelKodtarak;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource DSMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected Panel PanelUjAdatok;
        protected RangeValidator RangeValidatorEv;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEv;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected kozszolgalati.pages.UserControls.InputText InputTextEv;
        protected Label LabelHonap;
        protected DropDownList DropDownListHonap;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected kozszolgalati.pages.UserControls.InputText InputTextOsszeg;
        protected Label LabelRovidNev;
        protected DropDownList DropDownListPenznemID;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxNemModosit;
        protected UpdatePanel UpdatePanel1;
        protected ImageButton ButtonIndit;
        protected Label OsszegFeladLabel;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// Hides the master control's new, modify and edit buttons and clears the message line on
        /// every request. The setup on the first request comes before plusWhere, which needs the
        /// legal-title control initialised.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonModifyVisible = MyMasterControl.ButtonEditVisible = false;
            MyMasterPage.setLBLMessage("");

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (_con.State != System.Data.ConnectionState.Open)
                    {
                        _con.Open();
                    }

                    // The condition "1=0" makes the starting grid query return no rows.
                    SzukitoControlMaster.DsMaster.SelectCommand =
                        "SELECT top 20 F.FelvetelID, F.UgyfelID, U.UgyfelNev, U.SzulIdo, U.AnyjaNeve, F.FolyositasDatum, F.MegszunesDatuma, F.Megszunt, F.JogcimID, J.Jogcim, J.Folyositas, F.FelvUgyiratszam " +
                        " FROM EllFelvetel AS F LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID=J.JogcimID, SzeUgyfel AS U " +
                        " WHERE F.Rontott = 0 AND F.UgyfelID=U.UgyfelID and 1=0 " +
                        " ORDER BY UgyfelNev";
                    datasourceCharge(_con);
                }
                // Defaults: the checkbox is on, which sends mode 1 to the procedure, and the year
                // is the current year.
                GraphicalCheckBoxNemModosit.Checked = true;
                InputTextEv.Text = DateTime.Now.Year.ToString();
                EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), null, null, false);
            }

            // plusWhere always returns text, so the master control gets the form and title
            // condition on every request.
            String _wherePlus = plusWhere();
            if (_wherePlus.Length > 0)
            {
                MyMasterControl.setWhere_plus(_wherePlus,"");
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";

            onlyRanger();

        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal. Null passes through
        /// unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Reparses the value as a whole number in invariant form. Empty or non-numeric text throws
        /// a FormatException.
        /// </summary>
        private static string SqlNumber(object value)
        {
            return long.Parse(Convert.ToString(value), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture)
                .ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The form must always match. The title must match only when one is chosen.
        /// </summary>
        private string plusWhere(string speckar = "")
        {
            string _wherePlus = "F.Ellformaid=" + SqlNumber(EllatasJogcim1.getEllFormaID());
            if (EllatasJogcim1.getJogcim().Length > 0)
            {
                _wherePlus = _wherePlus + " AND F.JogcimID=" + SqlNumber(EllatasJogcim1.getJogcimID()) + " ";
            }
            return _wherePlus;
        }

        /// <summary>
        /// Hides the start button and its label when the user's AdmUser row (user IDs above 30,
        /// login compared trimmed) has onlyRanger set. A missing row or a failed lookup leaves them
        /// visible.
        /// </summary>
        private void onlyRanger()
        {

            using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_con.State.Equals(System.Data.ConnectionState.Open))
                {
                    _con.Open();
                }

                String _cmd = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", EscapeSql(User.Identity.Name));

                try
                {
                    System.Data.DataTable _dt = DBFuncs.getValueFromSqlCon<System.Data.DataTable>(_con, _cmd);

                    if ((_dt != null) && _dt.Rows.Count > 0 && Convert.ToBoolean(_dt.Rows[0]["onlyRanger"]))
                    {
                        ButtonIndit.Visible = false;
                        OsszegFeladLabel.Visible = false;
                    }
                }
                catch (Exception _hiba)
                {
                    string s = _hiba.ToString();
                }
            }
        }

        /// <summary>
        /// The event table, the procedure call and the reading of #EsemenyTmp all use this one
        /// connection, because the temp tables belong to its session.
        /// </summary>
        protected void ButtonIndit_Click(object sender, EventArgs e)
        {
            using (SqlConnection _con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (_con.State != System.Data.ConnectionState.Open)
                {
                    _con.Open();
                }
                Szoc_esem.CreateEventTable(_con, "");

                String Nmodosit;
                // Mode flag passed to the procedure: 1 when the checkbox is on, otherwise 3.
                if (GraphicalCheckBoxNemModosit.Checked)
                    Nmodosit = "1";
                else
                    Nmodosit = "3";

                string Esemeny = "";
                try
                {
                    // Arguments in order: user, module, form ID, title ID, mode, a date built as
                    // year, month and "01" joined by dots, the amount as quoted text, and currency
                    // ID. After the call the procedure's type-3 event row is read back.
                    String _cmd = "DECLARE @RETURN_VALUE int; exec @RETURN_VALUE=EllCsopEloiras " + MyMasterPage.getUser() +
                        "," + MyMasterPage.getModulID().ToString() + "," + SqlNumber(EllatasJogcim1.getEllFormaID()) + "," + SqlNumber(EllatasJogcim1.getJogcimID()) + "," + Nmodosit + ",'" + EscapeSql(InputTextEv.Text) + "." + EscapeSql(DropDownListHonap.Text) + ".01','" + EscapeSql(InputTextOsszeg.Text) + "'," + SqlNumber(DropDownListPenznemID.SelectedValue) + "; SELECT Esemeny FROM #EsemenyTmp WHERE nType=3";

                    Esemeny = DBFuncs.getValueFromSqlCon<string>(_con, _cmd, null, "Esemeny", false);
                    // Text that ends in " 0" is shown as it is. Any other text gets the success
                    // heading in front.
                    if (!Esemeny.EndsWith(" 0"))
                    {
                        Esemeny = "Az előírások felvitele megtörtént. <br/>" + Esemeny;
                    }
                }
                catch (Exception hiba)
                {
                    // Only administrators see the exception message. Other users get the generic
                    // failure text.
                    Esemeny = String.Format("Az előírások felvitele nem sikerült! {0}", (MyMasterPage.IsAdmin ? hiba.Message : ""));
                }

                MyMasterPage.setLBLMessage(Esemeny);
                Szoc_esem.DropEventTable(_con);
            }
            // Turns the start button back on after the run.
            ButtonIndit.Enabled = true;
        }

        /// <summary>
        /// Fills the currency drop-down with the single row flagged as default in the penznem
        /// table.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {
            System.Data.DataTable dt = DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT TOP 1 RovidNev,penznemid FROM penznem WHERE [default]=1");
            Control_Functions.fillControl(new ListControl[] { DropDownListPenznemID }, dt, null, false, "");
        }
    }
}
