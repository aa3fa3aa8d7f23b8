/*
 * Tests the static DBFuncs helpers that rewrite SQL text, merge DataTables, convert query results
 * and parameters, and build menu URLs, plus ConfigAndConnectionFunctions in a second class. Every
 * case runs on objects made in memory: a SqlDataSource, small DataTables from table (ID and Nev
 * columns) or XML documents, so no connection is opened. The asserts fix the exact SQL text, row
 * order and null results these helpers give.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Xunit;
using Fuggvenyek;

namespace Enterprise.Tests.Fuggvenyek
{
    public class DbFuncsTests
    {
        [Fact]
        public void ReplaceParInSqlCommand_WritesEachValueAsItsLiteral()
        {
            SqlDataSource ds = new SqlDataSource();
            ds.SelectCommand = "SELECT * FROM T WHERE ID=@ID AND IDX=@IDX AND Nev=@nev AND X=@Ures AND A=@Aktiv";
            ds.SelectParameters.Add(new Parameter("ID", TypeCode.Int32, "5"));
            // TypeCode.Empty still gives a bare number, 7.
            ds.SelectParameters.Add(new Parameter("IDX", TypeCode.Empty, "7"));
            ds.SelectParameters.Add(new Parameter("Nev", TypeCode.String, "O'Brien"));
            // An empty string becomes NULL, not N''.
            ds.SelectParameters.Add(new Parameter("Ures", TypeCode.String, ""));
            // Boolean True is written as 1.
            ds.SelectParameters.Add(new Parameter("Aktiv", TypeCode.Boolean, "True"));

            DBFuncs.replaceParInSqlCommand(ds);

            // @ID must not eat the start of @IDX, names match in any case, quotes are doubled.
            Assert.Equal("SELECT * FROM T WHERE ID=5 AND IDX=7 AND Nev=N'O''Brien' AND X=NULL AND A=1", ds.SelectCommand);
        }

        /// <summary>
        /// Only the outer WHERE counts: one inside a subquery or a string literal is ignored, and
        /// 'order by' inside a literal does not end it. The result keeps a space on each side and
        /// is null when the outer query has no WHERE.
        /// </summary>
        [Theory]
        [InlineData("SELECT a FROM T WHERE a=1 ORDER BY a", " WHERE a=1 ")]
        [InlineData("SELECT a FROM (SELECT a FROM U WHERE b=2) x WHERE a=@a", " WHERE a=@a ")]
        [InlineData("SELECT 'where' AS w, a FROM T", null)]
        [InlineData("SELECT a FROM T WHERE n='order by' ORDER BY a DESC", " WHERE n='order by' ")]
        [InlineData("SELECT a FROM (SELECT a FROM U WHERE b=2) x", null)]
        public void GetWhereFromSql_TakesTheOuterWhereUpToOrderBy(string sql, string expected)
        {
            Assert.Equal(expected, DBFuncs.getWhereFromSql(sql));
        }

        private static DataTable table(params object[] idAndName)
        {
            DataTable t = new DataTable();
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Nev", typeof(string));
            for (int i = 0; i < idAndName.Length; i += 2)
                t.Rows.Add(idAndName[i], idAndName[i + 1]);
            return t;
        }

        [Fact]
        public void Union_KeyedRowsOfTheSecondReplaceTheFirstsAndNullsPassThrough()
        {
            // Key 2 is in both tables, so the result has three rows and row 2 takes the second
            // table's "B". Rows.Find works because the result has ID as its primary key.
            DataTable u = DBFuncs.union(table(1, "a", 2, "b"), table(2, "B", 3, "c"), "ID");

            Assert.Equal(3, u.Rows.Count);
            Assert.Equal("B", u.Rows.Find(2)["Nev"]);
            // A null on either side gives the other table's rows, and two nulls give null.
            Assert.Equal(2, DBFuncs.union(null, table(1, "a", 2, "b"), "ID").Rows.Count);
            Assert.Equal(1, DBFuncs.union(table(1, "a"), null, "ID").Rows.Count);
            Assert.Null(DBFuncs.union(null, null, "ID"));
        }

        [Fact]
        public void GenericUnion_KeepsOneRowPerValue()
        {
            // The tables are merged on the Nev value, so "b", present in both, appears once. The
            // asserted order is b, c, a.
            DataTable u = DBFuncs.Union<string>(table(1, "a", 2, "b"), table(3, "b", 4, "c"), "Nev");

            Assert.Equal(new[] { "b", "c", "a" }, new[] { (string)u.Rows[0]["Nev"], (string)u.Rows[1]["Nev"], (string)u.Rows[2]["Nev"] });
            Assert.Null(DBFuncs.Union<string>(null, null, "Nev"));
        }

        [Fact]
        public void FromDataSet_GivesTheShapeAskedFor()
        {
            DataSet ds = new DataSet();
            DataTable t = table(7, "x", 8, "y");
            // The value forms below take the first column of the first row, here named Column1.
            t.Columns[0].ColumnName = "Column1";
            ds.Tables.Add(t);

            // The type argument picks the shape: the set itself, its first table, that table's
            // rows, the first row, or the first value converted. A column name picks another
            // column.
            Assert.Same(ds, DBFuncs.fromDataSet<DataSet>(ds));
            Assert.Same(t, DBFuncs.fromDataSet<DataTable>(ds, null, null));
            Assert.Equal(2, DBFuncs.fromDataSet<DataRowCollection>(ds).Count);
            Assert.Equal("x", DBFuncs.fromDataSet<DataRow>(ds)["Nev"]);
            Assert.Equal(7, DBFuncs.fromDataSet<int>(ds));
            Assert.Equal("7", DBFuncs.fromDataSet<string>(ds));
            Assert.Equal("x", DBFuncs.fromDataSet<string>(ds, "Nev"));
            Assert.Equal(7L, DBFuncs.fromDataSet<long?>(ds, null));
        }

        [Fact]
        public void FromDataSet_EmptyResultIsDefaultButTheSetStaysASet()
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(table());

            // With no rows, the table, row and row-collection forms give null and int gives 0, but
            // the DataSet form still returns the same set.
            Assert.Null(DBFuncs.fromDataSet<DataTable>(ds, null, null));
            Assert.Null(DBFuncs.fromDataSet<DataRowCollection>(ds, null, true));
            Assert.Null(DBFuncs.fromDataSet<DataRow>(ds));
            Assert.Equal(0, DBFuncs.fromDataSet<int>(ds, "ID"));
            Assert.Same(ds, DBFuncs.fromDataSet<DataSet>(ds, null, null));
        }

        [Fact]
        public void ConvertValue_NullsGiveDefaultAndOtherTypesAreConverted()
        {
            // DBNull and null give the type's default, a long converts to int, and "1" and "0"
            // convert to true and false.
            Assert.Equal(0, DBFuncs.convertValue<int>(DBNull.Value));
            Assert.Null(DBFuncs.convertValue<int?>(null));
            Assert.Equal(12, DBFuncs.convertValue<int>(12L));
            Assert.Equal(1.5m, DBFuncs.convertValue<decimal>("1.5"));
            Assert.True(DBFuncs.convertValue<bool>("1"));
            Assert.False(DBFuncs.convertValue<bool>("0"));
        }

        [Fact]
        public void SqlParameterHelpers_FindByNameAndCopyValues()
        {
            SqlParameter[] pars = { new SqlParameter("@Modul", SqlDbType.Int), new SqlParameter("@Nev", SqlDbType.NVarChar, 50) };

            // getSqlParameterFromArray matches without regard to case and without the @ ("nev"
            // finds @Nev), and gives null when nothing matches. getSqlParameterFromArray2 throws
            // ArgumentException instead.
            Assert.Same(pars[1], DBFuncs.getSqlParameterFromArray(pars, "nev"));
            Assert.Same(pars[0], DBFuncs.getSqlParameterFromArray2(pars, "@Modul"));
            Assert.Null(DBFuncs.getSqlParameterFromArray(pars, "@Nincs"));
            Assert.Throws<ArgumentException>(() => DBFuncs.getSqlParameterFromArray2(pars, "@Nincs"));

            ParameterCollection source = new ParameterCollection();
            source.Add(new Parameter("ID", TypeCode.Int32, "3"));
            source.Add(new Parameter("Nev", TypeCode.String, ""));
            // copyParam prefixes each name with @ and turns an empty value into DBNull.
            SqlParameter[] copy = DBFuncs.copyParam(source);
            Assert.Equal("@ID", copy[0].ParameterName);
            Assert.Equal("3", copy[0].Value);
            Assert.Equal(DBNull.Value, copy[1].Value);
        }

        [Fact]
        public void ToView_MakesADerivedTableOfValueAndText()
        {
            // Each pair is {text, value}: the second element becomes [id] and the first [nev].
            // Each becomes an N'' literal with its quotes doubled.
            string[,] elements = { { " ", "" }, { "Ügyfél's", "C" } };

            Assert.Equal("(SELECT N'' AS [id], N' ' AS [nev] UNION ALL SELECT N'C' AS [id], N'Ügyfél''s' AS [nev])",
                DBFuncs.toView(elements, "id", "nev"));
            // An empty array gives a SELECT of both columns with WHERE 1=0, so no rows come back.
            Assert.Equal("(SELECT NULL AS [id], NULL AS [nev] WHERE 1=0)", DBFuncs.toView(new string[0, 2], "id", "nev"));
        }

        [Fact]
        public void IsItemInDataTable_ComparesTextIgnoringCase()
        {
            DataTable t = new DataTable();
            t.Columns.Add("Elsodleges", typeof(bool));
            t.Rows.Add(false);
            // The bool column is compared as text with "true", ignoring case. A deleted row no
            // longer counts, and a null table gives false.
            Assert.False(DBFuncs.isItemInDataTable(t, "Elsodleges", "true"));
            t.Rows.Add(true);
            Assert.True(DBFuncs.isItemInDataTable(t, "Elsodleges", "true"));
            t.Rows[1].Delete();
            Assert.False(DBFuncs.isItemInDataTable(t, "Elsodleges", "true"));
            Assert.False(DBFuncs.isItemInDataTable(null, "Elsodleges", "true"));
        }

        [Fact]
        public void MenuUrlModal_AddsTheMenuIdAndModalFlag()
        {
            // A leading ~ or a missing / becomes /, and ID and MODAL=1 are joined with & when the
            // URL already has a query. A null URL gives null.
            Assert.Equal("/pages/GyamHivatal/Gondnoksag.aspx?ID=266&MODAL=1", DBFuncs.menuUrlModal("pages/GyamHivatal/Gondnoksag.aspx", 266));
            Assert.Equal("/pages/x.aspx?a=1&ID=5&MODAL=1", DBFuncs.menuUrlModal("~/pages/x.aspx?a=1", 5));
            Assert.Null(DBFuncs.menuUrlModal(null, 5));
        }
    }
}

namespace Enterprise.Tests.Fuggvenyek
{
    public class DbConfigTests
    {
        [Fact]
        public void AppSettingsValue_ReadsAWholeConfigOrASectionAlone()
        {
            System.Xml.XmlDocument whole = new System.Xml.XmlDocument();
            whole.LoadXml("<configuration><appSettings><add key='A' value='1'/><add key='WebServicePasswordToken' value='t'/></appSettings></configuration>");
            System.Xml.XmlDocument section = new System.Xml.XmlDocument();
            section.LoadXml("<appSettings><add key='WebServicePasswordToken' value='u'/></appSettings>");

            // The key is found both under configuration and in a bare appSettings root, and an
            // absent key gives null.
            Assert.Equal("t", ConfigAndConnectionFunctions.appSettingsValue(whole, "WebServicePasswordToken"));
            Assert.Equal("u", ConfigAndConnectionFunctions.appSettingsValue(section, "WebServicePasswordToken"));
            Assert.Null(ConfigAndConnectionFunctions.appSettingsValue(section, "B"));
        }

        [Theory]
        [InlineData("127.0.0.5", "127.0.0.;10.1.", true)]
        [InlineData("10.1.2.3", "127.0.0.; 10.1.", true)]
        [InlineData("192.168.1.1", "127.0.0.;10.1.", false)]
        [InlineData("127.0.0.1", null, false)]
        [InlineData(null, "127.0.0.", false)]
        public void IsInNetwork_MatchesAddressPrefixes(string address, string prefixes, bool expected)
        {
            // An address matches when it starts with one of the semicolon-separated prefixes; a
            // space after a semicolon is ignored, and a null on either side gives false.
            Assert.Equal(expected, ConfigAndConnectionFunctions.isInNetwork(address, prefixes));
        }
    }
}
