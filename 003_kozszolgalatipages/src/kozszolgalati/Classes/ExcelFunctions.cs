/*
 * Fills spreadsheet files from DataTables and streams or links them to the browser, and builds a
 * pop-up panel for choosing which columns to export. The instance path copies a template and keeps
 * one Jet OLE DB connection open for single-cell updates until Close is called. The static export
 * paths write either a CSV text file or a copied .xls template through a short-lived connection.
 * The first ExcelInfo goes into the template's existing first sheet and any later ones into new
 * sheets, after which saveExcel sends the file. The panel helpers and the getLabel* methods share
 * ID prefixes joined to the panel's ID, which is how the chosen columns are found again later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;



namespace kozszolgalati.Classes
{
 public class ExcelFunctions
 {
  /// <summary>
  /// Public name string that callers can use as a session key; nothing in this class reads it.
  /// </summary>
  public static string SESSION_EXCEL_CONFIRM_PANEL = "SESSION_EXCEL_CONFIRM_PANEL";

  /// <summary>
  /// Column letters used by excelColumn to turn a zero-based index into a spreadsheet column name.
  /// </summary>
  public static string[] Alphabet = new string[]{ "A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"};


    /// <summary>
    /// Connection opened by either constructor and held open until Close, so every SetCellValue
    /// call goes through the same open file.
    /// </summary>
    OleDbConnection dbconn;
    OleDbCommand dbcommand;

    /// <summary>
    /// Copies the template over saveAsFile, overwriting it, and then opens the copy with HDR=NO so
    /// that no row is treated as headers.
    /// </summary>
    public ExcelFunctions(String sablonFile,
                        String saveAsFile)
    {
        // ha a kettő file azonos, akkor Exception
        if (sablonFile.Equals(saveAsFile))
        {
            // Equal paths are rejected before File.Copy runs, because a template cannot be copied
            // over itself.
            throw new Exception("A 2 file elérési útja és neve megegyezik!");
        }
        File.Copy(sablonFile, saveAsFile, true);

        string conStr = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + saveAsFile + ";Extended Properties=\"Excel 8.0;HDR=NO\"";
        dbconn = new OleDbConnection(conStr);
        dbcommand = new OleDbCommand();
        try
        {
            dbconn.Open();
            dbcommand.Connection = dbconn;

        }
        catch (Exception e)
        {
            // Wraps the open failure with a Hungarian message and keeps only the inner message
            // text.
            throw new Exception("Hiba a kapcsolat létrehozásakor!\r\n" + e.Message);
        }

    }

    public ExcelFunctions(String file,
                        Page page)
    {

        // The template comes from a fixed workbook in the application's Sablon folder instead of a
        // caller-given path.
        string file_sablon = page.Request.PhysicalApplicationPath + "Sablon\\Munkafüzet1.xls";
        File.Copy(file_sablon, file, true);

        string conStr = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Extended Properties=\"Excel 8.0;HDR=NO\"";
        dbconn = new OleDbConnection(conStr);
        dbcommand = new OleDbCommand();
        try
        {
            dbconn.Open();
            dbcommand.Connection = dbconn;

        }
        catch (Exception e)
        {
            throw new Exception("Hiba a kapcsolat létrehozásakor!\r\n" + e.Message);
        }

    }

    /* 
     cellaOszlop : A, B, C, ....
     cellaSor    : 1, 2, 3
     ertek       : azt amit bele akarunk írni
     */
    public bool SetCellValue(String munkafuzet, String cellaOszlop, String cellaSor, String ertek)
    {
        // Cell address built from column letters and row digits, for example "B" and "3" give
        // "B3".
        string excelMezo = cellaOszlop + cellaSor;

        // Returns false without touching the file when the sheet name is null or contains "]", or
        // when the address is empty or has anything other than letters and digits.
        if (munkafuzet == null || munkafuzet.Contains("]") || excelMezo.Length == 0 || !excelMezo.All(char.IsLetterOrDigit))
        {
            return false;
        }

        var sb = new StringBuilder();

        // A one-cell range with HDR=NO exposes a single column named F1; for example sheet
        // "Munka1" and cell B3 give "Update [Munka1$B3:B3] set F1=?".
        sb.Append("Update [");
        sb.Append(munkafuzet);
        sb.Append("$");
        sb.Append(excelMezo);
        sb.Append(":");
        sb.Append(excelMezo);
        sb.Append("] set F1=?");

        dbcommand.CommandText = sb.ToString();
        dbcommand.Parameters.Clear();
        // The value is passed as a positional parameter, and a null value is written as DBNull.
        dbcommand.Parameters.AddWithValue("?", (object)ertek ?? DBNull.Value);

        try
        {
            // Any execution error is reported only as a false return value.
            dbcommand.ExecuteNonQuery();
            return true;
        }
        catch (Exception)
        {
            return false;

        }
    }

    /// <summary>
    /// Must be called after the last SetCellValue so that the connection opened by the constructor
    /// is released.
    /// </summary>
    public void Close()
    {
        dbconn.Close();
    }

    /// <summary>
    /// sablon: ures, kezdo, 2014nev, 2014ovi, 2014bizt
    /// </summary>
    public static void Sql2Xls(Page page, DataTable tb, string outfilename, string outfileext, string[] mezok, System.Web.UI.WebControls.HyperLink lnk, int startrow = 2, string sablon = "ures")
    {
        // Exports a DataTable through one of two writer classes chosen by extension. Optional
        // header names come from mezok, and data rows are written starting at startrow. The
        // finished file is saved in the temp folder and can be linked to.
        global::pages.Kulso.PTRExport.IExcelTechnology excelEP;

        // Gets a unique file name (the sanitised name plus a database id plus the extension) so
        // that concurrent exports don't overwrite each other.
        string outfilewithext = FileStoreTemp.store(page, outfilename, outfileext);
        string sablonpath = page.Request.PhysicalApplicationPath + "\\sablon\\" + sablon + outfileext;
        // .xls files use NPOIBase and .xlsx files use EPPlusBase; any other extension throws
        // before any file is opened.
        if (outfileext.ToLower().Equals(".xls"))
        {
            excelEP = new global::pages.Kulso.PTRExport.NPOIBase();
        }
        else if (outfileext.ToLower().Equals(".xlsx"))
        {
            excelEP = new global::pages.Kulso.PTRExport.EPPlusBase();
        }
        else
        {
            throw new Exception("Nem jó a megadott kiterjesztés.");
        }

        excelEP.open(sablonpath);
        excelEP.openWorkSheetByIndex(0);
        int colcount = 0;

        if (mezok != null)
            foreach (string itm in mezok)
            {
                // Header names go into row 1 from column 0 onward, in the order given in mezok.
                excelEP.PasteText(1, colcount++, itm);
            }

        // Data starts at startrow; with the default of 2 it sits right below the header row.
        int rowcount = startrow;
        foreach (DataRow row in tb.Rows)
        {
            string str;

            for (int item = 0; item < row.ItemArray.Length; item++)
            {
                str = row[item].ToString();
                // DBNull.ToString() gives an empty string, so null cells end up here as empty text
                // and never reach the typed casts below.
                if (row[item].ToString().Length == 0)
                {
                    excelEP.PasteText(rowcount, item, string.Empty);
                }
                else if (tb.Columns[item].DataType == typeof(string))
                {
                    excelEP.PasteText(rowcount, item, row[item].ToString());
                }
                else if (tb.Columns[item].DataType == typeof(decimal))
                {
                    // Decimal values are written as numbers through a conversion to double.
                    double value = Convert.ToDouble(row[item] == DBNull.Value ? 0 : row[item]);
                    excelEP.PasteNumber(rowcount, item, value);
                }
                else if (tb.Columns[item].DataType == typeof(int))
                {
                    excelEP.PasteNumber(rowcount, item, (int)row[item]);
                }
                else if (tb.Columns[item].DataType == typeof(long))
                {
                    // Long values are passed as Int32 through Convert.ToInt32.
                    excelEP.PasteNumber(rowcount, item, Convert.ToInt32(row[item]));
                }
                else if (tb.Columns[item].DataType == typeof(DateTime))
                {
                    excelEP.PasteDate(rowcount, item, (DateTime)row[item]);
                }
                else if (tb.Columns[item].DataType == typeof(double) || tb.Columns[item].DataType == typeof(float) || tb.Columns[item].DataType == typeof(short))
                {
                    excelEP.PasteNumber(rowcount, item, Convert.ToDouble(row[item]));
                }
                else
                {
                    excelEP.PasteText(rowcount, item, row[item].ToString());
                }
            }
            rowcount++;
        }

        // Columns are auto-fitted only when a header row was written.
        if (mezok != null)
            excelEP.setWorkSheetAutoFit(0);

        excelEP.closeWorkSheet();

        // The output path is the application root plus the temp folder plus the stored name, and
        // this matches the ~/temp/ link set below.
        excelEP.close(page.Request.PhysicalApplicationPath + "\\" + FileStoreTemp.DIR_TEMP + "\\" + outfilewithext);

        // When a link is given it is shown and pointed at the saved file.
        if (lnk != null)
        {
            lnk.Visible = true;
            lnk.NavigateUrl = "~/temp/" + outfilewithext;
        }
    }

  #region Cancel
  /// <summary>
  /// The create* helpers build ID strings from a prefix plus pan.ID that equal what the matching
  /// getLabel* methods return, so both sides must change together.
  /// </summary>
  private static ImageButton createFindButtonAdvancedNo(Panel pan)
  {
   ImageButton button = new ImageButton();
   button.ID = "ButtonCancel" + pan.ID;
   button.ImageUrl = WinIKSZ.Img_Cancel_POPUP;
   button.ToolTip = "Mégsem";
   return button;
  }
  #endregion

  #region Yes
  private static ImageButton createFindButtonAdvancedYes(Panel pan)
  {
   ImageButton button = new ImageButton();
   button.ID = "ButtonYes" + pan.ID;
   button.ImageUrl = WinIKSZ.Img_Save_36;
   button.ToolTip = "Ment";
   return button;
  }
  #endregion

  #region SelectAll
  private static ImageButton createFindButtonSelectAll(Panel pan)
  {
   ImageButton button = new ImageButton();
   button.ID = "ButtonSelectAll" + pan.ID;
   button.ImageUrl = "~/images_elemek/KSZH_SELECT_28_28.png";
   button.ToolTip = "Mind";
   return button;
  }
  #endregion

  #region SelectNo
  private static ImageButton createFindButtonSelectNo(Panel pan)
  {
   ImageButton button = new ImageButton();
   button.ID = "ButtonSelectNo" + pan.ID;
   button.ImageUrl = "~/images_elemek/KSZH_SELECT_CLEAR_28_28.png";
   button.ToolTip = "Egyik sem";
   return button;
  }
  #endregion

  #region CheckBoxList
  /// <summary>
  /// Binds the caption strings as items in two columns, with every item selected to start with.
  /// </summary>
  private static CheckBoxList createCheckBoxList(Panel pan, string[] items)
  {
   CheckBoxList cb = new CheckBoxList();
   cb.ID = "CheckBoxListCondition" + pan.ID;
   cb.DataSource = items;
   cb.DataBind();
   cb.RepeatColumns = 2;
   foreach (ListItem lst in cb.Items)
   {
    lst.Selected = true;
   }
   return cb;
  }
  #endregion

  #region LabelTitle
  /// <summary>
  /// Fixed caption text shown above the checkbox list.
  /// </summary>
  private static Label createLabelTitle()
  {
   Label label = new Label();
   label.Text = "A tárolandó mezők ";
    
   return label;
  }

  #endregion

  #region addControls
  /// <summary>
  /// Fills the panel with nested HTML tables through LiteralControls. From top to bottom these hold
  /// a title, the checkbox list next to the select-all and select-none buttons, and then the save
  /// and cancel buttons. Each row is padded with a 15px spacer row. The outer and inner tables are
  /// hor-10 and hor-20 pixels wide, so the default 500 gives 490 and 480.
  /// </summary>
  private static void addControls(Panel pan, string[] items, int hor, int ver)
  {
   pan.Controls.Add(new LiteralControl(string.Format("<table width='{0}px'>", (hor - 10).ToString())));

   pan.Controls.Add(new LiteralControl("<tr>"));
   pan.Controls.Add(new LiteralControl("<td style='height:15px;' colspan='40'>"));
   pan.Controls.Add(new LiteralControl("</td>"));
   pan.Controls.Add(new LiteralControl("</tr>"));

   // felirat
   pan.Controls.Add(new LiteralControl("<tr>"));
   pan.Controls.Add(new LiteralControl("<td align='center' class='caption_style' colspan='40' >"));
   pan.Controls.Add(createLabelTitle());
   pan.Controls.Add(new LiteralControl("</td>"));
   pan.Controls.Add(new LiteralControl("</tr>"));

   pan.Controls.Add(new LiteralControl("<tr>"));
   pan.Controls.Add(new LiteralControl("<td colspan='40'>"));
   pan.Controls.Add(new LiteralControl(string.Format("<table width='{0}px'>", (hor - 20).ToString())));

   // checkboxlist form elements
   pan.Controls.Add(new LiteralControl("<tr>"));

   // csekkboxok
   pan.Controls.Add(new LiteralControl("<td style='width:90%; vertical-align:top;' align='left'>"));
   pan.Controls.Add(createCheckBoxList(pan, items));
   pan.Controls.Add(new LiteralControl("</td>"));
   // mindenkivalaszt,semelyiskikivalaszt
   pan.Controls.Add(new LiteralControl("<td align='center'>"));
   pan.Controls.Add(createFindButtonSelectAll(pan));
   pan.Controls.Add(new LiteralControl("<br/>"));
   pan.Controls.Add(new LiteralControl("<br/>"));
   pan.Controls.Add(createFindButtonSelectNo(pan));
   pan.Controls.Add(new LiteralControl("</td>"));

   pan.Controls.Add(new LiteralControl("</tr>"));

   // checkboxlist form-vége
   pan.Controls.Add(new LiteralControl("</table>"));
   pan.Controls.Add(new LiteralControl("</td>"));
   pan.Controls.Add(new LiteralControl("</tr>"));

   // összes  form form elements
   pan.Controls.Add(new LiteralControl("<tr>"));
   pan.Controls.Add(new LiteralControl("<td style='height:15px;' colspan='40'>"));
   pan.Controls.Add(new LiteralControl("</td>"));
   pan.Controls.Add(new LiteralControl("</tr>"));

   pan.Controls.Add(new LiteralControl("<tr>"));
   
   // Yes
   pan.Controls.Add(new LiteralControl("<td style='width:50%;margin-right:5px;' align='right'>"));
   pan.Controls.Add(createFindButtonAdvancedYes(pan));
   pan.Controls.Add(new LiteralControl("</td>"));
   // No
   pan.Controls.Add(new LiteralControl("<td style='width:50%;margin-left:5px;' align='left'>"));
   pan.Controls.Add(createFindButtonAdvancedNo(pan));
   pan.Controls.Add(new LiteralControl("</td>"));
   // csekkboxok form-vége
   pan.Controls.Add(new LiteralControl("</tr>"));

   pan.Controls.Add(new LiteralControl("<tr>"));
   pan.Controls.Add(new LiteralControl("<td style='height:15px;' colspan='40'>"));
   pan.Controls.Add(new LiteralControl("</td>"));
   pan.Controls.Add(new LiteralControl("</tr>"));

   pan.Controls.Add(new LiteralControl("</table>"));
  }
  #endregion

  #region Labelek
  /// <summary>
  /// These return the same IDs the create* helpers give, so pages can find the controls or
  /// recognise which button raised an event.
  /// </summary>
  public static string getLabelCancelButton(Panel pan)
  {
   return "ButtonCancel" + pan.ID;
  }

  public static string getLabelYesButton(Panel pan)
  {
   return "ButtonYes" + pan.ID;
  }

  public static string getLabelSelectAllButton(Panel pan)
  {
   return "ButtonSelectAll" + pan.ID;
  }

  public static string getLabelSelectNoButton(Panel pan)
  {
   return "ButtonSelectNo" + pan.ID;
  }

  public static string getLabelCheckBoxListCondition(Panel pan)
  {
   return "CheckBoxListCondition" + pan.ID;
  }
  #endregion
  ///   <summary>
  ///   *  excelFile - Kimeneti fájl útvonala
  ///   </summary>
  private static void exportToExcel(Page page, string excelFile, params ExcelInfo[] ei)
  {
   // Every export starts from a fresh copy of the fixed template, which overwrites any earlier
   // file at excelFile.
   string file_sablon = page.Request.PhysicalApplicationPath + "Sablon\\Munkafüzet1.xls";
   File.Copy(file_sablon, excelFile, true);

   string conStr = "provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 8.0;HDR=NO\"";

   try
   {
    // The using block closes the connection even when a write throws.
    using (OleDbConnection con = new OleDbConnection(conStr))
    {
        con.Open();
        // The first ExcelInfo is written cell by cell into the template's existing sheet Munka1,
        // and an empty ei array throws at this index.
        updateToExcel(ei[0], con);
       
        //i+1 sheet legyen
        for (int i = 1; i < ei.Length; i++)
        {
            // Each further ExcelInfo gets a new sheet; index i gives Munka(i+1), so the second
            // item goes to Munka2.
            insertToExcel(ei[i] , con , i + 1);
        }
    }
   }
   catch (Exception ex)
   {
    throw ex;
   }

  }

    /// <summary>
    /// Builds semicolon-terminated text rows. Each caption is prefixed with a tab. Each value in a
    /// Str column also gets a leading tab, while other column types are written as they are.
    /// </summary>
    private static string exportToCsv(Page page, ExcelInfo ei)
    {
        List<string> list = new List<string>();

        // akkor van, amikor csv-t akarunk létrehozni
        string row = "";
        if (ei.column_caption != null)
        {
            for (int i = 0; i < ei.column_caption.Length; i++)
            {
                // For example, captions {"A","B"} produce the row "\tA;\tB;".
                row += "\t" + ei.column_caption[i].ToString() + ";";
            }
            list.Add(row);
        }

        foreach (DataRow dr in ei.data.Rows)
        {
            row = "";
            for (int i = 0; i < ei.data.Columns.Count; i++)
            {
                // For example, types {Str, Int} and values ("x", 5) produce "\tx;5;"; column_type
                // must be non-null here, and the callers check this.
                row += ((ei.column_type[i].Equals(CellType.Str) ? "\t" : "") + dr[i].ToString() + ";");
            }
            list.Add(row);
        }
        string content = StringFunctions.TransformFunctions.ListToString(list);
        return content;
    }

    /// <summary>
    /// Writes CSV when exactly one ExcelInfo carries column types, and an .xls file otherwise. It
    /// then streams the file.
    /// </summary>
    [Obsolete("Használni a exportAndSave-t majd megszüntetni - a metódus ugyanaz, csak a meghívásához kell cucc, lásd OsszevontUtalas")]
    public static void exportFinish(Page page, string file_name, string file_dir, string file_url, params ExcelInfo[] ei)
    {
       
      

        if (ei.Length == 1 && ei[0].column_type != null)
        {
     
            StringFunctions.SaveCorrectFile(file_url, exportToCsv(page, ei[0]), Fuggvenyek.Constants.CodePage.windows_1250);
        }
        else
        {
       
            exportToExcel(page,file_url, ei);
        }

        // file_url is the physical path that was written and file_dir is the app-relative path
        // that is sent, so both must name the same file.
        saveExcel(page, file_name, file_dir);
    }


    /// <param name="file_dir">app gyökeréhez viszonyított relatív elérési út</param>
    /// <param name="file_url">fizikai path file-hoz</param>
    public static void exportAndSave(Page page, string file_name, string file_dir, string file_url, params ExcelInfo[] ei)
    {
        // CSV is chosen under the same rule as ExcelInfo.isCsv, but only when a single ExcelInfo
        // is passed; CSV text is saved in the windows-1250 code page.
        if (ei.Length == 1 && ei[0].column_type != null)
        {

            StringFunctions.SaveCorrectFile(file_url, exportToCsv(page, ei[0]), Fuggvenyek.Constants.CodePage.windows_1250);
        }
        else
        {

            exportToExcel(page, file_url, ei);
        }

        saveExcel(page, file_name, file_dir);
    }

    /// <param name="file_name">mentendő fileneve</param>
    /// <param name="file_url">fizikai path file-hoz</param>
    public static void exportAndSave(Page page, string file_name, string file_dir, string file_url, HyperLink lnk, params ExcelInfo[] ei)
    {
        // Same choice between CSV and .xls, but the file is not streamed; a link is shown instead.
        if (ei.Length == 1 && ei[0].column_type != null)
        {

            StringFunctions.SaveCorrectFile(file_url, exportToCsv(page, ei[0]), Fuggvenyek.Constants.CodePage.windows_1250);
        }
        else
        {

            exportToExcel(page, file_url, ei);
        }

        if (lnk != null)
        {
            lnk.Visible = true;
            // The link resolves only if file_url is the file named file_name inside the temp
            // folder.
            lnk.NavigateUrl = "~/temp/" + file_name;
        }
    }

    /// <summary>
    /// menti a dt-t, attól függően, hogy epp ezt bejelöltük-e a panelen
    /// </summary>
    public static void exportFinish(Page page, Panel pan, string[] captions, string[] fields, string file_name, string file_url, string file_dir, DataTable dt)
    {
        // Reads the checkbox list built by popupOpen; nothing is exported when the list cannot be
        // found.
        Control contr = pan.Parent.FindControl(getLabelCheckBoxListCondition(pan));
        if (contr != null)
        {
            List<string> list_item = new List<string>();
            foreach (ListItem li in ((CheckBoxList)contr).Items)
            {
                if (li.Selected)
                {
                    // captions and fields are parallel arrays, so a checked caption at index k
                    // selects the data column fields[k], and unknown texts are skipped.
                    int index = eleme(li.Text, captions);
                    if (index > -1)
                    {
                        list_item.Add(fields[index]);
                    }
                }
            }

            string[] export_columns = list_item.ToArray();

            // Projects dt onto the chosen columns in checkbox order, and the field names
            // themselves become the sheet captions.
            DataTable dt2 = dt.DefaultView.ToTable(false, export_columns);
            exportToExcel(page, file_url, new ExcelInfo(export_columns, dt2));

            saveExcel(page, file_name, file_dir);
        }

    }

  /// <summary>
  /// popupOpen description
  /// </summary>
  /// <param name="pan">panel control</param>
  /// <param name="items">array of string containing the names to the variables</param>
  public static void popupOpen(Panel pan, string[] items, int hor = 500, int ver = 300)
  {
   // Shows and sizes the panel and adds an extender control for it to the panel's parent. It then
   // builds the panel's content, all of it from code.
   pan.Visible = true;
   pan.Width = Unit.Pixel(hor);
   pan.Height = Unit.Pixel(ver);
   pan.BackColor = Color.FromName(MasterControl.ROW_COLOR_S);
   pan.CssClass = "popupDesign";
   pan.ScrollBars = ScrollBars.Vertical;
   pan.Parent.Controls.Add(Create.createAdvancedAlwaysVisibleControlExtender("AlwaysVisibleControlExtender" + pan.ID, pan.ID));
   addControls(pan, items, hor, ver);
  }

  public static void closePanel(Panel pan)
  {
   pan.Visible = false;
  }

	public static void selectAll(Panel pan)
	{
		// Marks every item in the panel's checkbox list, and does nothing when the list is not
		// found.
		Control contr = pan.FindControl(getLabelCheckBoxListCondition(pan));
		if (contr != null)
		{
			foreach (ListItem li in ((CheckBoxList)contr).Items)
			{
				li.Selected = true;
			}
		}
	}

	public static void selectNo(Panel pan)
	{
		// Unlike selectAll, this looks the list up from the panel's parent.
		Control contr = pan.Parent.FindControl(getLabelCheckBoxListCondition(pan));
		((CheckBoxList)contr).ClearSelection();
	}

  public static void saveExcel(Page page, string file_name, string file_dir)
  {
   // Clearing content and headers first keeps any page output from mixing with the file bytes.
   page.Response.ClearContent();
   page.Response.ClearHeaders();

   page.Response.Buffer = true;
   page.Response.ContentType = "application/vnd.ms-excel";
   page.Response.AppendHeader("Content-Disposition", string.Format("attachment; filename={0}",file_name));
   // Sends the file from disk as an attachment, with the name the browser should save it under.
   page.Response.TransmitFile(page.Server.MapPath(file_dir));
   page.Response.Flush();
   try
   {
    // Response.End stops the request by raising ThreadAbortException, which is caught here.
    page.Response.End();
   }
   catch (ThreadAbortException tae)
   {
    try
    {
     string abortText = tae.ToString();
    }
    catch (Exception) { }
   }
   catch (Exception e)
   {
    string errorText = e.ToString();
   }
  }

    /// <summary>
    /// Creates a new sheet named sheet plus nr, writes the captions into its first-row cells, and
    /// appends one INSERT per data row with every value quoted as text. It returns the number of
    /// rows inserted, and the table needs at least one column.
    /// </summary>
    private static int insertToExcel(ExcelInfo ei, OleDbConnection con, int nr, string sheet = "Munka")
  {
   int rows = 0;
   DataTable dt = ei.data;

      string sheetname = sheet + nr.ToString();

      StringBuilder sb = new StringBuilder();
   for (int i = 0; i < dt.Columns.Count; i++)
   {
    sb.Append("[" + dt.Columns[i].ColumnName + "],");
   }
   sb = sb.Remove(sb.Length - 1, 1);

      // Every column is declared as text, for example "[a],[b]" becomes "[a] text,[b] text".
      string sql = "CREATE TABLE [" + sheetname + "] (" + sb.ToString().Replace("]", "] text") + ")";
      OleDbCommand cmd = new OleDbCommand(sql, con);
   cmd.ExecuteNonQuery();

      insertFieldCaptionToExcel(ei, con, sheetname);

   for (int i = 0; i < dt.Rows.Count; i++)
   {
    StringBuilder sb2 = new StringBuilder();

    for (int j = 0; j < dt.Columns.Count; j++)
    {
     // Values are written as quoted literals, with embedded quotes doubled.
     sb2.Append("'" + AddSingleQuotes(dt.Rows[i][j].ToString()) + "',");
    }
    sb2 = sb2.Remove(sb2.Length - 1, 1);

          cmd.CommandText = "INSERT INTO [" + sheetname + "]  VALUES (" + sb2.ToString() + ")";
    cmd.ExecuteNonQuery();
    rows = i + 1;
   }
   return rows;
  }


  /// <summary>
  /// Excel Xml. 2003 van, 2007-es új, abba kell "sheets" az insert utáni tábla neve
  /// </summary>
    private static int updateToExcel(ExcelInfo ei, OleDbConnection con, string sheetName = "Munka1")
  {
   // Writes each value with its own single-cell update. Row 1 is left for captions, so data row i
   // and column j go to the cell at row i+2, for example row 0 and column 2 give C2.
   int rows = 0;
   DataTable dt = ei.data;
   OleDbCommand cmd = new OleDbCommand();
   cmd.Connection = con;

      insertFieldCaptionToExcel(ei, con, sheetName);

   for (int i = 0; i < dt.Rows.Count; i++)
   {
    for (int j = 0; j < dt.Columns.Count; j++)
    {
     string excelMezo = excelColumn(j) + (i + 2).ToString();

     StringBuilder sb2 = new StringBuilder();
     
     // DBNull is written as an empty string.
     sb2.Append(string.Format("Update [{0}${1}:{1}] set F1='{2}'", sheetName, excelMezo, AddSingleQuotes((dt.Rows[i][j]==DBNull.Value ?"":dt.Rows[i][j]).ToString())));
     cmd.CommandText = sb2.ToString();
     cmd.ExecuteNonQuery();
    }
    rows = i + 1;
   }
   return rows;
  }

    /// <summary>
    /// Writes each caption into row 1 of the named sheet, starting at A1, and does nothing when
    /// there are no captions.
    /// </summary>
    private static void insertFieldCaptionToExcel(ExcelInfo ei, OleDbConnection con, string sheetName)
    {
        OleDbCommand cmd = new OleDbCommand();
        cmd.Connection = con;

        if (ei.column_caption != null)
        {
            for (int i = 0; i < ei.column_caption.Length; i++)
            {
                string excelMezo = excelColumn(i) + "1";

                StringBuilder sb = new StringBuilder();

                sb.Append(string.Format("Update [{0}${1}:{1}] set F1='{2}'", sheetName, excelMezo, AddSingleQuotes(ei.column_caption[i])));
                cmd.CommandText = sb.ToString();
                cmd.ExecuteNonQuery();
            }
        }
    }

  /// <summary>
  /// Doubles single quotes so that a value can sit inside a '...' SQL literal, and returns null
  /// unchanged.
  /// </summary>
  public static string AddSingleQuotes(string origText)
  {
   if (origText == null) return origText;
   return origText.Replace("'", "''");
  }

  /// <summary>
  /// Turns a zero-based index into column letters, for example 0 gives A, 25 gives Z, 26 gives AA
  /// (26/26-1=0 and 26%26=0) and 52 gives BA.
  /// </summary>
  private static string excelColumn(int col)
  {
   int al = Alphabet.GetLength(0);
   if (al <= col) return Alphabet[col / al - 1] + Alphabet[col % al];
   else return Alphabet[col];
  }


  /// <summary>
  /// megkeresi az item pozícióját a captions tömbben
  /// </summary>
  private static int eleme(string item, string[] captions)
  {
   // Returns the first exact, case-sensitive match, or -1 when nothing matches.
   for (int i = 0; i < captions.Length; i++)
   {
    if (captions[i].Equals(item)) return i;
   }
   return -1;
  }

  /// <summary>
  /// összehasonlítja a tömb és a datatable oszlopneveit
  /// </summary>
  private static string columnCompare(string[] columns, DataTable table)
  {
   // Pairs the names side by side for error messages, padding the shorter side with " - ", so
   // {"a","b","c"} against columns x and y gives "[a | x][b | y][c |  - ]".
   string s = "";

   int darabszam = columns.Length;

   if (table.Columns.Count > darabszam)
   {
    darabszam = table.Columns.Count;
   }

   for (int i = 0; i < darabszam; i++)
   {
    string a = i < columns.Length ? columns[i] : " - ";
    string b = i < table.Columns.Count ? table.Columns[i].ColumnName : " - ";
    s += string.Format("[{0} | {1}]", a, b);
   }

   return s;
  }


    /// <summary>
    /// Str makes exportToCsv add a leading tab to a value, while Int leaves the value unchanged.
    /// </summary>
    public enum CellType
    {
        Str,
        Int
    }
    /// <summary>
    /// Excel oszlopfejlécek
    /// Excel ssorok
    /// </summary>
    public class ExcelInfo
    {
        /// <summary>
        /// Caption array, data table and optional cell types; having cell types is what marks an
        /// ExcelInfo for CSV output.
        /// </summary>
        string[] column_captions;
        DataTable datas;
        ExcelFunctions.CellType[] column_types = null;

        /// <summary>
        /// oszlopfejlécbe az array
        /// oszlopoknak megfelelő DataTable
        /// </summary>
        public ExcelInfo(string[] column_captions, DataTable datas)
        {
            // The number of captions must equal the number of data columns, and the exception text
            // lists both sides.
            if (!(column_captions.Length == datas.Columns.Count))
            {
                throw new Exception(string.Format("Nem ugyanannyi oszlopnév, mint oszlop! {0}", ExcelFunctions.columnCompare(column_captions, datas)));
            }
     
      this.column_captions = column_captions;
      this.datas = datas;
     }


     /// <summary>
     /// oszlopfejlécbe az array
     /// oszlopoknak megfelelő DataTable
     /// </summary>
     public ExcelInfo(string[] column_captions, DataTable datas, ExcelFunctions.CellType[] column_types)
     {
         if ( !(column_captions.Length == datas.Columns.Count))
      {
          throw new Exception(string.Format("Nem ugyanannyi oszlopnév, mint oszlop! {0}", ExcelFunctions.columnCompare(column_captions, datas)));
      }
      this.column_captions = column_captions;
      this.datas = datas;

      // A null type array is allowed and leaves the object on the Excel path; a non-null one must
      // have one entry per caption.
      if (column_types != null)
      {
          if (!(column_captions.Length == column_types.Length))
          {
              throw new Exception("Nem ugyanannyi oszlopnév, mint oszlop! {0}");
          }
          this.column_types = column_types;
      }
     }

        /// <summary>
        /// Creates a CSV-only ExcelInfo with no captions; the type array is required and must match
        /// the column count.
        /// </summary>
        public ExcelInfo(DataTable datas, CellType[] column_types)
        {
            if (column_types==null || !(column_types.Length == datas.Columns.Count))
            {
                throw new Exception(string.Format("Nem ugyanannyi oszlopnév, mint oszlop!"));
            }
            column_captions = null;
            this.datas = datas;
            this.column_types = column_types;
        }

        /// <summary>
        /// Returns an array as long as tomb with every entry set to def.
        /// </summary>
        public static ExcelFunctions.CellType[] getCellTypeArray(string[] tomb, ExcelFunctions.CellType def = ExcelFunctions.CellType.Str)
        {
            ExcelFunctions.CellType[] array = new CellType[tomb.Length];
            for (int i = 0; i < array.Length; i++)
                array[i] = def;
            return array;
        }
        public DataTable data
        {
            get { return datas; }
        }
        public string[] column_caption
        {
            get { return column_captions; }
        }
        public ExcelFunctions.CellType[] column_type
        {
            get { return column_types; }
        }

        /// <summary>
        /// Reports true exactly when cell types are present, which is the same test the export
        /// methods use to choose CSV.
        /// </summary>
        public bool isCsv()
        {
            return column_types != null;
        }
    }
 }

}
