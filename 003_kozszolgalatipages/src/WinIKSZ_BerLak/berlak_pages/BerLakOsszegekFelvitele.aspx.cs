/*
 * Handles monthly rental charges for the BerLak tables: it generates charges through a stored
 * procedure, bills and exports them as a spreadsheet, and undoes the latest billing. On the first
 * request the page fills the BerLakJogcim dropdown and sets the date inputs. After that, each
 * button runs its own handler on a new SqlConnection. Szamol_Click calls BerLakGeneral for one
 * month. TablazatOpenClick goes through BerletiDijExport, which in billing mode first numbers and
 * marks the month's unbilled rows and then exports the rows. Deletion takes two postbacks:
 * ImageButtonDelete_Click finds the latest billing and stores a Datas object, and MergeYes_Click
 * reads it back to reset those rows.
 */
using kozszolgalati.Classes;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using static kozszolgalati.Classes.ServerVariables;
using System.Web.Configuration;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    /// <summary>
    /// Code-behind page; its controls are the protected fields declared near the end of the class.
    /// </summary>
    public class BerLakOsszegekFelvitele : System.Web.UI.Page
    {
        /// <summary>
        /// Assigned again at the start of every Page_Load, because page fields do not survive
        /// between requests and every handler uses it.
        /// </summary>
        WebIKSZ MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;

            if (!IsPostBack)
            {
                // Everything in this block runs only on the first request; later postbacks keep
                // the control state the page already holds.
                MyMasterPage.SetControlMax(PanelMain, null, null);
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    dataSourceCharge(con);
                }
                // Both date inputs get a fixed 40px height with no bottom margin.
                InputDateSzamlakeszites.InputDateDiv.Attributes["style"] = string.Format("margin-bottom:0px;height:{0}px", 40);
                InputDateFizetesiHatarido.InputDateDiv.Attributes["style"] = string.Format("margin-bottom:0px;height:{0}px", 40);
                // Starts in billing mode (index 0), so both date inputs are marked required from
                // the first render.
                RadioButtonSzamlazas.SelectedIndex = 0;
                onSelectRadioButtonSzamlazas();
            }

            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.setHelpUrl(null, this.Page);

            MyMasterPage.getMasterControl().showButtons(false);

            // ASP.NET does not keep event subscriptions between requests, so the handlers are
            // attached on every load. This happens before the control postback events are raised.
            DropDownListAllTipExp.SelectedIndexChanged += new EventHandler(this.DropDownListAllTip_SelectedIndexChangedExp);
            // AutoPostBack makes a mode change post back at once, so the Required flags are
            // updated before the user submits.
            RadioButtonSzamlazas.AutoPostBack = true;
            RadioButtonSzamlazas.SelectedIndexChanged += new EventHandler(RadioButtonSzamlazas_SelectedIndexChanged);
            ImageButtonDelete.Click += new ImageClickEventHandler(ImageButtonDelete_Click);

            // Runs on every request, so the visibility of the OsszegFelad controls is checked
            // again each time.
            onlyRanger();
        }

        /// <summary>
        /// Reads the onlyRanger flag of the signed-in user from AdmUser, matching the name with
        /// surrounding spaces trimmed and only for UserID above 30. When the flag is true, the
        /// OsszegFelad button and its label are hidden. With no matching row, or on any exception,
        /// the controls stay visible.
        /// </summary>
        private void onlyRanger()
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // Single quotes in the user name are doubled so the name stays inside its SQL
                // string literal.
                string sqlComm = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", this.User.Identity.Name.Replace("'", "''"));
                try
                {
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlComm, null, null, null, null); ;

                    if (dt != null && dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0]["onlyRanger"]))
                    {
                        OsszegFelad.Visible = false;
                        OsszegFeladLabel.Visible = false;
                    }
                }
                catch (Exception exc)
                {
                    string errMsg = exc.ToString();
                }
            }
        }

        private void RadioButtonSzamlazas_SelectedIndexChanged(object sender, EventArgs e)
        {
            onSelectRadioButtonSzamlazas();
        }

        /// <summary>
        /// Billing mode (index 0) needs both the billing date and the payment deadline. Export-only
        /// mode (index 1) makes both optional.
        /// </summary>
        private void onSelectRadioButtonSzamlazas()
        {
            InputDateSzamlakeszites.Required = RadioButtonSzamlazas.SelectedIndex == 0;
            InputDateFizetesiHatarido.Required = RadioButtonSzamlazas.SelectedIndex == 0;
        }

        /// <summary>
        /// Changing the export type hides the download link from an earlier export and clears the
        /// message.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChangedExp(Object sender, EventArgs e)
        {
            this.hylExp.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }

        /// <summary>
        /// Each item's text is MEGNEVEZES followed by the zone's RovidNev, or by nothing when the
        /// row has no zone. The value is the BerLakJogcim ID. Only active rows are loaded, in
        /// Sorrend order. Szamol_Click treats selected index 0 as the "Minden jogcím" choice.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable dt=Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"
                    SELECT BJ.MEGNEVEZES+ISNULL(BO.RovidNev,''),BJ.ID 
                    FROM BerLakJogcim BJ
                    LEFT OUTER JOIN BerlakOvezet BO ON BJ.OvezetID=BO.ID
                    WHERE BJ.Aktiv=1 ORDER BY Sorrend"));
            InputDropDownJogcimID.loadFromDataTable(dt, true, "Minden jogcím");
        }

        protected void Szamol_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                string sqlComm = string.Format("DECLARE @msg AS NVARCHAR(MAX); EXEC BerLakGeneral {0},{1}, @msg out; SELECT @msg"
                    , (InputShortDateEsedekesseg.Text.Substring(0, 7) + ".01").QuotedStr()
                    , InputDropDownJogcimID.SelectedIndex>0 ? int.Parse(InputDropDownJogcimID.Value) : 0);
                try
                {
                    // The SELECT @msg at the end of the batch returns the procedure's message as
                    // the first cell of the table.
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlComm,null, null, null, MyMasterPage.TextAdmin, 36000); ;

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        MyMasterPage.setLBLMessage(dt.Rows[0][0].ToString(), false);
                    }
                }
                catch (Exception exc)
                {
                    MyMasterPage.SetExceptionLabel(exc);
                }
            }
        }

        /// <summary>
        /// Clears the old link and message first, so a run that exports nothing leaves no stale
        /// download.
        /// </summary>
        protected void TablazatOpenClick(object sender, EventArgs e)
        {
            this.hylExp.Visible = false;
            MyMasterPage.setLBLMessage("", false);

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                BerletiDijExport(con);
            }
        }

        /// <summary>
        /// Builds a filter from the export month and mode, optionally bills the month, then selects
        /// the rows and writes the file. Billing mode needs the export month, billing date and
        /// deadline, each longer than six characters. Export-only mode needs just the month. Any
        /// other combination shows the no-data message and returns. The month text is read as year
        /// at characters 0 to 3 and month at characters 5 and 6.
        /// </summary>
        private void BerletiDijExport(SqlConnection con)
        {
            string filterExp = "";

            if (InputShortDateExpEsedekesseg.Text.Length > 6 && InputDateSzamlakeszites.Text.Length > 6 && InputDateFizetesiHatarido.Text.Length > 6 && RadioButtonSzamlazas.SelectedIndex == 0)
            {
                // In billing mode, only rows already marked 'S' with exactly this billing date are
                // exported, which includes the rows the UPDATE below has just billed.
                filterExp += string.Format(" AND BD.EsedekesDatum IS NOT NULL AND YEAR(BD.EsedekesDatum)={0} AND MONTH(BD.EsedekesDatum)={1} AND SzamlazasDatuma='{2}' AND Fizetve='S'"
                    , int.Parse(InputShortDateExpEsedekesseg.Text.Substring(0, 4))
                    , int.Parse(InputShortDateExpEsedekesseg.Text.Substring(5, 2))
                    , InputDateSzamlakeszites.Text.Replace("'", "''"));
            }
            else if (InputShortDateExpEsedekesseg.Text.Length > 6 && RadioButtonSzamlazas.SelectedIndex == 1)
            {
                filterExp += string.Format(" AND BD.EsedekesDatum IS NOT NULL AND YEAR(BD.EsedekesDatum)={0} AND MONTH(BD.EsedekesDatum)={1}"
                    , int.Parse(InputShortDateExpEsedekesseg.Text.Substring(0, 4))
                    , int.Parse(InputShortDateExpEsedekesseg.Text.Substring(5, 2))
                    , InputDateSzamlakeszites.Text);
            }
            else
            {
                MyMasterPage.setLBLMessage("Nincs leválogatandó adat!", false);
                return;
            }

            filterExp = filterExp.TrimStart("AND");

            // Both branches that get this far add conditions, so the filter is never empty here
            // and the query always gets a WHERE clause.
            if (filterExp.Trim().Length > 0)
            {
                filterExp = string.Format("WHERE {0}", filterExp);
            }

            // Billing comes before the SELECT so the export reads the numbers and dates written
            // here. The update uses only the month, not the jogcím dropdown.
            if (RadioButtonSzamlazas.SelectedIndex == 0)
            {
                // Every row of the due month still marked 'N' becomes 'S' and gets the billing
                // date, the deadline and a new invoice number. The number is the table-wide
                // maximum SzamlaSorszam, with NULL counted as 0, plus ROW_NUMBER ordered by ID.
                // For example, with a maximum of 120, unbilled IDs 5, 9 and 12 get 121, 122 and
                // 123.
                string sqlComm = string.Format(@"UPDATE BerLakBerletiDij SET Fizetve='S',SzamlazasDatuma='{2}', FizetesiHataridoDatuma='{3}', SzamlaSorszam=SNR
                    FROM BerLakBerletiDij D1
                    LEFT OUTER JOIN (
                        SELECT ID, (SELECT MAX(ISNULL(SzamlaSorszam,0)) FROM BerLakBerletiDij ) + ROW_NUMBER() OVER ( ORDER BY ID ) AS SNR
                        FROM BerLakBerletiDij
                        WHERE EsedekesDatum IS NOT NULL AND YEAR(EsedekesDatum)={0} AND MONTH(EsedekesDatum)={1} AND Fizetve='N'
                    ) D2 ON D1.ID=D2.ID
                    WHERE EsedekesDatum IS NOT NULL AND YEAR(EsedekesDatum)={0} AND MONTH(EsedekesDatum)={1} AND Fizetve='N' "
                    , int.Parse(InputShortDateExpEsedekesseg.Text.Substring(0, 4))
                    , int.Parse(InputShortDateExpEsedekesseg.Text.Substring(5, 2))
                    , InputDateSzamlakeszites.Text.Replace("'", "''")
                    , InputDateFizetesiHatarido.Text.Replace("'", "''"));
                Fuggvenyek.DBFuncs.execSqlcon(con, sqlComm, this.Page);                
            }

           // Returns 17 columns in the same order as fejlecDatok. Placeholder {2} is the typed
           // billing date in billing mode, otherwise the stored date in style 102. {3} is the
           // billing year, a slash and the invoice number, for example year/121. {4} is the
           // deadline, chosen the same way as {2}. The address puts street and house number first,
           // or falls back to Helyrajziszam when there is no street, then adds building, staircase
           // and floor/door. Osszeg2 is the latest BerLakEloiras NewAlapDij whose month is not
           // after the due month, or else the BerLakJogcimBesor amount for the jogcím and comfort
           // level. KedvSzaz and KedvOssz add up the BerLakLevonas entries that cover the due
           // date, treating an open end as the last day of that month, and are 0 when there are
           // none. Both VAT columns are always 0.
           string sql = string.Format(@"
                SELECT 
                    {3} AS Sorszam
                    ,{2} AS SzamlazasDatuma
                    ,U.UgyfelNev
                    ,CT.TelepulesNev
                    ,CASE WHEN CU.UtcaNev IS NULL THEN BL.Helyrajziszam ELSE CU.UtcaNev+ISNULL(' '+BL.HazSz,'') END 
                        + CASE WHEN BL.Epulet IS NULL THEN '' ELSE ' '+BL.Epulet+'ép' END
                        + CASE WHEN BL.LepcsoHaz IS NULL THEN '' ELSE ' '+BL.LepcsoHaz+'lh' END
                        + CASE WHEN BL.Emelet IS NULL AND BL.Ajto IS NULL THEN '' ELSE ' '+ISNULL(BL.Emelet,'')+'/'+ISNULL(BL.Ajto,'') END
                    AS Cim
                    ,CT.IrSzam
                    ,UP.BerLakImportAzon
                    ,CASE WHEN JogcimNelkuli=1 THEN 'Jogcím nélküli lakáshasználat díja' ELSE (SELECT MEGNEVEZES+' lakbér' AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) END AS Komfortfokozat
                    ,CAST(Alapterulet AS FLOAT)
                    ,ISNULL(
                        (SELECT TOP 1 BE.NewAlapDij FROM BerLakEloiras BE 
                         WHERE BE.BerbeAdasID=BA.ID AND dbo.FirstDayOfMonth(BE.EloirasDatum)<=dbo.FirstDayOfMonth(BD.EsedekesDatum)
                         ORDER BY BE.EloirasDatum DESC)
                        ,
                        (SELECT TOP 1 Osszeg FROM BerLakJogcimBesor WHERE JogcimID=BA.JogcimID AND KomfortID=BL.Komfortfokozat) 
                     ) AS Osszeg2

,ISNULL(( SELECT SUM(Szazalek)
  FROM BerLakLevonas L
  WHERE BerbeAdasID=BA.ID AND BD.EsedekesDatum BETWEEN dbo.FirstDayOfMonth(L.LevonasKezdete) AND ISNULL(L.LevonasVege,dbo.LastDayOfMonth(BD.EsedekesDatum)) ),0) AS KedvSzaz
,ISNULL(( SELECT SUM(Osszeg)
  FROM BerLakLevonas L
  WHERE BerbeAdasID=BA.ID AND BD.EsedekesDatum BETWEEN dbo.FirstDayOfMonth(L.LevonasKezdete) AND ISNULL(L.LevonasVege,dbo.LastDayOfMonth(BD.EsedekesDatum)) ),0) AS KedvOssz

                    ,0 AFASzaz,0 AFA
                    ,BD.Osszeg
                    ,CONVERT(VARCHAR(10),dbo.FirstDayOfMonth(BD.EsedekesDatum),102)+'-'+CONVERT(VARCHAR(10),dbo.LastDayOfMonth(BD.EsedekesDatum),102) AS EsedekesDatum
                    ,{4} AS FizetesiHatarido
                FROM BerLakBerbeAdas BA
                LEFT OUTER JOIN BerLakBerletiDij BD ON BA.ID=BD.BerbeAdasID
                LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                LEFT OUTER JOIN CimTelepules CT ON BL.TelepulesID=CT.TelepulesID
                LEFT OUTER JOIN CimUtca CU ON BL.UtcaID=CU.UtcaID
                LEFT OUTER JOIN SzeUgyfelPlus UP ON UP.UgyfelID=BA.UgyfelID {0}{1}
                ORDER BY UgyfelNev"
                , Environment.NewLine
                , filterExp
                , RadioButtonSzamlazas.SelectedIndex==0 ? "'" + InputDateSzamlakeszites.Text.Replace("'", "''") + "'" : "ISNULL(CONVERT(VARCHAR(10),SzamlazasDatuma,102),'')"
                , "ISNULL(CAST(YEAR(SzamlazasDatuma) AS VARCHAR(4)),'')+'/'+" + (RadioButtonSzamlazas.SelectedIndex == 0 ? "CAST (SzamlaSorszam AS VARCHAR(10))": "CAST(ISNULL(SzamlaSorszam,'') AS VARCHAR(10))")
                , RadioButtonSzamlazas.SelectedIndex==0 ? "'" + InputDateFizetesiHatarido.Text.Replace("'", "''") + "'" : "ISNULL(CONVERT(VARCHAR(10),FizetesiHataridoDatuma,102),'')");

            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin); ;

            // "0" gives Csv, "2" gives xls and "3" gives xlsx. Any other value keeps the xls
            // default.
            string tabla = "xls";
            switch (DropDownListAllTipExp.SelectedValue)
            {
                case "0": tabla = "Csv"; break;
                case "2": tabla = "xls"; break;
                case "3": tabla = "xlsx"; break;
            }

            // Including the user in the name keeps users from overwriting each other's temp file.
            // szuksegtelen is the same name without an extension, as Sql2Xls takes the extension
            // separately.
            string szuksegtelen = string.Format("tablazat{0}", MyMasterPage.getUser());
            string fileNev = string.Format("tablazat{0}.{1}", MyMasterPage.getUser(), tabla);

            // The physical path and the app-relative URL point to the same file in the
            // FileStoreTemp.DIR_TEMP folder.
            string path = string.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, fileNev);
            string url = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, fileNev);

            string[] fejlecDatok = {"Számla sorszáma", "Számla készítés dátuma", "Ügyfél név", "Település"
                                        , "Utca, házszám", "Irányítószám", "Befizető azonosító"
                                        ,"Komfortfokozat", "Alapterület", "Egységár", "Kedvezmény %","Kedvezmény összeg","Áfa %","Áfa", "Bérleti díj"
                                        , "Időszak", "Fizetési határidő"};

            // Every column starts as text. Columns 10 to 14 (discount %, discount amount, VAT %,
            // VAT and rental fee) are switched to Int, while area and unit price stay text.
            ExcelFunctions.CellType[] cta = ExcelFunctions.ExcelInfo.getCellTypeArray(fejlecDatok, ExcelFunctions.CellType.Str);
            cta[10] = ExcelFunctions.CellType.Int;
            cta[11] = ExcelFunctions.CellType.Int;
            cta[12] = ExcelFunctions.CellType.Int;
            cta[13] = ExcelFunctions.CellType.Int;
            cta[14] = ExcelFunctions.CellType.Int;

            // When no rows come back, no file is written and no message is set, although in
            // billing mode the UPDATE has already run.
            if (dt != null && dt.Rows.Count > 0)
            {
                try
                {
                    // The CSV choice writes the file through exportAndSave using the cell types.
                    // The other types go through Sql2Xls, which is given hylExp for the download
                    // link.
                    if (DropDownListAllTipExp.Visible && DropDownListAllTipExp.SelectedValue.Equals("0"))
                    {
                        ExcelFunctions.exportAndSave(this.Page, fileNev, url, path
                            , new ExcelFunctions.ExcelInfo(fejlecDatok, dt, cta));
                    }
                    else
                    {
                        ExcelFunctions.Sql2Xls(this.Page, dt, szuksegtelen, "." + tabla, fejlecDatok, hylExp, 1, "ures2");
                    }
                    MyMasterPage.setLBLMessage("", false);
                }
                catch (System.InvalidOperationException m)
                {
                    // An InvalidOperationException from the export is reported as an output format
                    // the server does not support.
                    MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
                catch (System.Threading.ThreadAbortException m) { }
                catch (Exception exc)
                {
                    MyMasterPage.SetExceptionLabel(exc);
                }
            }
        }

        /// <summary>
        /// Finds the most recent billing that is not 'N' and asks for confirmation before resetting
        /// it. Grouping by date and Fizetve, sorted newest first with 'S' before 'F', returns one
        /// group. If that group is 'F', it has already been paid, so the method refuses. Otherwise
        /// the group's date and its smallest and largest invoice numbers are read.
        /// </summary>
        private void ImageButtonDelete_Click(object sender, ImageClickEventArgs e)
        {
            string year = null;
            DateTime szamlazasDatuma=new DateTime();
            string sorszamMin = null;
            string sorszamMax = null;

            DataTable dt = null;
            try
            {
                string sql = @"
                    SELECT TOP 1 MIN(SzamlaSorszam) AS sorszamMin,MAX(SzamlaSorszam) AS sorszamMax,SzamlazasDatuma,Fizetve 
                    FROM BerLakBerletiDij WHERE Fizetve!='N' 
                    GROUP BY SzamlazasDatuma,Fizetve
                    ORDER BY SzamlazasDatuma DESC,Fizetve DESC";

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin); ;

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if(dt.Rows[0]["Fizetve"].ToString().Equals("F"))
                        {
                            MyMasterPage.setLBLMessage("Az utolsó számlázás kifizetése, már megtörtént! Nem törölhető!", false);
                            return;
                        }

                        szamlazasDatuma = dt.Rows[0]["SzamlazasDatuma"].ToString().ToDate();
                        sorszamMin = dt.Rows[0]["sorszamMin"].ToString();
                        sorszamMax = dt.Rows[0]["sorszamMax"].ToString();
                        year = szamlazasDatuma.Year.ToString();
                    }
                    else
                    {
                        dt = null;
                    }
                }
            }
            catch (Exception exc)
            {
                // Admins get the exception rethrown with its message. Other users get a generic
                // message, and because the values stay null they then see the no-data message too.
                if (MyMasterPage.IsAdmin) { throw new Exception(string.Format("{0}{1}", exc.Message, Environment.NewLine)); }
                MyMasterPage.setLBLMessage("A művelet futtatása közben hiba történt!", false);
            }

            // The dialog opens only when a year and both invoice numbers were found. The text
            // shows the date and the range as year/min-max.
            if (year != null && !string.IsNullOrEmpty(sorszamMin) && !string.IsNullOrEmpty(sorszamMax))
            {
                LabelMergeCaption.Text = string.Format("Biztos, hogy törölni akarja a {2} napján történő {0}/{1}-{3} közötti sorszámú számlázásokat?"
                                                        , year
                                                        , sorszamMin
                                                        , Extensions.ToStr(szamlazasDatuma,true,false)
                                                        , sorszamMax);
                ModalPopupExtenderMerge.Show();
            }
            else
            {
                MyMasterPage.setLBLMessage("Nincs törlendő adat!", false);
                return;
            }

            // Saved under the page name and module ID so that MergeYes_Click, on a later postback,
            // resets exactly this billing. This point is reached only when the dialog was shown.
            Store.storeLocalParams<Datas>(this.Page, "BerLakOsszegekFelvitele", MyMasterPage.getModulID().ToString(), new Datas(year, szamlazasDatuma));
        }

        protected void MergeNo_Click(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderMerge.Hide();
        }

        /// <summary>
        /// Reads back the Datas saved by ImageButtonDelete_Click and returns silently if there is
        /// none. It resets rows marked 'S' whose SzamlazasDatuma equals the saved date to 'N',
        /// clearing the date and the invoice number. Rows marked 'F' are left alone. The popup is
        /// hidden after the attempt, whether it succeeded or failed.
        /// </summary>
        protected void MergeYes_Click(object sender, ImageClickEventArgs e)
        {
            Datas datas = Store.getLocalParams<Datas>(this.Page, "BerLakOsszegekFelvitele", MyMasterPage.getModulID().ToString());
            if (datas == null)
            {
                return;
            }

            string sqlComm = string.Format(@"UPDATE BerLakBerletiDij SET Fizetve='N',SzamlazasDatuma=NULL, SzamlaSorszam=NULL
                    FROM BerLakBerletiDij D1                    
                    WHERE EsedekesDatum IS NOT NULL AND YEAR(SzamlazasDatuma)={0} AND MONTH(SzamlazasDatuma)={1} AND Fizetve='S' AND SzamlazasDatuma='{2}'"
                    , datas.Year
                    , datas.SzamlazasDatuma.Month
                    , datas.TextSzamlazasDatuma);
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    Fuggvenyek.DBFuncs.execSqlcon(con, sqlComm, this.Page);
                }
                MyMasterPage.setLBLMessage("A törlés sikeres!", false);
            }
            catch (Exception exc)
            {
                // Only admins see the exception message, which is appended on a new line after the
                // generic text.
                string errorText = MyMasterPage.IsAdmin ? string.Format("{0}{1}", Environment.NewLine, exc.Message) : "";
                MyMasterPage.setLBLMessage(string.Format("A művelet közben hiba történt!{0}", errorText), false);
            }

            ModalPopupExtenderMerge.Hide();
        }

        // WebControls
        protected Panel PanelMain;
        protected System.Web.UI.HtmlControls.HtmlTable FoTabla;

        /// <summary>
        /// InputShortDateEsedekesseg sets the month for Szamol_Click, and
        /// InputShortDateExpEsedekesseg sets the month for the export.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputShortDate InputShortDateEsedekesseg;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogcimID;
        protected kozszolgalati.pages.UserControls.InputShortDate InputShortDateExpEsedekesseg;

        /// <summary>
        /// Whether these two inputs are required follows RadioButtonSzamlazas, through
        /// onSelectRadioButtonSzamlazas.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputDate InputDateSzamlakeszites;
        protected kozszolgalati.pages.UserControls.InputDate InputDateFizetesiHatarido;

        protected RadioButtonList RadioButtonSzamlazas;

        protected ImageButton OsszegFelad;
        protected Label OsszegFeladLabel;

        protected UpdatePanel UpdatePanelSzamolFhtControl;

        protected ImageButton ImageButtonExportDij;
        protected Label LabelExportDij;
        protected Label LabelAllTipExp;
        protected DropDownList DropDownListAllTipExp;
        protected HyperLink hylExp;

        protected ImageButton ImageButtonDelete;
        protected Label LabelDelete;

        protected HiddenField HiddenFieldErase;
        protected Panel PanelMerge;
        protected Label LabelMergeCaption;
        protected ImageButton ImageButtonMergeYES;
        protected ImageButton ImageButtonMergeNO;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderMerge;

        /// <summary>
        /// Carries the year and date of the billing to delete from ImageButtonDelete_Click to
        /// MergeYes_Click through Store. Year holds the same year as SzamlazasDatuma, as text.
        /// </summary>
        public class Datas
        {
            string year;
            DateTime szamlazasDatuma;

            public string Year {
                get { return year; }
                set { year = value; }
            }

            public DateTime SzamlazasDatuma {
                get { return szamlazasDatuma; }
                set { szamlazasDatuma = value; }
            }

            /// <summary>
            /// Read-only. It formats the saved date with ToStr(true, false), and the delete UPDATE
            /// matches SzamlazasDatuma against this text.
            /// </summary>
            public string TextSzamlazasDatuma {
                get { return szamlazasDatuma.ToStr(true, false); }                
            }

            public Datas(string year, DateTime szamlazasDatuma)
            {
                this.year = year;
                this.szamlazasDatuma = szamlazasDatuma;
            }
        }
    }
}
