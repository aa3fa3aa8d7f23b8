/*
 * Builds a report table for "Rendszeres szociális segély" from four check box lists of entitlement
 * codes (jogcím), one list per statute point a) to d). On first load the lists are filled from
 * EllJogcim and the saved TAH_ parameters, and the payout multiplier is shown in its text box.
 * When the master page's filter button is clicked, Levalogat_Click rejects any code ticked in more
 * than one list. It then asks the master page for person counts and forint sums per list and
 * appends HTML rows for each list, for the totals and for the multiplied payout. The finished HTML
 * is put in PanelAdatok and in Session["BasicReportText"], so later postbacks can show it again
 * without rebuilding it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public class RendSzocSegely : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Page.Master on every request in Page_Load. Every other member relies on it
        /// being set first.
        /// </summary>
        IgenyloLapok MyMasterPage;
        protected Panel PanelFeltetelek;
        protected Label LabelEllforma1;
        protected Label LabelEllforma2;
        protected Label LabelEllforma3;
        protected Label LabelEllforma4;
        protected CheckBoxList CheckBoxListChLB_RendSzoc37par1a;
        protected CheckBoxList CheckBoxListChLB_RendSzoc37par1b;
        protected CheckBoxList CheckBoxListChLB_RendSzoc37par1c;
        protected CheckBoxList CheckBoxListChLB_RendSzoc37par1d;
        protected Label LabelTeritesi;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender_Teritesi;
        protected TextBox TextBoxKIFIZETESI_SZORZO;
        protected Panel PanelAdatok;
        /// <summary>
        /// Inline style fragments that turn off one side of a cell border. A value cell gets right
        /// and its unit cell ("fő" or "Ft") gets left, so each value and its unit look like one
        /// cell.
        /// </summary>
        private string left = "border-left-style:none;";
        private string right = "border-right-style:none;";
        /// <summary>
        /// Filter value placed into the EllJogcim query in feltoltCheck. It decides which codes all
        /// four lists offer.
        /// </summary>
        private static string ellforma_apolasi = "2102";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Throws InvalidCastException if the page runs under a master page that is not
            // IgenyloLapok.
            if (MyMasterPage == null) MyMasterPage = (IgenyloLapok)Master;
            MyMasterPage.initData("Rendszeres szociális segély");
            if (!IsPostBack)
            {
                // Lists and parameters are filled only on the first GET. On postbacks the check
                // boxes and text box keep their state through view state.
                DataTable param_s = MyMasterPage.selectDbParams("TAH_");
                feltoltCheck(param_s);
                // The multiplier is shown with a dot regardless of culture. The click handler
                // parses it with the invariant culture, accepting either a dot or a comma.
                TextBoxKIFIZETESI_SZORZO.Text = MyMasterPage.selectDbParam<double>("TAH_KIF_SZORZO_RendSzoc").ToString().Replace(",", ".");
            }
            else
            {
                // On a postback, the table from the last run is added back from the session.
                // Levalogat_Click clears the panel before adding a new table, so the old and new
                // tables are never both shown.
                this.PanelAdatok.Controls.Add(new LiteralControl((Session["BasicReportText"] ?? "").ToString()));
            }
            // Event handlers are not kept between requests, so the filter button's Click must be
            // hooked up again on every load, postbacks included.
            MyMasterPage.getImageButtonLevalogat().Click += new ImageClickEventHandler(Levalogat_Click);
        }

        protected void Levalogat_Click(object sender, EventArgs e)
        {
            List<ListItem> notunique;
            // A code may be ticked in only one of the four lists. Otherwise its counts and sums
            // would go into two row pairs and be counted twice in rows 9 and 10. On a duplicate,
            // every offending item is listed and nothing is built.
            if (!MyMasterPage.uniqueCheckBoxList(out notunique, new CheckBoxList[] { CheckBoxListChLB_RendSzoc37par1a, CheckBoxListChLB_RendSzoc37par1b, CheckBoxListChLB_RendSzoc37par1c, CheckBoxListChLB_RendSzoc37par1d}))
            {
                string text = "";
                foreach (var item in notunique)
                {
                    text += "<br/>&nbsp&nbsp" + item.Text;
                }
                MyMasterPage.getMessageControl().myInitPage(false, string.Format("Az alábbi jogcímek több helyen is jelölve vannak:{0}", text),"640");
                return;
            }
            StringBuilder table = MyMasterPage.getAdadtok();
            table.Append("<tr><td colspan='40' style='border-bottom-style:inset; border-bottom-width:thin;'>Rendszeres szociális segély</td></tr>");
            // The header spans 1 + 3 + 2 + 2 = 8 columns. This matches the eight cells of each odd
            // data row.
            table.Append(string.Format("<tr><td style='width:70px;{1}'{0}>Oszlop<br/>szám</td> <td style='width:300px;{1}' colspan='3'{0}>Megnevezés</td> <td style='width:100px;{1}' colspan='2'{0}>Tényleges kifizetés</td> <td style='width:100px;{1}' colspan='2'{0}>Elmaradt kifizetés</td></tr>", " align='center'", "border-style:inset; border-width:thin;"));

            int tsz_1, t_fo_1, esz_1, e_fo_1;
            // The same list is read twice, for the current month and for missed payouts. The first
            // out value fills the person-count row and the second fills the forint row below it.
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1a, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out tsz_1, out t_fo_1); //Tárgyhavi kifizetés
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1a, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out esz_1, out e_fo_1); //Elmaradt kifizetés utáni térítés
            // Cell order: row number, statute label, description, unit, current count, "fő",
            // missed count, "fő".
            string[] str42 = new string[] { "&nbsp1", "A Szt.37§. 1)bek.<br/>a) pontja alapján", "támogatásban részesül", "(fő)", tsz_1.ToString(), "fő", esz_1.ToString(), "fő" };
            // The statute label cell has rowspan 2 and also covers the forint row that follows.
            // That row therefore has only seven cells.
            table.Append(
            MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                       cell(str42[0+0], rend:null, style_plus:""),
                       cell(str42[1+0], "rowspan = '2'", false, ""),
                       cell(str42[2+0], rend:null, style_plus:right),
                       cell(str42[3+0], rend:null, style_plus:left),
                       cell(str42[4+0], rend:true, style_plus:right),
                       cell(str42[5+0], rend:null, style_plus:left),
                       cell(str42[6+0],rend:true, style_plus:right),
                       cell(str42[7+0],rend:null, style_plus:left),
                  })
            );
            // The forint row for list a). Its amounts pass through tagol, and its label cell is
            // supplied by the rowspan above.
            table.Append(
            MyMasterPage.createDataRow(
                   new IgenyloLapok.Cell[]{
                     cell("&nbsp2",null,""),
                     cell("(1)o.-ban lévőknek fiz",rend:null, style_plus:right),
                     cell("(Ft)",rend:null, style_plus:left),
                     cell(tagol(t_fo_1),rend:true, style_plus:right),
                     cell("Ft",rend:null, style_plus:left),
                     cell(tagol(e_fo_1), rend:true, style_plus:right),
                     cell("Ft",rend:null, style_plus:left),
                  })
            );

            // Same two-row pattern as list a), using list b), with rows 3 and 4.
            int tsz_2, t_fo_2, esz_2, e_fo_2;
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1b, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out tsz_2, out t_fo_2); //Tárgyhavi kifizetés
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1b, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out esz_2, out e_fo_2); //Elmaradt kifizetés utáni térítés

            string[] str43 = new string[] { "&nbsp3", "A Szt.37§. 1)bek.<br/>b) pontja alapján", "támogatásban részesül", "(fő)", tsz_2.ToString(), "fő", esz_2.ToString(), "fő" };

            table.Append(
            MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                       cell(str43[0+0], null, ""),
                       cell(str43[1+0], "rowspan = '2'", false,""),
                       cell(str43[2+0], rend:null, style_plus:right),
                       cell(str43[3+0], rend:null, style_plus:left),
                       cell(str43[4+0], rend:true, style_plus:right),
                       cell(str43[5+0], rend:null, style_plus:left),
                       cell(str43[6+0], rend:true, style_plus:right),
                       cell(str43[7+0], rend:null, style_plus:left),
                  })
            );
            table.Append(
            MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                     cell("&nbsp4",null,""),
                     cell("(3)o.-ban lévőknek fiz",rend:null, style_plus:right),
                     cell("(Ft)",rend:null, style_plus:left),
                     cell(tagol(t_fo_2),rend:true, style_plus:right),
                     cell("Ft",rend:null, style_plus:left),
                     cell(tagol(e_fo_2),rend:true, style_plus:right),
                     cell("Ft",rend:null, style_plus:left),
                  })
            );

            // Same two-row pattern, using list c), with rows 5 and 6.
            int tsz_3, t_fo_3, esz_3, e_fo_3;
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1c, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out tsz_3, out t_fo_3); //Tárgyhavi kifizetés
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1c, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out esz_3, out e_fo_3); //Elmaradt kifizetés utáni térítés

            string[] str44 = new string[] { "&nbsp5", "A Szt.37§. 1)bek.<br/>c) pontja alapján", "támogatásban részesül", "(fő)", tsz_3.ToString(), "fő", esz_3.ToString(), "fő" };
            table.Append(
            MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                       cell(str44[0+0], null, ""),
                       cell(str44[1+0], "rowspan = '2'", false,""),
                       cell(str44[2+0], rend:null, style_plus:right),
                       cell(str44[3+0], rend:null, style_plus:left),
                       cell(str44[4+0], rend:true, style_plus:right),
                       cell(str44[5+0], rend:null, style_plus:left),
                       cell(str44[6+0], rend:true, style_plus:right),
                       cell(str44[7+0], rend:null, style_plus:left),
                  })
            );
            table.Append(
            MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                      cell("&nbsp6", null,""),
                      cell("(5)o.-ban lévőknek fiz",rend:null, style_plus:right),
                      cell("(Ft)",rend:null, style_plus:left),
                      cell(tagol(t_fo_3), rend:true, style_plus:right),
                      cell("Ft",rend:null, style_plus:left),
                      cell(tagol(e_fo_3), rend:true, style_plus:right),
                      cell("Ft",rend:null, style_plus:left),
                  })
            );

            // Same two-row pattern, using list d), with rows 7 and 8.
            int tsz_4, t_fo_4, esz_4, e_fo_4;
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1d, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out tsz_4, out t_fo_4); //Tárgyhavi kifizetés
            MyMasterPage.foOsszeg(CheckBoxListChLB_RendSzoc37par1d, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out esz_4, out e_fo_4); //Elmaradt kifizetés utáni térítés

            string[] str45 = new string[] { "&nbsp7", "A Szt.37§. 1)bek.<br/>d) pontja alapján", "támogatásban részesül", "(fő)", tsz_4.ToString(), "fő", esz_4.ToString(), "fő" };
            table.Append(
                MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                        cell(str45[0+0], null, ""),
                        cell(str45[1+0],"rowspan = '2'", false, ""),
                        cell(str45[2+0], rend:null, style_plus:right),
                        cell(str45[3+0], rend:null, style_plus:left),
                        cell(str45[4+0],rend:true, style_plus:right),
                        cell(str45[5+0], rend:null, style_plus:left),
                        cell(str45[6+0], rend:true, style_plus:right),
                        cell(str45[7+0], rend:null, style_plus:left),
                  })
            );
            table.Append(
                MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                      cell("&nbsp8",null,""),
                      cell("(7)o.-ban lévőknek fiz",rend:null, style_plus:right),
                      cell("(Ft)",rend:null, style_plus:left),
                      cell(tagol(t_fo_4),rend:true, style_plus:right),
                      cell("Ft",rend:null, style_plus:left),
                      cell(tagol(e_fo_4),rend:true, style_plus:right),
                      cell("Ft",rend:null, style_plus:left),
                  })
            );
            // Row 9 adds up the person counts of the odd rows 1, 3, 5 and 7. Row 10 below adds up
            // the forint sums of rows 2, 4, 6 and 8.
            int sum_tsz = tsz_4+tsz_3+tsz_2+tsz_1;
            int sum_esz = esz_4+esz_3+esz_2+esz_1;
            string[] str46 = new string[] { "&nbsp9", "Támogatásban rész.fő", "Összesen (1+3+5+7)", "(fő)", sum_tsz.ToString(), "fő", sum_esz.ToString(), "fő" };
            // The label cell has no rowspan here, so rows 9 and 10 each have all eight cells.
            table.Append(
                MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                      cell(str46[0+0], null, ""),
                      cell(str46[1+0], null, false, ""),
                      cell(str46[2+0], rend:null, style_plus:right),
                      cell(str46[3+0], rend:null, style_plus:left),
                      cell(str46[4+0], rend:true, style_plus:right),
                      cell(str46[5+0], rend:null, style_plus:left),
                      cell(str46[6+0],rend:true, style_plus:right),
                      cell(str46[7+0], rend:null, style_plus:left),
                  })
            );
            int sum_t_osszeg = t_fo_1 + t_fo_2 + t_fo_3 + t_fo_4;
            int sum_e_osszeg = e_fo_1 + e_fo_2 + e_fo_3 + e_fo_4;
            string[] str47 = new string[] { "&nbsp10", "Kifizetés", "Összesen (2+4+6+8)", "(Ft)", tagol(sum_t_osszeg), "Ft", tagol(sum_e_osszeg), "Ft" };
            table.Append(
                MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                      cell(str47[0+0], null, ""),
                      cell(str47[1+0], null, false, ""),
                      cell(str47[2+0], rend:null, style_plus:right),
                      cell(str47[3+0],rend:null, style_plus:left),
                      cell(str47[4+0], rend:true, style_plus:right),
                      cell(str47[5+0], rend:null, style_plus:left),
                      cell(str47[6+0],rend:true, style_plus:right),
                      cell(str47[7+0], rend:null, style_plus:left)
                  })
            );

            // The multiplier is shown with a dot; a comma is also accepted. Both are read as the
            // decimal separator with the invariant culture, whatever the thread culture is.
            double szorzo;
            // The text is parsed here, after rows 1 to 10 are already in the builder. If parsing
            // fails, an error message is shown and the method returns before the closing tag is
            // added and before the panel and session are updated.
            if (!double.TryParse(TextBoxKIFIZETESI_SZORZO.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out szorzo))
            {
                MyMasterPage.getMessageControl().myInitPage(false, "Hibás kifizetési szorzó.", "640");
                return;
            }
            // Multiplies the total and rounds halves upward. For example, szorzo 1.5 and a total
            // of 1001 give 1501.5 + 0.5 = 1502, then Floor gives 1502. The missed-payout total on
            // the next line is handled the same way.
            double td_int = Math.Floor(szorzo * sum_t_osszeg + 0.5);
            double ed_int = Math.Floor(szorzo * sum_e_osszeg + 0.5);
            string[] str48 = new string[] { "&nbsp11", "Tárgyhavi kifizetés után járó térítés", "(Ft)", tagol(td_int), "Ft", tagol(ed_int), "Ft" };
            // The description cell spans two columns and takes the place of the label and
            // description cells. So this row has seven cells but still fills eight columns.
            table.Append(
                MyMasterPage.createDataRow(
                  new IgenyloLapok.Cell[]{
                        cell(str48[0+0], null, ""),
                        cell(str48[1+0], "colspan = '2'", null, right),
                        cell(str48[2+0], rend:null, style_plus:left),
                        cell(str48[3+0], rend:true, style_plus:right),
                        cell(str48[4+0], rend:null, style_plus:left),
                        cell(str48[5+0],rend:true, style_plus:right),
                        cell(str48[6+0],rend:null, style_plus:left),
                  })
            );

            table.Append("</table>");
            // Removes the table that Page_Load added from the session on this postback before the
            // new one is added.
            this.PanelAdatok.Controls.Clear();
            this.PanelAdatok.Controls.Add(new LiteralControl(table.ToString()));
            // Saves the HTML so that Page_Load can show it again on later postbacks.
            SessionFunctions.putSessionStat(this.Page, "BasicReportText", table.ToString());
        }
        /// <summary>
        /// Maps rend to the cell order: null gives None, true gives Left and false gives Right.
        /// Calls that pass null, "" as the second and third arguments use this overload, because ""
        /// cannot bind to bool?.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, bool? rend = null, string style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, rend == null ? IgenyloLapok.Order.None : (rend??false) ? IgenyloLapok.Order.Left : IgenyloLapok.Order.Right, style_plus);
        }
        /// <summary>
        /// Same mapping as above, plus an extra attribute string (rowspan or colspan) passed
        /// through to the cell.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, string attribute, bool? rend = null, string style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, attribute, rend == null ? IgenyloLapok.Order.None : (rend??false) ? IgenyloLapok.Order.Left : IgenyloLapok.Order.Right, style_plus);
        }
        /// <summary>
        /// Int counts and sums widen to double here and are formatted with SeparateNumber using the
        /// given digit-grouping pattern.
        /// </summary>
        private string tagol(double d)
        {
            return d.SeparateNumber("# ### ### ### ##0.##");
        }
        private void feltoltCheck(DataTable param_s)
        {
            // The query text is built with string.Format from the class constant, not from user
            // input.
            string ellatm = string.Format(@"SELECT JogcimID, JOGCIM FROM EllJogcim WHERE EllFormaID={0}", ellforma_apolasi);
            DataTable ellatmodok = DBFuncs.getValueFromSql<DataTable>(ellatm, null);
            // Each list is bound to its own Copy, so the four lists do not share one DataTable
            // instance.
            CheckBoxListChLB_RendSzoc37par1a.DataSource = ellatmodok.Copy();
            CheckBoxListChLB_RendSzoc37par1a.DataBind();
            CheckBoxListChLB_RendSzoc37par1b.DataSource = ellatmodok.Copy();
            CheckBoxListChLB_RendSzoc37par1b.DataBind();
            CheckBoxListChLB_RendSzoc37par1c.DataSource = ellatmodok.Copy();
            CheckBoxListChLB_RendSzoc37par1c.DataBind();
            CheckBoxListChLB_RendSzoc37par1d.DataSource = ellatmodok.Copy();
            CheckBoxListChLB_RendSzoc37par1d.DataBind();
            // The lists are already bound here. Each list is passed to feltolt with the TAH_
            // parameters and a key equal to its control name without the CheckBoxList prefix.
            MyMasterPage.feltolt(CheckBoxListChLB_RendSzoc37par1a, param_s, "ChLB_RendSzoc37par1a");
            MyMasterPage.feltolt(CheckBoxListChLB_RendSzoc37par1b, param_s, "ChLB_RendSzoc37par1b");
            MyMasterPage.feltolt(CheckBoxListChLB_RendSzoc37par1c, param_s, "ChLB_RendSzoc37par1c");
            MyMasterPage.feltolt(CheckBoxListChLB_RendSzoc37par1d, param_s, "ChLB_RendSzoc37par1d");
        }
    }
}
