/*
 * Part of the TamogatasMaster master page: it holds code/label lookup tables, the column lists and
 * detail query for a benefit request (EllKerelem) and its admission record (EllFelvetel), and the
 * save and print flow. OnUpdate opens one connection and runs the before-save hook and BeforePost
 * validation. It then updates the request, inserts a new admission, or updates both, and
 * afterwards drives the master control, ModifyPtl, ReCalculate, AfterPost and the after-save hook
 * in that order. OnPrintIratminta first saves any pending new or edited record through OnPost or
 * OnUpdate, then opens the document template browser with the resulting ids.
 */
using kozszolgalati.pages.iratminta;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using Constants = Fuggvenyek.Constants;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Each lookup table row is a {label, code} pair: [i,0] is the text shown and [i,1] the
        /// code stored; the codes in this table are single letters.
        /// </summary>
        static public readonly string[,] EljarasAllapot = {
            {"Folyamatban",       "F"}
            ,{ "Támogatásra jogosult", "E"}
            ,{ "Elutasítva",           "N"}
            ,{ "Lezárva",              "M"}
            ,{ "Illetékességből átadva",  "A"}
            ,{ "Felfüggesztve",      "S"}
        };

        /// <summary>
        /// Search-filter variant of the states, with numeric codes 1 to 7; it has seven rows
        /// against six in EljarasAllapot, so the two do not map one to one.
        /// </summary>
        static public readonly string[,] EljarasAllapotKereso = {
             {"Támogatásra jogosult", "1"}
            ,{ "Egyszeri", "2"}
            ,{ "Szünetel", "3"}
            ,{ "Megszüntetve",           "4"}
            ,{ "Elutasítva",           "5"}
            ,{ "Folyamatban",           "6"}
            ,{ "Egyéb gyakoriságú",     "7"}

        };

        static public readonly string[,] ApoloKeresoTevekenyseg = {
            {"Keresőtevékenységet nem folytat","1"}
            ,{"Keresőtevékenységet napi 4 órában folytat","2"}
            ,{"Keresőtevékenységet otthonában folytat","3"}
        };

        static public readonly string[,] SzunetelesVagyFelFuggesztes = {
            { "Szüneteltetés" , "0" }
            ,{ "Felfüggesztés", "1" }
        };

        static public readonly string[,] IntezkedesKereso = {
             { "Kiadmányozásra vár","1" }
            ,{ "Véglegesítésre vár","2" }
            ,{ "Végleges","3" }
            ,{ "Megszüntető véglegesítésre vár","4" }
        };
        /// <summary>
        /// The codes are 1 and 3 with no 2, so rows must be looked up by code, not by position.
        /// </summary>
        static public readonly string[,] Jogallas = {
                        {"családos", "1"},
                        {"egyedül élő", "3"}
                    };

        /// <summary>
        /// Form id lists kept as strings, the same type that getEllFormaID returns in
        /// OnPrintIratminta.
        /// </summary>
        static public string[] EllFormaIDWithRSz = { "2114", "2115", "2116" ,"2102","2200"};
        static public string[] EllFormaIDWithLft = { "2103","2201" };
        /// <summary>
        /// Columns of EllKerelem that OnUpdate writes, both in the plain update and in the extra
        /// update that travels with a new EllFelvetel insert.
        /// </summary>
        private string[] KerelemField = new string[]
        {
            "UgyfelID","BeadasDatuma","EllFormaID","AllapotDatum","Allapot"
            ,"KerelmezoID","JogiSzemelyID","Ugyiratszam","Osszeg","PenznemID"
            ,"JogcimID","TestuletiHatszam","ModulID","RogzitoID","Megjegyzes"
            ,"Fellebbezett","JogeroreEmelkedesDatuma","Elutindok","ElutOkaID","UgyintezoID"
            ,"ElozetesenEM","EgyfoJov","EljarasiCselekmenyID","ElutIktatoSzam","SzunetelKezd"
            ,"ApoltID","RokoniAgID","Jogallas","EgyfojovPenznemID","AllaskerKimeritese","KerHatBizt"
        };

        /// <summary>
        /// Columns of EllFelvetel; OnUpdate uses this list for the update when an admission exists
        /// and as the insert column list when one is created.
        /// </summary>
        private string[] EllatasFields = new string[] { "KerelemID","UgyfelID","KepviseloID","JogiKepviseloID",
            "FelvetelDatuma","FelvUgyiratszam","MegszunesDatuma","MegszUgyiratszam","MegszOkaID",
            "HatJogero","Kiadmanyozasdatuma","EllFormaID","JogcimID","FelvEgyFoJov","FelvPenznemID",
            "MegszEgyFoJov","MegszPenznemID","UtalasTipusID","UgyintezoID","KovFelulVizsg","Megszunt",
            "EgyebIntezkedesID","PFelvUgyfelID","PFelvJogiSzemelyID","ModulID","RogzitoID","RogzitesDatuma",
            "FolyositasDatum", "megjegyzes","Apolt_ID","Megsz_HatKelte","Megsz_indok","Megsz_HatJogero","HatosagiSzerzodes",
            "RokoniAgID","KepviseltID","VisszafizetoID","KeresotevekenysegetFolytat",  "KovetkezoEllenorzes", "FoglalkOsztalyID","JogosultsagVege" };

        private Panel[] MainPanels = null;

        /// <summary>
        /// Detail query for one request, with {0} filled by string formatting with the KerelemID.
        /// Through ISNULL, the admission's clerk, patient and kinship take precedence over the
        /// request's. TAJ gives the number, else the no-number text when NincsTAJ is 1, else empty.
        /// Cim joins postcode, town, parcel number, street and house number and skips null parts,
        /// e.g. '1234 Town, Street 5'. Rows come newest first by recording date.
        /// </summary>
        private string maid_sql = @"SELECT TOP 20 
                K.BeadasDatuma, K.Ugyiratszam, ISNULL(F.UgyintezoID,K.UgyintezoID) AS UgyintezoID,K.Allapot,K.EljarasiCselekmenyID,K.UgyfelID
                ,K.ElutIktatoSzam,K.AllapotDatum,K.JogeroreEmelkedesDatuma,K.Elutindok,K.ElutOkaID,K.EllFormaID,K.JogcimID,K.megjegyzes
                ,(SELECT (M.NEV + ISNULL(' ' + EF.Rovidnev,'')) AS NEV FROM EllElutasitasOka M WHERE M.ID=K.ElutOkaID ) AS ElutOka, K.ModulID, K.RogzitoID
                ,K.AllaskerKimeritese,K.KerelemID,K.ApoltID,K.Osszeg,K.PenznemID,K.EgyfojovPenznemID,K.EgyfoJov,K.Jogallas
                ,K.KerelmezoID,K.JogiSzemelyID

                ,F.FelvetelID,F.FolyositasDatum,F.FelvUgyiratszam,F.MegszunesDatuma,F.FelvetelDatuma,F.Kiadmanyozasdatuma,F.HatJogero 
                ,F.FolyositasDatum,F.MegszunesDatuma,F.JogosultsagVege,F.UtalasTipusID,F.PFelvUgyfelID,F.PFelvJogiSzemelyID
                ,ISNULL(F.Apolt_ID, K.ApoltID) AS Apolt_ID,ISNULL(F.RokoniAgID,K.RokoniAgID ) AS RokoniAgID
                ,F.KeresotevekenysegetFolytat,F.Megszunt,F.MegszUgyiratszam,F.Megsz_HatKelte,F.Megsz_HatJogero,F.Megsz_indok,F.MegszOkaID
                ,(SELECT M.MegszuntetesOka FROM EllMegszuntetesOka M WHERE M.MegszOkaID=F.MegszOkaID ) AS MegszOka, F.FelvPenznemID, F.MegszPenznemID
                ,F.FelvEgyFoJov, F.FoglalkOsztalyID, F.KovFelulVizsg, F.KovetkezoEllenorzes, F.MegszEgyFoJov,F.KepviseloID,U.KepviseloID AS Kepv

	            ,U.UgyfelNev, U.SzulIdo,U.AnyjaNeve
                ,EF.EllFormaTeljesNev,J.JogcimTeljesNev

                ,P.EllatasAzon,P.ElutasitasAzon,P.MegallapitAzon,P.MegszAzon, P.KerelemID AS PtelKerelemID, P.FelvetelID AS PtelFelvetelID,P.Ready

                ,CASE WHEN LEN(ISNULL(TAJSzam,''))>0 THEN TAJSzam WHEN ISNULL(NincsTAJ,0)=1 THEN 'TAJ számmal nem rendelkezik' ELSE '' END AS TAJ 
                ,ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')+ CASE WHEN Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                    + CASE WHEN UtcaNev IS NULL THEN '' ELSE ', '+UtcaNev END + CASE WHEN Hazszam IS NULL THEN '' ELSE ' '+Hazszam END AS Cim
            FROM EllKerelem K
            LEFT OUTER JOIN EllFelvetel f ON K.KerelemID=f.KerelemID
            LEFT OUTER JOIN SzeUgyfel U ON K.Ugyfelid=U.UgyfelID
            LEFT OUTER JOIN EllForma EF ON K.EllFormaID=EF.EllFormaID 
            LEFT OUTER JOIN EllJogcim J ON K.JogcimID=J.JogcimID
            LEFT OUTER JOIN PTELL P ON P.FelvetelID = F.FelvetelID
	        LEFT OUTER JOIN SzeUgyfelCim as UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1
            LEFT OUTER JOIN CimTelepules as CT ON UC.TelepulesID = CT.TelepulesID 
            LEFT OUTER JOIN CimUtca as CU ON UC.UtcaID = CU.UtcaID
            WHERE K.KerelemID = {0}
            ORDER BY ISNULL(F.RogzitesDatuma,K.RogzitesDatuma) DESC";

        public delegate void PlusEventEloirasSELECT(DataRow MainRow, SqlConnection con);
        public delegate void PlusEventEloirasTABLE(DataTable Table);

        public delegate void PlusEventEloirasDEL(string EllFormaID, DataTable Eloiras, string EloirasDatuma);
        public delegate void PlusEventEloirasCANCEL(string EllFormaID, DataTable Eloiras, string EloirasDatuma, bool? IsNewMode);

        public delegate void PlusEventWithBool(bool IsUpdate);

        /// <summary>
        /// Saves the form in edit mode and returns the request and admission ids it ended with.
        /// mustCheck true skips BeforePost validation; dontClose keeps the master control open
        /// after saving. If validation fails, nothing is written and the incoming ids come back
        /// unchanged; exceptions are shown on the page label rather than thrown.
        /// </summary>
        [Obsolete("Így a logolás kimarad, mert az updateSqlCommand-ban nincs benne + Log.GetPageLogFieldModel() csak egy táblára keres, kiegészíteni!")]
        private PostID OnUpdate(bool mustCheck = false, bool dontClose = false)
        {
            // param stays empty on the update paths; on the insert path it carries the EllKerelem
            // update statement. kerelemid and felvetelid are local copies so that a newly created
            // admission id can be returned.
            string param = "", kerelemid = KerelemID, felvetelid = FelvetelID;

            if (IsKozGyogy)
            {
                // The temp table is prepared with the current admission id before the connection
                // opens.
                KozgyogyControlMain.setTempTable(MyMasterControl, MyMasterPage, FelvetelID);
            }

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (MyConnection.State != ConnectionState.Open)
                {
                    MyConnection.Open();
                }

                // This hook runs before validation, so it runs even when BeforePost then rejects
                // the save.
                if (OnPlusSaveBefore != null)
                {
                    OnPlusSaveBefore(MyConnection);
                }

                if (mustCheck || BeforePost(MyConnection, MasterControl.StateName.EDITMODE))
                {
                    // The recalculation date is computed from the suspension and finance temp
                    // tables before any write, so it reflects the form as submitted; it is only
                    // used later, when an admission id exists.
                    string reCalculate = FindDateToReCalculate(TempControlSzunet.getDataTable(), TempControlPenzugy.getDataTable(), InputDateMegszunesDatuma.Text, GraphicalCheckBoxMegszunt.Checked, IsEgyszeri);
                    try
                    {
                        // There are three write paths: an existing admission updates both tables;
                        // a granted request without an admission inserts EllFelvetel and updates
                        // EllKerelem; any other case updates only EllKerelem.
                        if (!string.IsNullOrEmpty(FelvetelID))
                        {
                            UpdatedTableData[] iTables = new UpdatedTableData[] {
                                     new UpdatedTableData(Convert.ToInt32(KerelemID),"EllKerelem","KerelemID",KerelemField)
                                    ,new UpdatedTableData(Convert.ToInt32(FelvetelID),"EllFelvetel","FelvetelID",EllatasFields)
                                    };

                            DataBase_Func.UpdateDBPlus(MyConnection, iTables, new string[] { param }
                                , true, MyMasterPage.TextAdmin, SelectedPanel);
						}
                        else if (IsMegallapitva)
                        {
                            ((TextBox)InputDateKelte.GetTextBoxDB).Text = ((TextBox)InputDateFelvetelDatuma.GetTextBoxDB).Text;
							
                            // The issue date field has just been filled with the admission date.
                            // The EllKerelem update is built here but not run; its text and
                            // parameters go to InsertDBPlus as an extra statement next to the
                            // EllFelvetel insert.
                            SqlCommand insertSqlCommand = DataBase_Func.updateSqlComman(new UpdatedTableData[]{ new UpdatedTableData(Convert.ToInt32(KerelemID),"EllKerelem","KerelemID",KerelemField)}, SelectedPanel);
                            param = insertSqlCommand.CommandText;
                            
                            DataBase_Func.InsertDBPlus(MyConnection, this.Page, "EllFelvetel", new string[] { param }
                                 , EllatasFields.ToList(), insertSqlCommand.Parameters, false, SelectedPanel);
                            // The new admission id is read back from the session key
                            // SESSION_POSTEDNEWID; a missing value gives an empty string.
                            felvetelid = (Session[Szoc.WinIKSZ.SESSION_POSTEDNEWID] ?? "").ToString();
						}
                        else
                        {
                            UpdatedTableData[] iTables = new UpdatedTableData[] {
                                     new UpdatedTableData(Convert.ToInt32(KerelemID),"EllKerelem","KerelemID",KerelemField)
                                    };
                            
                            DataBase_Func.UpdateDBPlus(MyConnection, iTables, new string[] { param }
                                , true, MyMasterPage.TextAdmin, SelectedPanel);
     
						}


                        
                        // A filled hidden admission id field means an existing admission was
                        // edited, so the temp controls are saved against both ids.
                        if (!string.IsNullOrEmpty(TextBoxDBFelvetelID.Text))
                        {//szerkesztve lett (mindegy hogy elutasítás vagy megállapítás??)
                            if (OnSaveBeforeTemp != null)
                            OnSaveBeforeTemp(null, int.Parse(KerelemID), int.Parse(FelvetelID));

                        MyMasterControl.setEditData(MyConnection, !dontClose);
                    }
                    else if (IsMegallapitva)
                    { //felvitelkor
                            // For a just-inserted granted request with a new id, temp data is
                            // saved against it and the control switches to post mode.
                            if (!string.IsNullOrEmpty(felvetelid))
                        {
                           
                                if (IsKozGyogy)
                                {
                                    KozgyogyControlMain.SetPostID(MyMasterControl, felvetelid);
                                }

                                if (OnSaveBeforeTemp != null)
                                OnSaveBeforeTemp(null, int.Parse(KerelemID), int.Parse(felvetelid));

                                MyMasterControl.setPostData(MyConnection, !dontClose);
	                                
							}
                        else
                        {
                                // With no new id, this returns at once with an empty admission id
                                // and skips ModifyPtl, recalculation, the after-save hook and the
                                // success message.
                                return new PostID(kerelemid,felvetelid);
                        }
                    }
                    else if (IsElutasitva)
                    {
                        // For a rejected request, temp data is saved with no admission id.
                        if (OnSaveBeforeTemp != null)
                        OnSaveBeforeTemp(null, int.Parse(KerelemID), null);

                            MyMasterControl.setEditData(MyConnection, !dontClose);
                        }

                        // Runs after whichever branch above ran, using the local ids, so a freshly
                        // inserted admission id is included.
                        ModifyPtl(MyConnection, true,kerelemid, felvetelid);


                            // Leaves edit mode; dontClose is passed through unchanged here, unlike
                            // the negated value given to setEditData and setPostData.
                            MyMasterControl.Edit(false,null,false,null, dontClose);

                        int? newid = null;
                        // Recalculation and AfterPost need an admission, so a request without one
                        // skips them and newid stays null.
                        if (!string.IsNullOrEmpty(felvetelid)){//ha nem megállapított akkor nem végzünk plusz műveletet.
                        ReCalculate(MyConnection, MyMasterPage, Page, felvetelid, reCalculate);
                        AfterPost(MyConnection, felvetelid, false);
                        newid = int.Parse(felvetelid);
						}

                        if (OnPlusSaveAfter != null)
                        {
                            // The hook receives a null request id and the admission id, or null
                            // when there is none.
                            OnPlusSaveAfter(MyConnection, null, newid);
                        }

                        MyMasterPage.setLBLMessage(Constants.SIKERES_MENTES);
                    }
                    catch (Exception errorDetail)
                    {
                        // Errors are shown on the page instead of propagating, and the ids are
                        // still returned below.
                        MyMasterPage.SetExceptionLabel(errorDetail);
                    }
                }
                return new PostID(kerelemid,felvetelid);
            }
        }

        /// <summary>
        /// Carries the request and admission id strings out of OnUpdate to the caller.
        /// </summary>
        private class PostID {
            private string kerelemid;
            private string felvetelid;
            public string KerelemID {get{return kerelemid;} set{kerelemid=value;}}
            public string FelvetelID {get{return felvetelid;} set{felvetelid=value;}}

            public PostID(string kerelemid, string felvetelid) {
                this.kerelemid = kerelemid;
                this.felvetelid = felvetelid;
            }
        }

        public delegate void PlusSave(SqlConnection con,int? PostKerelemID, int? PostFelvetelID);

        /// <summary>
        /// Print handler that saves pending changes first, then opens the document template browser
        /// for client, form, admission and request. The client id is read only for module 14,
        /// otherwise 0 is used. The admission id is 0 unless the request is granted and has one.
        /// </summary>
        [Obsolete("Önkormányzatis cucc van benne")]
        protected void OnPrintIratminta(object sender, ImageClickEventArgs e)
        {
            string KerID = null;
            string FelID = null;
            string UgyfelID = null;
            string EllForma = EllatasJogcim1.getEllFormaID();
            PostID p=null;
            string id = KerelemID;
            // Captured before saving, so the branches below use the state shown when the button
            // was pressed.
            bool isMegallapitva = IsMegallapitva;

            if(MyMasterPage.getModulID() == 14)
            {
                UgyfelID = InputPairsButtonUgyfelID.TextId;
            }

            if(String.IsNullOrWhiteSpace(UgyfelID))
            {
                UgyfelID = 0.ToString();
            }

            // A visible post button means a new record: it is posted with dontClose so the page
            // stays on the record, and printing stops if no request id came back.
            if(MyMasterControl.getPostButton().Visible)
            {
                MyMasterControl.setIsDontCloseRunning(true);
                p = OnPost(dontClose: true);
                if(isMegallapitva)
                {
                    KerID = p.KerelemID;
                    FelID = p.FelvetelID;
                }
                else
                {
                    KerID = p.KerelemID;
                    FelID = "0";
                }

                if(string.IsNullOrEmpty(KerID))
                {
                    return;
                }
            }
            else if (MyMasterControl.getEditButton().Visible)
            {
                // Edit mode saves through OnUpdate; unlike the post path, there is no empty-id
                // check afterwards.
                p=OnUpdate(dontClose:true);
                if(isMegallapitva)
                {
                    KerID = p.KerelemID;
                    FelID = p.FelvetelID;
                }
                else
                {
                    KerID = p.KerelemID;
                    FelID = "0";
                }
            }
            else
            {
                // View mode has nothing to save, so the current ids are used; e.g. rejected
                // request 57 gives KerID '57' and FelID '0'.
                KerID = id;
                FelID = (isMegallapitva && !string.IsNullOrEmpty(FelvetelID)) ? FelvetelID : "0";

                if(string.IsNullOrEmpty(KerID))
                {
                    return;
                }
            }

            // All four ids are parsed to int only at this point.
            IratmintaBrowser.callIratmintaBrowser(Page, int.Parse(UgyfelID), int.Parse(EllForma), int.Parse(FelID), int.Parse(KerID));
        }

        static public readonly string PTELL_VISIBLE = "PTELL_VISIBLE";

        #region Master Page Tools
        private void SzukitoDelete_Click(object sender, ImageClickEventArgs e)
        {
            SzukitoDelete_Click();
        }

        private void SzukitoDelete_Click()
        {
            // The chained assignment sets both filter dropdowns to their first item, then the
            // client search pair is cleared.
            InputDropDownSimpleAllapotFind.SelectedIndex =
            InputDropDownSimpleIntezkedesFind.SelectedIndex = 0;
            InputPairsButtonUgyfelKeres.GetPairs.resetData();
        }

        /// <summary>
        /// Cancel resets only the search filters, through the same routine as the click handler
        /// above.
        /// </summary>
        protected void OnCancel(object sender, EventArgs e)
        {
            SzukitoDelete_Click();
        }
        #endregion
    }
}
