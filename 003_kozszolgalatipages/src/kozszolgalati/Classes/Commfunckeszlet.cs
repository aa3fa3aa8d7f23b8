using System;
using static kozszolgalati.Fuggvenyek;

namespace kozszolgalati.Classes
{
    public class Commfunckeszlet
    {
        /// <summary>
        /// Visszaad egy String-et, ami a Display_Format mezo ertekekent lett megadva az adott tablara vonatkozoan
        /// </summary>
        /// <param name="tablename">A tabla neve, melynek a formazasat szeretnenk megkerdezni</param>
        /// <param name="pkid">A tabla elsodleges kulcsa</param>
        /// <param name="id">Az ID, melynek a sorat a formazas szerint fogjuk megkapni</param>
        public static String DisplayFormat(String tablename, String pkid, Int32 id)
        {
            // Table and column names are placed in the statement as given, so callers must pass
            // real identifiers. Only the ID is typed.
            String sqlstr = @"SELECT DisplayFormat as display FROM {0} WHERE {1} = {2}";
            // Returns the value of the "display" column for the row whose key equals id.
            String ret = DBFuncs.getValueFromSql<String>(String.Format(sqlstr, tablename, pkid, id),null,"display", false);
            return ret;
        }
    }
}
