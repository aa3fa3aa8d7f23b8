/*
 * Tests the date extension methods and the StringFunctions date helpers on fixed dates, so no
 * result depends on today. ToDateFormat rewrites date text into dotted year.month.day form and
 * leaves other text unchanged. ToDate also reads a bare year.month as the first of that month, and
 * the age, month-end and week helpers are checked at their edges.
 */
using System;
using Fuggvenyek;
using kozszolgalati;
using Xunit;

namespace Enterprise.Tests.Fuggvenyek
{
    public class DateRulesTests
    {
        [Theory]
        [InlineData("2026.03.05 14:22:10", true, false, "2026.03.05")]
        [InlineData("2026.03.05 14:22:10", false, false, "2026.03.05 14:22:10")]
        [InlineData("2026-03-05T14:22:10.123", false, true, "2026.03.05 14:22:10.123")]
        [InlineData("2026. 03. 05.", true, false, "2026.03.05")]
        [InlineData("nincs", true, false, "nincs")]
        [InlineData("", true, false, "")]
        public void ToDateFormat_rewrites_date_text(string text, bool dateOnly, bool dateTime2, string expected)
        {
            // dateTime2 keeps the milliseconds of the ISO T form, and dateOnly drops the time. The
            // spaced form with a trailing dot is read as well.
            Assert.Equal(expected, text.ToDateFormat(dateOnly, dateTime2));
        }

        [Fact]
        public void ToDate_reads_month_text_and_refuses_junk()
        {
            Assert.Equal(new DateTime(2021, 3, 1), "2021.03".ToDate());
            Assert.Equal(new DateTime(2021, 3, 1), ("2021.03" + ".01").ToDate());
            // Month 13 throws FormatException rather than rolling over into the next year.
            Assert.Throws<FormatException>(() => "2021.13.01".ToDate());
        }

        [Fact]
        public void Month_edges_and_long_form()
        {
            // ToLastDay drops the time and follows leap years: February 2024 ends on the 29th and
            // February 2023 on the 28th.
            Assert.Equal(new DateTime(2024, 2, 29), new DateTime(2024, 2, 10, 8, 30, 0).ToLastDay());
            Assert.Equal(new DateTime(2023, 2, 28), new DateTime(2023, 2, 10).ToLastDay());
            Assert.Equal("2024.02.01", new DateTime(2024, 2, 10).ToFirstDayStr());
            Assert.Equal("2026. december 13.", new DateTime(2026, 12, 13).GetLongDateHU());
        }

        [Theory]
        [InlineData("2000.05.20", "2026.05.19", 25)]
        [InlineData("2000.05.20", "2026.05.20", 26)]
        [InlineData("2008.02.29", "2026.02.28", 17)]
        [InlineData("2008.02.29", "2026.03.01", 18)]
        public void Age_grows_on_the_birthday(string birth, string day, int age)
        {
            // The age rises on the birthday itself. For 29 February in 2026 it rises on 1 March,
            // so 28 February still gives 17.
            Assert.Equal(age, StringFunctions.DateAndAgeFunctions.eletkor(birth.ToDate(), day.ToDate()));
        }

        [Fact]
        public void Next_month_and_weeks()
        {
            // The first type argument is the input and the second the output. true gives the first
            // day of the next month (15 March becomes 1 April), while false gives that month's
            // last day (31 January becomes 28 February).
            Assert.Equal(new DateTime(2021, 4, 1), StringFunctions.DateAndAgeFunctions.getNextMonth<string, DateTime>("2021.03.15", true));
            Assert.Equal("2021.02.28", StringFunctions.DateAndAgeFunctions.getNextMonth<DateTime, string>(new DateTime(2021, 1, 31), false));
            // Empty text throws FormatException.
            Assert.Throws<FormatException>(() => StringFunctions.DateAndAgeFunctions.getNextMonth<string, DateTime>("", true));
            // 2026.12.13 is a Sunday: its week began on Monday the 7th.
            Assert.Equal(new DateTime(2026, 12, 7), StringFunctions.DateAndAgeFunctions.getFirstDayOfWeek(new DateTime(2026, 12, 13)));
            // The next week starts on the following Monday, the 14th.
            Assert.Equal(new DateTime(2026, 12, 14), StringFunctions.DateAndAgeFunctions.getNextWeekFirstDay(new DateTime(2026, 12, 13)));
            // PugyDateToStr writes yyyyMMdd with no separators.
            Assert.Equal("20261213", StringFunctions.PugyFunctions.PugyDateToStr(new DateTime(2026, 12, 13)));
        }
    }
}
