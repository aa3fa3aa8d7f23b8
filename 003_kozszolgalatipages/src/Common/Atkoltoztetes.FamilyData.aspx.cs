/*
 * Loads a represented client's family and household rows, binds them to grids, and keeps them in
 * page state between requests. DropDownTrasportChanged opens one connection and passes it, in
 * order, to repairdatbase, setFamilyDataTables and setJoinedData. setFamilyDataTables fills the
 * source tables plus empty same-schema tables for selected rows, sets which panels are visible,
 * and writes all four tables onto adatok before persisting adatok. setJoinedData resolves an ID
 * string and, if there is one, loads request, care and affected-party data for it.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Matches TableName with string.Equals, which is case-sensitive; returns an empty array
        /// when no entry matches.
        /// </summary>
        private KeyAndTableName[] testTable(string table_name)
        {
            return ((adatok).KeyAndTableNames).Where<KeyAndTableName>(item => item.TableName.Equals(table_name)).ToArray();
        }
        private void DropDownTrasportChanged()
        {
            using (var con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly created SqlConnection starts closed, so in practice Open always runs
                // here.
                if (con.State != System.Data.ConnectionState.Open)
                {
                    con.Open();
                }
                // All three calls share this one open connection, which is disposed when the using
                // block ends.
                repairdatbase(null, con);
                setFamilyDataTables(con);
                setJoinedData(con);
            }
        }

        private void setJoinedData(System.Data.SqlClient.SqlConnection con)
        {
            string ID = adatok.getUgyfelIDsSEparate(true, false, InputPairsButtonKepviseltID.TextId, InputDropDownTrasportType.SelectedIndex);
            // A null ID skips all four loads, so their tables keep whatever state they already
            // had.
            if (ID != null)
            {
                setKerelemDataTables(con, ID);
                setEllatasDataTables(con, ID);
                // An exception from setGyHivEllatasDataTables is swallowed so that
                // setErintettDataTables still runs; exceptions from the other loads propagate to
                // the caller.
                try
                {
                    setGyHivEllatasDataTables(con, ID);
                }
                catch (Exception)
                {

                }
                setErintettDataTables(con, ID);
            }



        }
        private void setFamilyDataTables(System.Data.SqlClient.SqlConnection con)
        {
            DataTable datafamily = null;
            DataTable dSelectedFamily = null;
            DataTable datahousehold = null;
            DataTable dSearchedHousehold = null;
            long kepviseltID;
            // Queries run only when the ID text parses as an integer and the transport type index
            // is 2; for input such as "12a" or any other index, all four tables stay null and
            // PersonTable is hidden.
            if (InputPairsButtonKepviseltID.TextId.Length > 0 && long.TryParse(InputPairsButtonKepviseltID.TextId, NumberStyles.Integer, CultureInfo.InvariantCulture, out kepviseltID) && InputDropDownTrasportType.SelectedIndex == 2)
            {
                // Család
                PersonTable.Visible = true;
                // Returns every active member of each family (CsaladID) the client belongs to.
                // Only the parsed long, formatted with the invariant culture, is inserted into the
                // SQL, so just digits and an optional minus sign reach the query.
                string SQL = string.Format(@"
                    SELECT U.UgyfelID AS FieldID,UgyfelNev+', '+R.MEGNEVEZES+', '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,R.MEGNEVEZES AS RokoniAg,T.* 
                    FROM (
                    SELECT *
                    FROM SzeCsaladTag
                    WHERE [CsaladID] IN (SELECT CsaladID FROM SzeCsaladTag WHERE UgyfelID={0})) T 
                    INNER JOIN SzeUgyfel U ON T.UgyfelID=U.UgyfelID AND U.Aktiv=1
                    LEFT OUTER JOIN SzeRokoniAg R ON T.RokoniAgID=R.ID", kepviseltID.ToString(CultureInfo.InvariantCulture));
                datafamily = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, SQL, null, null, null, WinIKSZ.TextAdminStatic(Page), 0);

                if (datafamily != null && datafamily.Rows.Count > 0)
                {
                    FamilyTable.Visible = true;
                    // Copy followed by Clear leaves an empty table with the same columns, which
                    // holds the rows the user selects.
                    dSelectedFamily = datafamily.Copy();
                    dSelectedFamily.Clear();
                }
                else
                    FamilyTable.Visible = false;
                // Háztartás
                SQL = string.Format(@"
                SELECT U.UgyfelID AS FieldID,UgyfelNev+' '+ISNULL(dbo.LongYearMonthDay2(SzulIdo),'') AS FieldName,R.MEGNEVEZES AS RokoniAg
                    ,TP.Megnevezes AS CimTipus,LH.Megnevezes AS LakHaszn
                    ,T.TagID,T.HaztartasID,T.Datum,T.RokoniAgID,T.LakHasznalatID,T.CimTipusID,T.Fogyatekos,T.Apa,T.Anya,T.Csaladszama
                    ,H.Kezdete,H.Vege,H.Alapterulet,H.Egyuttlakok,H.GyermekekSzama,H.Szobaszam,H.Felszobaszam,H.Komfort,H.JovPerFo,H.JovSzamAlap
                    ,H.JAGyermekekSzama,H.CsaladiOsszetetelID,H.Aktiv,H.RogzitoID,H.TelepulesID,H.UtcaID,H.Epulet,H.LepcsoHaz,H.Emelet,H.Ajto,H.HazSz
                    ,HK.MEGNEVEZES AS KomfortFok,HK.Ours AS KonfOurs,CO.MEGNEVEZES AS CsaladiOssz,H.HSNYLakasAllapota,H.HSNYLakokornyezetMinosege
                FROM SzeHaztartas H
                LEFT OUTER JOIN SzeTag T ON T.HaztartasID=H.HaztartasID 
                INNER JOIN SzeUgyfel U ON T.TagID=U.UgyfelID AND U.Aktiv=1
                LEFT OUTER JOIN SzeRokoniAg R ON T.RokoniAgID=R.ID 
                LEFT OUTER JOIN CimTipus TP ON TP.ID=T.CimTipusID
                LEFT OUTER JOIN SzeLakHasznalat LH ON LH.ID=T.LakHasznalatID
                LEFT OUTER JOIN SzeHaztartasKomfort HK ON HK.ID=H.Komfort
                LEFT OUTER JOIN SzeCsaladiOsszetetel CO ON CO.ID=H.CsaladiOsszetetelID
                where H.HaztartasID IN (SELECT HaztartasID FROM SzeTag WHERE TagID={0})", kepviseltID.ToString(CultureInfo.InvariantCulture));
                // Returns every active member of each household that contains the client; the
                // inner join on SzeUgyfel discards the outer join's rows that have no active
                // member.
                datahousehold = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, SQL, null, null, null, WinIKSZ.TextAdminStatic(Page), 0);
                if (datahousehold != null && datahousehold.Rows.Count > 0)
                {
                    HouseHoldTable.Visible = true;
                    dSearchedHousehold = datahousehold.Copy();
                    dSearchedHousehold.Clear();
                }
                else
                {
                    HouseHoldTable.Visible = false;
                }
                // PersonTable was set visible above and is recomputed here, so it stays shown only
                // if at least one of the two queries returned rows.
                PersonTable.Visible = FamilyTable.Visible || HouseHoldTable.Visible;
            }
            else
            {
                PersonTable.Visible = false;
            }
            // The grids are refreshed even when the tables are null, which clears them when the
            // query branch is skipped.
            refresh(datafamily, GridViewFamily, null);
            refresh(dSelectedFamily, GridViewSelectedFamily, null);
            refresh(datahousehold, GridViewHouseHold, null);
            refresh(dSearchedHousehold, GridViewSelectedHouseHold, null);
            (adatok).Family = datafamily;
            (adatok).Selected_Family = dSelectedFamily;
            (adatok).HouseHold = datahousehold;
            (adatok).Selected_HouseHold = dSearchedHousehold;

            // Saves adatok, including the four tables just assigned, under the current module ID
            // so later requests on this page can read them back.
            kozszolgalati.Classes.ServerVariables.Store.storeLocalParams<Datas>(Page, "", WebIKSZ.getModulIDStat().ToString(), adatok);

        }
    }

}
