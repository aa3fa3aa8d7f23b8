/*
 * Lists the users of each selected SzervezetID entry, per selected program module, as an HTML
 * report. Page_Load fills two checkbox lists: the Jaras entries come from the registration XML
 * through GetAllJaras, and the module rows come from CreateModulsDataTable. The Jaras list, the
 * Conn list and the module DataTable are kept in Session, so postbacks reuse them without
 * rebuilding. When btnListaz is clicked, UserBetekinto queries every connection string of every
 * ticked entry once per ticked module and renders the collected User records as HTML. The result
 * is shown in lblLista and written to a temp file, and btnKorabbiBetolt reads that file back;
 * cbCsakJaras decides which of the two files is used.
 */
using kozszolgalati.pages.reg;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;


namespace kozszolgalati.pages.UserControls
{
    public class ChangeJaras : System.Web.UI.UserControl
    {
        /// <summary>
        /// Session keys shared by Page_Load, GetAllJaras and UserBetekinto. Public and static, so
        /// other code can read the same Session entries.
        /// </summary>
        public static String SESSION_Jaras = "Jarasok";
        public static String SESSION_Connection = "Connectionok";
        public static String SESSION_MODULOK = "Modulok";


        /// <summary>
        /// True when WebIKSZ.getDBTipusStatic() returns 1. It switches the heading texts, the
        /// visibility of CheckBoxHivatal, and whether UserBetekinto may fall back to the current
        /// session's connection. It is recomputed on every request, because Page_Load runs before
        /// any click handler.
        /// </summary>
        private bool isJaras;

        protected Label lblJaras;
        protected CheckBoxList cbListJaras;
        protected Label Label1;
        protected CheckBoxList cblModulok;
        protected CheckBox cbCsakJaras;
        protected CheckBox cbBetekintoJog;
        protected CheckBox CheckBoxHivatal;
        protected CheckBox cbFullKormanyHivatal;
        protected Button btnListaz;
        protected Button btnMindetKijelol;
        protected Button btnKorabbiBetolt;
        protected Label lblLista;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before the IsPostBack check, so the button handlers also see the current value
            // on postbacks.
            isJaras = WebIKSZ.getDBTipusStatic() == 1;

            // Lists are bound only on the first request; on postbacks the checkbox selections come
            // back from view state and must not be reset by rebinding.
            if (!IsPostBack)
            {
                // Always rereads the registration XML on a first request, so the Session lists are
                // rebuilt rather than reused from an earlier visit.
                GetAllJaras();


                List<Jaras> jarasok = (List<Jaras>)Session[SESSION_Jaras];

                // When the XML yields no entries, a one-row table is built from the current
                // registration's SzervezetID and the connected Telepules from Session. The list
                // then still has one item whose value is a SzervezetID, which UserBetekinto parses
                // with int.Parse.
                if (jarasok.Count == 0)
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("SzervezetID", typeof(int));
                    dt.Columns.Add("JarasNeve", typeof(string));
                    DataRow dr = dt.NewRow();
                    dr["SzervezetID"] = Reg.getCurrentReg(Page).getSzervezetID();
                    dr["JarasNeve"] = Session[KSZH_Future.SESSION_CONNECTEDTELEPULES].ToString();
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                    cbListJaras.DataSource = dt;
                }
                else
                {
                    cbListJaras.DataSource = jarasok.ToList();
                }


                if (!isJaras)
                {
                    lblJaras.Text = "Önkormányzat adatai";
                }
                else
                {
                    lblJaras.Text = "Járások adatai";
                }

                cbListJaras.DataBind();

                // The module table is created only once per session; later loads bind the stored
                // table.
                if (Session[SESSION_MODULOK] == null)
                    CreateModulsDataTable();

                cblModulok.DataSource = (DataTable)Session[SESSION_MODULOK];
                cblModulok.DataBind();


                // CheckBoxHivatal selects the per-module layout in UserBetekinto. It is only
                // offered when isJaras is true; otherwise it stays unchecked and the grouped
                // layout is used.
                CheckBoxHivatal.Visible = isJaras;



            }
        }


        /// <summary>
        /// Builds the module table with three columns: a bit value in Modul, a display name in
        /// PrgName and a type key in TipusNev. Each Modul value is a single bit, so a bitwise AND
        /// with a user's module mask tests exactly one module. TipusNev is matched in lower case by
        /// the summary switch in UserBetekinto, and PrgName is used as the heading and as
        /// User.ModulNev.
        /// </summary>
        private void CreateModulsDataTable()
        {

            DataTable dt = new DataTable();
            dt.Columns.Add("Modul", typeof(int));
            dt.Columns.Add("PrgName", typeof(string));
            dt.Columns.Add("TipusNev", typeof(string));

            DataRow dr = dt.NewRow();
            dr[0] = 65536;
            dr[1] = "Gyámhivatali modul";
            dr[2] = "WinGyamHivatal";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr[0] = 4096;
            dr[1] = "Gyermekvédelem";
            dr[2] = "WinGyv";
            dt.Rows.Add(dr);


            dr = dt.NewRow();
            dr[0] = 16384;
            dr[1] = "Pénzügy";
            dr[2] = "WinPenzugy";
            dt.Rows.Add(dr);


            dr = dt.NewRow();
            dr[0] = 8192;
            dr[1] = "Szociálpolitika";
            dr[2] = "WinSzoc";
            dt.Rows.Add(dr);


            // Replaces any table already in Session, so repeated calls do not add duplicate rows.
            Session[SESSION_MODULOK] = dt;
        }

        /// <summary>
        /// Reads the registration XML and builds the Jaras list (one per SzervezetID) and the Conn
        /// list (one per Telepules name), then stores both in Session. It scans db elements by
        /// their conn attribute from 0 upward and stops at the first number that has no element.
        /// For example, elements with conn 0, 1 and 3 yield only the first two. The results feed
        /// Page_Load's checkbox list and every query in UserBetekinto.
        /// </summary>
        public void GetAllJaras()
        {

            List<Jaras> jarasok = new List<Jaras>();
            List<Conn> connections = new List<Conn>();


            String telepules = "";
            int db = 0;
            int szervezetID = 0;


            XmlDocument xmlDoc = new XmlDocument();
            // The XML text comes from Reg.OpenDecodedFileText for the registration file under the
            // application root; LoadXml throws if that text is not well-formed XML.
            xmlDoc.LoadXml(Reg.OpenDecodedFileText(Server.MapPath("~") + Reg.FILE_REG));
            List<SzervezetElem> szervezetek = new Szervezetek(Page).getElemek();


            bool stop = true;

            // At most 600 conn numbers are probed. The loop also ends at the first gap, because of
            // the break below.
            for (int i = 0; i < 600; i++)
            {
                XmlNode node = xmlDoc.SelectSingleNode(String.Format("//db[@conn={0}]", i));

                // Despite its name, stop is true when a matching db element exists and the loop
                // should continue.
                stop = node != null;

                if (stop)
                {
                    telepules = node.Attributes["name"].Value;
                    szervezetID = int.Parse(node.Attributes["szervezetid"].Value);

                    // Entries are added inside the loop over child nodes, so a db element with no
                    // children adds nothing but still advances db. Repeated children are harmless,
                    // because both adds below are guarded by duplicate checks.
                    foreach (XmlNode item in node)
                    {

                        // One Jaras per SzervezetID. Its name is taken from the first Szervezetek
                        // element whose id string equals the number; First throws
                        // InvalidOperationException when none matches.
                        if (jarasok.FirstOrDefault(x => x.SzervezetID == szervezetID) == null)
                        {
                            jarasok.Add(new Jaras(szervezetID, szervezetek.Where(f => f.id == szervezetID.ToString()).First().nev));
                        }

                        // Conn entries are deduplicated by Telepules name only. A second db
                        // element with the same name but another SzervezetID is therefore dropped.
                        if (connections.FirstOrDefault(x => x.Telepules == telepules) == null)
                        {
                            // The connection string is picked by position in the configuration's
                            // connection string collection, using db as the index. Because the
                            // scan stops at the first gap, db equals i here; element conn=2 uses
                            // the third configured connection string.
                            connections.Add(new Conn(ConfigurationManager.ConnectionStrings[db].ConnectionString, szervezetID, telepules, ConfigurationManager.ConnectionStrings[db].Name));
                        }

                    }

                    // Counts only matched db elements, keeping the configuration index aligned
                    // with the conn numbering.
                    db++;
                }
                else
                {
                    break;
                }

            }


            // Stores the lists in Session; UserBetekinto may later add to these same instances.
            Session[SESSION_Jaras] = jarasok;
            Session[SESSION_Connection] = connections;

        }

        /// <summary>
        /// Builds the report for either active or read-only users, depending on cbBetekintoJog,
        /// then shows it and saves it to disk. The two ifs are mutually exclusive, so exactly one
        /// section is produced per click.
        /// </summary>
        protected void btnListaz_Click(object sender, EventArgs e)
        {
            String lista = String.Empty;


            if (!cbBetekintoJog.Checked)
            {
                lista += "<h2>Aktív joggal rendelekző felhasználók </h2>";

                lista += UserBetekinto(false);
            }

            if (cbBetekintoJog.Checked)
            {
                lista += "<h2>Betekintő joggal rendelekző felhasználók </h2>";
                lista += UserBetekinto(true);
            }


            // Two fixed files under ~/temp, one per value of cbCsakJaras. Each click overwrites
            // the file for the current mode, and btnKorabbiBetolt reads the same paths.
            String jarasHtml = Server.MapPath("~\\temp\\jarasok.html");
            String telepusenkentHtml = Server.MapPath("~\\temp\\telepusenkent.html");

            if (cbCsakJaras.Checked)
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(jarasHtml))
                {
                    writer.Write(lista);
                }

            }
            else
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(telepusenkentHtml))
                {
                    writer.Write(lista);
                }
            }


            // The HTML is put into the label as is. User names and full names were already
            // HTML-encoded by UserBetekinto.
            lblLista.Text = lista;

        }

        /// <summary>
        /// Ticks every entry in cbListJaras; the change takes effect in the next UserBetekinto
        /// call.
        /// </summary>
        protected void btnMindetKijelol_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in cbListJaras.Items)
                item.Selected = true;
        }

        /// <summary>
        /// Shows the last saved report for the current cbCsakJaras mode without querying any
        /// database. ReadAllText throws if the file has not been written yet.
        /// </summary>
        protected void btnKorabbiBetolt_Click(object sender, EventArgs e)
        {


            string lista;

            if (cbCsakJaras.Checked)
                lista = System.IO.File.ReadAllText(Server.MapPath("~\\temp\\jarasok.html"));
            else
                lista = System.IO.File.ReadAllText(Server.MapPath("~\\temp\\telepusenkent.html"));


            lblLista.Text = lista;


        }




        /// <summary>
        /// Queries every Conn of every ticked entry, once per ticked module, and returns the HTML
        /// report. The betekinto flag filters the SQL on onlyRanger and later filters the collected
        /// records, so one call reports one user kind only. The rows become User records in
        /// hivatalUsers. These are then rendered either per entry, module and Telepules, or per
        /// module when CheckBoxHivatal is checked. Each layout ends with per-module counts of
        /// distinct user names.
        /// </summary>
        private string UserBetekinto(bool betekinto)
        {
            bool feljogosult = betekinto;
            // Each checked item's Value must parse as an int that matches a SzervezetID in the
            // Session Jaras list; First below throws otherwise.
            var jarasok = cbListJaras.Items.Cast<ListItem>().Where(x => x.Selected).ToList();
            // Checked module values as ints, each a single bit from the module table, such as the
            // row whose Modul is 4096.
            var modulList = cblModulok.Items.Cast<ListItem>().Where(x => x.Selected).Select(f => int.Parse(f.Value)).ToList();

            List<Conn> connection = null;
            var szervezetek = (List<Jaras>)Session[SESSION_Jaras];
            var connections = (List<Conn>)Session[SESSION_Connection];


            // When the XML gave no connections and isJaras is false, the current session's
            // connection and SzervezetID are added to the Session lists. Because the lists are the
            // Session instances, this happens only once per session; after that, Count is no
            // longer zero.
            if (connections.Count == 0 && !isJaras)
            {
                connections.Add(new Conn(Fuggvenyek.ConnS_Func_Ret(), Reg.getCurrentReg(Page).getSzervezetID(), Session[KSZH_Future.SESSION_CONNECTEDTELEPULES].ToString(), Session[KSZH_Future.SESSION_CONNS].ToString()));
                szervezetek.Add(new Jaras(Reg.getCurrentReg(Page).getSzervezetID(), Session[KSZH_Future.SESSION_CONNECTEDTELEPULES].ToString()));
            }


            Jaras jaras = null;
            string connstring;

            StringBuilder html = new StringBuilder();

            List<User> hivatalUsers = new List<User>();

            DataTable dt = new DataTable();

            // When the module table exists in Session it is rebuilt before use, so dt always has
            // the module rows in that case.
            if (Session[SESSION_MODULOK] != null)
            {
                CreateModulsDataTable();
                dt = (DataTable)Session[SESSION_MODULOK];
            }
            else
                dt = (DataTable)Session[SESSION_MODULOK];


            // Returns valid users with UserID above 30 who have the module bit and the requested
            // onlyRanger value. The Modul column is masked to the requested bit: a user mask of
            // 4096+8192 queried with 4096 returns 4096. Validity is a date compared with the
            // database server's getDate().
            string sql = @"
                
                SELECT 
	                u.FelhNev
                    ,u.TeljesNev
                    ,(u.Modul & @Modul) AS Modul                    
                    ,u.onlyRanger
                FROM AdmUser as u
                WHERE 
                    u.UserID > 30 
                    AND CONVERT(bit,(CASE WHEN Ervenyesseg>=getDate() THEN 1 ELSE 0 end)) = 1
                    AND (u.Modul & @Modul) > 0    
                    AND u.onlyRanger = @OnlyRanger
                ORDER BY u.FelhNev
                    ";





            // Only ticked entries are queried; with nothing ticked, hivatalUsers stays empty and
            // only headers and totals are rendered.
            foreach (var jarasItem in jarasok)
            {
                jaras = szervezetek.Where(x => x.SzervezetID == int.Parse(jarasItem.Value)).First();
                // An entry can own several connections, one per Telepules, and each one is
                // queried.
                connection = connections.Where(x => x.SzervezetID == jaras.SzervezetID).ToList();


                foreach (var conn in connection)
                {
                    connstring = conn.ConnectionString;

                    SqlConnection sqlConn = new SqlConnection(connstring);

                    DataTable result = new DataTable();

                    // One round trip per selected module per connection. Two entries with two
                    // connections each and three modules give twelve queries.
                    for (int i = 0; i < modulList.Count; i++)
                    {


                        result = new DataTable();

                        var adapter = new SqlDataAdapter();

                        var q = new SqlCommand(sql, sqlConn);
                        q.Parameters.AddWithValue("@Modul", modulList[i]);
                        // The bool is sent as 1 or 0 to match the bit column onlyRanger.
                        q.Parameters.AddWithValue("@OnlyRanger", feljogosult ? 1 : 0);
                        adapter.SelectCommand = q;
                        // Fill opens the closed connection itself and closes it again after
                        // filling the table.
                        adapter.Fill(result);



                        foreach (DataRow dr in result.Rows)
                        {
                            // ModulNev is the PrgName of the first module row whose bit overlaps
                            // modulList[i]. The lambda is run at once by First, inside the current
                            // iteration, so it sees the current i.
                            hivatalUsers.Add(
                                new User(
                                 dr["FelhNev"].ToString(),
                                 dr["TeljesNev"].ToString(),
                                 int.Parse(dr["Modul"].ToString()),
                                 dt.AsEnumerable().Where(x => (x.Field<int>("Modul") & modulList[i]) > 0).Select(x => x.Field<string>("PrgName")).First().ToString(),
                                 jaras.JarasNeve,
                                 conn.Telepules,
                                 jaras.SzervezetID,
                                 Convert.ToBoolean(dr["onlyRanger"])
                                    )
                            );
                        }

                    }
                    sqlConn.Close();

                }
            }


            // Unchecked uses the grouped layout: for each distinct entry, each selected module,
            // and, unless cbCsakJaras is checked, each Telepules.
            if (!CheckBoxHivatal.Checked)
            {
                // Distinct over anonymous objects compares values, so each SzervezetID and name
                // pair is listed once, in first-seen order.
                var felhasz = hivatalUsers.Select(x => (new { x.SzervezetID, x.JarasNeve })).Distinct().ToList();

                List<User> finishedUsers = new List<User>();
                // Row number within one block; it is reset after each Telepules or module block.
                int cnt = 1;


                html.Append("<b><u>Lista készítésének dátuma:</u> </b>" + DateTime.Now.ToShortDateString());

                foreach (var j in felhasz)
                {

                    html.Append("<table> <tr> <td colspan='2'>");
                    html.Append("<h2><u> " + (!isJaras ? "Önkormányzat" : "Járás neve") + ": " + j.JarasNeve + "</u></h2> </td> </tr>");

                    // Modules are rendered in table row order, not in the order they were ticked.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (modulList.Contains<int>(int.Parse(dr["Modul"].ToString())))
                        {
                            // Per-Telepules detail. Every Telepules found in any result is
                            // iterated, so a Telepules of another entry produces a heading with no
                            // user rows under this entry.
                            if (!cbCsakJaras.Checked)
                            {

                                html.Append("<tr> <td colspan='2'>");
                                html.Append("<b><br /><h2>Modul: " + dr["PrgName"].ToString() + " Kezdete </h2> </b>");
                                html.Append("</td></tr>");


                                var tel = hivatalUsers.Select(f => new { f.Telepules }).Distinct();

                                foreach (var telepules in tel)
                                {
                                    html.Append("<tr><td colspan='2'><b> <br /> Település: " + telepules.Telepules + "</b> <br /> </td></tr>");


                                    // Full name is the primary sort key. LINQ OrderBy is stable,
                                    // so rows with equal names keep the earlier Telepules order.
                                    var users = hivatalUsers
                                        .Where(x =>
                                        (x.ModulKod & int.Parse(dr["Modul"].ToString())) > 0 &&
                                        x.Telepules == telepules.Telepules &&
                                        x.SzervezetID == j.SzervezetID &&
                                        x.OnlyRanger == betekinto
                                        )
                                        .Select(x => new { x.UserName, x.TeljesNev, x.Telepules, x.SzervezetID, x.OnlyRanger })
                                        .Distinct()
                                        .OrderBy(f => f.Telepules)
                                        .OrderBy(u => u.TeljesNev);


                                    html.Append("<tr> <td> <b>Fellhasználónév </b></td> <td></b> Teljesnév </b></td> </tr>");

                                    foreach (var user in users)
                                    {


                                        // finishedUsers keeps one record per user name, module and
                                        // SzervezetID. A user found under two Telepules of the
                                        // same entry is listed only under the first, and it counts
                                        // once in the totals below.
                                        if (finishedUsers.Where(x => x.UserName == user.UserName && x.ModulKod == int.Parse(dr["Modul"].ToString()) && x.SzervezetID == user.SzervezetID).Count() == 0)
                                        {
                                            html.Append("<tr> <td> " + cnt.ToString() + ". " + Server.HtmlEncode(user.UserName) + " </td> <td> " + Server.HtmlEncode(user.TeljesNev) + " </td></tr>");


                                            finishedUsers.Add(
                                               new User(user.UserName, "", int.Parse(dr["Modul"].ToString()), "", "", "", user.SzervezetID, user.OnlyRanger));


                                            cnt++;
                                        }

                                    }

                                    cnt = 1;
                                }


                                html.Append("<tr> <td><hr /><h3>" + dr["PrgName"].ToString() + " modul adatok vége</h3></td> </tr>");
                                html.Append("<tr><td colspan='2'> <h3> " + (!isJaras ? "Önkormányzat" : "Járás") + " összesítve: " + j.JarasNeve + "</h3> </td> </tr>");
                            }
                            else
                            {
                                html.Append("<tr> <td colspan='2'>");
                                html.Append("<b><br /> <br/ > <br /><h2>" + dr["PrgName"].ToString() + "</h2> </b>");
                                html.Append("</td></tr>");

                                // Without the Telepules split, users of the entry are deduplicated
                                // by name and ordered by name.
                                var us = hivatalUsers.Where(x => (x.ModulKod & int.Parse(dr["Modul"].ToString())) > 0 && x.SzervezetID == j.SzervezetID && x.OnlyRanger == betekinto)
                                   .Select(x => new { x.UserName, x.SzervezetID, x.OnlyRanger }).Distinct().OrderBy(u => u.UserName);


                                if (us.Count() > 0)
                                {
                                    html.Append("<tr> <td><b> Fellhasználónév </b></td> <td><b> Teljesnév </b></td> </tr>");

                                    foreach (var user in us)
                                    {

                                        if (finishedUsers.Where(x => x.UserName == user.UserName && x.ModulKod == int.Parse(dr["Modul"].ToString()) && x.SzervezetID == user.SzervezetID).Count() == 0)
                                        {

                                            // The full name is the first collected record with
                                            // this user name and user kind, which may come from
                                            // another entry or connection.
                                            html.Append("<tr> <td> " + cnt.ToString() + ". " + Server.HtmlEncode(user.UserName) + " </td> <td> " + Server.HtmlEncode(hivatalUsers.Where(f => f.UserName == user.UserName && f.OnlyRanger == betekinto).First().TeljesNev) + " </td></tr>");


                                            finishedUsers.Add(
                                            new User(user.UserName, "", int.Parse(dr["Modul"].ToString()), "", "", "", user.SzervezetID, user.OnlyRanger));

                                            cnt++;



                                        }
                                    }
                                }

                                cnt = 1;

                            }
                        }
                    }

                }


                // Totals after all entries: the number of distinct user names per selected module
                // across every listed entry. A user listed under two entries counts once.
                foreach (DataRow dr in dt.Rows)
                {
                    html.Append("<tr><td colspan='2'>");

                    var ert = finishedUsers.Where(x => (x.ModulKod & int.Parse(dr["Modul"].ToString())) > 0 && x.OnlyRanger == betekinto)
                      .Select(x => new { x.UserName })
                      .Distinct();

                    ert = ert.Distinct();


                    // Only the four TipusNev keys of the module table print a total, and only for
                    // ticked modules; other rows add an empty table row.
                    switch (dr["TipusNev"].ToString().ToLower())
                    {
                        case "wingyamhivatal":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Gyámhivatal: " + ert.Count());
                            }
                            break;
                        case "wingyv":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Gyermekvédelem: " + ert.Count());
                            }
                            break;
                        case "winpenzugy":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Pénzügy: " + ert.Count());
                            }
                            break;
                        case "winszoc":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Szociálpolitika: " + ert.Count());
                            }
                            break;
                    }

                    html.Append("</td></tr>");

                }

                html.Append("</table>");


                // The grand total of distinct user names over all modules is shown only in the
                // read-only user report.
                if (betekinto)
                {
                    html.Append("<br /> <b>Felhasználó összesen: " + finishedUsers.Select(x => new { x.UserName }).Distinct().Count() + " </b> ");
                }
            }
            else
            {
                // Checked uses the per-module layout: all ticked entries are merged, and users
                // found in more than one entry are shown once with a marker text.
                List<User> finishedUsers = new List<User>();
                int cnt = 1;


                html.Append("<b><u>Lista készítésének dátuma:</u> </b>" + DateTime.Now.ToShortDateString());
                html.Append("<table>");

                foreach (DataRow dr in dt.Rows)
                {
                    int modul = int.Parse(dr["Modul"].ToString());

                    if (modulList.Contains(modul))
                    {
                        html.Append("<tr> <td colspan='2'>");
                        html.Append("<b><br /> <br/ > <br /><h2>" + dr["PrgName"].ToString() + "</h2> </b>");
                        html.Append("</td></tr>");

                        // Records are rebuilt with JarasNeve also passed as Telepules, so records
                        // that differed only in Telepules become equal and Distinct collapses
                        // them. User's IEquatable Equals and GetHashCode make Distinct compare all
                        // eight fields.
                        var modulUsers = hivatalUsers
                            .Distinct()
                            .Where(user => (user.ModulKod & modul) > 0 && user.OnlyRanger == betekinto)
                            .OrderBy(user => user.UserName)
                            .Select(user => new User(user.UserName, user.TeljesNev, user.ModulKod, user.ModulNev, user.JarasNeve, user.JarasNeve, user.SzervezetID, user.OnlyRanger))
                            .Distinct();

                        // Counts the remaining records per user name. Module values are single
                        // bits, so within one module ModulKod equals modul and each user name gets
                        // one group. The Hashtable therefore gets no duplicate keys.
                        var userCounts = modulUsers
                            .GroupBy(user => new { user.UserName, user.ModulKod })
                            .Select(grouping => new DictionaryEntry(grouping.Key.UserName, grouping.Count()));

                        Hashtable hashTable = new Hashtable();

                        foreach (DictionaryEntry entry in userCounts)
                            hashTable.Add(entry.Key, entry.Value);

                        var jarasUsers = modulUsers
                            .Where(user => (user.ModulKod & modul) > 0 && user.OnlyRanger == betekinto)
                            .Select(user =>
                            {
                                // A count above 1 means the same user name remains under different
                                // entries. For example, a user found under SzervezetID 5 and 7
                                // becomes two records, count 2. Both are rewritten with the marker
                                // text and SzervezetID 0, and the following Distinct merges them
                                // into one row.
                                bool tobbJarasban = hashTable.Contains(user.UserName) && (int)hashTable[user.UserName] > 1;

                                return new User(
                                    user.UserName,
                                    user.TeljesNev,
                                    user.ModulKod,
                                    user.ModulNev,
                                    tobbJarasban ? "Több járásban!" : user.JarasNeve,
                                    tobbJarasban ? "Több járásban!" : user.JarasNeve,
                                    tobbJarasban ? 0 : user.SzervezetID,
                                    user.OnlyRanger);
                            })
                            .Distinct();

                        // Sorted by entry name, then user name, so records of one entry are
                        // adjacent and a heading is printed whenever SzervezetID changes.
                        var rows = jarasUsers
                            .OrderBy(user => user.JarasNeve)
                            .ThenBy(user => user.UserName)
                            .Select(user => new { user.UserName, user.OnlyRanger, user.SzervezetID, user.JarasNeve });


                        if (rows.Count() > 0)
                        {
                            html.Append(String.Format("<tr> <td colspan='2'><h2><u> {0} </u></h2> </td> </tr>", (!isJaras ? "Önkormányzat" : "Járás neve") + ": " + rows.First().JarasNeve));
                            html.Append("<tr> <td><b> Fellhasználónév </b></td> <td><b> Teljesnév </b></td> </tr>");

                            // The first row's SzervezetID seeds the change detection, so the
                            // heading above is not repeated for the first group.
                            int szervezetID = rows.First().SzervezetID;

                            foreach (var user in rows)
                            {
                                if (!szervezetID.Equals(user.SzervezetID))
                                {
                                    html.Append(String.Format("<tr> <td colspan='2'><h2><u> {0} </u></h2> </td> </tr>", (!isJaras ? "Önkormányzat" : "Járás neve") + ": " + user.JarasNeve));
                                    html.Append("<tr> <td><b> Fellhasználónév </b></td> <td><b> Teljesnév </b></td> </tr>");
                                    szervezetID = user.SzervezetID;
                                }

                                // Full name comes from the first raw record for this user name and
                                // user kind, because the merged records may differ.
                                html.Append(String.Format("<tr> <td> {0} </td> <td> {1} </td></tr>", cnt.ToString() + ". " + Server.HtmlEncode(user.UserName), Server.HtmlEncode(hivatalUsers.Where(f => f.UserName == user.UserName && f.OnlyRanger == betekinto).First().TeljesNev)));

                                finishedUsers.Add(
                                    new User(user.UserName, "", modul, "", "", "", user.SzervezetID, user.OnlyRanger));

                                cnt++;
                            }
                        }

                        cnt = 1;
                    }
                }

                html.Append("<tr><td colspan='2'><br /><br /><br /></td></tr>");

                // Same totals as the grouped layout: distinct user names per ticked module,
                // counted from finishedUsers.
                foreach (DataRow dr in dt.Rows)
                {
                    html.Append("<tr><td colspan='2'><b>");

                    var ert = finishedUsers.Where(x => (x.ModulKod & int.Parse(dr["Modul"].ToString())) > 0 && x.OnlyRanger == betekinto)
                      .Select(x => new { x.UserName })
                      .Distinct();

                    ert = ert.Distinct();


                    switch (dr["TipusNev"].ToString().ToLower())
                    {
                        case "wingyamhivatal":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Gyámhivatal: " + ert.Count());
                            }
                            break;
                        case "wingyv":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Gyermekvédelem: " + ert.Count());
                            }
                            break;
                        case "winpenzugy":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Pénzügy: " + ert.Count());
                            }
                            break;
                        case "winszoc":
                            if (modulList.Contains(int.Parse(dr["Modul"].ToString())))
                            {
                                html.Append("Szociálpolitika: " + ert.Count());
                            }
                            break;
                    }

                    html.Append("</b></td></tr>");
                }

                html.Append("</table>");


                if (betekinto)
                {
                    html.Append("<br /> <b>Felhasználó összesen: " + finishedUsers.Select(x => new { x.UserName }).Distinct().Count() + " </b> ");
                }
            }

            var returnINFO = html.ToString();

            return returnINFO;
        }

        /// <summary>
        /// A collected user row. Equals and GetHashCode cover all eight fields, so LINQ Distinct
        /// treats two instances as duplicates only when every field matches. GetHashCode calls
        /// GetHashCode on each string field.
        /// </summary>
        public class User : IEquatable<User>
        {
            public string UserName;
            public string TeljesNev;
            public int ModulKod;
            public string ModulNev;
            public string JarasNeve;
            public string Telepules;
            public int SzervezetID;
            public bool OnlyRanger;

            public User(string userName, string teljesNev, int modulKod, string modulNev, string jarasNeve, string telepules, int szervezetID, bool onlyRanger)
            {
                UserName = userName;
                TeljesNev = teljesNev;
                ModulKod = modulKod;
                ModulNev = modulNev;
                JarasNeve = jarasNeve;
                Telepules = telepules;
                SzervezetID = szervezetID;
                OnlyRanger = onlyRanger;
            }

            /// <summary>
            /// Field-by-field comparison. It takes a User argument, so Distinct with the default
            /// comparer uses it through IEquatable&lt;User&gt;.
            /// </summary>
            public bool Equals(User user)
            {
                return UserName == user.UserName
                    && TeljesNev == user.TeljesNev
                    && ModulKod == user.ModulKod
                    && ModulNev == user.ModulNev
                    && JarasNeve == user.JarasNeve
                    && Telepules == user.Telepules
                    && SzervezetID == user.SzervezetID
                    && OnlyRanger == user.OnlyRanger;

            }

            /// <summary>
            /// XOR of the field hashes keeps equal instances with equal hashes, as Distinct
            /// requires.
            /// </summary>
            public override int GetHashCode()
            {
                return UserName.GetHashCode()
                    ^ TeljesNev.GetHashCode()
                    ^ ModulKod.GetHashCode()
                    ^ ModulNev.GetHashCode()
                    ^ JarasNeve.GetHashCode()
                    ^ Telepules.GetHashCode()
                    ^ SzervezetID.GetHashCode()
                    ^ OnlyRanger.GetHashCode();

            }

        }

        /// <summary>
        /// A SzervezetID and display name pair, bound to cbListJaras and looked up by SzervezetID
        /// in UserBetekinto.
        /// </summary>
        public class Jaras
        {
            private int _SzervezetID;
            private string _JarasNeve;

            public Jaras()
            { }

            public int SzervezetID
            {
                get { return _SzervezetID; }
                set { _SzervezetID = value; }
            }

            public string JarasNeve
            {
                get { return _JarasNeve; }
                set { _JarasNeve = value; }
            }


            public Jaras(int szervezetID, string jarasNeve)
            {
                SzervezetID = szervezetID;
                JarasNeve = jarasNeve;
            }

        }

        /// <summary>
        /// One database target: the connection string and configuration name, plus the SzervezetID
        /// and Telepules it serves. UserBetekinto selects these by SzervezetID.
        /// </summary>
        public class Conn
        {
            public string ConnectionString;
            public int SzervezetID;
            public string Telepules;
            public string ConnectionName;


            public Conn(string connectionString, int szervezetID, string telepules, string connectionName)
            {
                ConnectionString = connectionString;
                SzervezetID = szervezetID;
                Telepules = telepules;
                ConnectionName = connectionName;
            }

        }

    }

}
