using System.Data;
using System.Linq;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The rules of the social report pages that need no database: the kind of FHT item list that FHTXLSTetelek
    /// names in the address, the yearly budget's parameters that PenzFelhasznalas stores, turned into the
    /// report's conditions, and the report master's handling of its active columns.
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

        /// <summary>The report master's active columns (row 0 the column, row 1 its level), here only one.</summary>
        private static readonly string[,] OneActive = { { "Aktiv" }, { "0" } };

        private static DataTable Clients()
        {
            var t = new DataTable();
            t.Columns.Add("Nev");
            t.Columns.Add("Aktiv", typeof(int));
            t.Rows.Add("Kiss Anna", 1);
            t.Rows.Add("Nagy Bela", 0);
            return t;
        }

        /// <summary>A one-level report with one active column builds each client's group row with its active flag.</summary>
        [Fact]
        public void AGroupRowTakesItsOneActiveColumn()
        {
            var master = new ReportMaster();
            master.setField(new[] { "Név" }, new[] { "Nev" }, null, null, new int[,] { { 0 }, { 1 } }, null, null, OneActive);
            DataTable t = Clients();

            Assert.Equal("1", master.addListFromDataRow(t.Rows[0])[0].keys.Rows[0]["Aktiv"].ToString());
            Assert.Equal("0", master.addListFromDataRow(t.Rows[1])[0].keys.Rows[0]["Aktiv"].ToString());
        }

        /// <summary>A row added under an inactive parent, with one active column, lands in the group's key table.</summary>
        [Fact]
        public void ARowUnderAnInactiveParentIsAddedWithOneActiveColumn()
        {
            DataTable t = Clients();
            var item = new ReportMaster.ReportGroupItemsKeys(t.Clone(), null, true);

            item.addRowToDataTable(t.Rows[1], OneActive, true);

            Assert.Equal("Nagy Bela", item.keys.Rows.Cast<DataRow>().Single()["Nev"]);
        }

        /// <summary>With one active column, a row whose column holds 1 is printed plain, and one holding 0 struck through.</summary>
        [Fact]
        public void OneActiveColumnStrikesOnlyTheInactiveRow()
        {
            DataTable t = Clients();
            var item = new ReportMaster.ReportGroupItemsKeys(t, null);

            Assert.False(item.getCross(t.Rows[0], OneActive));
            Assert.True(item.getCross(t.Rows[1], OneActive));
        }
    }
}
