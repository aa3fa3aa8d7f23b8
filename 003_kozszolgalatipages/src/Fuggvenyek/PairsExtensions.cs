namespace kozszolgalati
{
    //---------------[[ Bővítő függvények: (név, kód) párok tömbje ]]---------------//
    public static class PairsExtensions
    {
        /// <summary>
        /// A (név, kód) párok tömbjében (mint a legördülő listák tömbjei) a kódhoz tartozó név; ha
        /// nincs ilyen kód: def.
        /// </summary>
        public static string GetValue(this string[,] pairs, string code, string def)
        {
            for (int i = 0; i < pairs.GetLength(0); i++)
            {
                if (pairs[i, 1] == code)
                    return pairs[i, 0];
            }
            return def;
        }
    }
}
