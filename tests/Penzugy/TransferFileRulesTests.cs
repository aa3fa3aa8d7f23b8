/*
 * Runs the transfer-file rules of JarasEgyszUtalas and UtalasiAdatokJaras as static calls. The
 * daily-number rule of JarasEgyszeruLak runs on a page whose private fields are filled by
 * reflection. Each case feeds literal input and compares the exact string, table rows or flag that
 * comes back.
 */
using System.Data;
using System.Reflection;
using System.Web.UI.WebControls;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Penzugy;
using kozszolgalati.pages.WinIKSZ_Penzugy.UserControls;
using kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages;
using Xunit;

namespace Enterprise.Tests.Penzugy
{
    /// <summary>
    /// The rules of the district transfer files' lines that stand apart from their queries (JarasEgyszUtalas):
    /// the address written into a line, the fields too long for their place, the note taken into a line,
    /// the transfer types of the post and of the bank (UtalasiAdatokJaras), and the daily number that a
    /// file needs (JarasEgyszeruLak).
    /// </summary>
    public class TransferFileRulesTests
    {
        [Theory]
        [InlineData("12 ép. 3 lph. 2 em. 5 ajtó", "12ép 3lh 2/5")]
        [InlineData("7 em.", "7/")]
        [InlineData("3/A", "3/A")]
        public void The_house_number_of_a_line_is_shortened(string hazszam, string sor)
        {
            // ép. becomes ép and lph. becomes lh, each joined to its number. em. and ajtó turn
            // into a slash between floor and door, so a lone 7 em. gives 7/. 3/A has none of these
            // words and passes unchanged.
            Assert.Equal(sor, JarasEgyszUtalas.repairStreetNumber(hazszam));
        }

        [Fact]
        public void The_names_longer_than_their_field_are_listed_by_town_with_ids_from_the_start()
        {
            var dt = new DataTable();
            dt.Columns.Add("Utca", typeof(string));
            dt.Columns.Add("dbname", typeof(string));
            dt.Rows.Add("Rövid", "Alsóváros");
            dt.Rows.Add("Hosszú utcanév", "Felsőváros");
            dt.Rows.Add("Nagyon hosszú utca", "Alsóváros");
            dt.Rows.Add(null, "Alsóváros");

            // With limit 10 and first id 3, Nagyon hosszú utca (18 characters, Alsóváros) and
            // Hosszú utcanév (14, Felsőváros) exceed the limit. Rövid does not, and the null name
            // is passed over. The rows come ordered by town and are numbered 3 and 4.
            DataTable hibak = JarasEgyszUtalas.getFalseLengths(dt, "Utca", "dbname", 10, "Utca név", "Túl hosszú", 3);

            Assert.Equal(2, hibak.Rows.Count);
            Assert.Equal(new object[] { 3, "Nagyon hosszú utca", "Alsóváros", "Utca név", "Túl hosszú" }, hibak.Rows[0].ItemArray);
            Assert.Equal(new object[] { 4, "Hosszú utcanév", "Felsőváros", "Utca név", "Túl hosszú" }, hibak.Rows[1].ItemArray);
            // At 24 no name is too long, and the result is null rather than an empty table.
            Assert.Null(JarasEgyszUtalas.getFalseLengths(dt, "Utca", "dbname", 24, "Utca név", "", 1));
        }

        [Theory]
        [InlineData(1, "F.FelvUgyiratszam")]
        [InlineData(2, "FO.Rovidnev")]
        [InlineData(3, "CONVERT(VARCHAR(7),B.EsedekesDatum,102)")]
        [InlineData(0, "")]
        public void The_note_of_a_line_is_the_case_number_the_benefit_or_the_month(int kozlemeny, string mezo)
        {
            // A code outside 1 to 3, such as 0, gives an empty field expression.
            Assert.Equal(mezo, JarasEgyszUtalas.kozlemenyUpdate(kozlemeny));
        }

        [Theory]
        [InlineData("2", true, true)]
        [InlineData("1", true, false)]
        [InlineData("1", false, true)]
        [InlineData("5", false, true)]
        [InlineData("2", false, false)]
        [InlineData("", false, false)]
        public void The_post_takes_transfer_kind_2_and_the_bank_kinds_1_and_5(string utalasFajta, bool posta, bool kijelolve)
        {
            // Only kind 2 with the post, and kinds 1 or 5 without it, count; an empty kind matches
            // neither.
            Assert.Equal(kijelolve, UtalasiAdatokJaras.Fajta(utalasFajta, posta));
        }

        [Theory]
        [InlineData("")]
        [InlineData("x")]
        [InlineData("0")]
        public void A_file_is_refused_with_a_message_when_its_daily_number_is_empty_or_below_1(string napiSorszam)
        {
            // The page is built without ASP.NET, so its master, the master's message label and the
            // input's text box are set straight into their private fields.
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var uzenet = new Label();
            var master = new JarasEgyszUtalas();
            typeof(JarasEgyszUtalas).GetField("LabelUzenet", flags).SetValue(master, uzenet);
            var mezo = new InputText();
            typeof(InputText).GetField("TBText", flags).SetValue(mezo, new global::BelneDex.TextBoxDB { Text = napiSorszam });
            var page = new JarasEgyszeruLak();
            typeof(JarasEgyszeruLak).GetField("MyMasterPage", flags).SetValue(page, master);
            typeof(JarasEgyszeruLak).GetField("InputTextNapiSorszam", flags).SetValue(page, mezo);

            // Both event arguments are null, and the refusal still comes back as false with its
            // message.
            Assert.False(page.CreateAllomany(null, null, true));
            Assert.Equal("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!", uzenet.Text);
        }
    }
}
