using System;
using System.IO;
using System.Reflection;
using kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages;
using OfficeOpenXml;
using pages.Kulso.PTRExport;
using Xunit;

namespace Enterprise.Tests.BerLak
{
    /// <summary>
    /// ExcelImport's reading of a sheet row (ErtekekOsszepakolasa, the rules of the rental register import):
    /// the cells of a row in the order of the import map, each cut to its length, dates as yyyy.MM.dd,
    /// spaces taken out of the flagged columns, the empty dates of the register left empty.
    /// </summary>
    public class ExcelImportTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "berlak_import_" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            try { File.Delete(file); } catch (IOException) { }
        }

        private static readonly string[,] Terkep =
        {
            { "Nev", "8", "" },
            { "Datum", "10", "D" },
            { "Szam", "10", "I" },
            { "Lejarat", "10", "D" },
        };

        private string Sor(int sor, out string hibak)
        {
            EPPlusBase excel = new EPPlusBase();
            excel.open(file);
            excel.openWorkSheetByIndex(0);
            MethodInfo m = typeof(ExcelImport).GetMethod("ErtekekOsszepakolasa", BindingFlags.NonPublic | BindingFlags.Static);
            object[] args = { sor, null, Terkep, excel };
            string result = (string)m.Invoke(null, args);
            hibak = (string)args[1];
            return result;
        }

        [Fact]
        public void A_row_becomes_the_quoted_values_of_the_map_in_its_order()
        {
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet ws = package.Workbook.Worksheets.Add("Lakasok");
                ws.Cells["A1"].Value = "Név";
                ws.Cells["A2"].Value = "  O'Neil Anna  ";
                ws.Cells["B2"].Value = new DateTime(2020, 3, 15);
                ws.Cells["C2"].Value = "1 200";
                ws.Cells["D2"].Value = "9999.12.31";
                ws.Cells["A3"].Value = "Kis Éva";
                ws.Cells["B3"].Value = "2021.01.02";
                ws.Cells["D3"].Value = "1900.01.01";
                package.Save();
            }

            string hibak;
            Assert.Equal("'O''Neil A','2020.03.15','1200',''", Sor(2, out hibak));
            Assert.Equal("", hibak);
            Assert.Equal("'Kis Éva','2021.01.02','',''", Sor(3, out hibak));
            Assert.Equal("'','','',''", Sor(4, out hibak));
        }
    }
}
