/*
 * Builds a printable HTML record sheet for each client picked by the current report filter.
 * getPrintText has setParameters turn the stored report command into a client query, then walks
 * the result rows and appends one copy of the UTorzslap.html template per client. updateAll fills
 * each copy in two steps: updateEmployeedata substitutes the personal-data placeholders, then
 * updateIntezkedesek appends a table of guardianship case types. The fields commandString and
 * commandParameters carry the query from setParameters to getPrintText, so setParameters must run
 * first. The two image-button handlers print or close the browser window.
 */
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.report
{
    public partial class GyHivUgyfelTorzslap : System.Web.UI.Page
    {
        private object felhasznaloi_adatok = null;

        /// <summary>
        /// In the interpolated pieces {{0}} becomes a literal {0}, which updateEmployeedata fills
        /// with the client id through string.Format. The comma after the last join adds
        /// SzeUgyfelExtView as a cross join, and the WHERE clause limits it to the same client.
        /// </summary>
        private string sql_employee = " SELECT U.UgyfelID, U.UgyfelNev, isnull(U.LeanykoriNev,U.UgyfelNev) SzulNev,UV.[SzületesiHely], "
                                      +" dbo.LongYearMonthDay2(U.SzulIdo) AS SzulIdo, U.AnyjaNeve,"
                                     +" UV.IrSzam+' '+UV.TelepulesNev+', '+UV.UtcaNev+' '+UV.Hazszam AS Cim, UV.TartHelyIrsz+' '+UV.TartHelyTelepules+', '+ "
                                     + "UV.TartHelyUtca+' '+UV.TartHelyHsz AS THCim, A.MEGNEVEZES Allampolgarsag, U.TajSzam,U.adoszam, U.KepviseloID," +
                                     $" UV.[Iskolaivégzettség], dbo.GetSzakkepzetseg(U.UgyfelID) szakkepzettseg," +
                                     $"JC.megnevezes Motartozkodas, null JogiKepviseloID"
                                     + " FROM szeugyfel U " +
                                     $" LEFT OUTER JOIN SzeAllampolgarsag A ON U.AllampolgarsagID=A.ID " +
                                     $" LEFT OUTER JOIN SzeMoTartozkodasJogcim JC on U.MoTartozkodasJogcimID=JC.ID," + 
                                     $"SzeUgyfelExtView UV WHERE U.ugyfelID=UV.ugyfelid AND U.ugyfelID={{0}}";

        /// <summary>
        /// Stays empty when setParameters finds no stored report command, and getPrintText then
        /// returns an empty string without reading the template or opening a connection.
        /// </summary>
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public string getPrintText()
        {
            string vissza = "";

            setParameters();
            felhasznaloi_adatok = kozszolgalati.pages.Szoc.WinIKSZ.DefaultMasterData.getDefault_master_data();

            if (commandString.Length> 0) {
                string sablon =File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UTorzslap.html");

                // -1 means no client has been seen yet. It is also the value updateIntezkedesek
                // checks to skip the case-type table.
                int actudref = -1;
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    DataTable ds= DBFuncs.getValueFromSqlCon<DataTable>(
                    con,
                    commandString,
                    commandParameters);
                    if (ds == null || ds.Rows.Count == 0)
                    {
                        return "";
                    }
                    else
                    {
                        // A new template copy starts only when UgyfelID differs from the previous
                        // row, so rows of one client must come in a row. Example with ids 5, 5, 8:
                        // the first row adds the first copy, the second row adds nothing, and the
                        // third row fills the copy for 5, adds a separator and adds a copy for 8.
                        for (int i = 0; i < ds.Rows.Count; i++)
                        {
                            int dref = Convert.ToInt32(ds.Rows[i]["UgyfelID"]);
                            if (actudref != dref)
                            {
                                // Fills the previous client's copy, the only part of vissza that
                                // still holds placeholders, because earlier copies were filled
                                // when their client ended. On the first change actudref is -1 and
                                // vissza is empty, so this leaves it empty.
                                vissza = updateAll(con, actudref.ToString(), vissza); 
                                if (actudref >= 0)
                                {
                                    // The empty h4 is placed only between two sheets, never before
                                    // the first one.
                                    vissza += "<h4></h4>";
                                }
                                vissza = vissza + sablon;
                            }
                            actudref = dref;
                        }
                        // The loop fills a copy only when the id changes, so the last client's
                        // copy is filled here after the loop.
                        vissza = updateAll(con, actudref.ToString(), vissza); // utolso lap
                    }
                }
            }

            return vissza;
        }

        /// <summary>
        /// Runs the two steps in order. The personal-data placeholders are replaced in place, and
        /// the case-type table is then appended after the filled template.
        /// </summary>
        private string updateAll(SqlConnection con, string user, string what)
        {
            string vissza;

            string KepviseloID;
            string JogiKepviseloID;
            int modulidstat = kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat();

            // alapadatok
            vissza = updateEmployeedata (con, user, what,out KepviseloID,out JogiKepviseloID);
       
            // intézkedések
            vissza = updateIntezkedesek(con, user, vissza);

            return vissza;
        }

        /// <summary>
        /// Replaces $01$ to $13$ in what with HTML-encoded values for the client whose id is in
        /// user. It also returns the representative ids through the out parameters, which are null
        /// when the columns are DBNull or no row is found.
        /// </summary>
        private string updateEmployeedata(SqlConnection con, string user, string what, 
            out string KepviseloID, out string JogiKepviseloID)
        {
            string vissza = what;
            KepviseloID = null;
            JogiKepviseloID = null;

            DataTable ds = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(sql_employee, user));
            if (ds == null || ds.Rows.Count == 0)
            {
                // With no matching row the placeholders are cleared so they do not show on the
                // sheet. The out ids stay null.
                vissza = vissza.Replace("$01$", "").Replace("$02$", "").Replace("$03$", "").Replace("$04$", "").
                    Replace("$05$", "").Replace("$06$", "").Replace("$07$", "").Replace("$08$", "").Replace("$09$", "").
                    Replace("$10$", "").Replace("$11$", "").Replace("$12$", "").Replace("$13$", "");

            }
            else
            {
                // Only the first row finds placeholders to replace. With several rows the later
                // ones change nothing in the text, but the out ids end up holding the last row's
                // values.
                foreach (DataRow r in ds.Rows)
                {

                    vissza = vissza.Replace("$01$", HttpUtility.HtmlEncode(r["UgyfelNev"].ToString()));
                    vissza = vissza.Replace("$02$", HttpUtility.HtmlEncode(r["SzulNev"].ToString()));
                    vissza = vissza.Replace("$03$", HttpUtility.HtmlEncode(r["SzulIdo"].ToString()));
                    vissza = vissza.Replace("$04$", HttpUtility.HtmlEncode(r["SzületesiHely"].ToString()));
                    vissza = vissza.Replace("$05$", HttpUtility.HtmlEncode(r["AnyjaNeve"].ToString()));
                    vissza = vissza.Replace("$06$", HttpUtility.HtmlEncode(r["Cim"].ToString()));
                    vissza = vissza.Replace("$07$", HttpUtility.HtmlEncode(r["THCim"].ToString()));
                    vissza = vissza.Replace("$08$", HttpUtility.HtmlEncode(r["Allampolgarsag"].ToString()));
                    vissza = vissza.Replace("$09$", HttpUtility.HtmlEncode(r["Motartozkodas"].ToString()));
                    vissza = vissza.Replace("$10$", HttpUtility.HtmlEncode(r["TajSzam"].ToString()));
                    vissza = vissza.Replace("$11$", HttpUtility.HtmlEncode(r["Adoszam"].ToString()));
                    vissza = vissza.Replace("$12$", HttpUtility.HtmlEncode(r["Iskolaivégzettség"].ToString()));
                    vissza = vissza.Replace("$13$", HttpUtility.HtmlEncode(r["szakkepzettseg"].ToString()));

                    KepviseloID = r["KepviseloID"] == DBNull.Value ? null : r["KepviseloID"].ToString();
                    JogiKepviseloID = r["JogiKepviseloID"] == DBNull.Value ? null : r["JogiKepviseloID"].ToString();
                }
            }
            return vissza;
        }

        /// <summary>
        /// Placeholders $14$ to $16$ are always cleared first, even for the -1 case, which then
        /// returns at once. For a real id a heading and a bordered table are appended. The table
        /// header comes from UTlapUgytipusokFejlec.html, and the body has one copy of
        /// UTlapUgyTipusok.html for each case row.
        /// </summary>
        public string updateIntezkedesek(SqlConnection con, string ficko, string vissza)
        {
            vissza = vissza.Replace("$14$", string.Empty);
            vissza = vissza.Replace("$15$", string.Empty);
            vissza = vissza.Replace("$16$", string.Empty);

            DataRowCollection ds;
            

            if (ficko.Equals((-1).ToString()))
            {
                return vissza;
            }
            else
            {
                // Gyámhivatali ügytípus
                vissza += "\r<font class='cimke' style='font-size:4mm' >Gyámhivatali ügytípusok</font>\r";
                vissza += "\r<table cellpadding='1' cellspacing='0' border='1'><thead>\r";
                vissza += File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UTlapUgytipusokFejlec.html");
                vissza += "</thead>\r";
                vissza += "</tbody>\r";


                // Read once per client and copied for each row below, so every row starts from
                // unfilled placeholders.
                string mezoug = File.ReadAllText(Request.PhysicalApplicationPath + "pages\\GyamHivatal\\report\\Sablon\\UTlapUgyTipusok.html");


                // Only cases with a registration or a rejection value are listed, because isnull
                // returns NyilvVetel or, failing that, Elutasitas. The rows are ordered by
                // rejection, then registration, then decision date.
                ds = DBFuncs.getValueFromSqlCon<DataRowCollection>(
                         con,
                         $"select NyilvVetel, IntForma, Ugyiratszam, Elutasitas, HatKelte, MegszKelte, Lezaras, Ugyintezo \r" +
                            $"from  GyHivUgytipusokView \r" +
                            $"where ugyfelid={ficko} and (isnull(NyilvVetel, Elutasitas) is not null)  \r" +
                            $"order by Elutasitas asc, NyilvVetel asc, HatKelte asc \r",
                         null, null, true, null
                     );

                if (ds != null && ds.Count > 0)
                {
                    foreach (DataRow r in ds)
                    {
                        // Each row is filled in its own copy before being appended, so $0$ to $7$
                        // are never replaced inside the accumulated page.
                        string mezo1 = mezoug;
                        // The columns at positions 0, 3, 4, 5 and 6 go through
                        // StringFunctions.SubString with length 10 before encoding. The others are
                        // encoded whole.
                        mezo1 = mezo1.Replace("$0$", HttpUtility.HtmlEncode(StringFunctions.SubString(r[0].ToString(),10)));
                        mezo1 = mezo1.Replace("$1$", HttpUtility.HtmlEncode(r[1].ToString()));
                        mezo1 = mezo1.Replace("$2$", HttpUtility.HtmlEncode(r[2].ToString()));
                        mezo1 = mezo1.Replace("$3$", HttpUtility.HtmlEncode(StringFunctions.SubString(r[3].ToString(),10)));
                        mezo1 = mezo1.Replace("$4$", HttpUtility.HtmlEncode(StringFunctions.SubString(r[4].ToString(), 10)));
                        mezo1 = mezo1.Replace("$5$", HttpUtility.HtmlEncode(StringFunctions.SubString(r[5].ToString(), 10)));
                        mezo1 = mezo1.Replace("$6$", HttpUtility.HtmlEncode(StringFunctions.SubString(r[6].ToString(), 10)));
                        mezo1 = mezo1.Replace("$7$", HttpUtility.HtmlEncode(r[7].ToString()));
                        vissza = vissza + mezo1 + "\r";
                    }

                }
                vissza += "</tbody>\r";
                vissza += "</table>\r";
                return vissza;
            }

        }

        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            // Sends window.print() to the browser so the client-side print dialog prints the
            // rendered sheets.
            PageAndBrowserFunctions.startJavaScriptStat(this.Page, "window.print();");
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            // Closes the report window through the shared page helper.
            PageAndBrowserFunctions.windowClosePage(this.Page);
        }

        /// <summary>
        /// Gets the report command stored for this page and module. If none is found, commandString
        /// stays empty.
        /// </summary>
        private void setParameters()
        {
            SqlCommand cmdl = Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (cmdl != null)
            {
                // Only the WHERE part of the stored command is kept, through
                // DBFuncs.getWhereFromSql, and placed at {0}. The query joins each client only to
                // its primary address (Elsodleges = 1) and orders by name. commandParameters gets
                // a copy of the stored parameters, so the reused WHERE clause keeps its values.
                commandString = string.Format("SELECT u.UgyfelID, u.UgyfelNev, u.SzulIdo, u.AnyjaNeve, u.TAJSzam, u.HalmozottanHatranyos,uc.CimTipusID,(cu.KozteruletNev + ' ' + ckj.Megnevezes) as KozteruletNev, uc.Hazszam, ct.TelepulesNev,ct.irszam+' '+ct.TelepulesNev+', '+cu.KozteruletNev + ' ' + ckj.Megnevezes+' '+uc.hazszam as Lakcim FROM (SELECT UgyfelID, UgyfelNev, dbo.LongYearMonthDay2(SzulIdo) as SzulIdo,TipusID, AnyjaNeve, TAJSzam, HalmozottanHatranyos, Aktiv FROM SzeUgyfel) u LEFT OUTER JOIN SzeUgyfelCim uc ON ( u.UgyfelID = uc.UgyfelID AND uc.Elsodleges = 1 ) LEFT OUTER JOIN CimTelepules ct ON (uc.TelepulesID = ct.TelepulesID) LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID) LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = uc.UtcaID) LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID {0} ORDER BY UgyfelNev ASC,uc.Elsodleges DESC,uc.CimTipusID ASC", DBFuncs.getWhereFromSql(cmdl.CommandText));
                commandParameters = ReportMaster.copyParam(cmdl.Parameters);
            }
        }

        
    }
}
