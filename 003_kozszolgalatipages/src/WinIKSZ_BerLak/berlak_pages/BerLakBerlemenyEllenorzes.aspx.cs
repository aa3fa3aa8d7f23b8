/*
 * Runs the inspection page for rented flats: a narrowing grid picks an inspection record and a
 * detail form edits it, with two child lists (failed inspection dates and deficiencies) kept as
 * temp tables. Page_Load must run first on every request, because it sets the master page and
 * master control fields, registers both temp tables under the keys in TabPanelSikertelen and
 * TabPanelHianyossagok, and attaches the handlers that later look those tables up. Choosing a
 * lease (BerbeAdas) through the popup or selecting a row fills read-only tenant and flat fields
 * from one joined query. Validation, temp-table syncing and pre-delete cleanup are handed to the
 * master control as delegates. A print button passes the stored customer, lease, flat and case
 * officer IDs to the document template browser.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.WinIKSZ_BerLak.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data;
using System.IO;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    /// <summary>
    /// Code-behind for the inspection page; it holds no state of its own between requests apart
    /// from what its controls keep, so every handler depends on what Page_Load set up.
    /// </summary>
    public class BerLakBerlemenyEllenorzes : Page
    {

        #region Kodtarak
        /// <summary>
        /// Each row pairs the text shown in the decision dropdown with the single-letter value
        /// stored for it; dataSourceCharge() loads it, and CheckBeforeUpdate treats index 0 of that
        /// dropdown as "no decision chosen".
        /// </summary>
        public static readonly string[,] DontesTipusa = {
                                                            { "Megfelelő állapotok", "T" },
                                                            { "Szerződés felmondása", "M" },
                                                            { "Meghiúsult ellenőrzés", "S" },
                                                            { "Újraellenőrzésre", "U" }
                                                };

        #endregion Kodtarak
        /// <summary>
        /// Set at the start of every Page_Load; all other methods dereference these two fields, so
        /// they only work after Page_Load has run in the same request.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        #region Vezérlők
        protected System.Web.UI.WebControls.Panel PanelKodtarak;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected System.Web.UI.WebControls.Panel PanelMaster;
        protected AjaxControlToolkit.TabContainer TabContainerMaster;
        protected AjaxControlToolkit.TabPanel TabPanelMaster1;
        protected System.Web.UI.WebControls.Panel PanelMain;
        protected System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesAlapAdatok;
        protected kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonBerbeAdasID;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzulIdo;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleJogcim;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleBerlesDatum;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine5;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleCim;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleKapukod;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleKomfort;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzobaszam;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleAlapterulet;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected kozszolgalati.pages.UserControls.InputDate InputDateEsedekesDatum;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownFelelosID;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllenorzesOkaID;
        protected kozszolgalati.pages.UserControls.InputDate InputDateLejaratDatuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateLejaratDatumaAktualis;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine6;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesCaptionLeiras;
        protected System.Web.UI.WebControls.TextBox TextBoxLeiras;
        protected System.Web.UI.WebControls.Literal LiteralEllenorzo;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesEllenorzes;
        protected kozszolgalati.pages.UserControls.InputDate InputDateEllenorzesDatuma;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownVegezteID;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesSikertelenEllenorzesek;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlSikertelenEllenorzes;
        protected System.Web.UI.WebControls.SqlDataSource dsSikertelenEllenorzes;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesHianyossagok;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlHianyossagok;
        protected System.Web.UI.WebControls.SqlDataSource dsHianyossagok;
        protected System.Web.UI.WebControls.Panel PanelAdatokSikertelen;
        protected kozszolgalati.pages.UserControls.InputDate InputDateSEllenorzesDatuma;
        protected BelneDex.TextBoxDB TextBoxDBBerlemenyEllenorzesID;
        protected System.Web.UI.WebControls.Panel PanelHianyossagok;
        protected kozszolgalati.pages.UserControls.InputText InputTextHianyossag;
        protected BelneDex.TextBoxDB TextBoxDBHBerlemenyEllenorzesID;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesMegjegyzes;
        protected System.Web.UI.WebControls.TextBox TextBoxMegjegyzes;
        protected System.Web.UI.WebControls.Literal LiteralDontes;
        protected System.Web.UI.WebControls.Label LabelBerLakBerlemenyEllenorzesZaroIntezkedesek;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllenorID;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownDontes_tipusa;
        protected kozszolgalati.pages.UserControls.InputDate InputDateBerlesVege;
        protected BelneDex.TextBoxDB TextBoxDBMainID;
        protected BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected BelneDex.TextBoxDB TextBoxDBLakasID;
        protected kozszolgalati.pages.UserControls.Popup PopupBerbeAdas;
        #endregion Vezérlők

        #region Temp kezelők
        /// <summary>
        /// Lookup keys for the temp tables: Page_Load registers TempOperation objects under these
        /// strings and OnSelect, LoadTemp and BeforeUpdateTemp fetch them back, so the values must
        /// stay identical everywhere.
        /// </summary>
        private static readonly string TabPanelSikertelen = "TabPanelSikertelen";
        private static readonly string TabPanelHianyossagok = "TabPanelHianyossagok";
        #endregion Temp kezelők

        #region Master rutinok*************************

        #region GetSelectedIDs
       
        /// <summary>
        /// Reads the displayed text of the cell in the column named "MainID" of the given grid row.
        /// </summary>
        private string GetMainID(GridViewRow SelectedRow)
        {
            return SelectedRow.Cells[SelectedRow.GetColumnIndexByName("MainID")].Text;
        }
        #endregion

        #region Page_Load
        /// <summary>
        /// Assigns the master references and binds the lists on first load, then sets the narrowing
        /// data source, registers the temp tables and attaches every event handler on each request,
        /// since handlers added in code do not survive a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = Page.Master as Szoc.WinIKSZ;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.PermissionHandler = true;
            #region első szűrés
            // Lists are bound only on the first request; rebinding on postback would reload the
            // items and reset what the user had selected.
            if (!IsPostBack)
            {
                #region Listboxok adatkötése
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainerMaster);
                // The decision list comes from the static array and needs no connection, so it is
                // bound before the database-backed lists.
                dataSourceCharge();
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    // Loads the employee and inspection-reason lists and sets the default case
                    // officer; the connection is disposed as soon as this block ends.
                    dataSourceCharge(con);
                }

                #endregion Listboxok adatkötése vége

            }
            #endregion első szűrés vége
            #region MasterDetail
            // plusWhere() currently returns an empty string, so setWhere_plus is skipped and the
            // branch below falls through to the neutral condition.
            String plusWhere1 = plusWhere(); // a szűrés, utófeldogozása, kiegészítése
            if (plusWhere1.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusWhere1, "");
            }
            #endregion MasterDetail

            #region ComboBoxos eldöntendő Szukítés
            if (plusWhere1.Length > 0)
            {
                SzukitoControlMaster.DsMaster.SelectParameters["Where"].DefaultValue = plusWhere1;
            }
            else
            {
                // "1=1" is true for every row, so the narrowing grid's query gets a valid WHERE
                // clause that filters nothing.
                SzukitoControlMaster.DsMaster.SelectParameters["Where"].DefaultValue = "1=1";
            }
            #endregion ComboBoxos Szukítés vége

            #region szukítő adatforrás
            // Connects the narrowing grid, tab container, main panel and return button to the
            // master page for the "BerLakBerlemenyEllenorzes" table, with "BE.ID" as the key
            // column; IsPostBack is passed so it can tell a first load from a postback.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                SzukitoControlMaster, TabContainerMaster, PanelMain, "BerLakBerlemenyEllenorzes", "BE.ID",
                SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            #endregion szukítő adatforrás vége

            // The modal flag is read once and handed to both temp controls and both TempOperation
            // objects so they all behave alike.
            bool Modal = MyMasterControl.isModal();
          
            TempControlSikertelenEllenorzes.initPage(PanelAdatokSikertelen, MyMasterPage, Modal);
            TempControlHianyossagok.initPage(PanelHianyossagok, MyMasterPage, Modal);

            // Registers the failed-inspection child table: panel key, control, data source, table
            // name "BerLakSikertelenEllenorzes", foreign key column "BerlemenyEllenorzesID" and
            // key column "ID"; the next line does the same for deficiencies.
            MyMasterControl.putListTempTable(new TempOperation(TabPanelSikertelen, TempControlSikertelenEllenorzes, dsSikertelenEllenorzes, "BerLakSikertelenEllenorzes", "BerlemenyEllenorzesID", "ID",MyMasterPage,Modal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelHianyossagok, TempControlHianyossagok, dsHianyossagok, "BerLakHianyossagok", "BerlemenyEllenorzesID", "ID", MyMasterPage, Modal));
            
            #region Popups
            // Binds the lease picker popup to the pair input's button and its pairs, with the
            // panels passed as an array; the OK handler attached next reloads the lease details
            // once a lease is chosen.
            PopupBerbeAdas.myInit(this.InputPairsButtonBerbeAdasID.GetButton, "BerLakBerbeAdas", this.InputPairsButtonBerbeAdasID.GetPairs, "ID",
                new System.Web.UI.WebControls.Panel[] { this.PanelMain, this.MyMasterControl.getPanelBTN(), this.MyMasterControl.getPanelBTN() });
            PopupBerbeAdas.ButtonOK.Click += ButtonBerLakBerbeAdas_Click;
            #endregion Popups

            #region Events
            // New records go through OnNew and grid selections through OnSelect; both rely on the
            // temp tables registered above.
            MyMasterControl.getNewButton().Click += OnNew;            
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;

            #region LÉNYEGES RUTIN szinkron módosítás Temp állományra, kiegészítő műveletek
            // The master control calls this delegate with its open connection before saving temp
            // data, so child rows get the current main ID.
            MyMasterControl.BeforeUpdateTemp = new MasterControl.PlusEventCon(BeforeUpdateTemp);
            #endregion LÉNYEGES RUTIN szinkron módosítás Temp állományra

            #region LÉNYEGES RUTIN Update ellenőrzés, kiegészítő műveletek
            // The master control calls this before an update; returning false is how
            // CheckBeforeUpdate blocks the save.
            MyMasterControl.CheckBeforeUpdate = new MasterControl.PlusBeforeEvent(CheckBeforeUpdate);
            #endregion LÉNYEGES RUTIN Update ellenőrzés, kiegészítő műveletek

            #region LÉNYEGES RUTIN Delete kritérium, kiegészítő műveletek
            // Runs with the master control's connection before a delete, to remove history files
            // and rows tied to the record.
            MyMasterControl.BeforeDelete = new MasterControl.PlusEventCon(BeforeDelete);
            #endregion LÉNYEGES RUTIN Delete kritérium, kiegészítő műveletek
            #endregion Events

            #region Fix Select
            // AutoPostBack makes a change of inspection reason post back at once, so
            // OnSelectEllenorzesOka can show or hide the expiry date fields straight away.
            InputDropDownEllenorzesOkaID.AutoPostBack = true;
            ((ListControl)InputDropDownEllenorzesOkaID.GetControl).SelectedIndexChanged += OnSelectEllenorzesOka;
            #endregion

            #region Pluss Buttons
            // Adds the print button at the front of the master buttons; it uses the "InsAlapData"
            // validation group, and its two click handlers run in the order attached: printing
            // first, then the master control's handler.
            Control[] myPlusControls1 = MyMasterControl.buttonAddfirst("BrowseIratminta", "~/images_elemek/KSZH_PRINT_28_28.png", "Határozatok");
            (myPlusControls1[0] as ImageButton).ValidationGroup = "InsAlapData";
            ((ImageButton)(myPlusControls1)[0]).Click += onPrintIratminta;
            ((ImageButton)(myPlusControls1)[0]).Click += MyMasterControl.OnplussVis;
            // The print button follows the edit button's visibility and is offered only when the
            // page is not in read-only use.
            MyMasterControl.addPlusControls(myPlusControls1, MyMasterControl.getEditButton(), !KSZH_Future.IsReadOnlyUse(Page), true);
            MyMasterControl.addEventVisiblePluss(null, null);
            #endregion
        }
        #endregion

        #region OnNew
        /// <summary>
        /// Prepares a blank record: refreshes the expiry field visibility, loads both child lists
        /// with no parent ID, writes "0" as the main ID and hides the inspector and decision
        /// sections through the literals.
        /// </summary>
        private void OnNew(Object sender, ImageClickEventArgs e)
        {
            LejaratkoriChanged();
            
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                LoadTemp(con);
            }
            TextBoxDBMainID.Text = "0";
            SetVisiblemainPanels(true);
        }
        #endregion

        #region OnSelect
        /// <summary>
        /// For a selected record, fills the lease fields, refreshes the expiry fields, shows the
        /// inspector and decision sections, then points both child lists at the value in
        /// TextBoxDBMainID and reloads them on the same connection.
        /// </summary>
        private void OnSelect(Object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                LoadBerbeAdas(con);
                LejaratkoriChanged();
                SetVisiblemainPanels(false);
                String MainID = TextBoxDBMainID.Text;
                TempOperation item = MyMasterControl.getItemTempTable(TabPanelSikertelen);
                item.setPostID(MainID);
                item.getTempControl().tempInit2(con, item.getSource(), item.getTemp_id(), MyMasterControl, item.getPostID(), null, true, false);
                item = MyMasterControl.getItemTempTable(TabPanelHianyossagok);
                item.setPostID(MainID);
                item.getTempControl().tempInit2(con, item.getSource(), item.getTemp_id(), MyMasterControl, item.getPostID(), null, true, false);
            }
        }
        #endregion

        #region LÉNYEGES RUTIN szinkron módosítás Temp állományra, kiegészítő műveletek
        /// <summary>
        /// Only updates the post ID of both temp tables to the current TextBoxDBMainID value; the
        /// master control does the actual saving after this returns.
        /// </summary>
        private void BeforeUpdateTemp(SqlConnection con)
        {
            String MainID = TextBoxDBMainID.Text;
            TempOperation item = MyMasterControl.getItemTempTable(TabPanelSikertelen);
            item.setPostID(MainID);
            item = MyMasterControl.getItemTempTable(TabPanelHianyossagok);
            item.setPostID(MainID);
        }
        #endregion LÉNYEGES RUTIN szinkron módosítás Temp állományra

        #region LÉNYEGES RUTIN Update kritérium ellenőrzése, kiegészítő műveletek
        /// <summary>
        /// Both checks always run, so both messages can be set in one pass; for example, an
        /// inspector at index 2 with the decision still at index 0 gives false, and so does an
        /// inspection date with no "done by" person.
        /// </summary>
        private bool CheckBeforeUpdate()
        {
            bool Ret_Value = true;
            if (InputDropDownEllenorID.SelectedIndex > 0 && InputDropDownDontes_tipusa.SelectedIndex == 0)
            {
                Ret_Value = false;
                MyMasterPage.setLBLMessage("Az ellenőrzés eredményének kitöltése kötelező!", false);
            }
            if (InputDateEllenorzesDatuma.Text.Length > 0 && InputDropDownVegezteID.SelectedIndex == 0)
            {
                Ret_Value = false;
                MyMasterPage.setLBLMessage("A bérleményellenőrzést végsző személy kitöltése kötelező!", false);
            }
            return Ret_Value;
        }
        #endregion LÉNYEGES RUTIN Update kritérium ellenőrzése, kiegészítő műveletek

        #region LÉNYEGES RUTIN Delete kritérium, kiegészítő műveletek
        /// <summary>
        /// Before a record is deleted, reads the file names from BerLakHistory for that inspection,
        /// deletes each file from disk, then deletes those history rows; if the selected ID does
        /// not parse, SelectedID stays 0 and both statements use EllenorzesID=0.
        /// </summary>
        private void BeforeDelete(SqlConnection con)
        {
            
            // The current database name is one folder level in the file path below, so files for
            // different databases are kept apart.
            string ActualInstitute = Fuggvenyek.getCurrentDatabase();
            
            long SelectedID;
            long.TryParse(MyMasterControl.getSelectedID(), out SelectedID);
            String FileNameSelect = String.Format(@"SELECT Filename FROM BerLakHistory WHERE EllenorzesID={0};", SelectedID);
            String FileNameDelete = String.Format(@"DELETE BerLakHistory WHERE EllenorzesID={0};", SelectedID);
            try
            {
                DataTable filesTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, FileNameSelect);
                // History rows are deleted only when at least one row came back; an empty or null
                // result skips both the file loop and the DELETE.
                if (filesTable != null && filesTable.Rows.Count > 0)
                {
                    foreach (DataRow row in filesTable.Rows)
                    {
                        string filename = row["Filename"].ToString();
                        if (!String.IsNullOrEmpty(filename))
                        {
                            
							// The path is the application's physical root, then
							// BerLakasok.FILEDIR, then the database folder and the file name.
							string filepath = $@"{Page.Request.PhysicalApplicationPath}{BerLakasok.FILEDIR}\{ActualInstitute}\{filename}";
                            // Each file delete is wrapped on its own, so a missing or locked file
                            // does not stop the remaining files or the history delete.
                            try { File.Delete(filepath); } catch (Exception) { }
                        }
                    }
                    //Napló törlés
                    Fuggvenyek.DBFuncs.execSqlcon(con, FileNameDelete, Page);
                }
            }
            catch (Exception ex)
            {
                // Any database error in the block above is shown through the master page's
                // exception label, and the delete hooks return normally.
                MyMasterPage.SetExceptionLabel(ex);
            }
        }

        #endregion LÉNYEGES RUTIN Delete kritérium, kiegészítő műveletek

        #endregion Master rutinok*************************

        /// <summary>
        /// Loads both child lists with a null post ID, so a new record starts without any existing
        /// child rows.
        /// </summary>
        private void LoadTemp(SqlConnection con)
        {
            TempOperation item = MyMasterControl.getItemTempTable(TabPanelSikertelen);
            item.getTempControl().tempInit2(con, item.getSource(), item.getTemp_id(), MyMasterControl, null, null, true, false);

            item = MyMasterControl.getItemTempTable(TabPanelHianyossagok);
            item.getTempControl().tempInit2(con, item.getSource(), item.getTemp_id(), MyMasterControl, null, null, true, false);
        }
        #region LoadBerbeAdas
        /// <summary>
        /// Runs only when a lease ID is set; if the text is not numeric, TryParse leaves
        /// BerbeAdasID at 0 and the query is run with BA.ID=0. The room text joins whole and half
        /// rooms, e.g. Szobaszam 2 and FelSzobaSzam 1 give "2 + 1 fél", while a null or 0 half
        /// count gives "2". ISNULL adds an empty suffix to the title name when there is no zone.
        /// </summary>
        private void LoadBerbeAdas(SqlConnection con)
        {
            if (InputPairsButtonBerbeAdasID.TextId.Length > 0)
            {
                long BerbeAdasID;
                long.TryParse(InputPairsButtonBerbeAdasID.TextId, out BerbeAdasID);
                string SQLSzoveg = $@"SELECT U.SzulIdo
                        ,CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                        ,CAST(BL.Szobaszam AS VARCHAR(1))+
                          CASE WHEN BL.FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(BL.FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                        ,BL.Cim, J.Megnevezes+ISNULL(BO.RovidNev,'') AS Megnevezes
                        ,BA.BerlesDatum,K.Megnevezes AS Komfort
                        ,BA.BerlesVege,BK.Kapukod,BA.UgyfelID,BA.LakasID
                    FROM BerLakBerbeAdas BA 
                    LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN BerLakLakasok BK ON BA.LakasID=BK.ID 
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID
                    LEFT OUTER JOIN BerlakOvezet BO ON J.OvezetID=BO.ID
                    LEFT OUTER JOIN SzeHaztartasKomfort K ON K.ID=BL.Komfortfokozat
                    WHERE BA.ID={BerbeAdasID}";
                try
                {
                    DataTable myTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, SQLSzoveg);
                    // Only the first row is used; if there is no row, every field keeps its
                    // previous value.
                    if (myTable != null && myTable.Rows.Count > 0)
                    {
                        InputTextSimpleSzulIdo.Text= myTable.Rows[0]["SzulIdo"].ToString().ToDateFormat();
                        InputTextSimpleCim.Text = myTable.Rows[0]["Cim"].ToString();
                        InputTextSimpleKomfort.Text = myTable.Rows[0]["Komfort"].ToString();
                        InputTextSimpleAlapterulet.Text = myTable.Rows[0]["Alapterulet"].ToString();
                        InputTextSimpleSzobaszam.Text = myTable.Rows[0]["Szobaszam"].ToString();
                        InputTextSimpleJogcim.Text = myTable.Rows[0]["Megnevezes"].ToString();
                        InputTextSimpleBerlesDatum.Text = myTable.Rows[0]["BerlesDatum"].ToString().ToDateFormat();
						InputDateBerlesVege.Text = myTable.Rows[0]["BerlesVege"].ToString().ToDateFormat();
                        InputTextSimpleKapukod.Text = myTable.Rows[0]["Kapukod"].ToString().ToDateFormat();
                        // The customer and flat IDs go into hidden boxes so that onPrintIratminta
                        // can read them on a later postback.
                        TextBoxDBUgyfelID.Text = myTable.Rows[0]["UgyfelID"].ToString();
                        TextBoxDBLakasID.Text = myTable.Rows[0]["LakasID"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is appended only for admin users; other users see just
                    // the general message.
                    MyMasterPage.setLBLMessage("A Bérbeadás adatainak betöltése nem sikerült! " + (MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""), false);
                }
            }
        }
        #endregion
        #region ButtonBerLakBerbeAdas_Click
        /// <summary>
        /// The popup's OK button reloads the lease details on its own connection, so the read-only
        /// fields match the lease just chosen.
        /// </summary>
        private void ButtonBerLakBerbeAdas_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                LoadBerbeAdas(con);
            }
        }

        #endregion
        #region OnSelectEllenorzesOka
        /// <summary>
        /// A change of inspection reason only re-evaluates the expiry date fields.
        /// </summary>
        private void OnSelectEllenorzesOka(Object sender, EventArgs e)
        {
            LejaratkoriChanged();
        }
        #endregion
        #region DatasourceCharge
        // Listboxok elkészítése
        private void dataSourceCharge()
        {
            // The true and "" arguments are passed to the loader together with the decision array.
            InputDropDownDontes_tipusa.loadFromArray(DontesTipusa,true, "");
        }
        /// <summary>
        /// Lists active employees of type 1. Admins get 1=1, so all are listed; others see
        /// employees with no user, or whose user's Modul field has this module's bit set. For
        /// example, with bit 4, Modul 6 gives 6&amp;4=4 and is listed, while Modul 3 gives 0 and is
        /// not. One result fills three dropdowns.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            // Listboxok adatfeltöltései        
            DataTable myTable =  Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev", Szoc.WinIKSZ.GetModulBit(), MyMasterPage.IsAdmin?"1":"0"));
            InputDropDownFelelosID.loadFromDataTable(myTable, true, "");
            InputDropDownVegezteID.loadFromDataTable(myTable, true, "");
            InputDropDownEllenorID.loadFromDataTable(myTable, true, "");
            // If no case officer is stored for this module, the logged-in user's employee ID is
            // looked up and stored; onPrintIratminta reads this value later, and nothing is stored
            // when the user has no employee row.
            string ugyintezoId = ServerVariables.Store.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (string.IsNullOrEmpty(ugyintezoId))
            {
                //ha nincs ügyintéző --> default a bejelentkezett user
                myTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + MyMasterPage.getUser());
                if (myTable != null && myTable.Rows.Count > 0)
                {
                    ugyintezoId = myTable.Rows[0][0].ToString();
                    ServerVariables.Store.storeUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString(), ugyintezoId);
                }
            }
            // Only active inspection reasons, sorted by name; the "1" value checked in
            // LejaratkoriChanged comes from this list.
            DataTable BerlakEllenorzesOka = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID FROM BerlakEllenorzesOka WHERE Aktiv=1 ORDER BY Megnevezes"));
            this.InputDropDownEllenorzesOkaID.loadFromDataTable(BerlakEllenorzesOka, true, "");
        }
        #endregion
        #region Plus_Where
        /// <summary>
        /// Currently adds no extra filter; Page_Load treats an empty result as "no filter".
        /// </summary>
        private string plusWhere()
        {
            return "";
        }
        /// <summary>
        /// The literals close the current cell and row and open a new cell; a new record gets a
        /// hidden cell, so the inspector and decision sections that follow are not shown, while an
        /// existing record gets a visible cell with the 'keret' class.
        /// </summary>
        private void SetVisiblemainPanels(Boolean IsNew)
        {
            if (IsNew)
            {
                LiteralEllenorzo.Text = "</td></tr><tr><td style='display:none;'>";// ItemTemplate-jében a </td> lezárja a ItElőttTd-ben vagy ItUtánTd-ben megkezdett <td> css class-át
                LiteralDontes.Text = "</td></tr><tr><td style='display:none;'>";// ItemTemplate-jében a </td> lezárja a ItElőttTd-ben vagy ItUtánTd-ben megkezdett <td> css class-át
            }
            else
            {
                LiteralEllenorzo.Text = "</td></tr><tr><td class='keret'>";// ItemTemplate-jében a </td> lezárja a ItElőttTd-ben vagy ItUtánTd-ben megkezdett <td> css class-át
                LiteralDontes.Text = "</td></tr><tr><td class='keret'>";// ItemTemplate-jében a </td> lezárja a ItElőttTd-ben vagy ItUtánTd-ben megkezdett <td> css class-át
            }
        }
        /// <summary>
        /// The expiry fields are shown only when the selected reason value is "1"; a null value
        /// counts as "0". For example, choosing reason "1" with an empty expiry date copies the
        /// lease end date into it, while any other reason hides both date fields.
        /// </summary>
        private void LejaratkoriChanged()
        {
            bool show = (this.InputDropDownEllenorzesOkaID.Value??"0").Equals("1");
            InputDateLejaratDatuma.Visible = show;
            if (show && InputDateLejaratDatuma.Text.Length == 0) { InputDateLejaratDatuma.Text = InputDateBerlesVege.Text; }
            // The chained assignment sets Required to the same value as Visible, so the current
            // expiry date is mandatory only while it is shown.
            InputDateLejaratDatumaAktualis.Visible =InputDateLejaratDatumaAktualis.Required= show;
        }
        #endregion Plus_Where

        #region onPrintIratminta
        /// <summary>
        /// Runs only in edit mode: it returns at once when the post button is visible or when the
        /// edit button is hidden. Despite its name, ugyfelID here holds the lease ID from the pair
        /// input.
        /// </summary>
        protected void onPrintIratminta(object sender, ImageClickEventArgs e)
        {
            string ugyfelID = null;
            if (MyMasterControl.getPostButton().Visible) { return; }
            else if (MyMasterControl.getEditButton().Visible) { ugyfelID = InputPairsButtonBerbeAdasID.TextId; }
            else return;
            string id = MyMasterControl.getSelectedID();

            string ugyintezoStr = ServerVariables.Store.getUgyintezo<String>(Page, null, MyMasterPage.getModulID().ToString());

            // Blank customer, flat and case officer values are passed as 0; the lease ID and the
            // selected record ID are parsed directly.
            iratminta.IratmintaBrowser.callIratmintaBrowserBerLak(this.Page,
                    String.IsNullOrWhiteSpace(TextBoxDBUgyfelID.Text) ? 0 : int.Parse(TextBoxDBUgyfelID.Text),
                    null,
                    int.Parse(ugyfelID),
                    String.IsNullOrWhiteSpace(TextBoxDBLakasID.Text) ? 0 : int.Parse(TextBoxDBLakasID.Text),
                    String.IsNullOrWhiteSpace(ugyintezoStr) ? 0 : int.Parse(ugyintezoStr),
                    int.Parse(id),
                    null);
        }
        #endregion
    }
}
