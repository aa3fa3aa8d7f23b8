/*
 * Builds the public-works employment sheet for the IgenyloLapok master page. The first load fills
 * a checkbox list of employment titles and shows the stored payment multiplier. Each postback
 * restores the last generated table from the session, and the filter button's handler recomputes
 * it. The handler totals the selected titles separately for full-time and part-time work and for
 * actual and missed payments, then adds the two work types together. It multiplies the summed
 * amounts by the multiplier from the text box to get the compensation row, and stores the result
 * under "BasicReportText".
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public class KozceluFogl : Page
    {
        private IgenyloLapok MyMasterPage;

        /// <summary>
        /// The value cell drops its right border and its unit cell drops its left border, so each
        /// value and its unit read as one cell.
        /// </summary>
        private string left = "border-left-style:none;";
        private string right = "border-right-style:none;";

        protected Panel PanelFeltetelek;
        protected Label LabelEllforma1;
        protected CheckBoxList CheckBoxListChLB_Kozcelu;
        protected Label LabelTeritesi;
        protected FilteredTextBoxExtender FilteredTextBoxExtender_Teritesi;
        protected TextBox TextBoxKIFIZETESI_SZORZO;
        protected Panel PanelAdatok;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null) MyMasterPage = (IgenyloLapok)this.Master;

            MyMasterPage.initData("Közcélú foglalkoztatás");

            if (!IsPostBack)
            {
                DataTable feltok = MyMasterPage.selectDbParams("TAH_");
                kozceluCheck(feltok);
                // The multiplier is shown with a dot decimal separator; the filter handler reads it
                // back culture-independently before parsing.
                TextBoxKIFIZETESI_SZORZO.Text = MyMasterPage.selectDbParam<Double>("TAH_KIF_SZORZO_Kozcelu").ToString().Replace(",", ".");
            }
            else
            {
                // ASP.NET does not recreate literal controls that were added in code, so the last
                // table is re-added from the session on every postback.
                PanelAdatok.Controls.Add(new LiteralControl(((Session["BasicReportText"] != null) ? Session["BasicReportText"] : "").ToString()));
            }


            // This is wired on every request, postbacks included, because handlers attached in
            // code do not survive between requests.
            MyMasterPage.getImageButtonLevalogat().Click += new ImageClickEventHandler(Levalogat_Click);
        }


        protected void Levalogat_Click(object sender, EventArgs e)
        {
            // When no title is selected nothing is built, and the panel keeps the table that
            // Page_Load restored.
            if (MyMasterPage.emptyCheckBoxList(CheckBoxListChLB_Kozcelu))
            {
                MyMasterPage.getMessageControl().myInitPage(false, string.Format("Nincs jogcím választva"), "640");
                return;
            }


            System.Text.StringBuilder adat = MyMasterPage.getAdadtok();

            adat.Append("<tr><td colspan='40' style='border-bottom-style:inset; border-bottom-width:thin;'>Közcélú foglalkoztatás</td></tr>");
            adat.Append(String.Format("<tr><td style='width:70px;{1}'{0}>Oszlop<br/>szám</td>"
                                          + " <td style='width:300px;{1}' colspan='3'{0}>Megnevezés</td>"
                                          + " <td style='width:100px;{1}' colspan='2'{0}>Tényleges kifizetés</td>"
                                          + " <td style='width:100px;{1}' colspan='2'{0}>Elmaradt kifizetés</td></tr>"
                                        , " align='center'", "border-style:inset; border-width:thin;"));

            int db_t, o_t;
            // The cbl2_text value "T" and, below, "R" is the work mark (EF.Munkajel) of the
            // full-time and part-time rows that are added up in lines 400-404.
            MyMasterPage.foOsszeg(CheckBoxListChLB_Kozcelu, IgenyloLapok.Kifizetesek.TAH_KIFFOGLALKOZTATAS, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db_t, out o_t, cbl2_text: "T");
            // The first out value fills the head-count row and the second the amount row.
            // TAH_TARGYHAVI results go to the actual-payment column and TAH_ELMARADT results to
            // the missed-payment column.
            int db_e, o_e;
            MyMasterPage.foOsszeg(CheckBoxListChLB_Kozcelu, IgenyloLapok.Kifizetesek.TAH_KIFFOGLALKOZTATAS, IgenyloLapok.OperationType.TAH_ELMARADT, out db_e, out o_e, cbl2_text: "T");

            // The label cell spans two rows, so the following amount row has one cell fewer and
            // starts straight with its description.
            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // 1.sor - teljes
            {
                cell("&nbsp1"),
                cell("Teljes munkaidőben <br/>foglalkoztatottak","rowspan = '2'",false),
                cell("száma",style_plus: right),
                cell("(fő)",style_plus: left),
                cell(db_t.ToString(),true,right),
                cell("fő",style_plus: left),
                cell(db_e.ToString(),true,right),
                cell("fő",style_plus: left)
            }));

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // 1.sor - teljes - ft
            {
                cell("&nbsp2"),
                cell("(1)o.-ban lévőknek fiz",style_plus: right),
                cell("(Ft)",style_plus: left),
                cell(tagol(o_t),true,right),
                cell("Ft",style_plus: left),
                cell(tagol(o_e),true,right),
                cell("Ft",style_plus: left)
            }));

            int r_t, ro_t;
            MyMasterPage.foOsszeg(CheckBoxListChLB_Kozcelu, IgenyloLapok.Kifizetesek.TAH_KIFFOGLALKOZTATAS, IgenyloLapok.OperationType.TAH_TARGYHAVI, out r_t, out ro_t, cbl2_text: "R");
            int r_e, ro_e;
            MyMasterPage.foOsszeg(CheckBoxListChLB_Kozcelu, IgenyloLapok.Kifizetesek.TAH_KIFFOGLALKOZTATAS, IgenyloLapok.OperationType.TAH_ELMARADT, out r_e, out ro_e, cbl2_text: "R");

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // 1.sor - Részidős
            {
                cell("&nbsp3"),
                cell("Rész munkaidőben <br/>foglalkoztatottak","rowspan = '2'",false),
                cell("száma",style_plus: right),
                cell("(fő)",style_plus: left),
                cell(r_t.ToString(),true,right),
                cell("fő",style_plus: left),
                cell(r_e.ToString(),true,right),
                cell("fő",style_plus: left)
            }));

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // 1.sor - Részidős Ft
            {
                cell("&nbsp4"),
                cell("(3)o.-ban lévőknek fiz",style_plus: right),
                cell("(Ft)",style_plus: left),
                cell(tagol(ro_t),true,right),
                cell("Ft",style_plus: left),
                cell(tagol(ro_e),true,right),
                cell("Ft",style_plus: left)
            }));

            // The totals are plain sums of the full-time and part-time results; for example, 12
            // full-time and 3 part-time people give 15.
            int fogl_t = r_t + db_t;
            int fogl_osszeg_t = ro_t + o_t;

            int fogl_e = r_e + db_e;
            int fogl_osszeg_e = ro_e + o_e;

            // Passing a null attribute with false picks the attribute overload with Order.Left, so
            // this cell has no rowspan.
            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // Fogl. száma összesen fő
            {
                cell("&nbsp5"),
                cell("Fogl. száma",null,false),
                cell("Összesen (1+3)",style_plus: right),
                cell("(fő)",style_plus: left),
                cell(fogl_t.ToString(),true,right),
                cell("fő",style_plus: left),
                cell(fogl_e.ToString(),true,right),
                cell("fő",style_plus: left)
            }));

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // Fogl. száma összesen Ft
            {
                cell("&nbsp6"),
                cell("Kif. (közterhekkel)",null,false),
                cell("Összesen (2+4)",style_plus: right),
                cell("(Ft)",style_plus: left),
                cell(tagol(fogl_osszeg_t),true,right),
                cell("Ft",style_plus: left),
                cell(tagol(fogl_osszeg_e),true,right),
                cell("Ft",style_plus: left)
            }));

            // Parsing accepts a dot or a comma decimal separator regardless of the server culture;
            // a non-numeric or empty text shows a message and the sheet is not built.
            Double szorzo; // kifizetési szorzó (fizikailag állítható)
            if (!Double.TryParse(TextBoxKIFIZETESI_SZORZO.Text.Replace(",", "."), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out szorzo))
            {
                // Returning here discards the rows built so far, and both the panel and the
                // session copy keep the previous table.
                MyMasterPage.getMessageControl().myInitPage(false, string.Format("Hibás kifizetési szorzó"), "640");
                return;
            }

            // Floor(x + 0.5) rounds halves upward. For example, with a multiplier of 0.95 and a
            // total of 1 234 567 Ft, 1 172 838.65 + 0.5 is floored to 1 172 839.
            double teritesi_t = Math.Floor(szorzo * fogl_osszeg_t + 0.5);
            double teritesi_e = Math.Floor(szorzo * fogl_osszeg_e + 0.5);

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                 // - Ft
            {
                cell("&nbsp7"),
                cell("Tárgyhavi kifizetés után járó térítés", "colspan = '2'",style_plus: right),
                cell("(Ft)",style_plus: left),
                cell(tagol(teritesi_t),true,right),
                cell("Ft",style_plus: left),
                cell(tagol(teritesi_e),true,right),
                cell("Ft",style_plus: left)
            }));

            adat.Append("</table>");

            // Clearing removes the copy that Page_Load restored on this postback, so only the new
            // table shows.
            PanelAdatok.Controls.Clear();
            PanelAdatok.Controls.Add(new LiteralControl(adat.ToString()));
            SessionFunctions.putSessionStat(this.Page, "BasicReportText", adat.ToString());
        }

        /// <summary>
        /// Every row of EllFoglalkoztatasJogcim is bound to the list, and the bound list is then
        /// handed to feltolt together with the TAH_ parameters.
        /// </summary>
        private void kozceluCheck(DataTable param_s)
        {
            string commandString =
                string.Format("SELECT * FROM EllFoglalkoztatasJogcim");

            DataTable dtJogcim = DBFuncs.getValueFromSql<DataTable>(commandString);

            CheckBoxListChLB_Kozcelu.DataSource = dtJogcim.Copy();
            CheckBoxListChLB_Kozcelu.DataBind();

            MyMasterPage.feltolt(CheckBoxListChLB_Kozcelu, param_s, "ChLB_Kozcelu");
        }

        /// <summary>
        /// A null rend gives Order.None, true gives Order.Right and false gives Order.Left.
        /// </summary>
        private IgenyloLapok.Cell cell(String cella, bool? rend = null, String style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, (rend == null) ? IgenyloLapok.Order.None : ((bool)rend ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left), style_plus);
        }

        /// <summary>
        /// This uses the same mapping plus an attribute string such as rowspan or colspan, and a
        /// null attribute is passed on to the cell as it is.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, string attribute, bool? rend = null, String style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, attribute, (rend == null) ? IgenyloLapok.Order.None : ((bool)rend ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left), style_plus);
        }

        /// <summary>
        /// Both the int totals and the rounded double compensation go through this one grouping
        /// mask.
        /// </summary>
        private String tagol(double d)
        {
            return d.SeparateNumber("# ### ### ### ##0.##");
        }

    }
}
