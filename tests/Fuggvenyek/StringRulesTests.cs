/*
 * Pins down, by example, the string, number, SQL-text, validation and web-control helpers of the
 * Fuggvenyek and kozszolgalati libraries. Each test calls the helpers directly on literal input
 * and compares the result with an exact expected value. No test shares state with another. The
 * file-saving test writes under its own new temp folder and deletes it at the end, and the control
 * tests build WebForms controls in memory without a page.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati;
using Xunit;

namespace Enterprise.Tests.Fuggvenyek
{
    public class StringRulesTests
    {
        /// <summary>
        /// The save test passes these values; each member name spells a code page, with an
        /// underscore where the encoding's name has a hyphen.
        /// </summary>
        public enum CodePage { ibm852, utf_8, windows_1250 }

        /// <summary>
        /// RPAD keeps the left end and pads on the right, while LPAD keeps the right end and pads
        /// on the left: ABCDEFGH at length 4 gives ABCD and EFGH, and null counts as an empty
        /// string.
        /// </summary>
        [Theory]
        [InlineData("ABC", 6, '0', "ABC000", "000ABC")]
        [InlineData("ABCDEFGH", 4, ' ', "ABCD", "EFGH")]
        [InlineData(null, 3, ' ', "   ", "   ")]
        public void Padding_fills_to_length_and_cuts_what_is_longer(string s, int len, char c, string rpad, string lpad)
        {
            Assert.Equal(rpad, Extensions.RPAD(s, len, c));
            // Called as an extension even when s is null; C# allows that, so the null row
            // exercises the helper's own null handling.
            Assert.Equal(lpad, s.LPAD(len, c));
        }

        /// <summary>
        /// Input may use a comma or a point as its decimal mark. The result groups by three with
        /// spaces, writes a decimal comma and rounds to the pattern's decimals, so -12345,678
        /// becomes -12 345,68. Text that is not a number comes back unchanged.
        /// </summary>
        [Theory]
        [InlineData("1234567", "# ### ### ### ##0", "1 234 567")]
        [InlineData("999", "# ### ### ### ##0", "999")]
        [InlineData("-12345,678", "# ### ### ### ##0.##", "-12 345,68")]
        [InlineData("1234.5", "# ### ### ### ##0.00", "1 234,50")]
        [InlineData("n/a", "# ### ### ### ##0", "n/a")]
        public void SeparateNumber_groups_thousands_with_spaces(string number, string format, string expected)
        {
            Assert.Equal(expected, number.SeparateNumber(format));
        }

        [Fact]
        public void Sql_literals_are_quoted_and_ints_checked()
        {
            // Apostrophes are doubled inside the quotes. asIntParameter trims and yields the text
            // null for anything that is not a whole number. buildANDLike prefixes AND and keeps
            // the wildcard, and RepairSQLString swaps the apostrophe for a typographic one.
            Assert.Equal("'O''Brien'", "O'Brien".QuotedStr());
            Assert.Equal("42", StringFunctions.SqlStringAndWhereFunctions.asIntParameter(" 42 "));
            Assert.Equal("null", StringFunctions.SqlStringAndWhereFunctions.asIntParameter("1; DROP TABLE x"));
            Assert.Equal(" AND Nev LIKE 'O''B%'", StringFunctions.SqlStringAndWhereFunctions.buildANDLike("Nev", "O'B%"));
            Assert.Equal("a’b", "a'b".RepairSQLString());
        }

        /// <summary>
        /// The condition is wrapped in parentheses. It is joined with AND to an existing top-level
        /// WHERE, or starts one, and goes in before a top-level ORDER BY; WHERE and ORDER BY inside
        /// a parenthesised subquery are ignored.
        /// </summary>
        [Theory]
        [InlineData("SELECT * FROM T", "Aktiv = 1", "SELECT * FROM T WHERE (Aktiv = 1)")]
        [InlineData("SELECT * FROM T WHERE a=1 ORDER BY Nev", "Aktiv = 1", "SELECT * FROM T WHERE a=1 AND (Aktiv = 1) ORDER BY Nev")]
        [InlineData("SELECT (SELECT TOP 1 x FROM U WHERE y=1 ORDER BY z) AS q FROM T", "b=2", "SELECT (SELECT TOP 1 x FROM U WHERE y=1 ORDER BY z) AS q FROM T WHERE (b=2)")]
        public void AddCondition_joins_the_where_clause_before_order_by(string sql, string condition, string expected)
        {
            Assert.Equal(expected, StringFunctions.SqlStringAndWhereFunctions.addCondition(sql, condition));
        }

        [Fact]
        public void Text_helpers_cut_and_pick()
        {
            // CsakSzam keeps digits only. FirstWord skips leading blanks and stops at the first
            // space, so hyphens stay, and SubString returns at most n characters without failing
            // on shorter input.
            Assert.Equal("1177301611111018", StringFunctions.TransformFunctions.CsakSzam("11773016-11111018 OTP"));
            Assert.Equal("11773016-11111018", StringFunctions.FirstWord("  11773016-11111018 OTP Bank"));
            Assert.Equal("abc", StringFunctions.SubString("abcdef", 3));
            Assert.Equal("ab", StringFunctions.SubString("ab", 3));
            // cutFirst removes the leading prefix; the rest keeps its leading space, hence the
            // Trim.
            Assert.Equal("a = 1", StringFunctions.OtherTransformFunctions.cutFirst(" AND a = 1", " AND").Trim());
            // Each part after a space or hyphen gets one capital, with the rest in lower case.
            Assert.Equal("Kiss-Nagy Éva", "kISS-nagy éVA".Capitalize());
            // Accents are dropped and the slash and the space become underscores, while the
            // extension's dot stays.
            Assert.Equal("Arvizturo_tukor_furogep.rtf", StringFunctions.buildCorrectFileName("Árvíztűrő tükör/fúrógép.rtf"));
            // ListToString ends every line with CRLF, and StringToList gives no empty entry for
            // the last terminator.
            Assert.Equal("sor1\r\nsor2\r\n", StringFunctions.TransformFunctions.ListToString(new[] { "sor1", "sor2" }));
            Assert.Equal(new[] { "sor1", "sor2" }, StringFunctions.TransformFunctions.StringToList("sor1\r\nsor2\r\n"));
        }

        [Fact]
        public void MappedPath_builds_an_application_url_with_parameters()
        {
            // The folder gets a ~/ prefix and exactly one slash before the file, whether or not it
            // already ends in one. Parameters follow a question mark and are joined by &; without
            // parameters no question mark is added.
            var h = new Hashtable { { "table", "GyHivKodKiadasTipusok" }, { "MODAL", "1" } };
            Assert.Equal("~/pages/Common/KodTablak.aspx?MODAL=1&table=GyHivKodKiadasTipusok", StringFunctions.getMappedPath("pages/Common", "KodTablak.aspx", h));
            Assert.Equal("~/pages/iratminta/IratmintaBrowser.aspx", StringFunctions.getMappedPath(@"pages/iratminta/", @"IratmintaBrowser.aspx"));
        }

        /// <summary>
        /// Spaces between digit groups are allowed. A length other than nine or any non-digit gives
        /// the length message. Nine digits whose last one is not the expected check digit give the
        /// other message: 123456788 passes, and 123456789 differs only in that digit.
        /// </summary>
        [Theory]
        [InlineData("123456788", null)]
        [InlineData("111 111 110", null)]
        [InlineData("123456789", "Hibás TAJ szám (az ellenőrző számjegy nem egyezik)!")]
        [InlineData("12345678", "A TAJ szám 9 számjegyből áll!")]
        [InlineData("12345678X", "A TAJ szám 9 számjegyből áll!")]
        public void Taj_number_check_digit(string taj, string error)
        {
            Assert.Equal(error, StringFunctions.EllenorzoFuggvenyek.tajEllString(taj));
        }

        /// <summary>
        /// Accounts are two or three groups of eight digits joined by hyphens. The first two groups
        /// are checked separately, so a changed last digit in either is reported for that group,
        /// and a group one digit short gives the length message.
        /// </summary>
        [Theory]
        [InlineData("11773016-11111018", null)]
        [InlineData("11773016-11111018-00000000", null)]
        [InlineData("11773017-11111018", "Hibás számlaszám (az első nyolc számjegy ellenőrzése)!")]
        [InlineData("11773016-11111019", "Hibás számlaszám (a második rész ellenőrzése)!")]
        [InlineData("11773016-1111101", "A számlaszám 2x8 vagy 3x8 számjegyből áll!")]
        public void Bank_account_check_digits(string szla, string error)
        {
            Assert.Equal(error, StringFunctions.EllenorzoFuggvenyek.szlaEllString(szla));
        }

        /// <summary>
        /// Up to 2000 the words run together. Above it, the non-zero part after a thousand or
        /// million is joined by a hyphen, so 1999 and 2000 are one word each, while 2001 and
        /// 1200000 are not.
        /// </summary>
        [Theory]
        [InlineData(0, "nulla")]
        [InlineData(12, "tizenkettő")]
        [InlineData(20, "húsz")]
        [InlineData(325, "háromszázhuszonöt")]
        [InlineData(1000, "ezer")]
        [InlineData(1999, "ezerkilencszázkilencvenkilenc")]
        [InlineData(2000, "kétezer")]
        [InlineData(2001, "kétezer-egy")]
        [InlineData(1200000, "egymillió-kétszázezer")]
        [InlineData(1001000, "egymillió-egyezer")]
        public void Amount_in_words_follows_hungarian_spelling(int amount, string words)
        {
            Assert.Equal(words, StringFunctions.NumberFunctions.getOsszegBetuvelKiirva(amount));
        }

        /// <summary>
        /// An amount ending in 2 goes down to 0, one ending in 3 or 7 goes to 5, and one ending in
        /// 8 goes up to the next ten.
        /// </summary>
        [Theory]
        [InlineData(1232, 1230)]
        [InlineData(1233, 1235)]
        [InlineData(1237, 1235)]
        [InlineData(1238, 1240)]
        public void Cash_rounding_goes_to_five(int amount, int rounded)
        {
            Assert.Equal(rounded, NumberAndCalculcateFuctions.Kerekit(amount));
            // With a unit of one and this mode, the amount comes back unchanged.
            Assert.Equal(amount, NumberAndCalculcateFuctions.Kerekit(amount, decimal.One, "kMath"));
        }

        [Fact]
        public void Numbers_read_with_either_separator_and_fall_back()
        {
            // An unparsable text returns the given fallback, and both the point and the comma read
            // as the decimal mark.
            Assert.Equal(-1, StringFunctions.NumberFunctions.toNumber<int>("abc", -1));
            Assert.Equal(12.5, StringFunctions.NumberFunctions.toNumber<double>("12.5", 0));
            Assert.Equal(12.5, StringFunctions.NumberFunctions.toNumber<double>("12,5", 0));
            // isNumber accepts space grouping with a decimal comma and rejects the empty string.
            // isNull returns the replacement for DBNull, and numOfWords ignores leading, trailing
            // and repeated spaces.
            Assert.True(StringFunctions.NumberFunctions.isNumber("1 234,5"));
            Assert.False(StringFunctions.NumberFunctions.isNumber(""));
            Assert.Equal("null", StringFunctions.EllenorzoFuggvenyek.isNull(DBNull.Value, "null"));
            Assert.Equal(3, StringFunctions.EllenorzoFuggvenyek.numOfWords(" Kiss  Nagy Éva "));
        }

        [Fact]
        public void Code_lists_fill_by_code_filter_and_active_flag()
        {
            // Each row is a caption followed by a code; the first row has a blank caption and an
            // empty code.
            string[,] hat = { { " ", "" }, { "Határozat", "H" }, { "Egyezség", "E" }, { "Végzés", "V" } };
            var ddl = new DropDownList();
            // The filter string lists the codes to keep, one character each, and a space in it
            // keeps the blank row. Each fill replaces the previous items.
            ddl.fillControlWithArray2(hat, true, "HV");
            Assert.Equal(new[] { "H", "V" }, ddl.Items.Cast<ListItem>().Select(i => i.Value));
            ddl.fillControlWithArray2(hat, true, " E");
            Assert.Equal(new[] { "", "E" }, ddl.Items.Cast<ListItem>().Select(i => i.Value));

            string[,] titulus = { { "Szülő", "A", "1" }, { "Hivatásos gyám", "B", "0" } };
            // This call gives a leading empty item and only the row flagged 1. Passing null
            // instead gives every row and no empty item.
            ddl.fillControlWithArray3Aktiv(titulus, true, true);
            Assert.Equal(new[] { "", "A" }, ddl.Items.Cast<ListItem>().Select(i => i.Value));
            ddl.fillControlWithArray3Aktiv(titulus, null);
            Assert.Equal(new[] { "A", "B" }, ddl.Items.Cast<ListItem>().Select(i => i.Value));
        }

        [Fact]
        public void Saved_file_uses_the_named_code_page()
        {
            // The GUID subfolder does not exist yet, so the save must create it. Each save must
            // also overwrite the file, since every read expects the bytes of a single encoding.
            string path = Path.Combine(Path.GetTempPath(), "i5b_" + Guid.NewGuid().ToString("N"), "utalas.txt");
            StringFunctions.SaveCorrectFile(path, "ő", CodePage.ibm852);
            Assert.Equal(new byte[] { 0x8B }, File.ReadAllBytes(path));
            StringFunctions.SaveCorrectFile(path, "ő", CodePage.windows_1250);
            Assert.Equal(new byte[] { 0xF5 }, File.ReadAllBytes(path));
            // UTF-8 takes two bytes for this letter, while each of the other code pages takes one,
            // and the file carries no byte-order mark.
            StringFunctions.SaveCorrectFile(path, "ő", CodePage.utf_8);
            Assert.Equal(Encoding.UTF8.GetBytes("ő"), File.ReadAllBytes(path));
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        [Fact]
        public void Notes_cut_to_their_max_length_keep_their_start_and_no_limit_keeps_them_whole()
        {
            // The first box keeps its first five characters. The second has MaxLength 0, the
            // TextBox default meaning no limit, so it stays whole.
            var limited = new TextBox { MaxLength = 5, Text = "Gondnok kirendelve" };
            var free = new TextBox { Text = "Gondnok kirendelve" };
            kozszolgalati.pages.UserControls.InputText.cutTextBoxMultiLineMax(limited, free);
            Assert.Equal("Gondn", limited.Text);
            Assert.Equal("Gondnok kirendelve", free.Text);
        }
    }
}
