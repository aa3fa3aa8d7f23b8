/*
 * Manages employee records of one type, held in a grid and edited in detail panels, with the type
 * taken from the "tipusid" request parameter. Page_Load resolves the type, keeps it in session,
 * passes it to the grid's data source, labels the name column, fills the dropdowns on first load
 * and attaches handlers to the master control's buttons and the grid selection. OnEdit and OnPost
 * run BeforeSave before saving, so a past end date clears the active flag. Two static helpers
 * return the logged-in user's DolgozoID and the active type-1 employees as name/id pairs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class Ugyintezo : Page
    {
        /// <summary>
        /// Both fields are set again on every Page_Load, and the event handlers use them
        /// afterwards.
        /// </summary>
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        /// <summary>
        /// Used both as the request parameter name and as the name of the grid data source's select
        /// parameter.
        /// </summary>
        private static readonly string PAR_DOLGOZOTIP = "tipusid";

        /// <summary>
        /// The key is this prefix plus the MODAL parameter, so a modal and a normal instance keep
        /// separate types. MODAL=1 gives "ID_DOLGOZOTIP1"; if MODAL is absent, Get returns null and
        /// the key is just the prefix.
        /// </summary>
        private static readonly string SESSION_DOLGOZO_TIP = "ID_DOLGOZOTIP";

        private string DolgozoTipus
        {
            get => (string)Session[SESSION_DOLGOZO_TIP + Page.Request.Params.Get("MODAL")];
            set => Session[SESSION_DOLGOZO_TIP + Page.Request.Params.Get("MODAL")] = value;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The type is resolved again on a postback if the session value is gone.
            if (!IsPostBack || DolgozoTipus == null)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2 );

                if (Page.Request.Params[PAR_DOLGOZOTIP] != null)
                {
                    DolgozoTipus = Page.Request.Params[PAR_DOLGOZOTIP];
                }
                else
                {
                    // In a modal call without "tipusid", the type defaults to "1".
                    if (Page.Request.Params.Get("MODAL") == "1")
                    {
                        DolgozoTipus = 1.ToString();
                    } 
                    else
                    {
                        // The empty string is stored before the throw, so the page fails instead
                        // of loading with no type.
                        DolgozoTipus = string.Empty;
                        throw new Exception("Hiányzó paraméter: " + PAR_DOLGOZOTIP);
                    }
                }
            }

            // Any AKTIV value, or a modal call, limits the grid to active records.
            if (Request.Params["AKTIV"] != null || Page.Request.Params.Get("MODAL") == "1") 
            {
                Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.addCondition(SzukitoControlMaster.DsMaster, "Aktiv=1");
            }

            if (!IsPostBack)
            {
                PanelKSH1206.Visible = true;

                try
                {
                    // Any exception while finding or showing the KshBesorolas column is ignored,
                    // so the page still loads.
                    SzukitoControlMaster.Grid.Columns[Fuggvenyek.Control_Functions.getColumnIndexByName(SzukitoControlMaster.Grid, "KshBesorolas")].Visible = true;
                }
                catch (Exception) { }

                refreshBeosztas();

                // Each row is a display text and value pair. The first row is a blank entry with
                // an empty value, meaning no selection.
                string[,] arrStatus =
                {
                    { " ", string.Empty },
                    { "Jogtudományi egyetemi végzettségű", "1" }, 
                    { "Államigazgatási főiskolai végzettségű", "2" }, 
                    { "Szociális felsőfokú végzettségű", "3" },
                    { "Egyéb felsőfokú végzettségű", "4" }, 
                    { "Középiskolai végzettségű", "5" }
                };

                InputDropDownKshVegzettsege.loadFromArray(arrStatus, false, string.Empty);

                string[,] arrStatusMk =
                {
                    { " ", string.Empty },
                    { "önálló munkakörben kizárólag Szt. szerinti pénzbeli és természetbeni ellátással kapcsolatban eljáró ügyintéző", "1" },
                    { "önálló munkakörben kizárólag Gyvt. szerinti pénzbeli és természetbeni ellátással kapcsolatban eljáró ügyintéző", "2" }, 
                    { "Szt. és/vagy Gyvt. szerinti pénzbeli és természetbeni ellátással osztott munkakörben foglalkozó ügyintéző", "3" }
                };
                string[,] arrStatusMkTelep =
                {
                    { " ", string.Empty },
                    { "önálló munkakörben kizárólag Szt. szerinti csak eljáró ügyintéző", "1" },
                    { "osztott munkakörben - Szt. szerinti egyéb, a törzshivatal hatáskörébe tartozó feladatot is ellátó ügyintéző", "2" }
                };
                // A getDBTipus value of 0 selects arrStatusMk; any other value selects the shorter
                // arrStatusMkTelep list.
                InputDropDownKshMunkakor.loadFromArray(MyMasterPage.getDBTipus() == 0 ? arrStatusMk : arrStatusMkTelep, false, string.Empty);
            }


            // This runs on every request, so each grid query uses the current type.
            SzukitoControlMaster.DsMaster.SelectParameters[PAR_DOLGOZOTIP].DefaultValue = DolgozoTipus;

            DataControlField fieldN = Extensions.getColumnByName(SzukitoControlMaster.Grid, "DolgozoNev");

            // These controls are hidden by default. They are shown only for types "5" or "6" when
            // the module id is 16.
            Control[] csaladgParok = { TextBoxInPairsGyermekJolsz, LiteralGyermekJolsz, BrowseButtonGyermekJolsz };
            Fuggvenyek.Control_Functions.setControlsVisible(false, csaladgParok);

            // Types not listed below keep the header the column already has.
            if (DolgozoTipus.Equals("1"))
            {
                fieldN.HeaderText = "Ügyintéző neve";
            }

            else if (DolgozoTipus.Equals("4"))
            {
                fieldN.HeaderText = "Gondozó neve";
            }

            else if (DolgozoTipus.Equals("5") || DolgozoTipus.Equals("6"))
            {
                fieldN.HeaderText = "Családgondozó neve";
                if (MyMasterPage.getModulID() == 16) Fuggvenyek.Control_Functions.setControlsVisible(true, csaladgParok);
            }

            else if (DolgozoTipus == "8")
            {
                fieldN.HeaderText = "Hivatásos Gyám neve";
            }

            else if (DolgozoTipus == "9")
            {
                fieldN.HeaderText = "Eseti Gondnok nevek";
            }
            else if (DolgozoTipus == "10")
            {
                fieldN.HeaderText = "Testületi tagok neve";
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "Dolgozo", "D.DolgozoID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            {
                Fuggvenyek.putDeletedSessionStat(SESSION_DOLGOZO_TIP + Page.Request.Params.Get("MODAL"));
            }
            
            // Handlers are attached on every request, postbacks included, because ASP.NET does not
            // keep event subscriptions between requests.
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.disableSelectHandler();
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;

            //------------- Felhasználó választás ----------------------
            Uservalasztas.GetAlwaysVisibleControlExtenderFelhasznalo.VerticalOffset = 270;
            Uservalasztas.GetAlwaysVisibleControlExtenderFelhasznalo.VerticalSide = VerticalSide.Top;
            Uservalasztas.GetAlwaysVisibleControlExtenderFelhasznalo.HorizontalSide = HorizontalSide.Right;
            Uservalasztas.GetAlwaysVisibleControlExtenderFelhasznalo.HorizontalOffset = 520;

            // Yes, No and Browse in the user picker go to the handlers further down this page.
            Uservalasztas.ButtonYES.Click += Ugyintezok_ClickYes;
            Uservalasztas.ButtonNO.Click += Ugyintezok_ClickNo;
            Uservalasztas.ButtonBrowse.Click += Ugyintezok_Click;
            //------------- Felhasználó választás Vége -----------------

            PopupMunkakor.myInitD2(BrowseButtonMunkakor, "DOLGOZOMUNKAKOR", DropDownListMunkakorID, "SELECT id,Megnevezes FROM DolgozoMunkakor", "id", PanelAdatok, MyMasterControl.getPanelBTN());
            // Each popup is tied to its browse button, the target control, a lookup name and a key
            // column, inside PanelAdatok.
            PopupGyermekJolsz.myInit(BrowseButtonGyermekJolsz, "GyamGyermJolsz", TextBoxInPairsGyermekJolsz, "ID", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupTelepules.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs, "TelepulesID", PanelAdatok, MyMasterControl.getPanelBTN());

        }

        /// <summary>
        /// Opens a connection and has the master control load the selected grid record into both
        /// detail panels.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok, PanelKSH1206 }, null, null, null);
            }
        }
        
        /// <summary>
        /// Fills in the recording user and the current type, so a new record saves with this page's
        /// type. It also starts the record as active with both KSH dropdowns cleared.
        /// </summary>
        private void OnNew(object sender, EventArgs e)
        {
            ((TextBox)TextBoxDBRogzitoID).Text = MyMasterPage.getUser();
            ((TextBox)TextBoxDBTipusID).Text = DolgozoTipus;
            CheckBoxAktiv.Checked = true;
            InputDropDownKshVegzettsege.reset();
            InputDropDownKshMunkakor.reset();
        }

        /// <summary>
        /// BeforeSave runs before Edit so the changed active flag is saved with the record. The
        /// grid's selected value gives the key of the record to update.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                BeforeSave();
                MyMasterControl.Edit(con, true, SzukitoControlMaster.Grid.SelectedValue.ToString(), false,
                        new Panel[] { PanelAdatok, PanelKSH1206 }, false);
            }
        }

        /// <summary>
        /// As in OnEdit, BeforeSave runs before Post so the active flag is saved with the new
        /// record.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                BeforeSave();
                MyMasterControl.Post(con, true, false, new Panel[] { PanelAdatok, PanelKSH1206 }, false);
            }
                
        }

        /// <summary>
        /// Clears the active flag if the work end date is earlier than the current moment. For
        /// example, an end date two days ago gives TotalDays of about 2, which is above 0, so the
        /// box is unchecked. This method never checks the box again.
        /// </summary>
        private void BeforeSave()
        {
            if (!string.IsNullOrWhiteSpace(InputDateMunkaVege.Text))
            {
                if ((DateTime.Now - InputDateMunkaVege.Date).TotalDays > 0)
                {
                    CheckBoxAktiv.Checked = false;
                }
            }
        }

        // Felhasználók listájának meghívása
        private void Ugyintezok_Click(object sender, ImageClickEventArgs e)
        {
            Uservalasztas.ImageButtonBrowseClick(this, sender, PanelAdatok);
        }

        // Dolgozó azonosítók meghívása: Amikor a felhasználók listából kiválasztjuk az ügnintézők nevét
        private void Ugyintezok_ClickYes(object sender, ImageClickEventArgs e)
        {
            // On_Click runs first so that SelectUserid holds the picked user. An empty id leaves
            // the dropdown as it was.
            Uservalasztas.On_Click(this, sender, PanelAdatok);
            if (Uservalasztas.SelectUserid!="") {
             ((ListControl)DropDownListDBUserID).SelectedValue = Uservalasztas.SelectUserid;
            }
        }

        private void Ugyintezok_ClickNo(object sender, ImageClickEventArgs e)
        {
            Uservalasztas.On_Click(this, sender, PanelAdatok);
        }

        /// <summary>
        /// Fills the job-role dropdown from every DolgozoMunkakor row, using id as the value.
        /// </summary>
        private void refreshBeosztas()
        {
            Fuggvenyek.Control_Functions.fillControl((ListControl)DropDownListMunkakorID
                , "select id,Megnevezes from DolgozoMunkakor", "id", String.Empty, true);
        }

        /// <summary>
        /// Looks up the Dolgozo row whose UserID matches the logged-in user and returns the first
        /// DolgozoID. It returns an empty string when there is no result or no match.
        /// </summary>
        public static string GetLoggedDolgozoID(Page page, SqlConnection con)
        {
            var result = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(@"SELECT DolgozoID FROM Dolgozo WHERE UserID = {0}",
                            WebIKSZ.getUserStatic(page)),
                            null, null, true
                            );

            // If several rows match, only the first is used.
            if (result == null || result.Count == 0) return string.Empty; else return result[0][0].ToString();
        }

        public static string[,] GetAllAktivDolgozo(SqlConnection con)
        {
            // Selects the names and ids of active type-1 employees, ordered by name.
            DataTable dtResult = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo 
                          WHERE Aktiv=1 AND TipusID=1
                          ORDER BY DolgozoNev"));

            // A null table and an empty table both give null, never an empty array.
            if (dtResult == null)
            {
                return null;
            }
            else if (dtResult.Rows.Count == 0)
            {
                return null;
            }
            // Each row becomes a pair of name and id. For example, three employees give a 3 by 2
            // result where result[i,0] is the name and result[i,1] is the id.
            var rows = dtResult.AsEnumerable().Select(item => new string[] { item["DolgozoNev"].ToString(), item["DolgozoID"].ToString() });
            var arrayOfArray = rows.ToArray();

            string[,] result = new string[rows.Count(), 2];

            // Copies the pairs into the rectangular array in the same name order.
            for (int i = 0; i < rows.Count(); i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    result[i, j] = arrayOfArray[i][j];
                }
            }
            return result;
        }
    }
}
