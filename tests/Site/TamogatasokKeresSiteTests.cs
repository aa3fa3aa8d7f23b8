using System;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The benefit search (TamogatasokKeres) through its own markup: the where clause that plusWhere builds from
    /// the page's filters (its state and decision lists, the active box, the client and representative choosers,
    /// "only my cases") for the grid's query, after the page's first load stopped at the database.
    /// </summary>
    [Collection(StoppedPageSite.Name)]
    public class TamogatasokKeresSiteTests
    {
        /// <summary>Query values: allapot, intezkedes (list values), aktivak, sajat (1: ticked), ugyfel, kepviselo (name|id).</summary>
        internal const string Page = StoppedPageSite.Head +
            "void Person(Page p, string field, string chosen) {\n" +
            "  if (chosen == null) return;\n" +
            "  var b = (InputPairsButton)F(p, field); b.Text = chosen.Split('|')[0]; b.TextId = chosen.Split('|')[1]; }\n" +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  Page p = Open(\"~/pages/WinIKSZ_Szoc/TamogatasokKeres.aspx\");\n" +
            "  ((DropDownList)F(p, \"DropDownListAllapotFeltetel\")).SelectedValue = Request[\"allapot\"] ?? \"0\";\n" +
            "  ((DropDownList)F(p, \"DropDownListIntezkedesFeltetel\")).SelectedValue = Request[\"intezkedes\"] ?? \"0\";\n" +
            "  ((BelneDex.GraphicalCheckBox)F(p, \"GraphicalCheckBoxAktivak\")).Checked = Request[\"aktivak\"] == \"1\";\n" +
            "  ((BelneDex.GraphicalCheckBox)F(p, \"GraphicalCheckBoxOnlyread\")).Checked = Request[\"sajat\"] == \"1\";\n" +
            "  Person(p, \"InputPairsButtonUgyfelID\", Request[\"ugyfel\"]);\n" +
            "  Person(p, \"InputPairsButtonKepviselo\", Request[\"kepviselo\"]);\n" +
            "  Response.Write(Call(p, \"plusWhere\"));\n" +
            "}</script>";

        private readonly SiteHost m_Host;

        public TamogatasokKeresSiteTests(StoppedPageSite site)
        {
            m_Host = site.Host;
        }

        private string Where(string query)
        {
            return m_Host.Get("Tamogatasok.aspx?" + Uri.EscapeUriString(query));
        }

        /// <summary>Each state and each decision stage of the lists adds its own condition; the leading AND is dropped.</summary>
        [Theory]
        [InlineData("allapot=1", "J.Folyositas='R' AND J.HaviRendszeresEgyeb=0 AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0 ")]
        [InlineData("allapot=2", "J.Folyositas='E' ")]
        [InlineData("allapot=3", "dbo.szunetel(F.Felvetelid,getdate())=1 ")]
        [InlineData("allapot=4", "F.Megszunt=1 AND J.Folyositas='R' ")]
        [InlineData("allapot=5", "J.Folyositas='R' AND J.HaviRendszeresEgyeb = 1 AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0 ")]
        [InlineData("intezkedes=1", "Kiadmanyozasdatuma IS NULL")]
        [InlineData("intezkedes=2", "Kiadmanyozasdatuma IS NOT NULL AND HatJogero IS NULL")]
        [InlineData("intezkedes=3", "HatJogero IS NOT NULL")]
        [InlineData("intezkedes=4", "F.Megszunt=1 AND J.Folyositas='R' AND Megsz_HatJogero IS NULL")]
        [InlineData("allapot=2&intezkedes=3", "J.Folyositas='E'  AND HatJogero IS NOT NULL")]
        [InlineData("allapot=0&intezkedes=0", "")]
        public void TheStateAndDecisionListsEachAddTheirCondition(string filters, string where)
        {
            Assert.Equal(where, Where(filters));
        }

        /// <summary>
        /// Active: a regular one from the first day of its intake year to its end, a one-off one 30 days longer, one
        /// not ended at all; and of the signed-in user's database kind.
        /// </summary>
        [Fact]
        public void ActiveOnesRunTodayAndAreOfTheUsersDatabaseKind()
        {
            Assert.Equal("( (J.Folyositas='R' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,0,ISNULL(F.MegszunesDatuma,'8999.11.30')))"
                + " OR (J.Folyositas='E' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,30,ISNULL(F.MegszunesDatuma,'8999.11.30')))"
                + " OR F.Megszunt=0) AND (J.DBTipus = 1 )", Where("aktivak=1"));
        }

        /// <summary>A chosen client, or in module 13 a representative, narrows the list only with its name and a whole id.</summary>
        [Theory]
        [InlineData("ugyfel=Nagy Béla|5", "U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE UgyfelID=5)")]
        [InlineData("ugyfel=|5", "")]
        [InlineData("ugyfel=Nagy Béla|5 OR 1=1", "")]
        [InlineData("modul=13&kepviselo=Kiss Anna|42", "U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE KepviseloID=42)")]
        [InlineData("modul=14&kepviselo=Kiss Anna|42", "")]
        public void AChosenPersonNarrowsByAWholeId(string filters, string where)
        {
            Assert.Equal(where, Where(filters));
        }

        /// <summary>"Only my cases" narrows to the signed-in clerk; a user who is no clerk (0) sees every case.</summary>
        [Theory]
        [InlineData("7", "UgyintezoID=7")]
        [InlineData("0", "")]
        public void OnlyMyCasesNarrowsToTheClerk(string ugyintezo, string where)
        {
            Assert.Equal(where, Where("sajat=1&ugyintezo=" + ugyintezo));
        }
    }
}
