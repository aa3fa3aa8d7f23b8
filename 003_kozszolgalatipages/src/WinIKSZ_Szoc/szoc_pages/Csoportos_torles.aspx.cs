/*
 * Runs the EllCsoptorol procedure for one module, one EllFormaID, an optional JogcimID and the
 * FelvetelDatuma typed on the page. Page_Load sets up the master page's search grid and the
 * EllatasJogcim1 filter on every request, and hides the start button for users flagged onlyRanger,
 * the same way as the Rontott batch page. ButtonIndit_Click first refuses to run when any matching
 * PugyPenzugy row has Fizetve other than 'N'. Otherwise it runs the procedure on one connection
 * that also holds the event table, and shows the resulting Esemeny text in
 * MessageControlMegallapitasDatuma.
 */
using Fuggvenyek;
using kozszolgalati;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Csoportos_Torles : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are filled at the top of every Page_Load, which ASP.NET runs before
        /// ButtonIndit_Click on a postback.
        /// </summary>
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                // This query is set only on first load, and 1=0 keeps the grid empty at that
                // point. SzeUgyfel sits in the FROM list and is matched on UgyfelID, so only rows
                // with a matching client can be returned.
                SzukitoControlMaster.DsMaster.SelectCommand = @"SELECT top 20 F.FelvetelID, F.UgyfelID, U.UgyfelNev, U.SzulIdo, U.AnyjaNeve,
                        F.FolyositasDatum, F.MegszunesDatuma, F.Megszunt, F.JogcimID, J.Jogcim, J.Folyositas, F.FelvUgyiratszam
                        FROM EllFelvetel AS F LEFT OUTER JOIN EllJogcim AS J ON F.JogcimID=J.JogcimID, SzeUgyfel AS U 
                        WHERE F.Rontott = 0 AND F.UgyfelID=U.UgyfelID and 1=0 
                        ORDER BY UgyfelNev";

                InputDateFelvetelDatuma.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);

                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                //A feltételek előre rögzítése
                EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString());
            }

            // The filter is rebuilt on every request from the current EllatasJogcim1 values. Its
            // text always starts with the EllFormaID condition, so the length test always passes.
            string plusw = plusWhere("");

            if (plusw.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusw, "");
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            MyMasterControl.showButtons(false);

            SzukitoControlMaster.Grid.Columns[0].Visible = false;
            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            // The start button's visibility is checked again on every postback, after the grid
            // setup.
            onlyRanger();

        }

        /// <summary>
        /// If the first AdmUser row matching the trimmed login name has an onlyRanger value that
        /// converts to true, the start button and its label are hidden. With no row, or when the
        /// query throws, both stay as they were.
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
        /// For example, EllFormaID 3 with JogcimID 5 selected gives F.Ellformaid=3 AND F.JogcimID=5
        /// followed by a space; with no Jogcim it gives only F.Ellformaid=3.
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
            LabelUzenet.Visible = true;
            LabelUzenet.Text = "A Csoportos törlés folyamatban !!!";

            // Unlike the Rontott batch query, this subquery has no Rontott = 0 condition, so paid
            // items on already flagged records also block the run. A JogcimID of 0 matches any
            // Jogcim through 0 = {2}.
            string cmdstr = string.Format(@"SELECT * FROM PugyPenzugy WHERE Fizetve<>'N' AND FelvetelID IN (SELECT FelvetelID FROM EllFelvetel WHERE ModulID={0} AND FelvetelDatuma='{3}' AND EllFormaID={1} AND (0={2} OR JogcimID={2}))",
                            MyMasterPage.getModulID().ToString(),
                            EllatasJogcim1.getEllFormaID(),
                            EllatasJogcim1.getJogcimID(),
                            (InputDateFelvetelDatuma.Text ?? "").Replace("'", "''"));

            using (SqlConnection Sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Sqlconn.Open();
                DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(Sqlconn, cmdstr);
                // Any returned row stops the handler before the event table is created, so the
                // completion text is never set.
                if (dt != null && dt.Rows.Count > 0)
                {
                    LabelUzenet.Text = "A törlendő támogatásoknak kifizetett tételei vannak! Nem törölhető!";
                    return;
                }

                // The event table is created before the procedure batch that reads #EsemenyTmp. A
                // local temporary table exists only in its own connection's session, so every step
                // uses Sqlconn.
                Szoc_esem.CreateEventTable(Sqlconn, "");

                // Arguments are passed by position: user, module, EllFormaID, JogcimID, the
                // constant 6 and the quoted date. The final SELECT returns only the rows with
                // nType = 3.
                string mysql = "DECLARE @RETURN_VALUE int; exec @RETURN_VALUE=EllCsoptorol " + MyMasterPage.getUser() + "," + MyMasterPage.getModulID().ToString() +
                "," + EllatasJogcim1.getEllFormaID() + "," + EllatasJogcim1.getJogcimID() + ",6,'" + (InputDateFelvetelDatuma.Text ?? "").Replace("'", "''") + "'; SELECT Esemeny FROM #EsemenyTmp WHERE nType=3";

                string keszValtozas = "";
                try
                {
                    // Any exception from the batch is turned into a message here instead of being
                    // rethrown, so the message control and DropEventTable still run afterwards.
                    keszValtozas = DBFuncs.getValueFromSqlCon<string>(Sqlconn, mysql, null, "Esemeny", false);
                }
                catch (Exception ex)
                {
                    // An error whose message names the FK_Ell_visszafizetve_ELL_Visszafizetendo
                    // constraint gets its own text; every other error gets the general text.
                    if (ex.Message.IndexOf("FK_Ell_visszafizetve_ELL_Visszafizetendo") >= 0)
                    {
                        keszValtozas = "A támogatásra van visszafizetés, ezért nem törölhető!";
                    }
                    else
                    {
                        keszValtozas = "A törlés nem sikerült!";
                    }
                }

                // Shows whatever keszValtozas holds: either the Esemeny text the batch returned or
                // the error text set in the catch.
                MessageControlMegallapitasDatuma.myInitPage(false, keszValtozas, "640");
                Szoc_esem.DropEventTable(Sqlconn);
                Sqlconn.Close();
            }

            this.LabelUzenet.Text = "A művelet befejeződött.";
        }
    }
}
