/*
 * Builds the start page shown after sign-in. Each request it opens a connection from the current
 * registration's main connection string and fills the tutorial panel, the admin-only info text and
 * the database version, then opens a second connection for the menu. On the first request only it
 * checks the password deadline and read-only flag and opens one popup chain. The chain depends on
 * the module. Most modules first list pending decisions in one popup, then list items awaiting
 * return receipts in a second, and end with a notice dialog. The button handlers close each popup
 * and move the chain on.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Szoc;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace kozszolgalati.pages.WinIKSZ_Szoc
{
    /// <summary>
    /// Code-behind for the start page. The master page must be of type WinIKSZ, because Page_Load
    /// casts it without checking. The protected fields are the controls declared in the markup.
    /// </summary>
    public class Start : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of every Page_Load. Every helper below reads the user, module ID and
        /// database type through it, so none of them may run before that assignment.
        /// </summary>
        private WinIKSZ MyMasterPage;

        protected System.Web.UI.WebControls.Panel MainPanel;
        protected System.Web.UI.WebControls.Panel PanelTutorial;
        protected System.Web.UI.WebControls.Literal InfoText;
        protected System.Web.UI.WebControls.Literal DbVersion;
        protected System.Web.UI.WebControls.HiddenField EgyFoJovHiddenField;
        protected System.Web.UI.WebControls.Panel PanelEgyFoJov;
        protected System.Web.UI.WebControls.Panel PanelAdatok;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.Label LabelMessage;
        protected System.Web.UI.WebControls.ImageButton ImageButtonBack;
        protected System.Web.UI.WebControls.Label LabelBack;
        /// <summary>
        /// Popup that lists pending decisions. It is shown by InitPupupGrid and closed by
        /// PopupCancel_Click.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderSzamolFht;
        protected System.Web.UI.WebControls.HiddenField BerlokHiddenField;
        protected System.Web.UI.WebControls.Panel PanelBerlok;
        protected System.Web.UI.WebControls.Panel PanelAdatokBerlo;
        protected System.Web.UI.WebControls.GridView GridViewBerlak;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// Popup that lists rentals past their term, used only in the KSZR module.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderBerlo;
        protected System.Web.UI.WebControls.HiddenField TertiveHiddenField;
        protected System.Web.UI.WebControls.Panel PanelTertive;
        protected System.Web.UI.WebControls.Panel PanelAdatokKerelem;
        protected System.Web.UI.WebControls.Label LabelKerelem;
        protected System.Web.UI.WebControls.GridView GridViewKerelem;
        protected System.Web.UI.WebControls.Label LabelTamogatas;
        protected System.Web.UI.WebControls.GridView GridViewTamogatas;
        protected System.Web.UI.WebControls.Label LabelTamogatas2;
        protected System.Web.UI.WebControls.GridView GridViewTamogatas2;
        protected System.Web.UI.WebControls.Label LabelFelulvizsg;
        protected System.Web.UI.WebControls.GridView GridViewFelulvizsg;
        protected System.Web.UI.WebControls.ImageButton ImageButton2;
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// Popup that lists items whose return receipts are overdue. It is shown by
        /// InitPopupKerelem.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderTertive;

        /// <summary>
        /// Runs on every request, postbacks included. The tutorial panel and its dynamic checkboxes
        /// are rebuilt here each time, so a checkbox posted back still exists when its
        /// CheckedChanged event is raised.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;

            // Layout and base-page setup run only on the first request. Postbacks keep that state.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(MainPanel, null, null);
                MyMasterPage.initBasePage(false);
            }

            // The connection string is looked up by the name that the current registration
            // returns. This differs from the connection used further down.
            using (SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings[Reg.getCurrentReg(Page).getMainConnection()].ConnectionString))
            {
                if (cnn.State != ConnectionState.Open) { cnn.Open(); }
                // The log field list is loaded before anything else uses this connection.
                kozszolgalati.Classes.Log.LoadLogFieldList(cnn);
                addTutorial(cnn);
                // User ID "1" is treated as the admin. Only that user sees the entitlement
                // deadline and the client IP.
                if (MyMasterPage.getUser().Equals("1"))
                {
                    this.InfoText.Visible = true;
                    this.InfoText.Text = "Csak az admin-nak megjelenő információk: <br/>---------------------------------------- " +
                                        "<br/>Jogosultsági határidő: " + getHatarido(cnn) + "<br/>IP: " + this.Context.Request.UserHostAddress;
                }
                DbVersion.Text = "<br/>Verziószám: " + getdbversion(cnn) + "<br/>";
            }

            // Second connection, taken from Fuggvenyek.ConnS_Func_Ret. The menu and all
            // first-request checks below use it.
            using (SqlConnection cnn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!cnn.State.Equals(System.Data.ConnectionState.Open)) { cnn.Open(); }

                MyMasterPage.setMenuXml(cnn);

                if (!IsPostBack)
                {
                    MyMasterPage.SetControlMax(PanelEgyFoJov, null, null);
                    // The password check comes first because it can redirect away before the
                    // read-only flag is applied or any popup is built.
                    ervenyessegEllenoriz(cnn);
                    onlyRanger(cnn);

                    // KSZR users get only the rental popup. Every other module starts with the
                    // pending-decision popup, which can lead on to the receipt popup.
                    if (MyMasterPage.getModulID() != (int)Constans.Modulok.KSZR)
                        InitPupupGrid(cnn);
                    else
                        InitPupupBerlakasGrid(cnn);
                }
            }
            // Grid and panel colours are set on every request, postbacks included.
            DesignFunctions.setGridColor(GridViewData);
            DesignFunctions.setPanelColor(PanelAdatok);
        }

        /// <summary>
        /// Sends the user to the password change page when the stored forced-change date is less
        /// than 14 days away or already past. Any database or parse error is swallowed, and the
        /// page then loads normally.
        /// </summary>
        private void ervenyessegEllenoriz(SqlConnection con)
        {
            // Returning from the password change page skips the check, so the user is not sent
            // straight back there.
            if (Request.UrlReferrer != null && Request.UrlReferrer.ToString().LastIndexOf("PasswordChange.aspx") > -1)
                return;

            // The check runs only when the change-password setting has a value.
            if (!pages.WinIKSZ_Szoc.kodtarak.Beallitasok.getChangePassScale(Page).HasValue) return;

            // dbo.fieldExists keeps the query valid on databases without the jelszoKenyszerites
            // column; the value is NULL there. Users with UserID 30 or below never match. User
            // names are compared after trimming both sides.
            string q = @"SELECT CASE WHEN dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1 THEN jelszoKenyszerites ELSE NULL END jelszoKenyszerites FROM AdmUser
                WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@felhNev)) AND UserID>30";
            SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@felhNev", User.Identity.Name) };
            try
            {
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q, pars);
                // A NULL or empty value gives an empty string, so no date is parsed and no
                // redirect happens.
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["jelszoKenyszerites"].ToString().Length > 0)
                {
                    DateTime dt2 = Extensions.ToDate(dt.Rows[0]["jelszoKenyszerites"].ToString());
                    // Example: if the stored date is 10 days from now, now + 14 days is later than
                    // it and the user is redirected. If it is 20 days from now, nothing happens.
                    if (DateTime.Now.AddDays(14) > dt2)
                        Response.Redirect("~/pages/user_azon/PasswordChange.aspx");

                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Puts the master page into read-only mode when the user's onlyRanger flag is true. The
        /// filter on UserID and name matches the password check.
        /// </summary>
        private void onlyRanger(SqlConnection con)
        {
            string q = "SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@felhNev)) AND UserID>30";
            SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@felhNev", User.Identity.Name) };
            try
            {
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q, pars);
                // A NULL flag makes Convert.ToBoolean throw. The catch swallows this, so the user
                // stays editable.
                if (dt != null && dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0]["onlyRanger"]))
                    MyMasterPage.MyMaster.setReadOnly();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the entitlement deadline for the admin info line. The date comes from the first
        /// row of SzeHaztartasStat and is formatted with Extensions.ToStr. Returns '1900.01.01'
        /// when the query or the conversion throws, and an empty string when there are no rows.
        /// </summary>
        private string getHatarido(SqlConnection con)
        {
            try
            {
                string eredmeny;
                // The SQL itself yields '1900.01.01' when the consistency test on the row fails.
                // Otherwise it returns the date built by dbo.EncodeDate.
                string q = @" select top 1
                       case when 
                         ertek2 = ertek + (ugyfel / 3)
                       then
                         dbo.EncodeDate(ertek / 7, ugyfel / 3, haztartas / 3)
                       else
                         '1900.01.01'
                       end
                     from SzeHaztartasStat";
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    eredmeny = Extensions.ToStr(Convert.ToDateTime(dt.Rows[0][0]), true, false);
                    return eredmeny;
                }
            }
            catch (Exception)
            {
                return "1900.01.01";
            }
            return String.Empty;
        }

        /// <summary>
        /// Reads the Version entry from dbparams for display. Returns the first row's value, an
        /// empty string when there is none, and a fixed message when the query throws.
        /// </summary>
        private string getdbversion(SqlConnection con)
        {
            try
            {
                string eredmeny;
                // LIKE without wildcards acts as an equality test here, subject to the column's
                // collation.
                string q = @" select paramstr from dbparams where ParamName like 'Version'";
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    eredmeny = dt.Rows[0][0].ToString();
                    return eredmeny;
                }
            }
            catch (Exception)
            {
                return "Nem található a verziószám";
            }
            return String.Empty;
        }

        /// <summary>
        /// Fills PanelTutorial with the help texts this user has not yet dismissed. Each text gets
        /// its own dismiss checkbox above it.
        /// </summary>
        private void addTutorial(SqlConnection con)
        {
            // The panel is cleared first because the method runs again after a dismissal, within
            // the same request.
            PanelTutorial.Controls.Clear();
            try
            {
                // The LEFT JOIN with IS NULL drops tutorials that WEB_Help_Tutorial_user already
                // records for this user. ModulIDs must hold comma-wrapped IDs. For module 5,
                // ",3,5,7," matches but ",15," does not. DBTipus 2 matches every database type.
                // The newest tutorials come first.
                string q = String.Format(" SELECT * FROM WEB_Help_Tutorial T LEFT OUTER JOIN (SELECT WEB_Help_Tutorial_ID FROM WEB_Help_Tutorial_user WHERE AdmUser_ID=@admUserId ) U ON T.ID=WEB_Help_Tutorial_ID WHERE WEB_Help_Tutorial_ID IS NULL AND (DBTipus={0} OR DBTipus=2) AND ModulIDs LIKE '%,{1},%' ORDER BY T.ID DESC"
                                           , MyMasterPage.getDBTipus(), MyMasterPage.getModulID());
                // A null user ID is sent as DBNull, so the subquery then matches no dismissal
                // rows.
                SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@admUserId", (object)MyMasterPage.getUser() ?? DBNull.Value) };
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q, pars);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow r in dt.Rows)
                    {
                        PanelTutorial.Controls.Add(new System.Web.UI.LiteralControl("<table width='510px'><tr><td align='center'>"));
                        // The checkbox ID carries the tutorial ID. The change handler reads it
                        // back from there.
                        PanelTutorial.Controls.Add(createCheckBox(r["ID"].ToString()));
                        PanelTutorial.Controls.Add(new System.Web.UI.LiteralControl("</td></tr></table>"));
                        // The tutorial text is added as a raw literal, so any HTML stored in the
                        // TEXT column is rendered as markup.
                        PanelTutorial.Controls.Add(new System.Web.UI.LiteralControl(r["TEXT"].ToString()));
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Builds an auto-postback dismiss checkbox whose ID is "CheckBox" plus the tutorial ID.
        /// Its change event goes to control_CheckedChanged.
        /// </summary>
        private System.Web.UI.WebControls.CheckBox createCheckBox(string id)
        {
            System.Web.UI.WebControls.CheckBox cb = new System.Web.UI.WebControls.CheckBox();
            cb.ID = "CheckBox" + id;
            cb.Checked = false;
            cb.AutoPostBack = true;
            cb.Text = "A segítség eltüntetése";
            cb.CheckedChanged += new EventHandler(control_CheckedChanged);
            return cb;
        }

        /// <summary>
        /// Records that the user dismissed a tutorial, then rebuilds the panel so the text
        /// disappears in the same response. Errors are swallowed and the panel stays as it was.
        /// </summary>
        private void control_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                string q = "INSERT INTO WEB_Help_Tutorial_user (WEB_Help_Tutorial_ID,AdmUser_ID) VALUES (@tutorialId,@admUserId)";
                SqlParameter[] pars = new SqlParameter[]
                {
                    new SqlParameter("@tutorialId", ((System.Web.UI.WebControls.CheckBox)sender).ID.Replace("CheckBox", "")),
                    new SqlParameter("@admUserId", (object)MyMasterPage.getUser() ?? DBNull.Value)
                };
                // The insert runs through execSql, not through the connection opened below. That
                // connection exists only to rebuild the panel.
                Fuggvenyek.DBFuncs.execSql(q, pars, CommandType.Text);
                using (SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings[Reg.getCurrentReg(Page).getMainConnection()].ConnectionString))
                {
                    if (cnn.State != ConnectionState.Open) { cnn.Open(); }
                    addTutorial(cnn);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles closing the pending-decision popup. Every row ticked in chkKell gets
        /// FuggoHatKesz=1, so it no longer appears in InitPupupGrid's list. The chain then
        /// continues.
        /// </summary>
        protected void PopupCancel_Click(object sender, System.EventArgs e)
        {
            string q = "";
            int m;

            foreach (System.Web.UI.WebControls.GridViewRow r in GridViewData.Rows)
            {
                System.Web.UI.WebControls.CheckBox cb = ((System.Web.UI.WebControls.CheckBox)r.FindControl("chkKell"));
                int kerelemId;
                // The first cell must hold the numeric KerelemID. Rows whose text does not parse
                // are skipped, even when ticked.
                if (cb.Checked && int.TryParse(r.Cells[0].Text, out kerelemId))
                {
                    // Builds one batch of statements. Example: ticked rows 101 and 205 give two
                    // UPDATE lines, each ended by a newline.
                    q += String.Format("UPDATE EllKerelem SET FuggoHatKesz=1 WHERE KerelemID={0};{1}", kerelemId, Environment.NewLine);
                }
            }
            // With nothing ticked, no connection is opened and nothing is written.
            if (q.Length > 0)
            {
                using (SqlConnection cnn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!cnn.State.Equals(System.Data.ConnectionState.Open)) { cnn.Open(); }

                    Fuggvenyek.DBFuncs.execSqlcon(cnn, q, this.Page);
                }
            }

            ModalPopupExtenderSzamolFht.Hide();

            m = MyMasterPage.getModulID();

            // Only KSZK and KSZH go on to the receipt popup. Other modules stop after this popup.
            switch (m)
            {
                case (int)Constans.Modulok.KSZK:
                    InitPopupKerelem(); break;
                case (int)Constans.Modulok.KSZH:
                    InitPopupKerelem(); break;
                default: break;
            }
        }

        /// <summary>
        /// Lists the module's requests that are still in progress (Allapot 'F'). Each has a
        /// pending-decision end date and is neither marked done nor spoiled, and the earliest end
        /// date comes first. With rows it binds GridViewData and opens the popup. Without rows it
        /// goes straight on to the receipt popup for KSZK and KSZH.
        /// </summary>
        private void InitPupupGrid(SqlConnection con)
        {
            // The module ID is formatted into the SQL text. Each status letter maps to a status
            // icon path. Kesz treats a missing AllapotDatum as 2900.12.31: a request with no
            // status date is later than any end date, so Kesz is 0.
            string q = string.Format(@"
                SELECT  
                  KerelemID
                  ,ISNULL(convert(VARCHAR(10),K.BeadasDatuma,102),'') AS BeadasDatuma
                  ,ISNULL(EF.Rovidnev,EF.EllForma) AS Ellatas
                  ,K.Ugyiratszam
                  ,uf.UgyfelNev+' ('+ISNULL(CONVERT(VARCHAR(10),uf.Szulido,102),'')+')' AS UgyfelNev
                  ,D.DolgozoNev
                  ,ISNULL(convert(VARCHAR(10),K.AllapotDatum,102),'') AS AllapotDatum	     
                  ,CASE
                        WHEN Allapot = 'M' THEN '~/images_elemek/KSZH_KERELEM_ELJARASMEGSZUNT.png' 
                        WHEN Allapot = 'N' THEN '~/images_elemek/KSZH_KERELEM_ELUTASITAS.png' 
                        WHEN Allapot = 'E' THEN '~/images_elemek/KSZH_KERELEM_ELFOGADVA.png' 
                        WHEN Allapot = 'F' THEN '~/images_elemek/KSZH_KERELEM_FOLYAMATBAN.png'                           
                        WHEN Allapot = 'A' THEN '~/images_elemek/KSZH_KERELEM_ATADVA.png'
                        WHEN Allapot = 'S' THEN '~/images_elemek/KSZH_KERELEM_FELFUGGESZTVE.png'
                        WHEN Allapot = 'V' THEN '~/images_elemek/KSZH_KERELEM_VISSZAUTASITVA.png'
                    END AS URL
                  ,ISNULL(convert(VARCHAR(10),K.FuggoHatKelte,102),'') AS FuggoHatKelte	     
                  ,ISNULL(convert(VARCHAR(10),K.FuggoHatVege,102),'') AS FuggoHatVege	   
                  ,CAST( CASE WHEN ISNULL(K.AllapotDatum,'2900.12.31')>K.FuggoHatVege THEN 0 ELSE 1 END AS BIT) Kesz
                FROM EllKerelem K
                LEFT OUTER JOIN SzeUgyfel uf ON K.UgyfelID = uf.UgyfelID
                LEFT OUTER JOIN Dolgozo D ON D.DolgozoID=K.UgyintezoID
                LEFT OUTER JOIN EllForma EF ON K.EllFormaID=EF.EllFormaID
                LEFT OUTER JOIN EllJogcim uj ON K.JogcimID = uj.JogcimID
                WHERE K.ModulID={0} AND FuggoHatVege IS NOT NULL AND K.Allapot='F' AND (K.Allapot='F' OR ISNULL(K.AllapotDatum,'2900.12.31')>K.FuggoHatVege) AND FuggoHatKesz=0 AND K.Rontott=0
                ORDER BY FuggoHatVege ASC", MyMasterPage.getModulID());

            try
            {
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    GridViewData.DataSource = dt;
                    GridViewData.DataBind();
                    // The popup opens only when there is at least one row. Its close button then
                    // drives the rest of the chain through PopupCancel_Click.
                    ModalPopupExtenderSzamolFht.Show();
                }
                else
                {
                    int m = MyMasterPage.getModulID();
                    switch (m)
                    {
                        case (int)Constans.Modulok.KSZK:
                            InitPopupKerelem(); break;
                        case (int)Constans.Modulok.KSZH:
                            InitPopupKerelem(); break;
                        default: break;
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// KSZR only. Lists rentals whose title limits the term, where the rental date is further
        /// back than the limit, and opens the rental popup when any are found.
        /// </summary>
        private void InitPupupBerlakasGrid(SqlConnection con)
        {
            // DATEDIFF(YEAR) counts calendar-year boundaries crossed, not full years. A rental
            // made in December and checked in January four calendar years later gives 4, and so
            // passes the "> 3" test after just over three full years. Titles matching neither
            // pattern get 0 and are filtered out.
            string q = string.Format(@"SELECT ID, UgyfelNev, Cim,  BerlesDatum FROM 
	                                        (
	                                            SELECT ba.ID, u.UgyfelNev, lv.Cim, ba.BerlesDatum, ba.JogcimID, 
	                                            CASE  
		                                            WHEN DATEDIFF(YEAR,ba.BerlesDatum,GETDATE()) > 3 AND jc.Megnevezes LIKE '%3 évig%'  THEN 3
		                                            WHEN DATEDIFF(YEAR,ba.BerlesDatum,GETDATE()) > 5 AND (jc.Megnevezes LIKE '%3 éven túl%' OR jc.Megnevezes LIKE '%5 évig%') THEN 5
		                                            ELSE 0
		                                            END AS Evek
	                                            FROM dbo.BerLakBerbeAdas ba
	                                            LEFT OUTER JOIN dbo.SzeUgyfel u ON u.UgyfelID = ba.UgyfelID
	                                            LEFT OUTER JOIN dbo.BerLakasView lv ON lv.ID = ba.LakasID
	                                            LEFT OUTER JOIN dbo.BerLakJogcim jc ON jc.ID = ba.JogcimID
	                                        ) AS res
                                        WHERE Evek > 0");
            try
            {
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    GridViewBerlak.DataSource = dt;
                    GridViewBerlak.DataBind();
                    ModalPopupExtenderBerlo.Show();
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only closes the rental popup. Nothing further follows in the KSZR chain.
        /// </summary>
        protected void PopupBerlakCancel_Click(object sender, System.EventArgs e)
        {
            ModalPopupExtenderBerlo.Hide();
        }

        /// <summary>
        /// Fills the receipt popup with four lists for the current module. The lists are requests,
        /// first and second support notices, and reviews that were sent between 121 and 15 days ago
        /// and have no receipt date. It opens the popup when any list has rows. Otherwise it shows
        /// the notice dialog.
        /// </summary>
        private void InitPopupKerelem()
        {
            using (SqlConnection cnn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!cnn.State.Equals(ConnectionState.Open)) { cnn.Open(); }
                DateTime ma = DateTime.Now;
                SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@datumkuszob", SqlDbType.DateTime), new SqlParameter("@kezdodatum", SqlDbType.DateTime) };

                // Example: if it is now the 200th day of the year, items sent after day 79 and
                // before day 185 count. Items sent 10 days ago are still too recent.
                pars[0].Value = ma.AddDays(-15);
                pars[1].Value = ma.AddDays(-121);

                // The module ID goes into the SQL text. The two dates go in as parameters, and the
                // same array is passed to all four queries.
                string qkerelem = string.Format(@"SELECT T.KerelemID,T.BeadasDatuma,T.Ugyiratszam,T.KerelemID,
                UgyfelNev,SzulIdo,EllFormaTeljesNev,T.ModulID
                FROM EllKerelem T
                LEFT OUTER JOIN SzeUgyfel uf ON T.UgyfelID = uf.UgyfelID    
                LEFT OUTER JOIN EllForma EF ON T.EllFormaID=EF.EllFormaID 
                WHERE T.ModulID = {0} AND T.Rontott=0 
                AND KikuldDatuma > @kezdodatum AND KikuldDatuma < @datumkuszob AND AtvetelDatuma IS NULL", MyMasterPage.getModulID().ToString());
                string qtamogatas = string.Format(@"SELECT F.Felvetelid,U.UgyfelNev,U.SzulIdo,F.FelvUgyiratszam,
                EF.EllFormaTeljesNev,J.JogcimTeljesNev,F.Ugyfelid,F.EllFormaID,F.JogcimID
                FROM EllFelvetel F
                LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.UgyfelID
                LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID
                LEFT OUTER JOIN EllJogcim J ON F.JogcimID=J.JogcimID
                WHERE F.ModulID = {0} AND F.Rontott=0 
                AND F.KikuldDatuma > @kezdodatum AND F.KikuldDatuma < @datumkuszob AND F.AtvetelDatuma IS NULL", MyMasterPage.getModulID().ToString());
                string q2tamogatas = string.Format(@"SELECT F.Felvetelid,U.UgyfelNev,U.SzulIdo,F.FelvUgyiratszam,
                EF.EllFormaTeljesNev,J.JogcimTeljesNev,F.Ugyfelid,F.EllFormaID,F.JogcimID
                FROM EllFelvetel F
                LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.UgyfelID
                LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID
                LEFT OUTER JOIN EllJogcim J ON F.JogcimID=J.JogcimID
                WHERE F.ModulID = {0} AND F.Rontott=0 
                AND F.Kikuld2Datuma > @kezdodatum AND F.Kikuld2Datuma < @datumkuszob AND F.Atvetel2Datuma IS NULL", MyMasterPage.getModulID().ToString());
                string qfelulvizsg = string.Format(@"SELECT F.Felvetelid,U.UgyfelNev,U.SzulIdo,F.FelvUgyiratszam,
                EF.EllFormaTeljesNev,J.JogcimTeljesNev,F.Ugyfelid,F.EllFormaID,F.JogcimID
                FROM EllFelvetel F
                LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.UgyfelID
                LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID
                LEFT OUTER JOIN EllJogcim J ON F.JogcimID=J.JogcimID
                WHERE F.ModulID = {0} AND F.Felvetelid IN
                (SELECT EllFelulvizsgalat.Felvetelid FROM EllFelulvizsgalat
                WHERE F.Rontott=0 
                AND EllFelulvizsgalat.KikuldDatuma > @kezdodatum AND EllFelulvizsgalat.KikuldDatuma < @datumkuszob AND EllFelulvizsgalat.AtvetelDatuma IS NULL)", MyMasterPage.getModulID().ToString());

                try
                {
                    System.Data.DataTable dtK = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cnn, qkerelem, pars);
                    System.Data.DataTable dtT = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cnn, qtamogatas, pars);
                    System.Data.DataTable dtT2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cnn, q2tamogatas, pars);
                    System.Data.DataTable dtF = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(cnn, qfelulvizsg, pars);

                    // Turns true as soon as any of the four lists has rows. It decides between the
                    // popup and the notice dialog.
                    bool van = false;

                    if (dtK != null && dtK.Rows.Count > 0)
                    {
                        // The row count is appended to the label text from the markup. Each list
                        // hides its label and grid when it is empty.
                        LabelKerelem.Text = LabelKerelem.Text + dtK.Rows.Count.ToString();
                        GridViewKerelem.DataSource = dtK;
                        GridViewKerelem.DataBind();
                        van = true;
                    }
                    else
                    {
                        LabelKerelem.Visible = false;
                        GridViewKerelem.Visible = false;
                    }
                    if (dtT != null && dtT.Rows.Count > 0)
                    {
                        LabelTamogatas.Text = LabelTamogatas.Text + dtT.Rows.Count.ToString();
                        GridViewTamogatas.DataSource = dtT;
                        GridViewTamogatas.DataBind();
                        van = true;
                    }
                    else
                    {
                        LabelTamogatas.Visible = false;
                        GridViewTamogatas.Visible = false;
                    }
                    if (dtT2 != null && dtT2.Rows.Count > 0)
                    {
                        LabelTamogatas2.Text = LabelTamogatas2.Text + dtT2.Rows.Count.ToString();
                        GridViewTamogatas2.DataSource = dtT2;
                        GridViewTamogatas2.DataBind();
                        van = true;
                    }
                    else
                    {
                        LabelTamogatas2.Visible = false;
                        GridViewTamogatas2.Visible = false;
                    }
                    if (dtF != null && dtF.Rows.Count > 0)
                    {
                        LabelFelulvizsg.Text = LabelFelulvizsg.Text + dtF.Rows.Count.ToString();
                        GridViewFelulvizsg.DataSource = dtF;
                        GridViewFelulvizsg.DataBind();
                        van = true;
                    }
                    else
                    {
                        LabelFelulvizsg.Visible = false;
                        GridViewFelulvizsg.Visible = false;
                    }

                    if (van)
                    {
                        ModalPopupExtenderTertive.Show();
                    }
                    else
                    {
                        FelugroHirdetes();
                    }
                }
                catch (Exception) { }

            }
        }

        /// <summary>
        /// Registers a startup script that opens a bootbox dialog. The dialog's two buttons are
        /// styled as transparent and their contents are replaced with an icon and a caption. The
        /// confirm button opens the registration page in a new tab, and cancel only logs to the
        /// console. It runs after the receipt popup is closed or when that popup has nothing to
        /// show.
        /// </summary>
        private void FelugroHirdetes()
        {
            string jScript = @"
                var dialog = bootbox.dialog({
                    title: 'Tájékoztató <span style=""color: red; font-size: 1.25rem; font-family: Verdana, sans-serif;"">új</span> programcsomagunkkal kapcsolatban!</br><span style=""color: red; font-size: 1.25rem; font-family: Verdana, sans-serif;"">WEBIKSZ INTézményi Programcsomag 2.</span>',
                    message: '<div style=""font-size: 14px;"">A WEBIKSZ Intézményi Programcsomag 2. önkormányzati, illetve egyházi fenntartású szociális alapfeladatokat ellátó intézményeknek készült komplex nyilvántartó rendszer, mellyel el tudják készíteni a 1207-es KSH kérdőívet.</br></br> Előzetesen regisztrálni a demo verzió kipróbáláshoz az alábbi <a href=""https://vendor.example/registrationGoogle.html"" target=""_blank"">link</a>-re kattintva tud webhelyünkön.</div>',
                    buttons: {
                        cancel: {
                            label: '',
                            className: 'btn btn-danger',
                            callback: function () {
                                console.log('A felhasználó a Mégsem-t választotta.');
                            }
                        },
                        confirm: {
                            label: '',
                            className: 'btn btn-success',
                            callback: function () {
                                window.open('https://vendor.example/registrationGoogle.html', '_blank');
                                console.log('A felhasználó megerősítette.');
                            }
                        }
                    }
                });
                
                dialog.init(function(){
                    // Példa: id-k hozzárendelése a gombokhoz
                    var $confirmBtn = dialog.find('.btn.btn-success').attr('id', 'btnConfirm');
                    var $cancelBtn = dialog.find('.btn.btn-danger').attr('id', 'btnCancel');
                    //var $headerModal = dialog.find('.modal-header').attr('id', 'modalHeader');
                    //var $footerModal = dialog.find('.modal-footer').attr('id', 'modalFooter');
                    //var $contentModal = dialog.find('.modal-content').attr('id', 'modalContent');
                    // Modal egyes részeinek egyedi ID-k hozzárendelése
                    dialog.find('.modal-header').attr('id', 'modalHeader');
                    dialog.find('.modal-footer').attr('id', 'modalFooter');
                    dialog.find('.modal-content').attr('id', 'modalContent');
                    
                    // Ezzel mostantól könnyedén hivatkozhatsz az id-k alapján
                    // Például:
                    $('#btnConfirm').css({
                        'background-color': 'transparent',
                        'border': '0px',
                        'outline': 'none',
                        'box-shadow': 'none'
                    });
                    
                    // Ezzel mostantól könnyedén hivatkozhatsz az id-k alapján
                    // Például:
                    $('#btnCancel').css({
                        'background-color': 'transparent',
                        'border': '0px',
                        'outline': 'none',
                        'box-shadow': 'none'
                    });

                    //// Mostantól az ID-k alapján állíthatod be a stílusokat:
                    $('#modalHeader').css('border-bottom', '1px solid #CCCCCC');
                    $('#modalFooter').css('border-top', '1px solid #CCCCCC');
                    $('#modalContent').css('background-color', '#D0DFEE');
                    
                    // Gombok tartalmának beállítása: képek és feliratok
                    $confirmBtn.empty();
                    $confirmBtn.append('<img src=""' + ""/images_elemek/KSZH_SELECT_28_28.png"" + '"" style=""display:block; margin:0 auto; width:50px; height:50px;"" />');
                    $confirmBtn.append('<div style=""font-size:12px; text-decoration: underline; font-weight: bold; color:#0000FF; text-align:center;"">Érdekel!</div>');
                    
                    $cancelBtn.empty();
                    $cancelBtn.append('<img src=""' + ""/images_elemek/KSZH_CANCEL_28_28.png"" + '"" style=""display:block; margin:0 auto; width:50px; height:50px;"" />');
                    $cancelBtn.append('<div style=""font-size:12px; text-decoration: underline; font-weight: bold; color:#0000FF; text-align:center;"">Később!</div>');
                });
            ";

            // The key "customDialog" with this page type makes ScriptManager ignore a second
            // registration in the same request, so the dialog opens once. The final true wraps the
            // code in script tags.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "customDialog", jScript, true);
        }

        /// <summary>
        /// Closing the receipt popup leads to the notice dialog. This is the last step of the chain
        /// for KSZK and KSZH.
        /// </summary>
        protected void PopupTertiveCancel_Click(object sender, System.EventArgs e)
        {
            ModalPopupExtenderTertive.Hide();
            FelugroHirdetes();
        }
    }
}
