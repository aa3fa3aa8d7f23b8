using System.Web.UI.WebControls;
using kozszolgalati;
using Xunit;

namespace Enterprise.Tests.Kozszolgalati
{
    /// <summary>The old-age pension age that the social pages note beside a client's birth date (Szoc_esem).</summary>
    public class SzocEsemTests
    {
        [Theory]
        [InlineData("1951.05.10", "2013.05.10")]
        // the years between the whole ages add half a year (183 days)
        [InlineData("1952.05.10", "2014.11.09")]
        [InlineData("1953.05.10", "2016.05.10")]
        [InlineData("1954.03.10", "2017.09.09")]
        [InlineData("1955.05.10", "2019.05.10")]
        [InlineData("1956.05.10", "2020.11.09")]
        [InlineData("1960.05.10", "2025.05.10")]
        // no date, or the placeholder year 1900: no note
        [InlineData("", "")]
        [InlineData("1900.01.01", "")]
        public void PensionAgeFollowsTheYearOfBirth(string birthDate, string expected)
        {
            Assert.Equal(expected, Szoc_esem.oregsegiNyugdMin(birthDate, false));
        }

        [Fact]
        public void TheNoteIsShownOnlyInModule14AndReplacesTheFormerOne()
        {
            var panel = new Panel();
            Szoc_esem.oregsegiNyugdMin(panel, "1960.05.10", "7");
            Assert.Empty(panel.Controls);

            Szoc_esem.oregsegiNyugdMin(panel, "1960.05.10", "14");
            Szoc_esem.oregsegiNyugdMin(panel, "1960.05.10", "14");
            Assert.Equal(4, panel.Controls.Count);
            Assert.Equal("Ez az ügyfél 2025.05.10 napon éri el az öregségi nyugdíjkorhatárt.", ((Label)panel.Controls[2]).Text);
        }
    }
}
