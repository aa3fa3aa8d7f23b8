/*
 * Builds and finalises simple transfers over the databases listed by UtalasiAdatokJarasBasic,
 * keeping the filter control, a derived grid, session values and two confirmation popups in step.
 * A content page must call initLeszarmazottData on each request before anything else here runs,
 * because it sets MyMasterPage, the grid, the filter control, the default data source and isposta.
 * A filter click stores the current WHERE text in session and counts the matching rows.
 * MegjelenesitesEllenorzese then compares the stored values with the live controls before work may
 * go on. CreateTranzakcio stamps the matching rows with a ProcessID kept in ViewState. The popup's
 * yes button runs the transaction procedure for each database, and its no button clears the stamp
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Penzugy.UserControls;
using AjaxControlToolkit;
using System.Web;

namespace kozszolgalati.pages.WinIKSZ_Penzugy
{
    public partial class JarasEgyszUtalas : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Set by initLeszarmazottData to the master of this master page. It is null before that
        /// call, and the MasterPage property simply returns it.
        /// </summary>
        public pages.Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// szukitocontrol, GVLEszarmazott, source_default and TBName are all assigned by
        /// initLeszarmazottData. Page_Load, setgridview and the filter handlers dereference them,
        /// so that call has to come first on each request.
        /// </summary>
        SzukitoControl szukitocontrol;
        System.Web.UI.WebControls.GridView GVLEszarmazott;
        System.Web.UI.WebControls.SqlDataSource source_default;
        string TBName;

        #region msgs
        /// <summary>
        /// Used both as label text and as the Condition of the two question panels when the filter
        /// differs from the one stored at the last refresh.
        /// </summary>
        public static readonly String REFRESHCONDITIONCHANGE = "A leválogatás feltételei megváltoztak, biztos folytatja?";
        public static readonly String FRISSSITESOTAVALTOZOTTNINCSBEALLTIVA = "Nincs kiválasztva támogatás!";
        /// <summary>
        /// HIVVEZ is the cookie name and MEGNEV the subkey under which the office-head name text is
        /// kept between visits.
        /// </summary>
        public static readonly String HIVVEZ = "HIVVEZ";
        public static readonly String MEGNEV = "MEGNEV";
        #endregion
        public pages.Szoc.WinIKSZ MasterPage
        {
            get { return MyMasterPage; }
        }

        #region Getters

        /// <summary>
        /// Decides in setgridview which of the "Fizetendő" columns is shown: the rounded or the
        /// unrounded amount.
        /// </summary>
        public Boolean Kerekit
        {
            get
            {
                return ChB_Kerekit.Checked;
            }
        }
        public Boolean CheckEllatasbanReszesul
        {
            get
            {
                return GraphicalCheckBoxEllatasbanReszesul.Checked;
            }
        }
        /// <summary>
        /// ellátottjog/alanyijog
        /// </summary>
        public Boolean CheckJogcimenkent
        {
            get
            {
                return GraphicalCheckBoxJogcimenkentBont.Checked;
            }
        }
        /// <summary>
        /// DropDownListAllTip posts back on change (set in Page_Load), and that change hides the
        /// hyl link and clears the master message.
        /// </summary>
        public String TextFileType
        {
            get
            {
                return DropDownListAllTip.SelectedValue;
            }
        }
        public String TextHivatalVezeto
        {
            get
            {
                return InputTextSimpleHivatalVezeto.Text;
            }
        }
        /// <summary>
        /// Reads the MEGNEV subkey of the HIVVEZ request cookie, or an empty string when the cookie
        /// is absent. The setter writes the response cookie with Expires set to DateTime.MaxValue,
        /// so the value outlives the browser session. Page_Load copies it into the text box on
        /// first load.
        /// </summary>
        public String CookiesHivatalVezeto
        {
            get
            {
                return Request.Cookies[HIVVEZ] != null ? Request.Cookies[HIVVEZ][MEGNEV] : "";
            }
            set
            {
              Response.Cookies[HIVVEZ][MEGNEV] = value;
              Response.Cookies[HIVVEZ].Expires = DateTime.MaxValue;
            }
        }
        #endregion
        #region control getters
        /// <summary>
        /// A PopUp ablakok ablakoknál az oK gombot adja vissza
        /// </summary>
        public System.Web.UI.WebControls.ImageButton ButtonQuestionListOk
        {
            get
            {
                // ShowQuestionList opens this panel only when its Condition is non-empty, so a
                // handler on this button runs only after MegjelenesitesEllenorzese has set that
                // Condition.
                return PanelQuestionList.ButtonQuestionOk;
            }
        }
        public System.Web.UI.WebControls.ImageButton ButtonQuestionFinishOk
        {
            get
            {
                return PanelQuestionFinish.ButtonQuestionOk;
            }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport
        {
            get
            {
                return ImageButton_ExcelExport;
            }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport_Ap
        {
            get { return ImageButton_ExcelExport_Ap; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport_Gyod
        {
            get { return ImageButton_ExcelExport_Gyod; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport_Id
        {
            get { return ImageButton_ExcelExport_Id; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport_Fht
        {
            get { return ImageButton_ExcelExport_Fht; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport_Gy
        {
            get { return ImageButton_ExcelExport_Gy; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelExport_Oth
        {
            get { return ImageButton_ExcelExport_Oth; }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelApolasiValtozasJelento
        {
            get
            {
                return ImageButtonApolasiValtoz;
            }
        }
        public System.Web.UI.WebControls.ImageButton ButtonExcelGyodValtozasJelento
        {
            get
            {
                return ImageButtonGyodValtoz;
            }
        }
        public System.Web.UI.WebControls.ImageButton ButtonAdatkuldes
        {
            get
            {
                return Adatkuldes;
            }
        }
        public System.Web.UI.WebControls.ImageButton ButtonNyomtatasKep
        {
            get
            {
                return NyomtatasKep;
            }
        }
      

        public System.Web.UI.WebControls.Panel PanelExcelExportHivVALNORIA
        {
            get
            {
                return PanelExcelExportHiv1;
            }
        }
        public System.Web.UI.WebControls.Panel PanelExcelExportHivMELDANIX
        {
            get
            {
                return PanelExcelExportHiv2;
            }
        }
       
        public System.Web.UI.WebControls.Panel PanelBasicData
        {
            get { return PanelBasic; }
        }
        
        public System.Web.UI.WebControls.Panel PanelButtonsD
        {
            get { return PanelButtons; }
        }
        
        public System.Web.UI.WebControls.HyperLink ExcelHyperLink
        {
            get { return hyl; }
        }
        public DatumValasztoControl DatumEsedekesseg
        {
            // Passes straight through to the date picker of UtalasiAdatokJarasBasic.
            // initLeszarmazottData parses its from/to values on postbacks to detect a malformed
            // date.
            get { return UtalasiAdatokJarasBasic.DatumEsedekesseg; }
        }
        #endregion
        

        protected void Page_Init(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // On first load three session values are seeded. "-1" marks that no support is
            // selected, which MegjelenesitesEllenorzese rejects. "1=0" is a where text that
            // matches nothing until a filter runs. "25" is the initial process id.
            if (!this.IsPostBack)
            {
                SessionFunctions.putSessionStat<String>(Page, EgyszeruUtalas.SESSION_KTamogatasok, "-1");
                SessionFunctions.putSessionStat<String>(Page, EgyszeruUtalas.SESSION_wherestring, "1=0");
                SessionFunctions.putSessionStat<String>(Page,EgyszeruUtalas.SESSION_ProcessID, "25");           
                //ez állítja be cookie alapján az Alispán nevét vs. Osztályvezetőét
                InputTextSimpleHivatalVezeto.Text = CookiesHivatalVezeto;

                String MyLocation = reg.Reg.getCurrentReg(Page).getLocation_name();
                // The location name is compared after ToUpper, so any letter case of that name
                // switches the office-head label text.
                if (MyLocation.ToUpper().Equals("VALNORIA"))
                {
                    InputTextSimpleHivatalVezeto.GetLabelControl.Text = "Osztályvezető";
                }
            }
            else
            {
                // On postbacks the find button joins the "Szurofelt" validation group, so only
                // validators in that group gate a filter click.
                szukitocontrol.ButtonFind.ValidationGroup = "Szurofelt";
            }

            if (IsPostBack)
            {
                System.Web.UI.Control postBackControl = Control_Functions.GetPostBackControl(Page);
                // A postback from an unidentified control, or from ButtonSzukit or
                // ButtonSzukitCancel, re-applies the Fizetendő column choice so it matches the
                // current rounding checkbox.
                if (postBackControl == null || postBackControl.ID == "ButtonSzukit" || postBackControl.ID == "ButtonSzukitCancel")
                {
                    setgridview();
                }
                
            }

            // In read-only use the send button and its label are hidden and disabled on first
            // load, so no transfer can be started from this page.
            if (!IsPostBack && KSZH_Future.IsReadOnlyUse(Page))
            {
                Adatkuldes.Visible = false;
                Adatkuldes.Enabled = false;
                AdatkuldesLabel.Visible = false;
            }
            // Dynamically added event handlers are not kept between ASP.NET requests, so the
            // filter, filter-cancel and drop-down handlers are attached again on every load. The
            // filter control's own delete handler is switched off first so that only
            // SzukitCancelClick reacts to the delete button.
            szukitocontrol.ButtonFind.Click += new System.Web.UI.ImageClickEventHandler(SzukitClick);
            szukitocontrol.disableDeleteHandler();
            szukitocontrol.ButtonFindDelete.Click += new System.Web.UI.ImageClickEventHandler(SzukitCancelClick);
            DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged+= DropDownListAllTip_SelectedIndexChanged;
        }

      

        protected void HPAllomanyButton_Click(object sender, EventArgs e)
        {
            // Streams the file whose directory and name setLinkUzenet stored in session as a
            // text/plain attachment. The path is MapPath of dir and file joined with no separator,
            // so "~/out/" plus "a.txt" gives "~/out/a.txt". Response.End stops the rest of the
            // page processing after the transfer.
            String fajlDir = SessionFunctions.getStaticSessionByID(SESSION_HPALLOMANYDIR);
            String fajl = SessionFunctions.getStaticSessionByID(SESSION_HPALLOMANYFILE);
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + fajl);
            Response.TransmitFile(Server.MapPath(fajlDir + fajl));
            Response.End();
        }

        protected void HPAllomany2Button_Click(object sender, EventArgs e)
        {
            // Same download as HPAllomanyButton_Click, but it uses the second pair of session keys
            // written by setLink2Uzenet.
            String fajlDir = SessionFunctions.getStaticSessionByID(SESSION_HPALLOMANYDIR2);
            String fajl = SessionFunctions.getStaticSessionByID(SESSION_HPALLOMANYFILE2);
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + fajl);
            Response.TransmitFile(Server.MapPath(fajlDir + fajl));
            Response.End();
        }

        private void setgridview()
        {
            // The grid can hold several columns headed "Fizetendő", and only the one whose
            // SortExpression matches stays visible. With Kerekit checked the KifizetendoKerek
            // column shows and the Kifizetendo one hides. Unchecked, the reverse happens.
            for (int i = 0; i < GVLEszarmazott.Columns.Count; i++)
            {
                if (GVLEszarmazott.Columns[i].HeaderText == "Fizetendő")
                {
                    GVLEszarmazott.Columns[i].Visible = GVLEszarmazott.Columns[i].SortExpression == (Kerekit ? "KifizetendoKerek" : "Kifizetendo");
                } 
            }
        }
      
        public void kozlemenyUpdate( SqlConnection con, int kozl1, int kozl2, int kozl3 )
        {
            // Builds the where text with view=false, unlike the view=true text that szukitClick
            // stores, and hands it to the static overload together with this page's
            // UtalasiAdatokJarasBasic.
            String @where = GetWhereString(false);
            kozlemenyUpdate(con, kozl1, kozl2, kozl3, UtalasiAdatokJarasBasic, @where, Page);
        }

        public String getKozlemenyField(int kozl1, int kozl2, int kozl3)
        {
            // Each of the three codes becomes a column expression through kozlemenyUpdate(int), or
            // '' when it is zero or negative or repeats an earlier code. For example kozl1=1,
            // kozl2=1, kozl3=3 gives ",RTRIM(''+F.FelvUgyiratszam+' '+''+'
            // '+CONVERT(VARCHAR(7),B.EsedekesDatum,102)) AS kozl". RTRIM drops trailing spaces
            // left by empty slots.
            String kozl = String.Format(",RTRIM(''+{0}+' '+{1}+' '+{2}) AS kozl",
                kozl1 > 0 ? kozlemenyUpdate(kozl1) : "''",
                kozl2 > 0 && kozl2 != kozl1 ? kozlemenyUpdate(kozl2) : "''",
                (kozl3 > 0 && kozl3 != kozl1) && kozl3 != kozl2 ? kozlemenyUpdate(kozl3) : "''");

            return kozl;
        }

        public static void kozlemenyUpdate(SqlConnection con, int kozl1, int kozl2, int kozl3, UtalasiAdatokJaras UtalasiAdatok, String @where, System.Web.UI.Page page)
        {
            // With no database names nothing is executed. Otherwise one UPDATE per database is
            // joined into a single batch.
            List<String> dbNames = UtalasiAdatok.databaseNames();
            // {0} becomes the database prefix and {1} the SET list. The joins to SzeUgyfel and
            // JogiSzemely are added only when @where contains CimzettNev (IndexOf > 0), because
            // the later replacement turns that name into ISNULL(UgyfelNev,Nev), which needs those
            // tables.
            String multUpdate = "UPDATE {0}PugyPenzugyBontas SET {1}\r\n                        FROM {0}PugyPenzugyBontas B\r\n                        LEFT OUTER JOIN {0}PugyPenzugy P3 ON P3.PugyID=B.pugyid\r\n                        LEFT OUTER JOIN {0}EllFelvetel F ON P3.felvetelid=F.FelvetelID\r\n                        LEFT OUTER JOIN {0}EllForma FO ON FO.ellformaid=F.EllFormaID" + (@where.IndexOf("CimzettNev") > 0 ? " LEFT OUTER JOIN {0}SzeUgyfel Sz ON B.CimzettUgyfelID=Sz.UgyfelID\r\n                                LEFT OUTER JOIN {0}JogiSzemely Sz2 ON B.CimzettJogiSzemelyID=Sz2.JogiSzemelyID" : "") + " WHERE ";
            String Sqlstr = "";

            String fieldName;
            String fieldString = "";
            int fieldNo = 0;

            // Kozlemeny1..3 are each set to an expression or to null, with the same skip rules as
            // getKozlemenyField. For example kozl1=2, kozl2=2, kozl3=0 gives
            // "Kozlemeny1=FO.Rovidnev,Kozlemeny2=null,Kozlemeny3=null".
            fieldNo++;
            if (kozl1 > 0)
            {
                fieldString = String.Format("Kozlemeny{0}={1}", (fieldNo).ToString(), kozlemenyUpdate(kozl1));
            }
            else
            {
                fieldString = String.Format("Kozlemeny{0}=null", (fieldNo).ToString());
            }

            fieldNo++;
            if ( kozl2 > 0 && kozl2 != kozl1)
            {
                fieldString += String.Format(",Kozlemeny{0}={1}", (fieldNo).ToString(), kozlemenyUpdate(kozl2));
            }
            else
            {
                fieldString += String.Format(",Kozlemeny{0}=null", (fieldNo).ToString());
            }

            fieldNo++;
            if (kozl3 > 0 && kozl3 != kozl1 && kozl3 != kozl2)
            {
                    fieldString += String.Format(",Kozlemeny{0}={1}", (fieldNo).ToString(), kozlemenyUpdate(kozl3));
            }
            else
            {
                fieldString += String.Format(",Kozlemeny{0}=null", (fieldNo).ToString());
            }

            if (dbNames != null && dbNames.Count > 0)
            {
                foreach (var item in dbNames )
                {
                    // item+".." makes a three-part name prefix, so a database "DbA" yields
                    // "DbA..PugyPenzugyBontas". The database-specific condition follows the shared
                    // where, and ';' separates the statements.
                    Sqlstr += String.Format(multUpdate + @where + UtalasiAdatok.plusWhereDependOnDB(item) + ";", item + "..", fieldString);
                }
            }
            else
            {
                return;
            }
            // The where text is written against the view's column names, so these replacements
            // point them at the joined tables of this UPDATE: the recipient name expression, the
            // legal-title id from EllFelvetel and Osszeg for the payable amount.
            Sqlstr = Sqlstr.Replace("CimzettNev", "ISNULL(UgyfelNev,Nev)");
            Sqlstr = Sqlstr.Replace("B.JogcimID", "F.JogcimID");
            Sqlstr = Sqlstr.Replace("B.Kifizetendo", "B.Osszeg");

           
            Sqlstr = Sqlstr ?? "";
            DBFuncs.execSqlcon(con, Sqlstr, page,300);
        }
       

        public static String kozlemenyUpdate(int i)
        {
            String result = "";
            // Maps a communication code to a SQL expression: 1 is the case file number, 2 the
            // short form name, 3 the due date. Style 102 renders yyyy.mm.dd, and VARCHAR(7) cuts
            // that to yyyy.mm. Any other code gives an empty string.
            switch ( i)
            {
                case 1: result = "F.FelvUgyiratszam"; break;
                case 2: result = "FO.Rovidnev"; break;
                case 3: result = "CONVERT(VARCHAR(7),B.EsedekesDatum,102)"; break;
                default: break;
            }
            return result;
        }

       
        public void ShowQuestionList()
        {
            // Condition is set to REFRESHCONDITIONCHANGE by MegjelenesitesEllenorzese when the
            // where text changed, and cleared otherwise, so the panel asks only in that case.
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
        public static readonly String FRISSSITESOTAVALTOZOTT = "A legutolsó frissítés óta változtatott a feltételeken!<br />Kérem frissítsen!";
        public static readonly string FRISSSITESOTAVALTOZOTTTAMOGATOSOK = "A legutolsó frissítés óta változtatott a támogatások listáján!";

        public static readonly string NINCSLEVALOGATOTTtetel = "Nincs leválogatott tétel!";

        public bool MegjelenesitesEllenorzese()
        {
            // Three checks run in order, and the first failure returns false. The stored support
            // selection must not be "-1" or empty. It must equal the control's current
            // TextEllformaIDs. The stored where text must equal GetWhereString(true). The first
            // two failures clear both panel conditions and show a label message. The third instead
            // arms both question panels with REFRESHCONDITIONCHANGE so the user can confirm.
            String SelectedSession = SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_KTamogatasok);
            if (SelectedSession == "-1" || SelectedSession == "")
            {
                PanelQuestionFinish.Condition = PanelQuestionList.Condition = "";
                setLabelUzenet(FRISSSITESOTAVALTOZOTTNINCSBEALLTIVA);
                return false;
            }
            else
            {
                setLabelUzenet("");
            }

            String SelectedTamog = UtalasiAdatokJarasBasic.TextEllformaIDs;
            if (SelectedTamog != SelectedSession)
            {
                PanelQuestionFinish.Condition = PanelQuestionList.Condition = "";
                setLabelUzenet(REFRESHCONDITIONCHANGE);
                return false;
            }
            else
            {
                setLabelUzenet("");
            }

            SelectedSession = SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_wherestring);
            // This is the same view=true text that szukitClick stores, so an unchanged filter
            // compares equal here.
            String Selected = GetWhereString(true);
            
            if (Selected != SelectedSession)
            {
                PanelQuestionFinish.Condition = PanelQuestionList.Condition = REFRESHCONDITIONCHANGE;
                return false;
            }
            else
            {
                setLabelUzenet("");
            }
            return true;
        }

        /// <summary>
        /// Session keys for the directories and names of the two files that HPAllomanyButton_Click
        /// and HPAllomany2Button_Click stream back.
        /// </summary>
        public static readonly string SESSION_HPALLOMANYDIR = "HPAllomanyDir";
        public static readonly string SESSION_HPALLOMANYFILE = "HPAllomanyFile";
        public static readonly string SESSION_HPALLOMANYDIR2 = "HPAllomany2Dir";
        public static readonly string SESSION_HPALLOMANYFILE2 = "HPAllomany2File";

        public static readonly string SESSION_REGISTRATION_DATA = "REGISTRATION_DATA";
        public void setLinkUzenet(String dir, String file)
        {
            // Stores the first file location, reveals its download button and label, and fills the
            // popup with the question that asks whether to finalise the transfers.
            SessionFunctions.putSessionStat<string>(Page, SESSION_HPALLOMANYDIR, dir);
            SessionFunctions.putSessionStat<string>(Page, SESSION_HPALLOMANYFILE, file);
            HPAllomanyButton.Visible = HPAllomanyButtonLabel.Visible = true;
            keszUzenetLabel.Text = "Most ellenőrizze a létrejött dokumentumokat!<br/>Ha mindent rendben talált, az utalás véglegesítéséhez kattintson az Igen gombra!<br/>Bármilyen probléma esetén kattintson a Nem gombra!<br/>Véglegesíti az utalásokat?";
        }
        public void setLink2Uzenet(String dir, String file)
        {
            SessionFunctions.putSessionStat<string>(Page, SESSION_HPALLOMANYDIR2, dir);
            SessionFunctions.putSessionStat<string>(Page, SESSION_HPALLOMANYFILE2, file);
            HPAllomany2Button.Visible = HPAllomany2ButtonLabel.Visible = true;
        }

        public void resetGrid(System.Web.UI.Page page, System.Web.UI.WebControls.GridView grid, UtalasiAdatokJaras utalasiadatok, String select, String tb_name, SzukitoControl pan)
        {
            // Clears the row-count label and looks up the data source stored in session under this
            // grid's filter key. If one is found, its SelectCommand is overwritten with select and
            // the grid is refreshed from it. Because the stored object is changed,
            // showDataRowNumber later counts against the new select. With nothing stored, the grid
            // is not refreshed.
            utalasiadatok.clearLabelSorokSzama();
            String GridSessionName = SzukitoControl.getSESSION_SzukitoGridDataSource(tb_name, pan.ID,false);
            Object value = SessionFunctions.getStaticSessionObjByID(GridSessionName);
            if (value != null)
            {
                System.Web.UI.WebControls.SqlDataSource ssource = (System.Web.UI.WebControls.SqlDataSource)value;
                ssource.SelectCommand = select;
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    using (SqlCommand com = new SqlCommand(ssource.SelectCommand, con))
                    {
                        SzukitoControl.gridRefresh(com, grid);
                    }
                }
            }
        }

        public static System.Data.DataTable getFalseLengths(System.Data.DataTable dt, String columNname, String columnTown, int maxlength, String type, String message, int start = 1)
        {
            // Returns the rows whose columNname value is longer than maxlength, as a table with
            // ID, name, town, type and message, ordered by town and then by name descending. IDs
            // count up from start, so maxlength 5 with "ABCDEFG" in "T2" and "ABCDEFGH" in "T1"
            // and start=10 gives 10 for T1 and 11 for T2. It returns null when no value is too
            // long.
            System.Data.DataTable result = new System.Data.DataTable();
            result.Columns.Add("ID", typeof(Int32));
            result.Columns.Add("Megnevezes", typeof(String));
            result.Columns.Add("Telepules", typeof(String));
            result.Columns.Add("Tipus", typeof(String));
            result.Columns.Add("Message", typeof(String));

            result.Columns["ID"].Unique = true;
            result.Columns["ID"].AutoIncrement = true;
            result.Columns["ID"].AutoIncrementSeed = start;
            result.Columns["ID"].AutoIncrementStep = 1;

            int ii = start;

            var fl = from item in dt.AsEnumerable()
                     where (!item.IsNull(columNname) && item[columNname].ToString().Length > maxlength )
                                     select new string[] { item.Field<String>(columNname), item.Field<String>(columnTown) };
            if (fl != null && fl.Count() > 0)
            {
                var fl2 = (from item in fl.Distinct()
                          orderby item[1], item[0] descending //town, then name
                            select result.LoadDataRow(new Object[] { ii++, item[0], item[1], type, message }, false));

                return fl2.CopyToDataTable();
            }
            else
            {
                return null;
            }
            
        }
        public static String pugyFelt(String rovidn = "P")
        {
            // Returns a condition fragment with the given alias. The default gives "
            // dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0", which keeps only rows for
            // which the function returns 0.
            return String.Format(" dbo.isFailedDelivery( {0}.felvetelid ,{0}.EsedekesDatum)=0", rovidn);
        }
        public static String repairStreetNumber(String StreetNumber)
        {
            // Shortens address words by chained replacements, applied in order. For example "4 ép.
            // 12 em. 3" becomes "4ép 12/3". A null argument throws at ToString.
            String result = StreetNumber.ToString().Replace(" ajtó", "").Replace(" ajtó.", "").Replace(" lph. ", "lh ").Replace(" ép. ", "ép ").Replace(" em. ", "/").Replace(" em.", "/");
            return result;
        }

        protected void ButtonDatumAlkalmaz_Click(object sender, EventArgs e)
        {
            // Applies the chosen dates through the control and, once isposta is known, marks the
            // matching delivery kind. The grid is then reset to default_select, which returns no
            // rows, so the user has to filter again.
            UtalasiAdatokJarasBasic.ButtonDatumAlkalmaz_Click();
            if (isposta != null)
            {
                UtalasiAdatokJarasBasic.kijelolFajta(isposta.Value);
            }
            resetGrid(this.Page, GVLEszarmazott, UtalasiAdatokJarasBasic, default_select, TBName, szukitocontrol);
        }

        public void CreateTranzakcio(SqlConnection con, String Wsql)
        {
            string selfdatabase = reg.Reg.getCurrentReg(Page).getdatabase_name();

            // ProcessID is ten digits of month, day, hour, minute and second. It is kept in
            // ViewState because the popup's yes/no handlers run on a later postback and read it
            // back from there.
            string ProcessID = DateTime.Now.ToString("MMddHHmmss");
            ViewState[EgyszeruUtalas.SESSION_ProcessID] = ProcessID;
            var items = UtalasiAdatokJarasBasic.databaseNames();
            String UserID = MyMasterPage.getUser();
            string multUpdate = "";
            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    // Databases whose extra condition is null are skipped. Rows in the current
                    // database get the current user id, and rows in any other database get "1".
                    // AdatkuldesMegse relies on that same rule to find them again.
                    var plus = UtalasiAdatokJarasBasic.plusWhereDependOnDB(item, true);
                    if (plus == null)
                        continue;

                    multUpdate += String.Format(
                        @"UPDATE {0}PugyPenzugyBontas SET UserID={1}, ProcessID={2}
                            WHERE PugyBontasID IN (SELECT B.PugyBontasID FROM {0}PugyTetelekWebViewFirst AS B WHERE " + Wsql + plus + ");",
                        item + "..", item.Equals(selfdatabase) ? UserID : "1", ProcessID);
                }
            }
            
            // Runs even when no statement was built, and then opens the confirmation popup whose
            // buttons initLeszarmazottData wired to AdatkuldesVeglegesit and AdatkuldesMegse.
            DBFuncs.execSqlcon(con, multUpdate , this.Page, 300);
            popupkesz.Show();
        }

        protected void AdatkuldesMegse(object sender, EventArgs e)
        {
            var items = UtalasiAdatokJarasBasic.databaseNames();
            // Reads the ProcessID that CreateTranzakcio left in ViewState, releases the rows
            // stamped with it, closes the popup and clears the message.
            String ProcessID = this.ViewState[EgyszeruUtalas.SESSION_ProcessID].ToString();
            String user = MyMasterPage.getUser();
            AdatkuldesMegse(items, ProcessID, user, Page);
            popupkesz.Hide();
            LabelUzenet.Text = "";
        }

        public void AdatkuldesMegse(List<String> items, String ProcessID, String user, System.Web.UI.Page page)
        {
            string selfdatabase = reg.Reg.getCurrentReg(page).getdatabase_name();
            string multUpdate = "";
            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    // Clears UserID and ProcessID only on rows carrying both this ProcessID and
                    // the user value chosen by the same current-database rule as CreateTranzakcio,
                    // so only rows stamped by this run are released. Every listed database gets
                    // the statement.
                    multUpdate += String.Format(@"UPDATE {0}PugyPenzugyBontas SET UserID=null,ProcessID=null
                            WHERE ProcessID={2} AND UserID={1};",
                        item + "..", item.Equals(selfdatabase) ? user : "1", ProcessID);
                }
            }
            DBFuncs.execSql(page , multUpdate, 300);
        }

        protected void AdatkuldesVeglegesit(object sender, EventArgs e)
        {
            var items = UtalasiAdatokJarasBasic.databaseNames();
            // A true isposta selects transfer type name 1. False or null selects name 4.
            var UtTipMegnev = EgyszeruUtalas.UtTipNev[isposta==true? 1:4];
            String ProcessID = this.ViewState[EgyszeruUtalas.SESSION_ProcessID].ToString();
            String UserID = MyMasterPage.getUser();
            AdatkuldesVeglegesit(items, UtTipMegnev, ProcessID, UserID, this.Page);
            LabelUzenet.Text = "Az utalás befejeződött";
            popupkesz.Hide();
        }

        [Obsolete("Legyen statikus")]
        public void AdatkuldesVeglegesit(List<String> items, String utTipMegnev, String ProcessID, String user, System.Web.UI.Page page)
        {
            string selfdatabase = reg.Reg.getCurrentReg(page).getdatabase_name();
            string multUpdate = "";
            if (items != null && items.Count > 0)
            {
                foreach (var item in items)
                {
                    // Calls PugyInsertTranzakcio once per database with the user value, the quoted
                    // type name, the ProcessID, today's date as a quoted yyyy.MM.dd string and 0.
                    multUpdate += String.Format(
                        @"EXEC {0}PugyInsertTranzakcio {1},'{4}',{2},'{3}', 0; ",
                        item + "..", item.Equals(selfdatabase) ? user : "1", ProcessID, System.DateTime.Now.ToString("yyyy.MM.dd"), utTipMegnev);
                }
            }
            DBFuncs.execSql(page, multUpdate, 300);
        }

        public System.Web.UI.WebControls.SqlDataSource newSelect(System.Web.UI.WebControls.SqlDataSource SDSLEszarmazott, Boolean order = true, Boolean fullname= false)
        {
            // Builds one UNION ALL select over DatabasesOfJaras from the base command. "ORDER BY
            // 2" is removed, and "FROM PugyTetelekWebViewFirst" is qualified with each database
            // name, optionally preceded by ",'Name' AS dbname". For two databases A and B this
            // yields "SELECT … FROM A..PugyTetelekWebViewFirst<condA> UNION ALL SELECT … FROM
            // B..PugyTetelekWebViewFirst<condB> ORDER BY 2". Databases whose condition is null are
            // left out.
            var source2 = new System.Web.UI.WebControls.SqlDataSource();
            var items = UtalasiAdatokJarasBasic.DatabasesOfJaras;
            String UnionAll = " UNION ALL ";
            if (items != null && items.Rows.Count > 0)
            {
                String scmd = UnionAll + SDSLEszarmazott.SelectCommand.Replace("ORDER BY 2", "");
                String scmd2 = "";
                
                foreach (DataRow dr in items.Rows)
                {
                    string itemDBName = dr["DatabaseName"].ToString();
                    String DBreplacement = "";
                    if (fullname)
                    {

                    DBreplacement = dr["Name"].ToString();

                    if (DBreplacement.Length > 0)
                    {
                        DBreplacement = String.Format(",'{0}' AS dbname ", DBreplacement);
                    }
                    }

                    var plusWhereDependonDB = UtalasiAdatokJarasBasic.plusWhereDependOnDB(itemDBName, true);
                    if (plusWhereDependonDB == null) continue;
                    scmd2 += String.Format(scmd.Replace("FROM PugyTetelekWebViewFirst", "{1}FROM {0}PugyTetelekWebViewFirst"), itemDBName + "..", DBreplacement);
                    scmd2 += plusWhereDependonDB;
                    
                }

                //első unioból húzza le az union alisat ha nem ajhó akkor üres a lista
                if (scmd2.Length < UnionAll.Length)
                {
                    return null;
                }
                scmd2 = scmd2.Substring(UnionAll.Length);
                if(order)
                scmd2 +=  " ORDER BY 2";

                source2.SelectCommand = scmd2;
                
            }
            // With no databases listed, the returned source carries only the connection string and
            // no select command.
            source2.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            return source2;
        }

        public DataTable selectAllDataBase(String sql, String databasePositionString, Boolean fullname = false, Boolean nongroup = true, Boolean valtozasjelento=false)
        {
            return selectAllDataBase(Page, UtalasiAdatokJarasBasic, sql, databasePositionString, fullname, nongroup, valtozasjelento);
        }

        public static DataTable selectAllDataBase(System.Web.UI.Page page, UtalasiAdatokJaras UtalasiAdatok, String sql, String databasePositionString, Boolean fullname = false, Boolean nongroup = true, Boolean valtozasjelento = false)
        {
            // Runs sql once per database on that database's own connection and merges the results.
            // It returns null when no database yields rows.
            Int32 fels = 0;
            String csql = "";

            var items = UtalasiAdatok.DatabasesOfJaras;
            DataTable temptable = null;
            if (items != null && items.Rows.Count > 0)
            {
                foreach (DataRow dr in items.Rows )
                {
                    // The literal "0 AS snr" is replaced with the number of rows already
                    // collected, so each database's snr value is an offset. If the first database
                    // returns 3 rows, the second one gets "3 AS snr".
                    csql = sql.Replace("0 AS snr", String.Format("{0} AS snr", fels));
                    var item = dr["DatabaseName"].ToString();
                    SqlConnection dbcon = new SqlConnection(dr["Connection"].ToString());
                    String DBreplacement = "";
                    
                    if (fullname )
                    {

                        DBreplacement = dr["Name"].ToString();

                         if (DBreplacement.Length > 0)
                        {
                            DBreplacement = String.Format(",'{0}' AS dbname ", DBreplacement);
                        }
                        
                    }

                    // The optional dbname column is inserted right after databasePositionString.
                    // The database condition is appended at the end, or placed just before ") k
                    // GROUP BY" when nongroup is false, so it lands inside the grouped subquery.
                    var sql2 = csql.Replace(databasePositionString, String.Format(databasePositionString + "{0}", DBreplacement));

                    var plusWhereDependonDB = UtalasiAdatok.plusWhereDependOnDB(item, false, valtozasjelento);
                    if (plusWhereDependonDB == null) continue;

                    if(nongroup)
                        sql2 += plusWhereDependonDB;
                    else
                        sql2 = sql2.Replace( ") k GROUP BY" ,plusWhereDependonDB + ") k GROUP BY");

                    DataTable temptable2 =  DBFuncs.getValueFromSqlConnect<DataTable>(dbcon, sql2, null, null, null, UtalasiAdatok.Admin, 0);
                    if (temptable2 != null && temptable2.Rows.Count > 0)
                    {
                        fels += temptable2.Rows.Count;
                        if (temptable == null)
                        {
                            temptable = temptable2;
                        }
                        else
                        {
                            temptable.Merge(temptable2);
                        }
                    }
                }

            }
            return temptable;
        }

        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new file type invalidates the link of the last produced file, so the link is
            // hidden and the message cleared.
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("",false);
        }


        #region Gridview logic
        public String GetWhereString(Boolean view)
        {
            // The control's where text, shaped by the view flag and the zero-amount checkbox, is
            // followed directly by the filter control's where text, with no separator added
            // between them.
            String Where = UtalasiAdatokJarasBasic.plusWhere(view, GraphicalCheckBoxNullasOsszeg.Checked);

            String WherePlusString = szukitocontrol.Szukites_Where_Create2();

            if (WherePlusString.Equals(""))
            {
                WherePlusString = Where;
            }
            else
            {
                WherePlusString = Where + WherePlusString;
            }
            return WherePlusString;
        }

        public void setLabelUzenet(String s)
        {
            LabelUzenet.Text = s;
        }
        
        public String GetAlairasok()
        {
            // Each checked signature box adds 25 &nbsp; entities followed by its text. With boxes
            // 1 and 3 checked the result is 25 spaces, text 1, 25 spaces, text 3. It is empty when
            // none are checked.
            String tabcount = "";
            for (int i = 0; i < 25; i++) tabcount += "&nbsp;";
            String Marginheader = "";
            if (GraphicalCheckBoxAlairas1.Checked)
                Marginheader += tabcount + GraphicalCheckBoxAlairas1.Text;
            if (GraphicalCheckBoxAlairas2.Checked)
                Marginheader += tabcount + GraphicalCheckBoxAlairas2.Text;
            if (GraphicalCheckBoxAlairas3.Checked)
                Marginheader += tabcount + GraphicalCheckBoxAlairas3.Text;
            return Marginheader;
        }

        protected void SzukitCancelClick(object sender, EventArgs e)
        {
            // Clears the filter and rebuilds the union select with only the control's where text.
            // If newSelect returns null, it falls back to default_select with no extra where. The
            // grid is refreshed directly from that command, and szukitClick then stores the where
            // text and recounts the rows.
            szukitocontrol.ClearSzukitoWithoutDataBind(false);
            String plusWhere = UtalasiAdatokJarasBasic.plusWhere(true, GraphicalCheckBoxNullasOsszeg.Checked);
            if (plusWhere.Length > 0)
            {
                MyMasterPage.getMasterControl().setWhere_plus(plusWhere, "");
            }
            var source = newSelect(source_default);
            if (source == null)
            {
                // Unlike newSelect, this fallback overwrites SelectCommand on the shared default
                // data source object.
                source = source_default;
                source.SelectCommand = default_select;
                plusWhere = "";
            }

            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                using (SqlCommand com = new SqlCommand(source.SelectCommand, con))
                {
                    com.CommandText = SzukitoControl.addWhereSqlCommand(com.CommandText, plusWhere);
                    SzukitoControl.gridRefresh(com, GVLEszarmazott);
                }
            }
           
            szukitClick();
        }

        protected void SzukitClick(object sender, EventArgs e)
        {
            szukitClick();
        }
        private void szukitClick()
        {
            // Stores the where text that MegjelenesitesEllenorzese later compares against. It also
            // hides both download buttons, since any earlier file no longer matches the filter,
            // and recounts the rows.
            SessionFunctions.putSessionStat<String>(Page, EgyszeruUtalas.SESSION_wherestring, GetWhereString(true));
            HPAllomanyButtonLabel.Visible = HPAllomany2ButtonLabel.Visible = HPAllomanyButton.Visible = HPAllomany2Button.Visible = false;
            LabelUzenet.Text = "";
            showDataRowNumber(false);
        }

        public void showDataRowNumber(System.Web.UI.Page page, String plus, UtalasiAdatokJaras utalasiadatok, String tb_name, SzukitoControl pan, Boolean clear=false)
        {
            // With clear set, the count label is only emptied. Otherwise the stored select is
            // turned into an id-only query so the rows can be counted.
            if (clear){
                utalasiadatok.clearLabelSorokSzama();
                return;
            }
            DataTable DT = new DataTable();
            try
            {
                string SessionString = SzukitoControl.getSESSION_SzukitoGridDataSource(tb_name, pan.ID,false);
                Object value = SessionFunctions.getStaticSessionObjByID(SessionString);
                if (value != null)
                {
                    System.Web.UI.WebControls.SqlDataSource ssource = (System.Web.UI.WebControls.SqlDataSource)value;
                    using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                    {
                        using (SqlCommand com = new SqlCommand(ssource.SelectCommand, con))
                        {
                            // Each UNION part has everything from SELECT up to "FROM …
                            // PugyTetelekWebViewFirst" replaced with "SELECT PugyBontasID FROM …",
                            // provided no '[' occurs in that span.
                            String regex = "\\bSELECT\\b[^\\[]+(FROM[^\\[]+PugyTetelekWebViewFirst)";
                            Regex regular = new Regex(regex);
                            //@ a splitteléshez
                            String[] lines = ssource.SelectCommand.Replace("ORDER BY 2", "").Replace("UNION", "@").Split('@');
                            String sql = "";
                            foreach (String line in lines)
                            {
                                sql += "UNION" + regular.Replace(line, "SELECT PugyBontasID $1");
                            }
                            if (sql.Length > 4)
                            {
                                com.CommandText = sql.Substring(5);
                            }


                            com.CommandText = SzukitoControl.addWhereSqlCommand(com.CommandText, plus);
                            // The stored source's select parameters are copied onto the command so
                            // that parameterised filters still bind.
                            if (ssource.SelectParameters.Count > 0)
                            {

                                SqlParameter[] prs = DBFuncs.copyParam(ssource.SelectParameters);
                                foreach (SqlParameter pram in prs)
                                {
                                    com.Parameters.Add(pram);
                                }
                            }
                            com.Connection = con;
                                con.Open();
                                new SqlDataAdapter(com).Fill(DT);
                        }
                    }
                    // The label is written only when rows come back. A missing session source or
                    // any exception clears it instead.
                    if (DT != null && DT.Rows.Count > 0)
                    {
                        utalasiadatok.LabelSorok_Szama = "A leválogatott sorok száma: " + DT.Rows.Count;
                    }
                }
                else
                {
                    utalasiadatok.clearLabelSorokSzama();
                }
            }
            catch (Exception)
            {
                utalasiadatok.clearLabelSorokSzama();
            }
        }

        private void showDataRowNumber(Boolean clear = false)
        {
            // Counts with the same view=true where text that szukitClick stores.
            String plus = GetWhereString(true);
            showDataRowNumber(Page, plus, UtalasiAdatokJarasBasic, TBName, szukitocontrol, clear);
        }

        #endregion

        /// <summary>
        /// Forwards to this master page's own master. That is the same object initLeszarmazottData
        /// stores in MyMasterPage through Page.Master.Master.
        /// </summary>
        public void SetControlMax(System.Web.UI.WebControls.Panel PanelMain,
    SzukitoControl SzukitoControlMaster, AjaxControlToolkit.TabContainer TabContainerMaster)
        {
            ((pages.Szoc.WinIKSZ)Master).SetControlMax(PanelMain, SzukitoControlMaster, TabContainerMaster);
        }

        public void initLeszarmazottData(System.Web.UI.WebControls.GridView GVLEszarmazott,
          SzukitoControl szukitocontrol, TabContainer MyTabContainer_Leszarmazott,
          System.Web.UI.WebControls.Panel AdatPanel, String TBName, String PK_field,
           System.Web.UI.WebControls.SqlDataSource SDSLEszarmazott, Boolean IssPostBack, Boolean IsPosta)
        {
            // Sets up all the state the other members use, so it has to run on every request
            // before Page_Load. It is also where the popup and date buttons get their handlers.
            MyMasterPage = ((pages.Szoc.WinIKSZ)Page.Master.Master);
            isposta = IsPosta;
            MyMasterPage.getMasterControl().ButtonNewVisible = false;

            source_default = SDSLEszarmazott;
            this.TBName = TBName;
            this.GVLEszarmazott = GVLEszarmazott;
            this.szukitocontrol = szukitocontrol;
            var source = SDSLEszarmazott;

            //ha jaras database be van állítva akkor kell
            String gettedWebIKSZDatabase = WebIKSZ.getJarasDatabaseStat(this.Page,false)==null? WebIKSZ.getJarasDatabaseStat(this.Page, true):null;
            UtalasiAdatokJarasBasic.ChangeDatabaseDatabases.myInit(SESSION_REGISTRATION_DATA, false, gettedWebIKSZDatabase);
            UtalasiAdatokJarasBasic.ChangeDatabaseDatabases.setEnabled(gettedWebIKSZDatabase == null);
            UtalasiAdatokJarasBasic.initData(MyMasterPage.getDBTipus().ToString(), MyMasterPage.TextAdmin);

            String plusWhere = "";
            // This tests the page's own IsPostBack, while the IssPostBack parameter is only passed
            // on to InitLeszarmazottDataSzukito.
            if (!IsPostBack)
            {
                // On first load the grid starts from default_select and shows no rows. Rounding is
                // switched on, the second download is hidden and file type index 2 is selected.
                source.SelectCommand = default_select;
                ChB_Kerekit.Checked = true;
                HPAllomany2ButtonLabel.Visible = HPAllomany2Button.Visible = false;
                DropDownListAllTip.SelectedIndex = 2;
            }
            else
            {
                Boolean datumIsError = false;
                try
                {
                    // Only parses the from and to dates. A parse failure sets datumIsError, which
                    // later forces the empty default select and shows the date error.
                    UtalasiAdatokJarasBasic.DatumEsedekesseg.getDatumFromValue().ToDate();
                    UtalasiAdatokJarasBasic.DatumEsedekesseg.getDatumToValue().ToDate();
                }
                catch (Exception)
                {
                    datumIsError = true;
                }
                System.Web.UI.Control button = Control_Functions.GetPostBackControl(Page);
                if (button != null)
                {
                    // Only the filter and filter-delete postbacks rebuild the union select. The
                    // master's extra where is set, or cleared again when newSelect returns null or
                    // a date is invalid.
                    if (button.Equals(szukitocontrol.ButtonFind) || button.Equals(szukitocontrol.ButtonFindDelete))
                    {
                        plusWhere = UtalasiAdatokJarasBasic.plusWhere(true, GraphicalCheckBoxNullasOsszeg.Checked);
                        if (plusWhere.Length > 0)
                        {
                            MyMasterPage.getMasterControl().setWhere_plus(plusWhere, "");
                        }
                        source = newSelect(SDSLEszarmazott);
                        if (source == null | datumIsError)
                        {
                            source = SDSLEszarmazott;
                            source.SelectCommand = default_select;
                            MyMasterPage.getMasterControl().setWhere_plus("", "");
                            if(datumIsError)
                                UtalasiAdatokJarasBasic.ErrorMessageDatumValaszto.myInitPage(false, "A dátum megadása helyes formátumban!", "400", null);
                        }

                        // Saves the chosen source under the session key that resetGrid and
                        // showDataRowNumber read, so both work on this select.
                        SessionFunctions.putSessionStat<System.Web.UI.WebControls.SqlDataSource>(
                        Page, SzukitoControl.getSESSION_SzukitoGridDataSource(TBName, szukitocontrol.ID, false), source);
                    }
                }
            }
                
            MyMasterPage.InitLeszarmazottDataSzukito(
                GVLEszarmazott, szukitocontrol, MyTabContainer_Leszarmazott,
                AdatPanel, TBName, PK_field, source, IssPostBack,null);

            // Attached here on every request, so the popup's yes/no buttons fire only when this
            // method ran during the postback.
            keszOKButton.Click += new System.Web.UI.ImageClickEventHandler(AdatkuldesVeglegesit);
            keszNOButton.Click += new System.Web.UI.ImageClickEventHandler(AdatkuldesMegse);
            
            UtalasiAdatokJarasBasic.ButtonDatumraAlkalmaz.Click += new System.Web.UI.ImageClickEventHandler(ButtonDatumAlkalmaz_Click);
           
        }

        protected void ButtonTesztClearCache(object sender, EventArgs e)
        {
            // After resetting the grid it issues SQL Server CHECKPOINT, DBCC DROPCLEANBUFFERS and
            // DBCC FREEPROCCACHE, which write dirty pages and then empty the server's buffer cache
            // and plan cache for the whole instance, not just this database.
            resetGrid(this.Page, GVLEszarmazott, UtalasiAdatokJarasBasic, default_select, TBName, szukitocontrol);
            String cmd = "CHECKPOINT; DBCC DROPCLEANBUFFERS; DBCC FREEPROCCACHE;";
            DBFuncs.execSql(cmd, null,System.Data.CommandType.Text,null, 0);

        }


        /// <summary>
        /// Has the column shape the grid binds to, but WHERE 1=0 makes it return no rows. It serves
        /// as the empty state on first load, after date changes and as the fallback when no
        /// database select can be built.
        /// </summary>
        String default_select = @"SELECT NULL AS PugyBontasID, '' AS CimzettNev, '' AS FelvUgyiratszam, '' AS UtalasOsszeg, NULL AS Osszeg, NULL AS EsedekesDatum
                ,'' AS EllFormaTeljesNev,'' AS JogcimTeljesNev,'' AS UgyfelNev,'' AS SzulIdo 
              WHERE 1=0 ";

        private String printTimeStamp(String message, out DateTime time, DateTime time_before = default(DateTime))
        {
            // Returns "message: time:… dif:… <br/>" with millisecond precision. dif is the gap in
            // milliseconds from time_before, so a call 1.5 seconds later gives dif:1500. It shows
            // "-" when time_before is the default value.
            time = DateTime.Now;
            double dif = 0;
            String time_now_2_String = String.Format("{0:yyyy.MM.dd HH:mm:ss.fff}",time);
            if (!time_before.Equals(default(DateTime)))
            {
                dif = time.Subtract(time_before).TotalMilliseconds;
            }
            String result = String.Format("{0}: time:{1} dif:{2} <br/>", message, time_now_2_String , time_before.Equals(default(DateTime)) ? "-" : dif.ToString());
            return result;
        }

        /// <summary>
        /// Null until initLeszarmazottData sets it. While null, ButtonDatumAlkalmaz_Click skips
        /// kijelolFajta, and AdatkuldesVeglegesit picks type name 4.
        /// </summary>
        private Boolean? isposta = null;
    }
}
