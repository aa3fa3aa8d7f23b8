/*
 * Lists and exports deduction breakdown rows for a chosen period, filtered by provider, deduction
 * type and care form. plusWhere turns these filter controls into one SQL predicate that every
 * query here reuses. setWhereCondition combines it with the narrowing control's condition and
 * stores the result under the module ID. The print handler runs only when a freshly built
 * condition equals the stored one, so the user must narrow (refresh) after changing filters. Other
 * buttons build spreadsheet or CSV exports: per provider, per district when the database type is
 * not 0 or 2, or a list of garnishments. Results reach the user through the hyl download link or
 * the master page message label.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Xml.Xsl;
using System.IO;
using System.Data.SqlClient;

using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public class LevonasokListazasa : System.Web.UI.Page
    {
        /// <summary>
        /// Message shown when a query returns no rows; Levalogat_Click_Jaras and
        /// ImageButtonLetiltasok_Click write the same text inline instead of using this field.
        /// </summary>
        private static String EmptyQuery = "Nincs a feltételnek megfelelő adat!";
        /// <summary>
        /// Set at the start of every Page_Load, so every handler can rely on it, since handlers run
        /// after Page_Load in the page life cycle.
        /// </summary>
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected System.Web.UI.WebControls.Panel PanelKodtarak;
        /// <summary>
        /// Index 0 filters on PB.EsedekesDatum; any other index filters on PB.UtalasDatum (see
        /// plusWhere).
        /// </summary>
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonListIdoszak;
        protected kozszolgalati.pages.UserControls.InputDate InputDateIdoszakKezd;
        protected kozszolgalati.pages.UserControls.InputDate InputDateIdoszakVege;
        protected System.Web.UI.WebControls.Panel PanelSzolgaltatok;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheck_All;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCheck_None;
        protected System.Web.UI.WebControls.Label LabelSzolgaltatok;
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxListSzolgaltatok;
        protected System.Web.UI.WebControls.SqlDataSource dsSzolgal;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleLevonasTipus;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleEllFormaSelect;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.Panel PanelAdatok;
        protected System.Web.UI.UpdatePanel UpdatePanelExcel;
        protected System.Web.UI.WebControls.Panel PanelExcel;
        protected System.Web.UI.WebControls.Label LabelAllTip;
        /// <summary>
        /// Output format selector: "1" gives xls, "2" gives xlsx, "3" gives CSV in Levalogat_Click;
        /// other handlers fall back to their own default type for unknown values.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList DropDownListAllTip;
        /// <summary>
        /// Download link that the export routines fill in and show; setWhereCondition and a format
        /// change hide it again.
        /// </summary>
        protected System.Web.UI.WebControls.HyperLink hyl;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton2;
        protected System.Web.UI.WebControls.ImageButton ButtonPrint;
        protected System.Web.UI.WebControls.Label LblPrintButton;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divSzolgTAb;
        protected System.Web.UI.WebControls.ImageButton ButtonSzolgTabla;
        protected System.Web.UI.WebControls.Label LblSzolgTabla;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divLetiltTAb;
        protected System.Web.UI.WebControls.ImageButton ButtonLetiltLista;
        protected System.Web.UI.WebControls.Label LblLetiltLista;

        /// <summary>
        /// Runs on every request: it wires the master controls and narrowing, fills defaults only
        /// on the first request, and re-attaches the event handlers so postback clicks reach them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            int dbTipus = MyMasterPage.getDBTipus();

            // This page only reads data, so the master's delete, edit, new and modify buttons are
            // hidden on every request.
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonModifyVisible = false;
            // plusWhere always returns at least the period clause, so the length check always
            // passes and the extra condition is pushed to the master control on every request.
            String plus = plusWhere();
            if (plus.Length > 0)
            {
                MyMasterControl.setWhere_plus(plus, "");
            }
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID",
                  SzukitoControlMaster.DsMaster, IsPostBack, null);

            // Defaults and dropdown contents are set only once, so the user's choices survive
            // postbacks.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // The provider checkbox panel is shown only for database types 0 and 2, which also
                // take the Levalogat_Click export path.
                PanelSzolgaltatok.Visible = dbTipus == 0 || dbTipus == 2;

                if (dbTipus == 1)
                {
                    LblSzolgTabla.Text = "Levonások listázása";
                }

                // Default export format is xlsx.
                DropDownListAllTip.SelectedValue = "2";

                // Clearing the data source ID keeps the grid unbound on first load.
                SzukitoControlMaster.Grid.DataSourceID = "";
                // The period start defaults to the first day of the current month in yyyy.MM.dd
                // form.
                InputDateIdoszakKezd.Text = DateTime.Today.ToString("yyyy.MM") + ".01";
                // DaysInMonth gives the last day of the current month, for example 30 for a 30-day
                // month, so the default end becomes yyyy.MM.30.
                int ma = DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
                InputDateIdoszakVege.Text = DateTime.Today.ToString("yyyy.MM.") + ma.ToString();

                // The connection is opened once and shared by both dropdown loads in
                // datasourceCharge, then disposed by the using block.
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    if (!conn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        conn.Open();
                    }
                    datasourceCharge(conn);
                }
                // Stores "1=0" as the initial saved condition, so a print click before the first
                // narrowing always sees a changed condition and asks for a refresh.
                ServerVariables.Store.storeLocalParams<String>(Page, "", WebIKSZ.getModulIDStat().ToString(), "1=0");
            }

            // Dynamically added handlers must be attached on every request, including postbacks,
            // or the click events would not fire.
            ButtonPrint.Click += new System.Web.UI.ImageClickEventHandler(NyomtatasKepClick);
            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            SzukitoControlMaster.ButtonFind.Click += new System.Web.UI.ImageClickEventHandler(SzukitClick);
            SzukitoControlMaster.ButtonFindDelete.Click += new System.Web.UI.ImageClickEventHandler(SzukitCancelClick);
            ButtonSzolgTabla.Click += new System.Web.UI.ImageClickEventHandler(Levalogat_Click);

            // AutoPostBack makes a format change post back at once, so its handler can hide the
            // stale download link.
            DropDownListAllTip.AutoPostBack=true;
            DropDownListAllTip.SelectedIndexChanged += new EventHandler(DropDownListAllTip_SelectedIndexChanged);
        }

        /// <summary>
        /// Narrowing only rebuilds and stores the condition; the grid itself is handled by the
        /// narrowing control and master page.
        /// </summary>
        protected void SzukitClick(Object sender, EventArgs e)
        {
            setWhereCondition();
        }

        protected void SzukitCancelClick(Object sender, EventArgs e)
        {
            // The condition is stored before the filters are reset, so it still reflects the
            // filter values as they were when the button was pressed.
            setWhereCondition();
            InputDropDownSimpleLevonasTipus.SelectedIndex = InputDropDownSimpleEllFormaSelect.SelectedIndex = 0;
            CheckBoxListSzolgaltatok.ClearSelection();
        }

        /// <summary>
        /// Selects every provider, which plusWhere then turns into an OR list over all of them.
        /// </summary>
        protected void CheckSzolgaltatoALL_Click(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem li in CheckBoxListSzolgaltatok.Items) li.Selected = true;
        }

        protected void CheckSzolgaltatoNone_Click(object sender, ImageClickEventArgs e)
        {
            CheckBoxListSzolgaltatok.ClearSelection();
        }
        /// <summary>
        /// Shows or hides the print button together with its label.
        /// </summary>
        private bool ButtonPrintVisible { set { ButtonPrint.Visible = LblPrintButton.Visible = value; } }

        private bool ButtonSzolgTablaVisible { set { ButtonSzolgTabla.Visible = LblSzolgTabla.Visible = value; } }

        /// <summary>
        /// Builds the full condition (jogcím ID 12 excluded, the narrowing control's clause, then
        /// the plusWhere predicate) and saves it under the module ID for later comparison by
        /// NyomtatasKepClick.
        /// </summary>
        private void setWhereCondition()
        {
            String plus = plusWhere();
            // Whatever Szukites_Where_Create2 returns sits between the fixed exclusion and " and
            // ", so the combined string is valid only if that text fits there.
            String where = SzukitoControlMaster.Szukites_Where_Create2();
            where = " (PB.BontasJogcimID<>12) " + where + " and " + plus;
            // The stored string is the reference NyomtatasKepClick compares against; a stale
            // download link and message are cleared because the filters changed.
            ServerVariables.Store.storeLocalParams<String>(Page, "", WebIKSZ.getModulIDStat().ToString(), where);
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }

        /// <summary>
        /// Opens the report popup, but only when the current filters match the condition stored by
        /// the last narrowing.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            // Condition saved by setWhereCondition, or "1=0" if no narrowing has happened since
            // the first load.
            String where_old = ServerVariables.Store.getLocalParams<String>(Page, "", WebIKSZ.getModulIDStat().ToString());
            String plus = plusWhere();
            // Set when the selected deduction type name contains "villany" or "áram"; this picks
            // the query variant with the conditional separator in FogyasztoiSzam.
            bool ravezetek = false;
            String where_new = SzukitoControlMaster.Szukites_Where_Create2();
            where_new = " (PB.BontasJogcimID<>12) " + where_new + " and " + plus;
            // Contains is a case-sensitive ordinal match, so only lower-case spellings in the item
            // text switch the flag.
            if (InputDropDownSimpleLevonasTipus.Item.Text.Contains("villany") || InputDropDownSimpleLevonasTipus.Item.Text.Contains("áram"))
            {
                ravezetek = true;
            }
            // where_new is built the same way as in setWhereCondition, so equal strings mean the
            // filters have not changed since the last refresh.
            if (where_new != where_old)
            {
                MyMasterPage.setLBLMessage("A legutolsó frissítés óta változtatott a feltételeken!<br />Kérem frissítsen!", false);
            }
            else
            {
                MyMasterPage.setLBLMessage("", false);

                // Summary query totalling PB.osszeg over the same joins and condition as the
                // detail list.
                String sql = "select sum(PB.osszeg) osszeg from PugyPenzugyBontas PB " +
                 " LEFT OUTER JOIN LevonasJogcim L on PB.BontasJogcimID=L.LevonasJogcimID " +
                 " LEFT OUTER JOIN PugyPenzugy P on PB.PugyID=P.PugyID " +
                 " LEFT OUTER JOIN EllFelvetel F on P.FelvetelID=F.FelvetelID " +
                 " LEFT OUTER JOIN SzeUgyfel U on F.UgyfelID=U.UgyfelID " +
                 " LEFT OUTER JOIN EllForma EF on F.EllFormaID=EF.EllFormaID " +
                 " LEFT OUTER JOIN EllJogcim J on F.JogcimID=J.JogcimID" +
                 " where " +
                 where_new;
                // Neither command is run here; both are only given SQL text and stored for the
                // report page.
                SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                SqlCommand cmdR = new System.Data.SqlClient.SqlCommand();
                cmdR.CommandText = sql;
                // The sum query is stored as the report summary under the module ID, alongside the
                // detail command stored below.
                ServerVariables.Store.storeReportSummary<SqlCommand>(Page, "", WebIKSZ.getModulIDStat().ToString(), cmdR);

                // The two detail queries differ only in FogyasztoiSzam: this variant adds ';'
                // before Azonosito4 only when one of the first three identifiers is non-empty. For
                // example, with all three empty it yields "<br/><br/>" followed by Azonosito4,
                // while the other variant yields "<br/><br/>;" followed by Azonosito4.
                if (ravezetek)
                {
                    // rank numbers rows within each LevonasJogcim by client name then birth date.
                    // The PugyLevonas join picks the deduction record whose period covers the due
                    // date, counted from the first day of its start month and with an open end
                    // replaced by a fixed date literal. Recipients must also match, with nulls
                    // compared as 0.
                    sql = "select S.Nev+'/'+L.LevonasJogcim as LevonasJogcim, row_number() over ( PARTITION BY LevonasJogcim ORDER BY U.UgyfelNev, U.SzulIdo) AS rank," +
                  "U.UgyfelNev+'<br/>'+convert(varchar(10),isnull(U.SzulIdo,''),102)+'<br/>'+isnull(U.Mobil,'') UgyfelNev,F.FelvUgyiratszam+'<br/>'+convert(varchar(20),PB.Osszeg)+' Ft.<br/>'+convert(varchar(10),PB.EsedekesDatum,102) FelvUgyiratszam," +
                  "isnull(PL.FogyasztoiSzam,'')+'<br/>'+isnull(PL.FizetoKod,'') +'<br/>'+isnull(PL.Azonosito3,'')+ CASE WHEN ISNULL(PL.FogyasztoiSzam, '') <> '' OR ISNULL(PL.FizetoKod, '') <> '' OR ISNULL(PL.Azonosito3, '') <> '' THEN ';' ELSE '' END + ISNULL(PL.Azonosito4, '') AS FogyasztoiSzam,EF.EllFormaTeljesNev+'<br/>'+J.JogcimTeljesNev Ellatas from PugyPenzugyBontas PB " +
                  " left outer join LevonasJogcim L on PB.BontasJogcimID=L.LevonasJogcimID " +
                  " left outer join PugyPenzugy P on PB.PugyID=P.PugyID" +
                  " left outer join EllFelvetel F on P.FelvetelID=F.FelvetelID" +
                  " left outer join SzeUgyfel U on F.UgyfelID=U.UgyfelID" +
                  " left outer join EllForma EF on F.EllFormaID=EF.EllFormaID" +
                  " left outer join JogiSzemely S on PB.CimzettJogiSzemelyID = S.JogiSzemelyID" +
                  " left outer join EllJogcim J on F.JogcimID=J.JogcimID" +
                  " left outer join PugyLevonas PL on F.FelvetelID=PL.FelvetelID and  PL.LevonasJogcimID=PB.BontasJogcimID " +
                  " and (PB.EsedekesDatum BETWEEN dbo.FirstDayOfMonth(PL.LevonasKezdete) and ISNULL(PL.LevonasVege,'2099.01.21')) " +
                  "  and (isnull(PB.CimzettJogiSzemelyID,0)=isnull(PL.CelJogiSzemelyID,0) and isnull(PB.CimzettUgyfelID,0)=isnull(PL.CelUgyfelID,0)) " +
                  " where " +
                  where_new;
                }
                else
                {
                    // Same query as the branch above, except that ';' is always put between
                    // Azonosito3 and Azonosito4.
                    sql = "select S.Nev+'/'+L.LevonasJogcim as LevonasJogcim, row_number() over ( PARTITION BY LevonasJogcim ORDER BY U.UgyfelNev, U.SzulIdo) AS rank," +
                                      "U.UgyfelNev+'<br/>'+convert(varchar(10),isnull(U.SzulIdo,''),102)+'<br/>'+isnull(U.Mobil,'') UgyfelNev,F.FelvUgyiratszam+'<br/>'+convert(varchar(20),PB.Osszeg)+' Ft.<br/>'+convert(varchar(10),PB.EsedekesDatum,102) FelvUgyiratszam," +
                                      "isnull(PL.FogyasztoiSzam,'')+'<br/>'+isnull(PL.FizetoKod,'')+'<br/>'+isnull(PL.Azonosito3,'')+';'+isnull(PL.Azonosito4,'') FogyasztoiSzam,EF.EllFormaTeljesNev+'<br/>'+J.JogcimTeljesNev Ellatas from PugyPenzugyBontas PB " +
                                      " left outer join LevonasJogcim L on PB.BontasJogcimID=L.LevonasJogcimID " +
                                      " left outer join PugyPenzugy P on PB.PugyID=P.PugyID" +
                                      " left outer join EllFelvetel F on P.FelvetelID=F.FelvetelID" +
                                      " left outer join SzeUgyfel U on F.UgyfelID=U.UgyfelID" +
                                      " left outer join EllForma EF on F.EllFormaID=EF.EllFormaID" +
                                      " left outer join JogiSzemely S on PB.CimzettJogiSzemelyID = S.JogiSzemelyID" +
                                      " left outer join EllJogcim J on F.JogcimID=J.JogcimID" +
                                      " left outer join PugyLevonas PL on F.FelvetelID=PL.FelvetelID and  PL.LevonasJogcimID=PB.BontasJogcimID " +
                                      " and (PB.EsedekesDatum BETWEEN dbo.FirstDayOfMonth(PL.LevonasKezdete) and ISNULL(PL.LevonasVege,'2099.01.21')) " +
                                      "  and (isnull(PB.CimzettJogiSzemelyID,0)=isnull(PL.CelJogiSzemelyID,0) and isnull(PB.CimzettUgyfelID,0)=isnull(PL.CelUgyfelID,0)) " +
                                      " where " +
                                      where_new;
                }
                cmd.CommandText = sql;
                // The detail command is stored as the report parameters under the module ID.
                ServerVariables.Store.storeReportParams<SqlCommand>(Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);
                // The report page opens modally in a 1000 by 670 popup.
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/LevonasokListazasa.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }
        /// <summary>
        /// Database types 0 and 2 get the provider table export; every other type gets the district
        /// list.
        /// </summary>
        protected void Levalogat_Click(object sender, EventArgs e)
        {
            if (MyMasterPage.getDBTipus() == 0 || MyMasterPage.getDBTipus() == 2)
            {
                Levalogat_Click();
            }
            else
            {
                Levalogat_Click_Jaras();
            }
        }
        /// <summary>
        /// Builds the provider table, one row per client and amount, grouped and ordered by
        /// provider name plus deduction title. It then writes either a semicolon-separated CSV
        /// (format "3") or a spreadsheet through ExcelFunctions with a totals row.
        /// </summary>
        private void Levalogat_Click()
        {
            // The current registration's settlement name followed by " önkormányzata" fills the
            // constant hivatal column of every row.
            string tnev = kozszolgalati.pages.reg.Reg.getCurrentReg(Page).getTelepules() + " önkormányzata";
            String email = "";

            bool ravezetek = false;
            String tmpU = "";
            if (InputDropDownSimpleLevonasTipus.Item.Text.Contains("villany") || InputDropDownSimpleLevonasTipus.Item.Text.Contains("áram"))
            {
                ravezetek = true;
            }
            // Only spreadsheet output gets the institution e-mail as an extra constant eMail
            // column. In CSV mode tmpU stays empty, so the header row has no column for it.
            if (DropDownListAllTip.SelectedValue != "3")
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // Reads the e-mail of the active Intezmeny row, with nulls turned into an
                    // empty string.
                    email = Fuggvenyek.DBFuncs.getValueFromSqlCon<String>(conn, "SELECT ISNULL(EMail,'') eMail FROM Intezmeny WHERE Aktiv = 1"
                                                                  , null, "eMail", false);
                    tmpU = ", '" + email + "' AS eMail";
                }
            }

            // Both variants select the same columns except that the villany/áram variant also
            // selects and groups by PL.Azonosito3.
            String sql = "";
            if (ravezetek)
            {
                // Vege is one year after FolyositasDatum. EsetiOsszeg and Honapok are NULL when
                // the group holds a single amount. For example, two rows of 5000 give
                // 5000-10000≠0, so EsetiOsszeg is 10000 and Honapok spans the earliest to latest
                // due month. RkMegszunes is NULL when the termination date plus one day falls
                // exactly one year after FolyositasDatum. The EF alias is not joined here, so the
                // filter is redirected to F.EllFormaID. JSZNEV is added only when tnev contains
                // the given literal.
                sql = "SELECT '" + tnev + "' hivatal,F.FelvUgyiratszam,U.UgyfelNev,CONVERT(varchar(10),U.SzulIdo,102) AS SzulIdo,CV.IrSzam,CV.Telepules,CU.KozteruletNev" +
                    ",CJ.Megnevezes,CV.HazSz,CV.Epulet, CV.LepcsoHaz,CV.Emelet,CV.ajto,PL.FogyasztoiSzam,PL.FizetoKod,PL.Azonosito3" +
                    ",CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),DATEADD(year, 1, F.FolyositasDatum),102) AS Vege" +
                    ",CAST(PB.Osszeg AS INTEGER) AS HaviOsszeg" +
                    ",CASE WHEN (PB.Osszeg-sum(PB.Osszeg)+1)=1 THEN NULL ELSE CAST (sum(PB.Osszeg) AS INTEGER) END AS EsetiOsszeg" +
                    ",CASE PB.Osszeg-sum(PB.Osszeg) WHEN 0 THEN NULL ELSE CONVERT(VARCHAR(7),MIN(PB.EsedekesDatum),102)+'- '+CONVERT(VARCHAR(8),MAX(PB.EsedekesDatum),102) END Honapok" +
                    ",CAST(SUM(PB.Osszeg) AS INTEGER) AS UtalOsszeg" +
                    ",CASE DATEDIFF(day,DATEADD(year,1,F.FolyositasDatum),DATEADD(day,1,F.MegszunesDatuma)) WHEN 0 THEN NULL ELSE CONVERT(varchar(10),F.MegszunesDatuma,102) END AS RkMegszunes" + tmpU + "\r\n" +
                    (tnev.Contains("Pelvatia") ? ",J.Nev JSZNEV" : "") +
                     " FROM PugyPenzugyBontas PB LEFT OUTER JOIN PugyPenzugy P ON PB.PugyID=P.PugyID \r\n" +
                     " LEFT OUTER JOIN JogiSzemely J on PB.CimzettJogiSzemelyID = J.JogiSzemelyID \r\n" +
                     " LEFT OUTER JOIN LevonasJogcim L on PB.BontasJogcimID=L.LevonasJogcimID \r\n" +
                     " LEFT OUTER JOIN SzeUgyfel U ON P.CimzettUgyfelID=U.UgyfelID \r\n" +
                     " LEFT OUTER JOIN SzeUgyfelCimView CV ON U.UgyfelID=CV.SzeUgyfelID \r\n" +
                     " LEFT OUTER JOIN CimUtca CU ON CV.UtcaID=CU.UtcaID" +
                     "\r\n LEFT OUTER JOIN CimKozterJellege CJ ON CU.JellegID=CJ.KozJellegID \r\n" +
                     " LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID \r\n" +
                     " LEFT OUTER JOIN PugyLevonas PL ON F.FelvetelID=PL.FelvetelID AND PL.LevonasJogcimID=PB.BontasJogcimID \r\n" +
                     " AND (PB.EsedekesDatum BETWEEN dbo.FirstDayOfMonth(PL.LevonasKezdete) AND ISNULL(PL.LevonasVege,'2099.01.21')) \r\n" +
                     " AND (ISNULL(PB.CimzettJogiSzemelyID,0)=ISNULL(PL.CelJogiSzemelyID,0) AND isnull(PB.CimzettUgyfelID,0)=ISNULL(PL.CelUgyfelID,0)) \r\n" +
                     " WHERE PB.BontasJogcimID<>12 AND \r\n" + plusWhere().Replace("EF.EllFormaID", "F.EllFormaID") + "\r\n";
                // Grouping includes PB.Osszeg, so one client's rows with different amounts become
                // separate lines, and rows with equal amounts are summed into UtalOsszeg.
                sql += " GROUP BY F.FelvUgyiratszam,U.UgyfelNev,U.SzulIdo,CV.IrSzam,CV.Telepules,CU.KozteruletNev,CJ.Megnevezes,CV.HazSz,CV.Epulet, CV.LepcsoHaz,CV.Emelet,CV.ajto,PL.FogyasztoiSzam,PL.FizetoKod,PL.Azonosito3,F.FolyositasDatum,PB.Osszeg,F.MegszunesDatuma,J.Nev+ CHAR(13)+CHAR(10)+L.LevonasJogcim,J.Nev ORDER BY J.Nev+ CHAR(13)+CHAR(10)+L.LevonasJogcim,U.UgyfelNev";

            }
            else
            {
                sql = "SELECT '" + tnev + "' hivatal,F.FelvUgyiratszam,U.UgyfelNev,CONVERT(varchar(10),U.SzulIdo,102) AS SzulIdo,CV.IrSzam,CV.Telepules,CU.KozteruletNev" +
                    ",CJ.Megnevezes,CV.HazSz,CV.Epulet, CV.LepcsoHaz,CV.Emelet,CV.ajto,PL.FogyasztoiSzam,PL.FizetoKod" +
                    ",CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum,CONVERT(varchar(10),DATEADD(year, 1, F.FolyositasDatum),102) AS Vege" +
                    ",CAST(PB.Osszeg AS INTEGER) AS HaviOsszeg" +
                        ",CASE WHEN (PB.Osszeg-sum(PB.Osszeg)+1)=1 THEN NULL ELSE CAST (sum(PB.Osszeg) AS INTEGER) END AS EsetiOsszeg" +
                        ",CASE PB.Osszeg-sum(PB.Osszeg) WHEN 0 THEN NULL ELSE CONVERT(VARCHAR(7),MIN(PB.EsedekesDatum),102)+'- '+CONVERT(VARCHAR(8),MAX(PB.EsedekesDatum),102) END Honapok" +
                        ",CAST(SUM(PB.Osszeg) AS INTEGER) AS UtalOsszeg" +
                        ",CASE DATEDIFF(day,DATEADD(year,1,F.FolyositasDatum),DATEADD(day,1,F.MegszunesDatuma)) WHEN 0 THEN NULL ELSE CONVERT(varchar(10),F.MegszunesDatuma,102) END AS RkMegszunes" + tmpU + "\r\n" +
                        (tnev.Contains("Pelvatia") ? ",J.Nev JSZNEV" : "") +
                    " FROM PugyPenzugyBontas PB LEFT OUTER JOIN PugyPenzugy P ON PB.PugyID=P.PugyID \r\n" +
                     " LEFT OUTER JOIN JogiSzemely J on PB.CimzettJogiSzemelyID = J.JogiSzemelyID \r\n" +
                     " LEFT OUTER JOIN LevonasJogcim L on PB.BontasJogcimID=L.LevonasJogcimID \r\n" +
                     " LEFT OUTER JOIN SzeUgyfel U ON P.CimzettUgyfelID=U.UgyfelID \r\n" +
                     " LEFT OUTER JOIN SzeUgyfelCimView CV ON U.UgyfelID=CV.SzeUgyfelID \r\n" +
                     " LEFT OUTER JOIN CimUtca CU ON CV.UtcaID=CU.UtcaID" +
                     "\r\n LEFT OUTER JOIN CimKozterJellege CJ ON CU.JellegID=CJ.KozJellegID \r\n" +
                     " LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID \r\n" +
                     " LEFT OUTER JOIN PugyLevonas PL ON F.FelvetelID=PL.FelvetelID AND PL.LevonasJogcimID=PB.BontasJogcimID \r\n" +
                     " AND (PB.EsedekesDatum BETWEEN dbo.FirstDayOfMonth(PL.LevonasKezdete) AND ISNULL(PL.LevonasVege,'2099.01.21')) \r\n" +
                     " AND (ISNULL(PB.CimzettJogiSzemelyID,0)=ISNULL(PL.CelJogiSzemelyID,0) AND isnull(PB.CimzettUgyfelID,0)=ISNULL(PL.CelUgyfelID,0)) \r\n" +
                     " WHERE PB.BontasJogcimID<>12 AND \r\n" + plusWhere().Replace("EF.EllFormaID", "F.EllFormaID") + "\r\n";
                // Same grouping and order as the villany/áram variant, minus PL.Azonosito3.
                sql += " GROUP BY F.FelvUgyiratszam,U.UgyfelNev,U.SzulIdo,CV.IrSzam,CV.Telepules,CU.KozteruletNev,CJ.Megnevezes,CV.HazSz,CV.Epulet, CV.LepcsoHaz,CV.Emelet,CV.ajto,PL.FogyasztoiSzam,PL.FizetoKod,F.FolyositasDatum,PB.Osszeg,F.MegszunesDatuma,J.Nev+ CHAR(13)+CHAR(10)+L.LevonasJogcim,J.Nev ORDER BY J.Nev+ CHAR(13)+CHAR(10)+L.LevonasJogcim,U.UgyfelNev";
            }
            // "3" means CSV: the rows are written by hand with a Hungarian header, and no totals
            // row is added.
            if (DropDownListAllTip.SelectedValue == "3")
            {
                // The query runs with a timeout argument of 300000.
                DataTable tabl = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, null, null, null, null, 300000);
                if (tabl == null || tabl.Rows.Count == 0)
                {
                    MyMasterPage.setLBLMessage(EmptyQuery, false);
                }
                else
                {
                    // The header row names the columns in the order of the SELECT list; the
                    // villany/áram variant has 23 names, the other 22.
                    StringBuilder sb = new StringBuilder();
                    if (ravezetek)
                    {
                        sb.Append("A határozatot hozó szerv megnevezése;A határozat száma;Jogosult neve;Születési ideje;Irányítószám;Helység;Közterület neve;Közterület jellege;Házszám;Épület;Lépcsőház;Emelet;Ajtó;Vevő azonosító;Felhasználási hely azonosító;Fogyasztásmérő azonositó;Kezdő időpont;Végső időpont;Havi összege;Eseti összege;Eseti összeggel érintett hónapok;Tárgyhavi utalás összesen;Rendkívüli megszűnés dátuma");
                    }
                    else
                    {
                        sb.Append("A határozatot hozó szerv megnevezése;A határozat száma;Jogosult neve;Születési ideje;Irányítószám;Helység;Közterület neve;Közterület jellege;Házszám;Épület;Lépcsőház;Emelet;Ajtó;Fogyasztó azonosító;Fogyasztási hely azonosító;Kezdő időpont;Végső időpont;Havi összege;Eseti összege;Eseti összeggel érintett hónapok;Tárgyhavi utalás összesen;Rendkívüli megszűnés dátuma");
                    }
                    sb.Append(Environment.NewLine);
                    // Each field goes in as ToString(), so DBNull becomes an empty field; fields
                    // are joined with ';' and there is no trailing separator.
                    foreach (System.Data.DataRow row in tabl.Rows)
                    {
                        for (int i = 0; i < row.ItemArray.Length; i++)
                        {
                            sb.Append(row[i].ToString() == null ? "" : row[i].ToString());
                            if (i < row.ItemArray.Length - 1)
                            {
                                sb.Append(";");
                            }
                        }
                        sb.Append(Environment.NewLine);
                    }

                    // The file name prefix becomes the selected value when the first ticked
                    // provider is not the first item; otherwise it is "Szolgaltatok_".
                    string fileExtension = "Szolgaltatok_";
                    if(CheckBoxListSzolgaltatok.SelectedIndex>0)
                    {
                        fileExtension = CheckBoxListSzolgaltatok.Text + "_";
                        fileExtension.Replace(" ", "_");
                    }
                    // FileStoreTemp.store returns the file name, which is used both for the
                    // physical path in the temp directory and for the ~/temp/ link.
                    String dl = FileStoreTemp.store(Page, fileExtension, ".csv");
                    String filePath = Page.Request.PhysicalApplicationPath + "\\" + FileStoreTemp.DIR_TEMP + "\\" + dl;
                    // Encoding.Default writes in the server's default code page, so accented
                    // header text depends on that setting.
                    File.WriteAllText(filePath, sb.ToString(), Encoding.Default);
                    if (hyl != null)
                    {
                        hyl.Visible = true;
                        hyl.Text = "CSV állomány metése";
                        hyl.NavigateUrl = "~/temp/" + dl;
                    }
                }
            }
            else
            {
                // Values other than "1" and "2" keep the xls default.
                String type = "xls";
                switch (DropDownListAllTip.SelectedValue)
                {
                    case "1":
                        type = "xls"; break;
                    case "2":
                        type = "xlsx"; break;
                    default: break;
                }
                String tit = String.Format("tablazat{0}", MyMasterPage.getUser());
                // The file title contains the current user, as in tablazat followed by the user.
                DataTable tabla = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, null, null, null, null, 300000);
                if (tabla != null && tabla.Rows.Count > 0)
                {
                    try
                    {
                        // A totals row is appended: its first column (hivatal) gets the label and
                        // UtalOsszeg gets the sum. For example, rows of 1000, 2500 and 500 produce
                        // a last row with 4000.
                        System.Data.DataRow dr = tabla.NewRow();
                        dr[0] = "Utalás mindösszesen:";
                        try
                        {
                            // Field<int> throws if any UtalOsszeg is null or not an int; the empty
                            // catch then drops the totals row and the export continues without it.
                            int sumA = tabla.AsEnumerable().Sum(row => row.Field<int>("UtalOsszeg"));
                            dr["UtalOsszeg"] = sumA;
                            tabla.Rows.Add(dr);
                            tabla.AcceptChanges();
                        }
                        catch (Exception)
                        {
                        }
                        hyl.Text = "Excel állomány mentése";
                        if (ravezetek)
                        {
                            // The villany/áram variant uses a different template name, matching
                            // its extra Azonosito3 column.
                            ExcelFunctions.Sql2Xls(Page, tabla, tit, "." + type, null, hyl, 3, "SzolgaltatoiTabl2024");
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(Page, tabla, tit, "." + type, null, hyl, 3, "SzolgaltatoiTabl");
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // Sql2Xls signals a format the server cannot produce with
                        // InvalidOperationException, and the user is asked to pick another type.
                        MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }
                else
                {
                    MyMasterPage.setLBLMessage(EmptyQuery, false);
                }
            }
        }
        /// <summary>
        /// District export: one row per deduction breakdown with client, district name, case
        /// number, due and last transfer dates and amount, followed by a totals row.
        /// </summary>
        protected void Levalogat_Click_Jaras()
        {
            // Utalva is the latest UtalasDatum among all breakdown rows of the same PugyID, not
            // just this row. "1=1 AND" lets the plusWhere predicate, which starts without AND, be
            // appended directly.
            String sql = $"SELECT U.UgyfelNev,CONVERT(varchar(10),U.SzulIdo,102) AS SzulIdo,ISNULL(U.TAJSzam,'') AS TAJSzam\r\n" +
                    $"                    ,'{kozszolgalati.pages.reg.Reg.getCurrentReg(Page).getSzervezetNev()}' AS Jaras\r\n" +
                    $"                    ,F.FelvUgyiratszam\r\n" +
                    $"                    ,L.LevonasJogcim\r\n" +
                    $"                    ,CONVERT(VARCHAR(10),PB.EsedekesDatum,102) AS Esedekes\r\n" +
                    $"                    ,(SELECT CONVERT(VARCHAR(10),MAX(UtalasDatum),102) FROM PugyPenzugyBontas PB2 WHERE PB2.PugyID=P.PugyID ) Utalva\r\n" +
                    $"                    ,CAST(PB.Osszeg AS INTEGER) AS UtalOsszeg\r\n" +
                    $"                    ,EF.EllForma,J.Jogcim\r\n" +
                    $"                 FROM PugyPenzugyBontas PB \r\n                   LEFT OUTER JOIN PugyPenzugy P ON PB.PugyID=P.PugyID\r\n" +
                    $"                   LEFT OUTER JOIN SzeUgyfel U ON P.CimzettUgyfelID=U.UgyfelID\r\n" +
                    $"                   LEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID\r\n                   LEFT OUTER JOIN LevonasJogcim L ON PB.BontasJogcimID=L.LevonasJogcimID\r\n" +
                    $"                   LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID\r\n                   LEFT OUTER JOIN EllJogcim J ON F.JogcimID=J.JogcimID  \r\n" +
                    $"                 WHERE 1=1 AND {plusWhere().Replace("EF.EllFormaID", "F.EllFormaID")}\r\n" +
                    "                 ORDER BY U.UgyfelNev";
            // Eleven header names, one per selected column in SELECT order.
            string[] fejlecek = null;
            fejlecek = new string[] {"Ügyfélnév", "Születési idő", "TAJ szám", "Járás", "Ügyiratszám", "Levonás jogcíme",
                "Esedékes", "Utalva", "Összeg", "Ellátás", "Jogcím"};

            // Unlike the other exports, this one defaults to xlsx, so "3" (CSV) also produces xlsx
            // here.
            String type = "xlsx";
            switch (DropDownListAllTip.SelectedValue)
            {
                case "1":
                    type = "xls"; break;
                case "2":
                    type = "xlsx"; break;
                default: break;
            }
            String tit = String.Format("tablazat{0}", MyMasterPage.getUser());
            // Uses the same 300000 timeout argument and empty-result message as the provider
            // export.
            DataTable tabla = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, null, null, null, null, 300000);
            if (tabla != null && tabla.Rows.Count > 0)
            {
                try
                {
                    // The totals label goes into the first column (UgyfelNev) and the sum into
                    // UtalOsszeg.
                    System.Data.DataRow dr = tabla.NewRow();
                    dr[0] = "Levonás mindösszesen:";
                    try
                    {
                        // A null or non-int UtalOsszeg makes Sum throw; the empty catch then
                        // exports without the totals row.
                        int sumA = tabla.AsEnumerable().Sum(row => row.Field<int>("UtalOsszeg"));
                        dr["UtalOsszeg"] = sumA;
                        tabla.Rows.Add(dr);
                        tabla.AcceptChanges();
                    }
                    catch (Exception )
                    {
                    }
                    // Passes the explicit headers and a different template name than the provider
                    // export.
                    ExcelFunctions.Sql2Xls(Page, tabla, tit, "." + type, fejlecek, hyl, 2, "ures2");
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }
            else
            {
                MyMasterPage.setLBLMessage("Nincs a feltételnek megfelelő adat!", false);
            }
        }
        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
        /// empty string.
        /// </summary>
        private static String sqlText(String s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }
        /// <summary>
        /// Parses as a long with the invariant culture and prints it back, so only an integer
        /// reaches the SQL text. For example, " 42 " becomes "42". A non-numeric value throws
        /// FormatException, and null throws ArgumentNullException.
        /// </summary>
        private static String sqlInt(String s)
        {
            return long.Parse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Builds the predicate shared by all bontás-based queries: a period clause first, then the
        /// provider, deduction type and care form filters. It starts without a leading AND, so
        /// callers join it with "and".
        /// </summary>
        private String plusWhere()
        {
            String ss = "";
            // Both bounds are the raw text of the date inputs, quoted after escaping, and compared
            // with BETWEEN, which includes both ends.
            if (RadioButtonListIdoszak.SelectedIndex == 0)
            {
                ss = ss + " PB.EsedekesDatum BETWEEN '" + sqlText(InputDateIdoszakKezd.Text) + "' and '" + sqlText(InputDateIdoszakVege.Text) + "' ";
            }
            else
            {
                ss = ss + " PB.UtalasDatum BETWEEN '" + sqlText(InputDateIdoszakKezd.Text) + "' and '" + sqlText(InputDateIdoszakVege.Text) + "' ";
            }
            // The count of ticked providers is reused as a countdown: each appended condition
            // decrements it, and " OR " is added while it stays above zero. For example, values 5
            // and 7 give "(PB.CimzettJogiSzemelyID=5 OR PB.CimzettJogiSzemelyID=7 )".
            int i = 0;
            foreach (ListItem li in CheckBoxListSzolgaltatok.Items) if (li.Selected) i++;
            if (i > 0)
            {
                ss += " AND (";
                foreach (ListItem li in CheckBoxListSzolgaltatok.Items)
                    if (li.Selected)
                    {
                        ss = ss + "PB.CimzettJogiSzemelyID=" + sqlInt(li.Value) + ((i = i - 1) > 0 ? " OR " : "");
                    }
                ss += " )";
            }
            else
            {
                // When providers are listed but none is ticked, "1=0" makes the result empty; an
                // empty list adds no provider filter at all.
                if (CheckBoxListSzolgaltatok.Items.Count > 0) ss += " AND 1=0 ";
            }
            // Index 0 is taken to mean no deduction type filter.
            if (InputDropDownSimpleLevonasTipus.SelectedIndex > 0)
            {
                ss = ss + "AND PB.BontasJogcimID=" + sqlInt(InputDropDownSimpleLevonasTipus.Value) + " ";
            }
            // The care form filter uses the EF alias; callers whose query lacks EF replace it with
            // F.EllFormaID.
            if (!String.IsNullOrEmpty(InputDropDownSimpleEllFormaSelect.Value))
            {
                ss = ss + " AND EF.EllFormaID = " + sqlInt(InputDropDownSimpleEllFormaSelect.Value) + " ";
            }
            return ss;
        }

        /// <summary>
        /// Predicate for the garnishment list: both the deduction period and the care period must
        /// pass dbo.IsSameInterval against the entered dates. An open end on either period is
        /// replaced by a fixed date literal.
        /// </summary>
        private String plusWhereLetiltas()
        {
            String ss = "dbo.IsSameInterval(PL.LevonasKezdete, ISNULL(PL.LevonasVege, '2099.12.31'), '" + sqlText(InputDateIdoszakKezd.Text) + "', '" + sqlText(InputDateIdoszakVege.Text) + "' ) = 1";

            //felhasznalo megadott idoszakban megallapitva es nem megszunt az ellatasa
            ss += "AND dbo.IsSameInterval(F.FelvetelDatuma, ISNULL(F.MegszunesDatuma, '2099.12.31'), '" + sqlText(InputDateIdoszakKezd.Text) + "', '" + sqlText(InputDateIdoszakVege.Text) + "' ) = 1";

            // Same countdown technique as plusWhere, applied to PL.CelJogiSzemelyID; if providers
            // are listed but none is ticked, the result is empty.
            int i = 0;
            foreach (ListItem li in CheckBoxListSzolgaltatok.Items) if (li.Selected) i++;
            if (i > 0)
            {
                ss += "AND (";
                foreach (ListItem li in CheckBoxListSzolgaltatok.Items)
                    if (li.Selected)
                    {
                        ss = ss + "PL.CelJogiSzemelyID=" + sqlInt(li.Value) + ((i = i - 1) > 0 ? " OR " : "");
                    }
                ss += " )";
            }
            else
            {
                if (CheckBoxListSzolgaltatok.Items.Count > 0) ss += " AND 1=0 ";
            }
            if (CheckBoxListSzolgaltatok.SelectedIndex > 0 && CheckBoxListSzolgaltatok.Items.Cast<ListItem>().Count(li => li.Selected) == 1)
            {
                ss = ss + "AND PL.CelJogiSzemelyID=" + sqlInt(CheckBoxListSzolgaltatok.SelectedItem.Value) + " ";
            }
            // The deduction type filter is applied to PL.LevonasJogcimID, because this query
            // starts from PugyLevonas, not from breakdown rows.
            if (InputDropDownSimpleLevonasTipus.SelectedIndex > 0)
            {
                ss = ss + "AND PL.LevonasJogcimID=" + sqlInt(InputDropDownSimpleLevonasTipus.Value) + " ";
            }
            if (!String.IsNullOrEmpty(InputDropDownSimpleEllFormaSelect.Value))
            {
                ss = ss + " AND F.EllFormaID = " + sqlInt(InputDropDownSimpleEllFormaSelect.Value) + " ";
            }
            return ss;
        }
        /// <summary>
        /// Fills the care form and deduction type dropdowns through the already opened connection
        /// passed in.
        /// </summary>
        void datasourceCharge(SqlConnection con)
        {
            // {0} is replaced by the database type. The list keeps forms of that type or type 2
            // that are either in the fixed ID list or belong to ModulID 14 in a non-zero database
            // type.
            String SZURO = @"SELECT EllFormaTeljesNev, EllFormaID FROM EllForma 
                           WHERE DBTipus IN ({0},2) AND (EllFormaID IN (2103, 2201, 5001, 5002, 5033, 5035) OR (DBTipus!=0 AND ModulID=14))
                           ORDER BY EllFormaTeljesNev";
            DataTable dtEF = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                , String.Format(SZURO, MyMasterPage.getDBTipus(), MyMasterPage.getModulID())
                , null
                , null, null);
            // InputDropDownSimpleEllFormaSelect.Value is read by plusWhere and plusWhereLetiltas,
            // which filter only when it is non-empty.
            InputDropDownSimpleEllFormaSelect.loadFromDataTable(dtEF, true);

            // Only active deduction titles are listed, sorted by name.
            SZURO = "SELECT LevonasJogcim, LevonasJogcimID FROM LevonasJogcim WHERE Aktiv=1 ORDER BY LevonasJogcim";
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, SZURO, null, null, null);
            InputDropDownSimpleLevonasTipus.loadFromDataTable(dt, true);
        }

        /// <summary>
        /// A new format makes any earlier download link and message stale, so both are cleared.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }
        /// <summary>
        /// Garnishment list built from PugyLevonas records, exported through ExcelFunctions with
        /// explicit headers.
        /// </summary>
        protected void ImageButtonLetiltasok_Click(object sender, ImageClickEventArgs e)
        {
            // HaviOsszeg is the PenzOsszeg of the latest EllEloiras for the admission. Letiltas is
            // PL.OSSZEG when set, otherwise PL.Szazalek/100 of that monthly amount. Utalando is
            // the monthly amount minus Letiltas. KovHatarozat falls back to the most recent
            // matching ELL_Visszafizetendo case number, or to an empty string.
            String sql = $@"SELECT '{kozszolgalati.pages.reg.Reg.getCurrentReg(Page).getSzervezetNev()}' AS Jaras, U.UgyfelNev, ISNULL(U.TAJSzam,'') AS TAJSzam, ISNULL(ET.Rovidnev,'') EredetiTamogatas,
                (SELECT TOP 1 El.PenzOsszeg FROM EllEloiras El WHERE F.FelvetelID = El.FelvetelID ORDER BY El.EloirasDatum DESC ) HaviOsszeg, EF.Rovidnev LetiltottTamogatas,
                CASE WHEN PL.OSSZEG IS NOT NULL THEN PL.OSSZEG
                ELSE PL.Szazalek/100*(SELECT TOP 1 El.PenzOsszeg FROM EllEloiras El WHERE F.FelvetelID = El.FelvetelID ORDER BY El.EloirasDatum DESC )
                END Letiltas,
                CASE WHEN PL.KovHatSzama IS NOT NULL
                THEN PL.KovHatSzama
                ELSE ISNULL((SELECT TOP 1 EV.Ugyiratszam FROM EllFelvetel F2
                LEFT OUTER JOIN ELL_Visszafizetendo EV ON F2.FelvetelID=EV.FelvetelID
                WHERE F2.UgyfelID=U.UgyfelID AND F2.MegszunesDatuma <= EV.JogosulatlanIgenybevetel
                ORDER BY F2.FelvetelDatuma DESC ), '')
                END KovHatarozat,
                (SELECT TOP 1 El.PenzOsszeg FROM EllEloiras El WHERE F.FelvetelID = El.FelvetelID ORDER BY El.EloirasDatum DESC ) - 
                CASE WHEN PL.OSSZEG IS NOT NULL THEN PL.OSSZEG
                ELSE PL.Szazalek/100*(SELECT TOP 1 El.PenzOsszeg FROM EllEloiras El WHERE F.FelvetelID = El.FelvetelID ORDER BY El.EloirasDatum DESC )
                END Utalando
                FROM PugyLevonas PL
                LEFT OUTER JOIN EllFelvetel F ON PL.FelvetelID=F.FelvetelID
                LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID
                LEFT OUTER JOIN LevonasJogcim L ON PL.LevonasJogcimID=L.LevonasJogcimID
                LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID
                LEFT OUTER JOIN EllForma ET ON PL.MegallTamFormaID=ET.EllFormaID
                WHERE 1=1 AND {plusWhereLetiltas().Replace("EF.EllFormaID", "F.EllFormaID")} 
                ORDER BY U.UgyfelNev";

            string[] fejlecek = null;

            // Nine header names matching the nine selected columns in order.
            fejlecek = new string[] {"Járás", "Ügyfél neve", "TAJ száma", "Megállapított támogatás típusa", "Havi összege", "Letiltandó támogatás típusa",
                "Letiltás havi összege", "Követelés határozat száma", "Utalandó támogatás"};

            // Defaults to xls; a value of "3" also yields xls here.
            String type = "xls";
            switch (DropDownListAllTip.SelectedValue)
            {
                case "1":
                    type = "xls"; break;
                case "2":
                    type = "xlsx"; break;
                default: break;
            }
            // The file title is the registration's full name followed by "Letiltasok".
            String tit = String.Format("{0}Letiltasok", kozszolgalati.pages.reg.Reg.getCurrentReg(Page).getFullNev());
            DataTable tabla = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, null, null, null, null, 300000);
            if (tabla != null && tabla.Rows.Count > 0)
            {
                try
                {
                    // No totals row is added here; the rows go to the template unchanged.
                    ExcelFunctions.Sql2Xls(Page, tabla, tit, "." + type, fejlecek, hyl, 2, "ures2");
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }
            else
            {
                MyMasterPage.setLBLMessage("Nincs a feltételnek megfelelő adat!", false);
            }
        }
    }
}
