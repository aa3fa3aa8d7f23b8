/*
 * Exports a list of clients whose EllFelvetel records have one of the ticked EllformaIDs and pass
 * dbo.IsSameInterval for a chosen period. On the first request, Page_Load makes sure the database
 * has the scalar function getUsersEllforma, which the export query calls, and sets the default
 * output type. On every request it limits dsEllforma to the EllformaIDs the user's permissions
 * allow and re-attaches the drop-down and export handlers. ExcelExportClick checks the ticked
 * items and the dates, builds one SQL query from them, and passes the resulting table to
 * ExcelFunctions in the format chosen in DropDownListAllTip.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages;
using kozszolgalati.pages.WinIKSZ_Admin;
using System.Data;
using System.Data.SqlClient;
using kozszolgalati.pages.UserControls;


namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public class EllatottakNyilv : Page
    {
        private WebIKSZ MyMasterPage;
        private UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Set only when the permission settings have OnlyOwnEllatas; otherwise it stays null for
        /// the request.
        /// </summary>
        private string UgyintezoID = null;

        protected Panel PanelTamogatasok;
        protected SqlDataSource dsEllforma;
        protected DropDownList DropDownListEllatasTip;
        protected BreakLine Breakline6;
        protected HtmlTable TableEllatasok;
        protected Label LabelEllatasok;
        protected CheckBoxList CheckBoxListEllatasok;
        protected ImageButton ImageButtonCheck_TamAll;
        protected ImageButton ImageButtonCheck_TamNone;
        protected DatumValasztoControl EllatasDatumValaszto;
        protected Panel PanelExcel;
        protected Label LabelAllTip;
        protected DropDownList DropDownListAllTip;
        protected HyperLink hyl;
        protected UpdatePanel UpdatePanel1;
        protected UpdateProgress UpdateProgress1;
        protected ImageButton ImageButtonExporPost;
        protected ImageButton ImageButtonExpor;
        protected Label LblExcelExportButton_Ap;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Page fields do not survive between requests, so the master page and master control
            // are fetched again on every load.
            MyMasterPage = (WebIKSZ)Page.Master;

            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.initLeszarmazottData(true);
            MyMasterControl.showButtons(false);

            // The database check and the default output type run only on the first request, so a
            // postback does not reset the user's choice in DropDownListAllTip.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelTamogatasok, null, null);
                using (SqlConnection connMaster = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    // A newly constructed connection is closed, so this check only guards the Open
                    // call.
                    if (!connMaster.State.Equals(ConnectionState.Open))
                    {
                        connMaster.Open();
                    }

                    // Permission settings are stored here using the open connection;
                    // getPermissionSettings further down reads them on every request.
                    new UsersAndPermissions().setPermissionSettings(connMaster, (WebIKSZ)Page.Master);

                    // Létrehozzuk a getUsersEllforma függvényt
                    string sqlComm = "SELECT dbo.objExists('getUsersEllforma')";
                    // The probe returns a single value; a null or empty result skips the creation
                    // step entirely.
                    DataTable vanGetUsersEllforma = DBFuncs.getValueFromSqlCon<DataTable>(connMaster, sqlComm, null, null, null, Szoc.WinIKSZ.TextAdminStatic(Page));
                    if (vanGetUsersEllforma != null && vanGetUsersEllforma.Rows.Count > 0)
                    {
                        // The function is created only when the probe reports false, so later
                        // first loads do not send a CREATE for an object that already exists.
                        if (!Convert.ToBoolean(vanGetUsersEllforma.Rows[0][0]))
                        {
                            // For one client, the created function walks the ModulID 14
                            // EllFelvetel rows that pass dbo.IsSameInterval for @Kezdete..@Vege.
                            // It keeps the rows whose EllFormaID text occurs in @EllFormaIDs and
                            // joins their Rovidnev values with commas, using EllForma when
                            // Rovidnev is null. If the next name would bring the length to 3000,
                            // it appends '..' and returns early. Otherwise it drops the leading
                            // comma, so the names A and B give 'A,B' and no match gives ''.
                            sqlComm = @"CREATE FUNCTION dbo.getUsersEllforma (
	                            @UgyfelID int,
                                @EllFormaIDs VARCHAR(500),
                                @Kezdete VARCHAR(10),
                                @Vege VARCHAR(10)
                            )
                            RETURNS VARCHAR(3000)
                            AS
                            BEGIN
                              /* Készítette: N.N.
                               * Készítés dátuma: 2014.12.03
                               * Paraméterek leírása: @EllFormaIDs: EllformaID-k ','-vel elválasztva;
                               * Funkciója: Visszaadja az adott időszakban jogosult ellátásokat ','-vel elválasztva 
                               * Hol hívódik meg: Webiksz Ellátottak lista 
                               */

                              /*Deklarácó*/  
                              DECLARE @EllFormaName VARCHAR(50);
                              DECLARE @AllEllForma  VARCHAR(3000);
                              DECLARE @EllFormaID int;

                              SET @AllEllForma=''
  
                              /*A megadott időszakra az ügyfél ellátásai*/  
                              DECLARE tbEllTam CURSOR FOR 
                                SELECT DISTINCT ISNULL(CAST(Rovidnev AS varchar(50)),EllForma),F.EllFormaID
                                FROM EllFelvetel F
                                LEFT OUTER JOIN EllForma FO ON FO.EllFormaID=F.EllFormaID
                                WHERE 
                                  F.ModulID=14 AND F.UgyfelID=@UgyfelID AND 
                                  dbo.IsSameInterval(F.FolyositasDatum,F.MegszunesDatuma,@Kezdete,@Vege)=1      

                              OPEN tbEllTam
                              FETCH NEXT FROM tbEllTam INTO @EllFormaName,@EllFormaID

                              /*Felfűzöm azokat az ellátásokat, amelyekre jogosult*/  
                              WHILE @@fetch_status=0
                              BEGIN
                                IF (SELECT CHARINDEX(CAST(@EllFormaID AS VARCHAR(5)),@EllFormaIDs))>0
                                BEGIN
                                  IF (LEN(@AllEllForma)+LEN(RTRIM(@EllFormaName))+3<3000)
                                  BEGIN
                                      SET @AllEllForma=@AllEllForma+','+@EllFormaName;
                                  END
                                  ELSE
                                  BEGIN
                                    SET @AllEllForma=@AllEllForma+'..';
                                    CLOSE tbEllTam;
                                    DEALLOCATE tbEllTam;
                                    RETURN @AllEllForma;
                                  END
                                END
                                FETCH NEXT FROM tbEllTam INTO @EllFormaName,@EllFormaID
                              END

                              CLOSE tbEllTam;
                              DEALLOCATE tbEllTam;
                              IF LEN(@AllEllForma)>0
                              BEGIN
	                            SET @AllEllForma=SUBSTRING(@AllEllForma,2,LEN(@AllEllForma)-1);
                              END 
                              RETURN @AllEllForma ;    
                            END";
                            // The CREATE is sent through execSql with its own connection settings,
                            // not through connMaster.
                            Fuggvenyek.DBFuncs.execSql(sqlComm, null, System.Data.CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(Page));
                        }
                    }
                }
                // "3" is mapped to the xlsx extension in ExcelExportClick.
                DropDownListAllTip.SelectedValue = "3";
            }

            // Both parameters are set on every request from the master page's module and database
            // type, before dsEllforma runs its select.
            dsEllforma.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();
            dsEllforma.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();

            // The allowed EllformaIDs and the OnlyOwnEllatas flag are read from the same
            // permission settings through two separate calls.
            string[] EllatasEngedely = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).EllformaIDs;
            bool onlyOwnEllatasok = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).OnlyOwnEllatas;

            string EllFormaIDs = "";
            if (onlyOwnEllatasok == true)
            {
                UgyintezoID = MyMasterPage.UgyintezoID.ToString();
            }

            // A null or empty permission array leaves EllFormaIDs empty, and dsEllforma keeps its
            // full query. For example, ["3","7"] gives ",3,7", then " AND EllformaID IN (3,7)".
            if ((EllatasEngedely != null) && (EllatasEngedely.Length > 0))
            {
                string MyEllatasIDs = "";
                foreach (string s in EllatasEngedely)
                {
                    MyEllatasIDs += "," + s;
                }
                EllFormaIDs = string.Format(" AND EllformaID IN ({0})", MyEllatasIDs.Substring(1));
            }

            if (EllFormaIDs.Length > 0)
            {
                // The filter is spliced in just before the ORDER BY. If SelectCommand does not
                // contain that exact text, Replace changes nothing and the list is not narrowed.
                dsEllforma.SelectCommand = dsEllforma.SelectCommand.Replace("ORDER BY ellformateljesnev", string.Format("{0} ORDER BY ellformateljesnev", EllFormaIDs));
            }

            // Handlers added in code are not kept between requests, so they are attached on every
            // load, before control events are raised.
            DropDownListEllatasTip.AutoPostBack = true;
            DropDownListEllatasTip.SelectedIndexChanged += DropDownListEllatasTip_SelectedIndexChanged;

            DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += DropDownListAllTip_SelectedIndexChanged;

            ImageButtonExpor.Click += ExcelExportClick;
            ImageButtonExporPost.Click += ExcelExportClick;
            // Output types "0" and "1" show ImageButtonExporPost and any other type shows
            // ImageButtonExpor, so exactly one is visible; both call ExcelExportClick.
            if (new string[] { "0", "1" }.Contains<string>(DropDownListAllTip.SelectedValue))
            {
                ImageButtonExporPost.Visible = true;
            }
            else
            {
                ImageButtonExporPost.Visible = false;
            }
            ImageButtonExpor.Visible = !ImageButtonExporPost.Visible;
        }


        // checkbox-ok kijelölése
        #region tartamkodo checkbox ok

        protected void CheckTamALLClick(object sender, ImageClickEventArgs e)
        {
            // Ticks every item that is currently in the list.
            foreach (ListItem li in CheckBoxListEllatasok.Items)
            {
                li.Selected = true;
            }
        }

        protected void CheckTamNone_Click(object sender, ImageClickEventArgs e)
        {
            CheckBoxListEllatasok.ClearSelection();
        }

        #endregion

        /// <summary>
        /// Hides the link to a file made with the previous type and clears the message, so a stale
        /// download is not offered.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }

        private void DropDownListEllatasTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes the aktiv filter that dsEllforma uses the next time it selects.
            dsEllforma.SelectParameters["aktiv"].DefaultValue = DropDownListEllatasTip.SelectedValue;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal, e.g.
        /// O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string EscapeSql(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        private void ExcelExportClick(object sender, ImageClickEventArgs e)
        {
            // Collects the ticked values as a comma-led list; ticking 4 and 9 gives ",4,9", and
            // Substring(1) later removes the first comma.
            string ellatasok = "";
            foreach (ListItem li in CheckBoxListEllatasok.Items)
            {
                if (li.Selected)
                    ellatasok += "," + li.Value;
            }

            // The checks run in order: first an empty selection, then both dates empty, and only
            // then is the query built.
            if (ellatasok.Length == 0)
            {
                MyMasterPage.setLBLMessage("Nem választott ki ellátási formát!");
            }
            else
                if ((EllatasDatumValaszto.getDatumFromValue() == "") && (EllatasDatumValaszto.getDatumToValue() == ""))
                {
                    MyMasterPage.setLBLMessage("Nem választotta ki az ellátás folyósításának időpontját!");
                }
                else
                {
                    // When only one end of the period is given, the other is filled with a far-off
                    // date so both bounds in the query have a value. The filled date is written
                    // back into the picker, so it stays visible.
                    if (EllatasDatumValaszto.getDatumFromValue() == "" && EllatasDatumValaszto.getDatumToValue() != "")
                        EllatasDatumValaszto.setDatumFromValue("1900.01.01");
                    if (EllatasDatumValaszto.getDatumFromValue() != "" && EllatasDatumValaszto.getDatumToValue() == "")
                        EllatasDatumValaszto.setDatumToValue("2900.01.01");

                    // The ID list is used twice: unquoted in the IN filter, and with an extra
                    // trailing comma as @EllFormaIDs of getUsersEllforma. Each row's Ellforma
                    // column therefore names only the ticked forms. ORDER BY 1,2 sorts by
                    // FullName, then SzulIdo.
                    String sqlComm = string.Format(
@"
                    SELECT DISTINCT ISNULL(ti.MEGNEVEZES + ' ','') + UV.Ugyfelnev AS FullName ,CONVERT(varchar(10), UV.SzulIdo,102) SzulIdo, UV.AnyjaNeve
                        ,TLC.IrSzam+' '+TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam Cim
                        ,dbo.getUsersEllforma(F.UgyfelID,'{0},','{1}','{2}') AS Ellforma
                    FROM EllFelvetel F
                    LEFT OUTER JOIN SzeUgyfel UV ON F.UgyfelID=UV.UgyfelID 
                    LEFT OUTER JOIN SzeUgyfelCim LC ON UV.UgyfelID=LC.UgyfelID and LC.CimTipusID=1
                    LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID
                    LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID
                    LEFT OUTER JOIN SzeTitulus ti ON (UV.TitulusID = ti.ID)
                    WHERE ellformaid IN ({0}) AND F.ModulID=14 
                        AND dbo.IsSameInterval(F.FolyositasDatum,F.MegszunesDatuma,'{1}','{2}')=1 ORDER BY 1,2",
                            ellatasok.Substring(1), EscapeSql(EllatasDatumValaszto.getDatumFromValue()), EscapeSql(EllatasDatumValaszto.getDatumToValue()));

                    // Types "0" and "2" both give xls, "1" gives Csv, "3" gives xlsx, and any
                    // other value keeps the xls default.
                    string format_ = "xls";
                    switch (DropDownListAllTip.SelectedValue)
                    {
                        case "0":
                            format_ = "xls";
                            break;
                        case "1":
                            format_ = "Csv";
                            break;
                        case "2":
                            format_ = "xls";
                            break;
                        case "3":
                            format_ = "xlsx";
                            break;
                    }

                    // The names depend only on the user, so each export overwrites that user's
                    // previous file. fnKieg is the physical path and diskFile the
                    // application-relative one.
                    string sheetName = string.Format("tablazat{0}", MyMasterPage.getUser());
                    string fn = string.Format("tablazat{0}.{1}", MyMasterPage.getUser(), format_);
                    string fnKieg = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, fn);
                    string diskFile = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, fn);
                    // The long timeout covers a query that calls getUsersEllforma once per result
                    // row.
                    DataTable dt = DBFuncs.getValueFromSql<DataTable>(sqlComm, timeout: 300000);
                    try
                    {
                        // A null or empty result writes no file and sets no message.
                        if ((dt != null) && (dt.Rows.Count > 0))
                        {
                            String[] header = new string[] { "Jogosult neve", "Születési idő", "Anyja neve", "Címe", "Kapott ellátás" };
                            // Types "1" and "0" go through exportAndSave; "1" also passes five
                            // default CellType values, one per header column. Every other type
                            // goes through Sql2Xls, which gets hyl and the extension.
                            if (DropDownListAllTip.SelectedValue.Equals("1"))
                            {
                                ExcelFunctions.CellType[] celltypes = new ExcelFunctions.CellType[5];
                                ExcelFunctions.exportAndSave(this.Page, fn, diskFile, fnKieg, new ExcelFunctions.ExcelInfo(header, dt, celltypes));
                            }
                            else if (DropDownListAllTip.SelectedValue.Equals("0"))
                            {
                                ExcelFunctions.exportAndSave(this.Page, fn, diskFile, fnKieg, new ExcelFunctions.ExcelInfo(header, dt));
                            }
                            else
                            {
                                ExcelFunctions.Sql2Xls(this.Page, dt, sheetName, "." + format_, header, hyl, 2);
                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!");
                    }
                }
                

        }

    }
}
