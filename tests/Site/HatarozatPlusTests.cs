/*
 * Calls HatarozatPlus's getBasicRecord and tempDelete directly, with no request pipeline.
 * InSession puts a control on a bare Page and installs an HttpContext that carries an in-process
 * session. Rows builds decision tables from {due date, case number} pairs. HttpContext.Current is
 * static, so InSession resets it before building and Dispose clears it after each test.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using kozszolgalati.pages.GyamHivatal.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// When HatarozatPlus counts a due date as a basic record: from the decision rows kept in the
    /// session, with no database.
    /// </summary>
    public class HatarozatPlusTests : IDisposable
    {
        public void Dispose()
        {
            HttpContext.Current = null;
        }

        private static HatarozatPlus InSession()
        {
            // Reset before the Page is created, so the control is not made while an earlier test's
            // context is still current.
            HttpContext.Current = null;
            var page = new Page();
            var control = new HatarozatPlus();
            page.Controls.Add(control);
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            // The session has the id "s", a 20-minute timeout and is marked new. It is in-process
            // and not read-only, so the tests can write decision tables into it.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return control;
        }

        private static DataTable Rows(params string[][] rows)
        {
            var table = new DataTable();
            table.Columns.Add("EloirasDatum", typeof(DateTime));
            table.Columns.Add("HatUgyiratszam", typeof(string));
            // The date text is parsed with the thread's current culture into the DateTime column.
            foreach (string[] row in rows) table.Rows.Add(DateTime.Parse(row[0]), row[1]);
            return table;
        }

        [Fact]
        public void BasicRecordWhenNoTableOrNoEarlierDecision()
        {
            HatarozatPlus control = InSession();
            // With no table under the session key, the due date counts as a basic record.
            Assert.True(control.getBasicRecord("2020.03.01"));

            HttpContext.Current.Session[HatarozatPlus.SESSION_EllEloirasPlusInfo] = Rows(new[] { "2020.03.01", "" });
            // A row for the same date with an empty case number still leaves the date basic.
            Assert.True(control.getBasicRecord("2020.03.01"));

            // Once that row carries a case number, the date is no longer basic.
            HttpContext.Current.Session[HatarozatPlus.SESSION_EllEloirasPlusInfo] = Rows(new[] { "2020.03.01", "12/2020" });
            Assert.False(control.getBasicRecord("2020.03.01"));

            // An undecided row dated 2020.01.01, before the asked 2020.03.01, makes the date not
            // basic. Asking for 2019.12.01, which comes before that row, is basic again.
            HttpContext.Current.Session[HatarozatPlus.SESSION_EllEloirasPlusInfo] = Rows(new[] { "2020.01.01", "" });
            Assert.False(control.getBasicRecord("2020.03.01"));
            Assert.True(control.getBasicRecord("2019.12.01"));
        }

        /// <summary>
        /// Deleting a due date drops the rows of its month from the table loaded from the database (dates as
        /// DateTime, printed in the site's hu-HU culture), past a row that the grid has deleted.
        /// </summary>
        [Fact]
        public void TempDeleteDropsTheRowsOfTheMonth()
        {
            HatarozatPlus control = InSession();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is switched to hu-HU only for this test and restored in finally, so
            // later tests on the same thread keep their culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
            try
            {
                DataTable table = Rows(new[] { "2020.02.01", "" }, new[] { "2020.03.01", "1/2020" }, new[] { "2020.04.01", "" });
                // AcceptChanges marks the rows unchanged, so the Delete below flags the February
                // row as Deleted instead of removing it outright, and tempDelete must pass over
                // it.
                table.AcceptChanges();
                table.Rows[0].Delete();

                // 2020.03.15 falls in March, so the 2020.03.01 row must go, and only the April row
                // is expected back.
                DataTable left = control.tempDelete("2020.03.15", table);

                Assert.Equal(new[] { new DateTime(2020, 4, 1) }, left.Rows.Cast<DataRow>().Select(r => (DateTime)r["EloirasDatum"]));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
