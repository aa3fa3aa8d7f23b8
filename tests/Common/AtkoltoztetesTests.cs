/*
 * Tests the move page's in-memory lists without a database. Each test builds small DataTables with
 * list, wraps them in Atkoltoztetes.Datas through datas, calls one member and checks the tables or
 * strings left behind. The Datas constructor takes ten tables in a fixed order: the selectable and
 * selected family lists, the selectable and selected household lists, and the affected list, then
 * five more that datas fills with empty tables. The private transformTable is reached by
 * reflection on a page object whose constructor never ran. The key-value tests must record codes
 * with addKeyAndTableNames before they read or replace them.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using kozszolgalati.pages.Common;
using Xunit;

namespace Enterprise.Tests.Common
{
    /// <summary>
    /// The rules of the client move (Atkoltoztetes) that need no database: the lists of people chosen to move,
    /// the ids that go with the client, and the codes of the target database that stand in for the source's.
    /// </summary>
    public class AtkoltoztetesTests
    {
        /// <summary>A list as the page keeps them: FieldID, caption, span, and the field fragment.</summary>
        private static DataTable list(params object[] idCaptionSpanField)
        {
            // Reads the flat argument array four values at a time, so list(7, "Anya", 1, ",a", 8,
            // "Apa", 1, ",b") gives two rows and list() gives an empty table that still has the
            // four columns; an argument count that is not a multiple of four throws
            // IndexOutOfRangeException on the last group.
            DataTable t = new DataTable();
            t.Columns.Add("FieldID", typeof(int));
            t.Columns.Add("Caption", typeof(string));
            t.Columns.Add("Span", typeof(int));
            t.Columns.Add("Field", typeof(string));
            for (int i = 0; i < idCaptionSpanField.Length; i += 4)
                t.Rows.Add(idCaptionSpanField[i], idCaptionSpanField[i + 1], idCaptionSpanField[i + 2], idCaptionSpanField[i + 3]);
            return t;
        }

        /// <summary>
        /// Only the family, household and affected lists vary between tests, and erintett is null
        /// unless given; the five trailing tables are always empty.
        /// </summary>
        private static Atkoltoztetes.Datas datas(DataTable family, DataTable selectedFamily, DataTable household, DataTable selectedHousehold, DataTable erintett = null)
        {
            return new Atkoltoztetes.Datas(family, selectedFamily, household, selectedHousehold, erintett, list(), list(), list(), list(), list());
        }

        [Fact]
        public void MoveTakesTheRowByItsIdToTheOtherListAndBack()
        {
            // Row 8 is the second row, so finding it from the text "8" shows the move looks the
            // row up by its FieldID value, not by its position.
            var d = datas(list(7, "Anya", 1, ",a", 8, "Apa", 1, ",b"), list(), list(), list());

            d.moveFamily("8");
            Assert.Equal(new[] { 7 }, d.Family.Rows.Cast<DataRow>().Select(r => (int)r[0]));
            // The moved row keeps its caption (column 1) and its field fragment (column 3).
            Assert.Equal("Apa", d.Selected_Family.Rows.Cast<DataRow>().Single()[1]);
            Assert.Equal(",b", d.Selected_Family.Rows[0][3]);

            d.move_undoFamily("8");
            // The ids are sorted because the test does not check where the returned row lands in
            // Family.
            Assert.Equal(new[] { 7, 8 }, d.Family.Rows.Cast<DataRow>().Select(r => (int)r[0]).OrderBy(i => i));
            Assert.Empty(d.Selected_Family.Rows);
        }

        [Theory]
        // the client alone while only the client moves (transport type 0)
        [InlineData(0, false, true, ",5")]
        // with the chosen family members, then the chosen household members
        [InlineData(1, false, true, ",5,7,9")]
        // and the affected clients last
        [InlineData(1, true, true, ",5,7,9,11")]
        // the affected clients alone
        [InlineData(1, true, false, ",11")]
        public void UgyfelIDsSeparate_ListsTheIdsThatMoveTogether(int transportType, bool erintett, bool ugyfel, string expected)
        {
            // Only the selected lists hold rows: family id 7, household id 9 and affected id 11,
            // while the client id is passed in separately.
            var d = datas(list(), list(7, "Anya", 1, ""), list(), list(9, "Lakótárs", 1, ""), list(11, "Érintett", 1, ""));
            // Each id comes back with a leading comma. With transport type 0, only ",5" is
            // returned even though the chosen lists hold 7 and 9.
            Assert.Equal(expected, d.getUgyfelIDsSEparate(ugyfel, erintett, "5", transportType));
        }

        [Fact]
        public void UgyfelIDsSeparate_IsNullWithoutAClient()
        {
            var d = datas(list(), list(7, "Anya", 1, ""), list(), list());
            // An empty client id gives null, not the chosen family id 7 on its own.
            Assert.Null(d.getUgyfelIDsSEparate(true, false, "", 1));
        }

        [Fact]
        public void FieldsAndCaptions_FollowTheListsInOrderAndTheCaptionsSpanTheirColumns()
        {
            // The ten lists are passed directly. Only the second, fourth and tenth carry fields,
            // and the other seven are empty.
            var d = new Atkoltoztetes.Datas(list(), list(1, "Név", 1, ",U.Nev"), list(), list(2, "Cím", 2, ",C.Irsz,C.Tel"),
                list(), list(), list(), list(), list(), list(3, "Egyéb", 1, ",X.Y"));

            // The fragments ",U.Nev", ",C.Irsz,C.Tel" and ",X.Y" are joined in list order, with
            // the first leading comma dropped.
            Assert.Equal("U.Nev,C.Irsz,C.Tel,X.Y", d.getField());
            // The caption with Span 2 is followed by an empty caption. This gives one caption per
            // field: four captions for four fields.
            Assert.Equal(new[] { "Név", "Cím", "", "Egyéb" }, d.getCaption());
        }

        [Fact]
        public void MoveAll_WithBothListsEmptyLeavesThemEmpty()
        {
            var d = datas(list(), list(), list(), list());

            // The family call passes false and the household call passes true, so both values of
            // the flag run on empty input.
            d.unionFamily(false);
            d.unionHouseHold(true);
            Assert.Empty(d.Selected_Family.Rows);
            Assert.Empty(d.HouseHold.Rows);
        }

        [Fact]
        public void GridTable_OfACaseKindTheClientHasNoneOfIsEmpty()
        {
            DataTable grid = new DataTable();
            grid.Columns.Add("FieldID", typeof(int));
            // Besides FieldID, the grid has seven columns: Datum, ElutasitasDatum and HatKelte are
            // DateTime, and the other four are strings.
            foreach (string col in new[] { "Datum", "EllFormaTeljesNev", "ElutasitasDatum", "HatKelte", "Ugyiratszam", "DolgozoNev", "FieldName" })
                grid.Columns.Add(col, col.EndsWith("Datum") || col == "HatKelte" ? typeof(System.DateTime) : typeof(string));
            // GetUninitializedObject creates the page without running any constructor, so
            // transformTable runs with every field of the page at its default.
            var page = (Atkoltoztetes)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Atkoltoztetes));

            // The first argument is an empty copy of the grid's columns and the second is the grid
            // itself, which also has no rows.
            var result = (DataTable)typeof(Atkoltoztetes).GetMethod("transformTable", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(page, new object[] { grid.Clone(), grid });
            Assert.Empty(result.Rows);
            // The result still has eight columns, as many as the grid, even though it has no rows.
            Assert.Equal(8, result.Columns.Count);
        }

        [Fact]
        public void KeyValues_AreFoundByTableAndKeyAndTheUsersChoiceReplacesThem()
        {
            var d = datas(list(), list(), list(), list());
            // a code the target database has (its id there), and one it lacks (no id yet)
            d.addKeyAndTableNames("gyám", "SzeTitulus", "31", "Titulus", false, "MEGNEVEZES", "3");
            // This code has no target id (null) and source id "4", and it carries two extra field
            // names with their values.
            d.addKeyAndTableNames("nevelőszülő", "SzeTitulus", null, "Titulus", false, "MEGNEVEZES", "4",
                null, null, new[] { "Modul", "Ours" }, new[] { "4", "1" });

            Assert.Equal("31", d.getkeyValue("SzeTitulus", "gyám"));
            Assert.Null(d.getkeyValue("SzeTitulus", "nevelőszülő"));
            // The extra names and values are stored joined, each with a leading comma.
            Assert.Equal(",Modul,Ours", d.KeyAndTableNames[1].AnotherFieldName);
            Assert.Equal(",4,1", d.KeyAndTableNames[1].AnotherFieldValue);

            // the user picks the target's row for the missing code: it is matched by the source's id
            d.setkeyValue("SzeTitulus", "4", "40");
            // setkeyValue found source id "4" and set "40", so both codes now have a target id,
            // listed in the order they were added.
            Assert.Equal(",31,40", d.getkeyValuesSeparate("SzeTitulus"));
        }

        [Fact]
        public void KeyTable_IsFilteredByThePlusWhereAndGivesNullWhenNothingMatches()
        {
            var d = datas(list(), list(), list(), list());
            DataTable t = new DataTable();
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Modul", typeof(string));
            // The two rows are ID 1 with Modul "4" and ID 2 with Modul "8".
            t.Rows.Add(1, "4");
            t.Rows.Add(2, "8");
            d.addKeyTables(t, "CimTipus");

            Assert.Equal(2, d.getkeyTable("CimTipus").Rows.Count);
            // The extra condition starts with its own AND, and only row 2 matches Modul '8'.
            Assert.Equal(2, d.getkeyTable("CimTipus", " AND Modul='8'").Rows[0]["ID"]);
            // No matching row gives null rather than an empty table, and so does a table name that
            // was never added.
            Assert.Null(d.getkeyTable("CimTipus", " AND Modul='16'"));
            Assert.Null(d.getkeyTable("SzeTitulus"));
        }
    }
}
