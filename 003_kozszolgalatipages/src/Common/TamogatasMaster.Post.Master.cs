/*
 * Saves a benefit form and keeps its PTELL tracking row in step with it. OnPost first fills in a
 * missing issue date, opens one connection and runs the before-save hook and validation. It then
 * inserts the application row, and for a granted benefit also the EllFelvetel row in the same
 * batch. Next it saves the master control's sub-tables and calls ModifyPtl with the new IDs.
 * ModifyPtl builds a single SQL batch for PTELL and its child tables from the decision identifiers
 * and the PtellDataBAsic flags. The new ID is handed to other code through
 * Session[WinIKSZ.SESSION_POSTEDNEWID]. A checkbox handler warns when closing a migration lacks
 * the identifier or the dates it needs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Linq;
using kozszolgalati;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        private void ModifyPtl(SqlConnection con, bool IsUpdate, string kerelemid, string felvetelid)
        {
            // The FelvetelID takes priority; the KerelemID keys the PTELL row only while no
            // FelvetelID exists yet. Example: kerelemid "12" with felvetelid "34" gives
            // FelvetelID=34.
            string xid = string.IsNullOrEmpty(felvetelid) ? kerelemid :  felvetelid;
            // Only one of two fixed column names can come out of this, so it is safe to format it
            // into the SQL text, while the ID value itself is sent as a parameter.
            string xname = string.IsNullOrEmpty(felvetelid) ? "KerelemID" :  "FelvetelID";


            // Read once here and used in four places: the starting Ready value, the Ready fragment
            // when no identifiers are filled in, the guard on the upsert branch, and the type-30
            // test.
            bool ptlMentes = PtellDataBAsic.CheckPTelmentes;
            bool megszunt = GraphicalCheckBoxMegszunt.Checked;

            // The four identifiers are read as typed. The checks below use TrimEnd, so a value
            // made only of spaces counts as empty.
            string strElbirAzon = ((TextBox)InputTextSimpleEllatasAzon.GetTextBoxDB).Text;
            string strMegallapAzon = ((TextBox)InputTextSimpleMegallapito.GetTextBoxDB).Text;
            string strElutasAzon = ((TextBox)InputTextSimpleElutAzon.GetTextBoxDB).Text;
            string strMegszAzon = ((TextBox)InputTextSimpleMegszunteto.GetTextBoxDB).Text;

            // A new PTELL row starts with Ready 1 once a decision identifier exists next to the
            // EllatasAzon. Otherwise it starts with 0 when saving is enabled in PtellDataBAsic,
            // and with NULL when it is not.
            var ptlAz = ptlMentes ? "0" : "null";
            // Example: MegallapAzon "M1" with EllatasAzon "E1" gives "1". MegallapAzon "M1" with
            // an empty EllatasAzon leaves "0" or "null".
            if (strMegallapAzon.TrimEnd().Length > 0 && strElbirAzon.TrimEnd().Length > 0)
            {
                ptlAz = "1";
            }
            else if (strElutasAzon.TrimEnd().Length > 0 && strElbirAzon.TrimEnd().Length > 0)
            {
                ptlAz = "1";
            }

            // Priority of the update type: task 11, then 21 or 22, then declaration 10, then
            // migration closing 30, then open review (4, 5 or 6) or break (2 or 3) rows. A break
            // row found later overrides a review row found earlier.
            int updateTipus = 0;
            // On an insert, updateTipus stays 0, so none of the type-driven branches below can run
            // and only the upsert branch remains.
            if (IsUpdate)
            {
                // An exception thrown while reading the flags or the tables is swallowed here.
                // updateTipus then keeps whatever value it had reached.
                try
                {
                    // The task IDs are compared as the strings "1" and "2", not as numbers.
                    if (PtellDataBAsic.TextInterfaceTaskID.Equals("1"))
                    {
                        updateTipus = 11;
                    }
                    else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("1"))
                    {
                        updateTipus = 21;
                    }
                    else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("2"))
                    {
                        updateTipus = 22;
                    }
                    else if (PtellDataBAsic.CheckNyilatkozat)
                    {
                        // Type 10 is reached only when neither task ID is set.
                        updateTipus = 10;
                    }
                    else if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
                    {
                        // This is the same pair of flags that the migration checkbox handler
                        // checks before it shows its warnings.
                        updateTipus = 30;
                    }
                    else
                    {
                        // A null table skips the review check, and the break check below still
                        // runs.
                        DataTable dt = TempControlEllFelulvizsgalat.getDataTable();
                        if (dt != null)
                        {
                            // Only child rows that are not yet ready and have no ElbirAzon count
                            // as open changes to report.
                            DataRow[] rows = dt.Select("SubReady=false AND (ElbirAzon IS NULL OR LEN(ElbirAzon)=0)");
                            if (rows != null && rows.Length > 0 )
                            {
                                updateTipus = 4;
                                try
                                {
                                    // Only the first matching row decides the type: PTLFELU gives
                                    // 5, PTLFELE gives 6, and any other value keeps 4.
                                    if (rows[0]["UGYLETTIPUS"].ToString().Equals("PTLFELU"))
                                    {
                                        updateTipus = 5;
                                    }
                                    if (rows[0]["UGYLETTIPUS"].ToString().Equals("PTLFELE"))
                                    {
                                        updateTipus = 6;
                                    }
                                }
                                catch (Exception)
                                {
                                    // When the type column cannot be read, the whole update type
                                    // falls back to 0, not to 4.
                                    updateTipus = 0;
                                }
                            }
                        }

                        // The break table is read even when review rows were found, so a pending
                        // break replaces a pending review.
                        DataTable dtSzunet = TempControlSzunet.getDataTable();
                        if (dtSzunet != null)
                        {
                            DataRow[] rows = dtSzunet.Select("SubReady=false AND (ElbirAzon IS NULL OR LEN(ElbirAzon)=0)");
                            if (rows != null && rows.Length > 0)
                            {
                                updateTipus = 2;
                                try
                                {
                                    // A true SzunetelesVagyFelFuggesztes gives 3 and false gives
                                    // 2. A value that Convert.ToBoolean cannot handle, such as
                                    // DBNull, throws and goes to the catch below.
                                    if (Convert.ToBoolean(rows[0]["SzunetelesVagyFelFuggesztes"]))
                                    {
                                        updateTipus = 3;
                                    }
                                }
                                catch (Exception)
                                {
                                    // This resets the type to 0 even if the review check above had
                                    // already set 4, 5 or 6.
                                    updateTipus = 0;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }


            // The default keeps Ready unchanged, so the UPDATE text always has a valid SET
            // fragment.
            string setReady = ",Ready=Ready";

            // Example: EllatasAzon "E1" with an empty MegallapAzon and ElutasAzon "R1" still
            // qualifies, because the two decision identifiers are tested joined together.
            if (strElbirAzon.TrimEnd().Length > 0 && (strMegallapAzon.TrimEnd() + strElutasAzon.TrimEnd()).Length > 0)
            {
                // Once a decision exists, unsent or waiting states move on: 0 and 201 go to 1, 207
                // to 7, 203 to 3.
                setReady = @",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 
                                      WHEN ISNULL(Ready,0)=201 THEN 1 
                                      WHEN ISNULL(Ready,0)=207 THEN 7 
                                      WHEN ISNULL(Ready,0)=203 THEN 3 ELSE Ready END";
            }

            // Termination takes over from the rule above. It turns only Ready 1 into 9, and needs
            // the termination checkbox and its identifier.
            if (strElbirAzon.TrimEnd().Length > 0 & megszunt && strMegszAzon.TrimEnd().Length > 0)
            {
                // A NULL Ready becomes 9 inside the test, does not equal 1, and so stays NULL.
                setReady = @",Ready=CASE WHEN ISNULL(Ready,9)=1 THEN 9 ELSE Ready END";
            }

            // When saving is enabled, the fragments below take the place of any fragment chosen
            // above. If none of their conditions match, the earlier choice stays.
            if (ptlMentes)
            {
                if (strElbirAzon.TrimEnd().Length == 0 && strMegallapAzon.TrimEnd().Length == 0)
                {
                    // With no identifiers filled in, a NULL Ready is only initialised to 0 and
                    // other values are left alone.
                    setReady = @",Ready=CASE WHEN Ready IS NULL THEN 0 ELSE Ready END";
                }
                else if (strElbirAzon.TrimEnd().Length > 0 && strMegallapAzon.TrimEnd().Length > 0 && megszunt && strMegszAzon.TrimEnd().Length == 0)
                {
                    // A row that is already granted and not inside a PTLKER transaction moves to
                    // state 7 when the termination checkbox is set without an identifier.
                    setReady = @",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 
                                          WHEN ISNULL(Ready,9)=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN 7 ELSE Ready END";
                }
                else
                {
                    // Example: a row at Ready 1 outside a PTLKER transaction, with updateTipus 5,
                    // is written as 5. A row at 0 becomes 1, and any other value is kept.
                    if (strElbirAzon.TrimEnd().Length > 0 && strMegallapAzon.TrimEnd().Length > 0 && (updateTipus == 4 || updateTipus == 5 || updateTipus == 6))
                    {
                        setReady = string.Format(@",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 
                                          WHEN ISNULL(Ready,9)=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN {0} ELSE Ready END", updateTipus);
                    }
                    else if (strElbirAzon.TrimEnd().Length > 0 && strMegallapAzon.TrimEnd().Length > 0 && (updateTipus == 2 || updateTipus == 3))
                    {
                        // This has the same shape as the review case, but it writes break state 2
                        // or 3 in place of 1.
                        setReady = string.Format(@",Ready=CASE WHEN ISNULL(Ready,0)=0 THEN 1 
                                          WHEN ISNULL(Ready,9)=1 AND ISNULL(OTranzicioNev,'') NOT LIKE 'PTLKER%' THEN {0} ELSE Ready END", updateTipus);
                    }
                }
            }

            // This stays empty when no branch applies, and the method then returns before opening
            // any command.
            string updatesql = "";

            // Only the transaction name is switched, from the waiting value to NYILATKOZAT. Ready
            // and the identifiers are left as they are.
            if (updateTipus == 10 && IsUpdate)
            {
                updatesql = string.Format("UPDATE Ptell SET OTRANZICIONEV='NYILATKOZAT' WHERE {0}=@XID AND OTRANZICIONEV LIKE 'JOVAHAGYASRA_VAR';", xname);
            }
            else if (updateTipus == 30 && IsUpdate && !string.IsNullOrEmpty(felvetelid))
            {
                // The filter asks for an existing MegallapitAzon only when the form supplies none
                // to fill it with.
                string addon = ""; string ho = "AND LEN(ISNULL(MegallapitAzon,''))>0";
                // MegallapAzon is preferred as the value to fill with, and EllatasAzon is used
                // only when MegallapAzon is empty. Either one fills only a blank MegallapitAzon.
                if (strMegallapAzon.TrimEnd().Length > 0)
                {
                    addon += ",MegallapitAzon=CASE WHEN LEN(ISNULL(MegallapitAzon,''))=0 THEN @MegallapAzon ELSE MegallapitAzon END";
                    ho = "";
                }
                else if (strElbirAzon.TrimEnd().Length > 0)
                {
                    addon += ",MegallapitAzon=CASE WHEN LEN(ISNULL(MegallapitAzon,''))=0 THEN @ElbirAzon ELSE MegallapitAzon END";
                    ho = "";
                }

                // The closing statement for migration applies only when the decision is both
                // issued and final in EllFelvetel.
                updatesql = string.Format(@"
                        UPDATE Ptell 
                            SET OTRANZICIONEV=NULL,READY=1,MigrAzon=NULL {0}
                        FROM PTELL P
                        LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID 
                        WHERE P.FelvetelID=@FelvetelID AND LEN(ISNULL(EllatasAzon,''))>0 {1} AND F.Kiadmanyozasdatuma IS NOT NULL AND F.HatJogero IS NOT NULL;"
                , addon, ho);

            }
            else if (updateTipus == 11 && IsUpdate)
            {

                // With only a KerelemID, no child rows are touched and just the PTELL row is
                // reset.
                if (!string.IsNullOrEmpty(felvetelid))
                {
                    // The child rows are reopened before PTELL is rewritten, because each subquery
                    // reads the PTELL Ready value as it is before that statement changes it.
                    updatesql += @"UPDATE EllFelulvizsgalat SET ElbirAzon=NULL,Subready=0 
                          WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0 
                            AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID=@FelvetelID) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
                          UPDATE EllSzunet SET ElbirAzon=NULL,Subready=0 
                          WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0 
                            AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID=@FelvetelID) IN (2,3,52,102,202,302,53,103,203,303);";
                }


                // Rolls the row back one step: Ready 1, 51, 101, 201 and 301 return to 0, and a
                // value just above a base of 50, 100, 200 or 300 loses that base, so 207 becomes
                // 7. The register identifiers for those states are cleared with it.
                updatesql += string.Format(@"UPDATE PTELL SET FeladasDatum=getdate()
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
                        WHERE {0}=@XID 
                            AND ( (ISNULL(Ready,1) NOT IN (1,51,101,201,301))
                                OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'));"
                    , xname);
            }
            else if (updateTipus == 21 && IsUpdate)
            {

                // Type 21 clears the same child rows as type 11, but it sets their SubReady to
                // NULL in place of 0.
                if (!string.IsNullOrEmpty(felvetelid))
                {
                    updatesql += @"UPDATE EllFelulvizsgalat SET ElbirAzon=NULL,Subready=NULL 
                        WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0 
                            AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID=@FelvetelID) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
                        UPDATE EllSzunet SET ElbirAzon=NULL,Subready=NULL 
                        WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0 
                            AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID=@FelvetelID) IN (2,3,52,102,202,302,53,103,203,303);";
                }

                // Unlike type 11, Ready is not rolled back one step. Example: Ready 101 becomes
                // NULL and Ready 207 becomes 1. The WHERE clause passes over rows already at 1 or
                // its offsets unless they sit in a transaction that has not ended.
                updatesql += string.Format(@"UPDATE PTELL SET FeladasDatum=getdate()  
                            ,IOFeldolgAzon=NULL, IOUgyletAzon=NULL, IOEllatasAzon=NULL, IOFeladatID=NULL, OTranzicioNev=NULL, ErrorID=NULL  
                            ,Ready=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE 1 END
                            ,EllatasAzon=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE EllatasAzon END
                            ,UgyAzon=CASE WHEN ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) THEN NULL ELSE UgyAzon END
                            ,MegallapitAzon=CASE WHEN ISNULL(Ready,9) IN (1,51,101,201,301) THEN NULL ELSE MegallapitAzon END
                            ,ElutasitasAzon=CASE WHEN ISNULL(Ready,9) IN (1,51,101,201,301) THEN NULL ELSE ElutasitasAzon END
                            ,MegszAzon=CASE WHEN ISNULL(Ready,9) IN (7,8,57,107,207,307,58,108,208,308) THEN NULL ELSE MegszAzon END
                        WHERE {0}=@XID 
                            AND ((ISNULL(Ready,1) NOT IN (1,51,101,201,301))
                                OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'));"
                    , xname);
            }
            else if (updateTipus == 22 && IsUpdate)
            {

                // The decision type is read from the still open review row before the child rows
                // are closed, because closing them would take that row out of this filter.
                if (!string.IsNullOrEmpty(felvetelid))
                {
                    // Child rows are closed with SubReady=1 first, so the NOT EXISTS tests on open
                    // child rows in the PTELL update that follows already see them as closed.
                    updatesql += @"DECLARE @FeluDontes NVARCHAR(MAX);
                        SELECT @FeluDontes=ISNULL(DONTES_TIPUSA,'') FROM EllFelulvizsgalat WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0;
                        ";
                    // A child row is closed only if it has an ElbirAzon and a final date:
                    // HatJogero for reviews, VegeJogero for breaks. Rows that lack either stay
                    // open and block the PTELL update below.
                    updatesql += @"UPDATE EllFelulvizsgalat SET Subready=1 
                        WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0 AND LEN(ISNULL(ElbirAzon,''))>0 AND HatJogero IS NOT NULL
                            AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID=@FelvetelID) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306);
                        UPDATE EllSzunet SET Subready=1 
                        WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0 AND LEN(ISNULL(ElbirAzon,''))>0 AND VegeJogero IS NOT NULL
                            AND (SELECT ISNULL(Ready,9) FROM PTELL WHERE FelvetelID=@FelvetelID) IN (2,3,52,102,202,302,53,103,203,303);";

                    // Example: Ready 204 with @FeluDontes 'M' becomes 9 with PTLTOR-END, while any
                    // other decision gives 1 and a NULL name. If no open review row existed,
                    // @FeluDontes stays NULL, LIKE 'M' is not true, and the ELSE value 1 applies.
                    updatesql += @"UPDATE PTELL SET FeladasDatum=getdate()  
                            ,IOFeldolgAzon=NULL, IOUgyletAzon=NULL, IOEllatasAzon=NULL, IOFeladatID=NULL, ErrorID=NULL  
                            ,Ready=
                                CASE WHEN ISNULL(Ready,1) IN (0,1,2,3,50,100,200,300,51,101,201,301,52,102,202,302,53,103,203,303) THEN 1
                                     WHEN ISNULL(Ready,1) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND @FeluDontes LIKE 'M' THEN 9
                                     WHEN ISNULL(Ready,1) IN (7,8,57,107,207,307,58,108,208,308) THEN 9
                                     ELSE 1 END
                            ,OTranzicioNev=
                                CASE WHEN ISNULL(Ready,1) IN (0,1,2,3,50,100,200,300,51,101,201,301,52,102,202,302,53,103,203,303) THEN NULL
                                     WHEN ISNULL(Ready,1) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND @FeluDontes LIKE 'M' THEN 'PTLTOR-END'
                                     WHEN ISNULL(Ready,1) IN (7,8,57,107,207,307,58,108,208,308) THEN 'PTLTOR-END'
                            ELSE NULL END                            
                        WHERE FelvetelID=@FelvetelID 
                            AND ((ISNULL(Ready,1) NOT IN (1,51,101,201,301))
                                OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))
                            AND ( 
                                   (ISNULL(Ready,9) IN (2,3,52,102,202,302,53,103,203,303) AND NOT EXISTS(SELECT 1 FROM EllSzunet WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0) ) 
                                OR (ISNULL(Ready,9) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND NOT EXISTS(SELECT 1 FROM EllFelulvizsgalat WHERE FelvetelID=@FelvetelID AND ISNULL(SubReady,1)=0) )
                                OR (ISNULL(Ready,9) IN (7,8,57,107,207,307,58,108,208,308) AND LEN(ISNULL(MegszAzon,''))>0 AND EXISTS(SELECT 1 FROM EllFelvetel WHERE FelvetelID=@FelvetelID AND Megsz_HatJogero IS NOT NULL))
                                OR (ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) AND LEN(ISNULL(EllatasAzon,''))>0 AND LEN(ISNULL(MegallapitAzon,''))>0 AND EXISTS(SELECT 1 FROM EllFelvetel WHERE FelvetelID=@FelvetelID AND HatJogero IS NOT NULL)) 
                            );
                        ";
                }
                else
                {
                    // Without a FelvetelID only a bare application row matches, and it is checked
                    // against the application's own final date.
                    updatesql += @"UPDATE PTELL SET FeladasDatum=getdate()  
                            ,IOFeldolgAzon=NULL, IOUgyletAzon=NULL, IOEllatasAzon=NULL, IOFeladatID=NULL, ErrorID=NULL  
                            ,Ready=
                                CASE WHEN ISNULL(Ready,1) IN (0,1,2,3,50,100,200,300,51,101,201,301,52,102,202,302,53,103,203,303) THEN 1
                                     WHEN ISNULL(Ready,1) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND (SELECT ISNULL(DONTES_TIPUSA,'') FROM EllFelulvizsgalat WHERE FelvetelID=@KerelemID AND ISNULL(SubReady,1)=0) LIKE 'M' THEN 9
                                     WHEN ISNULL(Ready,1) IN (7,8,57,107,207,307,58,108,208,308) THEN 9
                                     ELSE 1 END
                            ,OTranzicioNev=
                                CASE WHEN ISNULL(Ready,1) IN (0,1,2,3,50,100,200,300,51,101,201,301,52,102,202,302,53,103,203,303) THEN NULL
                                     WHEN ISNULL(Ready,1) IN (4,5,6,54,104,204,304,55,105,205,305,56,106,206,306) AND (SELECT ISNULL(DONTES_TIPUSA,'') FROM EllFelulvizsgalat WHERE FelvetelID=@KerelemID AND ISNULL(SubReady,1)=0) LIKE 'M' THEN 'PTLTOR-END'
                                     WHEN ISNULL(Ready,1) IN (7,8,57,107,207,307,58,108,208,308) THEN 'PTLTOR-END'
                            ELSE NULL END                            
                        WHERE FelvetelID IS NULL AND KerelemID=@KerelemID
                            AND ((ISNULL(Ready,1) NOT IN (1,51,101,201,301))
                                OR (ISNULL(Ready,0) IN (1,51,101,201,301) AND OTranzicioNev IS NOT NULL AND OTranzicioNev NOT LIKE '%END%'))
                            AND  
                                (ISNULL(Ready,9) IN (0,1,50,100,200,300,51,101,201,301) AND LEN(ISNULL(EllatasAzon,''))>0 AND LEN(ISNULL(MegallapitAzon,''))>0 AND EXISTS(SELECT 1 FROM EllKerelem WHERE KerelemID=@KerelemID AND JogeroreEmelkedesDatuma IS NOT NULL)) ;
                        ";
                }
            }
            else if ((strMegallapAzon.TrimEnd().Length > 0 || strElbirAzon.TrimEnd().Length > 0) || ptlMentes)
            {
                // ha vmelyik ki van toltve akkor updatolja, insertalja, ha ures akkor ne csinaljon semmit
                if (!string.IsNullOrEmpty(felvetelid))
                {
                    // An upsert keyed by FelvetelID. The insert uses the computed starting Ready
                    // value, and the update uses the setReady fragment.
                    updatesql = string.Format(@"
                        IF NOT EXISTS (SELECT 1 FROM PTELL WHERE FelvetelID=@FelvetelID)
                        INSERT INTO PTELL (FeladasDatum,FelvetelID,KerelemID,EllatasAzon,MegallapitAzon,MegszAzon,Ready) 
                            VALUES (getdate(),@FelvetelID,@KerelemID,@ElbirAzon,@MegallapAzon,@MegszAzon,{0})
                        ELSE
                        UPDATE PTELL SET FeladasDatum=getdate(),EllatasAzon=@ElbirAzon,MegallapitAzon=@MegallapAzon,MegszAzon=@MegszAzon
                        {1} 
                        WHERE FelvetelID=@FelvetelID;"
                    , ptlAz, setReady);
                }               
                else if (IsElutasitva)
                {
                    // A rejected application has no FelvetelID, so the row is keyed by KerelemID.
                    // An existing Ready is kept, and ptlAz only fills it when it is NULL.
                    updatesql = string.Format(@"
                        IF NOT EXISTS (SELECT 1 FROM PTELL WHERE KerelemID=@KerelemID)
                        INSERT INTO PTELL (FeladasDatum,KerelemID,EllatasAzon,ElutasitasAzon,Ready)
                        VALUES (getdate(),@KerelemID,@ElbirAzon,@ElutasAzon,{0})
                        ELSE
                        UPDATE PTELL SET FeladasDatum=getdate(),EllatasAzon=@ElbirAzon,ElutasitasAzon=@ElutasAzon,Ready=ISNULL(Ready,{0})
                        WHERE KerelemID=@KerelemID;"
                    , ptlAz);
                }
            }

            // No statement was built: no identifiers, saving not enabled, and no update type that
            // applies.
            if (updatesql.Length == 0)
            {
                // This return happens before any parameters are built or any command runs.
                return;
            }

            // Not run when called from OnPost, which always passes false.
            if(IsUpdate)
            {
                // On updates, lowers any Ready value from 200 to 399 by 200, after the statements
                // above, so 203 becomes 3 and 305 becomes 105.
                updatesql += string.Format("UPDATE PTELL SET Ready=Ready-200 FROM PTELL WHERE {0}=@XID AND Ready IS NOT NULL AND Ready BETWEEN 200 AND 399 "
                , xname);

            }

            // The statement runs only for benefit forms accepted by PtellData.TrueElformaID; for
            // other forms the built SQL is dropped.
            if (PtellData.TrueElformaID(this.EllFormaID))
            {
                // All seven parameters are sent even when the statement uses only some of them.
                // Empty values travel as DBNull.
                SqlParameter[] ptlParams = new SqlParameter[]
                {
                    new SqlParameter("@XID", ValueOrNull(xid)),
                    new SqlParameter("@FelvetelID", ValueOrNull(felvetelid)),
                    new SqlParameter("@KerelemID", ValueOrNull(kerelemid)),
                    new SqlParameter("@ElbirAzon", ValueOrNull(strElbirAzon)),
                    new SqlParameter("@MegallapAzon", ValueOrNull(strMegallapAzon)),
                    new SqlParameter("@ElutasAzon", ValueOrNull(strElutasAzon)),
                    new SqlParameter("@MegszAzon", ValueOrNull(strMegszAzon))
                };
                // The whole batch goes in one call on the shared connection, so its statements run
                // in the order they were added.
                DBFuncs.execSqlcon(con, updatesql, ptlParams, CommandType.Text, MyMasterPage.TextAdmin);
            }
        }

        /// <summary>
        /// Any value that is not blank is returned unchanged, trailing spaces included, even though
        /// the checks above trim them.
        /// </summary>
        private static object ValueOrNull(string value)
        {
            // Empty or whitespace-only input is stored as NULL, so the LEN(ISNULL(...)) tests in
            // the SQL treat it as missing.
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Only shows a message; the checkbox stays set and nothing is saved. The first missing
        /// item, in the order identifier, issue date, final date, is the only one reported.
        /// </summary>
        private void CheckBoxMigrNyilatkozat_CheckedChanged(object sender, EventArgs e)
        {
            if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
            {
                // This reads the control's Text property, not the inner text box that ModifyPtl
                // reads through GetTextBoxDB.
                if (InputTextSimpleEllatasAzon.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy legyen ellátásazonosító", "450");

                }
                else if (InputDateKiadmanyozasdatuma.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy a megállapítás kiadmányozva legyen", "450");
                }
                else if (InputDateHatJogero.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy a megállípítás végleges legyen", "450");
                }
            }
        }

        /// <summary>
        /// The returned PostID is dropped here.
        /// </summary>
        protected void OnPost(object sender, EventArgs e)
        {
            OnPost(false);
        }

        /// <summary>
        /// Passing mustCheck true skips BeforePost, because the condition short-circuits. dontClose
        /// is only handed on to MyMasterControl.Post.
        /// </summary>
        private PostID OnPost(bool mustCheck = false, bool dontClose = false)
        {
            string PostFelvetelID = null;
            string PostKerelemID = null;

            // A missing issue date defaults to now before validation and saving.
            if(string.IsNullOrEmpty(InputDateKelte.Text))
            {
                InputDateKelte.Text = (DateTime.Now).ToStr(true, false);
            }

            // The using block disposes the connection on every path out, including after a caught
            // exception.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // One connection is shared by every step of the save, including the before and
                // after hooks.
                if (con.State != ConnectionState.Open) con.Open();

                // The before-save hook runs before validation, so it also runs for saves that
                // BeforePost then refuses.
                if (OnPlusSaveBefore != null)
                {
                    OnPlusSaveBefore(con);
                }

                if (mustCheck || BeforePost(con, MasterControl.StateName.NEWMODE))
                {
                   
                    try
                    {
                        // Done before any insert, so the KozGyogy control's temporary table is
                        // prepared while the connection is still unused by the save.
                        if (IsKozGyogy)
                        {
                            KozgyogyControlMain.setTempTable(MyMasterControl, MyMasterPage);                           
                        }

                        if (IsMegallapitva)
                        {
                            // SetLejarat runs before the insert commands are built from the field
                            // lists.
                            SetLejarat(con);

                            // For a granted benefit, both inserts are sent in one batch so the
                            // EllFelvetel row can take the new KerelemID through SCOPE_IDENTITY().
                            SqlCommand cmd = DataBase_Func.InsertSQlCommand("EllKerelem", this.Page.User.Identity.Name, "", "", KerelemField.ToList(), SelectedPanel);
                            SqlCommand cmd2 = DataBase_Func.InsertSQlCommand("EllFelvetel", this.Page.User.Identity.Name, "", "", EllatasFields.ToList(), SelectedPanel);

                            // SCOPE_IDENTITY() at this point in the batch returns the identity
                            // from the EllKerelem insert just before it, which becomes the foreign
                            // key of the new EllFelvetel row.
                            cmd2.CommandText = cmd2.CommandText.Replace("@KerelemID", "SCOPE_IDENTITY()");


                            List<SqlParameter> Params = new List<SqlParameter>();
                            // Parameters must be detached from their own commands before they can
                            // be added to one shared list. Duplicate names from the second command
                            // are skipped.
                            while (cmd2.Parameters.Count > 0)
                            {
                                // The @KerelemID parameter is dropped because the text no longer
                                // refers to it.
                                if (!cmd2.Parameters[0].ParameterName.Equals("@KerelemID"))
                                { 
                                    Params.Add(cmd2.Parameters[0]);
                                }
                                cmd2.Parameters.Remove(cmd2.Parameters[0]);
                            }

                            while(cmd.Parameters.Count > 0)
                            {
                                // For a name that both commands share, the EllFelvetel value added
                                // first is kept and the EllKerelem one is discarded.
                                var ss = Params.Where(item => item.ParameterName.Equals(cmd.Parameters[0].ParameterName));
                                if (ss == null || ss.Count() == 0)
                                {
                                    Params.Add(cmd.Parameters[0]);
                                }
                                cmd.Parameters.Remove(cmd.Parameters[0]);
                            }

                            // The batch returns "kerelemID;felvetelID", read from SCOPE_IDENTITY()
                            // after each insert. Example: "120;87".
                            string ColumTit = string.Format(@"DECLARE @KERELEMANDFELVETELID VARCHAR(41); 
                                                {0} 
                                                SET @KERELEMANDFELVETELID=CONVERT(varchar(20), SCOPE_IDENTITY()) 
                                                {1}
                                                SET @KERELEMANDFELVETELID=@KERELEMANDFELVETELID+';'+CONVERT(varchar(20), SCOPE_IDENTITY());
                                                SELECT @KERELEMANDFELVETELID", cmd.CommandText, cmd2.CommandText);

                            // Cleared so that a stale ID left in the session from an earlier save
                            // is not read as this one.
                            this.Page.Session[WinIKSZ.SESSION_POSTEDNEWID] = null;
                            string vsp = DBFuncs.getValueFromSqlCon<string>
                                    (con, ColumTit, Params.ToArray(), "COLUMN1");

                            // Example: "120;87" gives PostKerelemID "120" and PostFelvetelID "87".
                            // Any exception from the batch or this parsing is caught by the outer
                            // handler, so no sub-tables are saved.
                            string[] xid = vsp.Split(new char[] { ';' });
                            PostKerelemID = xid[0];
                            PostFelvetelID = xid[1];

                        }
                        else
                        {

                            // The non-granted path inserts only the application row, through a
                            // different helper that writes to the session itself.
                            DataBase_Func.InsertDBPlus(con, this.Page, "EllKerelem", null, KerelemField.ToList(), null, false, SelectedPanel);
                            // For a non-granted save, the new KerelemID is read back from the
                            // session value set by InsertDBPlus.
                            PostKerelemID = (this.Session[WinIKSZ.SESSION_POSTEDNEWID] ?? "").ToString();
                           
                        }

                       

                        try
                        {
                            if (IsMegallapitva)
                            {
                                if (!string.IsNullOrEmpty(PostFelvetelID))
                                {
                                    // After this, the session holds the FelvetelID for a granted
                                    // benefit and the KerelemID for a rejected one, and other code
                                    // that reads it sees the matching record.
                                    this.Page.Session[WinIKSZ.SESSION_POSTEDNEWID] = PostFelvetelID;
                                    if (IsKozGyogy)
                                    {
                                        KozgyogyControlMain.SetPostID(MyMasterControl, PostFelvetelID);
                                    }

                                    if (OnSaveBeforeTemp != null)
                                    {
                                        // The hook's second and third arguments carry the
                                        // KerelemID and FelvetelID, and only one of them is set on
                                        // each path.
                                        OnSaveBeforeTemp(null, null, int.Parse(PostFelvetelID));
                                    }
                                     
                                    // Sub-table data is saved on the same connection only after
                                    // the session and the hook hold the new ID.
                                    MyMasterControl.setPostData(con);
                                }
                            }
                            else if (IsElutasitva)
                            {
                                this.Page.Session[WinIKSZ.SESSION_POSTEDNEWID] = PostKerelemID;

                                if (OnSaveBeforeTemp != null)
                                {
                                    OnSaveBeforeTemp(null, int.Parse(PostKerelemID), null);
                                }

                                MyMasterControl.setPostData(con);
                            }
                           
                            // Runs after the sub-tables are saved, with IsUpdate false, so none of
                            // the reset branches or the 200-offset step apply.
                            ModifyPtl(con, false, PostKerelemID, PostFelvetelID);

                            // dontClose reaches the master control here and is not used anywhere
                            // else in this method.
                            MyMasterControl.Post(false,false,null, dontClose) ;

                            // Nullable ints keep a missing ID as null for the after-save hook, in
                            // place of failing int.Parse on an empty string.
                            int? fPost = null; int? fPostK = null;
                            if (!string.IsNullOrEmpty(PostFelvetelID))
                            {
                                // AfterPost runs only when an EllFelvetel row was created.
                                AfterPost(con, PostFelvetelID, true);
                                fPost = int.Parse(PostFelvetelID);
                            }
                            if (!string.IsNullOrEmpty(PostKerelemID))
                            {
                                fPostK = int.Parse(PostKerelemID);
                            }

                            if (OnPlusSaveAfter != null)
                            {
                                OnPlusSaveAfter(con, fPostK, fPost);
                            }


                          
                            // The success message is reached only when every step above has
                            // completed without throwing.
                            MyMasterPage.setLBLMessage(Constants.SIKERES_MENTES, false);

                        }
                        catch (Exception ex)
                        {
                            // A failure in this inner block cancels the master control's pending
                            // changes. The rows inserted above are not removed here.
                            MyMasterControl.Cancel(false, true);
                            // The message says that saving the sub-tables of the main form failed.
                            // The exception details are shown alongside it.
                            MyMasterPage.SetExceptionLabel(ex, "A fő felülethez tartozó altáblák mentése nem sikerült!");
                        }


                    }
                    catch (Exception exc)
                    {
                        // Errors from the inserts land here and skip the sub-table save, ModifyPtl
                        // and the hooks.
                        MyMasterPage.SetExceptionLabel(exc);
                    }

                }
            }

          

            // When the save fails or is refused, both IDs in the result stay null.
            return new PostID(PostKerelemID, PostFelvetelID);
        }


        /// <summary>
        /// Forwards the event to the OnUpdate overload, passing false.
        /// </summary>
        protected void OnUpdate(object sender, EventArgs e)
        {
            OnUpdate(false);
        }

        

    }
   
}
