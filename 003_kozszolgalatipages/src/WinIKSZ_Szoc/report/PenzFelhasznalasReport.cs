namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The report of the yearly budget's use (report/PenzFelhasznalasReport.aspx and its monthly form
    /// PenzFelhasznalasHaviReport.aspx): PenzFelhasznalas stores its
    /// parameters for them.
    /// </summary>
    public class PenzFelhasznalasReport
    {
        /// <summary>The year and the module whose budget the report lists.</summary>
        public class PenzFelhParameters
        {
            public string Year { get; private set; }
            public string ModulID { get; private set; }

            public PenzFelhParameters(string year, string modulID)
            {
                Year = year;
                ModulID = modulID;
            }
        }
    }
}
