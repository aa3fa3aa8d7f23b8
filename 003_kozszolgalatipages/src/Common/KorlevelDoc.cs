using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.UI;
using Fuggvenyek;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.Common
{
    /// <summary>
    /// The documents of the circular letters (EllKorlevelek): the envelopes of the letters that the
    /// filter chooses, filled from an RTF template of the template database (Iratminta).
    /// </summary>
    public static class KorlevelDoc
    {
        /// <summary>
        /// The addressee of each letter, as Korlevelek's Excel export lists them; the filter names
        /// the tables EllKorlevelek and EllKerelem in full.
        /// </summary>
        public static readonly string SQL_ENVELOPE = @"
                SELECT 
                    ISNULL(ti.MEGNEVEZES + ' ','') + U.Ugyfelnev AS FullName 
                    , ISNULL(CT.IrSzam, '') IrSzam
                    , ISNULL(CT.TelepulesNev,'') AS TelepulesNev
                    , ISNULL(uc.Helyrajziszam, '') AS Helyrajziszam
                    , ISNULL(cu.KozteruletNev, '') + CASE WHEN cu.KozteruletNev IS NULL OR ckj.Megnevezes IS NULL THEN '' ELSE ' ' + ckj.Megnevezes END AS Kozterulet
                    , ISNULL(uc.Hazszam, '') AS Hazszam
                FROM EllKorlevelek
                    LEFT OUTER JOIN EllFelvetel F ON (EllKorlevelek.JoinType != 1 AND F.FelvetelID = EllKorlevelek.FelvetelID)
                    LEFT OUTER JOIN EllKerelem ON (EllKorlevelek.JoinType = 1 AND EllKerelem.KerelemID = EllKorlevelek.KerelemID)
                    LEFT OUTER JOIN SzeUgyfel U ON ISNULL(F.UgyfelID, EllKerelem.UgyfelID) = U.UgyfelID
                    LEFT OUTER JOIN SzeUgyfelCim uc ON U.UgyfelID = uc.UgyfelID AND uc.Elsodleges = 1
                    LEFT OUTER JOIN CimTelepules ct ON uc.TelepulesID = ct.TelepulesID
                    LEFT OUTER JOIN CimUtca cu ON cu.UtcaID = uc.UtcaID
                    LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
                    LEFT OUTER JOIN SzeTitulus ti ON (U.TitulusID = ti.ID)
                WHERE 1=1 {0}
                ORDER BY U.UgyfelNev";

        /// <summary>
        /// Fills the template once for each letter (one envelope a page) and saves it in the temp
        /// folder; gives back the file's name there.
        /// </summary>
        public static string saveDocEnvelope(Page page, string where, int iratmintaID)
        {
            string template = DBFuncs.getValueFromSql<string>(
                string.Format("SELECT TOP 1 Iratminta FROM {0}..Iratminta WHERE IratmintaID = @IratmintaID", page.Session[KSZH_Future.SESSION_IRATDB]),
                new SqlParameter[] { new SqlParameter("@IratmintaID", iratmintaID) }) ?? string.Empty;
            DataTable addressees = DBFuncs.getValueFromSql<DataTable>(string.Format(SQL_ENVELOPE, where));

            string content = fillEnvelopes(template, addressees);

            string filename = FileStoreTemp.store(page, StringFunctions.buildCorrectFileName("boritek", "_"), ".rtf");
            StringFunctions.SaveCorrectFile(page.Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" + filename, content, Constants.CodePage.windows_1250);
            return filename;
        }

        /// <summary>
        /// One copy of the template's body for each row, a page break between them, under the
        /// template's head (what stands before its first paragraph, \pard). A field stands in the
        /// template as $ and its column's name in capitals ($FULLNAME); longer names are put in
        /// first, so that $IRSZAM is not taken for a part of a longer name. Without rows the
        /// template stays as it is.
        /// </summary>
        public static string fillEnvelopes(string template, DataTable rows)
        {
            if (rows == null || rows.Rows.Count == 0)
                return template;

            int bodyStart = template.IndexOf(@"\pard", StringComparison.Ordinal);
            int bodyEnd = template.LastIndexOf('}');
            if (bodyStart < 0 || bodyEnd < bodyStart)
            {
                bodyStart = 0;
                bodyEnd = template.Length;
            }
            string head = template.Substring(0, bodyStart);
            string body = template.Substring(bodyStart, bodyEnd - bodyStart);
            string tail = template.Substring(bodyEnd);

            DataColumn[] columns = rows.Columns.Cast<DataColumn>().OrderByDescending(c => c.ColumnName.Length).ToArray();
            StringBuilder result = new StringBuilder(head);
            for (int i = 0; i < rows.Rows.Count; i++)
            {
                string envelope = body;
                foreach (DataColumn column in columns)
                {
                    object value = rows.Rows[i][column];
                    envelope = envelope.Replace("$" + column.ColumnName.ToUpper(), value == DBNull.Value ? string.Empty : value.ToString());
                }
                if (i > 0)
                    result.Append(@"\page ");
                result.Append(envelope);
            }
            result.Append(tail);
            return result.ToString();
        }
    }
}
