/*
 * Builds one BerletiDijAdatok from a fixed table of deductions and one of increases, then checks
 * for a given charge month the discount percentage and fixed amount it works out, the rent left
 * from a base amount, and the base amount itself. The tables are built so that one month argument
 * can hit each kind of date cell and a deleted row.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Xunit;
using BerletiDijAdatok = kozszolgalati.pages.WinIKSZ_BerLak.UserControls.BerletiDijControl.BerletiDijAdatok;

namespace Enterprise.Tests.BerLak
{
    /// <summary>
    /// The rent rules of BerletiDijAdatok as the letting page (BerbeAdas) uses them: the discount of a charge
    /// month from the deductions and increases of the letting, and the rent that it leaves.
    /// </summary>
    public class BerletiDijRulesTests
    {
        private static DataTable Tetelek(string kezdete, string vege)
        {
            var table = new DataTable();
            table.Columns.Add("Szazalek", typeof(string));
            table.Columns.Add("Osszeg", typeof(string));
            // The date columns are typed object, so a row can hold a "yyyy.MM" string, a
            // "yyyy.MM.dd" string, a DateTime, null or DBNull.
            table.Columns.Add(kezdete, typeof(object));
            table.Columns.Add(vege, typeof(object));
            return table;
        }

        private static BerletiDijAdatok Adatok(string honap, bool elso = false, string alapterulet = "50")
        {
            DataTable levonas = Tetelek("LevonasKezdete", "LevonasVege");
            levonas.Rows.Add("10", null, "2020.01", "2020.06");
            levonas.Rows.Add(null, "500", new DateTime(2020, 3, 15), DBNull.Value);
            levonas.AcceptChanges();
            // The row is added after AcceptChanges and then deleted, so it stays in the table in
            // the Deleted state; the 2019.12 case below shows that it does not count (it would
            // give 50 and 9000).
            levonas.Rows.Add("50", "9000", "2019.01", null).Delete();
            DataTable noveles = Tetelek("NovelesKezdete", "NovelesVege");
            noveles.Rows.Add("5", null, "2020.05.01", "2020.05.31");
            return new BerletiDijAdatok(new ListItem("Szociális", "1"), new ListItem("Összkomfortos", "2"), "2", alapterulet,
                levonas, noveles, honap, elso, "7");
        }

        /// <summary>
        /// Traced: in 2020.01 only the 10% deduction runs (the 500 starts on 2020.03.15), so 10 and
        /// 0. In 2020.03.01 the 500 already counts, so days are not compared. In 2020.05 the 5%
        /// increase leaves 10 - 5 = 5. In 2020.07 the 10% has ended but the open-ended 500 remains.
        /// In 2019.12 nothing applies, which gives empty strings rather than 0.
        /// </summary>
        [Theory]
        [InlineData("2019.12", "", "")]
        [InlineData("2020.01", "10", "0")]
        [InlineData("2020.03.01", "10", "500")]
        [InlineData("2020.05", "5", "500")]
        [InlineData("2020.07", "0", "500")]
        public void The_discount_of_a_month_counts_the_deductions_less_the_increases_of_that_month(string honap, string szazalek, string fixOsszeg)
        {
            BerletiDijAdatok adatok = Adatok(honap);
            Assert.Equal(szazalek, adatok.Szazalek);
            Assert.Equal(fixOsszeg, adatok.FixOsszeg);
        }

        [Theory]
        [InlineData("2020.03", 30000, 26500)]
        [InlineData("2019.12", 30000, 30000)]
        [InlineData("2020.03", 400, 0)]
        public void The_rent_is_the_base_less_the_discount_and_never_below_zero(string honap, int alap, int dij)
        {
            Assert.Equal(dij, Adatok(honap).BerletiDij(alap));
        }

        [Theory]
        [InlineData(true, "50", 250000)]
        [InlineData(false, "50", 60000)]
        [InlineData(false, "45,5", 54600)]
        public void The_first_charge_of_a_tender_letting_takes_the_tender_amount_else_the_unit_price_times_the_area(bool elso, string alapterulet, int alap)
        {
            Assert.Equal(alap, Adatok("2020.03", elso, alapterulet).AlapBerletiDij(1200, 250000));
        }
    }
}
