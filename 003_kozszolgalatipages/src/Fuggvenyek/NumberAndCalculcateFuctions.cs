using System;

namespace Fuggvenyek
{
    //---------------[[ Számítások: kerekítés ]]---------------//
    public class NumberAndCalculcateFuctions
    {
        /// <summary>
        /// Kerekítés step többszörösére. "kMath": matematikai kerekítés (a fél felfelé, a nullától el).
        /// Alapértéke a készpénzes kerekítés 5 forintra: 1-2 le, 3-4 fel 5-re, 6-7 le 5-re, 8-9 fel.
        /// </summary>
        public static decimal Kerekit(decimal value, decimal step = 5, string mode = "kMath")
        {
            if (mode != "kMath") throw new ArgumentException("Ismeretlen kerekítési mód: " + mode, "mode");
            return Math.Round(value / step, 0, MidpointRounding.AwayFromZero) * step;
        }
    }
}
