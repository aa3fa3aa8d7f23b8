/*
 * Runs the change-log text builders of Log and the form reset of Controls_Muveletek against a
 * hand-made HTTP request with an in-process session. Request puts a context on
 * HttpContext.Current, sets the module id and replaces Log's static field list. A test then stores
 * old and new rows in the session, or passes them directly, and compares the resulting text.
 * Dispose clears both statics after each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using kozszolgalati.Classes;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Xunit;

namespace Enterprise.Tests.Kozszolgalati
{
    /// <summary>
    /// Shared code of kozszolgalati.Classes, without the database: the change log's text that Log builds from
    /// the rows a page keeps in the session, and the form reset of Controls_Muveletek.
    /// </summary>
    public class ClassesTests : IDisposable
    {
        private const string Table = "SzeUgyfel";

        /// <summary>
        /// xUnit disposes the test class after each test, so the static context and field list
        /// never carry over into the next one.
        /// </summary>
        public void Dispose()
        {
            HttpContext.Current = null;
            Log.logFieldList = null;
        }

        /// <summary>A request of the page file in module 14, and the fields that the log lists for it.</summary>
        private static HttpSessionState Request(string file, params Log.LogFieldModel[] fields)
        {
            var context = new HttpContext(new HttpRequest(file, "http://127.0.0.1/pages/" + file, ""), new HttpResponse(TextWriter.Null));
            // Adds an in-process, cookie-based session so that context.Session works without a
            // running server.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.Handler = new Page();
            HttpContext.Current = context;
            // The module id 14 matches the one the tests pass to generateSessionName.
            context.Session["ModulID"] = "14";
            Log.logFieldList = fields.ToList();
            return context.Session;
        }

        private static Log.LogFieldModel Field(string page, string name, string caption)
        {
            return new Log.LogFieldModel(Table, name, caption, page, "", "", true);
        }

        private static DataRow Row(string column, Type type, object value)
        {
            var table = new DataTable(Table);
            table.Columns.Add(column, type);
            table.Rows.Add(value);
            return table.Rows[0];
        }

        [Fact]
        public void LogText_AnOldDecimalThatIsNullIsLoggedAsEmpty()
        {
            // The field's page is the requested file, and the old and new rows are stored under
            // session names built from the table, the module and a suffix.
            HttpSessionState session = Request("Ugyfel.aspx", Field("Ugyfel.aspx", "Jovedelem", "Jövedelem"));
            session[ServerVariables.generateSessionName(Table, "14", "SESSION_LOG_OLD_SOURCE")] = Row("Jovedelem", typeof(decimal), DBNull.Value);
            session[ServerVariables.generateSessionName(Table, "14", "SESSION_LOG_NEW_SOURCE")] = Row("Jovedelem", typeof(decimal), 12500m);

            // A null old decimal gives an empty oldValue and the new one its plain text, and the
            // XML is followed by a closing ß.
            Assert.Equal("<LogText><Jovedelem><caption>Jövedelem</caption><oldValue></oldValue><newValue>12500</newValue></Jovedelem></LogText>ß",
                Log.GetLogText(Table, Log.LogEventType.Update));
        }

        [Fact]
        public void LogTextTemp_ABooleanThatIsNullInAChildRowIsLoggedAsEmpty()
        {
            // For the child-row builder, the field is registered with the table name as its page.
            Request("Ugyfel.aspx", Field(Table, "Aktiv", "Aktív"));
            DataRow empty = Row("Aktiv", typeof(bool), DBNull.Value);

            // An insert whose only value is null logs nothing but the closing ß. An update from
            // null to true logs an empty old value and igen, under an element named for the table
            // with the caption Tag.
            Assert.Equal("ß", Log.GetLogTextTemp(Table, Log.LogEventType.Insert,
                new List<Log.TwoDataRows> { new Log.TwoDataRows(null, empty) }, "Tag", Table, null));
            Assert.Equal("<SzeUgyfel><caption>Tag</caption><Aktiv><caption>Aktív</caption><oldValue></oldValue><newValue>igen</newValue></Aktiv></SzeUgyfel>ß",
                Log.GetLogTextTemp(Table, Log.LogEventType.Update,
                    new List<Log.TwoDataRows> { new Log.TwoDataRows(empty, Row("Aktiv", typeof(bool), true)) }, "Tag", Table, null));
        }

        [Fact]
        public void LogTextTemp_AValueWithAnAmpersandOrAnglesStaysItsOwnTextInTheXml()
        {
            Request("Ugyfel.aspx", Field(Table, "Nev", "Név"));
            string text = Log.GetLogTextTemp(Table, Log.LogEventType.Insert,
                new List<Log.TwoDataRows> { new Log.TwoDataRows(null, Row("Nev", typeof(string), "Kiss & Társa <Kft>")) }, "Tag", Table, null);

            // The part before ß must parse, so the & and the angle brackets were escaped, and
            // reading the element back gives the original text.
            XElement logged = XElement.Parse(text.Split('ß')[0]);
            Assert.Equal("Kiss & Társa <Kft>", logged.Element("Nev").Element("newValue").Value);
        }

        [Fact]
        public void ControlDefault_WithoutAPageResetsAPanelThatHoldsABrowseControl()
        {
            var panel = new Panel();
            panel.Controls.Add(new Felhasznalovalasztas());
            var box = new TextBox { Text = "Kiss Anna" };
            panel.Controls.Add(box);

            // No Page is attached, yet a panel holding the user control must still reset without
            // throwing and clear the text box.
            Controls_Muveletek.ControlDefault(panel);
            Assert.Equal("", box.Text);
        }
    }
}
