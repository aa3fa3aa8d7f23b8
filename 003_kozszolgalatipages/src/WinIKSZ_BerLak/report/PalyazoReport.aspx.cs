/*
 * Sets up the shared rental report for the tender applicant list by giving BerLakReport a title
 * and fifteen parallel column headers, result columns and widths; the query comes from the list
 * parameters stored for the module.
 */
namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the applicants of the tenders with each of their lettings (Listak, applicant list).
    /// </summary>
    public class PalyazoReport : BerLakReport
    {
        /// <summary>
        /// No datumOszlopok are passed, so no column gets the short date format, and the default
        /// orderBy sorts the rows by rank.
        /// </summary>
        public PalyazoReport()
            : base("Pályázók listája",
                new string[] { "", "Iktatószám", "Pályázat kiírás dátuma", "Típus", "Szobaszám", "Alapterület", "Komfortfokozat", "Jogcím", "Cím", "Állapot", "Közművek", "Előforduló hibák", "Pályázó", "Bérlés dátuma", "Elutasítás / megszüntetés oka" },
                new string[] { "rank", "IktatoSzam", "KiirasDatuma", "TipusName", "Szobaszam", "Alapterulet", "Komfortfokozat", "Jogcim", "Cim", "Allapot", "NameKozmuvek", "NameFaulty", "Ugyfel", "BerlesDatuma", "ElutOK" },
                new int[] { 10, 30, 40, 30, 20, 20, 30, 30, 60, 30, 40, 40, 50, 40, 40 })
        {
        }
    }
}
