/*
 * Builds an HTML table of counts and amounts for the form ID in ellforma_apolasi, split into four
 * groups labelled with legal references and chosen through two checkbox lists. On first load, both
 * lists get the same rows from EllJogcim, each is passed to feltolt, and the stored multiplier is
 * shown. On postback, the HTML saved under BasicReportText is shown again. Levalogat_Click lists
 * the offending items and stops when uniqueCheckBoxList fails for the two lists. Otherwise it
 * builds SQL filter fragments from the selected year and month and asks foOsszeg for eight
 * count/amount pairs. It appends two rows per group, the totals and the multiplied totals, then
 * replaces the panel and the session copy with the result.
 */
using System;
using System.Data;
using System.Text;
using System.Globalization;
using System.Web.UI;
using AjaxControlToolkit;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Fuggvenyek;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class RendAllTam : System.Web.UI.Page
    {
        /// <summary>
        /// Single form ID inserted into the EllFormaID= condition of the query in aktivCheck.
        /// </summary>
        static string ellforma_apolasi = "2114";

        private IgenyloLapok MyMasterPage;

        #region web controls
        protected Panel PanelFeltetelek;
        protected Label LabelEllforma1;
        protected Label LabelEllforma2;
        protected CheckBoxList CheckBoxListChLB_RAT37Cpar4;
        protected CheckBoxList CheckBoxListChLB_RAT37par3;

        protected Label LabelTeritesi;
        protected FilteredTextBoxExtender FilteredTextBoxExtender_Teritesi;

        protected TextBox TextBoxKIFIZETESI_SZORZO;
        protected Panel PanelAdatok;



        protected void Page_Load(object sender, EventArgs e)
        {
            // Master must be cast to IgenyloLapok before any other call; the explicit cast throws
            // under a different master type.
            if (MyMasterPage == null) MyMasterPage = (IgenyloLapok)Master;
            MyMasterPage.initData("Rendelkezésre állási támogatás");
            // Filled only on the first request, so on postback the posted checkbox and text box
            // values are kept.
            if (!IsPostBack)
            {
                DataTable param_s = MyMasterPage.selectDbParams("TAH_");

                aktivCheck(param_s);

                //kifizetési szorzók beállítása
                TextBoxKIFIZETESI_SZORZO.Text = (MyMasterPage.selectDbParam<double>("TAH_KIF_SZORZO_RAT")).ToString().Replace(',', '.');             
            }
            else
            {
                // Page_Load runs before the click handler, so this keeps the previous report
                // visible; Levalogat_Click clears the panel before adding a new one.
                PanelAdatok.Controls.Add(new LiteralControl((Session["BasicReportText"] ?? "").ToString()));
            }


            // Event wiring is not kept between requests, so the handler is attached again on every
            // load.
            MyMasterPage.getImageButtonLevalogat().Click += this.Levalogat_Click;
        }


        /// <summary>
        /// Builds the whole report; it returns early with a message, keeping the restored panel,
        /// when uniqueCheckBoxList returns false or the multiplier cannot be parsed.
        /// </summary>
        protected void Levalogat_Click(object sender, EventArgs e)
        {
            List<ListItem> csere;

            //kiválasztott ellenőrzése
            if (!MyMasterPage.uniqueCheckBoxList(out csere, CheckBoxListChLB_RAT37Cpar4, CheckBoxListChLB_RAT37par3))
            {
                // Each ListItem returned through csere goes on its own indented line, e.g. items A
                // and B give "<br/>&nbsp&nbspA<br/>&nbsp&nbspB" after the message text.
                string hiba = "";

                foreach (ListItem csereitem in csere)
                {
                    hiba = hiba + "<br/>&nbsp&nbsp" + csereitem.Text;
                }
                MyMasterPage.getMessageControl().myInitPage(false, string.Format("Az alábbi jogcímek több helyen is jelölve vannak:{0}", hiba), "640");
                return;

            }


            StringBuilder MyStringBuilder = MyMasterPage.getAdadtok();
            MyStringBuilder.Append("<tr><td colspan='40' style='border-bottom-style:inset; border-bottom-width:thin;'>Rendelkezésre állási támogatás</td></tr>");
            MyStringBuilder.Append(string.Format("<tr><td style='width:70px;{1}'{0}>Oszlop<br/>szám</td> <td style='width:300px;{1}' colspan='3'{0}>Megnevezés</td> <td style='width:100px;{1}' colspan='2'{0}>Tényleges kifizetés</td> <td style='width:100px;{1}' colspan='2'{0}>Elmaradt kifizetés</td></tr>", " align='center'", "border-style:inset; border-width:thin;"));


            // First day of the chosen year and month; int.Parse throws if the master returns a
            // non-numeric year or month.
            DateTime ido = new DateTime(int.Parse(MyMasterPage.getYear()), int.Parse(MyMasterPage.getMonth()), 1);
            // In this custom format the dots are literal, whatever the culture; the text is quoted
            // into the SQL fragments below.
            string date = string.Format("{0:yyyy.MM.dd}", ido);
            // filter1 and filter2 share the date condition and split on dbo.EllGetEloiras(...)
            // against 28500: values up to 28500 feed rows 1-2 and values above it feed rows 3-4,
            // so the same list is counted in two parts. Each fragment starts with a comparison
            // operator rather than a column.
            string filter1 = string.Format(">dbo.LastDayOfMonth('{0}') AND dbo.EllGetEloiras(F.FelvetelID,P.EsedekesDatum)<={1}", date, 28500);
            string filter2 = string.Format(">dbo.LastDayOfMonth('{0}') AND dbo.EllGetEloiras(F.FelvetelID,P.EsedekesDatum)>{1}", date, 28500);

            // filter3 and filter4 are opposite comparisons with the last day of the month; filter3
            // feeds rows 5-6 and filter4 rows 7-8.
            string filter3 = string.Format(">dbo.LastDayOfMonth('{0}')", date);
            string filter4 = string.Format("<=dbo.LastDayOfMonth('{0}')", date);


            //3par  - Szt.37§ (3) bek.
            int db1, kif1;
            // null is passed for the extra list argument, followed by the filter fragment;
            // TAH_TARGYHAVI feeds the first value column and TAH_ELMARADT the second.
            MyMasterPage.foOsszeg(CheckBoxListChLB_RAT37par3,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db1, out kif1, null, filter1);
            int db2, kif2;
            MyMasterPage.foOsszeg(CheckBoxListChLB_RAT37par3,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_ELMARADT, out db2, out kif2, null, filter1);

            // Each group takes two rows: its label cell spans both through rowspan, so the amount
            // row has seven cells instead of eight.
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                    new IgenyloLapok.Cell[] { 
                        cell("&nbsp1"),
                        cell("A Szt.37§ (3) bek. <br/>alapján","rowspan = '2'",false),
                        cell("támogatásban részesül",right),
                        cell("(fő)",left),
                        cell(db1.ToString(),true,right),
                        cell("fő",left),
                        cell(db2.ToString(),true,right),
                        cell("fő",left)
                    }));
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                        new IgenyloLapok.Cell[] { 
                        cell("&nbsp2"),
                        cell("(1)o.-ban lévőknek fiz", right),
                        cell("(Ft)",left),
                        cell(tagol(kif1),true,right),
                        cell("Ft",left),
                        cell(tagol(kif2),true,right),
                        cell("Ft",left)
                    }));


            //4par8 - 2008. CVII. tv. 51§ (14) bek.
            int db3, kif3;
            // Same list and payment kind as rows 1-2; only the filter changes to filter2.
            MyMasterPage.foOsszeg(CheckBoxListChLB_RAT37par3,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db3, out kif3, null, filter2);
            int db4, kif4;
            MyMasterPage.foOsszeg(CheckBoxListChLB_RAT37par3,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_ELMARADT, out db4, out kif4, null, filter2);

            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                    new IgenyloLapok.Cell[] { 
                        cell("&nbsp3"),
                        cell("A 2008. CVII. tv.<br/>51§(14) bek. alapján","rowspan = '2'",false),
                        cell("támogatásban részesül",right),
                        cell("(fő)",left),
                        cell(db3.ToString(),true,right),
                        cell("fő",left),
                        cell(db4.ToString(),true,right),
                        cell("fő",left)
                    }));
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                        new IgenyloLapok.Cell[] { 
                        cell("&nbsp4"),
                        cell("(3)o.-ban lévőknek fiz", right),
                        cell("(Ft)",left),
                        cell(tagol(kif3),true,right),
                        cell("Ft",left),
                        cell(tagol(kif4),true,right),
                        cell("Ft",left)
                    }));


            //5par3 - SZT.37/C §.(4) bek
            int db5, kif5;
            // Uses the other list with filter3, for rows 5-6.
            MyMasterPage.foOsszeg(CheckBoxListChLB_RAT37Cpar4,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db5, out kif5, null, filter3);
            int db6, kif6;
            MyMasterPage.foOsszeg(CheckBoxListChLB_RAT37Cpar4,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_ELMARADT, out db6, out kif6, null, filter3);

            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                    new IgenyloLapok.Cell[] { 
                        cell("&nbsp5"),
                        cell("A Szt.37/C §.(4)<br/>bekezdése alapján","rowspan = '2'",false),
                        cell("támogatásban részesül",right),
                        cell("(fő)",left),
                        cell(db5.ToString(),true,right),
                        cell("fő",left),
                        cell(db6.ToString(),true,right),
                        cell("fő",left)
                    }));
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                        new IgenyloLapok.Cell[] { 
                        cell("&nbsp6"),
                        cell("(5)o.-ban lévőknek fiz", right),
                        cell("(Ft)",left),
                        cell(tagol(kif5),true,right),
                        cell("Ft",left),
                        cell(tagol(kif6),true,right),
                        cell("Ft",left)
                    }));


            //Szt.37/E.§ (1) bek
            CheckBoxList ossz = MyMasterPage.unionCheckBoxList(CheckBoxListChLB_RAT37par3, CheckBoxListChLB_RAT37Cpar4);

            // ossz joins both lists through unionCheckBoxList; rows 7-8 count it with filter4.
            int db7, kif7;
            MyMasterPage.foOsszeg(ossz,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_TARGYHAVI, out db7, out kif7,
                null, filter4);
            int db8, kif8;
            MyMasterPage.foOsszeg(ossz,
                IgenyloLapok.Kifizetesek.TAH_KIFELHELYEZKEDETT, IgenyloLapok.OperationType.TAH_ELMARADT, out db8, out kif8,
                null, filter4);


            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                    new IgenyloLapok.Cell[] { 
                        cell("&nbsp7"),
                        cell("A Szt.37/E §.(1)<br/>bekezdés alapján","rowspan = '2'",false),
                        cell("támogatásban részesül",right),
                        cell("(fő)",left),
                        cell(db7.ToString(),true,right),
                        cell("fő",left),
                        cell(db8.ToString(),true,right),
                        cell("fő",left)
                    }));
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                        new IgenyloLapok.Cell[] { 
                        cell("&nbsp8"),
                        cell("(7)o.-ban lévőknek fiz", right),
                        cell("(Ft)",left),
                        cell(tagol(kif7),true,right),
                        cell("Ft",left),
                        cell(tagol(kif8),true,right),
                        cell("Ft",left)
                    }));
            

            
            //összesen
            int osszDb1 = (db1 + db3 + db5 + db7);
            // Totals add the four groups column by column, e.g. db1 = 2, db3 = 1, db5 = 0, db7 = 3
            // give osszDb1 = 6; the amounts are summed as int the same way.
            int osszDb2 = (db2 + db4 + db6 + db8);
            int osszKif1 = (kif1 + kif3 + kif5 + kif7);
            int osszKif2 = (kif2 + kif4 + kif6 + kif8);

            // Total rows pass null as the attribute, with no rowspan, so both keep all eight
            // cells.
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                    new IgenyloLapok.Cell[] { 
                        cell("&nbsp9"),
                        cell("Támogatásban rész.fő",null,false),
                        cell("Összesen (1+3+5+7)",right),
                        cell("(fő)",left),
                        cell(osszDb1.ToString(),true,right),
                        cell("fő",left),
                        cell(osszDb2.ToString(),true,right),
                        cell("fő",left)
                    }));
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                        new IgenyloLapok.Cell[] { 
                        cell("&nbsp10"),
                        cell("Kifizetés",null,false),
                        cell("Összesen (2+4+6+8)",right),
                        cell("(Ft)",left),
                        cell(tagol(osszKif1),true,right),
                        cell("Ft",left),
                        cell(tagol(osszKif2),true,right),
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

            // Here the multiplier applies to the grand totals of both columns. Floor(x + 0.5)
            // rounds half up, e.g. osszKif1 = 1001 with szorzo 0.5 gives 500.5 + 0.5 = 501.
            double osszKifKamatos1 = Math.Floor(szorzo * (osszKif1) + 0.5);
            double osszKifKamatos2 = Math.Floor(szorzo * (osszKif2) + 0.5);
            MyStringBuilder.Append(MyMasterPage.createDataRow(
                                    new IgenyloLapok.Cell[] { 
                        cell("&nbsp11"),
                        cell("Tárgyhavi kifizetés után járó térítés","colspan = '2'",false,right),
                        cell("(Ft)",left),
                        cell(tagol(osszKifKamatos1),true,right),
                        cell("Ft",left),
                        cell(tagol(osszKifKamatos2),true,right),
                        cell("Ft",left)
                    }));


            // Closes the table whose rows were appended to the builder from getAdadtok.
            MyStringBuilder.Append("</table>");

            // Clear drops the literal restored in Page_Load; the same HTML goes into session for
            // later postbacks.
            PanelAdatok.Controls.Clear();
            PanelAdatok.Controls.Add(new LiteralControl(MyStringBuilder.ToString()));
            SessionFunctions.putSessionStat(this.Page, "BasicReportText", MyStringBuilder.ToString());
        }

        #endregion



        #region cella helyzetek

        /// <summary>
        /// Style fragments that switch off one side's border of a cell.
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
        /// Same mapping, with an attribute string such as a rowspan or colspan passed through to
        /// the cell.
        /// </summary>
        private IgenyloLapok.Cell cell(string cella, string attribute, bool? rend = null, string style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, attribute, !rend.HasValue ? IgenyloLapok.Order.None : rend.Value ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left, style_plus);
        }

        #endregion
        
        /// <summary>
        /// int totals convert implicitly to double; the text comes from the SeparateNumber
        /// extension with a grouped pattern allowing up to two decimals.
        /// </summary>
        private string tagol(double d)
        {
            return d.SeparateNumber("# ### ### ### ##0.##");
        }
        /// <summary>
        /// Binds the same query result to both lists, each from its own Copy, before either feltolt
        /// call, and each list gets its own key. Because both lists offer the same items, the click
        /// handler runs uniqueCheckBoxList on them before building the report.
        /// </summary>
        private void aktivCheck(DataTable param_s)
        {
            string sql = string.Format("SELECT JogcimID, JOGCIM FROM EllJogcim WHERE EllFormaID={0}", ellforma_apolasi);
            DataTable MyDataTable = DBFuncs.getValueFromSql<DataTable>(sql);

            CheckBoxListChLB_RAT37Cpar4.DataSource = MyDataTable.Copy();
            CheckBoxListChLB_RAT37Cpar4.DataBind();
            CheckBoxListChLB_RAT37par3.DataSource = MyDataTable.Copy();
            CheckBoxListChLB_RAT37par3.DataBind();
            MyMasterPage.feltolt(CheckBoxListChLB_RAT37Cpar4, param_s, "ChLB_RAT37Cpar4");
            MyMasterPage.feltolt(CheckBoxListChLB_RAT37par3, param_s, "ChLB_RAT37par3");
        }
    }
}
