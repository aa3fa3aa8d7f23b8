/*
 * Implements IExcelTechnology with an NPOI HSSFWorkbook for .xls files. open reads the template
 * through a file stream, and openWorkSheetByIndex selects a sheet and records its index in
 * AktSheet. The Paste methods turn the 1-based row into NPOI's zero-based row (row - 1), use the
 * column index as it is, and create missing rows and cells on demand. PasteText and PasteDate also
 * set a default column style the first time each sheet and column pair is seen, tracked in
 * TextCells and DateCells. close writes the whole workbook to a new file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;
using NPOI.SS.UserModel;

namespace pages.Kulso.PTRExport
{
    /// <summary>
    /// NPOI library
    /// 
    /// C# based, works for XLS
    /// </summary>
    public class NPOIBase : IExcelTechnology
    {

        /// <summary>
        /// Read stream opened in open and kept in this field for the life of the workbook.
        /// </summary>
        private FileStream fs;
        private HSSFWorkbook Workbook;
        private ISheet sheet;
        /// <summary>
        /// Sheet index as text, used as the prefix of the style-tracking keys.
        /// </summary>
        private string AktSheet;

        /// <summary>
        /// Keys are AktSheet followed by the column number, for example sheet 1 and column 2 give
        /// "12"; both lists are created lazily on first use.
        /// </summary>
        private List<string> TextCells;
        private List<string> DateCells;

        private bool IsErrorP = false;
        public bool IsError { get { return IsErrorP; } }

        private string ErrorMessageP = "";
        public string GetErrorMessage { get { return ErrorMessageP; } }

        public bool IsOpened { get { return Workbook != null; } }



        public void open(string FromFile)
        {
            // Substring test anywhere in the path: the path must contain ".xls" and must not
            // contain ".xlsx".
            if (!FromFile.Contains(".xls") || FromFile.Contains(".xlsx"))
            {
                IsErrorP = true;
                ErrorMessageP = "Nyitás: A megadott fájl nem .xls (Excel 97/2003) formátumú!\r";
                throw new Exception(ErrorMessageP);
            }

            fs = new FileStream(FromFile, FileMode.Open, FileAccess.Read);
            Workbook = new HSSFWorkbook(fs, true);


        }

        public void close(string ToFile)
        {
            if (!ToFile.Contains(".xls") || ToFile.Contains(".xlsx"))
            {
                IsErrorP = true;
                ErrorMessageP = "Zárás: A megadott fájl nem .xls (Excel 97/2003) formátumú!\r";
                throw new Exception(ErrorMessageP);
            }

            // FileMode.Create overwrites an existing ToFile.
            FileStream output = new FileStream(ToFile, FileMode.Create);

            Workbook.Write(output);

            output.Close();
        }

        public void openWorkSheetByName(string wsname)
        {
        }

        public void openWorkSheetByIndex(int idx)
        {
            // The zero-based idx is passed straight to GetSheetAt and also kept as the key prefix.
            AktSheet = idx.ToString();
            sheet = Workbook.GetSheetAt(idx);
        }

        public void closeWorkSheet()
        {
            sheet = null;

        }

        public void prepareRow(int row)
        {
            // Converts the 1-based row to NPOI's zero-based row index.
            sheet.CreateRow(row - 1);
        }

        public void PasteText(int row, int col, string val)
        {
            if (TextCells == null)
            {
                TextCells = new List<string>();
            }
            if (!TextCells.Contains(AktSheet + col.ToString()))
            {
                TextCells.Add(AktSheet + col.ToString());

                // A wrap-text style is created and set as the default style of this column only
                // once per sheet and column, which avoids a new style object on every text paste.
                ICellStyle style = Workbook.CreateCellStyle();
                style.WrapText = true;
                sheet.SetDefaultColumnStyle(col, style);
            }

            if (sheet.GetRow(row - 1) == null)
            {
                prepareRow(row);
            }
            if (sheet.GetRow(row - 1).GetCell(col) == null)
            {
                // Missing cells are created with string type before the value is set.
                sheet.GetRow(row - 1).CreateCell(col, CellType.String);
            }

            sheet.GetRow(row - 1).GetCell(col).SetCellValue(val);
        }

        public void PasteDate(int row, int col, DateTime val)
        {
            if (DateCells == null)
            {
                DateCells = new List<string>();
            }
            ICell cell;
            if (!DateCells.Contains(AktSheet + col.ToString()))
            {
                DateCells.Add(AktSheet + col.ToString());

                ICellStyle style = Workbook.CreateCellStyle();
                // Uses the built-in m/d/yy format as the column default the first time dates go
                // into this column.
                style.DataFormat = HSSFDataFormat.GetBuiltinFormat("m/d/yy"); //8/14/13
                sheet.SetDefaultColumnStyle(col, style);
            }
            if (sheet.GetRow(row - 1) == null)
            {
                prepareRow(row);
            }
            if (sheet.GetRow(row - 1).GetCell(col) == null)
            {
                sheet.GetRow(row - 1).CreateCell(col);
            }
            cell = sheet.GetRow(row - 1).GetCell(col);
            cell.SetCellValue(val);

        }

        public void PasteNumber(int row, int col, int val)
        {
            if (sheet.GetRow(row - 1) == null)
            {
                prepareRow(row);
            }
            if (sheet.GetRow(row - 1).GetCell(col) == null)
            {
                sheet.GetRow(row - 1).CreateCell(col, CellType.Numeric);
            }
            sheet.GetRow(row - 1).GetCell(col).SetCellValue(val);
        }

        public void PasteNumber(int row, int col, double val)
        {
            if (sheet.GetRow(row - 1) == null)
            {
                prepareRow(row);
            }
            if (sheet.GetRow(row - 1).GetCell(col) == null)
            {
                sheet.GetRow(row - 1).CreateCell(col, CellType.Numeric);
            }
            sheet.GetRow(row - 1).GetCell(col).SetCellValue(val);
        }

        /// <summary>
        /// Unlike the other number overloads, this one expects the row to exist already; InsertARow
        /// calls prepareRow before pasting.
        /// </summary>
        public void PasteNumber(int row, int col, decimal val)
        {
            sheet.GetRow(row - 1).CreateCell(col, CellType.Numeric);
            sheet.GetRow(row - 1).GetCell(col).SetCellValue((double)val);
        }

        public string getColumnNameByIndex(int idx)
        {
            // Uses the same column-letter table as the xlsx wrapper; PtrExcel uses it to find the
            // FromCol and ToCol boundaries.
            return IExcelTechnologyConsts.XlsxColumns[idx];
        }

        public void PasteFormula(int row, int col, string formulastr)
        {
            // The formula cell is created even when a cell already exists there, and the formula
            // is set on whatever GetCell returns.
            sheet.GetRow(row - 1).CreateCell(col, CellType.Formula);

            ICell thiscell = sheet.GetRow(row - 1).GetCell(col);

            thiscell.SetCellFormula(formulastr);

        }


        public string getCell(int row, int col)
        {
            string retval = string.Empty;

            try
            {
                // Any exception, such as a missing row or cell, leaves the result as an empty
                // string.
                retval = sheet.GetRow(row - 1).GetCell(col).StringCellValue;
            }
            catch (Exception ex)
            {

            }

            return retval;
        }

        public string getCellAsDateString(int row, int col)
        {
            string retval = string.Empty;

            try
            {
                // The cell's DateCellValue is formatted as yyyy.MM.dd; any exception yields an
                // empty string.
                retval = string.Format("{0:yyyy.MM.dd}", sheet.GetRow(row - 1).GetCell(col).DateCellValue);
            }
            catch (Exception ex)
            {

            }

            return retval;
        }

        public bool isFormulaCell(int row, int col)
        {
            bool retval = false;
            try
            {
                retval = !String.IsNullOrEmpty(sheet.GetRow(row - 1).GetCell(col).CellFormula);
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
                retval = sheet.GetRow(row - 1).GetCell(col).CellFormula;
            }
            catch (Exception ex)
            {

            }
            return retval;
        }

        public void EvaluateAll()
        {
            // Recalculates every formula cell in the workbook.
            HSSFFormulaEvaluator.EvaluateAllFormulaCells(Workbook);
        }
        public string getCellAsInt(int row, int col)
        {
            // Not guarded, so a missing row or cell throws to the caller.
            return sheet.GetRow(row - 1).GetCell(col).NumericCellValue.ToString();
        }

        public void setWorkSheetAutoFit(int idx)
        {

        }

        public void deleteWorkSheet(int idx)
        {
            try
            {
                // Here idx is treated as 1-based and shifted down by one; exceptions are
                // swallowed.
                Workbook.RemoveSheetAt(idx - 1);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
            }
        }

    }
}
