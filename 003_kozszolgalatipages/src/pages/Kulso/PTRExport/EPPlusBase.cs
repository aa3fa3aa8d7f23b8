/*
 * Wraps an EPPlus ExcelPackage behind IExcelTechnology. open loads the template, then a worksheet
 * is chosen by name or by zero-based index, and the Paste and get methods read or write one cell.
 * Each cell is addressed by a 1-based row and a zero-based column, which are joined into an A1
 * address through IExcelTechnologyConsts.XlsxColumns. close saves the package to a separate path
 * and then disposes it. Failures in open and close set IsError and GetErrorMessage, then rethrow a
 * plain Exception that carries that message.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace pages.Kulso.PTRExport
{
    /// <summary>
    /// ePPlus Free Library
    /// 
    /// C# based. Works only for XLSX files
    /// </summary>
    public class EPPlusBase : IExcelTechnology
    {

        /// <summary>
        /// Null until open succeeds; IsOpened reports exactly this, and every other member
        /// dereferences it without a check.
        /// </summary>
        private ExcelPackage pck;
        /// <summary>
        /// Current sheet used by all cell methods; it is set by openWorkSheetByIndex and cleared by
        /// closeWorkSheet.
        /// </summary>
        private ExcelWorksheet ws;

        private bool IsErrorP = false;
        public bool IsError { get { return IsErrorP; } }

        private string ErrorMessageP = "";
        public string GetErrorMessage { get { return ErrorMessageP; } }

        public bool IsOpened { get { return pck != null; } }



        /// <summary>
        /// Only an IOException is turned into the error state; any other exception from
        /// ExcelPackage propagates without setting IsError.
        /// </summary>
        public void open(string FromFile)
        {
            FileInfo fi = new FileInfo(FromFile);
            try
            {
                pck = new ExcelPackage(fi);
            }
            catch (IOException exIO)
            {
                IsErrorP = true;
                ErrorMessageP = "Hiba a sablon nyitásakor, valószínűleg meg van nyitva.";
                throw new Exception(ErrorMessageP);
            }
        }

        public void close(string ToFile)
        {
            try
            {
                // Saving to ToFile leaves the template FromFile unchanged; the finally block
                // disposes the package whether or not the save worked, so the instance cannot be
                // written again after close.
                pck.SaveAs(new FileInfo(ToFile));
            }
            catch (InvalidOperationException exsvx)
            {
                IsErrorP = true;
                ErrorMessageP = "Nem sikerült lementeni a fájlt, valószínűleg nyitva van";
                throw new Exception(ErrorMessageP);
            }
            finally
            {
                try
                {
                    pck.Dispose();
                }
                catch (Exception ex2)
                {

                }
            }
        }

        public void openWorkSheetByName(string wsname)
        {
            // The worksheet collection is read with i + 1, and the zero-based i is handed to
            // openWorkSheetByIndex, which adds 1 again; if no name matches, ws keeps its previous
            // value.
            for (int i = 0; i < pck.Workbook.Worksheets.Count; i++)
            {
                if (pck.Workbook.Worksheets[i + 1].Name.Equals(wsname))
                {
                    openWorkSheetByIndex(i);
                    return;
                }
            }
        }

        public void openWorkSheetByIndex(int idx)
        {
            // idx is zero-based for callers, so idx 0 reads Worksheets[1].
            ws = pck.Workbook.Worksheets[idx + 1];
        }

        public void closeWorkSheet()
        {
            ws = null;
            GC.Collect();
        }

        /// <summary>
        /// Does nothing here, because the Paste methods address cells directly by A1 address.
        /// </summary>
        public void prepareRow(int row)
        {
        }

        public void PasteText(int row, int col, string val)
        {
            // The address is the column letters plus the row number unchanged; if XlsxColumns[2]
            // is "C", then col 2 and row 5 give "C5".
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value = val;
        }

        public void PasteDate(int row, int col, DateTime val)
        {
            // The date format is written before the value on every call, so each date cell gets
            // its own yyyy.mm.dd display format.
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Style.Numberformat.Format = "yyyy.mm.dd";
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value = val;
        }

        public void PasteNumber(int row, int col, int val)
        {
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value = val;
        }

        public void PasteNumber(int row, int col, double val)
        {
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value = val;
        }

        public void PasteNumber(int row, int col, decimal val)
        {
            // Stored as double, so decimal digits beyond double precision are lost.
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value = (double)val;
        }
        public string getColumnNameByIndex(int idx)
        {
            // A column index past the end of XlsxColumns throws IndexOutOfRangeException.
            return IExcelTechnologyConsts.XlsxColumns[idx];
        }

        public void PasteFormula(int row, int col, string formulastr)
        {
            ws.Cells[getColumnNameByIndex(col) + row.ToString()].Formula = formulastr;
        }

        public string getCell(int row, int col)
        {
            // A null value becomes an empty string; any other value goes through ToString, so
            // numbers and dates follow the current culture.
            return ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value != null ? ws.Cells[getColumnNameByIndex(col) + row.ToString()].Value.ToString() : string.Empty;
        }

        public string getCellAsDateString(int row, int col)
        {
            string val = getCell(row, col);

            if (!string.IsNullOrEmpty(val) && !val.Contains('.'))
            {
                val = DateTime.FromOADate(Convert.ToDouble(val)).ToString("yyyy.MM.dd");
            }
            return val;

        }

        public bool isFormulaCell(int row, int col)
        {
            bool retval = false;
            try
            {
                // Any exception from reading the formula yields false.
                retval = !string.IsNullOrEmpty(getCellFormula(row, col));
            }
            catch (Exception ex)
            {

            }
            return retval;
        }

        public string getCellFormula(int row, int col)
        {
            string retval = string.Empty;
            try
            {
                retval = ws.Cells[getColumnNameByIndex(col) + row.ToString()].Formula;
            }
            catch (Exception ex)
            {

            }
            return retval;
        }

        public void EvaluateAll()
        {

        }
        /// <summary>
        /// Returns the raw string from getCell; no integer conversion takes place.
        /// </summary>
        public string getCellAsInt(int row, int col)
        {
            return getCell(row, col);
        }

        public void setWorkSheetAutoFit(int idx)
        {
            try
            {
                // Fits the column widths first, then turns on wrapping for every cell; exceptions
                // are swallowed.
                pck.Workbook.Worksheets[idx + 1].Cells.AutoFitColumns();
                pck.Workbook.Worksheets[idx + 1].Cells.Style.WrapText = true;
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

        public void deleteWorkSheet(int idx)
        {
            try
            {
                // idx is passed unchanged to Delete, without the + 1 that openWorkSheetByIndex
                // applies; exceptions are swallowed.
                pck.Workbook.Worksheets.Delete(idx);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

    }
}
