/*
 * Exercises the private replacement steps of IratmintaValtozoCsere through reflection, without a
 * database. Template makes an instance without running its constructor and sets only its working
 * text and upper mode. Call then invokes a private method with a DataTable built in memory, and
 * Text reads the result back. Template must come first, since the methods act on the text it sets.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using kozszolgalati.pages.iratminta;
using Xunit;

namespace Enterprise.Tests.Iratminta
{
    /// <summary>
    /// The variable replacement of IratmintaValtozoCsere on a template text, without the database: the
    /// single values of a query's first row, the repeated blocks, and where a "$NAME" may stand. The text is
    /// held in its working (escaped) form, a backslash standing as TXT_REPLACE_ESCAPE_CHARS.
    /// </summary>
    public class IratmintaValtozoCsereTests
    {
        /// <summary>
        /// Template turns each backslash into this escape form and Text turns it back, so the
        /// expected texts are written with plain backslashes.
        /// </summary>
        private static readonly string E = IratmintaValtozoCsere.TXT_REPLACE_ESCAPE_CHARS;

        /// <summary>A replacer over the given template text, as its constructor leaves it after reading the template.</summary>
        private static IratmintaValtozoCsere Template(string text)
        {
            // No constructor runs, so nothing is read from a database, and every field other than
            // the two set below keeps its default.
            var irat = (IratmintaValtozoCsere)FormatterServices.GetUninitializedObject(typeof(IratmintaValtozoCsere));
            Set(irat, "ContentSave", text.Replace(@"\", E));
            Set(irat, "UpperMode", true);
            return irat;
        }

        private static void Set(object o, string field, object value)
        {
            // A renamed field makes GetField return null, and this line then throws.
            typeof(IratmintaValtozoCsere).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
        }

        private static object Call(IratmintaValtozoCsere irat, string method, Type[] types, params object[] args)
        {
            // The exact parameter types pick the overload. An exception inside the method surfaces
            // wrapped in a TargetInvocationException.
            return typeof(IratmintaValtozoCsere).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, types, null).Invoke(irat, args);
        }

        private static string Text(IratmintaValtozoCsere irat)
        {
            return irat.getContentSave().Replace(E, @"\");
        }

        /// <summary>
        /// Takes name and value pairs and makes a one-row table with one column per pair, typed
        /// after its value. A DBNull value gets a string column, since it carries no type of its
        /// own.
        /// </summary>
        private static DataTable Row(params object[] columnsAndValues)
        {
            var t = new DataTable();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                t.Columns.Add((string)columnsAndValues[i], columnsAndValues[i + 1] == DBNull.Value ? typeof(string) : columnsAndValues[i + 1].GetType());
            var r = t.NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                r[i / 2] = columnsAndValues[i + 1];
            t.Rows.Add(r);
            return t;
        }

        private static string Single(string template, DataTable values)
        {
            var irat = Template(template);
            Call(irat, "replaceEgyszavasValtozok", new[] { typeof(DataTable) }, values);
            return Text(irat);
        }

        /// <summary>
        /// A variable is replaced only when its name ends at a delimiter such as a comma, brace,
        /// parenthesis, backslash, period or semicolon. $NEVE is a different name, and a $NEV with
        /// nothing after it stays as it is.
        /// </summary>
        [Theory]
        [InlineData(@"Név: $NEV, kelt", "Név: Kiss Anna, kelt")]
        [InlineData(@"{$NEV}", "{Kiss Anna}")]
        [InlineData(@"($NEV)", "(Kiss Anna)")]
        [InlineData(@"\b $NEV\b0 vége", @"\b Kiss Anna\b0 vége")]
        [InlineData(@"$NEV.", "Kiss Anna.")]
        [InlineData(@"$NEVE, $NEV;", "$NEVE, Kiss Anna;")]
        [InlineData(@"$NEV", "$NEV")]
        public void AVariableIsReplacedOnlyBeforeADelimiter(string template, string expected)
        {
            Assert.Equal(expected, Single(template, Row("nev", "Kiss Anna")));
        }

        [Fact]
        public void TheFirstRowFillsEachColumnByItsType()
        {
            string result = Single(@"$NEV, $SZULDATUM, $OSSZEG, $ALAP, $HIANY, $OSSZEG kiírva: $OSSZEG.",
                Row("Nev", "Kiss\r\nAnna", "SzulDatum", new DateTime(2001, 2, 3), "Osszeg", 12500.4m, "Alap", 1500.5, "Hiany", DBNull.Value));
            // A line break becomes an RTF paragraph and a date comes out with dots. The decimal
            // loses its fraction without grouping, the double is rounded and grouped with a space,
            // and a null leaves nothing. A repeated variable is filled at each place it appears.
            Assert.Equal(@"Kiss \par Anna, 2001.02.03, 12500, 1 501, , 12500 kiírva: 12500.", result);

            // A column named ..._ABC writes the number in words into the variable without its suffix.
            Assert.Equal("Összesen: ezerkétszáz forint", Single("Összesen: $OSSZEG forint", Row("OSSZEG_ABC", 1200)));
        }

        [Fact]
        public void AQueryWithoutRowsClearsItsVariables()
        {
            // With no rows, every variable named by the table's columns is replaced by an empty
            // string.
            var empty = new DataTable();
            empty.Columns.Add("NEV");
            empty.Columns.Add("TAJ");
            Assert.Equal("Név: , TAJ: .", Single("Név: $NEV, TAJ: $TAJ.", empty));

            // copyEmptyTable gives one row of empty strings in string-typed columns.
            DataTable blank = IratmintaValtozoCsere.copyEmptyTable(empty);
            Assert.Equal(1, blank.Rows.Count);
            Assert.Equal("", blank.Rows[0]["TAJ"]);
            Assert.Equal(typeof(string), blank.Columns["NEV"].DataType);
        }

        [Fact]
        public void ABlockIsRepeatedForEachRowOrDroppedWithoutRows()
        {
            var rows = new DataTable();
            rows.Columns.Add("Nev");
            rows.Columns.Add("Kor", typeof(int));
            rows.Rows.Add("Anna", 7);
            rows.Rows.Add("Béla", DBNull.Value);

            // The text between the block's start and end markers is repeated for each row with
            // that row's values. The markers themselves are removed, and a null int leaves an
            // empty place.
            var irat = Template("Gyermekek: $KISKORU:[$NEV ($KOR)] $KISKORU_VEGE vége");
            Call(irat, "replaceBlokkValtozokRecursive", new[] { typeof(DataTable), typeof(string), typeof(string) }, rows, "&KISKORU:", "&KISKORU_VEGE");
            Assert.Equal("Gyermekek: [Anna (7)] [Béla ()]  vége", Text(irat));

            irat = Template("Gyermekek: $KISKORU:[$NEV] $KISKORU_VEGE vége");
            // Clone copies the columns without the rows, so the whole block and its markers are
            // dropped.
            Call(irat, "replaceBlokkValtozokRecursive", new[] { typeof(DataTable), typeof(string), typeof(string) }, rows.Clone(), "&KISKORU:", "&KISKORU_VEGE");
            Assert.Equal("Gyermekek:  vége", Text(irat));
        }
    }
}
