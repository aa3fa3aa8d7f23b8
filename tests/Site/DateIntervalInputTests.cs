/*
 * Steps a date interval input forward one month from an empty start date under the Hungarian
 * culture and checks the interval it gives. Its buttons, radio buttons and text boxes are filled
 * by reflection, with only the month button checked.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>The interval input's step buttons: the start date that a step reads and the interval that it gives.</summary>
    public class DateIntervalInputTests : IDisposable
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// xUnit creates the class once per test, so this holds the culture the test started with,
        /// and Dispose puts it back so hu-HU does not carry over to later tests on the same thread.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }

        [Fact]
        public void AStepFromAClearedStartDateStartsFromToday()
        {
            // the site's culture (web.config globalization)
            Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");
            var input = new DateIntervalInput();
            var tol = new TextBox();
            var ig = new TextBox();
            // Only the month option is checked; the other four radio buttons are left unchecked.
            var honap = new RadioButton { Checked = true };
            foreach (var field in new[] { "BTNMinus", "BTNPlus" }) typeof(DateIntervalInput).GetField(field, Flags).SetValue(input, new Button());
            foreach (var field in new[] { "RBIdoszak", "RBHet", "RBNap", "RBEv" }) typeof(DateIntervalInput).GetField(field, Flags).SetValue(input, new RadioButton());
            typeof(DateIntervalInput).GetField("RBHonap", Flags).SetValue(input, honap);
            typeof(DateIntervalInput).GetField("TextBoxTol", Flags).SetValue(input, tol);
            typeof(DateIntervalInput).GetField("TextBoxIg", Flags).SetValue(input, ig);

            // The handler's sender is null and its arguments are EventArgs.Empty.
            typeof(DateIntervalInput).GetMethod("BTNPlus_Click", Flags).Invoke(input, new object[] { null, EventArgs.Empty });

            // If today is 2024.01.31, AddMonths(1) clamps to 2024.02.29, so the expected interval
            // is 2024.02.01 to 2024.02.29. IgDate is compared by its Date, which ignores any time
            // of day.
            DateTime next = DateTime.Today.AddMonths(1);
            Assert.Equal(new DateTime(next.Year, next.Month, 1), input.TolDate);
            Assert.Equal(new DateTime(next.Year, next.Month, DateTime.DaysInMonth(next.Year, next.Month)), input.IgDate.Date);
        }
    }
}
