/*
 * Tests the DataBase_Func and Exceptions helpers without a server. Menu rows become nested XML,
 * panels of data controls become parameterized INSERT and UPDATE commands, and SqlExceptions
 * become user messages. The commands are only built and inspected through CommandText and their
 * parameter values, never executed. SqlException has no public constructor, so sqlException builds
 * the errors and the exception by reflection on non-public members, choosing each constructor or
 * factory by its parameter count and filling its arguments by type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Xml;
using BelneDex;
using kozszolgalati;
using Xunit;

namespace Enterprise.Tests.Fuggvenyek
{
    public class DataBaseFuncTests
    {
        /// <summary>
        /// Takes five values per row: MenuID, ParentID, Text, Url and Tag. DBNull marks a missing
        /// Url or Tag.
        /// </summary>
        private static DataTable menuRows(params object[] idParentTextUrlTag)
        {
            DataTable t = new DataTable();
            t.Columns.Add("MenuID", typeof(int));
            t.Columns.Add("ParentID", typeof(int));
            t.Columns.Add("Text", typeof(string));
            t.Columns.Add("Url", typeof(string));
            t.Columns.Add("Tag", typeof(int));
            for (int i = 0; i < idParentTextUrlTag.Length; i += 5)
                t.Rows.Add(idParentTextUrlTag[i], idParentTextUrlTag[i + 1], idParentTextUrlTag[i + 2], idParentTextUrlTag[i + 3], idParentTextUrlTag[i + 4]);
            return t;
        }

        [Fact]
        public void MenuXml_NestsTheRowsUnderTheRootAsTheMastersReadThem()
        {
            // Under root 1, row 10 has children 11 and 12, and row 20 has none. Row 30 names
            // parent 99, which is not in the tree.
            string xml = DataBase_Func.BuildMenuXml(menuRows(
                10, 1, "Ügyfelek", DBNull.Value, DBNull.Value,
                11, 10, "Ügyfél", "~/pages/a.aspx", 5,
                12, 10, "Lista", "~/pages/b.aspx?x=1", DBNull.Value,
                20, 1, "Üres csoport", DBNull.Value, DBNull.Value,
                30, 99, "Más ágon", "~/pages/c.aspx", 1), 1);

            // The XmlDataSource of the masters takes the items under the root ("/*/*").
            XmlDataSource ds = new XmlDataSource { Data = xml, XPath = "/*/*", EnableCaching = false };
            XmlDocument doc = ds.GetXmlDocument();
            XmlNodeList top = doc.SelectNodes("/*/*");
            // There is one top item: the childless group 20 and the row under the absent parent 99
            // are both left out, as the count of three MenuItems below confirms.
            Assert.Single(top.Cast<XmlNode>());
            Assert.Equal("Ügyfelek", top[0].Attributes["Text"].InnerText);
            // A DBNull Url gives an empty NavigateUrl rather than a missing attribute.
            Assert.Equal("", top[0].Attributes["NavigateUrl"].InnerText);

            XmlNodeList items = doc.GetElementsByTagName("MenuItem");
            Assert.Equal(3, items.Count);
            XmlNode a = items.Cast<XmlNode>().Single(n => n.Attributes["MenuID"].InnerText == "11");
            // The item's own MenuID is appended as ?ID=11 after the page URL.
            Assert.Equal("~/pages/a.aspx?ID=11", a.Attributes["NavigateUrl"].InnerText);
            Assert.Equal("5", a.Attributes["Tag"].InnerText);
            // A page that has its own query gets a second '?', which the masters turn into '&'.
            XmlNode b = items.Cast<XmlNode>().Single(n => n.Attributes["MenuID"].InnerText == "12");
            Assert.Equal("~/pages/b.aspx?x=1?ID=12", b.Attributes["NavigateUrl"].InnerText);
            // A DBNull Tag is written as empty text.
            Assert.Equal("", b.Attributes["Tag"].InnerText);
        }

        [Fact]
        public void MenuXml_ARowUnderItselfIsTakenOnce()
        {
            // Row 10 comes back under its own child 11, which forms a cycle; the XML still holds
            // only two items.
            string xml = DataBase_Func.BuildMenuXml(menuRows(
                10, 1, "A", "~/a.aspx", DBNull.Value,
                11, 10, "B", "~/b.aspx", DBNull.Value,
                10, 11, "A again", "~/a.aspx", DBNull.Value), 1);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal(2, doc.GetElementsByTagName("MenuItem").Count);
        }

        private static TextBoxDB box(string field, string text, string table = null)
        {
            return new TextBoxDB { Field = field, Text = text, Table = table };
        }

        private static Panel panel(params System.Web.UI.Control[] controls)
        {
            Panel p = new Panel();
            foreach (System.Web.UI.Control c in controls)
                p.Controls.Add(c);
            return p;
        }

        /// <summary>
        /// The name must include the @ prefix.
        /// </summary>
        private static object value(SqlCommand cmd, string name)
        {
            return cmd.Parameters[name].Value;
        }

        [Fact]
        public void InsertCommand_TakesTheFieldsOfTheTableFromTheControlsAsParameters()
        {
            // The parameter takes TextId, not the shown text, so it is "42" and not "Kiss Anna".
            TextBoxInPairs pairs = new TextBoxInPairs { Field = "UgyfelID", TextId = "42" };
            pairs.Text = "Kiss Anna";
            GraphicalCheckBox three = new GraphicalCheckBox { Field = "Aktiv", ThreeState = true };
            // An indeterminate three-state box gives DBNull, while the checked two-state box below
            // gives 1.
            three.CheckState = CheckState.Indeterminate;
            GraphicalCheckBox check = new GraphicalCheckBox { Field = "Elsodleges" };
            check.CheckState = CheckState.Checked;
            DropDownListDB list = new DropDownListDB { Field = "PenznemID" };
            list.Items.Add(new ListItem("HUF", "1"));
            list.Items.Add(new ListItem("EUR", "2"));
            list.SelectedValue = "2";
            // The nested panel's Megjegyzes box is used, but the box whose Table is MasTabla is
            // left out of the INSERT into SzeCsaladTag.
            Panel inner = panel(box("Megjegyzes", "O'Brien"), box("Masik", "x", "MasTabla"));

            // Both panels and their nested panels are searched in order. The first Megjegyzes
            // ("O'Brien") wins over the later "második", so each field appears only once.
            SqlCommand cmd = DataBase_Func.InsertSQlCommand("SzeCsaladTag", null, null, null, null,
                new Panel[] { panel(pairs, three, inner), panel(check, list, box("Ures", ""), box("Megjegyzes", "második")) });

            // Columns follow the order in which the controls are reached: the first panel,
            // including its nested panel, and then the second.
            Assert.Equal("INSERT INTO SzeCsaladTag (UgyfelID,Aktiv,Megjegyzes,Elsodleges,PenznemID,Ures) VALUES (@UgyfelID,@Aktiv,@Megjegyzes,@Elsodleges,@PenznemID,@Ures);", cmd.CommandText);
            Assert.Equal("42", value(cmd, "@UgyfelID"));
            Assert.Equal(DBNull.Value, value(cmd, "@Aktiv"));
            // The apostrophe stays unchanged because it travels as a parameter value, not as SQL
            // text.
            Assert.Equal("O'Brien", value(cmd, "@Megjegyzes"));
            Assert.Equal(1, value(cmd, "@Elsodleges"));
            Assert.Equal("2", value(cmd, "@PenznemID"));
            Assert.Equal(DBNull.Value, value(cmd, "@Ures"));
        }

        [Fact]
        public void InsertCommand_AFieldListTakesItsFieldsWhateverTheirTable()
        {
            // With a field list, only the listed fields are used, matched regardless of case
            // ("kerelemid" finds KerelemID), and a box's Table no longer excludes it. UgyfelID is
            // left out because it is not listed.
            SqlCommand cmd = DataBase_Func.InsertSQlCommand("EllFelvetel", "anna", "", "", new List<string> { "kerelemid", "Megjegyzes" },
                panel(box("KerelemID", "7", "EllKerelem"), box("Megjegyzes", "m"), box("UgyfelID", "3")));

            Assert.Equal("INSERT INTO EllFelvetel (KerelemID,Megjegyzes) VALUES (@KerelemID,@Megjegyzes);", cmd.CommandText);
        }

        [Fact]
        public void Values_EmptyIsNullButANotNullableStringAndMoneyAreConverted()
        {
            // StringNotNullable keeps "" instead of turning it into DBNull.
            TextBoxDB notNull = box("Esedekesseg", "");
            notNull.DataColumnType = ColumnTypes.StringNotNullable.ToString();
            // Money set through ColumnType parses "1 234,50", with a space between groups and a
            // decimal comma, to 1234.50.
            TextBoxDB money = box("Osszeg", "1 234,50");
            money.ColumnType = ColumnTypes.Money.ToString();
            // Money set through DataColumnType, with text that does not parse, keeps the string
            // "n/a".
            TextBoxDB badMoney = box("Osszeg2", "n/a");
            badMoney.DataColumnType = ColumnTypes.Money.ToString();

            SqlCommand cmd = DataBase_Func.InsertSQlCommand("T", null, null, null, null, panel(notNull, money, badMoney, box("Datum", "")));

            Assert.Equal("", value(cmd, "@Esedekesseg"));
            Assert.Equal(1234.50m, value(cmd, "@Osszeg"));
            Assert.Equal("n/a", value(cmd, "@Osszeg2"));
            // A box with no type set gives DBNull for empty text.
            Assert.Equal(DBNull.Value, value(cmd, "@Datum"));
        }

        [Fact]
        public void UpdateCommand_EachTableByItsKeyAndASharedFieldIsOneParameter()
        {
            // One panel holds the fields of both tables, and KerelemID and UgyfelID appear in both
            // field lists.
            Panel p = panel(box("KerelemID", "7"), box("UgyfelID", "3"), box("Allapot", "E"), box("FelvetelDatuma", "2024.01.05"));

            // Each entry gives the key value, table, key column and field list. The third lists
            // only Nincs, which no box has.
            SqlCommand cmd = DataBase_Func.updateSqlComman(new UpdatedTableData[] {
                new UpdatedTableData(7, "EllKerelem", "KerelemID", new[] { "KerelemID", "UgyfelID", "Allapot" }),
                new UpdatedTableData(9, "EllFelvetel", "FelvetelID", new[] { "KerelemID", "UgyfelID", "FelvetelDatuma" }),
                new UpdatedTableData(5, "Ures", "ID", new[] { "Nincs" }) }, p);

            // The key column is left out of its own table's SET (KerelemID in EllKerelem) but is
            // set in the other table. The two keys become @KEY0 and @KEY1, and the table with no
            // matching field makes no statement.
            Assert.Equal("UPDATE EllKerelem SET UgyfelID=@UgyfelID,Allapot=@Allapot WHERE KerelemID=@KEY0;\r\n" +
                         "UPDATE EllFelvetel SET KerelemID=@KerelemID,UgyfelID=@UgyfelID,FelvetelDatuma=@FelvetelDatuma WHERE FelvetelID=@KEY1;\r\n", cmd.CommandText);
            // @UgyfelID is added once, by the first statement that uses it, and reused by the
            // second, giving six names in total.
            Assert.Equal(new[] { "@UgyfelID", "@Allapot", "@KEY0", "@KerelemID", "@FelvetelDatuma", "@KEY1" },
                cmd.Parameters.Cast<SqlParameter>().Select(x => x.ParameterName).ToArray());
            Assert.Equal(7, value(cmd, "@KEY0"));
            Assert.Equal(9, value(cmd, "@KEY1"));
            // No panel, nothing to set: only the caller's extra statements would run.
            Assert.Equal("", DataBase_Func.updateSqlComman(new[] { new UpdatedTableData(7, "EllKerelem", "KerelemID", null) }).CommandText);
        }

        private static SqlException sqlException(params (int number, string message)[] errors)
        {
            // Wide enough flags to reach the non-public constructors and the static factory.
            BindingFlags any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            // The parameterless constructor gives an empty collection that errors are added to.
            SqlErrorCollection coll = (SqlErrorCollection)typeof(SqlErrorCollection).GetConstructors(any).First(c => c.GetParameters().Length == 0).Invoke(null);
            // The constructor with the most parameters is used, so its arguments are built from
            // their types below.
            ConstructorInfo errorCtor = typeof(SqlError).GetConstructors(any).OrderByDescending(c => c.GetParameters().Length).First();
            foreach (var e in errors)
            {
                // The int at position 0 gets the error number, and strings whose parameter name
                // contains "message" get the message while other strings get "x". Other value
                // types get their default, and everything else gets null.
                object[] args = errorCtor.GetParameters().Select(p =>
                    p.ParameterType == typeof(int) && p.Position == 0 ? (object)e.number :
                    p.ParameterType == typeof(string) ? (p.Name.ToLower().Contains("message") || p.Name == "errorMessage" ? e.message : "x") :
                    p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
                SqlError error = (SqlError)errorCtor.Invoke(args);
                typeof(SqlErrorCollection).GetMethod("Add", any).Invoke(coll, new object[] { error });
            }
            // The CreateException overload with the fewest parameters is used: the error
            // collection goes first, string arguments get "11.0", and the rest get null.
            MethodInfo create = typeof(SqlException).GetMethods(any).Where(m => m.Name == "CreateException")
                .OrderBy(m => m.GetParameters().Length).First();
            object[] cargs = create.GetParameters().Select((p, i) => i == 0 ? coll : p.ParameterType == typeof(string) ? "11.0" : (object)null).ToArray();
            return (SqlException)create.Invoke(null, cargs);
        }

        [Fact]
        public void Translate_ATriggersOwnMessageStandsForTheError()
        {
            // A user error 50000 carrying its own text, followed by 3609, whose message says the
            // trigger ended the transaction.
            SqlException ex = sqlException((50000, "Kifizetett tétel van, nem törölhető."), (3609, "The transaction ended in the trigger. The batch has been aborted."));

            Assert.Contains(Exceptions.trigger_key, ex.Message);
            // With trigger_key present in the combined message, the translation returns only the
            // 50000 error's text.
            Assert.Equal("Kifizetett tétel van, nem törölhető.", Exceptions.ExceptionMessageTranslate(false, ex, true));
        }

        [Theory]
        [InlineData(547, "The DELETE statement conflicted with the REFERENCE constraint \"FK_x\".", "Olyan adatot, melyre hivatkozás van, nem lehet törölni!")]
        [InlineData(2627, "Violation of PRIMARY KEY constraint", "Már van ilyen adat rögzítve!")]
        [InlineData(515, "Cannot insert the value NULL into column 'Nev'", "Kötelező adat nincs kitöltve!")]
        [InlineData(208, "Invalid object name 'X'.", "Invalid object name 'X'.")]
        public void Translate_TheUsualSqlErrorsInWords(int number, string message, string expected)
        {
            // Numbers 547, 2627 and 515 map to fixed messages. 208 has no mapping, so its SQL
            // message passes through unchanged.
            Assert.Equal(expected, Exceptions.ExceptionMessageTranslate(false, sqlException((number, message)), false));
        }

        [Fact]
        public void Translate_AValueMissingFromAListAndOtherErrors()
        {
            DropDownList list = new DropDownList();
            list.Items.Add(new ListItem("a", "1"));
            list.SelectedValue = "5";
            // Binding a DropDownList whose SelectedValue "5" is not among its items throws, and
            // Record.Exception captures that exception.
            Exception missing = Record.Exception(() => list.DataBind());

            Assert.Equal("A kiválasztott érték nem szerepel a listában!", Exceptions.ExceptionMessageTranslate(false, missing, true));
            // An exception outside the known cases keeps its own message.
            Assert.Equal("hiba", Exceptions.ExceptionMessageTranslate(true, new InvalidOperationException("hiba"), true));
        }
    }
}
