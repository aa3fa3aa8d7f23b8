/*
 * Runs TamogatasMaster's private LoadPtell by reflection on a bare page, with no markup behind it.
 * A fake request with an in-process session becomes HttpContext.Current, and a WinIKSZ master page
 * holding master data of the tested database type is attached. The checkbox and temp controls that
 * LoadPtell switches are filled in first. Dispose clears HttpContext.Current so the fake request
 * does not carry over into other tests.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The benefit form's status rule (TamogatasMaster.LoadPtell): the record's status code decides which of
    /// termination, suspension and review stay open.
    /// </summary>
    public class TamogatasMasterTests : IDisposable
    {
        /// <summary>
        /// The fields and LoadPtell are private instance members, so reflection needs both flags.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        private static void Set(object target, Type type, string field, object value)
        {
            // GetField returns null for a misspelt name, so a wrong field name shows up here as a
            // NullReferenceException.
            type.GetField(field, Flags).SetValue(target, value);
        }

        private static TempControl Temp()
        {
            var temp = new TempControl();
            // The three image buttons are private fields, so they are set by reflection before any
            // assertion reads ButtonAdd.
            foreach (string button in new[] { "ImageButtonAdd", "ImageButtonSave", "ImageButtonDelete" })
                Set(temp, typeof(TempControl), button, new ImageButton());
            return temp;
        }

        [Theory]
        // the database type 1 rule outside the listed settlements, and the rule of every other type
        [InlineData(1)]
        [InlineData(2)]
        public void StatusTenBlocksTerminationAndReview(int dbTipus)
        {
            var page = new Page();
            var master = new TamogatasMaster();
            page.Controls.Add(master);
            // under Mono a page (and the master data page) made inside a request reads the site's configuration
            var winiksz = new WinIKSZ();
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            HttpContext.Current = context;
            var data = new WinIKSZ.DefaultMasterData();
            data.setDBTipus(dbTipus);
            // The master data goes into the private field, so the database type the rule reads is
            // the test's dbTipus.
            Set(winiksz, typeof(WinIKSZ), "defaultmasterdata", data);
            master.MyMasterPage = winiksz;
            var megszunt = new GraphicalCheckBox();
            TempControl szunet = Temp(), felulvizsgalat = Temp();
            Set(master, typeof(TamogatasMaster), "GraphicalCheckBoxMegszunt", megszunt);
            Set(master, typeof(TamogatasMaster), "TempControlSzunet", szunet);
            Set(master, typeof(TamogatasMaster), "TempControlEllFelulvizsgalat", felulvizsgalat);

            var table = new DataTable();
            table.Columns.Add("Ready", typeof(string));
            // The rule reads the status code from the row's Ready column; "10" is the case under
            // test.
            table.Rows.Add("10");
            // If LoadPtell throws, Invoke wraps the exception in a TargetInvocationException.
            typeof(TamogatasMaster).GetMethod("LoadPtell", Flags).Invoke(master, new object[] { table.Rows[0] });

            Assert.False(megszunt.Enabled);
            Assert.False(felulvizsgalat.ButtonAdd.Enabled);
            Assert.True(szunet.ButtonAdd.Enabled);
        }
    }
}
