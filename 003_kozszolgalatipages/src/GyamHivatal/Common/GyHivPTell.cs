/*
 * Loads and saves the PTELL row for one FelvetelID and moves its Ready status and related child
 * rows along. loadPTELLStatic copies three id columns into input controls. savePTELLStatic upserts
 * them back and, when CheckPTelmentes is set, calls modifyPtell, which picks a tempready code from
 * PtellData flags and the DataTableFelfugg rows. modifyPtell passes that code and the control
 * texts to modifyPtellStatic, which builds one SQL batch: a Ready expression chosen from which ids
 * are filled, an upsert or update of PTELL, or, for tempready 11, 21, 22 and 10 without a postid,
 * a batch that rewrites EllFelulvizsgalat, EllSzunet and PTELL together. The batch runs on the
 * caller's SqlConnection only when the EllFelvetel row's EllFormaID is 17001 or 17002.
 */
using Fuggvenyek;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using static kozszolgalati.pages.Common.SqlViews;
using static kozszolgalati.pages.Szoc.WinIKSZ;


namespace kozszolgalati.pages.GyamHivatal.Common
{
    /// <summary>
    /// Marked obsolete, so every caller gets a compiler warning carrying the attached message.
    /// </summary>
    [Obsolete("Gergő: Ebbe bele kellene írni a szocos változatot is, hogy 1 közös legyen gyámnak és szocnak.")]
    public static class GyHivPTell
    {
        /// <summary>
        /// Fills the three id inputs from the first PTELL row whose FelvetelID matches, and does
        /// nothing when the PTELL section is hidden. FelvetelID is inserted into the SQL text
        /// unquoted, so it has to be a numeric literal for the statement to parse.
        /// </summary>
        public static void loadPTELLStatic(SqlConnection conn, string FelvetelID, bool IsPTellVisible, InputTextSimple InputTextSimpleMegallapitAzon, InputTextSimple InputTextSimpleEllatasAzon, InputTextSimple InputTextSimpleMegszAzon)
        {
            if (!IsPTellVisible) return;
            // Each FieldControlPeer pairs a selected column name with the control that receives
            // its value, so the names must match the select list.
            SqlViews.fillSqlFieldsToControl(conn,
                                "select top 1 MegallapitAzon, MegszAzon, EllatasAzon from PTELL where FelvetelID={0}", FelvetelID,
                                new FieldControlPeer("MegallapitAzon", InputTextSimpleMegallapitAzon),
                                new FieldControlPeer("EllatasAzon", InputTextSimpleEllatasAzon),
                                new FieldControlPeer("MegszAzon", InputTextSimpleMegszAzon));
        }

        /// <summary>
        /// Writes the three id inputs back to PTELL, then recomputes the Ready status through
        /// modifyPtell, but only when CheckPTelmentes is set. A non-null postid is passed through
        /// and selects the post branch in modifyPtellStatic.
        /// </summary>
        public static void savePTELLStatic(SqlConnection conn, Page page, string FelvetelID, bool IsPTellVisible, PtellData PtellDataBAsic, InputTextSimple InputTextSimpleMegallapitAzon, InputTextSimple InputTextSimpleEllatasAzon, InputTextSimple InputTextSimpleMegszAzon, bool megszunt, DataTable DataTableFelfugg, string postid = null)
        {
            if (!IsPTellVisible) return;
            // The upsert inserts a PTELL row for FelvetelID on the first save and updates it
            // afterwards, so this path keeps one row per FelvetelID. The slots {1} to {3} become
            // parameter names, not values.
            string sqlPtell = string.Format(
                    @"if not exists (select 1 from PTELL where FelvetelID={0})
                    insert into PTELL (FelvetelID, MegallapitAzon, MegszAzon, EllatasAzon) select {0},{1},{2},{3}
                  else
                    update PTELL set MegallapitAzon={1}, MegszAzon={2}, EllatasAzon={3} where FelvetelID={0};
                 "
                , FelvetelID
                , "@MegallapitAzon"
                , "@MegszAzon"
                , "@EllatasAzon"
            );
            // Blank or whitespace-only text is stored as DBNull, so clearing an input clears the
            // column. For example, a MegszAzon of "  " becomes NULL.
            DBFuncs.execSqlcon(conn, sqlPtell, new SqlParameter[]
            {
                new SqlParameter("@MegallapitAzon", string.IsNullOrWhiteSpace(InputTextSimpleMegallapitAzon.Text) ? (object)DBNull.Value : InputTextSimpleMegallapitAzon.Text),
                new SqlParameter("@MegszAzon", string.IsNullOrWhiteSpace(InputTextSimpleMegszAzon.Text) ? (object)DBNull.Value : InputTextSimpleMegszAzon.Text),
                new SqlParameter("@EllatasAzon", string.IsNullOrWhiteSpace(InputTextSimpleEllatasAzon.Text) ? (object)DBNull.Value : InputTextSimpleEllatasAzon.Text)
            });
            // Runs after the upsert, so the Ready logic in modifyPtellStatic works on the ids just
            // stored.
            if (PtellDataBAsic.CheckPTelmentes)
            {
                modifyPtell(page, conn, PtellDataBAsic, FelvetelID, InputTextSimpleMegallapitAzon, InputTextSimpleEllatasAzon, InputTextSimpleMegszAzon, megszunt, DataTableFelfugg, postid);
            }
        }

        /// <summary>
        /// Chooses a tempready code from the PtellData flags, and the first match wins.
        /// TextInterfaceTaskID "1" gives 11, and TextWithoutInterfaceTaskID "1" or "2" gives 21 or
        /// 22. Otherwise CheckNyilatkozat gives 10, and CheckNyilatkozat2 together with
        /// CheckPTelmentes gives 30. Failing those, 3 is chosen when DataTableFelfugg has a
        /// matching row, and 0 when nothing matches. It returns the code after applying it.
        /// </summary>
        private static int modifyPtell(Page page, SqlConnection conn, PtellData PtellDataBAsic, string SelectedID, InputTextSimple InputTextSimpleMegallapitAzon, InputTextSimple InputTextSimpleEllatasAzon, InputTextSimple InputTextSimpleMegszAzon, bool Megszunt, DataTable DataTableFelfugg, string postid = null)
        {
            int tempready = 0;
            // Any exception during the selection, such as a null task id string, is swallowed
            // before any assignment runs, so tempready stays 0 and modifyPtellStatic is still
            // called.
            try
            {
                if (PtellDataBAsic.TextInterfaceTaskID.Equals("1"))
                {
                    tempready = 11;
                }
                else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("1"))
                {
                    tempready = 21;
                }
                else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("2"))
                {
                    tempready = 22;
                }
                else if (PtellDataBAsic.CheckNyilatkozat)
                {
                    tempready = 10;
                }
                else if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
                {
                    tempready = 30;
                }
                else if (DataTableFelfugg != null)
                {
                    // Selects rows whose SubReady is false and whose ElbirAzon is null or empty. A
                    // single such row is enough to yield 3.
                    var AllFinished = DataTableFelfugg.Select("SubReady=false AND (ElbirAzon IS NULL OR LEN(ElbirAzon)=0)");
                    if (AllFinished != null && AllFinished.Length > 0)
                    {
                        tempready = 3;
                    }
                }
            }
            catch (Exception) { }


            // SelectedID is passed as both SelectedID and PtelFelvetelID, so with a null postid
            // and a non-empty SelectedID, modifyPtellStatic takes its direct UPDATE branch. The
            // MegallapitAzon text goes in as ElbirAzon.
            modifyPtellStatic(conn, page, SelectedID, InputTextSimpleMegallapitAzon.Text, SelectedID, InputTextSimpleEllatasAzon.Text, InputTextSimpleMegszAzon.Text, PtellDataBAsic.CheckPTelmentes, Megszunt, tempready, postid);
            return tempready;
        }

        /// <summary>
        /// Builds at most one SQL batch for the PTELL row and runs it. extraWhere first holds a SET
        /// fragment for Ready, and the target row id comes from SelectedID or postid. For tempready
        /// 11, 21, 22 or 10 with a null postid, a fixed batch replaces whatever was built before.
        /// </summary>
        public static void modifyPtellStatic(SqlConnection conn, Page page, string SelectedID, string ElbirAzon, string PtelFelvetelID, string EllatasAzon, string MegszAzon, bool PTelmentes, bool CheckBoxMegszunt, int tempready, string postid)
        {
            string SqlQue = "";
            string tempPTellFelvetelID = "";
            bool NeedElbreHivas = false;
            // The default fragment keeps Ready unchanged. Each later condition that matches
            // overwrites it, so the last matching condition decides.
            string extraWhere = ",Ready=Ready";

            // An empty ElbirAzon resets Ready to 0 unless a later rule overrides it.
            if (string.IsNullOrWhiteSpace(ElbirAzon))
            {
                extraWhere = ",Ready=0";
            }

            // With both EllatasAzon and ElbirAzon filled, Ready moves from 0 or 201 to 1, from 207
            // to 7 and from 203 to 3, and other values stay.
            if (!string.IsNullOrWhiteSpace(EllatasAzon) && !string.IsNullOrWhiteSpace(ElbirAzon))
            {
                extraWhere = ",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 WHEN ISNULL(Ready,0)=201 THEN 1 WHEN ISNULL(Ready,0) = 207 THEN 7 WHEN ISNULL(Ready,0)=203 THEN 3 ELSE Ready END";
            }

            // Overrides the previous rule when the megszunt box is checked and MegszAzon is
            // filled. Ready=1 gives 9, while Ready=3 stays 3.
            if (!string.IsNullOrWhiteSpace(EllatasAzon) && !string.IsNullOrWhiteSpace(ElbirAzon) && CheckBoxMegszunt && !string.IsNullOrWhiteSpace(MegszAzon))
            {
                extraWhere = ",Ready=CASE WHEN Ready IS NOT NULL AND Ready=1 THEN 9 ELSE Ready END";
            }

            // With both ids empty and PTelmentes set, only a NULL Ready is turned into 0.
            if (string.IsNullOrWhiteSpace(EllatasAzon) && string.IsNullOrWhiteSpace(ElbirAzon) && PTelmentes)
            {
                extraWhere = ",Ready=isnull(Ready,0)";
            }

            // These three branches are tested last and override the rules above when both ids are
            // filled and PTelmentes is set. In each of them, a row whose OTranzicioNev starts with
            // PTLKER keeps Ready 1.
            if (!string.IsNullOrWhiteSpace(EllatasAzon) && !string.IsNullOrWhiteSpace(ElbirAzon) && CheckBoxMegszunt && string.IsNullOrWhiteSpace(MegszAzon) && PTelmentes)
            {
                extraWhere = ",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 WHEN ISNULL(Ready,0)=207 THEN 7 WHEN ISNULL(Ready,0)=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN 7 ELSE Ready END";
            }
            else if (!string.IsNullOrWhiteSpace(EllatasAzon) && !string.IsNullOrWhiteSpace(ElbirAzon) &&
                    (tempready == 4 || tempready == 5 || tempready == 6) && PTelmentes)
            {
                // For tempready 4, 5 or 6, a NULL or 0 Ready becomes 1 and Ready 1 becomes
                // tempready. For example, Ready=1 with tempready 5 gives 5.
                extraWhere = string.Format(",Ready=CASE WHEN Ready IS NULL OR Ready=0 THEN 1 WHEN Ready IS NOT NULL AND Ready=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN {0} ELSE Ready END", tempready);
            }
            else if (!string.IsNullOrWhiteSpace(EllatasAzon) && !string.IsNullOrWhiteSpace(ElbirAzon) && (tempready == 2 || tempready == 3) && PTelmentes)
            {
                // Follows the same pattern for tempready 2 or 3 and also turns 203 into 3. Ready=1
                // with tempready 3 gives 3.
                extraWhere = string.Format(",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 WHEN ISNULL(Ready,0)=203 THEN 3 WHEN ISNULL(Ready,0)=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN {0} ELSE Ready END", tempready);
            }

            if (postid == null) //nem post-ra hívjuk a ptell mentést
            {
                // The direct UPDATE appends extraWhere to its SET list. When PtelFelvetelID
                // differs from SelectedID, no UPDATE is built and the upsert below is used
                // instead.
                if (!string.IsNullOrEmpty(PtelFelvetelID) && PtelFelvetelID.Equals(SelectedID))
                {
                    SqlQue = string.Format("UPDATE PTELL SET FeladasDatum=getdate(),MegallapitAzon={1},KerelemID={2},EllatasAzon={3},MegszAzon={4}{5} WHERE FelvetelID={0}", SelectedID, "@ElbirAzon", "null", "@EllatasAzon", "@MegszAzon", extraWhere);
                }
                else
                {
                    NeedElbreHivas = true;
                }
                tempPTellFelvetelID = SelectedID;
            }
            else //post-ra hívtuk a ptell mentést
            {
                // A non-empty postid becomes the target FelvetelID. An empty postid leaves
                // tempPTellFelvetelID empty.
                if (!string.IsNullOrEmpty(postid))
                {
                    tempPTellFelvetelID = postid;
                }
            }

            // Here extraWhere is reused as the literal Ready value for the upsert. It is 1 when
            // both ids are filled, otherwise 0 with PTelmentes and NULL without it.
            if (!string.IsNullOrEmpty(postid) || NeedElbreHivas)
            {
                extraWhere = (PTelmentes) ? "0" : "null";
                if (!string.IsNullOrWhiteSpace(ElbirAzon) && !string.IsNullOrWhiteSpace(EllatasAzon))
                {
                    extraWhere = "1";
                }
                // With both ids empty and PTelmentes unset, no statement is built and SqlQue stays
                // empty.
                if ((!string.IsNullOrWhiteSpace(ElbirAzon) || !string.IsNullOrWhiteSpace(EllatasAzon)) || (PTelmentes))
                {
                    // The insert fills every listed column, but an existing row only gets Ready
                    // and FeladasDatum updated, so its ids stay as they were.
                    SqlQue = string.Format(@"
                        IF NOT EXISTS (SELECT 1 FROM PTELL WHERE FelvetelID={0})
                          INSERT INTO PTELL (FelvetelID,MegallapitAzon,KerelemID,EllatasAzon,MegszAzon,Ready,FeladasDatum) VALUES ({0},{1},{2},{3},{4},{5},getdate())
                        ELSE
                          UPDATE PTELL set Ready={5}, FeladasDatum=getdate() WHERE FelvetelID={0}", tempPTellFelvetelID, "@ElbirAzon", "null", "@EllatasAzon", "@MegszAzon", extraWhere);
                }
            }

            // The tempready 11, 21, 22 and 10 batches apply only without a postid, and they
            // replace any statement built above, so the extraWhere rules have no effect for them.
            if (tempready == 11 && postid == null)
            {
                // The child-table updates come first because their subqueries must read
                // PTELL.Ready before the PTELL update changes it. Within the PTELL UPDATE, every
                // CASE reads the old Ready. Values 52 to 59 drop by 50, 102 to 109 by 100, and so
                // on, so Ready=53 becomes 3, Ready=207 becomes 7, and 1, 51, 101, 201 and 301
                // become 0.
                SqlQue = string.Format(@"UPDATE EllFelulvizsgalat SET ElbirAzon=NULL,Subready=0 
                    WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 
                        AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
                    UPDATE EllSzunet SET ElbirAzon=NULL,Subready=0 
                    WHERE FelvetelID={0} AND ISNULL(SubReady,1)=0 
                        AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID={0}) IN (2,3,52,102,202,302,53,103,203,303);
                    UPDATE PTELL SET FeladasDatum=getdate()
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
                            OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))"
                    , SelectedID);
            }
            else if (tempready == 21 && postid == null)
            {
                // Performs the same reset as for 11, except that Ready becomes NULL for values in
                // the listed reset set and 1 for all others, so Ready=54 gives 1. Child rows get
                // SubReady NULL instead of 0. In both batches, a row with a NULL Ready is never
                // touched, and one with Ready 1, 51, 101, 201 or 301 is touched only while
                // OTranzicioNev is set and does not contain END.
                SqlQue = string.Format(@"UPDATE EllFelulvizsgalat SET ElbirAzon=NULL,Subready=NULL 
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
                            OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))"
                    , SelectedID);
            }
            else if (tempready == 22 && postid == null)
            {
                // Closes child rows first: matching EllFelulvizsgalat rows with an ElbirAzon and
                // HatJogero, and matching EllSzunet rows with an ElbirAzon and VegeJogero, get
                // SubReady 1. The COUNT checks below therefore already see them as closed. PTELL
                // changes only when one listed condition holds. For example, the 7/8 group gets
                // Ready 9 with OTranzicioNev 'PTLTOR-END'. Likewise, Ready=3 whose only open
                // EllSzunet row is closed here gets a count of 0, so it becomes Ready 1 with
                // OTranzicioNev NULL.
                SqlQue = string.Format(@"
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
                    ", SelectedID, "null");
            }
            else if (tempready == 10 && postid == null)
            {
                // Writes no column but OTRANZICIONEV, and only on rows matching the
                // JOVAHAGYASRA_VAR pattern.
                SqlQue = string.Format(@"UPDATE Ptell SET OTRANZICIONEV='NYILATKOZAT' WHERE FelvetelID={0} AND OTRANZICIONEV LIKE 'JOVAHAGYASRA_VAR'", SelectedID); //kilépéskor a nyilatkozat stack-ben kapott hibaüzenetet ne töröljem
            }

            // Nothing runs when no statement was built for a known row id.
            if (string.IsNullOrEmpty(SqlQue) && !string.IsNullOrEmpty(tempPTellFelvetelID))
            {
            }
            else
            {
                try
                {
                    // The batch runs only when the EllFelvetel row for tempPTellFelvetelID has
                    // EllFormaID 17001 or 17002. The first column of the first row is compared as
                    // a string.
                    string selformaid = string.Format(@"SELECT EllFormaID FROM EllFelvetel WHERE FelvetelID={0}", tempPTellFelvetelID);
                    var DataTableFormaID = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, selformaid, null, null, true);
                    // All three parameters are always sent, although the fixed batches for
                    // tempready 11, 21, 22 and 10 do not use them. Null texts become empty strings
                    // rather than NULL, and trailing spaces are trimmed, whereas savePTELLStatic
                    // stores blanks as DBNull.
                    if (DataTableFormaID != null && DataTableFormaID.Count > 0)
                        if (new string[] { "17001", "17002" }.Contains(DataTableFormaID[0][0].ToString()))
                            DBFuncs.execSqlcon(conn, SqlQue, new SqlParameter[]
                            {
                                new SqlParameter("@ElbirAzon", (object)ElbirAzon?.TrimEnd() ?? ""),
                                new SqlParameter("@EllatasAzon", (object)EllatasAzon?.TrimEnd() ?? ""),
                                new SqlParameter("@MegszAzon", (object)MegszAzon?.TrimEnd() ?? "")
                            });
                }
                catch (Exception e3)
                {
                    // Errors are rethrown only when IsAdminStatic returns true for the page.
                    // Otherwise they are discarded and the method returns normally.
                    if (IsAdminStatic(page)) throw e3;
                }
            }
        }

        private static string nullOrValue(string text)
        {
            return text.TrimEnd();
        }

    }
}
