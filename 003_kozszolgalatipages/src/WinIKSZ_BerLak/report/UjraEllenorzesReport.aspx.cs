namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the lettings whose latest inspection asks for a new one (Listak, inspections of type 3).
    /// </summary>
    public class UjraEllenorzesReport : BerLakReport
    {
        public UjraEllenorzesReport()
            : base("Újraellenőrzők",
                new string[] { "", "Bérlő", "Cím", "Komfortfokozat", "Szobaszám", "Alapterület", "Bérlés dátuma", "Bérleményellenőrzés időpontja", "Ellenőrzést végző", "Ellenőr feljegyzései", "Észlelt hiányosságok" },
                new string[] { "rank", "Ugyfel", "Cim", "Komfortfokozat", "Szobaszam", "Alapterulet", "BerlesDatuma", "EllenorzesDatuma", "Vegezte", "Feljegyzesek", "Hianyossagok" },
                new int[] { 10, 50, 60, 30, 20, 20, 40, 30, 40, 60, 60 })
        {
        }
    }
}
