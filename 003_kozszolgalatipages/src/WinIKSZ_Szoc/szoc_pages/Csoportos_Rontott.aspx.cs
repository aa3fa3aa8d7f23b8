/*
 * Sets the Rontott flag on a batch of EllFelvetel rows chosen by module, EllFormaID, an optional
 * JogcimID and the FelvetelDatuma typed on the page. Page_Load connects the master page's search
 * grid to EllFelvetel. On every request it also passes the EllatasJogcim1 filter through plusWhere
 * and hides the start button for users flagged onlyRanger. ButtonIndit_Click selects the matching
 * rows that still have Rontott = 0, flags each one and calls RontottPunzugyDelete for it. In
 * module 13 it then runs EllVisszafizGeneral for the first day of the chosen month.
 */
using Fuggvenyek;
using kozszolgalati;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Csoportos_Rontott : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are filled from the master page at the top of every Page_Load. ASP.NET runs
        /// Page_Load before postback event handlers, so ButtonIndit_Click can rely on them.
        /// </summary>
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                // This query is set only on first load, and its 1=0 condition makes it return no
                // rows, so the grid starts empty.
                SzukitoControlMaster.DsMaster.SelectCommand = @"SELECT top 20 F.FelvetelID, F.UgyfelID, U.UgyfelNev, ISNULL(ti.MEGNEVEZES + ' ' ,'') + U.Ugyfelnev AS FullName, U.SzulIdo, U.AnyjaNeve,
                        F.FolyositasDatum, F.MegszunesDatuma, F.Megszunt, F.JogcimID, J.Jogcim, J.Folyositas, F.FelvUgyiratszam
                        FROM EllFelvetel AS F
                        LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID=J.JogcimID
                        LEFT OUTER JOIN SzeUgyfel AS U ON F.UgyfelID = U.UgyfelID
                        LEFT OUTER JOIN SzeTitulus ti ON (U.TitulusID = ti.ID)
                        WHERE F.Rontott = 0 AND F.UgyfelID=U.UgyfelID and 1=0 
                        ORDER BY UgyfelNev";

                // The date box is filled with today's date only on first load and is not reset on
                // postbacks.
                InputDateFelvetelDatuma.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);

                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                //A feltételek előre rögzítése
                EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), null, null, false);
            }

            // This runs on every request, after the first-load myInit call, so the filter follows
            // the current EllatasJogcim1 selection. plusWhere never returns an empty string, so
            // setWhere_plus is always called.
            string plusw = plusWhere("");

            if (plusw.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusw, "");
            }

            // The extra filter reaches the master control before this call sets up the grid and
            // data source for EllFelvetel, keyed on F.FelvetelID.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            MyMasterControl.showButtons(false);

            // Hiding column 0 and putting ButtonFind in the Szurofelt validation group is repeated
            // on every request, not only on first load.
            SzukitoControlMaster.Grid.Columns[0].Visible = false;
            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";

            onlyRanger();

        }

        /// <summary>
        /// Reads onlyRanger from the first AdmUser row whose FelhNev equals the login name, with
        /// surrounding spaces trimmed on both sides. If that value converts to true, ButtonIndit
        /// and its label are hidden. If no row comes back, or the query throws, both controls keep
        /// their visibility.
        /// </summary>
        private void onlyRanger()
        {
            using (SqlConnection Sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!Sqlconn.State.Equals(ConnectionState.Open))
                {
                    Sqlconn.Open();
                }

                string commandtxt = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", (User.Identity.Name ?? "").Replace("'", "''"));

                try
                {
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(Sqlconn, commandtxt);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (Convert.ToBoolean((dt.Rows[0]["onlyRanger"])))
                        {
                            ButtonIndit.Visible = false;
                            ButtonInditLabel.Visible = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    string hiba = ex.ToString();
                }
            }
        }

        /// <summary>
        /// Builds the extra WHERE text from EllatasJogcim1. For example, EllFormaID 2 with no
        /// Jogcim gives F.Ellformaid=2, and with JogcimID 7 selected it gives F.Ellformaid=2 AND
        /// F.JogcimID=7 followed by a space.
        /// </summary>
        private string plusWhere(string speckar = "")
        {
            string pluswhere = "F.Ellformaid=" + EllatasJogcim1.getEllFormaID();
            if (EllatasJogcim1.getJogcim().Length > 0)
            {
                pluswhere += " AND F.JogcimID=" + EllatasJogcim1.getJogcimID() + " ";
            }

            return pluswhere;
        }

        protected void ButtonIndit_Click(object sender, EventArgs e)
        {
            this.LabelUzenet.Visible = true;
            this.LabelUzenet.Text = "A csoportos \"Rontott\" állapotra állítás folyamatban !!!";

            using (SqlConnection sqlcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                sqlcon.Open();
                // A JogcimID of 0 turns the Jogcim condition into 0 = 0, which matches every
                // Jogcim; any other value keeps only that JogcimID. Rows already flagged are
                // skipped through Rontott = 0.
                string sqlcom = string.Format(@"SELECT FelvetelID FROM EllFelvetel WHERE Rontott = 0 AND ModulID = {0} AND FelvetelDatuma = '{1}'
                                AND EllFormaID = {2} AND(0 = {3} OR JogcimID = {3})", MyMasterPage.getModulID(), (InputDateFelvetelDatuma.Text ?? "").Replace("'", "''"), this.EllatasJogcim1.getEllFormaID(), this.EllatasJogcim1.getJogcimID());
                DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(sqlcon, sqlcom);

                // When no row matches, nothing is updated, and the label shows this message
                // instead of the completion text.
                if (dt == null || dt.Rows.Count == 0)
                {
                    this.LabelUzenet.Text = "Nem található rontandó tétel!";
                    return;
                }

                // Each row is updated and passed to RontottPunzugyDelete on its own, and the loop
                // opens no transaction. An exception partway through therefore leaves the earlier
                // rows already flagged.
                foreach (DataRow row in dt.Rows)
                {
                    string felvetelId = row["FelvetelID"].ToString();
                    sqlcom = string.Format("UPDATE EllFelvetel SET Rontott = 1 WHERE FelvetelID = {0}", felvetelId);
                    DBFuncs.execSql(sqlcom);

                    Fuggvenyek.RontottPunzugyDelete(this.Page, felvetelId);
                }

                //Rontott esetén a visszafizetendők is rontottak lesznek. De ezt csak visszaszámoltatni lehet a folyamat
                if (MyMasterPage.getModulID().ToString().Equals("13"))
                {
                    // Keeps the first seven characters of the date text and appends .01, so
                    // yyyy.MM.dd becomes yyyy.MM.01. A text shorter than seven characters throws
                    // ArgumentOutOfRangeException. The trailing SELECT 0 gives the batch a final
                    // result set.
                    string sqlcommand = string.Format("EXEC dbo.EllVisszafizGeneral {0},{1};SELECT 0;", StringFunctions.OtherTransformFunctions.QuotedStr(this.InputDateFelvetelDatuma.Text.Substring(0, 7) + ".01"), MyMasterPage.getModulID().ToString());
                    DBFuncs.getValueFromSql<DataTable>(sqlcommand, user: MyMasterPage.TextAdmin, timeout: 300000);
                }
                sqlcon.Close();
            }

            // This line is reached only after the loop has finished, and after the module 13 step
            // when that step applies.
            this.LabelUzenet.Text = "A művelet befejeződött.";

        }
    }
}
