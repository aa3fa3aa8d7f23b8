/*
 * Checks the spreadsheet helpers that the exports and imports share: turning column letters into
 * zero-based indexes and back, writing .xls files through NPOIBase and .xlsx files through
 * EPPlusBase and reading the cells back, and reading the client sheet of the PTR result workbook.
 * Each test builds its own template in a private temporary folder, fills it through the helper,
 * saves it under a new name, and then opens that file again to check what was written. The PTR
 * test also sets private members through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NPOI.HSSF.UserModel;
using OfficeOpenXml;
using pages.Kulso.PTRExport;
using Xunit;

namespace Enterprise.Tests.Fuggvenyek
{
    public class ExcelRulesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and no file
        /// leaks between tests.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "excelrules_" + Guid.NewGuid().ToString("N"));

        public ExcelRulesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // Deletes the folder and everything in it; an IOException, such as a file still being
            // held open, is ignored so that cleanup never fails a test.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Each case is checked both ways. For example, "AA" is 26 because it follows the 26 single
        /// letters (0 to 25). "XFD" at 16383 is the last column an .xlsx sheet can have.
        /// </summary>
        [Theory]
        [InlineData("A", 0)]
        [InlineData("Z", 25)]
        [InlineData("AA", 26)]
        [InlineData("BI", 60)]
        [InlineData("BX", 75)]
        [InlineData("XFD", 16383)]
        public void Column_letters_and_indexes_turn_into_each_other(string column, int index)
        {
            Assert.Equal(index, IExcelTechnologyConsts.getIndex(column));
            Assert.Equal(column, IExcelTechnologyConsts.XlsxColumns[index]);
        }

        /// <summary>
        /// -1 marks a name with no column: "XFE" lies past the last column, "A1" contains a digit,
        /// and null has no letters.
        /// </summary>
        [Fact]
        public void A_name_that_is_no_column_has_no_index()
        {
            Assert.Equal(-1, IExcelTechnologyConsts.getIndex("XFE"));
            Assert.Equal(-1, IExcelTechnologyConsts.getIndex("A1"));
            Assert.Equal(-1, IExcelTechnologyConsts.getIndex(null));
        }

        [Fact]
        public void Xls_export_through_NPOI_is_read_back_from_the_written_file()
        {
            string template = Path.Combine(dir, "sablon.xls");
            HSSFWorkbook wb = new HSSFWorkbook();
            wb.CreateSheet("Lap1");
            using (FileStream fs = new FileStream(template, FileMode.Create)) wb.Write(fs);

            NPOIBase xls = new NPOIBase();
            xls.open(template);
            xls.openWorkSheetByIndex(0);
            // Row numbers are passed as they are, and columns as zero-based indexes, so "C" is 2
            // and the same cell is read back with getCell(5, 2).
            xls.PasteText(5, IExcelTechnologyConsts.getIndex("C"), "Kovács Anna");
            xls.PasteNumber(5, IExcelTechnologyConsts.getIndex("D"), 12500);
            // Row 6 is prepared before the formula is written into it.
            xls.prepareRow(6);
            xls.PasteFormula(6, IExcelTechnologyConsts.getIndex("D"), "D5*2");
            string result = Path.Combine(dir, "kesz.xls");
            xls.close(result);

            NPOIBase back = new NPOIBase();
            back.open(result);
            back.openWorkSheetByIndex(0);
            Assert.Equal("Kovács Anna", back.getCell(5, 2));
            // getCellAsInt returns its value as a string, so the number 12500 comes back as
            // "12500".
            Assert.Equal("12500", back.getCellAsInt(5, 3));
            Assert.True(back.isFormulaCell(6, 3));
            Assert.False(back.isFormulaCell(5, 3));
            // Row 7 was never written, so reading it returns an empty string rather than throwing.
            Assert.Equal(string.Empty, back.getCell(7, 2));
        }

        [Fact]
        public void NPOI_refuses_an_xlsx_file()
        {
            NPOIBase xls = new NPOIBase();
            // Assert.Throws<Exception> passes only for the exact type Exception, not a subclass.
            // open has to throw and also keep the failure, so that IsError and GetErrorMessage
            // report the same message.
            Exception ex = Assert.Throws<Exception>(() => xls.open(Path.Combine(dir, "sablon.xlsx")));
            Assert.True(xls.IsError);
            Assert.Equal(ex.Message, xls.GetErrorMessage);
        }

        [Fact]
        public void Xlsx_export_through_EPPlus_writes_the_cells_named_by_column_letter_and_row()
        {
            string template = Path.Combine(dir, "sablon.xlsx");
            using (ExcelPackage pck = new ExcelPackage(new FileInfo(template)))
            {
                pck.Workbook.Worksheets.Add("Lap1");
                pck.Save();
            }

            EPPlusBase xlsx = new EPPlusBase();
            xlsx.open(template);
            xlsx.openWorkSheetByIndex(0);
            xlsx.PasteText(4, IExcelTechnologyConsts.getIndex("D"), "Szabó Péter");
            xlsx.PasteNumber(4, IExcelTechnologyConsts.getIndex("AA"), 3.5);
            string result = Path.Combine(dir, "kesz.xlsx");
            xlsx.close(result);

            using (ExcelPackage pck = new ExcelPackage(new FileInfo(result)))
            {
                // EPPlus numbers its worksheets from 1 here, while openWorkSheetByIndex(0) above
                // counts from 0; both refer to the first sheet.
                ExcelWorksheet ws = pck.Workbook.Worksheets[1];
                Assert.Equal("Szabó Péter", ws.Cells["D4"].Value);
                Assert.Equal(3.5, ws.Cells["AA4"].Value);
            }

            EPPlusBase back = new EPPlusBase();
            back.open(result);
            back.openWorkSheetByIndex(0);
            Assert.Equal("Szabó Péter", back.getCell(4, 3));
            Assert.Equal(string.Empty, back.getCell(5, 3));
        }

        /// <summary>The PTR result workbook's client sheet: an accepted row whose TAJ is written with dashes keeps its TAJ; one whose TAJ is no number counts as an error.</summary>
        [Fact]
        public void Ptr_import_reads_an_accepted_TAJ_written_with_dashes()
        {
            string book = Path.Combine(dir, "eredmeny.xlsx");
            using (ExcelPackage pck = new ExcelPackage(new FileInfo(book)))
            {
                // Columns A, D and BI (index 60) hold the TAJ, the name and the status of rows 4
                // and 5. Both rows are accepted ("OK").
                ExcelWorksheet ws = pck.Workbook.Worksheets.Add(PtrExcel.XlsxSheets[0]);
                ws.Cells["A4"].Value = "123-456-789";
                ws.Cells["D4"].Value = "Kovács";
                ws.Cells["BI4"].Value = "OK";
                ws.Cells["A5"].Value = "nincs";
                ws.Cells["D5"].Value = "Nagy";
                ws.Cells["BI5"].Value = "OK";
                pck.Save();
            }

            var import = new PTRExcelImport(book);
            var xlsx = new EPPlusBase();
            xlsx.open(book);
            const BindingFlags any = BindingFlags.NonPublic | BindingFlags.Instance;
            // StoreUgyfelTable reads through MyExcel, so an opened workbook is put into that field
            // before the method is called.
            typeof(PTRExcelImport).GetField("MyExcel", any).SetValue(import, xlsx);
            typeof(PTRExcelImport).GetMethod("StoreUgyfelTable", any).Invoke(import, null);

            var clients = (List<string[]>)typeof(PTRExcelImport).GetField("UgyfelTable", any).GetValue(import);
            // "123-456-789" is kept as "123456789", while row 5 ("nincs") is left out of the table
            // and counted as the one client error.
            Assert.Equal("123456789", Assert.Single(clients)[0]);
            Assert.Equal(1, import.GetUgyfelHiba);
            Assert.False(import.IsHibatlan);
        }
    }
}
