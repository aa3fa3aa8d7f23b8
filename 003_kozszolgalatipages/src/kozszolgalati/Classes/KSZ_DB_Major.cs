namespace kozszolgalati.Classes
{
    /// <summary>
    /// The database types that DBParams' DBTipus holds (WinIKSZ.getDBTipus()).
    /// okmanyiroda (0) and jaras (1) are the values the code tests under these meanings
    /// (Kerelem: "Equals(0) // csak okmányiroda db típusnál", UsersAndPermissions.IsJaras: == 1).
    /// inFuture is declared after them and so takes 2, the value
    /// the code tables use for rows shared by every database type (no database reads as 2), so
    /// the branches that test for it stay off.
    /// </summary>
    public static class KSZ_DB_Major
    {
        public enum DB_type
        {
            okmanyiroda = 0,
            jaras = 1,
            inFuture
        }
    }
}
