/*
 * Drives the guardianship list's print handler without a running site. It fills the page's filter
 * controls by reflection, attaches a hand-made HttpContext with an in-process session, calls
 * OnPreview, and reads back the SqlCommand array stored for the report. Its Set and Range helpers
 * are internal so that other tests can fill fields and date ranges the same way.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.GyamHivatal.report;
using kozszolgalati.pages.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>The guardianship list's print button (GyamHivListazas.OnPreview): the query that it stores for the report page.</summary>
    public class GyamHivListazasTests : IDisposable
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        public void Dispose()
        {
            // Clears the context this test set up, so a later test on the same thread does not see
            // its request or session.
            HttpContext.Current = null;
        }

        internal static void Set(object target, string field, object value)
        {
            // The field is looked up on the target's runtime type; a wrong name gives null, and
            // SetValue then throws NullReferenceException.
            target.GetType().GetField(field, Flags).SetValue(target, value);
        }

        /// <summary>
        /// Builds a date range control from two text boxes; an empty string leaves that end open.
        /// </summary>
        internal static DatumValasztoControl Range(string from, string to)
        {
            var range = new DatumValasztoControl();
            Set(range, "DatumFromTextBox", new TextBox { Text = from });
            Set(range, "DatumToTextBox", new TextBox { Text = to });
            return range;
        }

        /// <summary>The date range tests the columns that the list shows: a later case type's intake date, and aftercare's extended end date.</summary>
        [Theory]
        [InlineData("17028", "DatumBeerk", "Datum")]
        [InlineData("17016", "DatumMegszKelte", "MegszKelte")]
        public void TheDateRangeFiltersTheShownColumn(string caseType, string rangeField, string column)
        {
            // under Mono a page made inside a request reads the site's configuration, so it is made first
            var page = new GyamHivListazas();
            // Exactly one case type is ticked, and its value equals its text.
            var types = new CheckBoxList();
            types.Items.Add(new ListItem(caseType, caseType) { Selected = true });
            Set(page, "ListazandoCheck", types);
            // All seven date ranges are filled, but only rangeField gets 2020.01.01–2020.12.31.
            // With caseType 17016, for example, only DatumMegszKelte is set, so the query's only
            // date condition falls on MegszKelte.
            foreach (string field in new[] { "DatumBeerk", "DatumKelte", "DatumJogeros", "DatumKovFelulv", "DatumMegszKelte", "DatumMegszJogeros", "DatumSzulido" })
                Set(page, field, field == rangeField ? Range("2020.01.01", "2020.12.31") : Range("", ""));
            var intezkedes = new InputDate();
            Set(intezkedes, "TextBoxDBDatum", new TextBoxDB());
            Set(page, "DatumIntezkedesAlatt", intezkedes);
            Set(page, "DLRendezes", new DropDownList());
            // Request arguments are the file name, the full URL and an empty query string; the
            // response writes to TextWriter.Null.
            var context = new HttpContext(new HttpRequest("GyamHivListazas.aspx", "http://127.0.0.1/pages/GyamHivatal/report/GyamHivListazas.aspx", ""),
                new HttpResponse(TextWriter.Null));
            // Session id "s" with a 20-minute timeout, new, cookie-based, in-process and writable,
            // so code that reads HttpContext.Current.Session finds one.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;

            // Public is included in the flags so the lookup finds OnPreview whether it is public
            // or not.
            typeof(GyamHivListazas).GetMethod("OnPreview", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Invoke(page, new object[] { null, EventArgs.Empty });

            // Reads back what OnPreview stored, under the keys "" and "-1", and checks only the
            // first command.
            var commands = ServerVariables.Store.getReportParams<SqlCommand[]>(page, "", "-1");
            // The two spaces after "1=1" are part of the expected SQL text.
            Assert.Contains(") Q WHERE 1=1  AND " + column + " IS NOT NULL AND " + column + " BETWEEN '2020.01.01' AND '2020.12.31'", commands[0].CommandText);
        }
    }
}
