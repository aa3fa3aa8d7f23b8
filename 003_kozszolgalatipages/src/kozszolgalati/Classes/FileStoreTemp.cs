/*
 * Gives temporary export files unique names by inserting a database row and appending the row's
 * identity to the sanitised name. On each call it may also delete expired files from the temp
 * folder together with their rows. Deleted files are found by concatenating the stored name, id
 * and extension, which is the same pattern store returns.
 */
using Fuggvenyek;
using System;
using System.Linq;
using System.Web.UI;
using System.Configuration;
using System.Data.SqlClient;
using kozszolgalati.pages;
using System.Data;

namespace kozszolgalati.Classes
{
public static class FileStoreTemp
{
    /// <summary>
    /// Folder under the application root; Sql2Xls writes here and links to ~/temp/, so the two must
    /// match.
    /// </summary>
    public static string DIR_TEMP = "temp";

    /// <summary>
    /// Store a fájlnév, amit a kimeneti file előtaggal kell ellátni. Úgy lehessen megtalálni.
    /// </summary>
    public static string store(Page page, string filename,string extension=".rtf")
    {
        // The name is passed through StringFunctions.buildCorrectFileName with "_" before it is
        // stored.
        filename = StringFunctions.buildCorrectFileName(filename,"_");

        // The connection string name is read from the session, and the id returned is the new
        // row's @@IDENTITY converted to int.
        int id = DBFuncs.getValueFromSqlCon<int>(
            new SqlConnection(
                ConfigurationManager.ConnectionStrings[page.Session[pages.KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString),string.Format("insert into FileStoreTemp (Store, StoreExt) select '{0}','{1}'; select convert(int,@@IDENTITY) id;",sqlText(filename),sqlText(extension)),
                                   null,
                                  "id",
                                  false);
        cleaning(page);

        // For example "lista", id 42 and ".xlsx" give "lista42.xlsx".
        return filename + id + extension;
    }

    /// <summary>
    /// Doubles single quotes for use inside a SQL string literal.
    /// </summary>
    private static string sqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Vasárnap és csütörtök 13 órakor töröljük a lejárt file-okat
    /// </summary>
    private static void cleaning(Page page)
    {
        DateTime now = DateTime.Now;
        // DayOfWeek % 4 is 0 only for Sunday (0) and Thursday (4), so cleanup runs on every store
        // call made during hour 13 of those days.
        if ((int)(now.DayOfWeek) % 4==0 && now.Hour==13)
        {
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(
                new SqlConnection(
                    ConfigurationManager.ConnectionStrings[page.Session[pages.KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString), "select Store,ID,StoreExt from FileStoreTemp where DieFrom <= getDate()",
                                       null,
                                      null);

            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    try
                    {
                        // Each delete failure is ignored so that the remaining files are still
                        // tried.
                        System.IO.File.Delete(page.Request.PhysicalApplicationPath + DIR_TEMP + @"\" + dr[0] + dr[1] + dr[2]);
                    }
                    catch
                    {
                    }
                }

                // Expired rows are removed even if deleting their files failed.
                DBFuncs.getValueFromSqlCon<DataTable>(
                    new SqlConnection(
                        ConfigurationManager.ConnectionStrings[page.Session[pages.KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString), "delete FileStoreTemp where DieFrom <= getDate(); select 0;",
                                       null,
                                      null);
            }
        }
    }
}
}
