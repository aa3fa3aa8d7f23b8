/*
 * Runs GyHivCommon.setGridMegnevezesek on a two-column grid. It checks the header and width given
 * to the first column and the centring of both columns.
 */
using System.Linq;
using System.Web.UI.WebControls;
using kozszolgalati.pages.GyamHivatal.Common;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// GyHivCommon.setGridMegnevezesek: the guardianship case lists name their columns by the start of the
    /// column's sort expression, and centre all of them.
    /// </summary>
    public class GyHivCommonTests
    {
        /// <summary>
        /// SSzulIdo and SzulIdo both give Szül.idő at width 70.
        /// </summary>
        [Theory]
        [InlineData("UgyfelNev", "Ügyfél neve", 125)]
        [InlineData("SSzulIdo", "Szül.idő", 70)]
        [InlineData("SzulIdo", "Szül.idő", 70)]
        [InlineData("EAllapot", "Eljárás állapota", 110)]
        [InlineData("Datum", "Beérk. időpont", 120)]
        [InlineData("LezarasDatum", "Lezárás dátuma", 120)]
        [InlineData("Elutasitott", "Határozat típusa", 135)]
        [InlineData("Ugyiratszam", "Ügyiratszám", 100)]
        [InlineData("InditasModja", "Eljárás indítása", 120)]
        [InlineData("Megjegyzes", "Megjegyzés", 0)]
        public void AColumnIsNamedByItsSortExpression(string sortExpression, string header, int width)
        {
            var grid = new GridView();
            // The preset header Megjegyzés is also what the Megjegyzes case expects, so that row
            // checks only the width of 0. The second column, X, checks that centring reaches every
            // column.
            grid.Columns.Add(new BoundField { DataField = sortExpression, SortExpression = sortExpression, HeaderText = "Megjegyzés" });
            grid.Columns.Add(new BoundField { DataField = "X", SortExpression = "X" });

            GyHivCommon.setGridMegnevezesek(grid);

            Assert.Equal(header, grid.Columns[0].HeaderText);
            Assert.Equal(width, (int)grid.Columns[0].ItemStyle.Width.Value);
            Assert.All(grid.Columns.Cast<DataControlField>(), c => Assert.Equal(HorizontalAlign.Center, c.ItemStyle.HorizontalAlign));
        }
    }
}
