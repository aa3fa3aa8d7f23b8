/*
 * String helpers for file names, a reversible character shift and random passwords.
 * Ekezet_Kiszed_Base turns a display name into a file-name-safe form, and FileName_General puts
 * the current tick count in front of that result. Passwordgeneral draws its characters from
 * CryptoRandom. aktivel_encripted and aktival_decripted undo each other when they use the same key
 * string. No state is shared between calls, so the methods can be called in any order.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using System.IO;
using System.Security.Cryptography;


namespace kozszolgalati
{
    /// <summary>
    /// Summary description for StringKezeles
    /// </summary>
    public class StringKezeles : Page
    {
        /// <summary>
        /// A Random whose draws come from the system's cryptographic generator. Next(min, max)
        /// scales Sample(), so every draw in Passwordgeneral goes through the override below.
        /// </summary>
        private class CryptoRandom : Random
        {
            private readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

            protected override double Sample()
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                // Four random bytes form an unsigned 32-bit integer, and dividing by 2^32 gives a
                // value in [0, 1). The maximum 4294967295 gives about 0.99999999977, never 1.
                return BitConverter.ToUInt32(bytes, 0) / 4294967296.0;
            }
        }

        /// <summary>
        /// Accented vowels become plain vowels. Accented capitals also become lowercase, while
        /// unaccented letters keep their case. Spaces and # become underscores, and the listed
        /// punctuation is removed. For example, "Kérelem (2).doc" becomes "Kerelem_2.doc". Dots and
        /// digits are kept. The input must not be null.
        /// </summary>
        public string Ekezet_Kiszed_Base(string fileName_ekezet)
        {

            fileName_ekezet = fileName_ekezet.Replace("á", "a");
            fileName_ekezet = fileName_ekezet.Replace("é", "e");
            fileName_ekezet = fileName_ekezet.Replace("ü", "u");
            fileName_ekezet = fileName_ekezet.Replace("ó", "o");
            fileName_ekezet = fileName_ekezet.Replace("ö", "o");
            fileName_ekezet = fileName_ekezet.Replace("ő", "o");
            fileName_ekezet = fileName_ekezet.Replace("ú", "u");
            fileName_ekezet = fileName_ekezet.Replace("ű", "u");
            fileName_ekezet = fileName_ekezet.Replace("í", "i");

            fileName_ekezet = fileName_ekezet.Replace("Á", "a");
            fileName_ekezet = fileName_ekezet.Replace("É", "e");
            fileName_ekezet = fileName_ekezet.Replace("Ü", "u");
            fileName_ekezet = fileName_ekezet.Replace("Ó", "o");
            fileName_ekezet = fileName_ekezet.Replace("Ö", "o");
            fileName_ekezet = fileName_ekezet.Replace("Ő", "o");
            fileName_ekezet = fileName_ekezet.Replace("Ú", "u");
            fileName_ekezet = fileName_ekezet.Replace("Ű", "u");
            fileName_ekezet = fileName_ekezet.Replace("Í", "i");

            // The order of the replacements matters. A character removed by an earlier Replace is
            // gone before any later Replace for the same character can act on it.
            fileName_ekezet = fileName_ekezet.Replace(" ", "_");
            fileName_ekezet = fileName_ekezet.Replace(",", "");
            fileName_ekezet = fileName_ekezet.Replace("?", "");
            fileName_ekezet = fileName_ekezet.Replace("-", "");
            fileName_ekezet = fileName_ekezet.Replace(":", "");
            fileName_ekezet = fileName_ekezet.Replace(";", "");
            fileName_ekezet = fileName_ekezet.Replace("§", "");
            fileName_ekezet = fileName_ekezet.Replace("'", "");

            fileName_ekezet = fileName_ekezet.Replace("\"", "");

            fileName_ekezet = fileName_ekezet.Replace("+", "");
            fileName_ekezet = fileName_ekezet.Replace("!", "");
            fileName_ekezet = fileName_ekezet.Replace("%", "");
            fileName_ekezet = fileName_ekezet.Replace("/", "");
            fileName_ekezet = fileName_ekezet.Replace(@"\", "");
            fileName_ekezet = fileName_ekezet.Replace("=", "");
            fileName_ekezet = fileName_ekezet.Replace("(", "");
            fileName_ekezet = fileName_ekezet.Replace(")", "");
            fileName_ekezet = fileName_ekezet.Replace(@"\", "_");
            fileName_ekezet = fileName_ekezet.Replace("@", "");
            fileName_ekezet = fileName_ekezet.Replace("<", "");
            fileName_ekezet = fileName_ekezet.Replace(">", "");
            fileName_ekezet = fileName_ekezet.Replace("#", "_");
            fileName_ekezet = fileName_ekezet.Replace("&", "");
            fileName_ekezet = fileName_ekezet.Replace("@", "_");
            fileName_ekezet = fileName_ekezet.Replace("{", "");
            fileName_ekezet = fileName_ekezet.Replace("}", "");
            fileName_ekezet = fileName_ekezet.Replace("]", "");
            fileName_ekezet = fileName_ekezet.Replace("[", "");



            return fileName_ekezet;
        }

        /// <summary>
        /// Cuts szoveg at the position of its first "Session" plus karakter characters and compares
        /// that prefix with mivel_hasonlitsuk. For example, "ASP.NET_SessionId=x" with karakter 9
        /// gives "ASP.NET_SessionId". Any exception, such as null input or a string shorter than
        /// the cut, gives false.
        /// </summary>
        public bool Szoveg_Eleji_Egyezes(String szoveg, String mivel_hasonlitsuk, int karakter)
        {
            try
            {
                szoveg = szoveg.Substring(0, szoveg.IndexOf("Session") + karakter);

                if (szoveg == mivel_hasonlitsuk)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the code of the key character at the same position (the key repeats) to each input
        /// character, modulo 256. For example, a key character of code 65 and 'a' (97) give 162.
        /// The output has the same length as the input.
        /// </summary>
        public string aktivel_encripted(string s)
        {
            string crypt = "ENCRYPTION_KEY_PLACEHOLDER";
            string encrypted = "";
            for (int i = 0; i <= s.Length - 1; i++)
            {
                // A sum of 256 or more wraps around, so only characters below 256 survive a round
                // trip unchanged.
                encrypted += ((char)((crypt[i % crypt.Length] + s[i]) % 256)).ToString();

            }

            return encrypted;
        }

        /// <summary>
        /// Reverses aktivel_encripted with the same key. Adding 256 before subtracting keeps the
        /// value non-negative: 162 + 256 - 65 = 353, and 353 % 256 = 97, which is 'a'.
        /// </summary>
        public string aktival_decripted(string s)
        {
            string decrypted = "";
            string crypt = "ENCRYPTION_KEY_PLACEHOLDER";
            for (int i = 0; i < s.Length; i++)
            {
                decrypted += ((char)((s[i] + 256 - crypt[i % crypt.Length]) % 256)).ToString();
            }

            return decrypted;
        }

        /// <summary>
        /// Builds a password of at most 15 characters. Each round draws a category with Next(0, 5)
        /// and appends one character only for categories 1 to 4: an uppercase letter, a lowercase
        /// letter, one of eight symbols, or a digit.
        /// </summary>
        public string Passwordgeneral()
        {
            Random rand = new CryptoRandom();
            String TempPass = "";
            int temp_teljesitmeny = 0;
            string tempCharToInt = "";

            for (int i = 0; i <= 14; i++)
            {

                tempCharToInt = "";
                // The upper bound of Random.Next is exclusive, so this yields 0 to 4.
                temp_teljesitmeny = rand.Next(0, 5);
                switch (temp_teljesitmeny)
                {
                    //Nagybetű
                    case 1:
                        tempCharToInt += ((char)rand.Next(65, 90)).ToString();
                        TempPass += tempCharToInt.ToUpper();
                        break;
                    //kicsibetű
                    case 2:
                        tempCharToInt += ((char)rand.Next(65, 90)).ToString();
                        TempPass += tempCharToInt.ToLower();
                        break;

                    ///csak a ^@#&% ten bug van
                    case 3:
                        // The symbol is picked from this table by index with Next(0, 8), which
                        // covers all eight entries.
                        int[] tempSpeical = { (int)'#', (int)'$', (int)'%', (int)'=', (int)'?', (int)'@', (int)'[', (int)'\\' };
                        TempPass += ((char)tempSpeical[rand.Next(0, 8)]).ToString();
                        break;

                    //számmás
                    case 4:

                        TempPass += rand.Next(0, 9).ToString();
                        break;
                }
            }

            return TempPass;
        }

        /// <summary>
        /// The Ticks prefix makes names taken at different moments differ, even when the sanitized
        /// names are the same, e.g. "638000000000000000.Kerelem_2.doc".
        /// </summary>
        public string FileName_General(string Fname)
        {
            return (DateTime.Now.Ticks + "." + Ekezet_Kiszed_Base(Fname));
        }

        /// <summary>
        /// Keeps the address up to and including the first "aspx", which drops any query string
        /// after the page name.
        /// </summary>
        public string Url_Kinyer(string url)
        {
            return (url.Substring(0, url.IndexOf("aspx") + 4));
        }
    }
}
