/*
 * Drives a filtered list page over admission records and their client, payment and case-handler
 * data, built on a shared filter control and a master page. On each request, Page_Load reads the
 * module ID, DB type and permission settings from the master page. It then narrows the data
 * source's SELECT by permitted form IDs or by the user's own case-handler ID, and turns the page's
 * filter controls into extra WHERE text through plusWhere before wiring the grid and button
 * events. Selecting a row opens a financial-data popup for it, and each data row gets a status
 * tooltip and a link that reloads the page with the row's FelvetelID in the query.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc
{
    public partial class TamogatasokKeres : System.Web.UI.Page
    {

        /// <summary>
        /// Set from the master page at the start of every Page_Load; plusWhere and OnSelect read
        /// them, so they depend on Page_Load having run earlier in the same request.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        /// <summary>
        /// String forms of the master page's DB type and module ID; ModulID "13" is the only value
        /// that enables the representative filter.
        /// </summary>
        string adatbazis_tipusa;
        string ModulID;

        /// <summary>
        /// Puts both condition lists back on their first item, unticks both checkboxes and empties
        /// both picker pairs. Click events run after Page_Load, so plusWhere in this request has
        /// already read the old values; the cleared ones take effect from the next load.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e) {
            DropDownListAllapotFeltetel.SelectedIndex = DropDownListIntezkedesFeltetel.SelectedIndex = 0;
            GraphicalCheckBoxOnlyread.Checked = GraphicalCheckBoxAktivak.Checked = false;
            InputPairsButtonUgyfelID.GetPairs.resetData();
            InputPairsButtonKepviselo.GetPairs.resetData();
        }

        /// <summary>
        /// Kiválasztott rekord pénzügyi adatainak kilistázása
        /// </summary>
        private void OnSelect(object sender, EventArgs e) {
            // SetInit must receive the selected key before OpenPopup shows the popup.
            PenzugyShortDatasControl.SetInit(MyMasterControl.SelectedValue);
            PenzugyShortDatasControl.OpenPopup();
        }

        /// <summary>
        /// Every fragment starts with " AND ", so the last line cuts those five characters off the
        /// joined text. Example: with only client 42 chosen, " AND U.UgyfelID IN (SELECT UgyfelID
        /// FROM SzeUgyfel WHERE UgyfelID=42)" is returned as "U.UgyfelID IN (...)". With nothing
        /// chosen, it returns an empty string.
        /// </summary>
        private string plusWhere() {
            string plusWhere = "";
            if (DropDownListAllapotFeltetel.SelectedValue.Equals("1")) { //Folyamatban levő  
                // Values 1 and 5 differ only in J.HaviRendszeresEgyeb being 0 or 1; any other
                // value adds no status condition.
                plusWhere += " AND J.Folyositas='R' AND J.HaviRendszeresEgyeb=0 AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0 ";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("2")) { //Függő

                plusWhere += " AND J.Folyositas='E' ";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("3")) { //Szünetel 

                plusWhere += " AND dbo.szunetel(F.Felvetelid,getdate())=1 ";
            }            
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("4")) { //Megszűnt

                plusWhere += " AND F.Megszunt=1 AND J.Folyositas='R' ";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("5"))
            { //Folyamatban levő rendszeres / egyedi  

                plusWhere += " AND J.Folyositas='R' AND J.HaviRendszeresEgyeb = 1 AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0 ";
            }
            

            // Independent of the status list, so both can stack; for example, status 4 with action
            // 4 repeats F.Megszunt=1 AND J.Folyositas='R'.
            if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("1")) { //Intézkedésre vár
                plusWhere += " AND Kiadmanyozasdatuma IS NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("2")) { //Határozat készíthető
                plusWhere += " AND Kiadmanyozasdatuma IS NOT NULL AND HatJogero IS NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("3")) { //Határozat érvényes
                plusWhere += " AND HatJogero IS NOT NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("4")) { //Határozat megszűnt
                plusWhere += " AND F.Megszunt=1 AND J.Folyositas='R' AND Megsz_HatJogero IS NULL";
            }

            if (GraphicalCheckBoxAktivak.Checked) {

                // 'R' rows count as active from the first day of their admission year until their
                // end date, and 'E' rows for 30 days beyond it. A missing end date is replaced by
                // 8999.11.30. Any row not marked ended also passes, and the whole group is limited
                // to the master page's DB type.
                plusWhere += string.Format(" AND ( (J.Folyositas='R' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,0,ISNULL(F.MegszunesDatuma,'8999.11.30')))"+
                " OR (J.Folyositas='E' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,30,ISNULL(F.MegszunesDatuma,'8999.11.30')))"+
                " OR F.Megszunt=0)" +
                " AND (J.DBTipus = {0} )", MyMasterPage.getDBTipus());
            }

            
            int kepviseloId;
            // Applies only in module 13, where the representative picker is shown, and only when
            // both its text and ID are filled and the ID parses as an integer; otherwise the
            // condition is skipped.
            if ((ModulID == "13") && InputPairsButtonKepviselo.Text.Length > 0 && InputPairsButtonKepviselo.TextId.Length > 0
                && int.TryParse(InputPairsButtonKepviselo.TextId, out kepviseloId)) {

                plusWhere += String.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE KepviseloID={0})",
                                                                    kepviseloId);
            }          


            int ugyfelId;
            if (InputPairsButtonUgyfelID.Text.Length > 0 && InputPairsButtonUgyfelID.TextId.Length > 0
                && int.TryParse(InputPairsButtonUgyfelID.TextId, out ugyfelId)) {
                plusWhere += String.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE UgyfelID={0})",
                                                                           ugyfelId);
            }

            // Skipped when the master page reports case-handler ID 0.
            if (GraphicalCheckBoxOnlyread.Checked && MyMasterPage.UgyintezoID != 0) {

                plusWhere += " AND UgyintezoID=" + MyMasterPage.UgyintezoID;
            }         

            return plusWhere.Length > 5 ? plusWhere.Substring(5) : plusWhere;
        }

        protected void Page_Load(object sender, EventArgs e) {

            // The explicit cast throws if the master page is of another type; these values are
            // read on every request, postbacks included.
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            ModulID = MyMasterPage.getModulID().ToString();
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();

            // Only on the first request are permission settings set up through a fresh connection,
            // with the master page passed in.
            if (!IsPostBack) {

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {

                    if (conn.State != ConnectionState.Open) {
                        conn.Open();
                    }

                    //user_permission_settings
                    WinIKSZ_Admin.UsersAndPermissions uap_pom = new WinIKSZ_Admin.UsersAndPermissions();
                    uap_pom.setPermissionSettings(conn, (InterfaceMaster)this.Page.Master);
                }
            }

            //a jog beállítasából ellátottak szűrése
            string[] permission = null;
            // Settings no longer stored for the module (a lost session) are read from the database
            // again, so the list never runs without its form restriction.
            bool OnlyOwnEllatas = false;
            string plus_permission_sql = "";
            WinIKSZ_Admin.UsersAndPermissions.UsersPermission permissions = new WinIKSZ_Admin.UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString());
            if (permissions == null) {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    conn.Open();
                    permissions = new WinIKSZ_Admin.UsersAndPermissions().setPermissionSettings(conn, (InterfaceMaster)this.Page.Master);
                }
            }
            permission = permissions.EllformaIDs;
            OnlyOwnEllatas = permissions.OnlyOwnEllatas;

            // Non-numeric IDs are dropped: {"1","x","3"} builds ",1,3", and Substring(1) yields
            // "1,3". If none parse, the command is left unchanged.
            if (permission != null && permission.Length > 0) {
                foreach (string id in permission) {
                    int ellformaId;
                    if (int.TryParse(id, out ellformaId)) {
                        plus_permission_sql += "," + ellformaId.ToString();
                    }
                }

                if (plus_permission_sql.Length > 0) {
                    // Plain text replacement, so the command changes only if it contains exactly
                    // "where ModulID = @ModulID".
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("where ModulID = @ModulID", String.Format("where ModulID = @ModulID AND EllformaID IN ({0})", plus_permission_sql.Substring(1)));
                }
            }
            // The anchor text survives the previous replacement, so both can apply. With
            // case-handler 5 and forms 1 and 3 the result reads "where ModulID = @ModulID AND
            // UgyintezoID=5 AND EllformaID IN (1,3)".
            if (OnlyOwnEllatas) {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("where ModulID = @ModulID", String.Format("where ModulID = @ModulID AND UgyintezoID={0}", MyMasterPage.UgyintezoID.ToString()));
            }

         
            if (!IsPostBack) {

                // Parameter defaults are set only on the first request.
                SzukitoControlMaster.DsMaster.SelectParameters["modulid"].DefaultValue = ModulID;
                SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;

                Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);

            }

            /* Szűrő panelek megjelenítése a paraméterektől függően*/

            //Képviselő
            InputPairsButtonKepviselo.Visible = (ModulID=="13") && SzukitoControlMaster.Visible;

            MyMasterControl.ButtonNewVisible = false;


            // An empty result leaves the master control's extra WHERE untouched.
            string plusWhere_value = plusWhere();
            if (plusWhere_value.Length > 0) {
                MyMasterControl.setWhere_plus(plusWhere_value,"");
            }

            // Event handlers added in code are not kept between requests, so these subscriptions
            // are repeated on every load, postbacks included.
            SzukitoControlMaster.Grid.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", SzukitoControlMaster.DsMaster, IsPostBack, null);

            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(ButtonFindDelete_Click);

            //kiválasztás esemény kezelése
            MyMasterControl.disableSelectHandler();
            // With the master control's select handler disabled, choosing a grid row calls
            // OnSelect instead.
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;


            /* Segéd, felugró panelek kezelése - Adatlap megjelenítése + Hozzárendelés */

            PopupUgyfel.myInit(InputPairsButtonUgyfelID.GetButton,
                                           "SzeUgyfel",
                                           InputPairsButtonUgyfelID.GetPairs,
                                           "u.Ugyfelid",
                                           new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            // Both pickers look up SzeUgyfel by u.Ugyfelid and fill their own input pair.
            PopupKepviselo.myInit(InputPairsButtonKepviselo.GetButton,
                                           "SzeUgyfel",
                                           InputPairsButtonKepviselo.GetPairs,
                                           "u.Ugyfelid",
                                           new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });            

        }


        /// <summary>
        /// Only data rows are changed; header, footer and pager rows pass through untouched.
        /// </summary>
        protected void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e) {
           
            if (e.Row.RowType == DataControlRowType.DataRow) {

                //parancsgombok miatti eltérés kezelése
                int commandFieldsNumber = 0;
                // Each command column shifts the status icon's cell by one: with one CommandField
                // the icon is read from Cells[8].
                foreach (DataControlField column in SzukitoControlMaster.Grid.Columns) {
                    if (column is CommandField) {
                        commandFieldsNumber++;
                    }
                }

                //Ellátási forma + Határozatok számának Tooltip kiegészítése

                System.Web.UI.WebControls.Image image_ptr = e.Row.Cells[7 + commandFieldsNumber].Controls[0] as System.Web.UI.WebControls.Image;
                // The cell's first control must be an Image, or no tooltip is set. The checks are
                // not exclusive, so a URL matching several colours keeps the last matching
                // tooltip.
                if (image_ptr != null) {
                    String img_url = image_ptr.ImageUrl;

                    if (img_url.Contains("GRAY"))
                        image_ptr.ToolTip = "Egyszeri";

                    if (img_url.Contains("GREEN"))
                        image_ptr.ToolTip = "Szünetel";

                    if (img_url.Contains("PURPLE"))
                        image_ptr.ToolTip = "Folyamatban";

                    if (img_url.Contains("RED"))
                        image_ptr.ToolTip = "Megszünt";
                }

                //Penzügyi adatok A FelvetelID-vel paraméterezve!
                var penzugyQuery = HttpUtility.ParseQueryString(this.Page.Request.Url.Query);
                // Keeps the current query and adds or overwrites penzugyadatokFelvID. For example,
                // "?tab=1" on a row with FelvetelID 123 becomes "?tab=1&penzugyadatokFelvID=123"
                // after the page path. Cell 2 is not shifted by command columns, and its text is
                // replaced by the icon link.
                penzugyQuery["penzugyadatokFelvID"] = DataBinder.Eval(e.Row.DataItem, "FelvetelID").ToString();
                e.Row.Cells[2].Text = "<a href='" + HttpUtility.HtmlAttributeEncode(this.Page.Request.Url.GetLeftPart(UriPartial.Path) + "?" + penzugyQuery.ToString()) + "'>"
                            +"<img src='../../../images_elemek/money_papir_png_32x20.png' title='Pénzügyi adatok megtekintése' /> </a> ";
 
            }
        }

    }
}
