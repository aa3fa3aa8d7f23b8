using System;
using Xunit;
using kozszolgalati.pages.WinIKSZ_BerLak.report;
using ListParam = kozszolgalati.pages.WinIKSZ_BerLak.Listazas.Listak.ListParam;

namespace Enterprise.Tests.BerLak
{
    /// <summary>
    /// How the rental housing list reports turn the ListParam that Listak stores into their command.
    /// </summary>
    public class BerLakReportsTests
    {
        [Fact]
        public void A_stored_list_becomes_its_sql_followed_by_its_where_and_nothing_stored_gives_no_command()
        {
            var param = new ListParam("SELECT rank FROM BerLakLakasok BL", "WHERE BL.Tipus=1");

            Assert.Equal("SELECT rank FROM BerLakLakasok BL" + Environment.NewLine + "WHERE BL.Tipus=1", BerLakReport.command(param));
            Assert.Equal("", BerLakReport.command(null));
        }
    }
}
