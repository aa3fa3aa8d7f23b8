/*
 * Builds an HTML summary table from counts and amounts that the IgenyloLapok master page totals
 * over the items checked in two checkbox lists. On first load, Page_Load fills both lists from
 * database tables and passes them to feltolt with the TAH_ parameters. It also puts the stored
 * multiplier into the text box. On postback it shows again the HTML kept in session.
 * Levalogat_Click, attached to the master page's button on every load, stops when nothing is
 * checked in the second list. Otherwise it asks the master for four count/amount pairs and
 * multiplies the two amounts of the first list. It then appends five data rows and stores the
 * finished HTML in PanelAdatok and under the session key BasicReportText, which later postbacks
 * read back.
 */
using System;
using System.Data;
using System.Text;
using System.Globalization;
using System.Web.UI;
using Fuggvenyek;
using AjaxControlToolkit;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class Lft : System.Web.UI.Page
    {
        /// <summary>
        /// Comma-separated ID list inserted verbatim into the IN (...) clause of the query in
        /// feltoltCheck.
        /// </summary>
        private static string ellforma_apolasi = "2103,2201";
        /// <summary>
        /// Used both by initData and by the heading row of the report, so the page and the table
        /// show the same heading.
        /// </summary>
        private static string title = "Lakásfenntartási támogatás címén igénybe vehető támogatás";

        /// <summary>
        /// Set from Master at the start of each load; every method below goes through it for
        /// parameters, totals and row HTML.
        /// </summary>
        private IgenyloLapok MyMasterPage;

        #region web controls
        protected Panel PanelFeltetelek;
        protected Label LabelEllforma1;

        protected Label LabelTartozkod;
        protected CheckBoxList CheckBoxListChLB_Lakasfenntartasi;
        protected CheckBoxList CheckBoxListChLB_MoTartJogcim;
        protected Label LabelTeritesi;
        protected FilteredTextBoxExtender FilteredTextBoxExtender_Teritesi;

        protected TextBox TextBoxKIFIZETESI_SZORZO;
        protected Panel PanelAdatok;



        protected void Page_Load(object sender, EventArgs e)
        {
            // Master must be cast to IgenyloLapok before any other call; the explicit cast throws
            // if the page is hosted by a different master type.
            if (MyMasterPage == null) MyMasterPage = (IgenyloLapok)Master;
            MyMasterPage.initData(title);
            // Lists and multiplier are filled only on the first request, so on postback the posted
            // checkbox and text box values are not overwritten.
            if (!IsPostBack)
            {
                // Read once and given to both fill helpers, each of which passes it to feltolt
                // together with its own key.
                DataTable  param_s = MyMasterPage.selectDbParams("TAH_");

                feltoltCheck(param_s);
                tartozkodasiCheck(param_s);

                //kifizetési szorzók beállítása
                TextBoxKIFIZETESI_SZORZO.Text = MyMasterPage.selectDbParam<double>("TAH_KIF_SZORZO_LakasFT").ToString().Replace(',', '.');
                

            }
            else
            {
                // Page_Load runs before the click handler, so this keeps the last report visible
                // on postbacks from other controls; Levalogat_Click clears the panel before adding
                // the new table, so it is not shown twice. A missing session value gives an empty
                // literal.
                PanelAdatok.Controls.Add(new LiteralControl((Session["BasicReportText"] ?? "").ToString()));
            }


            // Event wiring is not kept between requests, so the handler is attached on every load,
            // postbacks included; without it the click would not reach this page.
            MyMasterPage.getImageButtonLevalogat().Click += this.Levalogat_Click;
            
        }
        

        /// <summary>
        /// Builds the whole report; it returns early with a message, leaving the panel as Page_Load
        /// restored it, when no item of the second list is checked or the multiplier cannot be
        /// parsed.
        /// </summary>
        protected void Levalogat_Click(object sender, EventArgs e)
        {
            //üres jogcím választás ellenőrzése
            if (MyMasterPage.emptyCheckBoxList(CheckBoxListChLB_MoTartJogcim))
            {
                MyMasterPage.getMessageControl().myInitPage(false, string.Format("Nincsennek bejelölve a 3.§(3)c szerinti jogcímek"), "640");
                return;
            }

            StringBuilder MyStringBuilder = MyMasterPage.getAdadtok();
            // A heading row spanning 40 columns, then a header row in which {0} puts the centre
            // alignment and {1} the inset border into every cell.
            MyStringBuilder.Append(string.Format("<tr><td colspan='40' style='border-bottom-style:inset; border-bottom-width:thin;'>{0}</td></tr>", title));
            MyStringBuilder.Append(string.Format("<tr><td style='width:70px;{1}'{0}>Sorszám</td> <td style='width:300px;{1}' colspan='3'{0}>Megnevezés</td> <td style='width:100px;{1}' colspan='2'{0}>Tényleges kifizetés</td> <td style='width:100px;{1}' colspan='2'{0}>Elmaradt kifizetés</td></tr>", " align='center'", "border-style:inset; border-width:thin;"));


            int db1, kif1;
            // The four calls differ only in list, payment kind and operation type: TAH_TARGYHAVI
            // feeds the first value column and TAH_ELMARADT the second, each giving a count (db)
            // and an amount (kif) through out parameters.
            MyMasterPage.foOsszeg(CheckBoxListChLB_Lakasfenntartasi, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db1, out kif1);

            int db2, kif2;
            MyMasterPage.foOsszeg(CheckBoxListChLB_Lakasfenntartasi, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out db2, out kif2);

            int db3, kif3;
            // These two also pass the first list as an extra argument besides the second list and
            // the TAH_KIFMOTARTSZERINT kind; their results fill rows 2 and 4.
            MyMasterPage.foOsszeg(CheckBoxListChLB_MoTartJogcim, IgenyloLapok.Kifizetesek.TAH_KIFMOTARTSZERINT, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db3, out kif3, CheckBoxListChLB_Lakasfenntartasi);

            int db4, kif4;
            MyMasterPage.foOsszeg(CheckBoxListChLB_MoTartJogcim, IgenyloLapok.Kifizetesek.TAH_KIFMOTARTSZERINT, IgenyloLapok.OperationType.TAH_ELMARADT, out db4, out kif4, CheckBoxListChLB_Lakasfenntartasi);



            
        
            // Each data row has eight cells: the number, a label spanning two columns, the unit in
            // brackets, then value and unit for each value column. The value cells use Order.Right
            // and the right-border style.
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                            new IgenyloLapok.Cell[] { 
                        cell("&nbsp1"),
                        cell("A tárgyhónapban normatív lakásfenntartási támogatásban részesülők száma","colspan = '2'", false, right),
                        cell("(fő)",left),
                        cell(db1.ToString(),true,right),
                        cell("fő",left),
                        cell(db2.ToString(),true,right),
                        cell("fő",left)
                    }));
            
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                        new IgenyloLapok.Cell[] { 
                        cell("&nbsp2"),
                        cell("ebből: a Szoc.tv. 3.§-ának (3) bekezdés szerint jogosultak száma","colspan = '2'", false, right),
                        cell("(fő)",left),
                        cell(db3.ToString(),true,right),
                        cell("fő",left),
                        cell(db4.ToString(),true,right),
                        cell("fő",left)
                    }));
            
            // Amounts go through tagol so that large sums are printed with grouped digits.
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                            new IgenyloLapok.Cell[] { 
                        cell("&nbsp3"),
                        cell("A tárgyhónapban kifizetett normatív lakásfenntartási támogatás összege","colspan = '2'", false, right),
                        cell("(Ft)",left),
                        cell(tagol(kif1),true,right),
                        cell("Ft",left),
                        cell(tagol(kif2),true,right),
                        cell("Ft",left)
                    }));


            MyStringBuilder.Append(MyMasterPage.createDataRow(
                            new IgenyloLapok.Cell[] { 
                        cell("&nbsp4"),
                        cell("ebből a 2. oszlopban szereplő személyek részére kifizetett összeg","colspan = '2'", false, right),
                        cell("(Ft)",left),
                        cell(tagol(kif3),true,right),
                        cell("Ft",left),
                        cell(tagol(kif4),true,right),
                        cell("Ft",left)
                    }));



            // Culture-independent parse accepting a dot or comma decimal separator; an empty or
            // non-numeric value stops the report with a message.
            double szorzo;
            if (!double.TryParse(TextBoxKIFIZETESI_SZORZO.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out szorzo))
            {
                MyMasterPage.getMessageControl().myInitPage(false, "Érvénytelen kifizetési szorzó.", "640");
                return;
            }


            //tárgyhavi kifizetés után, elmaradt tárgyhavi kifizetés után
            double belfoldi3, belfoldi4;
            // Rounds half up to whole forints: kif1 = 1001 and szorzo = 0.5 give 500.5, plus 0.5
            // is 501.0, floored to 501. Only the amounts from the first list are multiplied.
            belfoldi3 = Math.Floor(kif1 * szorzo + 0.5);
            belfoldi4 = Math.Floor(kif2 * szorzo + 0.5);


            MyStringBuilder.Append(MyMasterPage.createDataRow(
                            new IgenyloLapok.Cell[] { 
                        cell("&nbsp5"),
                        cell("Kifizetett normatív lakásfenntartási támogatási után járó térítés összege","colspan = '2'", false, right),
                        cell("(Ft)",left),
                        cell(tagol(belfoldi3), true, right),
                        cell("Ft",left),
                        cell(tagol(belfoldi4), true, right),
                        cell("Ft",left)
                    }));



                                    
            
            // Closes the table whose rows were appended to the builder returned by getAdadtok.
            MyStringBuilder.Append("</table>");
            
            // Clear drops the literal restored in Page_Load; the same HTML also goes into session
            // so that later postbacks can show it again.
            PanelAdatok.Controls.Clear();
            PanelAdatok.Controls.Add(new LiteralControl(MyStringBuilder.ToString()));
            SessionFunctions.putSessionStat(this.Page, "BasicReportText", MyStringBuilder.ToString());
        }

        #endregion




        

        #region egyeb fuggvenyek

        /// <summary>
        /// Style fragments that switch off one side's border of a cell; passed as extra style text
        /// by the row builders above.
        /// </summary>
        string left = "border-left-style:none;";
        string right = "border-right-style:none;";

        /// <summary>
        /// Maps rend to the cell order: null gives Order.None, true gives Order.Right and false
        /// gives Order.Left.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, bool? rend = null, string style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, !rend.HasValue ? IgenyloLapok.Order.None : rend.Value ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left, style_plus);
        }
        /// <summary>
        /// Same mapping as the overload above, but also passes an attribute string such as a
        /// colspan through to the cell.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, string attribute, bool? rend = null, string style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, attribute, !rend.HasValue ? IgenyloLapok.Order.None : rend.Value ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left, style_plus);
        }

        /// <summary>
        /// int amounts convert implicitly to double here; the text comes from the SeparateNumber
        /// extension with a grouped pattern allowing up to two decimals.
        /// </summary>
        private string tagol(double d)
        {
            return d.SeparateNumber("# ### ### ### ##0.##");
        }



        /// <summary>
        /// Binds the rows for the IDs in ellforma_apolasi to the first list, then hands the list,
        /// parameters and the key ChLB_Lakasfenntartasi to feltolt. The items must be bound before
        /// that call.
        /// </summary>
        private void feltoltCheck(DataTable param_s)
        {
            string sql = string.Format("SELECT JogcimID, JOGCIM FROM EllJogcim WHERE EllFormaID IN ({0})", ellforma_apolasi);
            DataTable MyDataTable = DBFuncs.getValueFromSql<DataTable>(sql);

            // Copy gives the list its own DataTable instance rather than the one returned by the
            // query helper.
            CheckBoxListChLB_Lakasfenntartasi.DataSource = MyDataTable.Copy();
            CheckBoxListChLB_Lakasfenntartasi.DataBind();
            MyMasterPage.feltolt(CheckBoxListChLB_Lakasfenntartasi, param_s, "ChLB_Lakasfenntartasi");
        }


        /// <summary>
        /// Same pattern for the second list: all columns of SzeMoTartozkodasJogcim are bound to it,
        /// and its key is ChLB_MoTartJogcim.
        /// </summary>
        private void tartozkodasiCheck(DataTable param_s)
        {
            string sql = string.Format("SELECT * FROM SzeMoTartozkodasJogcim");
            DataTable MyDataTable = DBFuncs.getValueFromSql<DataTable>(sql);

            CheckBoxListChLB_MoTartJogcim.DataSource = MyDataTable.Copy();
            CheckBoxListChLB_MoTartJogcim.DataBind();
            MyMasterPage.feltolt(CheckBoxListChLB_MoTartJogcim, param_s, "ChLB_MoTartJogcim");
        }


        #endregion
    }
}
