/*
 * Checks that KorlevelDoc.fillEnvelopes fills an RTF template once per row, putting FullName and
 * IrSzam where $FULLNAME and $IRSZAM stand. The template's head is kept once, and each later row's
 * body follows a \page break.
 */
using System.Data;
using kozszolgalati.pages.Common;
using Xunit;

namespace Enterprise.Tests.Common
{
    /// <summary>The envelopes of the circular letters (Korlevelek): the template filled once for each letter.</summary>
    public class KorlevelDocTests
    {
        private static DataTable addressees(params string[] nameZip)
        {
            DataTable t = new DataTable();
            t.Columns.Add("FullName", typeof(string));
            t.Columns.Add("IrSzam", typeof(string));
            for (int i = 0; i < nameZip.Length; i += 2)
                t.Rows.Add(nameZip[i], (object)nameZip[i + 1] ?? System.DBNull.Value);
            return t;
        }

        [Fact]
        public void EachLetterGetsAPageOfTheTemplatesBodyUnderOneHead()
        {
            const string template = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard $FULLNAME\par $IRSZAM\par}";
            string doc = KorlevelDoc.fillEnvelopes(template, addressees("Kiss Anna", "1111", "Nagy Béla", null));
            Assert.Equal(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\pard Kiss Anna\par 1111\par\page \pard Nagy Béla\par \par}", doc);
        }

        [Fact]
        public void WithoutLettersTheTemplateStaysAsItIs()
        {
            const string template = @"{\rtf1\pard $FULLNAME\par}";
            // With no rows, even the placeholders are left unchanged.
            Assert.Equal(template, KorlevelDoc.fillEnvelopes(template, addressees()));
        }
    }
}
