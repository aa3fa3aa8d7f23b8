/*
 * Tests SessionFunctions and the session rules in kozszolgalati.Fuggvenyek against a real
 * in-process session. The constructor, which xUnit runs before each test, builds an HttpContext
 * for /pages/Teszt.aspx with query MODAL=1 and a fresh session, and sets it as
 * HttpContext.Current. Dispose clears it again, so no test sees another test's values. Some
 * helpers take the page while others read the current context alone, and both reach the same
 * session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Xunit;
using Fuggvenyek;

namespace Enterprise.Tests.Fuggvenyek
{
    /// <summary>Runs each test in a request to /pages/Teszt.aspx with an empty session.</summary>
    public class SessionFunctionsTests : IDisposable
    {
        /// <summary>
        /// Its Session is reached through HttpContext.Current, which the constructor sets for each
        /// test.
        /// </summary>
        private readonly Page page;

        public SessionFunctionsTests()
        {
            // Under Mono a Page made inside a request reads the site's configuration, so it is made first.
            page = new Page();
            HttpContext ctx = new HttpContext(new HttpRequest("Teszt.aspx", "http://localhost/pages/Teszt.aspx", "MODAL=1"), new HttpResponse(new StringWriter()));
            // The in-process session uses a 20-minute timeout and cookies, and it starts empty for
            // every test.
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("teszt", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = ctx;
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        [Fact]
        public void PopSelectedID_ReadsTheSelectionOnce()
        {
            Assert.True(SessionFunctions.isSelectedIDNull(page, "SzeUgyfel"));
            SessionFunctions.putSessionStat(page, "SzeUgyfel", 42);

            Assert.False(SessionFunctions.isSelectedIDNull("SzeUgyfel"));
            // popSelectedID returns the stored id as text and clears it, so a second pop gives
            // null.
            Assert.Equal("42", SessionFunctions.popSelectedID(page, "SzeUgyfel"));
            Assert.True(SessionFunctions.isSelectedIDNull(page, "SzeUgyfel"));
            Assert.Null(SessionFunctions.popSelectedID(page, "SzeUgyfel"));
        }

        [Fact]
        public void GetStaticSessionByID_ConvertsAndDefaults()
        {
            SessionFunctions.setStaticSessionByID(page, "ModulID", "14");
            SessionFunctions.setStaticSessionByID(page, "Datum", new DateTime(2020, 1, 2));

            // The generic form converts the stored "14" to int and the plain form returns it as
            // text. A missing key gives 0 or null.
            Assert.Equal(14, SessionFunctions.getStaticSessionByID<int>("ModulID"));
            Assert.Equal("14", SessionFunctions.getStaticSessionByID("ModulID"));
            Assert.Equal(new DateTime(2020, 1, 2), SessionFunctions.getStaticSessionByID<DateTime>("Datum"));
            Assert.Equal(0, SessionFunctions.getStaticSessionByID<int>("Nincs"));
            Assert.Null(SessionFunctions.getStaticSessionByID("Nincs"));

            SessionFunctions.clearStaticSessionByID(page, "ModulID");
            // After clearing, even the raw object read gives null.
            Assert.Null(SessionFunctions.getStaticSessionObjByID("ModulID"));
        }

        [Fact]
        public void PageValues_AreKeptPerPageAndModule()
        {
            MasterPage master = new MasterPage();
            // A master page bound to the page reaches the same page values.
            master.Page = page;
            SessionFunctions.putStatSessionOnPage(page, "MEGSZUNTET", "1");

            Assert.Equal("1", SessionFunctions.getStatSessionOnPage<string>(master, "MEGSZUNTET"));
            // A page value is stored under a key built from the page, not under its bare name.
            Assert.Null(SessionFunctions.getStaticSessionByID("MEGSZUNTET"));

            page.Session["ModulID"] = "14";
            string key = SessionFunctions.putStatSessionOnPageWithModul(master, "KODTABLA", 5);
            // The key joins the lower-cased page path, the name and the module id taken from
            // Session["ModulID"].
            Assert.Equal("/pages/teszt.aspx_KODTABLA_14", key);
            Assert.Equal(5, page.Session[key]);
        }

        [Fact]
        public void KozszolgalatiFuggvenyek_SessionRules()
        {
            Assert.False(kozszolgalati.Fuggvenyek.isPTELLVisible());
            page.Session["SESSION_INTERFACEUSE"] = "1";
            // Visibility follows SESSION_INTERFACEUSE being "1": unset gives false.
            Assert.True(kozszolgalati.Fuggvenyek.isPTELLVisible());

            // The key joins the module's set that ServerVariables.clearDeletedServerVariables empties.
            page.Session["ModulID"] = "14";
            kozszolgalati.Fuggvenyek.putDeletedSessionStat("DOLGOZO_TIP1");
            kozszolgalati.Fuggvenyek.putDeletedSessionStat("DOLGOZO_TIP1");
            HashSet<string> set = (HashSet<string>)page.Session["SESSION_DELETED_IN_LOADING__14"];
            // Adding the same key twice keeps one entry, and the set is stored under a session key
            // that ends in the module id 14.
            Assert.Equal(new[] { "DOLGOZO_TIP1" }, set);
        }
    }
}
