/*
 * Holds fixed numeric codes as static readonly fields, each int under an ID_ name and, for most of
 * them, the same code as text under a matching IDS_ name, so callers can compare against either an
 * int or a string without converting.
 */
namespace kozszolgalati.pages.WinIKSZ_Szoc {
    public static class EllformaConst {
        /// <summary>
        /// Because these are static readonly rather than const, their values are read from this
        /// class at run time instead of being copied into calling code when it compiles, and for
        /// the same reason they cannot be used as switch case labels or attribute arguments.
        /// </summary>
        public static readonly int ID_KGY_T = 2210;
        public static readonly int ID_ESZOLG_T = 2211;
        public static readonly int ID_AP_P = 2104;
        public static readonly int ID_GYOD_P = 2117;
        public static readonly int ID_LFT_P = 2103;
        public static readonly int ID_LFT_T = 2201;
        public static readonly int ID_FHT_P = 2116;
        public static readonly int ID_FHT_T = 2221;
        public static readonly int ID_TTLFT_P = 5001;
        public static readonly int ID_TTLFT_T = 5002;
        public static readonly int ID_TTAP_P = 5009;
        public static readonly int ID_ONK14_P = 4008;
        public static readonly int ID_ONK14_T = 4009;
        public static readonly int ID_ONK13_P = 4010;
        public static readonly int ID_ONK13_T = 4011;
        public static readonly int ID_TTRKVT14_P = 5022;
        public static readonly int ID_TTRKVT14_T = 5023;
        public static readonly int ID_TTRKVT13_P = 5024;
        public static readonly int ID_TTRKVT13_T = 5025;
        public static readonly int ID_TTGYOGY_P = 5007;
        public static readonly int ID_TTGYOGY_T = 5027;
        public static readonly int ID_TTADOSR_P = 5033;
        public static readonly int ID_TTADOSR_T = 5035;
        public static readonly int ID_EGYT_P = 2200;
        public static readonly int ID_TT_HAZKOT = 5036;
        public static readonly int ID_KOZTEM = 2209;
        public static readonly int ID_TUZIFA = 2223;
        public static readonly int ID_TTETK_P = 5013;
        public static readonly int ID_TTETK_T = 5037;
        public static readonly int ID_OTTHONTERTAM_P = 17001;

        /// <summary>
        /// These are the string twins of the codes above: each IDS_ field that shares its suffix
        /// with an ID_ field holds the same digits, for example ID_OTTHONTERTAM_P 17001 and
        /// IDS_OTTHONTERTAM_P "17001", so a code changed in one list has to be changed in the other
        /// or int and string comparisons will disagree.
        /// </summary>
        public static readonly string IDS_KGY_T = "2210";
        public static readonly string IDS_ESZOLG_T = "2211";
        public static readonly string IDS_AP_P = "2104";
        public static readonly string IDS_GYOD_P = "2117";
        public static readonly string IDS_LFT_P = "2103";
        public static readonly string IDS_LFT_T = "2201";
        public static readonly string IDS_FHT_P = "2116";
        public static readonly string IDS_FHT_T = "2221";
        /// <summary>
        /// IDS_IDJ_P and IDS_RGYK_P exist only as strings, with no ID_IDJ_P or ID_RGYK_P, so code
        /// needing these two as numbers has to parse them.
        /// </summary>
        public static readonly string IDS_IDJ_P = "2101";
        public static readonly string IDS_RGYK_P = "1101";
        public static readonly string IDS_TTLFT_P = "5001";
        public static readonly string IDS_TTLFT_T = "5002";
        public static readonly string IDS_TTAP_P = "5009";
        public static readonly string IDS_ONK14_P = "4008";
        public static readonly string IDS_ONK14_T = "4009";
        public static readonly string IDS_ONK13_P = "4010";
        public static readonly string IDS_ONK13_T = "4011";
        public static readonly string IDS_TTRKVT14_P = "5022";
        public static readonly string IDS_TTRKVT14_T = "5023";
        public static readonly string IDS_TTRKVT13_P = "5024";
        public static readonly string IDS_TTRKVT13_T = "5025";
        public static readonly string IDS_TTGYOGY_P = "5007";
        public static readonly string IDS_TTGYOGY_T = "5027";
        public static readonly string IDS_TTADOSR_P = "5033";
        public static readonly string IDS_TTADOSR_T = "5035";
        public static readonly string IDS_EGYT_P = "2200";
        public static readonly string IDS_TT_HAZKOT = "5036";
        public static readonly string IDS_KOZTEM = "2209";
        public static readonly string IDS_TUZIFA = "2223";
        public static readonly string IDS_TTETK_P = "5013";
        public static readonly string IDS_TTETK_T = "5037";
        public static readonly string IDS_OTTHONTERTAM_P = "17001";


    }



}
