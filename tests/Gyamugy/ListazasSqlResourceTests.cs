/*
 * Calls ListazasSqlResource's static builders directly and checks the SQL text they return. No
 * database is involved. The checks cover how empty filters, sets of ids, date ranges, numbers and
 * the ordering become parts of the query, and how text values are quoted.
 */
using System;
using System.Collections.Generic;
using BelneDex;
using kozszolgalati.pages.Gyamugy.sql;
using Xunit;

namespace Enterprise.Tests.Gyamugy
{
    /// <summary>
    /// The conditions that the child-protection list (Gyamugy/Listazas) adds to its query from the filters,
    /// each a fragment that ends in "AND" before the query's closing (0=0).
    /// </summary>
    public class ListazasSqlResourceTests
    {
        /// <summary>
        /// An empty date range and a null reason list add " 1=1 AND ", which keeps the chain of AND
        /// conditions valid.
        /// </summary>
        [Fact]
        public void EmptyFiltersAddATrueCondition()
        {
            Assert.Equal(" 1=1 AND ", ListazasSqlResource.getSQL_NORMAL_ADD_INTERVAL(string.Empty, string.Empty));
            Assert.Equal(" 1=1 AND ", ListazasSqlResource.getSQL_NORMAL_ADD_VESZOKAI(null));
        }

        [Theory]
        [InlineData(new[] { "3", "7" }, "GyamVeszOkai.VeszOkaID in (3,7) ) AND")]
        // no reason ticked: the set holds the id that no reason has
        [InlineData(new string[0], "GyamVeszOkai.VeszOkaID in (-1) ) AND")]
        public void EndangermentReasonsAreASetOfIds(string[] ids, string expected)
        {
            // Ticked ids are joined with commas, so "3" and "7" give in (3,7). An empty list gives
            // in (-1) instead of the invalid in ().
            Assert.Contains(expected, ListazasSqlResource.getSQL_NORMAL_ADD_VESZOKAI(new List<string>(ids)));
        }

        [Theory]
        // a termination (decision 4) counts by the measure's end, any other decision by its start
        [InlineData("4", "(F.Vege between '2020.01.01' and '2020.12.31') AND")]
        [InlineData("2", "(F.Kezdete between '2020.01.01' and '2020.12.31') AND")]
        public void DecisionDatesCountByTheDecision(string dontes, string expected)
        {
            Assert.Contains(expected, ListazasSqlResource.getSQL_NORMAL_ADD_DONTES_INTERVAL(dontes, "2020.01.01", "2020.12.31"));
        }

        [Fact]
        public void DatesAreQuotedAsTextAndNumbersMustBeNumbers()
        {
            // The quote inside the date is doubled, so the whole input stays one text literal
            // inside the between clause.
            Assert.Contains("between '2020.01.01'' OR 1=1--' and", ListazasSqlResource.getSQL_NEVSOR_ADD_SZULDAT("2020.01.01' OR 1=1--", "2020.12.31"));
            // Both year bounds are parsed as numbers, so the empty upper bound alone makes this
            // throw.
            Assert.Throws<FormatException>(() => ListazasSqlResource.getSQL_NEVSOR_ADD_IGORAK("2020", ""));
            Assert.Throws<FormatException>(() => ListazasSqlResource.getSQL_NORMAL_ADD_DONTES("1 OR 1=1"));
        }

        [Theory]
        [InlineData(CheckState.Checked, "isnull(UV.HalmozottanHatranyos,0) = 1")]
        [InlineData(CheckState.Unchecked, "isnull(UV.HalmozottanHatranyos,0) = 0")]
        public void TheDisadvantagedFlagCountsAMissingValueAsUnchecked(CheckState state, string expected)
        {
            Assert.Contains(expected, ListazasSqlResource.getSQL_NEVSOR_ADD_HHH(state));
        }

        [Fact]
        public void TheOrderGoesIntoTheRowNumberAndTheMergedListDropsRepeats()
        {
            // SQL_NORMAL is filled with "(1)" and an empty second argument. addORDERBY places the
            // sort inside row_number() over, and buildOsszevont wraps the result in SELECT
            // DISTINCT dense_rank().
            string sql = ListazasSqlResource.addORDERBY(string.Format(ListazasSqlResource.SQL_NORMAL, "(1)", ""), "UV.UgyfelNev ASC");
            Assert.Contains("row_number() over (ORDER BY UV.UgyfelNev ASC) rank", sql);
            Assert.StartsWith("SELECT DISTINCT dense_rank()", ListazasSqlResource.buildOsszevont(sql));
        }
    }
}
