/*
 * Turns database values, where null or DBNull means missing, and strings into nullable ints,
 * longs, bools, strings and dates.
 */
using System;
using System.Web;

namespace kozszolgalati
{
    public static class DBO
    {
        public static int? IntNull(object x)
        {
            // The cast unboxes, so x must already be a boxed int; a boxed long or short throws
            // InvalidCastException.
            return x == null || x == DBNull.Value ? null : (int?)x;
        }

        public static long? LongNull(object x)
        {
            return x == null || x == DBNull.Value ? null : (long?)x;
        }

        public static bool? BoolNull(object x)
        {
            return x == null || x == DBNull.Value ? null : (bool?)x;
        }

        public static string StringNull(object x)
        {
            return x == null || x == DBNull.Value ? null : (string)x;
        }

        public static DateTime? DateNull(object x)
        {
            return x == null || x == DBNull.Value ? null : (DateTime?)x;
        }

        public static int? StrIntNull(string x)
        {
            // Null or empty text gives null, but any other text must parse, so "abc" throws
            // FormatException.
            return string.IsNullOrEmpty(x) ? null : (int?)int.Parse(x);
        }

        public static long? StrLongNull(string x)
        {
            return string.IsNullOrEmpty(x) ? null : (long?)long.Parse(x);
        }
    }
}
