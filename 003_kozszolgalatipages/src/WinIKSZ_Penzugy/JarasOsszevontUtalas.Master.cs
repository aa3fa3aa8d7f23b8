/*
 * Runs a nested master page that drives a combined transfer (utalás) workflow across one or more
 * databases. initLeszarmazottData is the entry point: it captures the grid, filter control and
 * data source, builds a UNION ALL query over the selected databases, and stores the result in
 * session for the filter control. A filter run stores the current where string and merge level in
 * session. MegjelenesitesEllenorzese later compares that stored state with the live controls
 * before any list or finish step may proceed. CreateTranzakcio stamps the matching rows with a
 * process ID kept in ViewState, and the popup's Yes and No buttons then finalise or roll back by
 * that same ID.
 */
using BelneDex;
using kozszolgalati.pages.Szoc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Penzugy
{
    /// <summary>
    /// Master page placed inside WinIKSZ (see initLeszarmazottData, which reads
    /// Page.Master.Master). Its public properties expose its buttons and panels to the content
    /// page, which wires their actions itself.
    /// </summary>
    public class JarasOsszevontUtalas : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Outer master page. Null until initLeszarmazottData assigns it, so members that call
        /// getUser on it must run after that call.
        /// </summary>
        public WinIKSZ MyMasterPage;
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private kozszolgalati.pages.UserControls.SzukitoControl szukitocontrol;

        /// <summary>
        /// Helper that does grid resets, row counts and the finalise and cancel work. It is created
        /// fresh in Page_Init on every request.
        /// </summary>
        private JarasEgyszUtalas Egyszeru;
        /// <summary>
        /// Grid, filter control, base data source and table name all come from
        /// initLeszarmazottData. Page_Load's postback branch and the filter handlers depend on them
        /// being set first.
        /// </summary>
        private GridView GVLEszarmazott;
        private SqlDataSource source_default;
        private string TBName;

        protected UpdatePanel UpdatePanelOsszevonasmertek;
        protected UpdateProgress UpdateProgress1;
        protected Panel PanelBasic;
        protected UserControls.UtalasiAdatokJaras UtalasiAdatokJarasBasic;
        protected ContentPlaceHolder ContentPlaceHolderWinIKSZ2;
        protected Panel PanelJegyzekBeallit;
        protected ContentPlaceHolder ContentPlaceHolderAllomanyBealitas;
        protected Label LabelCaptionElutasitas;
        protected GraphicalCheckBox GraphicalCheckBoxEllatasbanReszesul;
        protected GraphicalCheckBox GraphicalCheckBoxNullasOsszeg;
        protected GraphicalCheckBox GraphicalCheckBoxSzamozas;
        protected GraphicalCheckBox GraphicalCheckBoxJogcimenkentBont;
        protected GraphicalCheckBox GraphicalCheckBoxAlairas1;
        protected GraphicalCheckBox GraphicalCheckBoxAlairas2;
        protected GraphicalCheckBox GraphicalCheckBoxAlairas3;
        protected ContentPlaceHolder ContentPlaceHolderPopup;
        protected Panel PanelButtons;
        protected UpdatePanel UpdatePanelExcel;
        protected Panel PanelExcel;
        protected Label LabelAllTip;
        protected DropDownList DropDownListAllTip;
        protected HyperLink hyl;
        protected ImageButton Adatkuldes;
        protected Label AdatkuldesLabel;
        protected ImageButton NyomtatasKep;
        protected Label NyomtatasKepLabel;
        protected Panel PanelExcelExportHiv1;
        protected ImageButton ImageButton_ExcelExport;
        protected Label LblExcelExportButton;
        protected Panel PanelExcelExportHiv2;
        protected ImageButton ImageButton_ExcelExport_Ap;
        protected Label LblExcelExportButton_Ap;
        protected ImageButton ImageButton_ExcelExport_Gyod;
        protected Label LblExcelExportButton_Gyod;
        protected ImageButton ImageButton_ExcelExport_Id;
        protected Label LblExcelExportButton_Id;
        protected ImageButton ImageButton_ExcelExport_Fht;
        protected Label LblExcelExportButton_Fht;
        protected ImageButton ImageButton_ExcelExport_Gy;
        protected Label LblExcelExportButton_Gy;
        protected ImageButton ImageButton_ExcelExport_Oth;
        protected Label LblExcelExportButton_Oth;
        protected AjaxControlToolkit.ModalPopupExtender popupkesz;
        protected Button popupButton;
        protected Panel keszPanel;
        protected Label keszUzenetLabel;
        protected ImageButton HPAllomanyButton;
        protected Label HPAllomanyButtonLabel;
        protected ImageButton HPAllomany2Button;
        protected Label HPAllomany2ButtonLabel;
        protected ImageButton keszOKButton;
        protected Label Label2;
        protected ImageButton keszNOButton;
        protected Label Label3;

        public WinIKSZ MasterPage { get { return MyMasterPage; } }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Created in Init so it is ready before any Load or click handler on this request uses
            // it.
            Egyszeru = new JarasEgyszUtalas();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // "1=0" matches no rows, and the empty KTamogatasok value makes
                // MegjelenesitesEllenorzese fail until the user runs a filter that stores real
                // values.
                SessionFunctions.putSessionStat(Page, EgyszeruUtalas.SESSION_wherestring, "1=0");
                SessionFunctions.putSessionStat(Page, EgyszeruUtalas.SESSION_KTamogatasok, "");
                ChB_Kerekit.Checked = true;
                // Pre-fills the office head's name from the cookie written through
                // CookiesHivatalVezeto. It is empty when no cookie exists.
                InputTextSimpleHivatalVezeto.Text = CookiesHivatalVezeto;
                string kod = reg.Reg.getCurrentReg(Page).getLocation_name();
                // For one specific location name, the label of the office-head field is changed.
                // The comparison ignores case.
                if (kod.ToUpper().Equals("VALNORIA"))
                {
                    InputTextSimpleHivatalVezeto.GetLabelControl.Text = "Osztályvezető";
                }
            }
            else
            {
                // Puts the filter's Find button into the "Szurofelt" validation group, so it only
                // triggers validators in that group.
                szukitocontrol.ButtonFind.ValidationGroup = "Szurofelt";
            }
            if (IsPostBack)
            {
                // Re-applies the Fizetendő column choice when the postback source cannot be
                // identified or was one of the two filter buttons. Other postbacks keep the grid's
                // current columns.
                Control post = Control_Functions.GetPostBackControl(this.Page);
                if (post == null || post.ID == "ButtonSzukit" || post.ID == "ButtonSzukitCancel")
                {
                    setgridview();
                }
            }

            // Dynamically added handlers are not kept between requests, so they are attached again
            // on every load, postbacks included.
            szukitocontrol.ButtonFind.Click += new System.Web.UI.ImageClickEventHandler(this.SzukitClick);
            szukitocontrol.disableDeleteHandler();
            szukitocontrol.ButtonFindDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SzukitCancelClick);

            DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += new EventHandler(DropDownListAllTip_SelectedIndexChanged);

            // On first load in read-only use, the send button and its label are hidden and
            // disabled, so CreateTranzakcio's workflow cannot be started from this page.
            if (!IsPostBack && KSZH_Future.IsReadOnlyUse(Page))
            {
                Adatkuldes.Visible = false;
                Adatkuldes.Enabled = false;
                AdatkuldesLabel.Visible = false;
            }
        }

        protected void HPAllomanyButton_Click(object sender, EventArgs e)
        {
            // Sends the file whose folder and name were saved by setLinkUzenet as a plain-text
            // attachment. The file path is the folder string joined directly to the file name and
            // mapped to a server path. Response.End stops the rest of the page from being
            // rendered.
            string sessionDir =
                SessionFunctions.getStaticSessionByID(JarasEgyszUtalas.SESSION_HPALLOMANYDIR);
            string sessionFile =
                SessionFunctions.getStaticSessionByID(JarasEgyszUtalas.SESSION_HPALLOMANYFILE);
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + sessionFile);
            Response.TransmitFile(Server.MapPath(sessionDir + sessionFile));
            Response.End();
        }

        protected void HPAllomany2Button_Click(object sender, EventArgs e)
        {
            // Same as HPAllomanyButton_Click, but for the second file saved by setLink2Uzenet.
            string sessionDir =
                SessionFunctions.getStaticSessionByID(JarasEgyszUtalas.SESSION_HPALLOMANYDIR2);
            string sessionFile =
                SessionFunctions.getStaticSessionByID(JarasEgyszUtalas.SESSION_HPALLOMANYFILE2);
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + sessionFile);
            Response.TransmitFile(Server.MapPath(sessionDir + sessionFile));
            Response.End();
        }

        public void kozlemenyUpdate(SqlConnection con, int kozl1, int kozl2, int kozl3)
        {
            // Uses the non-view form of the where string (GetWhereString(false)), unlike the
            // view-based strings used for the consistency check.
            string s = GetWhereString(false);
            JarasEgyszUtalas.kozlemenyUpdate(con, kozl1, kozl2, kozl3, UtalasiAdatokJarasBasic, s, Page);

        }

        public void ShowQuestionList()
        {
            // The question panel opens only if MegjelenesitesEllenorzese left a non-empty
            // Condition. An empty Condition means the check cleared it and the panel stays closed.
            if (PanelQuestionList.Condition.Length > 0)
            {
                PanelQuestionList.Show();
            }
        }

        public void ShowQuestionFinish()
        {
            if (PanelQuestionFinish.Condition.Length > 0)
            {
                PanelQuestionFinish.Show();
            }
        }

        public void setLinkUzenet(string dir, string file)
        {
            // Stores the file location in session for HPAllomanyButton_Click, shows the download
            // button, and sets the confirmation text for the Yes/No popup.
            SessionFunctions.putSessionStat(Page, JarasEgyszUtalas.SESSION_HPALLOMANYDIR, dir);
            SessionFunctions.putSessionStat(Page, JarasEgyszUtalas.SESSION_HPALLOMANYFILE, file);
            HPAllomanyButton.Visible = HPAllomanyButtonLabel.Visible = true;
            keszUzenetLabel.Text = "Most ellenőrizze a létrejött dokumentumokat!<br/>Ha mindent rendben talált, az utalás véglegesítéséhez kattintson az Igen gombra!<br/>Bármilyen probléma esetén kattintson a Nem gombra!<br/>Véglegesíti az utalásokat?";
        }

        public void setLink2Uzenet(string dir, string file)
        {
            // Stores the second file's location for HPAllomany2Button_Click. It only shows its
            // button and does not change the popup text.
            SessionFunctions.putSessionStat(Page, JarasEgyszUtalas.SESSION_HPALLOMANYDIR2, dir);
            SessionFunctions.putSessionStat(Page, JarasEgyszUtalas.SESSION_HPALLOMANYFILE2, file);
            HPAllomany2Button.Visible = HPAllomany2ButtonLabel.Visible = true;
        }

        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleHivatalVezeto;
        protected GraphicalCheckBox ChB_Kerekit;
        /// <summary>
        /// Also decides which Fizetendő column setgridview shows (KifizetendoKerek when checked).
        /// </summary>
        public bool Kerekit
        {
            get { return ChB_Kerekit.Checked; }
        }

        public bool CheckBoxOsszevonUgyirat
        {
            get
            {
                var bo = UtalasiAdatokJarasBasic.CheckBoxOsszevonUgyirat;
                // A hidden checkbox counts as unchecked, even if its Checked state is true.
                return bo.Checked && ((Control)bo).Visible;
            }
        }

        public string TextFileType { get { return DropDownListAllTip.SelectedValue; } }
        public string TextHivatalVezeto {
            get { return InputTextSimpleHivatalVezeto.Text; }
        }
        public string CookiesHivatalVezeto
        {
            get
            {
                // Returns the subkey value of the request cookie, or an empty string when the
                // cookie is missing.
                return Request.Cookies[JarasEgyszUtalas.HIVVEZ] != null ?
                    Request.Cookies[JarasEgyszUtalas.HIVVEZ][JarasEgyszUtalas.MEGNEV] : "";
            }
            set
            {
                // Writes the response cookie with an expiry of DateTime.MaxValue, so the name
                // persists across sessions.
                Response.Cookies[JarasEgyszUtalas.HIVVEZ][JarasEgyszUtalas.MEGNEV] = value;
                Response.Cookies[JarasEgyszUtalas.HIVVEZ].Expires = DateTime.MaxValue;
            }
        }

        protected kozszolgalati.pages.UserControls.PanelQuestion PanelQuestionList;
        protected kozszolgalati.pages.UserControls.PanelQuestion PanelQuestionFinish;

        public ImageButton ButtonQuestionListOk
        {
            get
            {
                return PanelQuestionList.ButtonQuestionOk;
            }
        }

        public ImageButton ButtonQuestionFinishOk
        {
            get
            {
                return PanelQuestionFinish.ButtonQuestionOk;
            }
        }

        public ImageButton ButtonExcelExport
        {
            get
            {
                return ImageButton_ExcelExport;
            }
        }

        public ImageButton ButtonExcelExport_Ap
        {
            get
            {
                return ImageButton_ExcelExport_Ap;
            }
        }

        public ImageButton ButtonExcelExport_Gyod
        {
            get
            {
                return ImageButton_ExcelExport_Gyod;
            }
        }

        public ImageButton ButtonExcelExport_Id
        {
            get
            {
                return ImageButton_ExcelExport_Id;
            }
        }

        public ImageButton ButtonExcelExport_Fht
        {
            get
            {
                return ImageButton_ExcelExport_Fht;
            }
        }

        public ImageButton ButtonExcelExport_Gy
        {
            get
            {
                return ImageButton_ExcelExport_Gy;
            }
        }

        public ImageButton ButtonExcelExport_Oth
        {
            get
            {
                return ImageButton_ExcelExport_Oth;
            }
        }

        public ImageButton ButtonAdatkuldes
        {
            get
            {
                return Adatkuldes;
            }
        }

        public ImageButton ButtonNyomtatasKep
        {
            get
            {
                return NyomtatasKep;
            }
        }

        /// <summary>
        /// These two properties return the two Excel export panels, so the content page can show
        /// the one that fits the location.
        /// </summary>
        public Panel PanelExcelExportHivVALNORIA
        {
            get
            {
                return PanelExcelExportHiv1;
            }
        }

        public Panel PanelExcelExportHivMELDANIX
        {
            get
            {
                return PanelExcelExportHiv2;
            }
        }
        public Panel PanelBasicData { get { return PanelBasic; } }
        public Panel PanelButtonsD { get { return PanelButtons; } }

        public HyperLink ExcelHyperLink
        {
            get
            {
                return hyl;
            }
        }

        public kozszolgalati.pages.UserControls.DatumValasztoControl DatumEsedekesseg { get { return UtalasiAdatokJarasBasic.DatumEsedekesseg; } }

        /// <summary>
        /// Returns true only if the live controls still match what the last filter run stored in
        /// session. The checks run in order: stored benefit-form IDs are missing, stored IDs differ
        /// from the current selection, or the where string plus merge level differs. The first two
        /// failures clear both panel Conditions and show a message. The third failure sets the
        /// Conditions to the change notice instead, so ShowQuestionList and ShowQuestionFinish will
        /// open their panels.
        /// </summary>
        public bool MegjelenesitesEllenorzese()
        {
            string sess_k, kold_k;
            sess_k = SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_KTamogatasok);
            kold_k = UtalasiAdatokJarasBasic.TextEllformaIDs;
            // "-1" and "" both count as "nothing selected yet". On first load Page_Load stores "".
            if (sess_k == "-1" || sess_k == "")
            {
                PanelQuestionList.Condition = PanelQuestionFinish.Condition = "";
                setLabelUzenet(JarasEgyszUtalas.FRISSSITESOTAVALTOZOTTNINCSBEALLTIVA);
                return false;
            }
            setLabelUzenet("");
            if (kold_k != sess_k)
            {
                PanelQuestionList.Condition = PanelQuestionFinish.Condition = "";
                setLabelUzenet(JarasEgyszUtalas.REFRESHCONDITIONCHANGE);
                return false;
            }
            setLabelUzenet("");
            sess_k = SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_wherestring);
            kold_k = GetWhereString(true);
            string sSel = "", sG;
            string s = GetOsszevonasMertek(out sSel, out sG);
            // szukitClick stores GetWhereString(true) followed by the raw merge-level value. The
            // string built here has the same shape. For example, with where string W and level
            // "1", both sides must equal W1.
            if (kold_k + s != sess_k)
            {
                PanelQuestionFinish.Condition = PanelQuestionList.Condition = JarasEgyszUtalas.REFRESHCONDITIONCHANGE;
                return false;
            }
            setLabelUzenet("");
            return true;
        }

        /// <summary>
        /// Returns SQL fragments for the chosen merge level. sSel is a date or label expression and
        /// sG is a GROUP BY prefix ending in a comma, or empty. Levels "0" and "1" group by the
        /// first day of the month, and "0" also groups by benefit title. Level "2" returns the
        /// literal 'Összevont' with no grouping. Any other value leaves both outputs empty. The
        /// return value is the raw selected value.
        /// </summary>
        public string GetOsszevonasMertek(out string sSel, out string sG)
        {
            sSel = "";
            sG = "";
            switch (UtalasiAdatokJarasBasic.DropDownListOsszevonasMertek.SelectedValue)
            {
                case "0":
                    sSel = "convert(VARCHAR(10),dbo.FirstDayOfMonth(B.EsedekesDatum),102)";
                    sG = "B.Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum),";
                    break;
                case "1":
                    sSel = "convert(VARCHAR(10),dbo.FirstDayOfMonth(B.EsedekesDatum),102)";
                    sG = "dbo.FirstDayOfMonth(B.EsedekesDatum),";
                    break;
                case "2":
                    sSel = "'Összevont'";
                    sG = "";
                    break;
                default:
                    break;
            }
            return UtalasiAdatokJarasBasic.DropDownListOsszevonasMertek.SelectedValue;
        }

        /// <summary>
        /// Numeric form of the merge level. Any value other than "0", "1" or "2" gives -1.
        /// </summary>
        public int GetOsszevonasMertek()
        {
            switch (UtalasiAdatokJarasBasic.DropDownListOsszevonasMertek.SelectedValue)
            {
                case "0":
                    return 0;
                case "1":
                    return 1;
                case "2":
                    return 2;
                default:
                    return -1;
            }
        }

        protected void ButtonDatumAlkalmaz_Click(object sender, EventArgs e)
        {
            UtalasiAdatokJarasBasic.ButtonDatumAlkalmaz_Click();
            // isposta stays null until initLeszarmazottData sets it, so the selection type is only
            // re-marked after that setup.
            if (isposta != null)
            {
                UtalasiAdatokJarasBasic.kijelolFajta(isposta.Value);
            }
            // Resets the grid to the empty default_select shape after the date is applied.
            Egyszeru.resetGrid(Page, GVLEszarmazott, UtalasiAdatokJarasBasic, default_select, TBName, szukitocontrol);
        }


        public void CreateTranzakcio(SqlConnection con, string Wsql)
        {
            // Builds one UPDATE per selected database. Each UPDATE stamps the matching breakdown
            // rows with a process ID and a user. Only the current database gets the real user ID;
            // the other databases get "1".
            string databaseNameAct = reg.Reg.getCurrentReg(Page).getdatabase_name();
            // Ten digits (month, day, hour, minute, second) that are written into the SQL as a
            // number. They are also kept in ViewState so that AdatkuldesVeglegesit and
            // AdatkuldesMegse can find the same rows after the popup closes.
            string processId = DateTime.Now.ToString("MMddHHmmss");
            ViewState[EgyszeruUtalas.SESSION_ProcessID] = processId;
            List<string> listDbnames = UtalasiAdatokJarasBasic.databaseNames();
            string l = "";
            if (listDbnames != null && listDbnames.Count > 0)
            {
                foreach (var dbnev in listDbnames)
                {
                    string plusWhere = UtalasiAdatokJarasBasic.plusWhereDependOnDB(dbnev);
                    // A null extra condition means this database is left out of the update.
                    if (plusWhere == null) continue;

                    // The "db.." prefix is a three-part name with the default schema. It lets a
                    // single batch on one connection update tables in several databases.
                    l += string.Format($@"UPDATE {dbnev + ".."}PugyPenzugyBontas SET UserID={(dbnev.Equals(databaseNameAct) ? MyMasterPage.getUser() : "1")}, ProcessID={processId}
                            WHERE PugyBontasID IN (SELECT B.PugyBontasID FROM {dbnev + ".."}PugyTetelekWebViewFirst AS B WHERE " + Wsql + plusWhere + ");");
                }
            }
            // All UPDATEs run as one batch with a timeout argument of 3000. The confirmation popup
            // opens only after the batch returns.
            DBFuncs.execSqlcon(con, l, Page, 3000);

            popupkesz.Show();
        }

        protected void AdatkuldesVeglegesit(object sender, EventArgs e)
        {
            var lb = UtalasiAdatokJarasBasic.databaseNames();
            // The transfer type name is taken from index 1 when isposta is true, and from index 4
            // when it is false or null.
            string utalasTipus = EgyszeruUtalas.UtTipNev[isposta.GetValueOrDefault() ? 1 : 4];
            // Requires the ID that CreateTranzakcio saved in ViewState. If there is none, the
            // ToString call fails.
            string processId = ViewState[EgyszeruUtalas.SESSION_ProcessID].ToString();
            string userid = MyMasterPage.getUser();
            Egyszeru.AdatkuldesVeglegesit(lb, utalasTipus, processId, userid, Page);
            LabelUzenet.Text = "Az utalás befejeződött";
            popupkesz.Hide();
        }

        protected void AdatkuldesMegse(object sender, EventArgs e)
        {
            // Rolls back by the same process ID and user, then closes the popup and clears the
            // message.
            List<String> lb = UtalasiAdatokJarasBasic.databaseNames();
            string processId = ViewState[EgyszeruUtalas.SESSION_ProcessID].ToString();
            string userid = MyMasterPage.getUser();
            Egyszeru.AdatkuldesMegse(lb, processId, userid, Page);
            popupkesz.Hide();
            LabelUzenet.Text = "";
        }

        /// <summary>
        /// Turns the base select into a UNION ALL across every database in DatabasesOfJaras. The
        /// "ORDER BY 2" is removed from each part and added once at the end if order is true.
        /// fullname adds each database's name as a dbname column. kozlemeny adds three message
        /// columns, or the caller's kozl[0] or kozl[1] instead. It returns null when no database
        /// contributes. If the table is null or empty, it returns a source with only the connection
        /// string.
        /// </summary>
        public SqlDataSource newSelect(SqlDataSource SDSLEszarmazott, bool order,
            bool fullname, bool kozlemeny, string[] kozl = null)
        {
            SqlDataSource source = new SqlDataSource();
            string union = " UNION ALL ";
            DataTable tabl = UtalasiAdatokJarasBasic.DatabasesOfJaras;
            if (tabl != null && tabl.Rows.Count > 0)
            {
                // Every part starts with " UNION ALL ", and the leading copy is cut off after the
                // loop. For two databases, " UNION ALL q(A) UNION ALL q(B)" becomes "q(A) UNION
                // ALL q(B)".
                string sdss = union + SDSLEszarmazott.SelectCommand.Replace("ORDER BY 2", "");
                string source_select = "";
                foreach (DataRow rows in tabl.Rows)
                {
                    string nev = rows["DatabaseName"].ToString();
                    string nev2 = "";
                    if (fullname)
                    {
                        nev2 = rows["Name"].ToString();
                        if (nev2.Length > 0)
                        {
                            // Single quotes in the name are doubled so the name stays valid inside
                            // the SQL string literal.
                            nev2 = string.Format(",'{0}' AS dbname ", nev2.Replace("'", "''"));
                        }
                    }
                    string teruletek = "";
                    string wD = UtalasiAdatokJarasBasic.databaseWhere(nev, UserControls.UtalasiAdatokJaras.CheckBoxListType.Bontas);
                    // Databases with no selected breakdown are skipped. The first two characters
                    // of the returned string are dropped before it is compared.
                    if (string.IsNullOrEmpty(wD)) continue;
                    wD = wD.Substring(2);
                    if (kozlemeny)
                    {
                        // Only this exact remainder gets the real message columns aggregated with
                        // MAX. Other databases get empty placeholders, so every UNION part keeps
                        // the same column count.
                        if (wD == ",12")
                        {
                            if (kozl == null)
                            {
                                teruletek = ", MAX(ISNULL(B.Kozlemeny1,'')) AS Kozlemeny1, MAX(ISNULL(B.Kozlemeny2,'')) AS Kozlemeny2, MAX(ISNULL(B.Kozlemeny3,'')) AS Kozlemeny3";
                            }
                            else
                            {
                                teruletek = kozl[0];
                            }
                        }
                        else
                        {
                            if (kozl == null)
                            {
                                teruletek = ",'' AS Kozlemeny1,'' AS Kozlemeny2,'' AS Kozlemeny3";
                            }
                            else
                            {
                                teruletek = kozl[1];
                            }
                        }
                    }
                    string plusWhere = UtalasiAdatokJarasBasic.plusWhereDependOnDB(nev);
                    if (plusWhere == null) continue;
                    // The FROM is rewritten into format slots: {0} is the database prefix, {1} the
                    // name column and {2} the message columns. "GROUP BY" is temporarily changed
                    // to "GGROUP BY" to mark where this database's extra condition must go.
                    // Because the result is passed to string.Format, any other braces in the base
                    // command would be treated as format items.
                    source_select+=string.Format(sdss.Replace("FROM PugyTetelekWebViewFirst", "{1}{2} FROM {0}PugyTetelekWebViewFirst").Replace("GROUP BY", "GGROUP BY"),
                                                                                        nev + "..", nev2, teruletek);
                    // Earlier parts have already had their marker replaced, so a remaining "GGROUP
                    // BY" can only belong to the part just added. Without a GROUP BY, the
                    // condition goes at the end of that part.
                    if (source_select.IndexOf("GGROUP BY") < 0)
                    {
                        source_select += plusWhere;
                    }
                    else
                    {
                        source_select = source_select.Replace("GGROUP BY", plusWhere + " GROUP BY");
                    }
                }
                // If every database was skipped, source_select is still empty, and null tells the
                // caller to fall back to default_select.
                if (source_select.Length < union.Length) return null;
                source_select = source_select.Substring(union.Length);
                if (order)
                {
                    source_select += " ORDER BY 2";
                }
                source.SelectCommand = source_select;
            }
            source.ConnectionString = ConnS_Func_Ret();
            return source;
        }

        public DataTable selectAllDataBase(string sql, bool fullname = false, bool nongroup = true)
        {
            // Delegates to the helper and passes the alias " AS KifizetendoKerek" for the amount
            // column.
            return JarasEgyszUtalas.selectAllDataBase(Page, UtalasiAdatokJarasBasic, sql, " AS KifizetendoKerek", fullname, nongroup);
        }

        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the file type hides the previous Excel link and clears the master's
            // message, so a stale link to the old type cannot be used.
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }

        public string GetWhereString(bool view)
        {
            // The result is the transfer-data condition followed by the filter control's
            // condition. Both branches come down to that order.
            string sWhere = UtalasiAdatokJarasBasic.plusWhere(view);
            string szukit = szukitocontrol.Szukites_Where_Create2();
            if (szukit == ""){
                szukit = sWhere;
            }else{
                szukit = sWhere + szukit;
            }
            return szukit;
        }

        protected Label LabelUzenet;
        public void setLabelUzenet(string s)
        {
            LabelUzenet.Text = s;
        }

        public string GetAlairasok()
        {
            // Starts with 25 non-breaking spaces, then adds another 25 before each checked
            // signature name. With two boxes checked, the result is 25 spaces, the first name, 25
            // spaces, the second name.
            string pre = "", s1;
            for (int i = 0; i < 25; i++)
                pre += "&nbsp;";
            s1 = pre;
            if (GraphicalCheckBoxAlairas1.Checked) s1 += pre + GraphicalCheckBoxAlairas1.Text;
            if (GraphicalCheckBoxAlairas2.Checked) s1 += pre + GraphicalCheckBoxAlairas2.Text;
            if (GraphicalCheckBoxAlairas3.Checked) s1 += pre + GraphicalCheckBoxAlairas3.Text;
            return s1;
        }

        public void SetControlMax(Panel PanelMain, kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster, AjaxControlToolkit.TabContainer TabContainerMaster)
        {
            ((WinIKSZ)Master).SetControlMax(PanelMain, SzukitoControlMaster, TabContainerMaster);
        }

        private void setgridview()
        {
            for (int i = 0; i < GVLEszarmazott.Columns.Count; i++)
            {
                if (GVLEszarmazott.Columns[i].HeaderText == "Fizetendő")
                {
                    // Of the columns titled Fizetendő, only the one whose sort expression matches
                    // the rounding setting stays visible. The others are hidden.
                    GVLEszarmazott.Columns[i].Visible = GVLEszarmazott.Columns[i].SortExpression == (Kerekit ? "KifizetendoKerek" : "Kifizetendo");
                }
            }
        }

        private bool? isposta = null;

        /// <summary>
        /// Empty result with the grid's column names. It is used on first load and whenever a real
        /// query cannot be built, so the grid still binds with no rows.
        /// </summary>
        private string default_select = @"SELECT NULL AS PugyBontasID, '' AS CimzettNev, '' AS FelvUgyiratszam, '' AS UtalasOsszeg, NULL AS Osszeg, NULL AS EsedekesDatum
                ,'' AS EllFormaTeljesNev,'' AS JogcimTeljesNev,'' AS UgyfelNev,'' AS SzulIdo 
              WHERE 1=0 ";

        public void initLeszarmazottData(GridView GVLEszarmazott, kozszolgalati.pages.UserControls.SzukitoControl szukitocontrol,
            AjaxControlToolkit.TabContainer MyTabContainer_Leszarmazott,
            Panel AdatPanel, string TBName, string PK_field,
            SqlDataSource SDSLEszarmazott, bool IssPostBack, bool IsPosta)
        {
            // Must be called on every request before Page_Load's postback branch and the filter
            // handlers run. It fills MyMasterPage, the grid, the filter control and
            // source_default, which those paths use.
            MyMasterPage = (WinIKSZ)Page.Master.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            isposta = IsPosta;
            MyMasterControl.ButtonNewVisible = false;
            source_default = SDSLEszarmazott;
            this.TBName = TBName;
            this.GVLEszarmazott = GVLEszarmazott;
            this.szukitocontrol = szukitocontrol;
            SqlDataSource SDSgrid = SDSLEszarmazott;
            // The stored Járás database value is read first. If none is stored, it is requested
            // with the second argument true and passed to myInit. If one was already stored, null
            // is passed, and the database picker stays enabled only in that case.
            var jaras = WinIKSZ.getJarasDatabaseStat(Page) == null ? WinIKSZ.getJarasDatabaseStat(Page, true) : null;
            UtalasiAdatokJarasBasic.ChangeDatabaseDatabases.myInit(JarasEgyszUtalas.SESSION_REGISTRATION_DATA, false, jaras);
            UtalasiAdatokJarasBasic.ChangeDatabaseDatabases.setEnabled(jaras == null);
            UtalasiAdatokJarasBasic.initData(MyMasterPage.getDBTipus().ToString(), MyMasterPage.TextAdmin);
            if (!IsPostBack)
            {
                SDSgrid.SelectCommand = default_select;
                HPAllomany2Button.Visible = HPAllomany2ButtonLabel.Visible = false;
                // On first load the file type starts at the third entry of its list.
                DropDownListAllTip.SelectedIndex = 2;
            }
            else
            {
                bool errotD = false;
                // The date range is parsed only to validate it. A parse error sets errotD, which
                // forces the empty default query and shows a date-format message.
                try
                {
                    UtalasiAdatokJarasBasic.DatumEsedekesseg.getDatumFromValue().ToDate();
                    UtalasiAdatokJarasBasic.DatumEsedekesseg.getDatumToValue().ToDate();
                }
                catch (Exception)
                {
                    errotD = true;
                }
                Control post = Control_Functions.GetPostBackControl(this.Page);
                // The query is rebuilt only for an unidentified postback, a grid postback, or one
                // of the filter buttons. For other postbacks, SDSgrid is passed on with its
                // command unchanged.
                if (post == null || post.ID == "GridViewData" || post.Equals(szukitocontrol.ButtonFind) || post.Equals(szukitocontrol.ButtonFindDelete))
                {
                    string con = UtalasiAdatokJarasBasic.plusWhere();
                    if (con.Length > 0)
                    {
                        MyMasterControl.setWhere_plus(con);
                    }
                    string select = "", group = "";
                    // The base command has slots {0} for the select list and {1} for the GROUP BY
                    // prefix. Level "0" also groups by case number unless merging by case is
                    // checked.
                    switch (UtalasiAdatokJarasBasic.DropDownListOsszevonasMertek.SelectedValue)
                    {
                        case "0":
                            select = "B.Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum) as EsedekesDatum";
                            group = "B.Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum),";
                            if (!UtalasiAdatokJarasBasic.CheckBoxOsszevonUgyirat.Checked)
                            {
                                group += "FelvUgyiratSzam,";
                            }
                            break;
                        case "1":
                            select = "'Összevont' as Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum) as EsedekesDatum";
                            group = "dbo.FirstDayOfMonth(B.EsedekesDatum),";
                            break;
                        case "2":
                            select = "'Összevont' as Jogcimteljesnev,MAX(dbo.FirstDayOfMonth(B.EsedekesDatum)) as EsedekesDatum";
                            group = "";
                            break;
                        default:
                            break;
                    }
                    SDSgrid.SelectCommand = string.Format(SDSLEszarmazott.SelectCommand, select, group);
                    // The UNION is built without ORDER BY, so that the ordering by benefit form
                    // and recipient can be added to the whole query here.
                    SDSgrid = newSelect(SDSgrid, false, false, false);
                    if (SDSgrid != null)
                    {
                        SDSgrid.SelectCommand += " ORDER BY B.EllFormaTeljesNev,B.CimzettNev";
                    }
                    if (SDSgrid == null || errotD)
                    {
                        SDSgrid = SDSLEszarmazott;
                        SDSgrid.SelectCommand = default_select;
                        MyMasterControl.setWhere_plus("");
                        if (errotD)
                        {
                            UtalasiAdatokJarasBasic.ErrorMessageDatumValaszto.myInitPage(false, "A dátum megadása helyes formátumban!", "400", null);
                        }
                    }
                    // The filter control reads the grid's data source from this session key, which
                    // is built from TBName and the filter control's ID.
                    SessionFunctions.putSessionStat(this.Page, kozszolgalati.pages.UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource(TBName, szukitocontrol.ID), SDSgrid);
                }


            }
            MyMasterPage.InitLeszarmazottDataSzukito(GVLEszarmazott, szukitocontrol, MyTabContainer_Leszarmazott, AdatPanel, TBName, PK_field, SDSgrid, IssPostBack, null);
            // The popup handlers are attached here on every call rather than in the markup, so
            // this method must run on the postback where Yes or No is clicked.
            keszOKButton.Click += new ImageClickEventHandler(AdatkuldesVeglegesit);
            keszNOButton.Click += new ImageClickEventHandler(AdatkuldesMegse);
            UtalasiAdatokJarasBasic.ButtonDatumraAlkalmaz.Click += new ImageClickEventHandler(ButtonDatumAlkalmaz_Click);
        }

        protected void SzukitClick(object sender, EventArgs e)
        {
            szukitClick();
        }

        protected void SzukitCancelClick(object sender, EventArgs e)
        {
            // Clears the filter, rebuilds the ordered multi-database query with only the
            // transfer-data condition, and fills the grid directly. If no database contributes, it
            // falls back to the empty default query with no condition.
            szukitocontrol.ClearSzukitoWithoutDataBind(false);
            string dop = UtalasiAdatokJarasBasic.plusWhere();
            if (dop.Length > 0) MyMasterControl.setWhere_plus(dop);
            SqlDataSource source = newSelect(source_default, true, false, false);
            if (source == null)
            {
                source = source_default;
                source.SelectCommand = default_select;
                dop = "";
            }

            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            using (SqlCommand command = new SqlCommand(source.SelectCommand, conn))
            {
                command.CommandText = kozszolgalati.pages.UserControls.SzukitoControl.addWhereSqlCommand(
                    command.CommandText, dop
                    );
                kozszolgalati.pages.UserControls.SzukitoControl.gridRefresh(command, GVLEszarmazott);
            }

            // Afterwards szukitClick stores the now filter-free where string, so
            // MegjelenesitesEllenorzese compares against the cleared state.
            szukitClick();
        }
        private void szukitClick()
        {
            // Stores the state that MegjelenesitesEllenorzese checks against. It also hides both
            // download buttons, so files from an earlier run cannot be fetched under a new filter.
            SessionFunctions.putSessionStat(Page, EgyszeruUtalas.SESSION_wherestring,
                GetWhereString(true) + UtalasiAdatokJarasBasic.DropDownListOsszevonasMertek.SelectedValue);
            HPAllomanyButton.Visible = HPAllomanyButtonLabel.Visible
                = HPAllomany2Button.Visible = HPAllomany2ButtonLabel.Visible = false;
            LabelUzenet.Text = "";
            showDataRowNumber();
        }
        private void showDataRowNumber(bool clear=false)
        {
            // The row count uses the view-form where string, the same form stored in session.
            string Wstring = GetWhereString(true);
            Egyszeru.showDataRowNumber(Page, Wstring, UtalasiAdatokJarasBasic, TBName, szukitocontrol, clear);
        }
    }
}
