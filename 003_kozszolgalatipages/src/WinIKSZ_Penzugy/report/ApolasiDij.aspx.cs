/*
 * Builds an HTML report of care allowance payments, the pension insurance contribution on them and
 * the compensation due, for an owning master page of type IgenyloLapok. On the first request,
 * Page_Load fills three checkbox lists from database queries, passes each list to the master
 * page's feltolt with the parameter table and a key of its own, and shows the stored rates. On a
 * postback it re-adds the last report HTML kept in session. Levalogat_Click checks the selections,
 * gets head counts and amounts from the master page's foOsszeg, derives contribution and
 * compensation, and then shows the table and saves it to session for the next postback.
 */
using Fuggvenyek;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class ApolasiDij : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of every Page_Load. Both the click handler and the helpers rely on it,
        /// and the click handler is wired only after it is set.
        /// </summary>
        IgenyloLapok MyMasterPage;

        /// <summary>
        /// Inserted unquoted into the SQL in apolasiCheck as the EllFormaID filter.
        /// </summary>
        static string ellforma_apolasi = "2104";
        /// <summary>
        /// Passed to initData on each request and written as the first row of the report.
        /// </summary>
        static string title = "Ápolási díj és az utánna befizetett nyugdíjbiztosítási járulék";

        /// <summary>
        /// Page_Load
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the page is hosted by a master page of
            // another type.
            if (MyMasterPage == null) MyMasterPage = (IgenyloLapok)this.Master;
            MyMasterPage.initData(title);

            // The lists are bound and passed to feltolt only on the first request; later postbacks
            // skip this and never rebind them.
            if (!IsPostBack)
            {
                //form feltöltése, paraméterek beállítása
                DataTable param_s = MyMasterPage.selectDbParams("TAH_");

                // Both checks use the same parameter table, which is read once with the "TAH_"
                // prefix.
                apolasiCheck(param_s);
                tartozkodasiCheck(param_s);
                
                // The stored rates are shown with a dot as decimal mark, which the parsing in
                // Levalogat_Click reads with the invariant culture.
                this.TextBoxKIFIZETESI_SZORZO.Text = MyMasterPage.selectDbParam<double>("TAH_KIFIZETESI_SZORZO").ToString().Replace(",", ".");
                this.TextBoxNYBJ.Text = MyMasterPage.selectDbParam<double>("TAH_NYBJ").ToString().Replace(",", ".");
            }
            else
            {
                // Re-adds the last report so it stays visible across postbacks, including when the
                // click handler stops at a validation message. With nothing in session, an empty
                // literal is added. Levalogat_Click clears the panel before adding its new output.
                this.PanelAdatok.Controls.Add(new LiteralControl(Session["BasicReportText"]?.ToString() ?? ""));
            }

            //levalogató esemény
            MyMasterPage.getImageButtonLevalogat().Click += new ImageClickEventHandler(this.Levalogat_Click);
        }

        /// <summary>
        /// ImageClickEventHandler
        /// </summary>
        protected void Levalogat_Click(object sender, EventArgs e)
        {
            //ellenőrzés
            List<ListItem> akt_al;
            // A false result means the two care lists are not unique. akt_al then holds the items,
            // and their texts are listed in the message.
            if (!MyMasterPage.uniqueCheckBoxList(out akt_al, this.CheckBoxListChLB_Apolasi41par1, this.CheckBoxListChLB_Apolasi43Apar1))
            {
                string megj = "";
                foreach (ListItem lItem in akt_al)
                {
                    // Each title starts on a new, indented line of the message.
                    megj += "<br/>&nbsp&nbsp" + lItem.Text;
                }
                MyMasterPage.getMessageControl().myInitPage(false, String.Format("Az alábbi jogcímek több helyen is jelölve vannak:{0}", megj), "640", null);
                return;
            }
            else if (MyMasterPage.emptyCheckBoxList(this.CheckBoxListChLB_MoTartJogcim))
            {
                // At least one residence entitlement must be ticked, or the report stops here and
                // the panel keeps its previous content.
                MyMasterPage.getMessageControl().myInitPage(false, String.Format("Nincsennek bejelölve a 3.§(3)c szerinti jogcímek"), "640", null);
                return;
            }

            // The header, the data rows and the closing table tag are all appended to the builder
            // that the master page returns.
            StringBuilder adadtok = MyMasterPage.getAdadtok();
            //fejléc
            adadtok.Append(String.Format("<tr><td colspan='40' style='border-bottom-style:inset; border-bottom-width:thin;'>{0}</td></tr>", ApolasiDij.title));
            // {0} is the centering attribute and {1} the border style. The value columns are pairs
            // of two cells: a number and its unit.
            adadtok.Append(String.Format("<tr><td style='width:70px;{1}'{0}>Sorszám</td> <td style='width:300px;{1}' colspan='3'{0}>Megnevezés</td> <td style='width:100px;{1}' colspan='2'{0}>Tényleges kifizetés</td> <td style='width:100px;{1}' colspan='2'{0}>Elmaradt kifizetés</td></tr>", " align='center'", "border-style:inset; border-width:thin;"));



            // Each list is summed twice, once for TAH_TARGYHAVI (the "Tényleges" column) and once
            // for TAH_ELMARADT (the "Elmaradt" column). The first out value feeds the head-count
            // rows in "fő", and the second feeds the amount rows in "Ft".
            int apolAp_tar, apolAp_van;
            int apolAp2_tar, apolAp2_van;
            MyMasterPage.foOsszeg(this.CheckBoxListChLB_Apolasi41par1, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out apolAp_tar, out apolAp2_tar, null, "");
            MyMasterPage.foOsszeg(this.CheckBoxListChLB_Apolasi41par1, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out apolAp_van, out apolAp2_van, null, "");
            int apolAp41_tar, apolAp41_van;
            int apolAp412_tar, apolAp412_van;
            MyMasterPage.foOsszeg(this.CheckBoxListChLB_Apolasi43Apar1, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_TARGYHAVI, out apolAp41_tar, out apolAp412_tar, null, "");
            MyMasterPage.foOsszeg(this.CheckBoxListChLB_Apolasi43Apar1, IgenyloLapok.Kifizetesek.TAH_KIFIZETES, IgenyloLapok.OperationType.TAH_ELMARADT, out apolAp41_van, out apolAp412_van, null, "");
            // The union of both care lists is passed as the extra argument to the residence sums
            // below. Their rows, 3/a and 11/a, are labelled as parts ("ebből") of the care totals.
            CheckBoxList Apolasi41es43par1_jelolt = MyMasterPage.unionCheckBoxList(this.CheckBoxListChLB_Apolasi41par1, this.CheckBoxListChLB_Apolasi43Apar1);

            int MO_tartozkodas_Ap_tar, MO_tartozkodas_Ap_van;
            int MO_tartozkodas_Ap2_tar, MO_tartozkodas_Ap2_van;
            // The residence sums use TAH_KIFMOTARTSZERINT instead of TAH_KIFIZETES.
            MyMasterPage.foOsszeg(this.CheckBoxListChLB_MoTartJogcim, IgenyloLapok.Kifizetesek.TAH_KIFMOTARTSZERINT, IgenyloLapok.OperationType.TAH_TARGYHAVI, out MO_tartozkodas_Ap_tar, out MO_tartozkodas_Ap2_tar, Apolasi41es43par1_jelolt, "");
            MyMasterPage.foOsszeg(this.CheckBoxListChLB_MoTartJogcim, IgenyloLapok.Kifizetesek.TAH_KIFMOTARTSZERINT, IgenyloLapok.OperationType.TAH_ELMARADT, out MO_tartozkodas_Ap_van, out MO_tartozkodas_Ap2_van, Apolasi41es43par1_jelolt, "");

            //1 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp1"),
                cell("A szoc.tv.44.§(1) bek. a) ponja szerint", "colspan = '2'", style_plus: right),
                cell("(fő)", style_plus: left),
                cell(apolAp_tar.ToString(), true, right),
                cell("fő", style_plus: left),
                cell(apolAp_van.ToString(), true, right),
                cell("fő", style_plus: left)));
            //2 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp2"),
                cell("A szoc.tv.44 §(1) bek. b) pontja szerint", "colspan = '2'", style_plus: right),
                cell("(fő)", style_plus: left),
                cell(apolAp41_tar.ToString(), true, right),
                cell("fő", style_plus: left),
                cell(apolAp41_van.ToString(), true, right),
                cell("fő", style_plus: left)));
            //3 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp3"),
                cell("Támogatásban részesülők száma (1)+(2)", "colspan = '2'", style_plus: right),
                cell("(fő)", style_plus: left),
                cell((apolAp_tar + apolAp41_tar).ToString(), true, right),
                cell("fő", style_plus: left),
                cell((apolAp_van + apolAp41_van).ToString(), true, right),
                cell("fő", style_plus: left)));
            //3/a sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp3/a"),
                cell("ebből Sztv.3.§(3) alapján jogosultak", "colspan = '2'", style_plus: right),
                cell("(fő)", style_plus: left),
                cell(MO_tartozkodas_Ap_tar.ToString(), true, right),
                cell("fő", style_plus: left),
                cell(MO_tartozkodas_Ap_van.ToString(), true, right),
                cell("fő", style_plus: left)));

            //4 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp4"),
                cell("Kifizetett ápolási <br/>díj összege<br/> nyugdíjjárulékkal", "rowspan = '3'", rend: false, style_plus: ""),
                cell("az Szt.44.§(1/a)bek.", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(apolAp2_tar), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(apolAp2_van), true, right),
                cell("Ft", style_plus: left)));
            //5 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp5"),
                cell("az Szt.44.§(1/b)bek.", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(apolAp412_tar), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(apolAp412_van), true, right),
                cell("Ft", style_plus: left)));
            //6 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp6"),
                cell("Mindösszesen(4)+(5)", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(apolAp2_tar + apolAp412_tar), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(apolAp2_van + apolAp412_van), true, right),
                cell("Ft", style_plus: left)));

            // The rate boxes hold a dot or a comma as decimal mark, read with the invariant
            // culture; an empty or non-numeric value stops the report with a message.
            double NYBJ, szorzó;
            // Rows 1 to 6 are already in the builder at this point. The panel and the session copy
            // are updated only at the end, so returning here leaves the previous report on screen.
            if (!double.TryParse(this.TextBoxNYBJ.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out NYBJ)
                || !double.TryParse(this.TextBoxKIFIZETESI_SZORZO.Text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out szorzó))
            {
                MyMasterPage.getMessageControl().myInitPage(false, "Hibás kifizetési szorzó vagy nyugdíjbiztosítási járulék.", "640", null);
                return;
            }

            // The contribution is NYBJ percent of the amount, rounded half up to a whole value.
            // Example: NYBJ 10 and amount 123 456 give 12 345.6 + 0.5, floored to 12 346.
            double aptar4_nybj = Math.Floor(NYBJ * apolAp2_tar / 100.0 + 0.5);
            double aptar4paru_nybj = Math.Floor(NYBJ * apolAp2_van / 100.0 + 0.5);
            //7 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp7"),
                cell("Tárgyhóra kifizetett <br/>nyugdíjbiztosítási<br/> járulék összege", "rowspan = '3'", rend: false, style_plus: ""),
                cell("Szt.44§(1/a) össz u.", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(aptar4_nybj), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(aptar4paru_nybj), true, right),
                cell("Ft", style_plus: left)));
            // Same rounding as rows 7, applied to the 1/b amounts from the second care list.
            double aptar41_nybj = Math.Floor(NYBJ * apolAp412_tar / 100.0 + 0.5);
            double aptar41paru_nybj = Math.Floor(NYBJ * apolAp412_van / 100.0 + 0.5);
            //8 sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp8"),
                cell("Szt.44§(1/b) össz u.", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(aptar41_nybj), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(aptar41paru_nybj), true, right),
                cell("Ft", style_plus: left)));
            //10 sor
            double aptar6_nybj = Math.Floor(NYBJ * (apolAp2_tar + apolAp412_tar) / 100.0 + 0.5);
            // Row 10 takes the percentage of the summed amounts, not the sum of the rounded rows 7
            // and 8, so it can differ by one. Example: NYBJ 10 and amounts 15 and 15 give rows of
            // 2 and 2, but row 10 is floor(3.0 + 0.5) = 3.
            double aptar6paru_nybj = Math.Floor(NYBJ * (apolAp2_van + apolAp412_van) / 100.0 + 0.5);
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp10"),
                cell("Mindösszesen(7)+(8)", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(aptar6_nybj), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(aptar6paru_nybj), true, right),
                cell("Ft", style_plus: left)));
            //11 sor
            double aptar7_nybj = (apolAp2_tar + apolAp412_tar + aptar6_nybj);
            // Row 11 adds the amounts of row 6 to the contribution of row 10, so the ints become
            // part of a double sum.
            double aptar72_nybj = (apolAp2_van + apolAp412_van + aptar6paru_nybj);
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp11"),
                cell("Tárgyhavi<br/>kifizetés", "rowspan = '2'", rend: false, style_plus: ""),
                cell("Összesen (6)+(10)", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(aptar7_nybj), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(aptar72_nybj), true, right),
                cell("Ft", style_plus: left)));
            //11/a sor
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp11/a"),
                cell("ebből 3/a sor szerint", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(MO_tartozkodas_Ap2_tar), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(MO_tartozkodas_Ap2_van), true, right),
                cell("Ft", style_plus: left)));
            //11/a sor
            double aptar_ter = (Math.Floor(aptar7_nybj * szorzó + 0.5));
            // The compensation is the row 11 total times the multiplier, rounded half up. Example:
            // 100 000 × 0.9 gives 90 000.
            double aptar72_ter = (Math.Floor(aptar72_nybj * szorzó + 0.5));
            adadtok.Append(MyMasterPage.createDataRow(cell("&nbsp11/a"),
                cell("Tárgyhavi kifizetés után járó térítés", "colspan = '2'", style_plus: right),
                cell("(Ft)", style_plus: left),
                cell(tagol(aptar_ter), true, right),
                cell("Ft", style_plus: left),
                cell(tagol(aptar72_ter), true, right),
                cell("Ft", style_plus: left)));

            // Closes the table after the last row. The header rows above do not close it.
            adadtok.Append("</table>");

            // Clearing first drops the copy of the previous report that Page_Load added on this
            // postback, so only the new report is shown.
            this.PanelAdatok.Controls.Clear();
            this.PanelAdatok.Controls.Add(new LiteralControl(adadtok.ToString()));
            // Saved under the same key that Page_Load reads, so the next postback redraws this
            // report.
            SessionFunctions.putSessionStat(this.Page, "BasicReportText", adadtok.ToString());
        }

        /// <summary>
        /// Number cells drop their right border and unit cells drop their left border, so each
        /// number and its unit read as one box.
        /// </summary>
        string left = "border-left-style:none;";
        string right = "border-right-style:none;";
        IgenyloLapok.Cell cell(string cella, bool? rend = null, string style_plus = "")
        {
            // A null rend becomes Order.None, true becomes Order.Right and false becomes Order.Left.
            return new IgenyloLapok.Cell(cella, rend == null ? IgenyloLapok.Order.None : rend == true ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left, style_plus);
        }
        /// <summary>
        /// Differs from the overload above only by the extra HTML attribute text, such as colspan
        /// or rowspan. With a string second argument, this overload is chosen over the bool? one.
        /// </summary>
        IgenyloLapok.Cell cell(string cella, string attribute, bool? rend = null, string style_plus = "")
        {
            return new IgenyloLapok.Cell(cella, attribute, rend == null ? IgenyloLapok.Order.None : rend == true ? IgenyloLapok.Order.Right : IgenyloLapok.Order.Left, style_plus);
        }

        /// <summary>
        /// The int counts and sums reach this method through implicit conversion to double. The
        /// pattern string is handed to the SeparateNumber extension.
        /// </summary>
        private string tagol(double d)
        {
            return d.SeparateNumber("# ### ### ### ##0.##");
        }

        //szolg jellegű jogcímek
        private void apolasiCheck(DataTable param_s)
        {
            // Lists every entitlement id and name for the form id held in ellforma_apolasi.
            string Sql_jogcimek = String.Format("SELECT JogcimID, JOGCIM FROM EllJogcim WHERE EllFormaID={0}", ellforma_apolasi);
            DataTable jogcimek = DBFuncs.getValueFromSql<DataTable>(Sql_jogcimek, null, null, null, null, 300000);
            // Each list gets its own copy of the table. Both care lists offer the same items,
            // which is why Levalogat_Click checks that no item is ticked in both.
            this.CheckBoxListChLB_Apolasi41par1.DataSource = jogcimek.Copy();
            this.CheckBoxListChLB_Apolasi41par1.DataBind();
            this.CheckBoxListChLB_Apolasi43Apar1.DataSource = jogcimek.Copy();
            this.CheckBoxListChLB_Apolasi43Apar1.DataBind();

            // Each list is passed with the parameter table and its own key.
            MyMasterPage.feltolt(this.CheckBoxListChLB_Apolasi41par1, param_s, "ChLB_Apolasi41par1");
            MyMasterPage.feltolt(this.CheckBoxListChLB_Apolasi43Apar1, param_s, "ChLB_Apolasi43Apar1");
        }
        
        private void tartozkodasiCheck(DataTable param_s)
        {
            // Reads every column and row of the residence entitlement table for the third list.
            string Sql_jogcimek = String.Format("SELECT * FROM SzeMoTartozkodasJogcim");
            DataTable jogcimek = DBFuncs.getValueFromSql<DataTable>(Sql_jogcimek, null, null, null, null, 300000);
            this.CheckBoxListChLB_MoTartJogcim.DataSource = jogcimek.Copy();
            this.CheckBoxListChLB_MoTartJogcim.DataBind();

            MyMasterPage.feltolt(this.CheckBoxListChLB_MoTartJogcim, param_s, "ChLB_MoTartJogcim");
        }
    }
}
