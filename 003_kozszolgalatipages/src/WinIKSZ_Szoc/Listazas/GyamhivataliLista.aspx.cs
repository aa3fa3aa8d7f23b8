/*
 * Builds an xlsx list of clients who have SzeUgyfelHHH records of the type chosen in ListaTipusID,
 * narrowed by the other inputs on the form. Page_Load prepares the master page, hides the export
 * button in read-only use, and sets up both Popup lookups on every request. Tablazat_Click runs
 * collectData. collectData builds SELECT, FROM, WHERE and ORDER BY strings from the inputs and
 * loads the rows. It writes them with OfficeOpenXml into a uniquely named file under
 * temp/<database name>/ and points HyperLinkGyamhivataliLista at that file.
 */
using System;
using System.IO;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using OfficeOpenXml;
using OfficeOpenXml.Drawing;
using static kozszolgalati.Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public class GyamhivataliLista : Page
    {
        private Szoc.WinIKSZ MyMasterPage;
        private UserControls.MasterControl MyMasterControl;

        protected Panel PanelAdatok;
        protected SqlDataSource dsOka;
        protected Panel PanelGyamhivatal;
        protected Label LabelGyamhivatalAdatok;
        protected Label LabelListaTipus;
        protected DropDownList ListaTipusID;
        protected Label LabelAllapot;
        protected DropDownList DropDownAllapotAzonosito;
        protected InputText InputTextHatarozatSzama;
        protected DatumValasztoControl HatarozatKelteDatumValaszto;
        protected DatumValasztoControl VeglegesDatumValaszto;
        protected DatumValasztoControl MegallapotasDatumValaszto;
        protected Panel PanelUgyfelAdatok;
        protected Label UgyfelAdatokLabel;
        protected Label LabelUgyfelNev;
        protected BelneDex.TextBoxInPairs UgyfelAdatTextBoxInPairs;
        protected BrowseButton UgyfelAdatBrowseButton;
        protected DatumValasztoControl SzulIdoDatumValaszto;
        protected InputText InputTextTajszam;
        protected Label EletkorLabel;
        protected InputText EletkorMinInputText;
        protected InputText EletkorMaxInputText;
        protected Label Label1;
        protected BelneDex.TextBoxInPairs UgyfelCimTextBoxInPairs;
        protected BrowseButton UgyfelCimBrowseButton;
        protected Popup PopupKerelmezo;
        protected Popup PopupUtca;
        protected Panel PanelListaExport;
        protected ImageButton ImageButtonTablazat;
        protected Label LabelTablazat;
        protected HyperLink HyperLinkGyamhivataliLista;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The master page and master control are fetched again on every request, because page
            // fields are not kept between postbacks.
            this.MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;

            this.MyMasterControl = MyMasterPage.getMasterControl();
            this.MyMasterPage.initLeszarmazottData(true);
            this.MyMasterPage.setHelpUrl(null, this.Page);
            this.MyMasterControl.showButtons(false);

            if (!this.IsPostBack)
            {
                // The read-only check runs only on the first request.
                if (KSZH_Future.IsReadOnlyUse(Page))
                {
                    ImageButtonTablazat.Visible = false;
                    ImageButtonTablazat.Enabled = false;
                    LabelTablazat.Visible = false;
                }
            }

            // Each popup links a browse button, a source table, a text-box pair and a key column.
            // collectData later reads the chosen key from the pair's TextId, and the second array
            // lists panels passed to the popup.
            PopupKerelmezo.myInit(UgyfelAdatBrowseButton, "SzeUgyfel", UgyfelAdatTextBoxInPairs, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupUtca.myInit(UgyfelCimBrowseButton, "CimUtca", UgyfelCimTextBoxInPairs, "UtcaID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
        }

        protected void Tablazat_Click(object sender, EventArgs e)
        {
            this.collectData();
        }

        private void OnKerelmezoBrowse(object sender, ImageClickEventArgs e)
        {
            if ((Szoc.WinIKSZ.getModulIDStat() == 14) &&
                (UgyfelAdatTextBoxInPairs.Text.Length == 0 )&&(UgyfelAdatTextBoxInPairs.Text.Length > 0))
                UgyfelAdatTextBoxInPairs.loadData(UgyfelAdatTextBoxInPairs.TextId);
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a T-SQL string literal; null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSql(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        private void collectData()
        {
            // Empty validity bounds default to today's date; these two values are used only by the
            // validity filter further down.
            string MegallapDatFrom = MegallapotasDatumValaszto.getDatumFromValue().Length > 0 ? MegallapotasDatumValaszto.getDatumFromValue() : DateAndAgeFunctions.formatDateNow();
            string MegallapDatTo = MegallapotasDatumValaszto.getDatumToValue().Length > 0 ? MegallapotasDatumValaszto.getDatumToValue() : DateAndAgeFunctions.formatDateNow();

            string selectComm = string.Empty;
            // The headers are also column keys: each must match an alias in selectComm exactly,
            // because rows are read with row_in_fill[fej[i]], and a missing name throws while the
            // sheet is filled.
            string[] fej = { "Ügyfél családi és utóneve",
                             "Anyja családi és utóneve",
                             "Születési idő",
                             "Tajszám",
                             "Életvitelszerű cím", 
                             "Határozat száma",
                             "Határozat kelte",
                             "Végleges",
                             "Hatósági döntés típusa",
                             "Érvényesség időszaka" };
            // The decision type column is a constant: the selected ListaTipusID text is embedded
            // as a quoted literal, so every row carries it. The address uses ISNULL on its
            // optional parts, and a single REPLACE pass shortens double spaces.
            selectComm = String.Format( @"SELECT u.UgyfelNev as 'Ügyfél családi és utóneve', u.AnyjaNeve as 'Anyja családi és utóneve', CONVERT(varchar(10),u.SzulIdo, 102) as 'Születési idő', U.TAJSzam as 'Tajszám',
                                        --REPLACE('  ', ' ',(ct.IrSzam + ' ' + ct.TelepulesNev + ', ' + cu.KozteruletNev + ' ' + cj.Megnevezes + ' ' + uc.Hazszam) ) as 'Életvitelszerű cím',
                                        REPLACE(ct.IrSzam + ' ' + ct.TelepulesNev + ', ' + cu.KozteruletNev + ' ' + cj.Megnevezes + ' ' + uc.Hazszam + ' ' + ISNULL(uc.Epulet,'') + ' ' + ISNULL(uc.LepcsoHaz,'') + ' ' + ISNULL(uc.Emelet,'') + ' ' + ISNULL(uc.Ajto,'') + ' ' + ISNULL(uc.Helyrajziszam,''), '  ', ' ' ) as 'Életvitelszerű cím',
                                        uh.KezdeteHatszam as 'Határozat száma', CONVERT(varchar(10),uh.Kelte, 102) as 'Határozat kelte', CONVERT(varchar(10),uh.Jogeros, 102) as 'Végleges',
                                        '" + EscapeSql(ListaTipusID.SelectedItem.Text) + "' as 'Hatósági döntés típusa'," +
                                        "(CONVERT(varchar(10),uh.ErvenyessegKezdete, 102)+'. - '+  CONVERT(varchar(10),uh.ErvenyessegVege, 102) + '.') as 'Érvényesség időszaka'");
            // Because every join is INNER, a client appears only with a primary address
            // (Elsodleges = 1) and with matching street, public-space type, citizenship and
            // SzeUgyfelHHH rows. The result has one row per matching combination.
            string Fromcs = String.Format(@"FROM SzeUgyfel u
                             INNER JOIN SzeUgyfelCim uc On u.UgyfelID = uc.UgyfelID AND uc.Elsodleges = 1
                             INNER JOIN CimTelepules ct ON ct.TelepulesID = uc.TelepulesID
                             INNER JOIN CimUtca cu ON cu.UtcaID = uc.UtcaID
                             INNER JOIN CimKozterJellege cj ON cu.JellegID = cj.KozJellegID
                             INNER JOIN SzeAllampolgarsag sa ON sa.ID=u.AllampolgarsagID
                             INNER JOIN SzeUgyfelHHH uh ON u.UgyfelID = uh.UgyfelID
                             INNER JOIN SzeHalomozottanHatranyosHelyzetOk hho ON hho.HHHOKID = uh.HHHGyamOkID");
            // The list type is always part of the WHERE clause; every optional filter below is
            // appended with AND.
            string Whereclasecs = String.Format("\nWHERE uh.HHHGyamOkID = {0}", ListaTipusID.SelectedItem.Value);
            string Orderingscs = String.Format("\nORDER BY U.UgyfelNev, u.SzulIdo");

            // An empty value means no status filter. Without % or _, LIKE behaves as an equality
            // test.
            if (DropDownAllapotAzonosito.SelectedItem.Value != "")
            {
                Whereclasecs += String.Format(
@" AND uh.HHHAllapot LIKE '{0}'", EscapeSql(DropDownAllapotAzonosito.SelectedItem.Value));
            }

            // The decision number matches anywhere in KezdeteHatszam, e.g. 12 matches both 12/A
            // and 312.
            if (InputTextHatarozatSzama.Text != "")
            {
                Whereclasecs += String.Format(
@" AND uh.KezdeteHatszam LIKE '%{0}%'", EscapeSql(InputTextHatarozatSzama.Text));
            }

            // For each date range, the upper bound is added only when the lower bound is filled,
            // so a To date on its own is ignored.
            if (HatarozatKelteDatumValaszto.getDatumFromTextBox().Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND uh.Kelte >= '{0}'", EscapeSql(HatarozatKelteDatumValaszto.getDatumFromTextBox().Text));
                if (HatarozatKelteDatumValaszto.getDatumToTextBox().Text.Length > 0)
                    Whereclasecs += String.Format(@" AND uh.Kelte <= '{0}'", EscapeSql(HatarozatKelteDatumValaszto.getDatumToTextBox().Text));
            }

            if (VeglegesDatumValaszto.getDatumFromTextBox().Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND uh.Jogeros >= '{0}'", EscapeSql(VeglegesDatumValaszto.getDatumFromTextBox().Text));
                if (VeglegesDatumValaszto.getDatumToTextBox().Text.Length > 0)
                    Whereclasecs += String.Format(@" AND  uh.Jogeros <= '{0}'", EscapeSql(VeglegesDatumValaszto.getDatumToTextBox().Text));
            }

            // A record passes if its validity ends on or after From and starts on or before To.
            // Only the From box turns this on; an empty To then falls back to today.
            if (MegallapotasDatumValaszto.getDatumFromTextBox().Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND uh.ErvenyessegVege >= '{0}' AND uh.ErvenyessegKezdete <= '{1}'", EscapeSql(MegallapDatFrom), EscapeSql(MegallapDatTo));
            }

            if (UgyfelAdatTextBoxInPairs.TextId.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND u.UgyfelID = '{0}'", EscapeSql(UgyfelAdatTextBoxInPairs.TextId));      
            }

            if (SzulIdoDatumValaszto.getDatumFromTextBox().Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND u.Szulido >= '{0}'", EscapeSql(SzulIdoDatumValaszto.getDatumFromTextBox().Text));
                if (SzulIdoDatumValaszto.getDatumToTextBox().Text.Length > 0)
                    Whereclasecs += String.Format(@" AND u.Szulido <= '{0}'", EscapeSql(SzulIdoDatumValaszto.getDatumToTextBox().Text));
            }

            if (InputTextTajszam.Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND u.Tajszam = '{0}'", EscapeSql(InputTextTajszam.Text));
            }

            // Age is the day count divided by 365 and rounded down, e.g. 3652 days gives 10. Leap
            // days are not counted, so the result can be off near a birthday.
            if (EletkorMinInputText.Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND FLOOR(DATEDIFF(DAY,u.Szulido, getdate())/365) >= '{0}'", EscapeSql(EletkorMinInputText.Text));
            }

            if (EletkorMaxInputText.Text.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND FLOOR(DATEDIFF(DAY,u.Szulido, GETDATE())/365) <= '{0}'", EscapeSql(EletkorMaxInputText.Text));
            }

            if (UgyfelCimTextBoxInPairs.TextId.Length > 0)
            {
                Whereclasecs += String.Format(
@" AND cu.UtcaID = '{0}'", EscapeSql(UgyfelCimTextBoxInPairs.TextId));
            }

            // This connection is never opened; only its Database name from the connection string
            // is used, to name the temp subfolder.
            SqlConnection myConnection = new SqlConnection(ConnS_Func_Ret());
            
            // The GUID makes each file name unique, so exports from different users or requests do
            // not overwrite each other.
            String fileName = "gyamhivatali_lista_" + Guid.NewGuid().ToString("N") + ".xlsx";
            String path = HttpContext.Current.Server.MapPath("~") +  "temp/" +  myConnection.Database.ToString() + "/" + fileName;
            // Double backslashes in the built path are turned into forward slashes.
            path = path.Replace("\\\\", "/");
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
           
            // The four parts are joined with newlines, and the WHERE and ORDER BY strings already
            // start with one.
            string cskit = String.Join("\n", new string[] {selectComm, Fromcs, Whereclasecs, Orderingscs});
            DataRowCollection rows;
            using (SqlConnection myConnDC = new SqlConnection(ConnS_Func_Ret()))
            {
                myConnDC.Open();
                SqlCommand mySqlCS = myConnDC.CreateCommand();
                mySqlCS.CommandText = cskit;
                DataSet DS = new DataSet();
                SqlDataAdapter SqlDA = new SqlDataAdapter(mySqlCS);
                // The filled DataTable keeps its rows after the connection is disposed, so rows
                // stays usable below.
                SqlDA.Fill(DS);
                rows = DS.Tables[0].Rows;
            }

            using (ExcelPackage excel = new ExcelPackage())
            {
                // The sheet is created with the list type's value as its name and later renamed to
                // its text. The title in A1 is merged across A1:J1, ten columns to match the ten
                // headers.
                var sheet = excel.Workbook.Worksheets.Add(ListaTipusID.SelectedValue.ToString());
                sheet.HeaderFooter.OddHeader.CenteredText = "&12&U&\"Arial,Regular Bold\" " + ListaTipusID.SelectedValue.ToString();

                sheet.Cells[1, 1].Style.Font.Name = "Arial";
                sheet.Cells[1, 1].Style.Font.Size = 14;
                sheet.Cells[1, 1].Style.Font.Bold = true;
                sheet.Cells[1, 1].Style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                sheet.Cells[1, 1].Value = ListaTipusID.SelectedItem.Text;
                sheet.Cells["A1:J1"].Merge = true;
                sheet.Name = ListaTipusID.SelectedItem.Text;

                
                // Row 2 holds the headers, and data starts on row 3.
                for (int col_ind = 0; col_ind < fej.Length; col_ind++)
                {
                    sheet.Cells[2, col_ind + 1].Value = fej[col_ind];
                    sheet.Cells[2, col_ind + 1].Style.Font.Size = 10;
                    sheet.Cells[2, col_ind + 1].Style.Font.Name = "Arial";
                }

                // With no rows, the file still gets saved with only the title and the headers.
                if (rows.Count > 0)
                {
                    int row__index = 3;
                    foreach (DataRow row_in_fill in rows)
                    {
                        for (int col_ind = 0; col_ind < fej.Length; col_ind++)
			            {
                            sheet.Cells[row__index, col_ind + 1].Value = row_in_fill[fej[col_ind]];
                            sheet.Cells[row__index, col_ind + 1].Style.Font.Size = 8;
                            sheet.Cells[row__index, col_ind + 1].Style.Font.Name = "Arial";
			            }
                        row__index++;
                    }
                }

                // The folder for this database is created on first use, because SaveAs needs it to
                // exist.
                var path_dir_sure = Directory.Exists(HttpContext.Current.Server.MapPath("~") +  "temp/" +  myConnection.Database.ToString());
                if (!path_dir_sure)
                {
                    System.IO.Directory.CreateDirectory(HttpContext.Current.Server.MapPath("~") +  "temp/" +  myConnection.Database.ToString());
                }

                excel.SaveAs(new FileInfo(path));
                // The link is made visible only after the file has been saved.
                HyperLinkGyamhivataliLista.NavigateUrl = PageAndBrowserFunctions.mapServerHttp(this.Page,
                    "temp/" + myConnection.Database.ToString() + "/" + fileName);
                HyperLinkGyamhivataliLista.Visible = true;
            }   
        }
    }
}
