/*
 * Shared helpers for guardianship-office pages. They colour grid rows by the text in their
 * "Elutasitott" column and tell whether the request is modal. They cross-check decision,
 * termination and review dates, add print buttons to the master toolbar, and set which panels are
 * editable. They also label grid columns and run a few direct database updates and lookups. The
 * static members are stateless helpers plus a catalogue of page URLs, table names and key columns.
 * An instance is needed only for the toolbar buttons: it keeps the page and the button arrays so
 * the click handlers and visibility setters can reach them after the buttons are added.
 */
using System.Reflection;
using System.Linq;
using AjaxControlToolkit;
using BelneDex;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.iratminta;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_kodtar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Fuggvenyek.Design;
using Szukites = kozszolgalati.pages.UserControls.SzukitoControl;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public class GyHivCommon
    {
        /// <summary>
        /// Static and writable, so one value holds for every request in the application domain.
        /// When true, addPrintButton adds nothing, and addAdatlapButton skips only for action code
        /// 17004.
        /// </summary>
        public static bool IS_DEMO = false;
        public static bool PUB_TOBBGYERMEK = true;

        public static string SESSION_MYNEWID = "MyNewID";

        //***************** ELEJE *****************************************
        //***************** COPY - PASZTE *********************************
        
        public static readonly string IMG_UPD = "../../../images_elemek/KSZH_MOVE_LEFT_36_36.png";
        public static readonly string IMG_SZERK = "../../../images_elemek/KSZH_EDIT_36_36.png";
        public static readonly string IMG_CSALADSZERK = "../../../images_elemek/csalad.gif";

        /// <summary>
        /// IMG_ADATLAP is the icon of the data-sheet button added by addAdatlapButton, and
        /// IMG_HATAROZAT is the icon of the decision-print button added by addPrintButton.
        /// </summary>
        public static readonly string IMG_ADATLAP = "../../../images_elemek/STR_GYHIV_ADATLAP.gif";
        public static readonly string IMG_HATAROZAT = "../../../images_elemek/STR_GYHIV_HATAROZAT.gif";

        public static readonly string VIEWS_ANYA = "VIEWS_ANYA";
        public static readonly string VIEWS_APA = "VIEWS_APA";
        public static readonly string VIEWS_UGYFEL = "VIEWS_UGYFEL";

        /// <summary>
        /// Does nothing when the request carries the edit-immediately parameter. Otherwise it
        /// passes the whole grid, the "Elutasitott" column name and five pattern/colour pairs to
        /// fillColorOnPattern: "Megá" and "Eng" black, "Megsz" red, "Elut" gray and "Elin" green.
        /// </summary>
        public static void szinezes(GridView GridViewData)
        {
            if (GridViewData.Page.Request[Szukites.PARAMS_EDITIMMEDIATELY] != null) return;
            Fuggvenyek.Design.fillColorOnPattern(GridViewData, "Elutasitott", new ColorWithPattern("Megá", null, Color.Black, null),
                new ColorWithPattern("Eng", null, Color.Black, null), new ColorWithPattern("Megsz", null, Color.Red, null),
                new ColorWithPattern("Elut", null, Color.Gray, null), new ColorWithPattern("Elin", null, Color.Green, null));
        }
        /// <summary>
        /// Same colouring as the grid overload but for a single row. Header, footer and pager rows
        /// are left alone. The column index is looked up by header name on every call, so renaming
        /// that column changes which cell is matched.
        /// </summary>
        public static void szinezes(GridView GridViewData, GridViewRow row)
        {
            if (GridViewData.Page.Request[Szukites.PARAMS_EDITIMMEDIATELY] != null) return;
            if (row.RowType != DataControlRowType.DataRow) return;
            int j = Control_Functions.getColumnIndexByName(GridViewData, "Elutasitott");
            Fuggvenyek.Design.fillColorRowOnPattern(row, j, new ColorWithPattern("Megá", null, Color.Black, null),
                new ColorWithPattern("Eng", null, Color.Black, null), new ColorWithPattern("Megsz", null, Color.Red, null),
                new ColorWithPattern("Elut", null, Color.Gray, null), new ColorWithPattern("Elin", null, Color.Green, null));
        }
        /// <summary>
        /// True only when the MODAL request value is exactly "1". A missing value or any other
        /// value, such as "true", gives false. The PAGE_ URLs below all carry MODAL=1.
        /// </summary>
        public static bool isModal(Page page)
        {
            return (page.Request.Params["MODAL"] != null &&
                    (page.Request.Params["MODAL"].Equals("1")));
        }
        /// <summary>
        /// Runs its checks in a fixed order and returns the message of the first one that fails, or
        /// an empty string when all pass, so the caller sees one problem at a time. Example:
        /// decision dated 2020.05.10 and termination dated 2020.05.01 makes the first check return
        /// "Hibás dátumok: 'Határozat kelte' &gt; 'Megszüntetés kelte' ".
        /// </summary>
        public static string validateDatumok(object kerelem, object ugyadatok,
            HatarozatAdatok hatarozat, MegszAdatai megszun, TextBoxDB kovfelulv = null, TempControl felulvtmp = null)
        {
            // Prefix shared only by the date-order messages; the completeness messages below are
            // returned without it.
            string txt = "Hibás dátumok: ";
            // An empty date string counts as not entered, so ordering is compared only when both
            // objects exist and both dates are filled.
            if (hatarozat != null && megszun != null &&
                !string.IsNullOrEmpty(hatarozat.HatKelteAsString) && !string.IsNullOrEmpty(megszun.HatKelteAsString))
            {
                if (hatarozat.HatKelteAsDate > megszun.HatKelteAsDate)
                {
                    return txt + "'Határozat kelte' > 'Megszüntetés kelte' ";
                }
            }
            // Same rule for the final dates: the decision may not become final after the
            // termination does.
            if (hatarozat != null && megszun != null &&
                !string.IsNullOrEmpty(hatarozat.HatJogeroAsString) && !string.IsNullOrEmpty(megszun.HatJogeroAsString))
            {
                if (hatarozat.HatJogeroAsDate > megszun.HatJogeroAsDate)
                {
                    return txt + "'Határozat végleges' > 'Megszüntetés végleges' ";
                }
            }

            // The concatenation is non-empty when at least one of number and date is filled; then
            // both are required. Example: number filled and date empty returns the incompleteness
            // message.
            if (hatarozat != null && !string.IsNullOrEmpty(hatarozat.HatSzamAsString + hatarozat.HatKelteAsString))
            {
                if (string.IsNullOrEmpty(hatarozat.HatSzamAsString) || string.IsNullOrEmpty(hatarozat.HatKelteAsString))
                {
                    return "Hiányosak a határozat adatai: a 'Határozatszám' és a 'Határozat kelte' csak együttesen kitölthetőek!";
                }
            }
            // Same both-or-neither rule for the termination's number and date.
            if (megszun != null && !string.IsNullOrEmpty(megszun.HatSzamAsString + megszun.HatKelteAsString))
            {
                if (string.IsNullOrEmpty(megszun.HatSzamAsString) || string.IsNullOrEmpty(megszun.HatKelteAsString))
                {
                    return "Hiányosak a megszűnés adatai: a 'Határozatszám' és a 'Határozat kelte' csak együttesen kitölthetőek!";
                }
            }

            // Each review row in the temp control's table is checked against the decision date and
            // the next-review date.
            if (felulvtmp != null)
            {
                System.Data.DataTable _table = felulvtmp.getDataTable();
                if (_table != null)
                {
                    foreach (DataRow dr in _table.Rows)
                    {
                        // Rows marked Deleted are skipped because reading the current values of a
                        // deleted DataRow throws DeletedRowInaccessibleException.
                        if (dr.RowState.Equals(DataRowState.Deleted)) continue;
                        // DateTime.Parse throws FormatException on an empty or unparsable
                        // FelulvKelte, so the value must hold a date.
                        DateTime t2 = DateTime.Parse(dr["FelulvKelte"].ToString());
                        if (!string.IsNullOrEmpty(hatarozat.HatKelteAsString) && t2 < hatarozat.HatKelteAsDate)
                        {
                            return txt + "'Felülvizsgálat kelte' < 'Határozat kelte' ";
                        }
                        // The next review may not come before any recorded review; the first
                        // offending row ends the check.
                        if (kovfelulv != null && !string.IsNullOrEmpty(kovfelulv.Text) &&
                            DateTime.Parse(kovfelulv.Text) < t2)
                        {
                            return txt + "'Következő felülvizsgálat dátuma' < 'Felülvizsgálat kelte' ";
                        }
                    }
                }
            }
            // Also applies when there is no review table: the next review may not precede the
            // decision date.
            if (kovfelulv != null && hatarozat != null && !string.IsNullOrEmpty(kovfelulv.Text) &&
                (!string.IsNullOrEmpty(hatarozat.HatKelteAsString)) &&
                DateTime.Parse(kovfelulv.Text) < hatarozat.HatKelteAsDate)
            {
                return txt + "'Következő felülvizsgálat dátuma' < 'Határozat kelte' ";
            }

            // Runs last. Example: termination number and date filled but every decision field
            // empty passes the checks above, since they need a decision date, and is rejected
            // here.
            if (hatarozat != null && megszun != null &&
                string.IsNullOrEmpty(hatarozat.HatKelteAsString) && !string.IsNullOrEmpty(megszun.HatKelteAsString))
            {
                return "Megszüntetés esetén kötelező a 'Határozat kelte'(Megállapító) mező. ";
            }
            // An empty result means valid; the bool overload below depends on this.
            return string.Empty;
        }
        /// <summary>
        /// Wraps the string overload: on failure it shows the message through the master page's
        /// label with false as the second argument, and returns true only when no message was
        /// produced.
        /// </summary>
        public static bool validateDatumok(Szoc.WinIKSZ MyMasterPage, object kerelem, object ugyadatok,
            HatarozatAdatok hatarozat, MegszAdatai megszun, 
            TextBoxDB kovfelulv = null, TempControl felulvtmp=null)
        {
            string txt = validateDatumok(kerelem, ugyadatok, hatarozat, megszun, kovfelulv, felulvtmp);
            if (!string.IsNullOrEmpty(txt))
            {
                MyMasterPage.setLBLMessage(txt, false);
            }
            return string.IsNullOrEmpty(txt);
        }
        //***************** COPY - PASZTE *********************************
        //***************** VEGE ******************************************
        Control[] PrintControl;
        /// <summary>
        /// Holds the array returned by buttonAddfirst; element 0 is cast to ImageButton for its
        /// click handler. Stays null until addPrintButton runs, and stays null in demo mode.
        /// </summary>
        public Control[] GetPrintControl { get { return PrintControl; } }

        Control[] AdatlapControl;
        public Control[] GetAdatlapControl { get { return AdatlapControl; } }

        /// <summary>
        /// Sets elements 0 and 1 together; does nothing while the array is still null.
        /// </summary>
        public bool PrintControlVisible { set { if (PrintControl != null) { PrintControl[0].Visible = value; PrintControl[1].Visible = value; } } }

        public bool AdatlapControlVisible { set { if (AdatlapControl != null) { AdatlapControl[0].Visible = value; AdatlapControl[1].Visible = value; } } }

        /// <summary>
        /// Set by the add methods and read later by the click handlers to reach the page's action
        /// code and ID; the page must implement IIntezkedesMain.
        /// </summary>
        object page;
        /// <summary>
        /// Creates the decision-print button, hooks OnPrintIratm to its click, and places the
        /// button group next to the master control's back button.
        /// </summary>
        void addPrintButton(object page, InterfaceMaster MyMasterPage)
        {
            if (IS_DEMO) return;
            this.page = page;
            MasterControl MyMasterControl = MyMasterPage.getMasterControl();
            Control[] buttons = 
                MyMasterPage.getMasterControl().buttonAddfirst("BrowseIratminta", IMG_HATAROZAT, "Határozat nyomtatás");

            ((ImageButton) buttons[0]).Click += OnPrintIratm;
            MyMasterControl.addPlusControls(buttons, MyMasterControl.getBackButton(), true, true);
            PrintControl = buttons;
        }
        /// <summary>
        /// Opens the document-template browser with the page's action code, its ID parsed as an int
        /// (a non-numeric ID throws), and the class name found by getClassNameOfInterface.
        /// </summary>
        void OnPrintIratm(Object sender, ImageClickEventArgs e)
        {
            IratmintaBrowser.callIratmintaBrowser(page as Page,
                null,
                (page as IIntezkedesMain).getIntezkedesKod(), null, null, null,
                Int32.Parse((page as IIntezkedesMain).getID()), null, null, getClassNameOfInterface(page)
                );
        }
        /// <summary>
        /// The cast to IIntezkedesMain is evaluated only when IS_DEMO is true, because &amp;&amp;
        /// short-circuits.
        /// </summary>
        void addAdatlapButton(object page, WinIKSZ MyMasterPage)
        {
            if (IS_DEMO && (new int[] { 17004 }).Contains(((IIntezkedesMain)page).getIntezkedesKod())) return;

            this.page = page;
            MasterControl MyMasterControl = MyMasterPage.getMasterControl();
            Control[] buttons =
                MyMasterPage.getMasterControl().buttonAddfirst("BrowseAdatlap", IMG_ADATLAP, "Adatlap nyomtatás");

            ((ImageButton)buttons[0]).Click += OnDataPage;
            MyMasterControl.addPlusControls(buttons, MyMasterControl.getBackButton(), true ,true);
            AdatlapControl = buttons;
        }

        /// <summary>
        /// Same arguments as OnPrintIratm but calls the silent browser variant and passes "adatlap"
        /// as the last argument.
        /// </summary>
        void OnDataPage(Object sender, ImageClickEventArgs e)
        {
            IratmintaBrowser.callIratmintaBrowserSilent(page as Page,
                null,
                (page as IIntezkedesMain).getIntezkedesKod(), null, null, null,
                Int32.Parse((page as IIntezkedesMain).getID()), null, null, getClassNameOfInterface(page), "adatlap"
                );
        }
        /// <summary>
        /// Adds the print button and then the data-sheet button; both store the same page in the
        /// shared field.
        /// </summary>
        public void addHatarozatAndAdatlapButton_NonStatic(object page, WinIKSZ MyMasterPage)
        {
            addPrintButton(page, MyMasterPage);
            addAdatlapButton(page, MyMasterPage);
        }
        /// <summary>
        /// Creates a new instance and adds only the data-sheet button. It then calls
        /// addPlusControls a second time, with the edit button and false as the third argument
        /// instead of the back button and true. The instance is returned so the caller can toggle
        /// AdatlapControlVisible later.
        /// </summary>
        public static GyHivCommon addHatarozatAndAdatlapButton(object page, WinIKSZ MyMasterPage,
            params BrowseControl[] controls)
        {
            GyHivCommon add = new GyHivCommon();
            add.addAdatlapButton(page, MyMasterPage);
            MyMasterPage.getMasterControl().addPlusControls(add.AdatlapControl,
                MyMasterPage.getMasterControl().getEditButton(), false, true);
            return add;
        }

        /// <summary>
        /// Panel-ek és usercontrol-ok láthatóságá kezelése
        /// </summary>
        ///         
        /// <returns>A 'Mehet' gomb láthatósága</returns>
        public static bool setPanelAndUserControlsVisibilities(UgyAdatFej MyUgyAdatFej,
            HatarozatAdatok MyHatarozatAdatai, MegszAdatai MyMegszAdatai, Panel Adatok1Panel,
            TabPanel TabPanelFelulvizsgalat = null, TabPanel TabPanelSzuloiFJog = null)
        {
            // Editable when the case is marked CsakHivatalbol or is not rejected. Example: a
            // rejected case that is not CsakHivatalbol gives false, which disables both data
            // panels and Adatok1Panel, hides both tabs and returns false for the 'Mehet' button.
            // Null arguments are skipped, except MyUgyAdatFej, which is required.
            bool boo = MyUgyAdatFej.CsakHivatalbol || !MyUgyAdatFej.isElutasitva;
            if (MyHatarozatAdatai != null) MyHatarozatAdatai.AdatPanel.Enabled = boo;
            if (MyMegszAdatai != null) MyMegszAdatai.AdatPanel.Enabled = boo;
            if (Adatok1Panel != null) Adatok1Panel.Enabled = boo;
            if (TabPanelFelulvizsgalat != null) TabPanelFelulvizsgalat.Visible = boo;
            if (TabPanelSzuloiFJog != null) TabPanelSzuloiFJog.Visible = boo;
            return boo;
        }
        /// <summary>
        /// Matches each column's SortExpression by prefix. The else-if chain lets the first
        /// matching prefix win; for example "Szul..." and "SSzu..." both become "Szül.idő" at 70
        /// px. Columns with no match keep their header text.
        /// </summary>
        public static void setGridMegnevezesek(GridView g)
        {
            foreach (DataControlField d in g.Columns)
            {
                if (d.SortExpression.StartsWith("Ugyf")) { d.HeaderText = "Ügyfél neve"; d.ItemStyle.Width = Unit.Pixel(125); }
                else if (d.SortExpression.StartsWith("SSzu") || d.SortExpression.StartsWith("Szul")) { d.HeaderText = "Szül.idő"; d.ItemStyle.Width = Unit.Pixel(70); }
                else if (d.SortExpression.StartsWith("EAll")) { d.HeaderText = "Eljárás állapota"; d.ItemStyle.Width = Unit.Pixel(110); }
                else if (d.SortExpression.StartsWith("Datu")) { d.HeaderText = "Beérk. időpont"; d.ItemStyle.Width = Unit.Pixel(120); }
                else if (d.SortExpression.StartsWith("Leza")) { d.HeaderText = "Lezárás dátuma"; d.ItemStyle.Width = Unit.Pixel(120); }
                else if (d.SortExpression.StartsWith("Elut")) { d.HeaderText = "Határozat típusa"; d.ItemStyle.Width = Unit.Pixel(135); }
                else if (d.SortExpression.StartsWith("Ugyi")) { d.HeaderText = "Ügyiratszám"; d.ItemStyle.Width = Unit.Pixel(100); d.ItemStyle.Font.Size = FontUnit.Parse("9px"); }
                else if (d.SortExpression.StartsWith("Indi")) { d.HeaderText = "Eljárás indítása"; d.ItemStyle.Width = Unit.Pixel(120); }
            }
            // Centres every column, including those with no matching prefix.
            MindKozepreRendez(g);
        }
        static void MindKozepreRendez(GridView GridViewData)
        {
            foreach (DataControlField d in GridViewData.Columns)
            { d.ItemStyle.HorizontalAlign = HorizontalAlign.Center; };
        }

        /// <summary>
        /// With CsakHaNull true, the extra condition leaves an already stored NagykoruvaValas
        /// untouched. Example: an empty dt with CsakHaNull true writes null only where the value is
        /// already null, so nothing changes in effect. A null ugyfelid is sent as DBNull, and the
        /// comparison with NULL matches no row under SQL Server's default null handling.
        /// </summary>
        public static void setNagykoru(string ugyfelid, string dt, bool CsakHaNull = true)
        {
            string add = string.Empty;
            if (CsakHaNull) add = " and NagykoruvaValas is null";
            if (!string.IsNullOrEmpty(dt))
            {
                DBFuncs.execSql(string.Format(@"update szeugyfel set NagykoruvaValas = @dt where ugyfelid=@ugyfelid {0}", add),
                    new SqlParameter[] { new SqlParameter("@dt", dt), new SqlParameter("@ugyfelid", (object)ugyfelid ?? DBNull.Value) });
            }
            else DBFuncs.execSql(string.Format(@"update szeugyfel set NagykoruvaValas = null where ugyfelid=@ugyfelid {0}", add),
                new SqlParameter[] { new SqlParameter("@ugyfelid", (object)ugyfelid ?? DBNull.Value) });
        }

        public static readonly string VALG_INSALAPDATA = "InsAlapData";
        public static readonly string VALG_NOTHING = "NOTHING";
        /// <summary>
        /// Runs only on the first load, so the list is not rebuilt on postbacks. "order by 2" sorts
        /// by the second selected column, DolgozoNev.
        /// </summary>
        public static void fillUgyintField(Label LabelUgyintID, DropDownList DropDownListUgyintID, bool IsPostBack = false)
        {
            if (IsPostBack) return;
            Control_Functions.fillControl(DropDownListUgyintID,
                      "select DolgozoID,DolgozoNev from Dolgozo order by 2",
                      "DolgozoID", "DolgozoNev", true);
            LabelUgyintID.Text = "Ügyintéző:";
        }
        /// <summary>
        /// Selects the logged-in worker. Any failure, such as a connection error or an ID missing
        /// from the list, falls back to the first item; if that also fails, the exception is
        /// swallowed and the selection is left as it was.
        /// </summary>
        public static void resetUgyintField(DropDownList DropDownListUgyintID)
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection MyConnection = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!MyConnection.State.Equals(System.Data.ConnectionState.Open)) { MyConnection.Open(); }
                    DropDownListUgyintID.SelectedValue = Ugyintezo.GetLoggedDolgozoID(DropDownListUgyintID.Page, MyConnection);
                }
            }
            catch (Exception)
            {
                try { DropDownListUgyintID.SelectedIndex = 0; }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Builds the column name from num and the table name from table. Example: num 2, table
        /// "X", id 5 gives "select Kepviselo2ID from X where ID = 5". Returns -2 when there is no
        /// row or the value is null or empty.
        /// </summary>
        public static int GetKepviseloFromTable(int num, string table, int id)
        {
            DataRowCollection rows = DBFuncs.getValueFromSql<System.Data.DataRowCollection>(
                  string.Format("select Kepviselo{0}ID from {1} where ID = {2}", num, table, id), null,
                  null);
            if (rows == null) return -2;
            if (rows.Count == 0) return -2;
            if (string.IsNullOrEmpty(rows[0][0].ToString())) return -2;
            return Int32.Parse(rows[0][0].ToString());
        }
        /// <summary>
        /// Same lookup for UgyfelID, but a missing row or empty value yields 0 instead of -2.
        /// </summary>
        public static int GetUgyfelFromTable(string table, int id)
        {
            DataRowCollection rows = DBFuncs.getValueFromSql<System.Data.DataRowCollection>(
                  string.Format("select UgyfelID from {0} where ID = {1}", table, id), null,
                  null);
            return Int32.Parse((rows == null || rows.Count == 0 || string.IsNullOrEmpty(rows[0][0].ToString())) ? "0" : rows[0][0].ToString());
        }
        /// <summary>
        /// plusz is appended directly after "aktiv=1", so it has to begin with a connective such as
        /// "and". At least one row must come back; Next(0, Count) then picks an index from 0 to
        /// Count-1.
        /// </summary>
        public static string getRandomUgyfel(string plusz="")
        {
            DataRowCollection rows = DBFuncs.getValueFromSql<System.Data.DataRowCollection>(
                  @"select top 100 ugyfelid from SzeUgyfel where aktiv=1 "+plusz, null,
                  null);
            System.Random rnd = new Random();
            return rows[rnd.Next(0, rows.Count)][0].ToString();
        }

        /// <summary>
        /// Legal-entity lookup pages filtered by TIPUS; every URL here and below opens with
        /// MODAL=1.
        /// </summary>
        public static readonly string PAGE_GYAMHAT = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Hatsg_/_Gymhatsg&MODAL=1";
        public static readonly string PAGE_BIROSAG = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Hatsg_/_Brsg&MODAL=1";
        public static readonly string PAGE_ISKOLA = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Kltsgvetsi_int._/_Iskola&MODAL=1";
        public static readonly string PAGE_OVODA = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Kltsgvetsi_int._/_voda&MODAL=1";
        public static readonly string PAGE_KOLLEGIUM = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Kltsgvetsi_int._/_Kollgium&MODAL=1";
        public static readonly string PAGE_GYERMEKOTTHON = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Gyermekotthon&MODAL=1";
        public static readonly string PAGE_FOGYOTTHONA = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Fogyatkosok_s_pszichitriai_betegek_otthona&MODAL=1";
        public static readonly string PAGE_BV_JAVITOINT = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?TIPUS=Kltsgvetsi int._/_BV intzet&MODAL=1";

        public static readonly string PAGE_CSALADOK = "../../../pages/WinIKSZ_Szoc/kodtarak/Csalad.aspx?MODAL=1";
        public static readonly string PAGE_CSALADSELECT = "../../../pages/WinIKSZ_Szoc/kodtarak/CsaladSelect.aspx?MODAL=1";
        /// <summary>
        /// The same client page opened with different PARS_TIPUSID letters.
        /// </summary>
        public static readonly string PAGE_NEMHIVATASOSGYAM = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=B&MODAL=1";
        public static readonly string PAGE_HIVATASOSGYAM = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=F&MODAL=1";
        public static readonly string PAGE_KEPVISELO = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=K&MODAL=1";
        public static readonly string PAGE_GONDNOK = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=A&MODAL=1";
        public static readonly string PAGE_UGYINT = "../../../pages/WinIKSZ_kodtar/Ugyintezo.aspx?tipusid=11&MODAL=1";
        public static readonly string PAGE_CSALADG = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=C&MODAL=1";
        public static readonly string PAGE_ANYAKONYV = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=E&MODAL=1";
        public static readonly string PAGE_GYERMEKMOTTHONVEZETO = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=H&MODAL=1";
        public static readonly string PAGE_VEDONO = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=O&MODAL=1";
        public static readonly string PAGE_GYERMEKORVOS = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=P&MODAL=1";
        public static readonly string PAGE_PARTFOGO = "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=G&MODAL=1";
        public static readonly string PAGE_ROKONIAG = "../../../pages/WinIKSZ_Szoc/kodtarak/RokoniAg.aspx?MODAL=1";
        public static readonly string PAGE_UGYFEL = "../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1";
        public static readonly string PAGE_CHILD = "../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1&PARS_TIPUSID=L";
        public static readonly string PAGE_JOGISZ = "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1";

        /// <summary>
        /// Key column and table names used in pairs by the lookup pages; PK_UGYFEL and PK_JOGISZ
        /// carry a table alias prefix.
        /// </summary>
        public static readonly string PK_UGYFEL = "U.UgyfelID";
        public static readonly string PK_JOGISZ = "jsz.JogiSzemelyID";
        public static readonly string PK_UGYINT = "DolgozoID";
        public static readonly string PK_TELEPULESID = "TelepulesID";
        public static readonly string PK_UTCAID = "UtcaID";

        public static readonly string TABLE_UGYFEL = "SzeUgyfel";
        public static readonly string TABLE_JOGISZ = "JogiSzemely";
        public static readonly string TABLE_UGYINT = "Dolgozo";
        public static readonly string TABLE_CSALADOK = "GyHivCsaladTag";
        public static readonly string TABLE_CSALADOKMAIN = "GyHivCsalad";
        public static readonly string TABLE_TELEPULES = "CimTelepules";
        public static readonly string TABLE_UTCA = "CimUtca";
        
        public static readonly string TXT_SZERK = "Szerkesztés";
        public static readonly string TXT_UPD = "Frissítés";
        public static readonly string TXT_MAGYARALLAMP = "MAGYAR";

        /// <summary>
        /// The placeholders are reversed: the first format argument fills the select list ({0}) and
        /// the second fills the column list ({1}).
        /// </summary>
        public static readonly string SQL_INS_ESEMENY = @"insert into GyHivEsemenyMain ({1}) select {0}";
        /// <summary>
        /// Returns only relations flagged as within the family, in their Sorrend order.
        /// </summary>
        public static readonly string SQL_FILL_ROKONIAG = @"select id, MEGNEVEZES from SzeRokoniAg where isInFamily=1 order by Sorrend";
        public static readonly string NULLDATE = @"1900.01.01";

        /// <summary>
        /// Scans every type in every loaded assembly that is assignable to IIntezkedesMain, and
        /// returns the name of the first one that the object's own type is, derives from or
        /// implements. Returns null when nothing matches. The search runs again on each print
        /// click.
        /// </summary>
        static string getClassNameOfInterface(object obj)
        {
            Type intgyerm = typeof(IIntezkedesMain);

            IEnumerable<Type> css =
                from s in AppDomain.CurrentDomain.GetAssemblies().ToList()
                from p in s.GetTypes()
                where intgyerm.IsAssignableFrom(p)
                select p;

            foreach (Type cs_gyerm in css)
            {
                // IIntezkedesMain itself starts with "II", so this skips the interface and any
                // type named the same way. If a base class and a derived class both match, the one
                // enumerated first is returned.
                if (cs_gyerm.Name.StartsWith("II")) continue;
                if (cs_gyerm.IsAssignableFrom(obj.GetType()))
                {
                    return cs_gyerm.Name;
                }
            }
            return null;
        }
    }
}
