/*
 * Manages fault reports for rented flats, each with an optional work sheet and attached files. On
 * the first request the dropdowns are filled: status from a static array, and issuer, work type
 * and cost centre from the database. On every request the master control's buttons, the grid
 * selection and the reporter radio list are wired to handlers, and BeforePost and BeforeDelete are
 * registered as the save and delete callbacks. Selecting a row or confirming the lease popup runs
 * LoadBerbeAdas, which copies the lease's address, phone and client and flat IDs into the form.
 * FileMultipleUploadMunkalap follows the record: it is initialised on new and select, prepared by
 * BeforePost, cancelled on cancel and cleared on delete.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_BerLak.kodtarak;
using Fuggvenyek;
using BelneDex;
namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public class BerLakHibaBejelento : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of every Page_Load; all the handlers below read these two fields and
        /// depend on that assignment having run.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainerHibaBejelentoMain;
        protected AjaxControlToolkit.TabPanel TabPanelHibaBejelento1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected Label LabelHibaBejelentoHibaFelvetel;
        protected InputDate InputDateBejelentesDatuma;
        protected InputText InputTextBejelentesiSzam;
        protected RadioButtonList RadioButtonListBejelentoABerlo;
        protected BreakLine BreakLineHibaBejelentoBejelento;
        protected InputText InputTextBejelentoNeve;
        protected InputText InputTextBejelentoTelefon;
        protected InputText InputTextHibaLeirasa;
        protected InputText InputTextMegjegyzes;
        protected BreakLine BreakLineHibaBejelentoBerlo;
        protected Label LabelHibaBejelentoBerlo;
        protected InputPairsButton InputPairsButtonBerbeAdasID;
        protected InputTextSimple InputTextSimpleCim;
        protected InputTextSimple InputTextSimpleTelefon;
        protected BreakLine BreakLineHibaBejelentoMunkalapAdatai;
        protected Label LabelHibaBejelentoMunkalapAdatai;
        protected InputDate InputDateKiallitasDatuma;
        protected InputDropDown InputDropDownKiallitoID;
        protected InputDate InputDateHatarIdo;
        protected InputDropDown InputDropDownMunkanemID;
        protected InputDropDown InputDropDownKoltsegHelySzamID;
        protected InputText InputTextMunkaLeiras;
        protected BreakLine BreakLineHibaBejelentoMunkaAllapot;
        protected Label LabelHibaBejelentoMunkaAllapot;
        protected InputDropDown InputDropDownStatusz;
        protected InputDate InputDateBefejezes;
        protected FileMultipleUpload FileMultipleUploadMunkalap;
        protected TextBoxDB TextBoxDBUgyfelID;
        protected TextBoxDB TextBoxDBLakasID;
        protected Popup PopupBerbeAdas;

        /// <summary>
        /// Each row pairs display text with the value string "0", "1" or "2"; dataSourceCharge()
        /// loads it into InputDropDownStatusz.
        /// </summary>
        public static readonly string[,] Statusz = { { "Új", "0" }, { "Folyamatban", "1" }, { "Elintézett", "2" } };


        /// <summary>
        /// Lookup lists are loaded only on the first request, but handler wiring and callback
        /// registration run on every request, because ASP.NET does not keep event subscriptions
        /// between postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.PermissionHandler = true;

            if (!IsPostBack)
            {
                // The parameterless overload needs no database and fills only the status list; the
                // overload that takes the connection runs the three lookup queries.
                dataSourceCharge( );
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();
                    dataSourceCharge(con);
                }
            }
            // Binds the search grid, tab container and data panel to table "BerLakHibaBejelento"
            // with key column "ID", and passes IsPostBack so the master page can tell a first load
            // from a postback.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster,
                 TabContainerHibaBejelentoMain, PanelAdatok, "BerLakHibaBejelento", "ID",
                     SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // These subscriptions are added again on each request; they supply the file-upload
            // side of new, cancel, back and delete, and OnSelect loads the lease data for the
            // chosen row.
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.getCancelButton().Click += OnCancelNew;
            MyMasterControl.getBackButton().Click += OnCancelUpdate;
            MyMasterControl.getDeleteButton().Click += OnDelete;
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;

            // AutoPostBack makes a change of reporter type post back at once, so
            // SetBejelenetesTipusa can show or hide the reporter fields without a save.
            RadioButtonListBejelentoABerlo.AutoPostBack = true;
            RadioButtonListBejelentoABerlo.SelectedIndexChanged += OnSelect_RadioButtonListBejelentoABerlo;

            // The same validation runs for insert and update, so the work-sheet rule in BeforePost
            // applies to both.
            MyMasterControl.CheckBeforeUpdate = BeforePost;
            MyMasterControl.CheckBeforePost = BeforePost;
            MyMasterControl.BeforeDelete = BeforeDelete;

            // POPUP -ok inicializálás
            PopupBerbeAdas.myInit(InputPairsButtonBerbeAdasID.GetButton, "BerLakBerbeAdas", InputPairsButtonBerbeAdasID.GetPairs, "BA.ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            //Popup bezárása OK -ra
            PopupBerbeAdas.ButtonOK.Click += ButtonBerLakBerbeAdas_Click;

            // dokumentumok gomb
            Control[] controlek = MyMasterControl.buttonAddfirst("BrowseIratminta", "~/images_elemek/LORMETEC_PRINT_28_28.png", "Határozatok");
            ((ImageButton)controlek[0]).ValidationGroup = "InsAlapData";
            ((ImageButton)controlek[0]).Click += onPrintIratminta;
            ((ImageButton)controlek[0]).Click += MyMasterControl.OnplussVis;


            // Attaches the print button created above next to the edit button; the third argument
            // is true only when KSZH_Future.IsReadOnlyUse returns false for this page.
            MyMasterControl.addPlusControls(controlek, MyMasterControl.getEditButton(), !KSZH_Future.IsReadOnlyUse(this.Page) ? true : false, true);


            MyMasterControl.addEventVisiblePluss(null, null);

            
            if (!IsPostBack)
            {
                // Sizing runs once, on the first request only.
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainerHibaBejelentoMain);
            }
        }
        /// <summary>
        /// Clears the record's uploaded files through the upload control; BeforeDelete separately
        /// removes the files listed in BerLakHistory.
        /// </summary>
        private void OnDelete(object sender, ImageClickEventArgs e)
        {
            FileMultipleUploadMunkalap.Delete();
        }

        /// <summary>
        /// Both cancel paths discard pending upload changes in the same way.
        /// </summary>
        private void OnCancelNew(object sender, ImageClickEventArgs e)
        {
            FileMultipleUploadMunkalap.Cancel();
        }

        private void OnCancelUpdate(object sender, ImageClickEventArgs e)
        {
            FileMultipleUploadMunkalap.Cancel();
        }
        /// <summary>
        /// The upload control gets no record ID because the new record has no ID yet; index 1 of
        /// the radio list is the tenant ("berlő") option.
        /// </summary>
        protected void OnNew(object sender, EventArgs e)
        {

            SetBejelenetesTipusa();
            FileMultipleUploadMunkalap.Initialize(null, null, null);
            RadioButtonListBejelentoABerlo.SelectedIndex = 1; // berlő
        }

        /// <summary>
        /// Order matters: the field visibility is refreshed first, then the lease data is loaded,
        /// and finally the upload control is bound to the selected record's ID.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            SetBejelenetesTipusa();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                LoadBerbeAdas(con);
            }
            FileMultipleUploadMunkalap.Initialize(MyMasterControl.getSelectedID(), null, null);
        }


        /// <summary>
        /// Rule: once an issue date is entered, the issuer, deadline, work type, cost centre and
        /// work description are all required, and SelectedIndex 0 counts as no choice. For example,
        /// an issue date with the work type left at index 0 shows the message and returns false,
        /// which stops the save. With no issue date the work-sheet fields are not checked.
        /// </summary>
        private bool BeforePost()
        {
            if (InputDateKiallitasDatuma.Text.Length > 0)
            {
                if (InputDropDownKiallitoID.SelectedIndex == 0
                    || InputDateHatarIdo.Text.Length == 0
                    || InputDropDownMunkanemID.SelectedIndex == 0
                    || InputDropDownKoltsegHelySzamID.SelectedIndex == 0
                    || InputTextMunkaLeiras.Text.Length == 0)
                {
                    MyMasterPage.setLBLMessage("Ha a munkalap kiállítása megtörtént, akkor a munkalap adatait kötelező kitölteni!", false);
                    return false;
                }
            }
            // Runs only after the work-sheet check has passed, so nothing is prepared for a save
            // that is rejected.
            FileMultipleUploadMunkalap.UploadBeforeSave(); // ellenörzés 
            return true;
        }
        /// <summary>
        /// Looks up the file names linked to the selected report in BerLakHistory and deletes each
        /// file at application path + BerLakasok.FILEDIR + "\" + database name + "\" + file name.
        /// The history rows are removed only when at least one row was found. Query errors are
        /// shown through SetExceptionLabel instead of being thrown, so the caller's delete still
        /// continues.
        /// </summary>
        private void BeforeDelete(SqlConnection con)
        {
            string databaseName = Fuggvenyek.getCurrentDatabase();

            string sqlCommand_File = string.Format("SELECT Filename FROM BerLakHistory WHERE HibabejelntoID={0};", MyMasterControl.getSelectedID());
            string sqlCommand_Delete = string.Format("DELETE BerLakHistory WHERE HibabejelntoID={0};", MyMasterControl.getSelectedID());
            try
            {


                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlCommand_File, null, null, null, null, 0);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow value in dt.Rows)
                    {
                        string fileName = value["Filename"].ToString();
                        if (!String.IsNullOrEmpty(fileName))
                        {
                            string file_path = string.Format(@"{0}{1}\{2}\{3}",
                                                            Page.Request.PhysicalApplicationPath,
                                                            BerLakasok.FILEDIR,
                                                            databaseName,
                                                            fileName);
                            // A missing or locked file is ignored, so one bad file does not stop
                            // the loop or the deletion of the history rows.
                            try
                            {
                                System.IO.File.Delete(file_path);
                            }
                            catch (Exception)
                            {
                            }

                        }
                    }
                    //töröljük a böngészőből
                    Fuggvenyek.DBFuncs.execSqlcon(con, sqlCommand_Delete, this.Page);
                }
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex, null);

            }
        }

        /// <summary>
        /// Runs when the lease popup's OK is pressed, so the fields follow the lease just chosen.
        /// </summary>
        private void ButtonBerLakBerbeAdas_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                LoadBerbeAdas(con);
            }

        }
        private void OnSelect_RadioButtonListBejelentoABerlo(object sender, EventArgs e)
        {
            SetBejelenetesTipusa();
        }
        /// <summary>
        /// Does nothing unless the lease pair's TextId parses as a long. Only the first row is
        /// used, and an empty result leaves the fields unchanged. The phone shown is Mobil when it
        /// is non-empty, otherwise Telefon. In Szobaszam, 2 rooms with 1 half room gives "2 + 1
        /// fél".
        /// </summary>
        private void LoadBerbeAdas(SqlConnection con)
        {
            long berbeAdasID;
            if (InputPairsButtonBerbeAdasID.TextId.Length > 0 && long.TryParse(InputPairsButtonBerbeAdasID.TextId, out berbeAdasID))
            {
               string sqlCommand_Search = string.Format(@"SELECT U.SzulIdo
                        ,CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                        ,CAST(BL.Szobaszam AS VARCHAR(1))+
                          CASE WHEN BL.FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(BL.FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                        ,BL.Cim,BA.BerlesDatum,BA.BerlesVege,BK.Kapukod,BA.UgyfelID,BA.LakasID
                        , CASE WHEN U.Mobil IS NOT NULL AND LEN(U.Mobil)>0 THEN U.Mobil ELSE U.Telefon END AS Telefon
                    FROM BerLakBerbeAdas BA 
                    LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN BerLakLakasok BK ON BA.LakasID=BK.ID 
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    WHERE BA.ID={0}", berbeAdasID);
                try
                {
                    
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlCommand_Search, null, null, null, null, 0);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        InputTextSimpleCim.Text = dt.Rows[0]["Cim"].ToString();
                        ((TextBox)TextBoxDBUgyfelID).Text= dt.Rows[0]["UgyfelID"].ToString();
                        ((TextBox)TextBoxDBLakasID).Text = dt.Rows[0]["LakasID"].ToString();
                        InputTextSimpleTelefon.Text= dt.Rows[0]["Telefon"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    // The exception text is added to the message only for admin users.
                    MyMasterPage.setLBLMessage(string.Format("A Bérbeadás adatainak betöltése nem sikerült! {0}", (MyMasterPage.IsAdmin ? "<br/>" + ex.Message : "")), false);
                }
            }
        }
        private void dataSourceCharge()
        {

            InputDropDownStatusz.loadFromArray((String[,])Statusz, false, "");
        }
        /// <summary>
        /// Issuer list: active employees with TipusID 1. For admins {1} is "1", so 1=1 lets every
        /// such employee through. Otherwise an employee is listed only when they have no user, or
        /// when their user's Modul bitmask contains the module bit. With module bit 4, Modul 6
        /// matches (6&amp;4=4) and Modul 3 does not (3&amp;4=0).
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable dt;

            //Kiállítója
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev"
                    , WinIKSZ.GetModulBit(),MyMasterPage.IsAdmin?"1":"0"));
            InputDropDownKiallitoID.loadFromDataTable(dt, true, "");

            //Munkanem
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                string.Format(@"SELECT Megnevezes,ID FROM BerLakMunkanem WHERE Aktiv=1 ORDER BY Megnevezes"));
            // The true flag passed to loadFromDataTable is the same for all three lists;
            // BeforePost treats index 0 of each list as unselected.
            InputDropDownMunkanemID.loadFromDataTable(dt, true, "");

            //Költséghelyszám
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                string.Format(@"SELECT Szama,ID FROM BerLakKoltsegHely WHERE Aktiv=1 ORDER BY Megnevezes"));
            // The cost-centre list shows the Szama code but is sorted by Megnevezes.
            InputDropDownKoltsegHelySzamID.loadFromDataTable(dt, true, "");

        }

        /// <summary>
        /// The chained assignment gives visibility of both fields and the name's Required flag one
        /// shared value. Value "0" shows them and makes the name mandatory; any other value,
        /// including no selection (SelectedValue ""), hides them and drops the requirement.
        /// </summary>
        private void SetBejelenetesTipusa()
        {

            if (RadioButtonListBejelentoABerlo.SelectedValue.Equals("0"))
            {
                InputTextBejelentoTelefon.Visible = InputTextBejelentoNeve.Visible = InputTextBejelentoNeve.Required = true;
            }
            else
            {

                InputTextBejelentoTelefon.Visible = InputTextBejelentoNeve.Visible = InputTextBejelentoNeve.Required = false;
            }


        }

         
        /// <summary>
        /// Continues only for an existing record in view mode: it returns when the post button is
        /// visible (a new record) or when the edit button is hidden. It passes the lease pair's
        /// TextId as the client argument and the selected grid ID as the record ID; a blank flat ID
        /// or issuer becomes 0.
        /// </summary>
        protected void onPrintIratminta(object sender, ImageClickEventArgs e)
        {
            string UgyfelID = null;
            if (MyMasterControl.getPostButton().Visible)
            {
                return;//ha új rekord akkor visza ugrás
            }
           
            if (MyMasterControl.getEditButton().Visible)
            {
                UgyfelID = InputPairsButtonBerbeAdasID.TextId;
            }
            else
            {
                return;
            }
            string IratmintakRekID = MyMasterControl.getSelectedID();

            kozszolgalati.pages.iratminta.IratmintaBrowser.callIratmintaBrowserBerLak(this.Page, null, null, int.Parse(UgyfelID), int.Parse((String.IsNullOrWhiteSpace(((TextBox)TextBoxDBLakasID).Text)?"0":((TextBox)TextBoxDBLakasID).Text)), int.Parse((String.IsNullOrWhiteSpace(InputDropDownKiallitoID.Value)?"0":InputDropDownKiallitoID.Value)),null, int.Parse(IratmintakRekID));
        }
    }
}
