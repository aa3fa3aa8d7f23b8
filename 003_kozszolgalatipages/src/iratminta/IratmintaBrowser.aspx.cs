/*
 * Lists the document templates from the Iratminta table that the current user may see, and either
 * shows a template as stored or fills it with case data and opens the result. The static call
 * methods pack the caller's ids into a Hashtable with initParams and open this page in a popup;
 * the silent variant fills one template by name without showing the page. On first load Page_Load
 * fills the two dropdowns, then setSDIratmintak puts the filters into SQL_MASTER and binds the
 * grid. Selecting a row runs CreateAndShowIrat and editing a row runs ShowIratSablon, both through
 * runOpenFile. Template content is kept as a disk file once it has been written out from the
 * database, and ClearDBContent then blanks the database copy.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_BerLak.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

#endregion

namespace kozszolgalati.pages.iratminta
{
    public partial class IratmintaBrowser : System.Web.UI.Page
    {
        /// <summary>
        /// Query-string keys. initParams writes them and the page reads them back through
        /// Request.Params, so a caller and this page must use the same constant for the same id.
        /// </summary>
        public static readonly string PARAM_UGYFELID = "PARAM_UGYFELID";
        public static readonly string PARAM_TAMOGATASID = "PARAM_TAMOGATASID";
        public static readonly string PARAM_ELLFORMAID = "PARAM_ELLFORMAID";
        public static readonly string PARAM_KERELEMID = "PARAM_KERELEMID";
        public static readonly string PARAM_DOLGOZOID = "PARAM_DOLGOZOID";
        public static readonly string PARAM_INTEZKEDESID = "PARAM_INTEZKEDESID";
        public static readonly string PARAM_POSTAZOID = "PARAM_POSTAZOID";
        public static readonly string PARAM_METAADATID = "PARAM_METAADATID";
        public static readonly string PARAM_INTEZKEDESTYPE = "PARAM_INTEZKEDESTYPE";

        /// <summary>
        /// Keys for the BerLak path. PARAM_ELLENORZESID and PARAM_HIBABEJELENTO also decide which
        /// template group dataSourceCharge forces.
        /// </summary>
        public static readonly string PARAM_LAKASID = "PARAM_LAKASID";
        public static readonly string PARAM_PALYAZATID = "PARAM_PALYAZATID";
        public static readonly string PARAM_BERLESID = "PARAM_BERLESID";
        public static readonly string PARAM_ELLENORZESID = "PARAM_ELLENORZESID";
        public static readonly string PARAM_HIBABEJELENTO = "PARAM_HIBABEJELENTO";

        // TaskMgr
        public static readonly string PARAM_TASKMANAGER = "PARAM_TASKMANAGER";
        /// <summary>
        /// Base name passed to FileStoreTemp.store together with ".rtf" to get a temp file name for
        /// template content.
        /// </summary>
        private static readonly string SABLON = "irat_sablon";
        /// <summary>
        /// {0} is the template id. The content is read from the iratminta column, which
        /// ClearDBContent later overwrites with '_'.
        /// </summary>
        private static readonly string SQL_IRATSELECT = "SELECT iratminta FROM iratminta WHERE iratmintaid={0}";

        /// <summary>
        /// Placeholders: {0} is the module filter or the EllatasID filter, {1} is the name filter
        /// from Searching, {2} and {3} are the user and organisation ids passed to
        /// isIratmintaJogok, {4} is the group filter and {5} is the file type filter. History comes
        /// from the template's group and is 0 when the template has no group. ORDER BY 2 sorts by
        /// IratmintaNev.
        /// </summary>
        private static readonly string SQL_MASTER = @"SELECT IratmintaID, IratmintaNev
                ,CASE Association
                  WHEN '' then ''
                  WHEN 'W' then '../../images_elemek/word_icon.jpg'
                  WHEN 'L' then '../../images_elemek/LibreOffice1.jpg'
                  ELSE ''
                END AssociationIMG
                , CASE WHEN CsoportID IS NOT NULL 
                       THEN (SELECT History FROM IratmintaCsoport CSOP WHERE CSOP.ID=I.CsoportID ) 
                       ELSE CAST(0 AS BIT) END AS History
            FROM [dbo].[Iratminta] I
            WHERE (Aktiv=1) {0}{4}{5} AND (dbo.isIratmintaJogok({2},{3}, JogVisible_User, JogVisible_Szervezet) = 1) {1} 
            ORDER BY 2;";

        /// <summary>
        /// Resolved again on each access. It is only used for getSzervezetID when the list query is
        /// built.
        /// </summary>
        private Reg reg
        {
            get { return Reg.getCurrentReg(Page); }
        }

        /// <summary>
        /// The session value under SESSION_IRATCONNECTION is the name of a connectionStrings entry,
        /// not a connection string. It must be set, or the ToString call throws.
        /// </summary>
        public void SetConnection(object sender, EventArgs e)
        {
            (sender as SqlDataSource).ConnectionString = ConfigurationManager.ConnectionStrings[
                Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString;
        }

        /// <summary>
        /// Same lookup as SetConnection, applied to a TextBoxInPairs sender.
        /// </summary>
        protected void SetConnectionPairs(object sender, EventArgs e)
        {
            (sender as TextBoxInPairs).SqlConnection = ConfigurationManager.ConnectionStrings[
                Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString;
        }

        /// <summary>
        /// Same connection string lookup, used for the dropdown load in Page_Load.
        /// </summary>
        private string IratmintaConnectionString
        {
            get
            {
                return
                    ConfigurationManager
                        .ConnectionStrings[Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()]
                        .ConnectionString;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Paging and sorting are turned off on every request, so the grid always shows all
            // matching rows in the query's order.
            GVIratminta.AllowPaging = false;
            GVIratminta.AllowSorting = false;
            // Dropdowns are filled only on the first request; on postbacks their items and
            // selection come back from view state.
            if (!IsPostBack)
            {
                dataSourceCharge();
                using (
                    var con = new SqlConnection(IratmintaConnectionString))
                {
                    // The connection is new and therefore closed, so this check always opens it
                    // before the group query runs.
                    if (!con.State.Equals(ConnectionState.Open)) {con.Open();}
                    dataSourceCharge(con);
                }

                // The History checkbox is both shown and checked exactly when
                // IratmintaIntezo.isHistory is true.
                GraphicalCheckBoxHistory.Visible = GraphicalCheckBoxHistory.Checked = IratmintaIntezo.isHistory;
            }
            
            // This runs on every request, so the History column stays hidden on postbacks as well.
            if (!GraphicalCheckBoxHistory.Visible) {GVIratminta.SetColumnHidden(new string[]{"History"});}
            

            // The two command columns are added only while the grid has fewer than five columns.
            // This keeps them from being added a second time when Columns already holds them.
            if (GVIratminta.Columns.Count < 5)
            {
                var buttons = new CommandField
                {
                    ShowSelectButton = true,
                    ShowEditButton = false,
                    ButtonType = ButtonType.Image,
                    SelectImageUrl = StringFunctions.getMappedPath(@"images_elemek", @"STR_TEXT_24.png"),
                    HeaderText = @"Irat megnyitása",
                    ItemStyle = {HorizontalAlign = HorizontalAlign.Center, Width = Unit.Pixel(30)},
                    UpdateText = "",
                    CancelText = "",
                    Visible = true
                };
                // Inserted at index 1, right after the first column. Its select button raises
                // SelectedIndexChanged, which runs CreateAndShowIrat.
                GVIratminta.Columns.Insert(1, buttons);

                var buttons2 = new CommandField
                {
                    ShowSelectButton = false,
                    ShowEditButton = true,
                    ButtonType = ButtonType.Image,
                    EditImageUrl = StringFunctions.getMappedPath(@"images_elemek", @"KSZH_SEARCH_24_24.png"),
                    HeaderText = @"Sablon megtekintése",
                    ItemStyle = {HorizontalAlign = HorizontalAlign.Center, Width = Unit.Pixel(30)},
                    UpdateText = "",
                    CancelText = "",
                    Visible = true
                };
                // Appended as the last column. Its edit button raises RowEditing, which
                // ShowIratSablon cancels and turns into a template preview.
                GVIratminta.Columns.Add(buttons2);
            }

            ILBBezaras.setEvent(OnBezaras);

            // Handlers attached in code are not kept across requests, so they are attached on each
            // load, before the postback events fire.
            GVIratminta.RowEditing += ShowIratSablon;
            GVIratminta.SelectedIndexChanged += CreateAndShowIrat;

            // The error text is cleared on every request, so a message from runOpenFile shows only
            // on the request that caused it.
            LabelError.Text = "";

            // The initial bind uses no name filter. On postbacks the grid is rebound only by
            // Searching and SearchCanceling.
            if (IsPostBack) return;
            setSDIratmintak(string.Empty);
            SDIratmintak.DataBind();
            GVIratminta.DataBind();
        }

        #region statics

        /// <summary>
        /// Every key is always filled: a missing id becomes 0 and a missing IntezkedesMain becomes
        /// "0". This lets CreateAndShowIrat int.Parse each value without a missing-key case. The
        /// page argument is not read.
        /// </summary>
        private static Hashtable initParams(Page page, int? ugyfelid = null, int? ellformaid = null,
            int? tamogatasid = null, int? kerelemid = null, int? dolgozoid = null,
            int? intezkedesid = null, int? PostazoID = null, int? MetaadatID = null,
            string IntezkedesMain = null, int? PalyazatID = null, int? BerlesID = null,
            int? LakasID = null, int? EllenorzesID = null, int? HibaBejelentoID = null, List<string> TaskID = null)
        {
            Hashtable param = new Hashtable();
            param[PARAM_UGYFELID] = ugyfelid.HasValue ? ugyfelid : 0;
            param[PARAM_ELLFORMAID] = ellformaid.HasValue ? ellformaid : 0;
            param[PARAM_TAMOGATASID] = tamogatasid.HasValue ? tamogatasid : 0;
            param[PARAM_KERELEMID] = kerelemid.HasValue ? kerelemid : 0;
            param[PARAM_DOLGOZOID] = dolgozoid.HasValue ? dolgozoid : 0;
            param[PARAM_INTEZKEDESID] = intezkedesid.HasValue ? intezkedesid : 0;

            param[PARAM_POSTAZOID] = PostazoID.HasValue ? PostazoID : 0;
            param[PARAM_METAADATID] = MetaadatID.HasValue ? MetaadatID : 0;

            param[PARAM_INTEZKEDESTYPE] = IntezkedesMain != null ? IntezkedesMain : 0.ToString();

            param[PARAM_LAKASID] = LakasID.HasValue ? LakasID : 0;
            param[PARAM_PALYAZATID] = PalyazatID.HasValue ? PalyazatID : 0;
            param[PARAM_BERLESID] = BerlesID.HasValue ? BerlesID : 0;
            param[PARAM_ELLENORZESID] = EllenorzesID.HasValue ? EllenorzesID : 0;
            param[PARAM_HIBABEJELENTO] = HibaBejelentoID.HasValue ? HibaBejelentoID : 0;
            // Task ids are joined with ';', so ["12","15"] gives "12;15". An empty list gives "",
            // and a null list gives 0; dataSourceCharge treats both "" and "0" as having no task.
            if (TaskID != null)
            {
                param[PARAM_TASKMANAGER] = "";
                for (int i = 0; i < TaskID.Count; i++)
                {
                    param[PARAM_TASKMANAGER] += TaskID[i].ToString();
                    if (i < TaskID.Count - 1) { param[PARAM_TASKMANAGER] += ";"; }
                }
            }
            else
            {
                param[PARAM_TASKMANAGER] = 0;
            }

            return param;
        }

        /// <summary>
        /// Matches the two parameterless overloads, so runOpenFile can wrap either of them in the
        /// same file-not-found handling.
        /// </summary>
        private delegate void OpenFiles();

        /// <summary>
        /// Only a missing directory or a missing file is caught. Either one shows the upload
        /// message and hides the download link that CreateAndShowIrat has just shown. Any other
        /// exception propagates.
        /// </summary>
        private void runOpenFile(OpenFiles OpenFile)
        {
            try
            {
                OpenFile();
            }
            catch (DirectoryNotFoundException)
            {
                LabelError.Text = @"Nincs feltöltött iratminta állomány, kérem töltse fel a Törzsadatok/Iratminták menüpontba";
                DivHyperLinkDownload.Visible = false;
            }
            catch (FileNotFoundException)
            {
                LabelError.Text = @"Nincs feltöltött iratminta állomány, kérem töltse fel a Törzsadatok/Iratminták menüpontba";
                DivHyperLinkDownload.Visible = false;
            }
        }

        /// <summary>
        /// Cancelling keeps the row out of edit mode. Setting SelectedIndex lets the parameterless
        /// overload read the row's SelectedValue, and setting it in code does not raise
        /// SelectedIndexChanged, so no document is generated.
        /// </summary>
        private void ShowIratSablon(object sender, GridViewEditEventArgs e)
        {
            e.Cancel = true;
            GVIratminta.SelectedIndex = e.NewEditIndex;
            // The method group resolves to the parameterless ShowIratSablon overload through the
            // OpenFiles delegate.
            runOpenFile(ShowIratSablon);
        }

        private void CreateAndShowIrat(object sender, EventArgs e)
        {
            runOpenFile(CreateAndShowIrat);
        }

        private void OnBezaras(object sender, EventArgs e)
        {
            PageAndBrowserFunctions.windowClosePage(Page);
        }

        /// <summary>
        /// '%' is appended to the search text, so the name filter matches by prefix: "Hat" matches
        /// names that start with "Hat". The dropdown filters are applied again by setSDIratmintak.
        /// </summary>
        protected void Searching(object sender, EventArgs e)
        {
            setSDIratmintak(
                StringFunctions.SqlStringAndWhereFunctions.buildANDLike("IratmintaNev",
                    TextBoxSearch.Text + "%"));
            SDIratmintak.DataBind();
            GVIratminta.DataBind();
        }

        protected void SearchCanceling(object sender, EventArgs e)
        {
            // Each visible, non-empty dropdown goes back to its first item, which setSDIratmintak
            // treats as no specific choice.
            if (InputDropDownCsoport.Visible && InputDropDownCsoport.Items.Count > 0) { InputDropDownCsoport.SelectedIndex = 0; }
            if (InputDropDownAllomanyTip.Visible && InputDropDownAllomanyTip.Items.Count > 0) { InputDropDownAllomanyTip.SelectedIndex = 0; }

            TextBoxSearch.Text = string.Empty;
            setSDIratmintak(string.Empty);
            SDIratmintak.DataBind();
            GVIratminta.DataBind();
        }

        /// <summary>
        /// Looks up the template by EllatasID and by name, ignoring case; single quotes in the name
        /// are doubled. The first cell of the first row is used, so a name with no match throws.
        /// The template is then written to disk if needed, filled and opened, all without showing
        /// the browser page.
        /// </summary>
        public static void callIratmintaBrowserSilent(Page page, int? ugyfelid = null, int? ellformaid = null,
            int? tamogatasid = null, int? kerelemid = null, int? dolgozoid = null,
            int? intezkedesid = null, int? PostazoID = null, int? MetaadatID = null,
            string IntezkedesMain = null,string IratmintaNeve="")
        {
            Hashtable param = initParams(page, ugyfelid, ellformaid, tamogatasid, kerelemid, dolgozoid, intezkedesid,
                PostazoID, MetaadatID, IntezkedesMain);

            var iratmintaID = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(
                            new SqlConnection(ConfigurationManager.ConnectionStrings[
                                page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()]
                                .ConnectionString),
                            string.Format(@"select IratmintaID from Iratminta where EllatasID={0} and lower(IratmintaNev)= lower('{1}')"
                                                    , ellformaid, (IratmintaNeve ?? "").Replace("'", "''")), null, null, true)[0][0].ToString();

            // Temp file name used only to stage the database content before it is copied to the
            // template's disk location.
            var fiknev = FileStoreTemp.store(page, SABLON, ".rtf");
            var fajlnev = IratmintaIntezo.GetIratmintaFile(page, iratmintaID);

            // ha file sablon lementése... aztán beillesztése.
            if (!File.Exists(fajlnev))
            {
                // sáblon lementése (file temp mappba
                StringFunctions.SaveCorrectFile(
                    $@"{page.Request.PhysicalApplicationPath}{FileStoreTemp.DIR_TEMP}\{fiknev}",
                    DBFuncs.getValueFromSqlCon<string>(
                        new SqlConnection(ConfigurationManager.ConnectionStrings[
                            page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()]
                            .ConnectionString),
                        string.Format(SQL_IRATSELECT, iratmintaID), null, "iratminta", false),
                    Fuggvenyek.Constants.CodePage.windows_1250);

                // The target folder is created on demand, because File.Copy does not create
                // missing directories.
                if (!Directory.Exists(Path.GetDirectoryName(fajlnev))) {Directory.CreateDirectory(Path.GetDirectoryName(fajlnev));}

                // file temp áthelyezése a megfelelő helyre
                File.Copy($@"{page.Request.PhysicalApplicationPath}{FileStoreTemp.DIR_TEMP}\{fiknev}", fajlnev);

                // The database copy is blanked only once the disk file is confirmed to exist, so
                // the content is never lost from both places.
                if (File.Exists(fajlnev)) { ClearDBContent(page, iratmintaID); }
            }

            // SESSION_MODULID is stored as a string and parsed here. Null ids are passed as 0
            // through default(int).
            IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileStatic(page, int.Parse(iratmintaID),
                int.Parse((string)page.Session[KSZH_Future.SESSION_MODULID]), ugyfelid ?? default(int), true,
                kerelemid ?? default(int), tamogatasid ?? default(int), dolgozoid ?? default(int),
                intezkedesid ?? default(int), PostazoID ?? default(int), MetaadatID ?? default(int),
                IntezkedesMain, null);
        }

        /// <summary>
        /// Opens this page in a 900 by 400 popup, with the ids from initParams in the query string.
        /// </summary>
        public static void callIratmintaBrowser(Page page, int? ugyfelid = null, int? ellformaid = null,
            int? tamogatasid = null, int? kerelemid = null, int? dolgozoid = null,
            int? intezkedesid = null, int? PostazoID = null, int? MetaadatID = null,
            string IntezkedesMain = null)
        {
            Hashtable param = initParams(page, ugyfelid, ellformaid, tamogatasid, kerelemid, dolgozoid, intezkedesid,
                PostazoID, MetaadatID, IntezkedesMain);
            PageAndBrowserFunctions.popupNewPageSt(page,
                StringFunctions.getMappedPath(@"pages/iratminta/", @"IratmintaBrowser.aspx", param), 900, 400, '1', '0',
                '0');
        }

        public static void callIratmintaBrowserBerLak(Page page, int? ugyfelid = null,
            int? PalyazatID = null, int? BerlesID = null, int? LakasID = null, int? UgyintezoID = null,
            int? EllenorzesID = null, int? HibabejelentoID = null)
        {
            // UgyintezoID is sent as the dolgozo id, which the history insert in CreateAndShowIrat
            // later reads through PARAM_DOLGOZOID.
            Hashtable param = initParams(page, ugyfelid, dolgozoid: UgyintezoID, LakasID: LakasID,
                PalyazatID: PalyazatID, BerlesID: BerlesID, EllenorzesID: EllenorzesID,
                HibaBejelentoID: HibabejelentoID);
            PageAndBrowserFunctions.popupNewPageSt(page,
                StringFunctions.getMappedPath(@"pages/iratminta/", @"IratmintaBrowser.aspx", param), 900, 400, '1', '0',
                '0');
        }


        public static void callIratmintaBrowserTasks(Page page, List<string> Taskids)
        {
            // The ellformaid is fixed at 1. The task id list goes into PARAM_TASKMANAGER, which
            // makes dataSourceCharge force the TaskMgr group.
            Hashtable param = initParams(page, ellformaid: 1, TaskID: Taskids);
            PageAndBrowserFunctions.popupNewPageSt(page,
                StringFunctions.getMappedPath(@"pages/iratminta/", @"IratmintaBrowser.aspx", param), 900, 400, '1', '0',
                '0');
        }

        #endregion

        /// <summary>
        /// Builds the group filter. If the list has a single item with a value, that group is used.
        /// If an item after the first is selected, that group is used. Otherwise the filter covers
        /// ungrouped templates and every listed group: items "", 3 and 7 give " AND (CsoportID IS
        /// NULL OR CsoportID IN (3,7))". A hidden dropdown adds no filter.
        /// </summary>
        private void setSDIratmintak(string namewhere)
        {
            string whereFromDropDown = "";
            if (InputDropDownCsoport.Visible)
            {
                if (InputDropDownCsoport.Items.Count == 1 && !string.IsNullOrEmpty(InputDropDownCsoport.Value))
                {
                    whereFromDropDown = $" AND CsoportID={InputDropDownCsoport.Value}";
                }
                else if (InputDropDownCsoport.SelectedIndex > 0)
                {
                    whereFromDropDown = $" AND CsoportID={InputDropDownCsoport.Value}";
                }
                else
                {
                    var csoportIDs = "";
                    foreach (ListItem item in InputDropDownCsoport.Items)
                    {
                        if (!string.IsNullOrEmpty(item.Value)) { csoportIDs += $",{item.Value}"; }
                    }
                    // If no item has a value, csoportIDs stays empty and no group filter is added.
                    if (!string.IsNullOrEmpty(csoportIDs)) { whereFromDropDown = $" AND (CsoportID IS NULL OR CsoportID IN ({csoportIDs.TrimStart(new char[] { ',' })}))"; }
                }
            }

            int ellatasID;
            // A missing or non-numeric PARAM_ELLFORMAID leaves ellatasID at 0.
            int.TryParse(Request.Params[PARAM_ELLFORMAID], out ellatasID);

            // In berlakas mode templates are filtered by module id. Otherwise they are filtered by
            // EllatasID and must have non-null content. For the file type filter a null
            // Association is compared as 'Q', and index 0 means no filter.
            SDIratmintak.SelectCommand = string.Format(SQL_MASTER,
                IratmintaIntezo.isBerlakas ? $" AND ModulID={Szoc.WinIKSZ.getModulIDStat().ToString()}" : $" AND EllatasID={ellatasID} AND Iratminta IS NOT NULL"
                ,namewhere, Szoc.WinIKSZ.getUserStatic(), reg.getSzervezetID(), whereFromDropDown,
                InputDropDownAllomanyTip.Visible && InputDropDownAllomanyTip.SelectedIndex > 0?$" AND ISNULL(Association,'Q')='{InputDropDownAllomanyTip.Value}'":"");
        }

        private void dataSourceCharge()
        {
            InputDropDownAllomanyTip.loadFromArray(IratmintaIntezo.AllomanyTip, true, @"");
        }

        /// <summary>
        /// Loads the group dropdown from IratmintaCsoport. A request id picks the group: ellenorzes
        /// comes before hibabejelento, which comes before task. With none of these, both special
        /// groups are left out.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            try
            {
                string tmpcont = Request.Params[PARAM_ELLENORZESID];
                bool hasEllenorzes = !string.IsNullOrEmpty(tmpcont) && !tmpcont.Equals(@"0");
                string tmpciKO = Request.Params[PARAM_HIBABEJELENTO];
                bool hasHibabele = !string.IsNullOrEmpty(tmpciKO) && !tmpciKO.Equals(@"0");
                string tmpListaID = Request.Params[PARAM_TASKMANAGER];
                bool hasTaskId = !string.IsNullOrEmpty(tmpListaID) && !tmpListaID.Equals(@"0");
                string whereCsoport = "";
                if (hasEllenorzes)
                {
                    whereCsoport = " AND Megnevezes='Bérlemény ellenőrzés'";
                }
                else if (hasHibabele)
                {
                    whereCsoport = " AND Megnevezes='Hibabejelentő'";
                }
                else if (hasTaskId)
                {
                    whereCsoport = " AND Megnevezes ='TaskMgr'";
                }
                else
                {
                    whereCsoport = " AND Megnevezes NOT IN ('Bérlemény ellenőrzés','Hibabejelentő')";
                }
                // (Modul & bit) = bit keeps groups whose Modul mask contains the current module's
                // bit. With bit 4, Modul 6 matches (6 & 4 = 4) and Modul 3 does not (3 & 4 = 0).
                var tmp = DBFuncs.getValueFromSqlCon<DataTable>(
                    con,
                    string.Format(@"SELECT Megnevezes,ID FROM IratmintaCsoport WHERE (Modul & {0})={0} {1}",
                        WebIKSZ.GetModulBit(), whereCsoport));
                // When a specific group is forced, the list is loaded with the flag set to false
                // and item index 1 is then selected.
                InputDropDownCsoport.loadFromDataTable(tmp, !(hasEllenorzes || hasHibabele || hasTaskId), "");
                if (hasEllenorzes || hasHibabele || hasTaskId)
                {
                    InputDropDownCsoport.SelectedIndex = 1;
                }
            }
            catch (Exception)
            {
                // Any failure hides the dropdown. setSDIratmintak then skips the group filter,
                // because it checks Visible.
                InputDropDownCsoport.Visible = false;
            }
        }



        /// <summary>
        /// Shows the template without filling it. If the disk copy exists, it is copied to a fresh
        /// temp file, and a leftover temp file is deleted first because File.Copy will not
        /// overwrite. Otherwise the database content is written to temp and copied to the disk
        /// location for later use. This path does not call ClearDBContent.
        /// </summary>
        private void ShowIratSablon()
        {
            var file = FileStoreTemp.store(Page, SABLON, ".rtf");
            string filenamePath = IratmintaIntezo.GetIratmintaFile(Page, GVIratminta.SelectedValue.ToString());
            if (File.Exists(filenamePath))
            {
                var fullpath = IratmintaIntezo.GetIratmintaFile(Page, GVIratminta.SelectedValue.ToString());
                string filenameFullPath = $@"{Page.Request.PhysicalApplicationPath}\{FileStoreTemp.DIR_TEMP}\{file}";
                try { File.Delete(filenameFullPath); } catch (Exception){}
                File.Copy(fullpath, filenameFullPath);
            }
            else
            {
                // sáblon lementése (file temp mappba
                StringFunctions.SaveCorrectFile(
                    $@"{Page.Request.PhysicalApplicationPath}{FileStoreTemp.DIR_TEMP}\{file}",
                    DBFuncs.getValueFromSqlCon<string>(
                        new SqlConnection(SDIratmintak.ConnectionString),
                        string.Format(SQL_IRATSELECT, GVIratminta.SelectedValue), null, "iratminta", false),
                    Fuggvenyek.Constants.CodePage.windows_1250);
                
                // file temp áthelyezése a megfelelő helyre 
                if (!Directory.Exists(Path.GetDirectoryName(filenamePath))) {Directory.CreateDirectory(Path.GetDirectoryName(filenamePath));}
                File.Copy($@"{Page.Request.PhysicalApplicationPath}{FileStoreTemp.DIR_TEMP}\{file}",
                    filenamePath);
            }
            
            // The browser opens the temp copy, not the stored template file.
            Fuggvenyek.FileFunctions.popupNewStoredFile(Page,
                StringFunctions.getMappedPath(FileStoreTemp.DIR_TEMP, file));
        }


        /// <summary>
        /// The download link is shown first; runOpenFile hides it again if the template file cannot
        /// be found. Every id is read with int.Parse from Request.Params, so this relies on the URL
        /// carrying every key that initParams sets.
        /// </summary>
        private void CreateAndShowIrat()
        {

            HyperLinkDownload.Text = "Amennyiben nem indult el az automatikus letöltés, kérem kattintson ide.";
            DivHyperLinkDownload.Visible = true;


            string csere = "";
            string filenamePath = IratmintaIntezo.GetIratmintaFile(Page, GVIratminta.SelectedValue.ToString());
            if (File.Exists(filenamePath))
            {
                // Templates that are neither task-manager templates nor used in berlakas mode get
                // the standard fill, with all case ids taken from the query string.
                if (!IratmintaIntezo.isTaskMgr(int.Parse(GVIratminta.SelectedValue.ToString())) && !IratmintaIntezo.isBerlakas)
                {
                    csere = IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileStatic(Page, int.Parse(GVIratminta.SelectedValue.ToString()),
                        int.Parse((string)Session[KSZH_Future.SESSION_MODULID]), int.Parse(Request.Params[PARAM_UGYFELID]), true,
                        IntezkedesMain: Request.Params[PARAM_INTEZKEDESTYPE]
                        , kerelemid: int.Parse(Request.Params[PARAM_KERELEMID])
                        , felvetelid: int.Parse(Request.Params[PARAM_TAMOGATASID])
                        , Dolgozoid: int.Parse(Request.Params[PARAM_DOLGOZOID])
                        , IntezkedesID: int.Parse(Request.Params[PARAM_INTEZKEDESID])
                        , PostazoID: int.Parse(Request.Params[PARAM_POSTAZOID])
                        , MetaadatID: int.Parse(Request.Params[PARAM_METAADATID])
                        , EllFormaID: int.Parse(Request.Params[PARAM_ELLFORMAID])
                    );
                }
                else
                {

                    // Task-manager templates receive the ';'-joined task id list as it stands.
                    if (IratmintaIntezo.isTaskMgr(int.Parse(GVIratminta.SelectedValue.ToString())))
                    {
                        csere = IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileTaskStatic(Page, int.Parse(GVIratminta.SelectedValue.ToString()),
                          (int)IratmintaModulok.Task,
                          Request.Params[PARAM_TASKMANAGER].ToString()
                          );
                    }
                    else
                    {
                        csere = IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileBERLAKStatic(Page, int.Parse(GVIratminta.SelectedValue.ToString()),
                       int.Parse(Request.Params[PARAM_UGYFELID]), true,
                       PalyazatID: int.Parse(Request.Params[PARAM_PALYAZATID])
                       , BerlesID: int.Parse(Request.Params[PARAM_BERLESID])
                       , LakasID: int.Parse(Request.Params[PARAM_LAKASID])
                       , EllenorzesID: int.Parse(Request.Params[PARAM_ELLENORZESID])
                       , HibabejelentoID: int.Parse(Request.Params[PARAM_HIBABEJELENTO])
                       );

                        // Stays false if the grid row has no readable History value. A history row
                        // is then written only when both the row and the page checkbox say so.
                        bool hasHist = false;
                        try { hasHist = GVIratminta.GetCheckBoxFieldValue("History"); }
                        catch (Exception) { }

                        if (hasHist && GraphicalCheckBoxHistory.Checked)
                        {
                            var dt = DateTime.Now;
                            // ToFileTime gives a number that grows with the current time, which
                            // keeps each copied file name distinct.
                            var file = $"Iratminta_{dt.ToFileTime()}.rtf";
                            var sqlfileName = $"'{file}'";

                            var ellID = int.Parse(Request.Params[PARAM_ELLENORZESID]);
                            // Id 0 means no ellenorzes and is written as SQL null; the same
                            // applies to hib below.
                            var ell = ellID == 0 ? "null" : ellID.ToString();

                            var hibID = int.Parse(Request.Params[PARAM_HIBABEJELENTO]);
                            var hib = hibID == 0 ? "null" : hibID.ToString();

                            var berlesID = int.Parse(Request.Params[PARAM_BERLESID]);
                            int dolgozoID;

                            // History is recorded only when there is a nonzero berles id and a
                            // nonzero dolgozo id that parses.
                            if (berlesID != 0 && int.TryParse(Request.Params[PARAM_DOLGOZOID], out dolgozoID) && dolgozoID != 0)
                            {
                                try
                                {
                                    
                                    var stringConnecting = ConfigurationManager.ConnectionStrings[Page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString;
                                    var csbuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(stringConnecting);
                                    var dbicsorgNev = csbuilder.InitialCatalog;

                                    // csere points into the temp folder. The text after "temp"
                                    // plus one separator is the file name, so ".../temp/abc.rtf"
                                    // gives "abc.rtf".
                                    var filetemp = csere.Substring(csere.IndexOf("temp") + 5);
                                    var path = $@"{Page.Request.PhysicalApplicationPath}\temp\{filetemp}";
                                    // The copy is stored under BerLakasok.FILEDIR, in a subfolder
                                    // named after the database's InitialCatalog.
                                    var pathIndb = $@"{Page.Request.PhysicalApplicationPath}\{BerLakasok.FILEDIR}\{dbicsorgNev}\{file}";

                                    File.Copy(path, pathIndb);
                                }
                                catch (Exception)
                                {
                                    // If the copy fails, the history row is still written, with a
                                    // null Filename.
                                    sqlfileName = "null";
                                }


                                // INSERT ... SELECT over IratmintaCsoport adds a row only when the
                                // template's group has History=1. Otherwise no rows are selected
                                // and nothing is inserted.
                                var sqlInsert = $@"INSERT INTO BerLakHistory ( BerbeAdasID,IratmintaID,DolgozoID,EllenorzesID,HibabejelntoID,Filename) 
                              SELECT {berlesID},{int.Parse(GVIratminta.SelectedValue.ToString())},{dolgozoID},{ell},{hib},{sqlfileName} FROM IratmintaCsoport
                              WHERE ID IN (SELECT CsoportID FROM Iratminta WHERE IratmintaID={int.Parse(GVIratminta.SelectedValue.ToString())}) AND History=1";

                                try
                                {
                                    // Failures of the insert are swallowed, so the generated
                                    // document is still offered for download.
                                    DBFuncs.execSql(Page, sqlInsert, 0);
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }

                    }


                }

                
            }
            else
            {
                // With no disk copy, the database content is written straight to the template's
                // path, then the database copy is blanked. This branch always uses the standard
                // fill, whatever kind of template it is.
                if (!Directory.Exists(Path.GetDirectoryName(filenamePath))) {Directory.CreateDirectory(Path.GetDirectoryName(filenamePath));}
                StringFunctions.SaveCorrectFile(filenamePath,
                    DBFuncs.getValueFromSqlCon<string>(
                        new SqlConnection(SDIratmintak.ConnectionString),
                        string.Format(SQL_IRATSELECT, GVIratminta.SelectedValue), null, "iratminta", false),
                    Fuggvenyek.Constants.CodePage.windows_1250);
                if (File.Exists(filenamePath)) {ClearDBContent(Page, GVIratminta.SelectedValue.ToString());}

                csere = IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileStatic(Page, int.Parse(GVIratminta.SelectedValue.ToString()),
                        int.Parse((string)Session[KSZH_Future.SESSION_MODULID]), int.Parse(Request.Params[PARAM_UGYFELID]), true,
                        IntezkedesMain: Request.Params[PARAM_INTEZKEDESTYPE]
                        , kerelemid: int.Parse(Request.Params[PARAM_KERELEMID])
                        , felvetelid: int.Parse(Request.Params[PARAM_TAMOGATASID])
                        , Dolgozoid: int.Parse(Request.Params[PARAM_DOLGOZOID])
                        , IntezkedesID: int.Parse(Request.Params[PARAM_INTEZKEDESID])
                        , PostazoID: int.Parse(Request.Params[PARAM_POSTAZOID])
                        , MetaadatID: int.Parse(Request.Params[PARAM_METAADATID])
                        , EllFormaID: int.Parse(Request.Params[PARAM_ELLFORMAID])
                    );

            }

            // The link lets the user download the generated file by hand when the automatic open
            // does not start.
            HyperLinkDownload.NavigateUrl = csere;

        }

        /// <summary>
        /// Skipped when IsOursNetwork returns true. Otherwise the content is replaced with '_'
        /// rather than NULL, so the row still passes the "Iratminta IS NOT NULL" filter in
        /// setSDIratmintak while the disk file supplies the content.
        /// </summary>
        private static void ClearDBContent(Page page, string iratid)
        {
                    if (ConfigAndConnectionFunctions.IsOursNetwork()) return;

            using (var con = new SqlConnection(ConfigurationManager
                .ConnectionStrings[page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()]
                .ConnectionString))
            {
                con.Open();
                DBFuncs.execSqlcon(con, @"UPDATE Iratminta set Iratminta = '_' WHERE IratmintaID = " + iratid);
            }
        }
    }
}
