/*
 * Builds an HTML summary sheet of supplementary child-protection support for the IgenyloLapok
 * master page. On the first load it fills a checkbox list of entitlement titles for two fixed
 * benefit-form IDs. The filter button's handler totals the selected titles for actual and missed
 * payments and writes the table into PanelAdatok and into the session under "BasicReportText".
 * Page_Load re-adds that stored text on every postback, because ASP.NET does not recreate literal
 * controls that were added in code.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public class KiegGyermTam : Page
    {
        private IgenyloLapok MyMasterPage;
        private const String title = "Kiegészítő gyermekvédelmi támogatás";
        /// <summary>
        /// This value is inserted directly into the IN list of the entitlement query in
        /// feltoltCheck.
        /// </summary>
        private static string ellforma_apolasi = "1205,1105";

        /// <summary>
        /// The value cell drops its right border and its unit cell drops its left border, so the
        /// pair reads as one cell.
        /// </summary>
        private string left = "border-left-style:none;";
        private string right = "border-right-style:none;";

        protected Panel PanelFeltetelek;
        protected Label LabelEllforma1;
        protected CheckBoxList CheckBoxListChLB_KiegGyVT;
        protected Panel PanelAdatok;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null) MyMasterPage = (IgenyloLapok)this.Master;

            MyMasterPage.initData(title);

            if (!IsPostBack)
            {
                DataTable feltok = MyMasterPage.selectDbParams("TAH_");
                feltoltCheck(feltok);
            }
            else
            {
                PanelAdatok.Controls.Add(new LiteralControl(((Session["BasicReportText"] != null) ? Session["BasicReportText"] : "").ToString()));
            }


            // Handlers attached in code are not kept between requests, so the click handler has to
            // be wired on every load, postbacks included.
            MyMasterPage.getImageButtonLevalogat().Click += new ImageClickEventHandler(Levalogat_Click);
        }

        protected void Levalogat_Click(object sender, EventArgs e)
        {
            // The builder comes from the master, and this handler only appends rows to it and
            // closes it with "</table>".
            System.Text.StringBuilder adat = MyMasterPage.getAdadtok();

            adat.Append(string.Format("<tr><td colspan='40' style='border-bottom-style:inset; border-bottom-width:thin;'>{0}</td></tr>", title));
            adat.Append(String.Format("<tr><td style='width:70px;{1}'{0}>Sorszám</td>"
                                          + " <td style='width:300px;{1}' colspan='3'{0}>Megnevezés</td>"
                                          + " <td style='width:100px;{1}' colspan='2'{0}>Tényleges kifizetés</td>"
                                          + " <td style='width:100px;{1}' colspan='2'{0}>Elmaradt kifizetés</td></tr>"
                                        , " align='center'", "border-style:inset; border-width:thin;"));

            int db_TAH, osszeg_TAH;
            // Each call returns a head count and an amount through its out parameters. The
            // TAH_TARGYHAVI results fill the actual-payment column and the TAH_ELMARADT results
            // fill the missed-payment column.
            MyMasterPage.foOsszeg(CheckBoxListChLB_KiegGyVT, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db_TAH, out osszeg_TAH);
            int db_ELM, osszeg_ELM;
            MyMasterPage.foOsszeg(CheckBoxListChLB_KiegGyVT, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out db_ELM, out osszeg_ELM);

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                   // fő
            {
                cell("&nbsp1"),
                cell("Kiegészítő gyermekvédelmi támogatásban részesülők száma", "colspan = '2'",style_plus: right),
                cell("(fő)",style_plus: left),
                cell(db_TAH.ToString(),true,right),
                cell("fő",style_plus: left),
                cell(db_ELM.ToString(),true,right),
                cell("fő",style_plus: left)
            }));

            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                   // Ft
            {
                cell("&nbsp2"),
                cell("Tárgyhónapban kifizetett kiegészítő gyermekvédelmi támogatás összege", "colspan = '2'",style_plus: right),
                cell("(Ft)",style_plus: left),
                cell(tagol(osszeg_TAH),true,right),
                cell("Ft",style_plus: left),
                cell(tagol(osszeg_ELM),true,right),
                cell("Ft",style_plus: left)
            }));

            // The compensation row repeats the amounts of row 2, as its label (2)=(3) states.
            adat.Append(MyMasterPage.createDataRow(new IgenyloLapok.Cell[]                                   // Ft
            {
                cell("&nbsp3"),
                cell("Tárgyhavi kifizetés után járó térítés (2)=(3)", "colspan = '2'",style_plus: right),
                cell("(Ft)",style_plus: left),
                cell(tagol(osszeg_TAH),true,right),
                cell("Ft",style_plus: left),
                cell(tagol(osszeg_ELM),true,right),
                cell("Ft",style_plus: left)
            }));

            adat.Append("</table>");

            // Clearing is needed because Page_Load has already added the previous session copy on
            // this postback, so without it both tables would show.
            PanelAdatok.Controls.Clear();
            PanelAdatok.Controls.Add(new LiteralControl(adat.ToString()));
            SessionFunctions.putSessionStat(this.Page, "BasicReportText", adat.ToString());
        }

        /// <summary>
        /// A null rend gives Order.None, true gives Order.Right and false gives Order.Left. For
        /// example, cell(db_TAH.ToString(), true, right) is right-ordered with its right border
        /// removed.
        /// </summary>
        private IgenyloLapok.Cell cell(String cella, bool? rend = null, String style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, (rend == null) ? IgenyloLapok.Order.None : ((bool)rend ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left), style_plus);
        }

        /// <summary>
        /// This uses the same mapping but also passes an attribute string, such as "colspan = '2'",
        /// to the cell.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, string attribute, bool? rend = null, String style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, attribute, (rend == null) ? IgenyloLapok.Order.None : ((bool)rend ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left), style_plus);
        }

        private String tagol(double d)
        {
            // The integer counts and amounts are widened to double so they all share one grouping
            // mask.
            return d.SeparateNumber("# ### ### ### ##0.##");
        }

        private void feltoltCheck(DataTable param_s)
        {
            string commandString =
                string.Format("SELECT JogcimID, JOGCIM FROM EllJogcim WHERE EllFormaID IN ({0})", ellforma_apolasi);

            DataTable dtJogcim = DBFuncs.getValueFromSql<DataTable>(commandString);

            // The list is bound to a copy of the query result, and feltolt then receives the bound
            // list together with the TAH_ parameters loaded in Page_Load.
            CheckBoxListChLB_KiegGyVT.DataSource = dtJogcim.Copy();
            CheckBoxListChLB_KiegGyVT.DataBind();

            MyMasterPage.feltolt(CheckBoxListChLB_KiegGyVT, param_s, "ChLB_KiegGyVT");
        }
    }
}
