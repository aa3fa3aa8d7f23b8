/*
 * Reads calculation settings for one EllForma row by its ID. Each constructor stores the ID and
 * the database type value. Each property opens its own connection, runs a one-row parameterized
 * query and returns that column as an int. An ID of zero, or a failure while opening, querying or
 * converting, gives -1, so callers must treat -1 as "no setting".
 */
using System;

public class GetEllatasParams
{
    public int jaras { get; private set; }

    /// <summary>EllForma.SzamolasTip: Fogy takes the base amount from the income bands (TTEgyfoJovSavok).</summary>
    public enum EEllBeall
    {
        Fogy = 2
    }

    /// <summary>EllForma.JovSzamolas: FogyEgys is the per-capita income form, Szamolt the calculated one (SzamolFht).</summary>
    public enum EJovesSzamolas
    {
        FogyEgys = 0,
        Szamolt = 1
    }
    /// <summary>
    /// Zero means no form is set. Both properties check for it before touching the database.
    /// </summary>
    int EllFormaID = 0;
    public GetEllatasParams(string strEllFormaID)
    {
        // A null string converts to 0, which makes both properties return -1. Non-numeric text
        // throws here instead.
        EllFormaID = Convert.ToInt32(strEllFormaID);
        jaras = kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic();
    }
    public GetEllatasParams(int strEllFormaID)
    {
        EllFormaID = strEllFormaID;
        jaras = kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic();
    }

    public int GetJovSzamolas
    {
        get
        {
            if (EllFormaID == 0) return -1;
            else
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(kozszolgalati.Fuggvenyek.ConnS_Func_Ret().ToString());
                System.Data.SqlClient.SqlCommand qry = conn.CreateCommand();
                qry.CommandText = "SELECT TOP 1 JovSzamolas FROM EllForma WHERE EllFormaID=@EllFormaID";
                qry.Parameters.AddWithValue("@EllFormaID", EllFormaID);
                try
                {
                    conn.Open();
                    // If no row matches, ExecuteScalar returns null and Convert.ToInt32 turns it
                    // into 0, not -1. A DBNull column value throws and is caught as -1.
                    return Convert.ToInt32(qry.ExecuteScalar());
                }
                catch { return -1; }
                finally { conn.Dispose(); }
            }
        }
    }

    public int GetSzamolasTip
    {
        get
        {
            if (EllFormaID == 0) return -1;
            else
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(kozszolgalati.Fuggvenyek.ConnS_Func_Ret().ToString());
                System.Data.SqlClient.SqlCommand qry = conn.CreateCommand();
                qry.CommandText = "SELECT TOP 1 SzamolasTip FROM EllForma WHERE EllFormaID=@EllFormaID";
                qry.Parameters.AddWithValue("@EllFormaID", EllFormaID);
                try
                {
                    conn.Open();
                    // This is the same lookup pattern as GetJovSzamolas, and the result is
                    // compared against EEllBeall values such as Fogy (2).
                    return Convert.ToInt32(qry.ExecuteScalar());
                }
                catch { return -1; }
                finally { conn.Dispose(); }
            }
        }
    }


}
