/*
 * Writes and reads the PTELL row for one FelvetelID or KerelemID, driven by the page's text boxes.
 * The instance modifyPtl derives a tempready code, either from the PtellDataBAsic flags or from
 * the pending rows of two temp controls, and passes it with the page controls to the static
 * modifyPtl. The static method builds one SQL batch and runs it on its own connection. The batch
 * is either an insert-or-update of PTELL with a Ready expression chosen from which identifiers are
 * filled in, or, for tempready 11, 21, 22, 10 or 30 without a postid, a batch that moves Ready and
 * the related EllFelulvizsgalat and EllSzunet rows. loadPtl reads the row back into the text boxes
 * and returns its Ready value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Builds the batch for the posted FelvetelID, or for the grid's selected key when postid
        /// is empty, and runs it only when the EllFormaID of that FelvetelID passes TrueElformaID.
        /// GridViewData also supplies the Page used for the admin checks.
        /// </summary>
        [Obsolete("A felesleges paramétereket kiszedni!!")]
        public static void modifyPtl(GridView GridViewData, string KerelemID, BelneDex.TextBoxDB ElbirAzon, string PtelFelvetelID, string PtelKerelemID, BelneDex.TextBoxDB EllatasAzon, BelneDex.TextBoxDB MegszAzon, bool PTelmentes, bool CheckBoxMegszunt, int tempready,string TovabblepesID, string postid = null)
        {
            // cmd stays empty unless one of the branches below fills it; an empty cmd with a known
            // felvetelid makes the method return before any write.
            string cmd = "";
            string felvetelid = "";
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A new SqlConnection starts closed, so this check always leads to Open here.
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                // readyupdatestr is spliced only into the UPDATE half of the upsert, and
                // ",Ready=Ready" leaves the column unchanged. The rules below are checked in order
                // and each match overwrites the previous one, so the last matching rule decides.
                string readyupdatestr = ",Ready=Ready";
                if (EllatasAzon.Text.TrimEnd().Length > 0 && ElbirAzon.Text.TrimEnd().Length > 0)
                {
                    readyupdatestr = ",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 ELSE Ready END";
                }
                if (EllatasAzon.Text.TrimEnd().Length > 0 && ElbirAzon.Text.TrimEnd().Length > 0)
                {
                    // With both EllatasAzon and ElbirAzon filled, a null or 0 Ready becomes 1, 201
                    // becomes 1, 207 becomes 7 and 203 becomes 3; any other value is kept.
                    readyupdatestr = ",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 WHEN ISNULL(Ready,0)=201 THEN 1 WHEN ISNULL(Ready,0) = 207 THEN 7 WHEN ISNULL(Ready,0)=203 THEN 3 ELSE Ready END";
                }
                // When MegszAzon is also filled and the checkbox is set, this replaces the
                // expression above, and then only a Ready of 1 changes, to 9.
                if (EllatasAzon.Text.TrimEnd().Length > 0 & CheckBoxMegszunt && MegszAzon.Text.TrimEnd().Length > 0)
                {
                    readyupdatestr = ",Ready=CASE WHEN Ready IS NOT NULL AND Ready=1 THEN 9 ELSE Ready END";
                }
                // The PTelmentes rules come last, so they override everything above; if none of
                // the inner branches matches, the earlier expression stays.
                if (PTelmentes)
                {
                    if (EllatasAzon.Text.TrimEnd().Length == 0 && ElbirAzon.Text.TrimEnd().Length == 0)
                    {
                        readyupdatestr = ",Ready=CASE WHEN Ready IS NULL THEN 0 ELSE Ready END";
                    }
                    else if (EllatasAzon.Text.TrimEnd().Length > 0 && ElbirAzon.Text.TrimEnd().Length > 0 && CheckBoxMegszunt && MegszAzon.Text.TrimEnd().Length == 0)
                    {
                        // Both identifiers filled, checkbox set, MegszAzon empty: null or 0
                        // becomes 1, and 1 becomes 7 unless OTranzicioNev starts with PTLKER.
                        readyupdatestr = ",Ready=CASE WHEN Ready IS NULL OR Ready=0 THEN 1 \r\n\t\t\t\t\t\t\t\t\t\tWHEN Ready IS NOT NULL AND Ready=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN 7 ELSE Ready END";
                    }
                    else if (EllatasAzon.Text.TrimEnd().Length > 0 && ElbirAzon.Text.TrimEnd().Length > 0 && (tempready == 4 || tempready == 5 ||tempready == 6 ))
                    {
                        // Same shape, but a Ready of 1 becomes tempready itself; for example,
                        // tempready 5 turns Ready 1 into 5, while an OTranzicioNev starting with
                        // PTLKER keeps it at 1.
                        readyupdatestr = string.Format(",Ready=CASE WHEN Ready IS NULL OR Ready=0 THEN 1 \r\n\t\t\t\t\t\t\t\t\t\tWHEN Ready IS NOT NULL AND Ready=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN {0} ELSE Ready END", tempready);
                    }
                    else if (EllatasAzon.Text.TrimEnd().Length > 0 && ElbirAzon.Text.TrimEnd().Length > 0 && (tempready == 2 || tempready == 3))
                    {
                        readyupdatestr = string.Format(",Ready=CASE WHEN Ready IS NULL OR Ready=0 THEN 1 \r\n\t\t\t\t\t\t\t\t\t\tWHEN Ready IS NOT NULL AND Ready=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN {0} ELSE Ready END", tempready);
                    }
                }
                // PTelmentesStr is the Ready value used only when the upsert inserts a new row. It
                // is "0" with PTelmentes, SQL null without it, and "1" whenever both identifiers
                // are filled, whatever PTelmentes is.
                string PTelmentesStr = "";
                if (PTelmentes)
                {
                    PTelmentesStr = "0";
                }
                else
                {
                    PTelmentesStr = "null";
                }
                if (ElbirAzon.Text.TrimEnd().Length > 0 && EllatasAzon.Text.TrimEnd().Length > 0)
                {
                    PTelmentesStr = "1";
                }
                // A non-empty postid takes precedence over the grid; otherwise the grid must have
                // a selected row for SelectedValue to be read.
                if (string.IsNullOrEmpty(postid))
                {
                    felvetelid = GridViewData.SelectedValue.ToString();
                }
                else
                {
                    felvetelid = postid;
                }
                // The upsert is built when any identifier is filled or PTelmentes is set.
                // Placeholders {0}, {1} and {4} become parameter names, so those values travel as
                // SqlParameters, while {2} and {3} splice in the SQL fragments built above.
                if ((ElbirAzon.Text.TrimEnd().Length > 0 || EllatasAzon.Text.TrimEnd().Length > 0) | PTelmentes)
                {
                    cmd = string.Format(@"
						IF NOT EXISTS (SELECT 1 FROM PTELL WHERE FelvetelID={0})
						INSERT INTO PTELL (FelvetelID,MegallapitAzon,KerelemID,EllatasAzon,MegszAzon,Ready,FeladasDatum, TovabblepesID) VALUES ({0},@MegallapitAzon,{1},@EllatasAzon,@MegszAzon,{3},getdate(),{4})
						ELSE
						UPDATE PTELL SET FeladasDatum=getdate(),MegallapitAzon=@MegallapitAzon,KerelemID={1},EllatasAzon=@EllatasAzon,MegszAzon=@MegszAzon{2}, TovabblepesID={4} WHERE FelvetelID={0};"
                    , "@FelvetelID", "@KerelemID"
                    , readyupdatestr, PTelmentesStr, "@TovabblepesID");
                    // With a known KerelemID, the batch also deletes that request's PTELL rows
                    // that have no FelvetelID.
                    if (KerelemID.Length > 0)
                    {
                        cmd = cmd + "; DELETE PTELL WHERE FelvetelID IS NULL AND KerelemID=@KerelemID ";
                    }
                }
                if (tempready == 11 && postid == null)//ITT A KÉRELEM INTERFACE ESETÉN VISSZATÉRÜNK A KÉRELEM FELTÖLTÉSÉHEZ
                {
                    // tempready 11 replaces the upsert. Pending EllFelulvizsgalat or EllSzunet
                    // rows get ElbirAzon NULL and SubReady 0, chosen by which Ready group the
                    // PTELL row is in. Ready then steps back: 1, 51, 101, 201 and 301 become 0,
                    // and 52–59 lose 50 (54 becomes 4), with the same pattern for the 100, 200 and
                    // 300 bands. The other CASE columns test the Ready value from before the
                    // update, since SQL Server evaluates SET expressions against the old row.
                    cmd = string.Format(@"UPDATE EllFelulvizsgalat SET ElbirAzon=NULL,Subready=0 
						WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 
							AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
						UPDATE EllSzunet SET ElbirAzon=NULL,Subready=0 
						WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 
							AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (2,3,52,102,202,302,53,103,203,303);
						UPDATE PTELL SET FeladasDatum=getdate()
                            , TovabblepesID = {1}
							,IOFeldolgAzon=NULL, IOUgyletAzon=NULL, IOEllatasAzon=NULL, IOFeladatID=NULL, OTranzicioNev=NULL, ErrorID=NULL    
							,Ready=CASE WHEN ISNULL(Ready,1) IN (1,51,101,201,301) THEN 0 
										WHEN ISNULL(Ready,1)>51 AND ISNULL(Ready,1)<60 THEN Ready-50
										WHEN ISNULL(Ready,1)>101 AND ISNULL(Ready,1)<110 THEN Ready-100
										WHEN ISNULL(Ready,1)>201 AND ISNULL(Ready,1)<210 THEN Ready-200
										WHEN ISNULL(Ready,1)>301 AND ISNULL(Ready,1)<310 THEN Ready-300
							ELSE Ready END
							,EllatasAzon=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE EllatasAzon END
							,UgyAzon=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE UgyAzon END
							,MegallapitAzon=CASE WHEN ISNULL(Ready,9) IN (1,51,101,201,301) THEN NULL ELSE MegallapitAzon END
							,ElutasitasAzon=CASE WHEN ISNULL(Ready,9) IN (1,51,101,201,301) THEN NULL ELSE ElutasitasAzon END
							,MegszAzon=CASE WHEN ISNULL(Ready,9) IN (7,8,57,107,207,307,58,108,208,308) THEN NULL ELSE MegszAzon END
						WHERE FelvetelID={0} 
							AND (  (ISNULL(Ready,1) NOT IN (1,51,101,201,301))
								OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))",
                    "@FelvetelID", "@TovabblepesID");
                }
                else if (tempready == 21 && postid == null)//ITT A TÖRZSADAT INTERFACE ESETÉN VISSZATÉRÜNK A TÖRZSADAT FELTÖLTÉSÉHEZ
                {
                    // tempready 21 does the same reset, but SubReady becomes NULL rather than 0,
                    // Ready becomes NULL for the 0/1/50/51 family and 1 for any other value, and
                    // TovabblepesID is left as it is.
                    cmd = string.Format(@"UPDATE EllFelulvizsgalat SET ElbirAzon=NULL,Subready=NULL 
						WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 
							AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
						UPDATE EllSzunet SET ElbirAzon=NULL,Subready=NULL 
						WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 
							AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (2,3,52,102,202,302,53,103,203,303);
						UPDATE PTELL SET FeladasDatum=getdate()  
							,IOFeldolgAzon=NULL, IOUgyletAzon=NULL, IOEllatasAzon=NULL, IOFeladatID=NULL, OTranzicioNev=NULL, ErrorID=NULL  
							,Ready=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE 1 END
							,EllatasAzon=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE EllatasAzon END
							,UgyAzon=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE UgyAzon END
							,MegallapitAzon=CASE WHEN ISNULL(Ready,9) IN (1,51,101,201,301) THEN NULL ELSE MegallapitAzon END
							,ElutasitasAzon=CASE WHEN ISNULL(Ready,9) IN (1,51,101,201,301) THEN NULL ELSE ElutasitasAzon END
							,MegszAzon=CASE WHEN ISNULL(Ready,9) IN (7,8,57,107,207,307,58,108,208,308) THEN NULL ELSE MegszAzon END
						WHERE FelvetelID={0} 
							AND ((ISNULL(Ready,1) NOT IN (1,51,101,201,301))
								OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))",
                    "@FelvetelID");
                }
                else if (tempready == 22 && postid == null)
                {
                    // tempready 22 moves forward. Pending sub-rows that have an ElbirAzon and a
                    // HatJogero or VegeJogero date get SubReady 1. PTELL goes to 9 with
                    // OTranzicioNev 'PTLTOR-END' for the 7/8 group, and for the 4–6 group when
                    // DONTES_TIPUSA is 'M'; any other value goes to 1 with the transition cleared.
                    // The statements run in order, so the COUNT checks in the final WHERE see the
                    // SubReady values just set above.
                    cmd = string.Format(@"
						UPDATE EllFelulvizsgalat SET Subready=1 
						WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 AND LEN(ISNULL(ElbirAzon,''))>0 AND HatJogero IS NOT NULL
							AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
						UPDATE EllSzunet SET Subready=1 
						WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 AND LEN(ISNULL(ElbirAzon,''))>0 AND VegeJogero IS NOT NULL
							AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (2,3,52,102,202,302,53,103,203,303);
						UPDATE PTELL SET FeladasDatum=getdate()  
							,IOFeldolgAzon=NULL, IOUgyletAzon=NULL, IOEllatasAzon=NULL, IOFeladatID=NULL, ErrorID=NULL  
							,Ready=
								CASE WHEN ISNULL(Ready,1) IN (0,1,2,3,50,100,200,300,51,101,201,301,52,102,202,302,53,103,203,303) THEN 1
									 WHEN ISNULL(Ready,1) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND (SELECT ISNULL(DONTES_TIPUSA,'') FROM EllFelulvizsgalat WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0) LIKE 'M' THEN 9
									 WHEN ISNULL(Ready,1) IN (7,8,57,107,207,307,58,108,208,308) THEN 9
							ELSE 1 END
							,OTranzicioNev=
								CASE WHEN ISNULL(Ready,1) IN (0,1,2,3,50,100,200,300,51,101,201,301,52,102,202,302,53,103,203,303) THEN NULL
									 WHEN ISNULL(Ready,1) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND (SELECT ISNULL(DONTES_TIPUSA,'') FROM EllFelulvizsgalat WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0) LIKE 'M' THEN 'PTLTOR-END'
									 WHEN ISNULL(Ready,1) IN (7,8,57,107,207,307,58,108,208,308) THEN 'PTLTOR-END'
							ELSE NULL END                            
						WHERE FelvetelID={0} 
							AND ((ISNULL(Ready,1) NOT IN (1,51,101,201,301))
								OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))
							AND ( 
								   (ISNULL(Ready,9) IN (2,3,52,102,202,302,53,103,203,303) AND (SELECT COUNT(SzunetID) FROM EllSzunet WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0)=0) 
								OR (ISNULL(Ready,9) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND (SELECT COUNT(FVizsgID) FROM EllFelulvizsgalat WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0)=0 ) 
								OR (ISNULL(Ready,9) IN (7,8,57,107,207,307,58,108,208,308) AND LEN(ISNULL(MegszAzon,''))>0 AND (SELECT Megsz_HatJogero FROM EllFelvetel WHERE FelvetelID={0}) IS NOT NULL) 
								OR (ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) AND LEN(ISNULL(EllatasAzon,''))>0 AND LEN(ISNULL(MegallapitAzon,''))>0 AND (SELECT HatJogero FROM EllFelvetel WHERE FelvetelID={0}) IS NOT NULL) 
								OR (ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) AND LEN(ISNULL(EllatasAzon,''))>0 AND LEN(ISNULL(ElutasitasAzon,''))>0 AND (SELECT JogeroreEmelkedesDatuma FROM EllKerelem WHERE KerelemID={1}) IS NOT NULL) 
							)
						"
                    ,"@FelvetelID", "@KerelemID");
                }
                else if (tempready == 10 && postid == null)//ITT A NYILATKOZAT INTERFACE ESETÉN VISSZATÉRÜNK A NYILATKOZAT FELTÖLTÉSÉHEZ
                {
                    // tempready 10 changes only OTRANZICIONEV, from 'JOVAHAGYASRA_VAR' to
                    // 'NYILATKOZAT'; a LIKE pattern with no wildcards matches just that exact
                    // text.
                    cmd = "UPDATE Ptell SET OTRANZICIONEV='NYILATKOZAT' WHERE FelvetelID=@FelvetelID AND OTRANZICIONEV LIKE 'JOVAHAGYASRA_VAR'";
                }
                else if (tempready == 30 && postid == null)//ITT A PTELMENTESEN FELVITT FAJEL INTERFACE ESETÉN VISSZATÉRÜNK A PTELMENTESEN FELVITT FAJL FELTÖLTÉSÉHEZ
                {
                    // tempready 30 sets READY 1 and clears OTRANZICIONEV and MigrAzon. An empty
                    // MegallapitAzon is filled from ElbirAzon, or else from EllatasAzon; with both
                    // boxes empty, the row must already carry a MegallapitAzon to be updated.
                    string updPTelMentesiFajl = "";
                    string wherePTelMentesiFajl = "AND LEN(ISNULL(MegallapitAzon,''))>0";
                    if (ElbirAzon.Text.TrimEnd().Length > 0)
                    {
                        updPTelMentesiFajl += ",MegallapitAzon=CASE WHEN MegallapitAzon IS NULL OR LEN(MegallapitAzon)=0 THEN @ElbirAzonText ELSE MegallapitAzon END";
                        wherePTelMentesiFajl = "";
                    }
                    else if (EllatasAzon.Text.TrimEnd().Length > 0)
                    {
                        updPTelMentesiFajl += ",MegallapitAzon=CASE WHEN MegallapitAzon IS NULL OR LEN(MegallapitAzon)=0 THEN @EllatasAzonText ELSE MegallapitAzon END";
                        wherePTelMentesiFajl = "";
                    }
                    // Although the join is LEFT OUTER, the WHERE tests F.Kiadmanyozasdatuma and
                    // F.HatJogero, so only PTELL rows with a matching EllFelvetel row that has
                    // both dates are updated.
                    cmd = string.Format(@"
						UPDATE Ptell 
							SET OTRANZICIONEV=NULL,READY=1,MigrAzon=NULL {1}
						FROM PTELL P
						LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID 
						WHERE P.FelvetelID={0} AND LEN(ISNULL(EllatasAzon,''))>0 {2} AND F.Kiadmanyozasdatuma IS NOT NULL AND F.HatJogero IS NOT NULL", 
                        "@FelvetelID", updPTelMentesiFajl, wherePTelMentesiFajl);
                }
                // No batch was chosen for a known FelvetelID, so there is nothing to write.
                if (cmd.Length == 0 && felvetelid.Length > 0)
                {
                    return;
                }
                try
                {
                    // The array holds every parameter that any of the batches uses. nullOrValue
                    // only trims, so an empty box is sent as '' rather than NULL, and the *Text
                    // variants are sent untrimmed.
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        new SqlParameter("@MegallapitAzon", nullOrValue(ElbirAzon.Text)),
                        new SqlParameter("@EllatasAzon", nullOrValue(EllatasAzon.Text)),
                        new SqlParameter("@MegszAzon", nullOrValue(MegszAzon.Text)),
                        new SqlParameter("@ElbirAzonText", ElbirAzon.Text),
                        new SqlParameter("@EllatasAzonText", EllatasAzon.Text),
                        new SqlParameter("@FelvetelID", felvetelid),
                        new SqlParameter("@KerelemID", KerelemID.Length > 0 ? (object)KerelemID : DBNull.Value),
                        new SqlParameter("@TovabblepesID", (object)TovabblepesID ?? DBNull.Value)
                    };
                    // The EllFormaID is looked up on the same connection. If there is no row, or
                    // TrueElformaID rejects the value, nothing is written and no error is raised.
                    string cmdgetElformaID = "SELECT EllFormaID FROM EllFelvetel WHERE FelvetelID=@FelvetelID";
                    DataTable dt = new DataTable();
                    using (SqlCommand sqlCmdElforma = new SqlCommand(cmdgetElformaID, con))
                    {
                        sqlCmdElforma.Parameters.AddWithValue("@FelvetelID", felvetelid);
                        using (SqlDataAdapter da = new SqlDataAdapter(sqlCmdElforma))
                        {
                            da.Fill(dt);
                        }
                    }
                    if (dt != null && dt.Rows.Count > 0 && kozszolgalati.pages.UserControls.SpecialControls.PtellData.TrueElformaID(dt.Rows[0][0].ToString()))
                    {
                        // The batch runs on the open connection, with the last argument taken from
                        // TextAdminStatic of the grid's page.
                        Fuggvenyek.DBFuncs.execSqlcon(con, cmd, parameters, System.Data.CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(GridViewData.Page));
                    }
                }
                catch (Exception ex)
                {
                    // Admin users get the exception rethrown here; for everyone else it is
                    // rethrown below with its original stack trace.
                    if (Szoc.WinIKSZ.IsAdminStatic(GridViewData.Page))
                    {
                        throw ex;
                    }
                    throw;
                }
            }
        }
        /// <summary>
        /// Returns the text with trailing whitespace removed, so an empty or blank box yields ""
        /// and not null.
        /// </summary>
        private static string nullOrValue(string text)
        {
            return text.TrimEnd();
        }
        /// <summary>
        /// Picks tempready in a fixed priority, then calls the static overload with the page's
        /// controls and TovabblepesID "0". The order is: interface task "1" gives 11, task without
        /// interface "1" gives 21 and "2" gives 22, CheckNyilatkozat gives 10, and
        /// CheckNyilatkozat2 together with CheckPTelmentes gives 30.
        /// </summary>
        private void modifyPtl(string postid = null)
        {
            int tempready = 0;
            try
            {
                if (PtellDataBAsic.TextInterfaceTaskID.Equals("1"))
                {
                    //ITT A KÉRELEM INTERFACE ESETÉN VISSZATÉRÜNK A KÉRELEM FELTÖLTÉSÉHEZ
                    tempready = 11;
                }
                else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("1"))
                {
                    //ITT A TÖRZSADAT INTERFACE ESETÉN VISSZATÉRÜNK A TÖRZSADAT FELTÖLTÉSÉHEZ
                    tempready = 21;
                }
                else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("2"))
                {
                    tempready = 22;
                }
                else if (PtellDataBAsic.CheckNyilatkozat)
                {
                    //ITT A NYILATKOZAT INTERFACE ESETÉN VISSZATÉRÜNK A NYILATKOZAT FELTÖLTÉSÉHEZ
                    tempready = 10;
                }
                else if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
                {
                    //ITT A PTELMENTESEN FELVITT FAJEL INTERFACE ESETÉN VISSZATÉRÜNK A PTELMENTESEN FELVITT FAJL FELTÖLTÉSÉHEZ
                    tempready = 30;
                }
                else
                {
                    // The fallback looks for pending rows, meaning SubReady false and ElbirAzon
                    // empty. An EllFelulvizsgalat row gives 4, or 5 or 6 by its UGYLETTIPUS. A
                    // pending Szunet row is checked afterwards and overrides with 2 or 3, and only
                    // the first matching row of each table is looked at.
                    DataTable dt = TempControlEllFelulvizsgalat.getDataTable();
                    DataTable dt2;
                    if (dt != null)
                    {
                        DataRow[] f = dt.Select("SubReady=false AND (ElbirAzon IS NULL OR LEN(ElbirAzon)=0)");
                        if (f != null && f.Length > 0)
                        {
                            tempready = 4;
                            try
                            {
                                if (f[0]["UGYLETTIPUS"].ToString().Equals("PTLFELU"))
                                {
                                    tempready = 5;
                                }
                                if (f[0]["UGYLETTIPUS"].ToString().Equals("PTLFELE"))
                                {
                                    tempready = 6;
                                }
                            }
                            catch (Exception)
                            {
                                // A missing column or an unreadable value sets tempready back to 0
                                // instead of stopping the selection.
                                tempready = 0;
                            }
                        }
                    }
                    dt2 = TempControlSzunet.getDataTable();
                    if (dt2 != null)
                    {
                        DataRow[] f = dt2.Select("SubReady=false AND (ElbirAzon IS NULL OR LEN(ElbirAzon)=0)");
                        if (f != null && f.Length > 0)
                        {
                            tempready = 2;
                            try
                            {
                                if (Convert.ToBoolean(f[0]["SzunetelesVagyFelFuggesztes"]))
                                {
                                    tempready = 3;
                                }
                            }
                            catch (Exception)
                            {
                                tempready = 0;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // This runs even if the selection above threw, because that exception is swallowed,
            // and it uses whatever tempready had been reached.
            modifyPtl(SzukitoControlMaster.Grid, TextBoxInPairsKerelem.TextId, InputTextSimpleMegallapito.GetTextBoxDB, TextBoxDBPtelFelvetelID.Text, TextBoxDBPtelKerelemID.Text, TextBoxDBEllatasAzon, InputTextSimpleMegszunteto.GetTextBoxDB, PtellDataBAsic.CheckPTelmentes, GraphicalCheckBoxMegszunt.Checked, tempready, "0" , postid);
        }

        /// <summary>
        /// Clears the five text boxes and the optional SimpleEllatasAzon, then loads the first
        /// PTELL row matching either key. It returns Ready as text, or null when no row matches or
        /// the query throws; on a throw, the boxes filled so far keep their values.
        /// </summary>
        [Obsolete("Összevonni a GyHivPTell.loaddal, majd áttenni a ptell usercontrolba")]
        public static string loadPtl(SqlConnection con, GridView GridViewData, BelneDex.TextBoxInPairs KerelemID, BelneDex.TextBoxDB ElbirAzon, BelneDex.TextBoxDB PtelFelvetelID, BelneDex.TextBoxDB PtelKerelemID, BelneDex.TextBoxDB EllatasAzon, BelneDex.TextBoxDB MegszAzon, string felvetelid, kozszolgalati.pages.UserControls.InputTextSimple SimpleEllatasAzon = null)
        {
            ElbirAzon.Text = "";
            PtelFelvetelID.Text = "";
            PtelKerelemID.Text = "";
            EllatasAzon.Text = "";
            MegszAzon.Text = "";
            if (SimpleEllatasAzon != null)
            {
                SimpleEllatasAzon.Text = "";
            }
            try
            {
                string cmd = "SELECT MegallapitAzon,FelvetelID,KerelemID,EllatasAzon,MegszAzon,ElozmenyAzon,Ready FROM PTELL WHERE KerelemID=@KerelemID OR FelvetelID=@FelvetelID";
                DataTable dt = new DataTable();
                using (SqlCommand sqlCmd = new SqlCommand(cmd, con))
                {
                    // A missing FelvetelID or KerelemID is sent as "-1", so the OR never compares
                    // against an empty value.
                    sqlCmd.Parameters.AddWithValue("@FelvetelID", string.IsNullOrEmpty(felvetelid) ? "-1" : felvetelid);
                    sqlCmd.Parameters.AddWithValue("@KerelemID", KerelemID.TextId.Length > 0 ? KerelemID.TextId : "-1");
                    using (SqlDataAdapter da = new SqlDataAdapter(sqlCmd))
                    {
                        da.Fill(dt);
                    }
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    ElbirAzon.Text = dt.Rows[0]["MegallapitAzon"].ToString();
                    PtelFelvetelID.Text = dt.Rows[0]["FelvetelID"].ToString();
                    PtelKerelemID.Text = dt.Rows[0]["KerelemID"].ToString();
                    EllatasAzon.Text = dt.Rows[0]["EllatasAzon"].ToString();
                    MegszAzon.Text = dt.Rows[0]["MegszAzon"].ToString();
                    if (SimpleEllatasAzon != null)
                    {
                        SimpleEllatasAzon.Text = dt.Rows[0]["ElozmenyAzon"].ToString();
                        // SimpleEllatasAzon is filled from ElozmenyAzon, not EllatasAzon, and is
                        // shown only when that value is non-blank.
                        SimpleEllatasAzon.Visible = SimpleEllatasAzon.Text.TrimEnd().Length > 0;
                    }
                    // A NULL Ready converts to "", which callers can tell apart from the null
                    // returned when no row was found.
                    return dt.Rows[0]["Ready"].ToString();
                }
            }
            catch (Exception)
            { }
            return null;
        }
    }
}
