using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The list of the environment studies (table ellKornyezetVizsgalat, as KornyezetTFrame keeps them: Datum1,
    /// Vegezte1, Eredmeny1 for the first study, Datum2, Vegezte2, Eredmeny2 for the second, KovetkezoEllenorzes for
    /// the planned next one), with the client of each (alias U: UgyfelNev, SzulIdo, Cim), as KornyezetVizsgBase
    /// lists and exports it and the report page (report/KornyezetVizsgalat.aspx) prints it: this class holds the
    /// list's conditions, columns and query that both use.
    /// </summary>
    public static class KornyezetVizsgalat
    {
        /// <summary>Tervezés: the planned next study falls in the interval.</summary>
        public const int TIPUS_TERVEZES = 1;
        /// <summary>Vizsgálat: the first study (2), the second study (3), either of them (4) falls in the interval.</summary>
        public const int TIPUS_ELSO = 2;
        public const int TIPUS_MASODIK = 3;
        public const int TIPUS_BARMELYIK = 4;

        /// <summary>The conditions of the list page: the kind of list, the interval and the result asked for.</summary>
        [Serializable]
        public class ListForm
        {
            public int Type { get; private set; }
            public string DateFrom { get; private set; }
            public string DateTo { get; private set; }
            public bool EredmenyCheck { get; private set; }
            public string Eredmeny { get; private set; }

            public ListForm(int type, string dateFrom, string dateTo, bool eredmench, string eredmeny)
            {
                Type = type;
                DateFrom = dateFrom;
                DateTo = dateTo;
                EredmenyCheck = eredmench;
                Eredmeny = eredmeny;
            }
        }

        private static readonly string[] ALAP_LABEL = { "Név", "Születési idő", "Cím" };
        private static readonly string[] ALAP_FIELD = { "UgyfelNev", "SzulIdo", "Cim" };

        /// <summary>The captions of the list's columns, parallel with getFields.</summary>
        public static string[] getSqlLabel(ListForm lf)
        {
            List<string> l = new List<string>(ALAP_LABEL);
            if (lf.Type == TIPUS_TERVEZES)
            {
                l.Add("Következő ellenőrzés");
                return l.ToArray();
            }
            if (lf.Type != TIPUS_MASODIK)
                l.AddRange(new[] { "1. vizsgálat dátuma", "1. vizsgálatot végezte", "1. vizsgálat eredménye" });
            if (lf.Type != TIPUS_ELSO)
                l.AddRange(new[] { "2. vizsgálat dátuma", "2. vizsgálatot végezte", "2. vizsgálat eredménye" });
            return l.ToArray();
        }

        /// <summary>The fields of the list's columns, parallel with getSqlLabel.</summary>
        public static string[] getFields(ListForm lf)
        {
            List<string> l = new List<string>(ALAP_FIELD);
            if (lf.Type == TIPUS_TERVEZES)
            {
                l.Add("KovetkezoEllenorzes");
                return l.ToArray();
            }
            if (lf.Type != TIPUS_MASODIK)
                l.AddRange(new[] { "Datum1", "Vegezte1", "Eredmeny1" });
            if (lf.Type != TIPUS_ELSO)
                l.AddRange(new[] { "Datum2", "Vegezte2", "Eredmeny2" });
            return l.ToArray();
        }

        /// <summary>
        /// The list's query without its ORDER BY (the callers add it on alias U); the interval's ends and the result
        /// are the parameters of getSqlParameters. An empty end leaves that side of the interval open.
        /// </summary>
        public static string getSqlCommand(ListForm lf)
        {
            string datum = lf.Type == TIPUS_TERVEZES ? "K.KovetkezoEllenorzes" : lf.Type == TIPUS_MASODIK ? "K.Datum2" : "K.Datum1";
            string where = interval(datum, lf);
            if (lf.Type == TIPUS_BARMELYIK)
                where = string.Format("(({0}) OR ({1}))", where, interval("K.Datum2", lf));
            if (lf.Type != TIPUS_TERVEZES && lf.EredmenyCheck)
            {
                string eredmeny = lf.Type == TIPUS_ELSO ? "K.Eredmeny1=@Eredmeny"
                    : lf.Type == TIPUS_MASODIK ? "K.Eredmeny2=@Eredmeny" : "(K.Eredmeny1=@Eredmeny OR K.Eredmeny2=@Eredmeny)";
                where += " AND " + eredmeny;
            }
            return @"SELECT U.UgyfelNev, U.SzulIdo, U.Cim, K.Datum1, K.Vegezte1, K.Eredmeny1, K.Datum2, K.Vegezte2, K.Eredmeny2, K.KovetkezoEllenorzes
                FROM ellKornyezetVizsgalat K
                INNER JOIN EllFelvetel F ON F.FelvetelID = K.K_FelvetelID
                INNER JOIN (SELECT SU.UgyfelID, SU.UgyfelNev, SU.SzulIdo, UV.IrSzam+' '+UV.TelepulesNev+', '+UV.UtcaNev+' '+UV.Hazszam AS Cim
                            FROM SzeUgyfel SU INNER JOIN SzeUgyfelExtView UV ON SU.UgyfelID = UV.ugyfelid) U ON U.UgyfelID = F.UgyfelID
                WHERE " + where;
        }

        /// <summary>The parameters of getSqlCommand's query: @DatumTol, @DatumIg (yyyy.MM.dd) and @Eredmeny.</summary>
        public static SqlParameter[] getSqlParameters(ListForm lf)
        {
            List<SqlParameter> p = new List<SqlParameter>();
            if (!string.IsNullOrWhiteSpace(lf.DateFrom))
                p.Add(new SqlParameter("@DatumTol", SqlDbType.DateTime) { Value = lf.DateFrom.ToDate() });
            if (!string.IsNullOrWhiteSpace(lf.DateTo))
                p.Add(new SqlParameter("@DatumIg", SqlDbType.DateTime) { Value = lf.DateTo.ToDate() });
            if (lf.Type != TIPUS_TERVEZES && lf.EredmenyCheck)
                p.Add(new SqlParameter("@Eredmeny", SqlDbType.NVarChar, -1) { Value = lf.Eredmeny ?? string.Empty });
            return p.ToArray();
        }

        private static string interval(string field, ListForm lf)
        {
            List<string> c = new List<string>();
            if (!string.IsNullOrWhiteSpace(lf.DateFrom)) c.Add(field + ">=@DatumTol");
            if (!string.IsNullOrWhiteSpace(lf.DateTo)) c.Add(field + "<=@DatumIg");
            if (c.Count == 0) c.Add(field + " IS NOT NULL");
            return string.Join(" AND ", c);
        }
    }
}
