/*
 * Holds the SQL text for four listing queries and the helpers that build their WHERE fragments.
 * Each base query ends in "in {0} AND {1} (0=0)": {0} takes a set of ids, and {1} takes a chain of
 * fragments that each end in "AND". The trailing (0=0) closes the chain, so an empty {1} still
 * gives valid SQL. The rank column's "over (ORDER BY)" is a placeholder that addORDERBY fills.
 * buildOsszevont and TamogatasJogcimTordel rewrite a query by plain text replacement, so they
 * depend on the exact wording of these strings.
 */
using System;
using System.Collections.Generic;
using BelneDex;
using static Fuggvenyek.Constants;
using static Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions;

namespace kozszolgalati.pages.Gyamugy.sql
{
    public static class ListazasSqlResource
    {
        /// <summary>
        /// Already uses DISTINCT dense_rank, which is the form buildOsszevont produces from the
        /// row_number queries. "(ORDER BY)" is not valid SQL until addORDERBY replaces it.
        /// </summary>
        public static readonly string SQL_NEVSOR =
            "SELECT DISTINCT dense_rank() over (ORDER BY) rank, EV.EllatasJogcim, UV.UgyfelNev, UV.SzulIdo, UV.AnyjaNeve, UV.Cim " +
            " FROM GyamIntezkedes F \r\n" +
            " inner join EllatasJogcimListView EV on (F.EllJogcimID=EV.JogcimID) \r\n" +
            " inner join EllUgyfelListView2 UV on (F.SzeUgyfelID=UV.UgyfelID) \r\n" +
            " left outer join SzeUgyfel KU on KU.UgyfelID = F.KepviseloID \r\n" +
            " left outer join JogiSzemely KJ on KJ.JogiSzemelyID = F.JogiSzemelyID \r\n" +
            " WHERE  F.EllJogcimID in {0} AND {1} (0=0) \r\n";
        public static readonly string SQL_NORMAL =
            "SELECT row_number() over (ORDER BY) rank, EV.EllatasJogcim, F.Hatarozatszam, UV.UgyfelNev , UV.SzulIdo, UV.AnyjaNeve, UV.Cim, F.Kezdete, GyD.Dontes \r\n" +
            " FROM GyamIntezkedes F \r\n" +
            " inner join EllatasJogcimListView EV on (F.EllJogcimID=EV.JogcimID) \r\n" +
            " inner join EllUgyfelListView2 UV on (F.SzeUgyfelID=UV.UgyfelID) \r\n" +
            " inner join GyamDontes GyD on (F.GyamDontesID=GyD.DontesID) \r\n" +
            " left outer join SzeUgyfel KU on KU.UgyfelID = F.KepviseloID \r\n" +
            " left outer join JogiSzemely KJ on KJ.JogiSzemelyID = F.JogiSzemelyID \r\n" +
            " WHERE   F.EllJogcimID in {0} AND {1} (0=0) \r\n";

        /// <summary>
        /// Reads GyamKezdemenyezes, filters on F.JogcimID, and uses only left joins, so unmatched
        /// rows still appear with nulls. Kerelmezo takes the client name when KerelmezoID is set
        /// and the JogiSzemely name otherwise.
        /// </summary>
        public static readonly string SQL_KEZD =
            " SELECT row_number() over (ORDER BY) rank, EV.EllatasJogcim, UV.UgyfelNev, UV.SzulIdo, \r\n" +
            " F.Ugyiratszam +'<br/>'+ dbo.LongYearMonthDay2(F.BeadasDatuma) Ugyiratszam, \r\n" +
            " UV.Cim, UV.AnyjaNeve,GYD.AllapotNev AllapotNev, " +
            " (case when F.KerelmezoID is not null then KU.UgyfelNev else KJ.Nev end ) Kerelmezo \r\n" +
            " FROM GyamKezdemenyezes F \r\n" +
            " left outer join EllatasJogcimListView EV on (EV.EllFormaID = F.EllFormaID and F.JogcimID=EV.JogcimID) \r\n" +
            " left outer join EllUgyfelListView2 UV on F.UgyfelID=UV.UgyfelID \r\n" +
            " left outer join EllForma EF on F.EllFormaID=EF.EllFormaID \r\n" +
            " left outer join KerelemAllapotok GYD on GYD.Allapot = F.Allapot \r\n" +
            " left outer join SzeUgyfel KU on KU.UgyfelID = F.KerelmezoID \r\n" +
            " left outer join JogiSzemely KJ on KJ.JogiSzemelyID = F.JogiSzemelyID \r\n" +
            " where \r\n" +
            " F.JogcimID in {0} \r\n  AND {1} (0=0)";
        /// <summary>
        /// Same joins as SQL_NORMAL plus one column, aliased FNGyamVeszOkai, computed per row by
        /// dbo.getGyamVeszOkai.
        /// </summary>
        public static readonly string SQL_EXTENDED =
            "SELECT row_number() over (ORDER BY) rank, EV.EllatasJogcim, F.Hatarozatszam, UV.UgyfelNev, UV.SzulIdo, UV.AnyjaNeve, UV.Cim, F.Kezdete, GyD.Dontes, dbo.getGyamVeszOkai(F.IntezkedesID) FNGyamVeszOkai \r\n" +
            " FROM GyamIntezkedes F \r\n" +
            " inner join EllatasJogcimListView EV on (F.EllJogcimID=EV.JogcimID) \r\n" +
            " inner join EllUgyfelListView2 UV on (F.SzeUgyfelID=UV.UgyfelID) \r\n" +
            " inner join GyamDontes GyD on (F.GyamDontesID=GyD.DontesID) \r\n" +
            " left outer join SzeUgyfel KU on KU.UgyfelID = F.KepviseloID \r\n" +
            " left outer join JogiSzemely KJ on KJ.JogiSzemelyID = F.JogiSzemelyID \r\n" +
            " WHERE \r\n" +
            "  F.EllJogcimID in {0} AND {1} (0=0) \r\n";

        // Feltételek és funkciók
        private static string sqlEsc(string value)
        {
            // Doubling each single quote keeps the value inside a '...' literal; for example, a'b
            // becomes a''b. A null value stays null, and string.Format prints it as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        private static readonly string SQL_NORMAL_ADD_INTERVAL =
            " dbo.IsSameInterval_Faster (F.Kezdete,F.Vege,'{0}','{1}')=1 AND \r\n";
        /// <summary>
        /// {0} receives a column name rather than a quoted value; getDontesSqlField chooses it from
        /// two fixed names.
        /// </summary>
        private static readonly string SQL_NORMAL_ADD_DONTES_INTERVAL =
            " ({0} between '{1}' and '{2}') AND \r\n";
        public static string getSQL_NORMAL_ADD_INTERVAL(string tol, string ig)
        {
            // An empty tol returns COND_TRUE_AND, and ig is then ignored. A null tol throws
            // NullReferenceException at Equals. With tol "X" and ig "Y", the result is "
            // dbo.IsSameInterval_Faster (F.Kezdete,F.Vege,'X','Y')=1 AND".
            return tol.Equals(string.Empty) ? COND_TRUE_AND :
                string.Format(SQL_NORMAL_ADD_INTERVAL, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly int ID_MEGSZUNTETVE = 4;
        private static string getDontesSqlField(int dontesid)
        {
            // A dontesid of 4 compares dates on F.Vege; any other id compares them on F.Kezdete.
            return dontesid == ID_MEGSZUNTETVE ? "F.Vege" : "F.Kezdete";
        }

        public static string getSQL_NORMAL_ADD_DONTES_INTERVAL(string dontesid, string tol, string ig)
        {
            // int.Parse throws FormatException for text that is not a number, before any SQL is
            // built.
            var field = getDontesSqlField(int.Parse(dontesid));
            return string.Format(SQL_NORMAL_ADD_DONTES_INTERVAL, field, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly string SQL_NORMAL_ADD_DONTES =
            " F.GyamDontesID = {0} AND \r\n";
        public static string getSQL_NORMAL_ADD_DONTES(string dontesid)
        {
            // Parsing to int means the value is inserted as a bare number, for example "07"
            // becomes 7.
            return string.Format(SQL_NORMAL_ADD_DONTES, int.Parse(dontesid));
        }

        private static readonly string SQL_NORMAL_ADD_VESZOKAI =
            " F.IntezkedesID in (select VeszID from GyamVeszOkai where GyamVeszOkai.VeszOkaID in {0} ) AND \r\n";
        public static string getSQL_NORMAL_ADD_VESZOKAI(List<string> ids)
        {
            // A null list returns COND_TRUE_AND. Otherwise buildSqlSet turns the ids, together
            // with the "-1" argument, into the set that fills the in clause.
            return ids == null ? COND_TRUE_AND:
                string.Format(SQL_NORMAL_ADD_VESZOKAI,
                    buildSqlSet(ids, "-1"));
        }

        private static readonly string SQL_NORMAL_ADD_FELULV =
            " (F.KovFelulvizsg between '{0}' and '{1}') AND ";
        public static string getSQL_NORMAL_ADD_FELULV(string tol, string ig)
        {
            return string.Format(SQL_NORMAL_ADD_FELULV, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly string SQL_KEZD_ADD_INTERVAL =
            " (F.BeadasDatuma between '{0}' and '{1}') AND \r\n";
        public static string getSQL_KEZD_ADD_INTERVAL(string tol, string ig)
        {
            return string.Format(SQL_KEZD_ADD_INTERVAL, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly string SQL_NORMAL_ADD_ADATEGYZ =
            " (F.AdatDatuma between '{0}' and '{1}') AND ";
        public static string getSQL_NORMAL_ADD_ADATEGYZ(string tol, string ig)
        {
            return string.Format(SQL_NORMAL_ADD_ADATEGYZ, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly string SQL_NEVSOR_ADD_SZULDAT =
            " (UV.SzulIdo between '{0}' and '{1}') AND ";
        public static string getSQL_NEVSOR_ADD_SZULDAT(string tol, string ig)
        {
            return string.Format(SQL_NEVSOR_ADD_SZULDAT, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly string SQL_NEVSOR_ADD_NEM =
            " (UV.Neme = '{0}') AND ";
        public static string getSQL_NEVSOR_ADD_NEM(char neme)
        {
            // The character is escaped like any text, so a single quote becomes two.
            return string.Format(SQL_NEVSOR_ADD_NEM, sqlEsc(neme.ToString()));
        }

        private static readonly string SQL_KEZD_ADD_DONTES =
            " (F.Allapot = '{0}') AND ";
        public static string getSQL_KEZD_ADD_DONTES(char flag)
        {
            return string.Format(SQL_KEZD_ADD_DONTES, sqlEsc(flag.ToString()));
        }

        private static readonly string SQL_KEZD_ADD_DONTESDATUM =
            " (F.AllapotDatum between '{0}' and '{1}') AND ";
        public static string getSQL_KEZD_ADD_DONTESDATUM(string tol, string ig)
        {
            return string.Format(SQL_KEZD_ADD_DONTESDATUM, sqlEsc(tol), sqlEsc(ig));
        }

        private static readonly string SQL_KEZD_ELUTOKA =
            " (F.ElutOkaID = {0}) AND ";
        public static string getSQL_KEZD_ELUTOKA(string mi)
        {
            return string.Format(SQL_KEZD_ELUTOKA, int.Parse(mi));
        }

        private static readonly string SQL_NEVSOR_ADD_HHH =
            " ( isnull(UV.HalmozottanHatranyos,0) = {0}) AND ";
        public static string getSQL_NEVSOR_ADD_HHH(CheckState b)
        {
            // Checked gives 1 and any other state gives 0. Because isnull turns a null column into
            // 0, the 0 case also matches rows where the column is null.
            return string.Format(SQL_NEVSOR_ADD_HHH,
                b.Equals(CheckState.Checked) ? 1 : 0);
        }

        private static readonly string SQL_NEVSOR_ADD_IGORAK =
            " (UV.Tanev = {0} AND UV.IgazolatlanOrak >= {1}) AND ";
        public static string getSQL_NEVSOR_ADD_IGORAK (string ev, string orak)
        {
            // Both values are parsed as int; for example, ev "3" and orak "10" give "(UV.Tanev = 3
            // AND UV.IgazolatlanOrak >= 10) AND".
            return string.Format(SQL_NEVSOR_ADD_IGORAK, int.Parse(ev), int.Parse(orak));
        }

        // General
        public static string addORDERBY(string sql, string order)
        {
            // Replaces every "(ORDER BY)" occurrence; for example, order "UV.UgyfelNev" gives
            // "over (ORDER BY UV.UgyfelNev)". SQL without the placeholder comes back unchanged.
            return sql.Replace("(ORDER BY)", string.Format("(ORDER BY {0})", order));
        }
        public static string TamogatasJogcimTordel(string select)
        {
            // Only "EV.EllatasJogcim," with its trailing comma is matched, as in all four queries.
            // The replacement keeps the EllatasJogcim alias, so report field names still match.
            return select.Replace("EV.EllatasJogcim,", "replace(EV.EllatasJogcim, '/', '<br/>' ) EllatasJogcim,"); 
        }
        /// <summary>
        /// Adds DISTINCT to the row-numbered SELECT and numbers by dense_rank, so that repeated
        /// rows share a number and DISTINCT drops them (row_number would keep every row apart).
        /// </summary>
        public static string buildOsszevont(string select)
        {
           // Replace matches anywhere in the text, so it also works on SQL_KEZD's leading space.
           // SQL_NEVSOR contains no row_number and comes back unchanged.
           return select.Replace("SELECT row_number()", "SELECT DISTINCT dense_rank()");
        }
    }
}
