using System;
using System.Data;
using System.IO;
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
            HttpContext.Current = null;
            var page = new Page();
            var control = new HatarozatPlus();
            page.Controls.Add(control);
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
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
            foreach (string[] row in rows) table.Rows.Add(DateTime.Parse(row[0]), row[1]);
            return table;
        }

        [Fact]
        public void BasicRecordWhenNoTableOrNoEarlierDecision()
        {
            HatarozatPlus control = InSession();
            Assert.True(control.getBasicRecord("2020.03.01"));

            HttpContext.Current.Session[HatarozatPlus.SESSION_EllEloirasPlusInfo] = Rows(new[] { "2020.03.01", "" });
            Assert.True(control.getBasicRecord("2020.03.01"));

            HttpContext.Current.Session[HatarozatPlus.SESSION_EllEloirasPlusInfo] = Rows(new[] { "2020.03.01", "12/2020" });
            Assert.False(control.getBasicRecord("2020.03.01"));

            HttpContext.Current.Session[HatarozatPlus.SESSION_EllEloirasPlusInfo] = Rows(new[] { "2020.01.01", "" });
            Assert.False(control.getBasicRecord("2020.03.01"));
            Assert.True(control.getBasicRecord("2019.12.01"));
        }
    }
}
