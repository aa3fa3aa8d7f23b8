using System;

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
    }
}
