/*
 * Builds a group termination page without its lifecycle, fills by reflection only the control
 * fields that plusWhere reads, and calls plusWhere with an empty argument to check the SQL text it
 * returns. It reuses the Set and Range helpers of GyamHivListazasTests, so both tests fill fields
 * and date ranges the same way.
 */
using System.Reflection;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>The group termination's filter (Csoportos_megszuntetes.plusWhere) on the disadvantaged (HH/HHH) option.</summary>
    public class CsoportosMegszuntetesTests
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Writes a non-public instance field of the target's runtime type; a misspelt field name
        /// gives a null FieldInfo and the call fails with NullReferenceException.
        /// </summary>
        private static void Set(object target, string field, object value) => GyamHivListazasTests.Set(target, field, value);

        private static DatumValasztoControl Range(string from, string to) => GyamHivListazasTests.Range(from, to);

        /// <summary>
        /// Wraps a TextBoxDB holding the given text in an InputDate; here an empty text leaves both
        /// payment dates unset.
        /// </summary>
        private static InputDate Date(string text)
        {
            var date = new InputDate();
            Set(date, "TextBoxDBDatum", new TextBoxDB { Text = text });
            return date;
        }

        /// <summary>With an intake date range and no payment date, option 1 keeps the clients who are HH/HHH in it, as the other branches do, on the client alias of the query.</summary>
        [Theory]
        [InlineData(1, "\t) > 0 ")]
        [InlineData(2, "\t) = 0 ")]
        public void TheIntakeRangeKeepsTheChosenClients(int option, string count)
        {
            var page = new Csoportos_megszuntetes();
            var jogcim = new EllatasJogcim();
            Set(jogcim, "DropDownListEllFormaID", new DropDownListDB());
            Set(jogcim, "DropDownListJogcimID", new DropDownListDB());
            Set(page, "EllatasJogcim1", jogcim);
            // The type list holds a single item, "Megszüntetés", selected at index 0.
            var tipus = new RadioButtonList();
            tipus.Items.Add("Megszüntetés");
            tipus.SelectedIndex = 0;
            Set(page, "RadioButtonListDBTipus", tipus);
            Set(page, "EllatasDatumValaszto", Range("2020.01.01", "2020.12.31"));
            Set(page, "SzulIdoDatumValaszto", Range("", ""));
            Set(page, "InputDateFDatum", Date(""));
            Set(page, "InputDateFNEMDatum", Date(""));
            // Index 0 is the empty choice, 1 is "HH/HHH" and 2 is "nem HH/HHH", so the option from
            // InlineData is the index: 1 expects the count "> 0", 2 expects "= 0".
            var hh = new DropDownList();
            hh.Items.Add(""); hh.Items.Add("HH/HHH"); hh.Items.Add("nem HH/HHH");
            hh.SelectedIndex = option;
            Set(page, "DropDownListHHvHHH", hh);

            string where = (string)typeof(Csoportos_megszuntetes).GetMethod("plusWhere", Flags).Invoke(page, new object[] { "" });

            Assert.Contains("FROM SzeUgyfelHHH WHERE UgyfelID=U.UgyfelID AND", where);
            Assert.Contains(count, where);
        }
    }
}
