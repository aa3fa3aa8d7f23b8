/*
 * Builds the HTML text of a receivables report by filling HTML template files. Each template has
 * `$NN$` placeholder tokens. `getPrintText` first calls `setParameters`, which loads the
 * templates, reads the stored filter parameters and builds the obligor query. It then fills the
 * header and, for each configured database, nests four levels of rows: obligors, then their cases,
 * then payments, then settlements. Each level renders its rows into a copy of its row template,
 * concatenates them, and puts the result into one token of the parent row. All methods share the
 * instance fields set by `setParameters`, so that call must come first.
 */
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;

namespace kozszolgalati.pages.GyamHivatal.report
{
    public class KovetelesekAnalitikusNyilv : System.Web.UI.Page
    {
        /// <summary>
        /// Report filter set: a table of target databases plus SQL fragments that are appended
        /// verbatim after existing WHERE conditions. Each non-empty fragment must therefore
        /// continue a WHERE clause, for example by starting with AND.
        /// </summary>
        public class KovetelesekDatas
        {
            private System.Data.DataTable databases;
            private string clientcondition;
            private string tamogatascodition;
            private string pugycondition;

            public KovetelesekDatas(DataTable databases, string clientcondition, string tamogatascodition, string pugycondition)
            {
                this.databases = databases;
                this.clientcondition = clientcondition;
                this.tamogatascodition = tamogatascodition;
                this.pugycondition = pugycondition;
            }

            public DataTable Databases { get => databases; set => databases = value; }
            /// <summary>
            /// The three condition getters return "" instead of null, so they can be concatenated
            /// into SQL without null checks.
            /// </summary>
            public string ClientCondition { get => clientcondition == null ? "": clientcondition; set => clientcondition = value; }
            public string TamogatasCodition { get => tamogatascodition == null ? "" : tamogatascodition; set => tamogatascodition = value; }
            public string PugyCondition { get => pugycondition == null ? "" : pugycondition; set => pugycondition = value; }

            /// <summary>
            /// The client condition is written against alias `UV.`, but the obligor query names the
            /// client table `KV`, so each `UV.` is rewritten to `KV.`. For example, `UV.UgyfelNev`
            /// becomes `KV.UgyfelNev`, and the support condition is appended unchanged.
            /// </summary>
            public string BasicCondition { 
                get {
                    return ClientCondition.Replace("UV.","KV.")+TamogatasCodition;
                } 
            }
        }

        private object felhasznaloi_adatok = null;

        private string tittle = "";
        private string target_person = "";
        private string modulid = "";
        private string sablon_header = "";
        private string sablon_telepulesek = "";
        private string sablon_partner = "";
        private string sablon_child = "";
        private string sablon_child_pugy = "";

        private string sablon_child_torl = "";

        private string sql_partner = "";
        private KovetelesekDatas parameters = null;


        /// <summary>
        /// Settlements recorded against one payment entry; `{0}` is the `PugyID`, and the rows come
        /// in date order.
        /// </summary>
        private string sql_child_pugytorl = " SELECT DISTINCT T.Datum AS TorlDatum,T.Osszeg AS TorlOsszeg FROM ELL_Visszafizetendo V " +
            " LEFT OUTER JOIN Ell_visszafizetve T ON V.VisszafizetendoID=T.VisszafizetendoID " +
            " WHERE V.PugyID = {0} AND T.Osszeg IS NOT NULL ORDER BY TorlDatum";
        /// <summary>
        /// Payment entries of one intake record: `{0}` is the module id, `{1}` is the `FelvetelID`,
        /// and `{2}` is the payment condition fragment (empty when no parameters are stored).
        /// </summary>
        private string sql_child_pugyadat = " SELECT DISTINCT F.FelvetelDatuma,F.FelvUgyiratszam,F.FelvetelID,P.EsedekesDatum,P.UtalasDatum,P.UtalasOsszeg,P.PugyID FROM " +
            "EllFelvetel F LEFT OUTER JOIN PugyPenzugy P ON F.FelvetelID=P.FelvetelID " +
            "WHERE F.ModulID={0}  AND EllFormaID=17002 AND F.FelvetelID={1} AND P.FelvetelID IS NOT NULL {2} ORDER BY EsedekesDatum";

        /// <summary>
        /// Intake records of one obligor, joined to the represented client: `{0}` is the module id
        /// and `{1}` is the `VisszafizetoID` taken from the obligor row.
        /// </summary>
        private string sql_child = " SELECT DISTINCT KV.UgyfelNev AS PartnerNev,KV.SzulIdo AS PartSzulIdo,KV.AnyjaNeve AS PartAnyjaNeve,F.FelvetelDatuma,F.FelvUgyiratszam,F.FelvetelID FROM EllFelvetel F LEFT OUTER JOIN SzeUgyfel KV ON F.KepviseltID=KV.UgyfelID " +
            "WHERE F.ModulID={0} AND KV.UgyfelID IS NOT NULL AND EllFormaID=17002 AND VisszafizetoID={1} ORDER BY PartnerNev";

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The returned string is the whole report. The header's `$02$` and `$03$` tokens get the
        /// title texts, and its `$01$` token gets every database block.
        /// </summary>
        public string getPrintText()
        {
            string vissza = "";
            setParameters();

            vissza = updateFejlec(sablon_header);    
            vissza = telepulesekAtirasa(vissza);

            return vissza;
        }

        /// <summary>
        /// Renders the settlement rows of one payment into template tokens `$01$` (date) and `$02$`
        /// (amount), joins them into `$04$` of the payment row, and writes the outstanding amount
        /// into `$05$`.
        /// </summary>
        private string updateChildPugyTorl(SqlConnection con, string sablon,string pugyid,string ut_osszeg) {
            string vissza = sablon;

            string torl_sor = "";
            // Starts at -1, but it only reaches the output when `torl_sor` is non-empty, and that
            // requires at least one row, which resets the sum to 0 first.
            double osszeg_torl = -1;
            DataTable ds_gy = DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                string.Format(sql_child_pugytorl, pugyid));

            if (ds_gy != null && ds_gy.Rows.Count > 0)
            {
                string sablon_gy_helo = sablon_child_torl.ToString();

                osszeg_torl = 0;
                foreach (DataRow r_gy in ds_gy.Rows)
                {
                    string sablon_gy_sor = sablon_gy_helo;
                    sablon_gy_sor = sablon_gy_sor.Replace("$01$",
                       string.IsNullOrEmpty(r_gy["TorlDatum"].ToString()) ? "" : r_gy["TorlDatum"].ToString().ToDateFormat(true,false));
                    sablon_gy_sor = sablon_gy_sor.Replace("$02$",
                       string.IsNullOrEmpty(r_gy["TorlOsszeg"].ToString()) ? "" : r_gy["TorlOsszeg"].ToString().SeparateNumber("# ### ### ### ##0")+" Ft");
                    osszeg_torl += string.IsNullOrEmpty(r_gy["TorlOsszeg"].ToString()) ? 0 : Convert.ToDouble( r_gy["TorlOsszeg"].ToString());
                    
                    torl_sor = torl_sor + sablon_gy_sor;
                }
            }

            vissza = vissza.Replace("$04$", torl_sor);
            // Left blank when there are no settlements or the transferred amount is empty.
            // Otherwise it is the transferred amount minus the settled sum: 30000 transferred with
            // settlements of 10000 and 5000 gives 15000, followed by " Ft".
            vissza = vissza.Replace("$05$", 
                string.IsNullOrEmpty(torl_sor) || string.IsNullOrEmpty(ut_osszeg) ? "" : 
                (Convert.ToDouble(ut_osszeg) - osszeg_torl).SeparateNumber("# ### ### ### ##0.##")+" Ft");


            return vissza;
        }

        /// <summary>
        /// Renders each payment of one intake record into the payment template: due date in `$01$`,
        /// amount in `$02$`, transfer date in `$03$`, then settlements via `updateChildPugyTorl`.
        /// The joined rows go into `$05$` of the intake row.
        /// </summary>
        private string updateChildPugy(SqlConnection con, string sablon, string felvetel_id)
        {
            string vissza = sablon;

            string gy_parametr = "";

            DataTable ds_gy = DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                string.Format(sql_child_pugyadat, modulid, felvetel_id, parameters == null ? "":parameters.PugyCondition));

            if (ds_gy != null && ds_gy.Rows.Count > 0)
            {
                string sablon_gy_helo = sablon_child_pugy.ToString();

                foreach (DataRow r_gy in ds_gy.Rows)
                {
                    string sablon_gy_sor = sablon_gy_helo;
                    sablon_gy_sor = sablon_gy_sor.Replace("$01$",
                       string.IsNullOrEmpty(r_gy["EsedekesDatum"].ToString()) ? "" : r_gy["EsedekesDatum"].ToString().ToDateFormat(true, false));
                    sablon_gy_sor = sablon_gy_sor.Replace("$02$",
                       string.IsNullOrEmpty(r_gy["UtalasOsszeg"].ToString()) ? "" : r_gy["UtalasOsszeg"].ToString().SeparateNumber("# ### ### ### ##0") + " Ft");
                    sablon_gy_sor = sablon_gy_sor.Replace("$03$",
                       string.IsNullOrEmpty(r_gy["UtalasDatum"].ToString()) ? "" : r_gy["UtalasDatum"].ToString().ToDateFormat(true,false));

                    // The row's id and raw amount are passed down unformatted, because the
                    // settlement step queries by the id and subtracts from the amount.
                    string pugyid = r_gy["PugyID"].ToString();

                    string ut_osszeg = r_gy["UtalasOsszeg"].ToString();
                    sablon_gy_sor=updateChildPugyTorl(con, sablon_gy_sor, pugyid,ut_osszeg);

                    gy_parametr = gy_parametr + sablon_gy_sor;

                }
            }

            vissza = vissza.Replace("$05$", gy_parametr);


            return vissza;
        }

        /// <summary>
        /// Renders each intake record of one obligor into the child template: name in `$01$`, birth
        /// date in `$02$`, case number in `$03$`, intake date in `$04$`, payments in `$05$`. The
        /// joined rows go into `$06$` of the obligor row.
        /// </summary>
        private string updateChild(SqlConnection con, string sablon, string kotelezett_id)
        {
            string vissza = sablon;

            string gy_parametr = "";

            DataTable ds_gy = DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                string.Format(sql_child, modulid, kotelezett_id));

            if (ds_gy != null && ds_gy.Rows.Count > 0)
            {
                string sablon_gy_helo = sablon_child.ToString();

                foreach (DataRow r_gy in ds_gy.Rows)
                {
                    string sablon_gy_sor = sablon_gy_helo;
                    // Database text is HTML-encoded before insertion because the templates are
                    // HTML.
                    sablon_gy_sor = sablon_gy_sor.Replace("$01$", HttpUtility.HtmlEncode(r_gy["PartnerNev"].ToString())).Replace
                        ("$02$",
                        string.IsNullOrEmpty(r_gy["PartSzulIdo"].ToString()) ? "" : HttpUtility.HtmlEncode(r_gy["PartSzulIdo"].ToString().ToDateFormat(true, false)));
                    sablon_gy_sor = sablon_gy_sor.Replace("$03$",HttpUtility.HtmlEncode(r_gy["FelvUgyiratszam"].ToString())).Replace
                        ("$04$",
                        string.IsNullOrEmpty(r_gy["FelvetelDatuma"].ToString()) ? "" : r_gy["FelvetelDatuma"].ToString().ToDateFormat(true, false));

                    string felvetel_id = r_gy["FelvetelID"].ToString();

                    // Filling `$05$` after `$01$` to `$04$` means the inserted payment rows, whose
                    // own tokens are already resolved, are not rescanned by this row's
                    // replacements.
                    sablon_gy_sor=updateChildPugy(con, sablon_gy_sor, felvetel_id);

                    gy_parametr = gy_parametr + sablon_gy_sor;

                }

            }
            vissza = vissza.Replace("$06$", gy_parametr);


            return vissza;
        }


        /// <summary>
        /// Runs the obligor query built in `setParameters` on the given connection. Name, mother's
        /// name, birthplace, birth date and address go into `$01$` to `$05$`, and the obligor's
        /// cases are added via `updateChild`. The joined rows replace `$01$` of the database block.
        /// </summary>
        private string updatePartner(SqlConnection con, string sablon)
        {
            string vissza = sablon;

            string gy_parametr = "";

            DataTable ds_gy = DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                   sql_partner);

            if (ds_gy != null && ds_gy.Rows.Count > 0)
            {
                string sablon_gy_helo = sablon_partner.ToString();

                foreach (DataRow r_gy in ds_gy.Rows)
                {
                    string sablon_gy_sor = sablon_gy_helo ;
                    sablon_gy_sor = sablon_gy_sor.Replace("$01$", HttpUtility.HtmlEncode(r_gy["PartnerNev"].ToString())).Replace("$02$", HttpUtility.HtmlEncode(r_gy["PartAnyjaNeve"].ToString()));
                    sablon_gy_sor = sablon_gy_sor.Replace("$03$", HttpUtility.HtmlEncode(r_gy["PartSzulHely"].ToString())).Replace
                        ("$04$",
                        string.IsNullOrEmpty(r_gy["PartSzulIdo"].ToString()) ? "" : HttpUtility.HtmlEncode(r_gy["PartSzulIdo"].ToString().ToDateFormat(true, false)));
                    sablon_gy_sor = sablon_gy_sor.Replace("$05$", HttpUtility.HtmlEncode(r_gy["PartCime"].ToString()));

                    // The obligor key from the partner query becomes the `VisszafizetoID` filter
                    // of `sql_child`.
                    string ktid = r_gy["VisszafizetoID"].ToString();

                    sablon_gy_sor=  updateChild(con, sablon_gy_sor, ktid);
                        
                    gy_parametr = gy_parametr + sablon_gy_sor;

                }

            }
            vissza = vissza.Replace("$01$", gy_parametr);


            return vissza;
        }

        /// <summary>
        /// Builds one block per row of the parameter database table, using its `Connection` and
        /// `Name` columns. With no parameters or no rows, `$01$` becomes empty and the report shows
        /// only its header.
        /// </summary>
        private string telepulesekAtirasa(string sablon)
        {
            DataTable databases = null;

            if (parameters != null) {
                databases = parameters.Databases;
            }
            string vissza = sablon;

            string vissz = "";
            if (databases != null && databases.Rows.Count > 0)
            {
                string sablon_helo = sablon_telepulesek.ToString();
                foreach (DataRow r in databases.Rows)
                {
                    string cs = r["Connection"].ToString();
                    string sablon_sor = sablon_helo;

                    // `$02$` gets the database name before `updatePartner` fills `$01$` of the
                    // same block.
                    sablon_sor = sablon_sor.Replace("$02$", HttpUtility.HtmlEncode(r["Name"].ToString()));

                    // One connection per database is shared by every nested query for that block
                    // and is disposed when the block is finished.
                    using (SqlConnection con = new SqlConnection(cs))
                    {
                        // A newly constructed connection is closed, so this opens it; if opening
                        // fails, the exception ends the report.
                        if (!con.State.Equals(ConnectionState.Open))
                        {
                            con.Open();
                        }

                        sablon_sor = updatePartner(con, sablon_sor);


                        vissz = vissz + sablon_sor;


                    }

                }
            }

            vissza = vissza.Replace("$01$", vissz);
            return vissza;


        }
        /// <summary>
        /// Fills only the header's title tokens; its `$01$` is left for `telepulesekAtirasa`.
        /// </summary>
        private string updateFejlec(string sablon)
        {
            string vissza = sablon;

            vissza = vissza.Replace("$02$", tittle);
            vissza = vissza.Replace("$03$", target_person);

            return vissza;
        }
        /// <summary>
        /// Sets the fixed texts and module id, picks up the stored report parameters, builds the
        /// obligor query, and reads the six templates from fixed paths under the application root.
        /// </summary>
        private void setParameters()
        {
            tittle = "Követelések analitikus nyilvántartása";
            target_person = "A tartásdíj fizetésére kötelezettt személy adatai:";
            modulid = "17";
            KovetelesekDatas sz = Store.getReportParams<KovetelesekDatas>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            // A null result leaves `parameters` unchanged, so the later steps fall back to empty
            // conditions and no databases.
            if (sz != null)
            {
                parameters = sz;
            }

            // Built after `parameters` is set so that `BasicCondition` is included. `CimTipusID=1`
            // limits the joined address to one address type per client.
            sql_partner = " SELECT DISTINCT KV.UgyfelNev AS PartnerNev,KV.SzulIdo AS PartSzulIdo,TSzHK.TelepulesNev AS PartSzulHely,KV.AnyjaNeve AS PartAnyjaNeve,TLC.IrSzam+' '+"+
                " TLC.TelepulesNev+', '+ULC.UtcaNev+' '+LC.Hazszam AS PartCime,F.VisszafizetoID FROM EllFelvetel F "+
                "LEFT OUTER JOIN SzeUgyfel KV ON F.VisszafizetoID=KV.UgyfelID "+
                "LEFT OUTER JOIN SzeUgyfelCim LC ON KV.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1 "+
                "LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID "+
                "LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID "+
                "LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID "+
                "LEFT OUTER JOIN CimTelepules TSzHK ON KV.SzulHely=TSzHK.TelepulesID" +
                $" WHERE F.ModulID={modulid} AND KV.UgyfelID IS NOT NULL AND EllFormaID=17002 {(parameters == null ? "" : parameters.BasicCondition)}" +
                $" ORDER BY PartnerNev,PartSzulIdo";



            felhasznaloi_adatok = kozszolgalati.pages.Szoc.WinIKSZ.DefaultMasterData.getDefault_master_data();

            // `File.ReadAllText` throws if a template file is missing, so every template must
            // exist before the report can render.
            sablon_header = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UKotelezettFejlec.htm");
            sablon_partner = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UKotelezett.htm");

            sablon_child = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UChild.htm");
            sablon_child_pugy = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UChildPenzugy.htm");
            sablon_child_torl = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UChildTelj.htm");

            sablon_telepulesek = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UTelepulesek.htm");



        }



    }
}
