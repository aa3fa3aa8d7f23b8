using System;
using System.Data.SqlClient;

namespace Fuggvenyek
{
    /// <summary>
    /// Fixed texts, keys and codes shared by the pages.
    /// </summary>
    public class Constants
    {
        /// <summary>ViewState key of the controls a disabled data panel switched off.</summary>
        public static readonly string VIEWS_CTRLSET = "VIEWS_CTRLSET";

        // Conditions spliced into WHERE clauses.
        public static readonly string COND_TRUE = " 1=1 ";
        public static readonly string COND_FALSE = " 1=0 ";
        public static readonly string COND_TRUE_AND = " 1=1 AND ";
        public static readonly string COND_FALSE_AND = " 1=0 AND ";
        public static readonly string COND_AND_FALSE = " AND 1=0 ";

        // Messages shown after saving, deleting and restoring.
        public static readonly string SIKERES_MENTES = "Sikeres mentés!";
        public static readonly string SIKERTELEN_MENTES = "Sikertelen mentés!";
        public static readonly string SIKERES_Torles = "Sikeres törlés!";
        public static readonly string SIKERTELEN_TORLES = "Sikertelen törlés! ";
        public static readonly string SIKERES_VISSZAALLITAS = "Sikeres visszaállítás!";

        // Number formats with thousands grouping.
        public static readonly string FORMAT_INT_EZRESCSOP = "#,##0";
        public static readonly string FORMAT_FLOAT_EZRESCSOP = "#,##0.00";

        /// <summary>A number larger than any record ID, whose negative matches no record.</summary>
        public static readonly int NUM_NAGYONSOK = 999999999;

        /// <summary>The menu item of the legal persons' list, opened as a picker.</summary>
        public static readonly int PAGEID_JOGISZEMELY = 354;

        // Session keys of the processing date and the filing year.
        public static readonly string FELDOLGOZASDATUMA = "Feldolgozasdatuma";
        public static readonly string IKTATASEVE = "Iktataseve";

        /// <summary>How a report column shows a date.</summary>
        public enum DateFormat
        {
            NONE,
            SHORT,
            DATETIME,
            YEARMONTH,
            LONGFORMAT,
            LONGFORMATFULL
        }

        /// <summary>Sort direction of a report column.</summary>
        public class SortColumns
        {
            public const int ASCENDING = 0;
            public const int DESCENDING = 1;
        }

        /// <summary>Text encodings of written files, by code page number.</summary>
        public enum CodePage
        {
            ibm852 = 852,
            windows_1250 = 1250,
            utf_8 = 65001
        }

        /// <summary>
        /// Amounts and rates that change by date: rows of table KedvOsszeg (KedvValtozoID, Kezdete,
        /// Osszeg), one series per KedvValtozoID. The value at a date is the Osszeg of the latest row
        /// whose Kezdete is not after that date.
        /// </summary>
        public class DatumhozKotottKonstansok
        {
            /// <summary>The old-age pension minimum (the social base amount).</summary>
            public const int CONST_OREGSEGI = 1;
            /// <summary>The ceiling of the regular social benefit.</summary>
            public const int CONST_REND_SZOC_PLAF = 2;
            /// <summary>The ceiling of the regular social benefit beside FHT.</summary>
            public const int CONST_REND_SZOC_PLAF_RSZS = 3;
            /// <summary>The percentage of the old-age minimum for the regular social benefit beside FHT.</summary>
            public const int CONST_OREGSEGI_SZAZ_RSZSVanFHT = 4;
            /// <summary>Above 0 where the FHT amount is deducted from the regular social benefit.</summary>
            public const int CONST_FHT_LEVONAS = 5;
            /// <summary>The first parameter of the housing benefit's rate.</summary>
            public const int CONST_TAM_MERT_PAR1 = 6;
            /// <summary>The second parameter of the housing benefit's rate.</summary>
            public const int CONST_TAM_MERT_PAR2 = 7;
            /// <summary>The upper income limit of the housing benefit, in percent.</summary>
            public const int CONST_JOV_FELSO = 8;
            /// <summary>The lower limit of the recognised monthly costs, in percent.</summary>
            public const int CONST_HAVI_KOLT_ALSO = 9;

            /// <summary>The FHT amount, in percent of the old-age minimum.</summary>
            private const int FHT_SZAZALEK = 80;

            /// <summary>The Osszeg of the series at the date, or null when it has no row by then.</summary>
            private static object getOsszeg(int kedvValtozoID, DateTime datum)
            {
                string sql = "SELECT TOP 1 Osszeg FROM KedvOsszeg WHERE KedvValtozoID=@KedvValtozoID AND Kezdete<=@Kezdete ORDER BY Kezdete DESC";
                SqlParameter[] pars = new SqlParameter[] {
                    new SqlParameter("@KedvValtozoID", kedvValtozoID),
                    new SqlParameter("@Kezdete", datum.Date)
                };
                return DBFuncs.getValueFromSql<object>(sql, pars, "Osszeg");
            }

            /// <summary>The value at the date as text (as the text boxes show it), or "" when there is none.</summary>
            public static string getKonstansErtek(int kedvValtozoID, DateTime datum)
            {
                object osszeg = getOsszeg(kedvValtozoID, datum);
                if (osszeg == null || osszeg == DBNull.Value)
                    return string.Empty;
                return Convert.ToDouble(osszeg).ToString();
            }

            /// <summary>The value at the date as a number, 0 when there is none.</summary>
            public static double getKonstansErtek2(int kedvValtozoID, DateTime datum)
            {
                object osszeg = getOsszeg(kedvValtozoID, datum);
                if (osszeg == null || osszeg == DBNull.Value)
                    return 0;
                return Convert.ToDouble(osszeg);
            }

            /// <summary>The monthly FHT amount at the date: FHT_SZAZALEK percent of the old-age minimum, rounded to forints.</summary>
            public static double getTamogatasOsszeg(DateTime datum)
            {
                return Math.Round(getKonstansErtek2(CONST_OREGSEGI, datum) * FHT_SZAZALEK / 100);
            }
        }
    }
}
