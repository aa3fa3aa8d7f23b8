/*
 * Checks the social lists and reports without a database. The tests build page and control objects
 * directly and fill their non-public fields through reflection. Interval and Radio build the date
 * choosers and radio lists that the list page reads. The other tests call the static SQL,
 * parameter, field and label builders, the KSH conversion, the household insert script and the
 * address report's row builder, and compare the text each one returns with fixed expectations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web.UI.WebControls;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc.Listazas;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The rules of the social lists and reports that need no database: the environment study list's conditions
    /// (KornyezetVizsgBase's filters, the where clause and parameters of KornyezetVizsgalat), the classification
    /// code table's KSH filter value, and the two-column address list that ugyfelcimreport prints.
    /// </summary>
    public class SzocListakTests
    {
        /// <summary>
        /// Reaches private, protected and public members, both instance and static, so the tests
        /// can fill the pages' non-public control fields and call their non-public methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        private static void Set(object target, string field, object value)
        {
            // Climbs from the runtime type through its base types until one of them declares the
            // field. This is needed because GetField on a derived type does not return private
            // fields declared on a base class.
            Type t = target.GetType();
            while (t.GetField(field, Any) == null) t = t.BaseType;
            t.GetField(field, Any).SetValue(target, value);
        }

        private static T Call<T>(object target, Type type, string method, params object[] args)
        {
            // Looks the method up on the given type, not on the target's type, so a null target
            // can call a static method such as ToSqlInt. If two overloads share the name,
            // GetMethod throws AmbiguousMatchException.
            return (T)type.GetMethod(method, Any).Invoke(target, args);
        }

        private static DatumValasztoControl Interval(string from, string to)
        {
            var d = new DatumValasztoControl();
            Set(d, "DatumFromTextBox", new TextBox { Text = from });
            Set(d, "DatumToTextBox", new TextBox { Text = to });
            return d;
        }

        private static RadioButtonList Radio(int selected, int count)
        {
            var r = new RadioButtonList();
            // Each item's text and value are both its position, so SelectedIndex and the selected
            // value coincide; for example, Radio(1, 3) selects the item whose value is "1".
            for (int i = 0; i < count; i++) r.Items.Add(new ListItem(i.ToString(), i.ToString()));
            r.SelectedIndex = selected;
            return r;
        }

        /// <summary>The list page's filters as the environment study list reads them into its conditions.</summary>
        [Theory]
        [InlineData(0, 0, true, 1, "2024.01.01", "2024.06.30", false, "")]
        [InlineData(1, 0, true, 2, "2023.01.01", "2023.12.31", true, "Rendben")]
        [InlineData(1, 1, false, 3, "2023.01.01", "2023.12.31", false, "Rendben")]
        [InlineData(1, 2, true, 4, "2023.01.01", "2023.12.31", true, "Rendben")]
        public void TheFiltersGiveTheListConditions(int dbTipus, int research, bool eredmenyChecked,
            int type, string from, string to, bool eredmench, string eredmeny)
        {
            var page = new KornyezetVizsgBase();
            Set(page, "RadioButtonListDBTipus", Radio(dbTipus, 2));
            Set(page, "RadioButtonListResearch", Radio(research, 3));
            // The two intervals get different values, so the expected DateFrom and DateTo show
            // which interval the kind of list picked.
            Set(page, "DatumValasztoControlTerv", Interval("2024.01.01", "2024.06.30"));
            Set(page, "DatumValasztoControlVizsg", Interval("2023.01.01", "2023.12.31"));
            Set(page, "GraphicalCheckBoxEredmeny", new global::BelneDex.GraphicalCheckBox { Checked = eredmenyChecked });
            var list = new DropDownList();
            list.Items.Add(new ListItem("Rendben", "1"));
            list.Items.Add(new ListItem("Intézkedést igényel", "2"));
            Set(page, "DropDownListEredmeny", list);

            // Traced through the rows: database kind 0 gives type 1 with the planned interval and
            // no result filter, even when the box is ticked. Database kind 1 gives type 2, 3 or 4
            // for research 0, 1 or 2, with the study interval. There the result filter follows the
            // box, and the result is the first item's text, not its value.
            var lf = Call<KornyezetVizsgalat.ListForm>(page, typeof(KornyezetVizsgBase), "ListCondition");

            Assert.Equal(new object[] { type, from, to, eredmench, eredmeny },
                new object[] { lf.Type, lf.DateFrom, lf.DateTo, lf.EredmenyCheck, lf.Eredmeny });
        }

        /// <summary>The kind of list picks the date and result columns of the condition, and the parameters that go with it.</summary>
        [Theory]
        [InlineData(1, true, "K.KovetkezoEllenorzes>=@DatumTol AND K.KovetkezoEllenorzes<=@DatumIg", "@DatumTol @DatumIg")]
        [InlineData(2, false, "K.Datum1>=@DatumTol AND K.Datum1<=@DatumIg", "@DatumTol @DatumIg")]
        [InlineData(2, true, "K.Datum1>=@DatumTol AND K.Datum1<=@DatumIg AND K.Eredmeny1=@Eredmeny", "@DatumTol @DatumIg @Eredmeny")]
        [InlineData(3, true, "K.Datum2>=@DatumTol AND K.Datum2<=@DatumIg AND K.Eredmeny2=@Eredmeny", "@DatumTol @DatumIg @Eredmeny")]
        [InlineData(4, true, "((K.Datum1>=@DatumTol AND K.Datum1<=@DatumIg) OR (K.Datum2>=@DatumTol AND K.Datum2<=@DatumIg)) AND (K.Eredmeny1=@Eredmeny OR K.Eredmeny2=@Eredmeny)", "@DatumTol @DatumIg @Eredmeny")]
        public void TheKindOfListGivesItsWhereClauseAndParameters(int type, bool eredmench, string where, string parameters)
        {
            // Kind 1 filters on the next-check date and never on a result, so it keeps two
            // parameters even when the result filter is on. Kinds 2 and 3 use the first or the
            // second study's columns, and kind 4 accepts either study.
            var lf = new KornyezetVizsgalat.ListForm(type, "2023.01.01", "2023.12.31", eredmench, "Rendben");

            string sql = KornyezetVizsgalat.getSqlCommand(lf);
            var p = KornyezetVizsgalat.getSqlParameters(lf);

            Assert.EndsWith("WHERE " + where, sql);
            Assert.Equal(parameters, string.Join(" ", p.Select(x => x.ParameterName)));
            Assert.Equal(new DateTime(2023, 1, 1), p[0].Value);
            Assert.Equal(new DateTime(2023, 12, 31), p[1].Value);
            // Type 1 adds no result parameter, so p[2] is read only for the kinds that filter on
            // the result.
            if (eredmench && type != 1) Assert.Equal("Rendben", p[2].Value);
        }

        [Fact]
        public void AnEmptyEndLeavesThatSideOfTheIntervalOpen()
        {
            // With both ends empty, kind 1 still keeps only rows that have a next-check date and
            // needs no parameters. With only the end given, kind 2 gets just the upper bound and
            // one parameter.
            var both = new KornyezetVizsgalat.ListForm(1, "", "", false, "");
            var to = new KornyezetVizsgalat.ListForm(2, "", "2023.12.31", false, "");

            Assert.EndsWith("WHERE K.KovetkezoEllenorzes IS NOT NULL", KornyezetVizsgalat.getSqlCommand(both));
            Assert.Empty(KornyezetVizsgalat.getSqlParameters(both));
            Assert.EndsWith("WHERE K.Datum1<=@DatumIg", KornyezetVizsgalat.getSqlCommand(to));
            Assert.Equal("@DatumIg", KornyezetVizsgalat.getSqlParameters(to).Single().ParameterName);
        }

        /// <summary>The Excel export's captions and fields stand in step, and show the columns of the kind of list.</summary>
        [Theory]
        [InlineData(1, "UgyfelNev SzulIdo Cim KovetkezoEllenorzes")]
        [InlineData(2, "UgyfelNev SzulIdo Cim Datum1 Vegezte1 Eredmeny1")]
        [InlineData(3, "UgyfelNev SzulIdo Cim Datum2 Vegezte2 Eredmeny2")]
        [InlineData(4, "UgyfelNev SzulIdo Cim Datum1 Vegezte1 Eredmeny1 Datum2 Vegezte2 Eredmeny2")]
        public void TheExportColumnsFollowTheKindOfList(int type, string fields)
        {
            var lf = new KornyezetVizsgalat.ListForm(type, "", "", false, "");

            // After the three client columns come the next-check column (kind 1) or the date,
            // performer and result of the first, second or both studies. getSqlLabel must return
            // one caption per field.
            Assert.Equal(fields, string.Join(" ", KornyezetVizsgalat.getFields(lf)));
            Assert.Equal(KornyezetVizsgalat.getFields(lf).Length, KornyezetVizsgalat.getSqlLabel(lf).Length);
        }

        /// <summary>The KSH request value reaches the classification list's condition only as a whole number.</summary>
        [Theory]
        [InlineData("12", "12")]
        [InlineData(" 7 ", "7")]
        [InlineData("1) OR (1=1", "NULL")]
        public void TheKshValueIsAWholeNumberOrNull(string value, string sql)
        {
            // The target is null because ToSqlInt is static. Surrounding spaces are trimmed, and
            // text that is not a whole number becomes the SQL literal NULL rather than entering
            // the condition.
            Assert.Equal(sql, Call<string>(null, typeof(Besorolas), "ToSqlInt", value));
        }

        /// <summary>A new household member whose address type box stayed empty (no address row) takes the client's first address type.</summary>
        [Fact]
        public void AnEmptyAddressTypeTakesTheClientsFirstOne()
        {
            // An empty address type makes the script read the client's primary address type into
            // @CimtipID, defaulting to 1 when there is none, and insert that variable.
            string sql = Haztartas.postSql("5", "2024.01.01", "");
            Assert.Contains("SELECT @CimtipID = ISNULL( MAX(CimTipusID),1) FROM szeugyfelcim WHERE ugyfelid=5 and elsodleges=1;", sql);
            Assert.Contains(",@CimtipID CimTipusID", sql);
        }

        private static DataTable Addresses(params object[][] rows)
        {
            var t = new DataTable();
            t.Columns.Add("snr");
            t.Columns.Add("UgyfelNev");
            t.Columns.Add("CimTipusID");
            t.Columns.Add("Lakcim");
            foreach (var r in rows) t.Rows.Add(r);
            return t;
        }

        /// <summary>Two clients to a row of the address list, each with its number, name and addresses marked by type.</summary>
        [Fact]
        public void TheAddressListPutsTwoClientsInARow()
        {
            var t = Addresses(new object[] { 1, "Kiss Anna", 1, "1000 Budapest, Fo utca 1" },
                              new object[] { 1, "Kiss Anna", 2, "2000 Szentendre, Hid <koz> 2" },
                              new object[] { 2, "Nagy Bela", "", "" });
            var report = new UgyfelCimReport();

            // The outer object[] passes the array of two row groups as one argument. Otherwise
            // array covariance would spread it over the params array.
            string row = Call<string>(report, typeof(UgyfelCimReport), "addRecList",
                new object[] { new[] { new List<DataRow> { t.Rows[0], t.Rows[1] }, new List<DataRow> { t.Rows[2] } } });

            // Each client is a cell with a nested table: a bold number-and-name line, then one
            // line per address with two spaces, the type mark and a dot. Angle brackets in the
            // address are HTML-encoded, and the client without an address gets only its name line.
            Assert.Equal("<tr><td><table cellpadding='0' cellspacing='0'><tr><td style='font-weight:bold'>1. Kiss Anna</td></tr>"
                + "<tr><td>&nbsp&nbspL:. 1000 Budapest, Fo utca 1</td></tr>"
                + "<tr><td>&nbsp&nbspT:. 2000 Szentendre, Hid &lt;koz&gt; 2</td></tr></table></td>"
                + "<td><table cellpadding='0' cellspacing='0'><tr><td style='font-weight:bold'>2. Nagy Bela</td></tr></table></td></tr>", row);
        }

        [Theory]
        [InlineData(1, "L:")]
        [InlineData(2, "T:")]
        [InlineData(3, "SZM:")]
        [InlineData(4, "SZL:")]
        [InlineData(5, "E:")]
        [InlineData(6, "U:")]
        [InlineData(7, null)]
        public void EachAddressTypeHasItsMark(int type, string mark)
        {
            // Types 1 to 6 each have a mark ending in a colon; any other type gives null.
            Assert.Equal(mark, Call<string>(new UgyfelCimReport(), typeof(UgyfelCimReport), "addressType", type));
        }
    }
}
