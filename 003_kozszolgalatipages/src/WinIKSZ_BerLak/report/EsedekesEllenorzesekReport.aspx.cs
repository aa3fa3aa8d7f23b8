namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the latest inspections due in the chosen period (Listak, inspections of type 1).
    /// </summary>
    public class EsedekesEllenorzesekReport : BerLakReport
    {
        public EsedekesEllenorzesekReport()
            : base("Esedékes ellenőrzések",
                new string[] { "", "Bérlő", "Cím", "Komfortfokozat", "Szobaszám", "Alapterület", "Bérlés dátuma", "Esedékes", "Ellenőrzés oka", "Felelős", "Bérleményellenőrzési feladatok" },
                new string[] { "rank", "Ugyfel", "Cim", "Komfortfokozat", "Szobaszam", "Alapterulet", "BerlesDatuma", "Esedekes", "EllenorzesOka", "Felelos", "Leiras" },
                new int[] { 10, 50, 60, 30, 20, 20, 40, 30, 40, 40, 60 })
        {
        }
    }
}
