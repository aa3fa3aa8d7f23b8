using System;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The steps of the social code table pages that run before any query: the housing support calculator's
    /// answer to a formula parameter that is no number, the benefit type list's calculation options taken
    /// from the selected benefit type, and the legal person's default-organisation flag.
    /// </summary>
    public class KodtarPagesTests
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        private static T Get<T>(object page, string field)
        {
            return (T)page.GetType().GetField(field, Any).GetValue(page);
        }

        /// <summary>The page with a fresh control in each of its fields of the given types.</summary>
        private static T Page<T>(params Type[] types) where T : new()
        {
            var page = new T();
            foreach (FieldInfo f in typeof(T).GetFields(Any))
                if (Array.IndexOf(types, f.FieldType) >= 0)
                    f.SetValue(page, Activator.CreateInstance(f.FieldType));
            return page;
        }

        /// <summary>A formula parameter that is no number keeps its message and clears the figures derived from it, not the date and counts.</summary>
        [Fact]
        public void AParameterThatIsNoNumberKeepsItsMessageAndClearsTheDerivedFigures()
        {
            var page = Page<SzamolLFT>(typeof(TextBoxDB), typeof(GraphicalCheckBox), typeof(Literal));
            Get<TextBoxDB>(page, "TextBoxDBTamMertPar1").Text = "harminc";
            Get<TextBoxDB>(page, "TextBoxDBTamMertPar2").Text = "0,15";
            Get<TextBoxDB>(page, "TextBoxDBDatum").Text = "2024.03.01";
            Get<TextBoxDB>(page, "TextBoxDBNagykorFogy").Text = "1";
            Get<TextBoxDB>(page, "TextBoxDBTamogatasOssz").Text = "4000";

            page.calculateControls(true);

            Assert.Equal("Nem érvényes a képletben a paraméterként megadott szám", Get<Literal>(page, "LiteralMegjegyzes").Text);
            Assert.Equal("", Get<TextBoxDB>(page, "TextBoxDBTamogatasOssz").Text);
            Assert.Equal("2024.03.01", Get<TextBoxDB>(page, "TextBoxDBDatum").Text);
            Assert.Equal("1", Get<TextBoxDB>(page, "TextBoxDBNagykorFogy").Text);
        }

        /// <summary>
        /// A benefit type stored with income calculation 0 and calculation type 3, selected after one with income
        /// calculation 1, gets option 3 and has it selected. The rest of the handler needs the page's masters,
        /// which this test leaves out.
        /// </summary>
        [Fact]
        public void ABenefitTypeWithIncomeCalculation0GetsCalculationType3()
        {
            var page = Page<TamogatasJogcimSzoc>(typeof(TextBoxDB));
            var jov = new DropDownList();
            jov.Items.Add("0");
            jov.Items.Add("1");
            jov.SelectedValue = "1";
            var tip = new DropDownList();
            tip.Items.Add("0");
            tip.Items.Add("1");
            tip.Items.Add("2");
            typeof(TamogatasJogcimSzoc).GetField("DDLJovSzamolas", Any).SetValue(page, jov);
            typeof(TamogatasJogcimSzoc).GetField("DDLSzamolasTip", Any).SetValue(page, tip);
            Get<TextBoxDB>(page, "TextBoxDBJovSzamolas").Text = "0";
            Get<TextBoxDB>(page, "TextBoxDBSzamolasTip").Text = "3";

            try
            {
                typeof(TamogatasJogcimSzoc).GetMethod("SelectedIndexChangedMaster", Any).Invoke(page, new object[] { null, EventArgs.Empty });
            }
            catch (TargetInvocationException ex) when (ex.InnerException is NullReferenceException)
            {
            }

            Assert.Equal("0", jov.SelectedValue);
            Assert.Equal("3", tip.SelectedValue);
        }

        /// <summary>Unticking the default-organisation box of module 17's default record clears that module's bit, and only it.</summary>
        [Fact]
        public void UntickingTheDefaultBoxClearsTheModulesBit()
        {
            // Under Mono a Page made inside a request reads the site's configuration, so it is made first.
            var page = Page<JogiSzemely>(typeof(TextBoxDB), typeof(GraphicalCheckBox));
            Get<TextBoxDB>(page, "TextBoxDBDefaultJSZ").Text = (65536 + 1).ToString();
            var ctx = new HttpContext(new HttpRequest("JogiSzemely.aspx", "http://localhost/JogiSzemely.aspx", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(ctx, new HttpSessionStateContainer("teszt", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            ctx.Session["ModulID"] = "17";
            HttpContext.Current = ctx;
            try
            {
                typeof(JogiSzemely).GetMethod("saveDefSzerv", Any).Invoke(page, new object[] { null, "5" });
            }
            finally
            {
                HttpContext.Current = null;
            }

            Assert.Equal("1", Get<TextBoxDB>(page, "TextBoxDBDefaultJSZ").Text);
        }
    }
}
