using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using kozszolgalati.pages.WinIKSZ_BerLak.kodtarak;

namespace kozszolgalati.pages.iratminta
{
    /// <summary>
    /// The modules by their ids (the session's SESSION_MODULID, KSZH_Future's module list): the
    /// template's placeholders are filled by the module it is printed from (IratmintaValtozoCsere.fill).
    /// </summary>
    public enum IratmintaModulok
    {
        /// <summary>Szociálpolitika.</summary>
        SZOC = 14,
        /// <summary>Jegyzői gyámhatóság (Gyamugy: its EllForma rows have ModulID 16).</summary>
        JEGYZOIGYAM = 16,
        /// <summary>Gyermekvédelem.</summary>
        GY = 13,
        /// <summary>Család és Gyermekjólét Szolgálat.</summary>
        GYJ = 10,
        /// <summary>Gyámhivatali modul.</summary>
        GYAMHIVATAL = 17,
        /// <summary>Bérlakás és nem lakás céljára vonatkozó nyilvántartó.</summary>
        BERLAK = 21,
        /// <summary>Iktató (postázó, metaadat).</summary>
        Iratkezelo = 28,
        /// <summary>A feladatkezelő (TaskManager) iratai.</summary>
        Task = 29,
        /// <summary>Alapszolgáltatások (házi segítségnyújtás, segélyhívás).</summary>
        Hsny = 27
    }

    /// <summary>
    /// Where the templates stand and which kind of template the browser shows.
    /// </summary>
    public static class IratmintaIntezo
    {
        /// <summary>The group (IratmintaCsoport.Megnevezes) of the task manager's templates.</summary>
        public static readonly string CSOPORT_TASKMGR = "TaskMgr";

        /// <summary>The folder of the template files in each template database's file folder.</summary>
        public static readonly string DIR_IRATMINTA = "iratminta";

        /// <summary>The file types of the templates (Iratminta.Association), as the browser's filter lists them.</summary>
        public static readonly string[,] AllomanyTip = new string[,] { { "Word", "W" }, { "LibreOffice/OpenOffice", "L" } };

        /// <summary>
        /// The template's file: files\[template database]\iratminta\[IratmintaID].rtf under the site
        /// root. The database is the initial catalog of the session's template connection, so each
        /// template database keeps its own files. The file need not exist yet: the browser writes it
        /// from the Iratminta column on the first use.
        /// </summary>
        public static string GetIratmintaFile(Page page, string iratmintaID)
        {
            string iratdb = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[
                page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString).InitialCatalog;
            return Path.Combine(page.Request.PhysicalApplicationPath, BerLakasok.FILEDIR, iratdb, DIR_IRATMINTA,
                int.Parse(iratmintaID) + ".rtf");
        }

        /// <summary>The template belongs to the task manager's group (TaskMgr).</summary>
        public static bool isTaskMgr(int iratmintaID)
        {
            using (var con = new SqlConnection(ConfigurationManager.ConnectionStrings[
                HttpContext.Current.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString))
            {
                return Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con,
                    @"SELECT COUNT(*) AS DB FROM Iratminta I INNER JOIN IratmintaCsoport C ON C.ID=I.CsoportID
                      WHERE I.IratmintaID=@IratmintaID AND C.Megnevezes=@Csoport",
                    new SqlParameter[] { new SqlParameter("@IratmintaID", iratmintaID), new SqlParameter("@Csoport", CSOPORT_TASKMGR) },
                    "DB", false) > 0;
            }
        }

        /// <summary>The browser runs in the rental module: its templates are chosen by module, not by benefit.</summary>
        public static bool isBerlakas
        {
            get { return Szoc.WinIKSZ.getModulIDStat() == (int)IratmintaModulok.BERLAK; }
        }

        /// <summary>
        /// The printed documents are kept (BerLakHistory, for the groups whose History is set): only
        /// the rental module keeps them.
        /// </summary>
        public static bool isHistory
        {
            get { return isBerlakas; }
        }
    }
}
