using System.Data;
using System.Linq;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The rules of the social report pages that need no database: the kind of FHT item list that FHTXLSTetelek
    /// names in the address, and the yearly budget's parameters that PenzFelhasznalas stores, turned into the
    /// report's conditions.
    /// </summary>
    public class SzocReportsTests
    {
        /// <summary>Each kind lists what FHTXLSTetelek's grid lists under the same caption; any other kind nothing.</summary>
        [Fact]
        public void TheFhtListKindGivesTheGridsConditionAndCaption()
        {
            Assert.Equal("WHERE ISNULL(Sikeres, 0) = 1", FHTExcelImport.getFeltetel("1"));
            Assert.Equal("WHERE (ISNULL(Sikeres,0) = 0) AND (ISNULL(HibaUzenet,'') != '')", FHTExcelImport.getFeltetel("0"));
            Assert.Equal("WHERE (Sikeres IS NULL) AND (ISNULL(HibaUzenet,'') = '')", FHTExcelImport.getFeltetel("2"));
            Assert.Null(FHTExcelImport.getFeltetel("3"));
            Assert.Null(FHTExcelImport.getFeltetel(null));
            Assert.Equal("Sikeres küldések", FHTExcelImport.getTitle("1"));
            Assert.Equal("Küldés során előforduló hibák", FHTExcelImport.getTitle("0"));
            Assert.Equal("Folyamatban lévő (még fel nem adott) tételek", FHTExcelImport.getTitle("2"));
        }

        /// <summary>The stored year and module become the query's whole-number parameters; text that is no number gives 0.</summary>
        [Fact]
        public void TheBudgetParametersBecomeTheYearAndModule()
        {
            var p = PenzFelhasznalasRpt.getSqlParameters(new PenzFelhasznalasReport.PenzFelhParameters("2024", "14")).ToDictionary(x => x.ParameterName);
            Assert.Equal(new[] { "@Ev", "@ModulID" }, p.Keys.ToArray());
            Assert.Equal(SqlDbType.Int, p["@Ev"].SqlDbType);
            Assert.Equal(2024, p["@Ev"].Value);
            Assert.Equal(14, p["@ModulID"].Value);
            Assert.Equal(0, PenzFelhasznalasRpt.getSqlParameters(new PenzFelhasznalasReport.PenzFelhParameters("20x4", "")).First().Value);
        }
    }
}
