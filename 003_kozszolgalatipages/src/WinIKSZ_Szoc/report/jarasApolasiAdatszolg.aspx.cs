namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The carers' data provision list (list type 6 of the social module): the carers, or the cared-for, of the
    /// benefits running on the given day, per settlement, relationship and age group.
    /// </summary>
    public class jarasApolasiAdatszolg : JarasListakReport
    {
        public jarasApolasiAdatszolg() : this("Ápolási adatszolg. lista")
        {
        }

        /// <summary>The carers' and the home care allowance's lists print the same columns under their own titles.</summary>
        protected jarasApolasiAdatszolg(string title) : base(title, "Telepules,RokoniAg,AGEGROUP,UgyfelNev",
            new[] { "Település", "Rokoni ág", "Korcsoport", "Sorsz", "Név", "Születési idő", "Anyja neve" },
            new[] { "Telepules", "RokoniAg", "AGEGROUP", "rank", "UgyfelNev", "SzulIdo", "AnyjaNeve" },
            new[] { 80, 80, 80, 10, 60, 25, 60 },
            new[,] { { 0, 1, 2, 3, 3, 3, 3 }, { 1, 1, 1, 1, 1, 0, 0 } })
        {
        }
    }
}
