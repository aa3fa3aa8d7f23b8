namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The home care allowance's data provision list (list type 15 of the social module): the carers, or the
    /// cared-for, as the carers' list prints them.
    /// </summary>
    public class jarasGyodAdatszolg : jarasApolasiAdatszolg
    {
        public jarasGyodAdatszolg() : base("GYOD adatszolg. lista")
        {
        }
    }
}
