/*
 * Checks two flags of the input user controls: a percent text field is not a forint field, and new
 * date boxes are not in the basic data group.
 */
using System.Reflection;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>The input user controls' format and validation-group flags.</summary>
    public class InputControlsTests
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void APercentFieldIsNotAForintField()
        {
            var input = new InputTextSimple();
            // Only the text box and unit label fields are filled before the Szazalek setter runs.
            typeof(InputTextSimple).GetField("TBText", Flags).SetValue(input, new TextBoxDB());
            typeof(InputTextSimple).GetField("LabelUnit", Flags).SetValue(input, new Label());

            input.Szazalek = true;

            Assert.True(input.Szazalek);
            Assert.False(input.HUF);
            Assert.DoesNotContain("Ft", input.DataFormatString);
        }

        [Fact]
        public void ADateBoxWithoutAGroupIsNotInTheBasicDataGroup()
        {
            // Both controls are created fresh, with no group set.
            Assert.False(new InputShortDate().InsAlapData);
            Assert.False(new InputDate().InsAlapData);
        }
    }
}
