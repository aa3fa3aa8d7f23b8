using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using kozszolgalati.pages.iratminta;
using OfficeOpenXml;
using pages.Kulso.PTRExport;
using Xunit;

namespace Enterprise.Tests.Gyamugy
{
    /// <summary>
    /// The files that the guardianship statistics and the FHT export read under the site's folder, as the
    /// built site holds them: GyhivStat's queries (pages/GyamHivatal/Statisztika.xml) and FHTExport's
    /// workbook (sablon/ImportFHT.xlsx).
    /// </summary>
    public class StatisticsAndTemplatesTests
    {
        private static string Site(params string[] path)
        {
            return Path.Combine(new[] { SiteHost.RepositoryRoot(), "site" }.Concat(path).ToArray());
        }

        [Fact]
        public void EveryQueryThatGyhivStatReadsStandsInStatisztikaOnce()
        {
            string code = File.ReadAllText(Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "src", "GyamHivatal", "GyhivStat.aspx.cs"));
            var reads = Regex.Matches(code, @"xml\.read\(""([^""]+)"", ""([^""]+)""").Cast<Match>().ToList();
            Assert.NotEmpty(reads);

            var xml = new XmlResourceReader(Site("pages", "GyamHivatal", "Statisztika.xml"), "regions", "region", "sql", "select");
            // read throws unless the region holds exactly one sql of that id
            foreach (Match m in reads)
                Assert.StartsWith("select", xml.read(m.Groups[1].Value, m.Groups[2].Value, false).Trim());

            // B14's two passes each comment out one line of the query: the line must end where its condition does
            string b14 = xml.read("Gyamsag", "B14_B02_05", false);
            foreach (string marker in new[] { "/*TARGYEV*/", "/*DEC31*/" })
                Assert.Matches(@"(^|\n)\s*" + Regex.Escape(marker) + @"[^\n]*\n", b14);
        }

        [Fact]
        public void FhtTemplateHasTheCaseAndFamilySheetsBelowTheirHeaders()
        {
            string output = Path.Combine(Path.GetTempPath(), "ImportFHT_" + Path.GetRandomFileName() + ".xlsx");
            // as FHTExport's Export fills it: cases from row 3 of the first sheet, family members from row 4 of the second
            var excel = new EPPlusBase();
            excel.open(Site("sablon", "ImportFHT.xlsx"));
            excel.openWorkSheetByIndex(0);
            excel.PasteText(3, IExcelTechnologyConsts.getIndex("DG"), "felülvizsgálatra vár");
            excel.openWorkSheetByIndex(1);
            excel.PasteText(4, 0, "123456789");
            excel.close(output);
            try
            {
                using (var package = new ExcelPackage(new FileInfo(output)))
                {
                    var cases = package.Workbook.Worksheets[1];
                    var family = package.Workbook.Worksheets[2];
                    Assert.Equal("felülvizsgálatra vár", cases.Cells["DG3"].Text);
                    Assert.NotEmpty(cases.Cells["DG2"].Text);
                    Assert.Equal("123456789", family.Cells["A4"].Text);
                    Assert.NotEmpty(family.Cells["A3"].Text);
                }
            }
            finally
            {
                File.Delete(output);
            }
        }
    }
}
