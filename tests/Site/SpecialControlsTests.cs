/*
 * Checks rules of special controls without a page request: PtellData's conflict text,
 * KiegeszitesFrame's amount message, and SzunetControl taking a pause row out by its month. The
 * tests build the controls directly and set their private fields by reflection where markup would
 * set them. The pause test also makes an HttpContext with an in-process session and a Hungarian
 * culture, and Dispose undoes both after each test.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.UserControls.SpecialControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// Rules of the special user controls that need no database: the PTELL conflict list that PtellData
    /// shows, and the month that SzunetControl takes out of the pause rows kept in the session.
    /// </summary>
    public class SpecialControlsTests : IDisposable
    {
        /// <summary>
        /// The fields and methods the tests reach are private instance members.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Read when xUnit creates the class, which it does for each test, so Dispose restores the
        /// culture that test started with.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// HttpContext.Current and the thread's culture outlive the test, so both are reset before
        /// the next test runs on the thread.
        /// </summary>
        public void Dispose()
        {
            HttpContext.Current = null;
            Thread.CurrentThread.CurrentCulture = culture;
        }

        /// <summary>
        /// Throws a NullReferenceException if the control has no private instance field of that
        /// name.
        /// </summary>
        private static void Set(object control, string field, object value)
        {
            control.GetType().GetField(field, Flags).SetValue(control, value);
        }

        [Fact]
        public void ConflictTextWithBracketsIsShown()
        {
            var control = new PtellData();
            var literal = new Literal();
            Set(control, "LiteralNyilatkozat", literal);
            Set(control, "PanelNyilatkozat", new Panel());

            // The method is private; the text after the colon, brackets included, must reach the
            // literal.
            typeof(PtellData).GetMethod("showPtellUtkozes", Flags).Invoke(control,
                new object[] { new Hashtable(), "kizaro.ellatas : Az ellátás [2019] ütközik" });

            Assert.Contains("Az ellátás [2019] ütközik", literal.Text);
        }

        [Fact]
        public void TheAmountMessageIsTheFramesOwnControl()
        {
            var frame = new KiegeszitesFrame();
            var message = new kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl();
            Set(frame, "MessageControlPenzOsszeg", message);

            // The property must give back the very control stored in the field.
            Assert.Same(message, frame.MessagePenzOsszeg);
        }

        [Fact]
        public void DeleteTakesOutTheStoredRowOfTheMonth()
        {
            // the site's culture (web.config globalization), in which the stored date's text is "2024. 03. 01. 0:00:00"
            Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
            var page = new Page();
            var control = new SzunetControl();
            page.Controls.Add(control);
            // A bare request and a response that writes nowhere, enough to carry the session
            // attached next.
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // Set so the control's code finds this context and its session; the assertions below
            // read the same session.
            HttpContext.Current = context;
            // The date box names the month to delete: 2024.03.01 matches the March row, not the
            // May one.
            Set(control, "TextBoxDBSzunetKezdete", new TextBoxDB { Text = "2024.03.01" });

            var table = new DataTable();
            table.Columns.Add("SzunetKezdete", typeof(DateTime));
            table.Rows.Add(new DateTime(2024, 3, 1));
            table.Rows.Add(new DateTime(2024, 5, 1));
            // Of the rows for 2024-03-01 and 2024-05-01, only the May row must be left in the
            // session table.
            control.tempDelete(table);

            var left = (DataTable)context.Session[SzunetControl.SESSION_EllSzunetPlusInfo];
            Assert.Equal(1, left.Rows.Count);
            Assert.Equal(new DateTime(2024, 5, 1), left.Rows[0]["SzunetKezdete"]);
        }
    }
}
