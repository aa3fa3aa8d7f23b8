/*
 * The base page passes the module's stored fault report query and these columns to the report
 * master, ordered by rank.
 */
namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the fault reports (Listak, fault report list).
    /// </summary>
    public class HibabejelentoReport : BerLakReport
    {
        /// <summary>
        /// Indexes 4, 5 and 6 of the parallel arrays are BejelentesDatuma, KiallitasDatuma and
        /// HatarIdo, the columns printed as short dates.
        /// </summary>
        public HibabejelentoReport()
            : base("Hibabejelentő",
                new string[] { "", "Bejelentő neve", "Bejelentő telefon", "Cím", "Bejelentés dátuma", "Kiállítás dátuma", "Határidő", "Bejelentési szám", "Státusz", "Munkanem", "Hiba leírás", "Megjegyzés", "Munka leírása", "Kiállító" },
                new string[] { "rank", "BejelentoNeve", "Telefon", "Cim", "BejelentesDatuma", "KiallitasDatuma", "HatarIdo", "BejelentesiSzam", "Statusz", "Megnevezes", "HibaLeirasa", "Megjegyzes", "MunkaLeiras", "Kiallito" },
                new int[] { 10, 50, 30, 60, 30, 30, 30, 30, 20, 30, 60, 40, 60, 40 }, datumOszlopok: new int[] { 4, 5, 6 })
        {
        }
    }
}
