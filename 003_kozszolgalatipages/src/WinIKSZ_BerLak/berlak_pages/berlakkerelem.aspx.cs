/*
 * Edits housing applications in a master grid with a filter panel, and keeps subtenants and
 * co-residents as dependent temp tables. Page_Load runs on every request: it wires the
 * master-control, temp-control, dropdown and popup handlers, and fills dropdown sources only on
 * the first load. Selecting a row or pressing New clears the derived display fields, re-applies
 * visibility and required rules from the claim-type and state dropdowns, then reloads lookups over
 * one SqlConnection. On insert or update, GetPostSql adds SQL that links the application to a
 * tenancy or its occupants, but only when the state is "E". The loaders fill the area and
 * head-count fields that CalculatePersonPerArea reads, so they must run before it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.HtmlControls;
using kozszolgalati.Classes;
using System.Linq;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerLakKerelem : System.Web.UI.Page
    {
        #region Adatmezők
        /// <summary>
        /// Cast from Page.Master at the start of Page_Load; every later step reaches the master
        /// control through it.
        /// </summary>
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Created in code on each request with a fixed ID. That ID keys the co-resident temp table
        /// in putListTempTable, and the panel itself is passed to TempControlGridInitManual.
        /// </summary>
        AjaxControlToolkit.TabPanel TabpanelEgyuttlakok = new AjaxControlToolkit.TabPanel() { ID = "TabPanelEgyuttlakok" };

        /// <summary>
        /// Display text and stored code pairs for the procedure-state dropdown. "E" turns on the
        /// linking SQL in GetPostSql; "N" shows the rejection fields in MegallVisibleAndValidators.
        /// </summary>
        public static readonly string[,] EljarasAllapot =
        {
            {"Elfogadva","E"},
            {"Elutasítva","N"}
        };
        /// <summary>
        /// Null stands for no claim type or one that is not recognised; every type-specific field
        /// and panel is then hidden.
        /// </summary>
        private enum TypeKerelem
        {
            Albérlet,Lakáscsere,TartásiSzerződés,BefogadásiKérelem,Null
        }
        /// <summary>
        /// Maps the claim-type dropdown value to the enum: "1" gives Albérlet, "2" Lakáscsere, "3"
        /// TartásiSzerződés and "4" BefogadásiKérelem. Any other value, including empty, gives
        /// Null, and for Null GetPostSql adds no SQL.
        /// </summary>
        TypeKerelem GetTypeKerelem
        {
            get {
                TypeKerelem ret = TypeKerelem.Null;
                if (InputDropDownKerelemJogcimID.Value == "1")
                    ret = TypeKerelem.Albérlet;
                else if (InputDropDownKerelemJogcimID.Value == "2")
                    ret = TypeKerelem.Lakáscsere;
                else if (InputDropDownKerelemJogcimID.Value == "3")
                    ret = TypeKerelem.TartásiSzerződés;
                else if (InputDropDownKerelemJogcimID.Value == "4")
                    ret = TypeKerelem.BefogadásiKérelem;
                return ret;
            }
        }
        #endregion

        #region Alap események
        /// <summary>
        /// MyMasterPage and MyMasterControl are set first because every later step uses them.
        /// Handlers are attached on every request, because ASP.NET does not keep event
        /// subscriptions across postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.PermissionHandler = true;
            // Runs on the first load only: sets control limits, fills the dropdowns and ticks the
            // "not judged" box, so the grid first shows open applications.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);
                dataSourceCharge();
                // The connection is opened only if it is not already open, and the using block
                // disposes it once the dropdowns are filled.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                        con.Open();
                    dataSourceCharge(con);
                }
                GraphicalCheckBoxNemElbiralt.Checked = true;
            }
            // The filter fragment is empty when the checkbox is off. It goes to the master control
            // and also to the filter data source's Where parameter.
            string ret_plus = plusWhere();
            if (ret_plus.Length > 0)
                MyMasterControl.setWhere_plus(ret_plus, "");
            //A szűkítés miatt használni kell. Ok:  Where paraméter megadása normál és szűkítésnél is, a szűkítőben nincs init
            //A nincs init miatt futáskor nem tud bemenni a MyMasterPage.setWhere_plus() szubrutinba.
            if (ret_plus.Length > 0)
                SzukitoControlMaster.DsMaster.SelectParameters["Where"].DefaultValue = ret_plus;
            else
                SzukitoControlMaster.DsMaster.SelectParameters["Where"].DefaultValue = "1=1";
            // Runs after the Where default is set, so the grid's data source already carries the
            // filter or "1=1".
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                SzukitoControlMaster,
                TabContainer2,
                PanelAdatok,
                "BerLakKerelem", "ID",
                SzukitoControlMaster.DsMaster,
                IsPostBack,
                ImageButtonReturn);
            // The modal flag is passed on to both temp controls and to their TempOperation
            // registrations, so all of them are built the same way.
            bool modal = MyMasterControl.isModal();
            TempControlAlberlok.initPage(TempControlokAlberlo, MyMasterPage, modal);
            TempControlEgyuttlakok.initPage(TempControlokEgyuttlako, MyMasterPage, modal,null,null,false,new Panel[] { PanelRokoniAg });

            // Registers the subtenant table BerLakAlberlo, linked by KerelemID to this
            // application's ID, under the basic-data tab's ID.
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelAlapAdatok.ID, TempControlAlberlok, dsAlberlo, "BerLakAlberlo", "KerelemID", "ID", MyMasterPage, modal));
            // Registers the co-resident table BerLakBerloTars under the code-built tab's ID. It is
            // linked by KerelemID, the same way as the subtenant table.
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabpanelEgyuttlakok.ID, TempControlEgyuttlakok, dsEgyuttlako, "BerLakBerloTars", "KerelemID", "ID", MyMasterPage, modal));
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);

            // The master control's New, Edit and Post buttons run this page's OnNew, OnUpdate and
            // OnPost. For edit and post, the disable calls come just before the page's own
            // handlers are attached.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnUpdate);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            // Runs before a record is deleted, with the connection supplied by the master control,
            // to detach the tenancy links.
            MyMasterControl.BeforeDelete = new PlusEventCon(BeforeDelete);
            //Temp Control

            TempControlAlberlok.ButtonSave.Click += new ImageClickEventHandler(OnSaveAlberlo);
            // Every save or delete in the subtenant list recomputes the area per person.
            TempControlAlberlok.ButtonDelete.Click += new ImageClickEventHandler(OnDeleteAlberlo);
            // Saving or deleting a co-resident also recomputes the count. Adding one sets
            // defaults, and selecting one copies the tenancy ID and re-applies the role
            // visibility.
            TempControlEgyuttlakok.ButtonSave.Click += new ImageClickEventHandler(OnSaveEgyuttlako);
            TempControlEgyuttlakok.ButtonDelete.Click += new ImageClickEventHandler(OnDeleteEgyuttlako);
            TempControlEgyuttlakok.ButtonAdd.Click += new ImageClickEventHandler(OnNewEgyuttlakok);
            TempControlEgyuttlakok.GridViewtemp.SelectedIndexChanged += new EventHandler(OnSelectEgyuttlakok);

            // Automatikusan
            InputDropDownEljarasAllapot.GetControl.AutoPostBack = true;
            ((ListControl)InputDropDownEljarasAllapot.GetControl).SelectedIndexChanged += new EventHandler(SelectedIndexChangedEljarasAllapotDropdown);

            // AutoPostBack makes a change of claim type post back at once, so JogcimValidators
            // re-applies the type-specific fields.
            InputDropDownKerelemJogcimID.GetControl.AutoPostBack = true;
            ((ListControl)InputDropDownKerelemJogcimID.GetControl).SelectedIndexChanged += new EventHandler(SelectedIndexChangedJogcimDropdown);
            // Changing the relationship posts back, and the free-text role field is shown or
            // hidden at once.
            InputDropDownRokoniAg.AutoPostBack = true;
            InputDropDownRokoniAg.GetControl.SelectedIndexChanged += new EventHandler(SelectedIndexChangedRokoniAg);
            //Gombok
            PopupBerbeAdas.myInit(InputPairsButtonBerbeAdasID.GetButton, "BerLakBerbeAdas", InputPairsButtonBerbeAdasID.GetPairs, "BA.ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), 
               MyMasterControl.getPanelBTN()});
            // After a tenancy is picked, its data, co-residents and area per person are reloaded.
            PopupBerbeAdas.AfterLoadPairs = new PlusEventCon(LoadBerbeAdasButton);
            PopupLakasok.myInit(InputPairsButtonLakasID.GetButton, "BerLakLakasok", InputPairsButtonLakasID.GetPairs, "kk.ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // After a flat is picked for a swap, the flat and its current tenancy are loaded.
            PopupLakasok.AfterLoadPairs = new PlusEventCon(LoadLakasAdat);
            PopupUgyfel.myInit(InputPairsButtonUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonUgyfelID.GetPairs, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // After a maintainer client is picked, their birth date is loaded.
            PopupUgyfel.AfterLoadPairs = new PlusEventCon(loadEltartoAdat);
            // Picks the subtenant client inside the subtenant editor. No post-load callback is set
            // for it.
            PopupSzeUgyfel.myInit(InputPairsButtonUgyfelNev.GetButton, "SzeUgyfel", InputPairsButtonUgyfelNev.GetPairs, "u.Ugyfelid", new Panel[] { TempControlokAlberlo, MyMasterControl.getPanelBTN(),TempControlAlberlok.getPanel()});
            PopupEgyuttlako.myInit(InputPairsButtonEgyuttlako.GetButton, "SzeUgyfel", InputPairsButtonEgyuttlako.GetPairs, "u.Ugyfelid", new Panel[] { TempControlokEgyuttlako, MyMasterControl.getPanelBTN(), TempControlAlberlok.getPanel() });
            // After a co-resident is picked, their mother's name, birthplace and address fill the
            // editor.
            PopupEgyuttlako.AfterLoadPairs = new PlusEventCon(AfterLoadPairsEgyuttlako);

            //A "Nem elbírált" checkboxot is állítsa be szűkitőre
            Control[] plusControls = { GraphicalCheckBoxNemElbiralt };
            // Adds the "not judged" checkbox to the filter panel, so that plusWhere can read it on
            // each request.
            MyMasterControl.addPlusControls(plusControls, SzukitoControlMaster.PanelSzukitomezok, false, true);
            MyMasterControl.addEventVisiblePluss(null, null);
        }
        /// <summary>
        /// Runs after the postback event handlers, so the labels match the decision dates those
        /// handlers loaded. Filed dates before the year set in the code get "Jogerős:"; later ones
        /// get "Végleges:". With no filing date, the labels stay as they are.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateIktatasDatum.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateIktatasDatum.Date.Year < 2018)
                    InputDateMegallHatJogero.LabelDate = "Jogerős:";
                else
                    InputDateMegallHatJogero.LabelDate = "Végleges:";
                if (InputDateIktatasDatum.Date.Year < 2018)
                    InputDateElutHatJogero.LabelDate = "Jogerős:";
                else
                    InputDateElutHatJogero.LabelDate = "Végleges:";
            }
        }
        #endregion

        #region Page el események
        /// <summary>
        /// Builds the extra WHERE text for the grid filter. When the box is ticked, it matches rows
        /// with no state, rejected rows with no final rejection date, and accepted rows with no
        /// final approval date. The three conditions are joined by OR with no outer brackets, and
        /// the result is empty when the box is clear.
        /// </summary>
        private string plusWhere()
        {
            string ret = "";
            #region Nem elbírált szűkítő
            if (GraphicalCheckBoxNemElbiralt.Checked)
            {
                ret += @" BK.EljarasAllapot IS NULL OR (BK.EljarasAllapot='N' AND BK.ElutHatJogero IS NULL) 
                            OR (BK.EljarasAllapot='E' AND BK.MegallHatJogero IS NULL)";
            }
            #endregion

            return ret;
        }
        /// <summary>
        /// Recounts the people with the subtenant rows that are still in the list.
        /// </summary>
        private void OnDeleteAlberlo(object sender, ImageClickEventArgs e)
        {
            CalculatePersonPerArea(TypeKerelem.Albérlet);
        }
        protected void OnSaveAlberlo(object sender, EventArgs e)
        {
            CalculatePersonPerArea(TypeKerelem.Albérlet);
        }
        /// <summary>
        /// Copies the selected tenancy ID into the co-resident editor's field so the saved row
        /// carries it, and shows the "other" role text when it applies.
        /// </summary>
        private void OnSelectEgyuttlakok(object sender, EventArgs e)
        {
            TextBoxDBEBerbeAdasID.Text = InputPairsButtonBerbeAdasID.TextId;
            OnChangedRokoniAg();
        }
        /// <summary>
        /// Defaults for a new co-resident: marked as under assessment, no contract, role text
        /// hidden. The tenancy ID is copied in the same way as on selection.
        /// </summary>
        private void OnNewEgyuttlakok(Object sender, ImageClickEventArgs e)
        {
            TextBoxDBEBerbeAdasID.Text = InputPairsButtonBerbeAdasID.TextId;
            CheckBoxElbiralasAlatt.Checked = true;
            InputTextSimpleSzerepkorEgyeb.Visible = false;
            CheckBoxSzerzodes.Checked = false;
        }
        private void OnDeleteEgyuttlako(object sender, ImageClickEventArgs e)
        {
            CalculatePersonPerArea(TypeKerelem.BefogadásiKérelem);
        }
        /// <summary>
        /// First merges the edited rows into the co-resident label and count, then recomputes the
        /// area per person from that count.
        /// </summary>
        protected void OnSaveEgyuttlako(object sender, EventArgs e)
        {
            LoadBerloTarsAdat();
            CalculatePersonPerArea(TypeKerelem.BefogadásiKérelem);
        }
        private void SelectedIndexChangedRokoniAg(object sender, EventArgs e)
        {
            OnChangedRokoniAg();
        }
        /// <summary>
        /// The role text field is visible only when the selected relationship reads "EGYÉB" in any
        /// letter case. When hidden it is emptied, so an old value is not saved.
        /// </summary>
        private void OnChangedRokoniAg()
        {
            InputTextSimpleSzerepkorEgyeb.Visible = InputDropDownRokoniAg.Text.ToUpper().Equals("EGYÉB");
            if (!InputTextSimpleSzerepkorEgyeb.Visible)
                InputTextSimpleSzerepkorEgyeb.Text = "";
        }
        /// <summary>
        /// Clears first, so values from the previously selected record cannot enter the area
        /// calculation. SetValidators runs before the loaders because TarsValidators, called inside
        /// LoadLakasAdat, reads the flat picker's visibility, which JogcimValidators sets.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            ClearData();
            SetValidators();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();
                LoadLakasAdat(con);
                LoadBerbeAdas(con);
                // The maintainer's data is loaded only when a client is set on the record.
                if (InputPairsButtonUgyfelID.TextId.Length > 0)
                    loadEltartoAdat(con);
                WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelAlapAdatok, null);
                WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabpanelEgyuttlakok, null);
                // The area per person is computed last, after LoadBerbeAdas has set the area and
                // the co-resident count.
                var kerelemTipus = GetTypeKerelem;
                CalculatePersonPerArea(kerelemTipus);
            }
            // Stores the loaded state so SelectedIndexChangedEljarasAllapotDropdown can hold an
            // already accepted record at "E".
            TextBoxDBEljarasAllapot.Text = InputDropDownEljarasAllapot.Value ?? "";
        }
        /// <summary>
        /// Prepares a blank record: clears the derived fields, resets visibility and rebuilds both
        /// temp grids empty.
        /// </summary>
        private void OnNew(object sender, EventArgs e)
        {
            ClearData();
            SetValidators();
            var ugyintezo = ServerVariables.Store.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (!string.IsNullOrEmpty(ugyintezo))
            {
                // Preselects the case worker saved for this module. Any exception from setting the
                // value is ignored, and the dropdown keeps its default.
                try
                {
                    InputDropDownUgyintezoID.Value = ugyintezo;
                }
                catch (Exception) { }
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();
                WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelAlapAdatok, null);
                WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabpanelEgyuttlakok, null);
            }
            // Empty, so the state dropdown is not held at "E" on a new record.
            TextBoxDBEljarasAllapot.Text = "";
        }

        /// <summary>
        /// Runs the extra linking SQL together with the update of the selected application through
        /// UpdateDBPluss, then reloads the edit data. int.Parse expects a numeric selected ID.
        /// </summary>
        private void OnUpdate(object sender, EventArgs e)
        {
            if (!BeforePost())
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();
                string PostID = MyMasterControl.getSelectedID();
                string sqlparams = GetPostSql(PostID);
               
                DataBase_Func.UpdateDBPluss(con, int.Parse(MyMasterControl.getSelectedID()), "BerLakKerelem", "ID", new string[] { sqlparams }, true, MyMasterPage.TextAdmin, new Panel[] { PanelAdatok });
                MyMasterControl.setEditData(con, true);
                MyMasterControl.Edit();
            }
        }

        private void OnPost(object sender, EventArgs e)
        {
            if (!BeforePost())
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();
                string PostID = "@@identity";
                string sqlparams = GetPostSql(PostID);
               
                DataBase_Func.InsertDBPlus(con, Page, "BerLakKerelem", new string[] { sqlparams }, true, new Panel[] { PanelAdatok });
                // setPostData runs after the insert, so the master control picks up the new row
                // before Post switches its mode.
                string postid = MyMasterControl.setPostData(con, true);
                MyMasterControl.Post();
            }
        }
        /// <summary>
        /// Returns extra SQL only for state "E". Example for Albérlet with tenancy "15" and PostID
        /// "42": tenancy 15 gets KerelemAlberletID=42, and the subtenants of application 42 get
        /// today's start date and BerbeAdasID 15. For TartásiSzerződés, only KerelemTartID is set.
        /// For BefogadásiKérelem, co-residents of the application leave assessment and start on the
        /// approval date; here {0} is the PostID. Lakáscsere yields an empty string.
        /// </summary>
        private string GetPostSql(string PostID)
        {
            var ss = GetTypeKerelem;
            string sqlparams = "";
            if (InputDropDownEljarasAllapot.Value.Equals("E"))
            {
                if (ss.Equals(TypeKerelem.Albérlet))
                    sqlparams = string.Format(@";
                          DECLARE @PostID int;
                          SET @PostID={1};
                          UPDATE BerLakBerbeAdas SET KerelemAlberletID=@PostID WHERE ID={0};
                          UPDATE BerLakAlberlo SET Kezdete=GETDATE(),BerbeAdasID={0} WHERE KerelemID=@PostID;",
                          SqlNumber(InputPairsButtonBerbeAdasID.TextId),
                          PostID);
                else if (ss.Equals(TypeKerelem.TartásiSzerződés))
                    sqlparams = string.Format("UPDATE BerLakBerbeAdas SET KerelemTartID={1} WHERE ID={0};",
                    SqlNumber(InputPairsButtonBerbeAdasID.TextId),
                    PostID);
                else if(ss.Equals(TypeKerelem.BefogadásiKérelem))
                    sqlparams = string.Format(@"
                    UPDATE BerLakBerloTars SET ElbiralasAlatt=0,Kezdete='{1}' WHERE KerelemID={0}",
                           PostID, (InputDateMegallHatKelte.Text ?? "").Replace("'", "''"));
            }
            return sqlparams;
        }
        /// <summary>
        /// Always returns true, so the guards in OnUpdate and OnPost never stop a save.
        /// </summary>
        private bool BeforePost() {
            return true;
        }
        /// <summary>
        /// Before a delete, clears all three application links on the linked tenancy. Errors are
        /// shown on the exception label and not rethrown.
        /// </summary>
        private void BeforeDelete(SqlConnection con)
        {
            string sql = string.Format("UPDATE BerLakBerbeAdas SET KerelemAlberletID=NULL,KerelemTartID=NULL,KerelemCsereID=NULL WHERE ID={0};",
                   SqlNumber(InputPairsButtonBerbeAdasID.TextId));
            try
            {
                Fuggvenyek.DBFuncs.execSqlcon(con, sql, Page);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
        }
        #endregion
        #region Data load események
        /// <summary>
        /// Turns a picker ID into SQL number text: "15" stays "15", while "" or "abc" becomes
        /// "NULL". A comparison with NULL in a WHERE matches no row.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }
        /// <summary>
        /// Loads the target flat of a swap and its current accepted tenancy, if there is one. Room
        /// counts read like "2 + 1 fél".
        /// </summary>
        private void LoadLakasAdat(SqlConnection con) {
            LabelButtonBerloJobs.Text = "";
            if (InputPairsButtonLakasID.TextId.Length > 0)
            {
                string sql = string.Format(@"SELECT 
                      CAST(Szobaszam AS VARCHAR(1))+
                          CASE WHEN FelSzobaSzam IS NOT NULL THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                      ,BL.Cim
                      , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                      , Komfortfokozat                                
                      , K.Megnevezes AS Komfort
                      , U.SzulIdo, J.Megnevezes+ISNULL(BO.RovidNev,'') AS Megnevezes,U.UgyfelNev,BA.ID AS BerbeAdasID,BA.BerlesDatum
                  FROM BerLakasView BL 
                  LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.LakasID=BL.ID AND EljarasAllapot='E'
                  LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                  LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID
                  LEFT OUTER JOIN BerlakOvezet BO ON J.OvezetID=BO.ID
                  LEFT OUTER JOIN SzeHaztartasKomfort K ON K.ID=BL.Komfortfokozat
                  WHERE BL.ID={0}", SqlNumber(InputPairsButtonLakasID.TextId));
                try
                {
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        InputTextSimpleTarsSzobaszam.Text = dt.Rows[0]["Szobaszam"].ToString();
                        InputTextSimpleTarsAlapterulet.Text = dt.Rows[0]["Alapterulet"].ToString();
                        InputTextSimpleTarsKomfortfokozat.Text = dt.Rows[0]["Komfort"].ToString();
                        // Tenant fields are filled only when an accepted tenancy exists; otherwise
                        // they keep the empty values set by ClearData.
                        if (dt.Rows[0]["BerbeAdasID"].ToString().Length > 0)
                        {
                            InputPairsTarsBerbeAdasID.TextId = dt.Rows[0]["BerbeAdasID"].ToString();
                            InputPairsTarsBerbeAdasID.Text = dt.Rows[0]["UgyfelNev"].ToString();
                            InputTextSimpleTarsSzulIdo.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat(true);
                            InputTextSimpleTarsJogcim.Text = dt.Rows[0]["Megnevezes"].ToString();
                            InputTextSimpleTarsBerlesDatum.Text = dt.Rows[0]["BerlesDatum"].ToString().ToDateFormat(true);
                        }
                    }
                    // Runs after filling, so the tenant fields show only if a tenancy ID was
                    // found.
                    TarsValidators();
                }
                catch (Exception hiba)
                {
                    this.MyMasterPage.setLBLMessage(string.Format("A bérlakás adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + hiba.Message : ""), false);
                }
            }
        }
        /// <summary>
        /// Fills the maintainer's birth date from the picked client; a failed query shows a
        /// message, with details for admins.
        /// </summary>
        private void loadEltartoAdat(SqlConnection con)
        {
            string sql = string.Format(@"SELECT SzulIdo,Hajlektalan                  
                  FROM SzeUgyfel BL WHERE UgyfelID={0}", SqlNumber(InputPairsButtonUgyfelID.TextId));
            try
            {
                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    InputTextSimpleEltartoSzulIdo.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat(true);
                }
            }
            catch (Exception hiba)
            {
                this.MyMasterPage.setLBLMessage(string.Format("Az eltartó adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + hiba.Message : ""), false);
            }
        }
        /// <summary>
        /// Public so it can serve as the popup's post-load callback. It fills the editor from the
        /// client's main address: postcode, town, lot number when there is no street, then street
        /// and house number.
        /// </summary>
        public void AfterLoadPairsEgyuttlako(SqlConnection con)
        {
            if (InputPairsButtonEgyuttlako.TextId.Length > 0)
            {
                string sql = string.Format(@"
SELECT 
    U.UgyfelID
    ,U.UgyfelNev+' ('+ CONVERT(VARCHAR(10),U.SzulIdo,102)+')' AS Ugyfel
    ,TSzH.TelepulesNev
    ,U.AnyjaNeve
    ,ISNULL(TE.IrSzam,'')+' '+ISNULL(TE.TelepulesNev,'')
        + CASE WHEN CU.UtcaNev IS NOT NULL OR Uc.Helyrajziszam IS NULL THEN '' ELSE ' '+Uc.Helyrajziszam END
        + CASE WHEN CU.UtcaNev IS NULL THEN '' ELSE ' ,'+CU.UtcaNev END
        + CASE WHEN UC.Hazszam IS NULL THEN '' ELSE ' '+UC.Hazszam END
    AS Cim 
FROM SzeUgyfel AS U
LEFT OUTER JOIN CimTelepules TSzH on U.SzulHely=TSzH.TelepulesID      
LEFT OUTER JOIN SzeUgyfelCim as UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1
LEFT OUTER JOIN CimTelepules as TE ON UC.TelepulesID = TE.TelepulesID 
LEFT OUTER JOIN CimUtca as CU ON UC.UtcaID = CU.UtcaID
                                              
WHERE 
	U.UgyfelID={0}
",SqlNumber(InputPairsButtonEgyuttlako.TextId));
                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    InputTextSimpleAnyjaNeve.Text = dt.Rows[0]["AnyjaNeve"].ToString();
                    InputTextSimpleSzulHely.Text = dt.Rows[0]["TelepulesNev"].ToString();
                    InputTextSimpleEgyuttlakoCim.Text = dt.Rows[0]["Cim"].ToString();
                }
            }
        }
        /// <summary>
        /// Popup callback. It reloads the tenancy and recomputes the area per person for the
        /// current claim type.
        /// </summary>
        private void LoadBerbeAdasButton(SqlConnection con)
        {
            LoadBerbeAdas(con);
            var kerelemTipus = GetTypeKerelem;
            CalculatePersonPerArea(kerelemTipus);
        }
        /// <summary>
        /// Fills the state dropdown from the fixed array; it needs no database.
        /// </summary>
        private void dataSourceCharge()
        {
            InputDropDownEljarasAllapot.loadFromArray(EljarasAllapot, true, "");
        }
        /// <summary>
        /// Fills the database-backed dropdowns. It runs once per first load, and its connection is
        /// opened by the caller.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT MEGNEVEZES,ID FROM BerLakKerelemJogcim"));
            InputDropDownKerelemJogcimID.loadFromDataTable(dt, true, "");

            // Active case workers. With the admin flag, 1=1 makes every active one appear;
            // otherwise only those with no user, or whose user has this module's bit.
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev", WebIKSZ.GetModulBit(), MyMasterPage.IsAdmin ? "1" : "0"));
            InputDropDownUgyintezoID.loadFromDataTable(dt, true, "");
            // If no case worker is saved for this module, the current user's employee ID is stored
            // for OnNew to preselect.
            var ugyintezo = ServerVariables.Store.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (string.IsNullOrEmpty(ugyintezo))
            {
                dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + MyMasterPage.getUser());
                if (dt != null && dt.Rows.Count > 0)
                {
                    ugyintezo = dt.Rows[0][0].ToString();
                    ServerVariables.Store.storeUgyintezo(Page, null, MyMasterPage.getModulID().ToString(), ugyintezo);
                }
            }
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT Megnevezes,ID FROM BerLakKerelemElutasitasOk WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownElutasitasOkID.loadFromDataTable(dt, true, "");
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT Megnevezes,ID FROM SzeRokoniAg WHERE isInHaztartas=1 ORDER BY Megnevezes"));
            InputDropDownRokoniAg.loadFromDataTable(dt, true, "");
        }
        /// <summary>
        /// Loads the tenancy's tenant, flat and title data. The co-resident list is loaded only
        /// when the tenancy row exists.
        /// </summary>
        private void LoadBerbeAdas(SqlConnection con)
        {
            if (InputPairsButtonBerbeAdasID.TextId.Length > 0)
            {
                string sql = string.Format(@"SELECT U.SzulIdo
                        ,CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                        ,CAST(BL.Szobaszam AS VARCHAR(1))+
                          CASE WHEN BL.FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(BL.FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                        ,BL.Cim, J.Megnevezes+ISNULL(BO.RovidNev,'') AS Megnevezes
                        ,BA.BerlesDatum,K.Megnevezes AS Komfort
                    FROM BerLakBerbeAdas BA 
                    LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID
                    LEFT OUTER JOIN BerlakOvezet BO ON J.OvezetID=BO.ID
                    LEFT OUTER JOIN SzeHaztartasKomfort K ON K.ID=BL.Komfortfokozat
                    WHERE BA.ID={0}", SqlNumber(InputPairsButtonBerbeAdasID.TextId));
                try
                {
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        InputTextSimpleSzulIdo.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat(true);
                        InputTextSimpleCim.Text = dt.Rows[0]["Cim"].ToString();
                        InputTextSimpleKomfort.Text = dt.Rows[0]["Komfort"].ToString();
                        InputTextSimpleAlapterulet.Text = dt.Rows[0]["Alapterulet"].ToString();
                        InputTextSimpleSzobaszam.Text = dt.Rows[0]["Szobaszam"].ToString();
                        InputTextSimpleJogcim.Text = dt.Rows[0]["Megnevezes"].ToString();
                        InputTextSimpleBerlesDatum.Text = dt.Rows[0]["BerlesDatum"].ToString().ToDateFormat(true);
                        LoadBerloTarsAdat(con, InputPairsButtonBerbeAdasID.TextId);
                    }
                }
                catch (Exception hiba)
                {
                    this.MyMasterPage.setLBLMessage(string.Format("A Bérbeadás adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + hiba.Message : ""), false);
                }
            }
        }
        /// <summary>
        /// Lists the tenancy's co-residents whose end date is missing or still ahead; a missing end
        /// date counts as a far-future date. The table is stored in session state for the merge in
        /// the overload without parameters.
        /// </summary>
        private void LoadBerloTarsAdat(SqlConnection con, string BerbeAdasID)
        {
            LabelButtonBerloTarsak.Text = "";
            string sql = $@"
                SELECT 
	                U.UgyfelNev+' ('+ CONVERT(VARCHAR(10),U.SzulIdo,102)+') ('+R.MEGNEVEZES+')' AS Ugyfel
                FROM BerLakBerloTars E 
                LEFT OUTER JOIN SzeUgyfel U ON E.UgyfelID=U.UgyfelID
                LEFT OUTER JOIN SzeRokoniAg R ON E.RokoniAgID=R.ID
                WHERE E.BerbeAdasID={SqlNumber(BerbeAdasID)} AND ISNULL(E.Vege,'2099.12.31')>GETDATE() ORDER BY Ugyfel ASC
                ";
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
            LoadBerloTarsAdat(dt);
            if (dt != null)
            {
                ServerVariables.Store.storeLocalParams(Page, "BerLakBerloTars", MyMasterPage.getModulID().ToString(), dt);
            }
        }
        private void LoadBerloTarsAdat()
        {
            // Reads back the co-resident table that the loader below stored in session state. That
            // table is stored whenever the tenancy was loaded, even with no current co-resident.
            DataTable dt = ServerVariables.Store.getLocalParamsWithPars<DataTable>(Page, "BerLakBerloTars", MyMasterPage.getModulID().ToString());
            if (dt == null)
            {
                dt = new DataTable();
                dt.Columns.Add("Ugyfel");
            }
            // Merges the editor's rows into the stored list. Deleted rows are skipped.
            var egyuttlakok = TempControlEgyuttlakok.getDataTable();
            foreach (DataRow row in egyuttlakok.Rows)
            {
                if (row.RowState.Equals(DataRowState.Deleted))
                {
                }
                else
                {
                    // A stored row matches when its text contains the edited client's text. One
                    // match has its text replaced, no match adds a new row, and several matches
                    // change nothing.
                    var rows = dt.AsEnumerable().Where(item => item["Ugyfel"].ToString().IndexOf(row["Ugyfel"].ToString()) > -1);
                    if (rows == null || rows.Count() == 0)
                    {
                        DataRow r = dt.NewRow();
                        r["Ugyfel"] = $"{row["Ugyfel"].ToString()} ({row["RokoniAg"].ToString()})";
                        dt.Rows.Add(r);
                    }
                    else if (rows.Count() == 1)
                    {
                        rows.First()["Ugyfel"] = $"{row["Ugyfel"].ToString()} ({row["RokoniAg"].ToString()})";
                    }
                }
            }
            // Accepts the edits so the merged table holds only unchanged rows before it is
            // displayed.
            dt.AcceptChanges();
            LoadBerloTarsAdat(dt);
        }
        /// <summary>
        /// Writes one HTML line per co-resident and sets the head count to rows plus one for the
        /// tenant; 2 rows give "3". An empty area becomes "1" so the later division can parse it.
        /// With no rows, the label and count keep their cleared values.
        /// </summary>
        private void LoadBerloTarsAdat(DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                string jobs = "";
                foreach (DataRow row in dt.Rows)
                {
                    jobs += "<br/>";
                    jobs += row[0].ToString();
                }
                if (InputTextSimpleAlapterulet.Text.Length == 0)
                    InputTextSimpleAlapterulet.Text = "1";
                InputTextSimpleBerloTarsakSzama.Text = (1 + dt.Rows.Count).ToString();
                LabelButtonBerloTarsak.Text = $"<b>Együttlakók: </b> <div style='margin-left: 10px;'>{jobs}<div/>";
            }            
        }

        /// <summary>
        /// Starts from the co-resident count (or 1), adds the non-deleted rows of the subtenant or
        /// co-resident table that fits the type, and divides the area. Example: area 60, count "3",
        /// one subtenant gives 60/4, shown as 15 m²/fő. Math.Round rounds halves to even.
        /// </summary>
        private void CalculatePersonPerArea(TypeKerelem adatok)
        {
            int personcount = 1;
            if (InputTextSimpleBerloTarsakSzama.Text.Length > 0)
                personcount = int.Parse(InputTextSimpleBerloTarsakSzama.Text);
            if (adatok.Equals(TypeKerelem.Albérlet) && TempControlAlberlok != null)
            {
                var dt = TempControlAlberlok.getDataTable();
                if (dt != null)
                    personcount += dt.CountNonDeletedRows();
            }
            else if (adatok.Equals(TypeKerelem.BefogadásiKérelem) && TempControlEgyuttlakok != null)
            {
                var dt = TempControlEgyuttlakok.getDataTable();
                if (dt != null)
                    personcount += dt.CountNonDeletedRows();
            }
            try
            {
                LiteralFoPerAlapTer.Text = $"Az egy főre eső terület: {Math.Round(double.Parse(InputTextSimpleAlapterulet.Text) / personcount).ToString()}m<sup>2</sup>/fő";
            }
            catch (Exception hiba)
            {
                this.MyMasterPage.SetExceptionLabel(hiba);
            }
        }
        #endregion
        #region Dropdown eljárás állapot
        /// <summary>
        /// If the loaded record is already "E", the dropdown is forced back to "E"; otherwise the
        /// decision fields are re-shown for the new value.
        /// </summary>
        private void SelectedIndexChangedEljarasAllapotDropdown(object sender, EventArgs e)
        {
            if (SzukitoControlMaster.Grid.SelectedValue != null && TextBoxDBEljarasAllapot.Text.Length > 0 && TextBoxDBEljarasAllapot.Text.Equals("E"))
            {
                InputDropDownEljarasAllapot.Value = "E";
            }
            else
            MegallVisibleAndValidators();
        }
        #endregion
        #region Dropdown Jogcím
        /// <summary>
        /// Re-applies the claim-type rules after a change of type.
        /// </summary>
        private void SelectedIndexChangedJogcimDropdown(object sender, EventArgs e)
        {
            JogcimValidators();
        }

        #endregion
        #region Validálás
        /// <summary>
        /// Sets visibility and required flags for both the decision fields and the claim-type
        /// fields.
        /// </summary>
        private void SetValidators()
        {
            MegallVisibleAndValidators();
            JogcimValidators();
        }

        /// <summary>
        /// "N" shows the rejection fields; any other non-empty value shows the approval fields;
        /// empty hides both. Required flags follow visibility, and the state itself is required
        /// once it has a value.
        /// </summary>
        private void MegallVisibleAndValidators()
        {
            InputDropDownElutasitasOkID.Visible = InputTextElutHatSzam.Visible = InputDateElutHatKelte.Visible = InputDateElutHatJogero.Visible = InputDropDownEljarasAllapot.Value == "N" && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
            InputTextMegallHatSzam.Visible = InputDateMegallHatKelte.Visible = InputDateMegallHatJogero.Visible = InputDropDownEljarasAllapot.Value != "N" && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
            InputDropDownElutasitasOkID.Required = InputDropDownElutasitasOkID.Visible;
            InputTextMegallHatSzam.Required = InputDateMegallHatKelte.Required = InputTextMegallHatSzam.Visible;
            InputDropDownEljarasAllapot.Required = !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
        }
        /// <summary>
        /// Lakáscsere shows the target flat and makes the flat and the reason required.
        /// TartásiSzerződés does the same for the maintainer and their income. Albérlet and
        /// BefogadásiKérelem show their list panels. Kotelezo mirrors Required as 1 or 0.
        /// </summary>
        private void JogcimValidators()
        {
            var kerelemTipus = GetTypeKerelem;
            //Lakáscsere
            BreakLineOka.Visible = BreakLineLakas.Visible = InputPairsButtonLakasID.Visible = InputTextSimpleTarsKomfortfokozat.Visible = InputTextSimpleTarsSzobaszam.Visible = InputTextSimpleTarsAlapterulet.Visible = InputTextOka.Visible = kerelemTipus.Equals(TypeKerelem.Lakáscsere);
            InputPairsButtonLakasID.Required = InputTextOka.Required = InputPairsButtonLakasID.Visible;
            InputPairsButtonLakasID.Kotelezo = InputTextOka.Kotelezo = InputPairsButtonLakasID.Visible ? 1 : 0;
            TarsValidators();
            //Tartási ügy
            InputTextEltartoJovedelem.Visible = InputTextSimpleEltartoSzulIdo.Visible = InputPairsButtonUgyfelID.Visible = kerelemTipus.Equals(TypeKerelem.TartásiSzerződés);
            InputPairsButtonUgyfelID.Required = InputTextEltartoJovedelem.Required = InputPairsButtonUgyfelID.Visible;
            InputPairsButtonUgyfelID.Kotelezo = InputTextEltartoJovedelem.Kotelezo = InputPairsButtonUgyfelID.Visible ? 1 : 0;
            //Albérlők
            PanelAlberlok.Visible=kerelemTipus.Equals(TypeKerelem.Albérlet);
            //befogadási kérelem
            PanelEgyuttlakok.Visible=kerelemTipus.Equals(TypeKerelem.BefogadásiKérelem);
        }
        /// <summary>
        /// Tenant fields show only when the swap fields are visible and a tenancy ID was loaded;
        /// the tenancy is mandatory whenever the flat picker is visible.
        /// </summary>
        private void TarsValidators()
        {
            InputPairsTarsBerbeAdasID.Visible = InputTextSimpleTarsSzulIdo.Visible = InputTextSimpleTarsJogcim.Visible = InputTextSimpleTarsBerlesDatum.Visible = InputPairsButtonLakasID.Visible && InputPairsTarsBerbeAdasID.TextId.Length > 0;
            InputPairsTarsBerbeAdasID.Kotelezo = InputPairsButtonLakasID.Visible ? 1 : 0;
        }
        #endregion

        /// <summary>
        /// Empties only the derived display fields and labels. Bound inputs and picker selections
        /// are left as they are.
        /// </summary>
        private void ClearData()
        {
            LabelButtonBerloTarsak.Text = InputTextSimpleBerloTarsakSzama.Text = LiteralFoPerAlapTer.Text = LabelButtonBerloJobs.Text = "";
            InputTextSimpleSzulIdo.Text = InputTextSimpleCim.Text = InputTextSimpleKomfort.Text = InputTextSimpleAlapterulet.Text = "";
            InputTextSimpleSzobaszam.Text = InputTextSimpleJogcim.Text = InputTextSimpleBerlesDatum.Text = InputTextSimpleEltartoSzulIdo.Text = "";
            InputTextSimpleTarsSzobaszam.Text = InputTextSimpleTarsAlapterulet.Text = InputTextSimpleTarsKomfortfokozat.Text = "";
            InputPairsTarsBerbeAdasID.TextId = InputPairsTarsBerbeAdasID.Text = "";
            InputTextSimpleTarsSzulIdo.Text = InputTextSimpleTarsJogcim.Text = InputTextSimpleTarsBerlesDatum.Text = "";
        }
    }
}
