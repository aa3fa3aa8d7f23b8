/*
 * Builds an HTML statistics report for one year from SQL counts, and shows it on the page or sends
 * it to print preview. Page_Load binds the two buttons. The query button calls getReport, which
 * gets the date bounds from the year typed in ev and, for each ticked checkbox, fills SQL
 * templates from GyamStatSqlResource and joins the results into HTML tables. The finished markup
 * is stored in the Jelentes literal, and printing reuses that text. GyamStatSqlResource is a set
 * of format strings whose {0} and {1} placeholders take the quoted date bounds.
 */
using System;
using System.Data;
using System.Linq;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.Szoc;
using Fuggvenyek;
using BelneDex;

using kozszolgalati.pages.Common;
using System.Data.SqlClient;

namespace kozszolgalati.pages.Gyamugy
{
    /// <summary>
    /// Page behind the statistics form. Between requests the report is carried only in the control
    /// values and in Jelentes.Text.
    /// </summary>
    public class GyamKshStat : System.Web.UI.Page
    {
        /// <summary>
        /// Set on every Page_Load from Page.Master. The cast throws InvalidCastException if the
        /// master page is not a WinIKSZ.
        /// </summary>
        private WinIKSZ MyMasterPage;

        /// <summary>
        /// Wraps a set of rows built from HTML_ROW. {0} takes the concatenated row markup, and the
        /// table is drawn with a one-pixel border and no cell spacing.
        /// </summary>
        private readonly string HTML_TABLE = "<table cellpadding=\"0\" cellspacing=\"0\" border=\"1\">{0}</table>\r\n";
        /// <summary>
        /// Two-column row template: {0} and {1} are the cell contents, and {2} and {3} are the
        /// widths in millimetres of the left and right cells. Cell values go in as they are, with
        /// no HTML encoding.
        /// </summary>
        private readonly string HTML_ROW = "<tr><td style=\"width:{2}mm; text-align:left;\">{0}</td><td style=\"width:{3}mm; text-align:left;\">{1}</td></tr>\r\n";
        /// <summary>
        /// The checked states of these checkboxes decide which sections getReport builds; the
        /// sections are c2, c5 and c6. c7 to c10 are not read by the shown code.
        /// </summary>
        protected GraphicalCheckBox c2;
        protected GraphicalCheckBox c5;
        protected GraphicalCheckBox c6;
        protected GraphicalCheckBox c7;
        protected GraphicalCheckBox c8;
        protected GraphicalCheckBox c9;
        protected GraphicalCheckBox c10;
        /// <summary>
        /// Year text. getReport puts it straight into the date strings and also passes it to
        /// int.Parse, so text that is not a number throws FormatException before any query runs.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox ev;
        protected ImageLinkButton Lekerdezes;
        protected ImageLinkButton Print;
        protected System.Web.UI.WebControls.Literal Jelentes;

        /// <summary>
        /// Runs on every request, including postbacks, so the button handlers are attached again
        /// each time before the events fire.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);
            
            // Lekerdezes builds the report, and Print previews it.
            Lekerdezes.setEvent(this.OnLekerdez);
            Print.setEvent(this.OnPrint);
        }

        /// <summary>
        /// Rebuilds the report from the current control values each time. Any earlier text in
        /// Jelentes is replaced.
        /// </summary>
        protected void OnLekerdez(object sender, EventArgs e)
        {
            Jelentes.Text = getReport();
        }

        /// <summary>
        /// Returns the whole report as one HTML string: a centred title, then one block for each
        /// ticked section, in the fixed order 2, 5, 6. With no box ticked only the title comes
        /// back.
        /// </summary>
        public string getReport()
        {
            string rHTML = "<center><span style=\"font-size:6mm;\">Gyámügyi statisztika</span></center><br/>";

            // For a year Y these give the strings Y.01.01 and Y.12.31, plus the last day of the
            // year before. The SQL compares them as quoted literals, so SQL Server must be able to
            // read this dotted date format.
            String kezd = String.Format("{0}.01.01", ev.Text);
            String veg = String.Format("{0}.12.31", ev.Text);
            String elozo_veg = String.Format("{0}.12.31", (int.Parse(ev.Text) - 1));

            // Section 2: number of decisions for each legal remedy in the year. The table is added
            // only when the query returns at least one row.
            if (c2.Checked)
            {
                rHTML += "<hr/>2.tábla : Gyámhatósági döntések száma<br/>";

                DataRowCollection rows = DBFuncs.getValueFromSql<DataRowCollection>(String.Format(GyamStatSqlResource.SQL_q2_bc, kezd, veg));

                if (rows != null && rows.Count > 0)
                {
                    // The header row is given widths of 70 and 10 mm, while the data rows below
                    // use 90 and 10.
                    string qHTML = string.Format(HTML_ROW, "Döntés/Jogorvoslat", "Száma", 70, 10);
                    foreach (DataRow r in rows)
                    {
                        qHTML += string.Format(HTML_ROW, r["Nev"].ToString(), r["res"].ToString(), 90, 10);
                    }
                    rHTML += String.Format(HTML_TABLE, qHTML);
                }
            }
            // Section 5 combines five single-value queries with one derived row. Counts that feed
            // the derived row stay 0 when their query returns nothing.
            if (c5.Checked)
            {
                rHTML += "<hr/>5.tábla : Nyilvántartott veszélyeztetett kiskorúak száma<br/>";

                int Nyilvarovid = 0, Nyilvarovidpred = 0, Nyilvarovidvegen = 0;
                String qHTML = string.Empty;

                // Children whose endangered status started during the year. The value is stored in
                // Nyilvarovid for the derived row at the end of the section.
                DataRowCollection rows = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5ossz2, kezd, veg));
                if (rows != null && rows.Count > 0)
                {
                    if (rows != null && rows.Count > 0)
                    {
                        // Convert.ToInt32 on the text of res throws if the column comes back empty
                        // or not numeric.
                        Nyilvarovid = Convert.ToInt32(rows[0]["res"].ToString());
                        qHTML += string.Format(HTML_ROW, "Tárgyávben nyilvántartásba vett / Kiskorúak száma:", rows[0]["res"].ToString(), 120, 10);
                    }
                }
                // Same filter as above, but counting distinct households instead of children. This
                // value is shown but does not feed the derived row.
                DataRowCollection rows5 = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5Csaladok2, kezd, veg));
                if (rows5 != null && rows5.Count > 0)
                {
                    if (rows5 != null && rows5.Count > 0)
                    {         
                        qHTML += string.Format(HTML_ROW, "Tárgyávben nyilvántartásba vett / Családok száma:", rows5[0]["res"].ToString(), 120, 10);
                    }
                }
                // Both bounds are the year-end date, so the query is a snapshot of cases that
                // dbo.esik1 reports as active at that moment.
                DataRowCollection rows2 = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5ossz, veg, veg));
                if (rows2 != null && rows2.Count > 0)
                {
                    if (rows2 != null && rows2.Count > 0)
                    {
                        Nyilvarovidvegen = Convert.ToInt32(rows2[0]["res"].ToString());
                        qHTML += string.Format(HTML_ROW, "Tárgyév 12.31-én nyilvántartott / Kiskorúak száma:", rows2[0]["res"].ToString(), 120, 10);
                    }
                }
                // Household count for the same year-end snapshot.
                DataRowCollection rows4 = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5Csaladok, veg, veg));
                if (rows4 != null && rows4.Count > 0)
                {
                    if (rows4 != null && rows4.Count > 0)
                    {
                        qHTML += string.Format(HTML_ROW, "Tárgyév 12.31-én nyilvántartott / Családok száma:", rows4[0]["res"].ToString(), 120, 10);
                    }
                }

                // Snapshot at the end of the previous year, used as the opening balance for the
                // derived row.
                DataRowCollection rows3 = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5ossz, elozo_veg, elozo_veg));
                if (rows3 != null && rows3.Count > 0)
                {
                    Nyilvarovidpred = Convert.ToInt32(rows3[0]["res"].ToString());
                    qHTML += string.Format(HTML_ROW, "Előző év 12.31-én nyilvántartott / Kiskorúak száma:", rows3[0]["res"].ToString(), 120, 10);
                }
                // Removed during the year = opening balance + new this year − balance at year end.
                // For example, 40 + 12 − 45 gives 7. If one of the three queries returns no row,
                // its term counts as 0.
                qHTML += string.Format(HTML_ROW, 
                    "Tárgyévben nyilvántartásból törölt / Kiskorúak száma:", Nyilvarovidpred + Nyilvarovid - Nyilvarovidvegen, 120, 10);

                rHTML += String.Format(HTML_TABLE, qHTML);

            }
            // Section 6 also writes table 7 and the heading of table 8. All three depend on this
            // one checkbox.
            if (c6.Checked)
            {
                rHTML += "<hr/>6.tábla : Veszélyeztetettség okai<br/>";


                // 1. SZEVésVokok query
                rHTML += "Tárgyévben nyilvántartásba vett / kiskorúak száma:<br/>";
         
                // Per-reason counts for children who entered the register during the year. The
                // table, with its header, is added only when the query returns rows.
                String qHTML = string.Format(HTML_ROW, "Típusa", "Száma", 120, 10);

                DataRowCollection rows = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5_2, kezd, veg));
                if (rows != null && rows.Count > 0)
                {
                    foreach (DataRow r in rows)
                    {
                        qHTML += string.Format(HTML_ROW,
                            r["Jogcim"],
                            r["res"].ToString(), 120, 10);

                    }
                    rHTML += String.Format(HTML_TABLE, qHTML);
                }

                rHTML += "Előző év XII.31.-én nyilvántartott / Kiskorúak száma:<br/>";
                // Per-reason snapshot at the previous year end, with both bounds set to that date.
                // Its data rows use a 60 mm label width instead of 120.
                String qHTML2 = string.Format(HTML_ROW, "Típusa", "Száma", 120, 10);
                DataRowCollection rows2 = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q5,
                         elozo_veg, elozo_veg));

              
                if (rows2 != null && rows2.Count > 0)
                {
                    foreach (DataRow r in rows2)
                    {
                        qHTML2 += string.Format(HTML_ROW, r["Jogcim"],
                            r["res"].ToString(), 60, 10);
                    }
                    rHTML += String.Format(HTML_TABLE, qHTML2);
                }

                rHTML += "<hr/>7.tábla : Védelembe vett kiskorúak száma<br/>";

                // Table 7: children placed under protection during the year, counted per reason.
                String qHTML5 = string.Format(HTML_ROW, "Típusa", "Száma", 120, 10);
                DataRowCollection rows5 = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(GyamStatSqlResource.SQL_q6_2,    
                         kezd, veg));
           

                if (rows5 != null && rows5.Count > 0)
                {
                    foreach (DataRow r in rows5)
                    {
                        qHTML5 += string.Format(HTML_ROW, r["Jogcim"],
                            r["res"].ToString(), 60, 10);
                    }
                }
                // Unlike the other tables, this one is always appended. When the query returns
                // nothing, it appears with only its header row.
                rHTML += String.Format(HTML_TABLE, qHTML5);

                // Adds only a heading for table 8, with no table after it.
                rHTML += "<hr/>8.tábla : Védelembe vétel keretében elrendelt intézkedések és az azzal érintett gyermekek száma <br/>";
            }
        
            return rHTML;

        }

        /// <summary>
        /// Prints what is already shown. It first runs the query when Jelentes is empty, for
        /// example when printing before any query has been run on this page instance.
        /// </summary>
        public void OnPrint(Object sender, EventArgs e)
        {
            if (Jelentes.Text.Equals(String.Empty))
            {
                OnLekerdez(sender, e);
            }
            PrintHTML.Preview(this.Page, Jelentes.Text);
        }
    }

    /// <summary>
    /// SQL templates for the report. Each is filled with String.Format, so {0} and {1} must stay
    /// the only brace sequences in the text; any other brace would make Format throw. Each bound
    /// sits inside single quotes in the SQL.
    /// </summary>
    public static class GyamStatSqlResource
    {
        /// <summary>
        /// Counts distinct decision numbers per legal remedy, for measures whose start date lies
        /// between the bounds, with both ends included. The left join keeps measures that have no
        /// remedy, and these show as '-'.
        /// </summary>
        public static readonly string SQL_q2_bc =
             @" select 
                   count (distinct I.Hatarozatszam) res, 
                   isnull (J.Jogorvoslat,'-') Nev
                from
                   GyamIntezkedes I
                   left outer join GyamJogorvoslat J on (J.JogorvoslatID = I.GyamJogorvoslatID)
                where 
                   I.Kezdete between '{0}' and '{1}'
                group by
                  J.Jogorvoslat
                order by
                  J.Jogorvoslat"
               ;

        /// <summary>
        /// Counts distinct clients per endangerment reason where dbo.esik1 returns 1 for the case's
        /// start and end dates and the two bounds. A client with several reasons is counted once
        /// under each of them, so the rows can add up to more than SQL_q5ossz.
        /// </summary>
        public static readonly string SQL_q5 =
            @" select  
                  (convert (VARCHAR(60), V.VeszOka)) Jogcim , 
                  (count ( distinct  U.ugyfelid)) res
               from 
                  SzeVeszUgyfel U
                  inner join szeveszokai O on (O.veszid = U.VeszID)
                  inner join szeveszoka V on (V.veszokaid = O.veszokaid)
               where  
                  (dbo.esik1 (U.veszkezdete, U.veszvege, '{0}' ,  '{1}' ) = 1)
               group by
                  V.veszoka " ;

        /// <summary>
        /// The same filter and joins as SQL_q5, but with no grouping, so every client is counted
        /// only once however many reasons they have.
        /// </summary>
        public static readonly string SQL_q5ossz =  
            @" select  
                  (count ( distinct  U.ugyfelid)) res
               from 
                  SzeVeszUgyfel U
                  inner join szeveszokai O on (O.veszid = U.VeszID)
                  inner join szeveszoka V on (V.veszokaid = O.veszokaid)
               where
                  (dbo.esik1 (U.veszkezdete, U.veszvege, '{0}' , '{1}' ) = 1)"
            ;

        /// <summary>
        /// The SQL_q5ossz filter with SzeTag joined on the client id, counting distinct households.
        /// A client with no SzeTag row drops out of this count.
        /// </summary>
        public static readonly string SQL_q5Csaladok =
            @" select  
                  (count ( distinct T.HaztartasID )) res
                from 
                  SzeVeszUgyfel U
                  inner join szeveszokai O on (O.veszid = U.VeszID)
                  inner join szeveszoka V on (V.veszokaid = O.veszokaid)
                  inner join SzeTag T on (T.TagID = U.UgyfelID)
               where 
                  (dbo.esik1 (U.veszkezdete, U.veszvege, '{0}' ,  '{1}' ) = 1)"
            ;

        /*FOR Q5 szebb*/

        public static readonly string SQL_q5_2 =
            @" select  
                  (convert (VARCHAR(60), V.VeszOka)) Jogcim , 
                  (count ( distinct  U.ugyfelid)) res
               from 
                  SzeVeszUgyfel U
                  inner join szeveszokai O on (O.veszid = U.VeszID)
                  inner join szeveszoka V on (V.veszokaid = O.veszokaid)
               where  
                  U.veszkezdete between '{0}' and '{1}'
               group by
                  V.veszoka " ;

        /// <summary>
        /// Clients whose case start date lies between the bounds, counted once each. It pairs with
        /// the grouped SQL_q5_2, which splits the same set by reason.
        /// </summary>
        public static readonly string SQL_q5ossz2 = 
            @" select  
                  (count ( distinct  U.ugyfelid)) res
               from 
                  SzeVeszUgyfel U
                  inner join szeveszokai O on (O.veszid = U.VeszID)
                  inner join szeveszoka V on (V.veszokaid = O.veszokaid)
               where 
                  U.veszkezdete between '{0}' and '{1}'"
            ;
        /// <summary>
        /// Household count for cases that started between the bounds, reached through SzeTag as in
        /// SQL_q5Csaladok.
        /// </summary>
        public static readonly string SQL_q5Csaladok2 =
            @" select  
                  (count ( distinct T.HaztartasID )) res
                from 
                  SzeVeszUgyfel U
                  inner join szeveszokai O on (O.veszid = U.VeszID)
                  inner join szeveszoka V on (V.veszokaid = O.veszokaid)
                  inner join SzeTag T on (T.TagID = U.UgyfelID)
               where 
                  U.veszkezdete between '{0}' and '{1}'"
            ;
        /// <summary>
        /// Per-reason count of distinct clients who have a measure starting in the range and whose
        /// measure form, in lower case, begins with 'védelembe vétel'. The results are sorted by
        /// reason.
        /// </summary>
        public static readonly string SQL_q6_2 =
            @" select  
                  count(distinct G.SzeUgyfelID) as res, 
                  convert (VARCHAR(60), SzeVeszOka.VeszOka) Jogcim
               from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
               where 
                  (G.Kezdete between '{0}' and '{1}') and 
                  (lower (E.Ellforma) like 'védelembe vétel%') 
               group by SzeVeszOka.VeszOka
               order by SzeVeszOka.VeszOka"
               ;

        /// <summary>
        /// The total for SQL_q6_2, with no grouping, so a client with several reasons is counted
        /// once.
        /// </summary>
        public static readonly string SQL_q6_ossz2 = 
            @" select  
                  count(distinct G.SzeUgyfelID) as res
               from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
               where 
                  (G.Kezdete between '{0}' and '{1}') and 
                  (lower (E.Ellforma) like 'védelembe vétel%') "
            ;
        /// <summary>
        /// Distinct households for the SQL_q6_2 filter. Only clients that have a SzeTag row are
        /// included.
        /// </summary>
        public static readonly string SQL_q6Csaladok2 =
            @" select  
                  count(distinct SzeTag.HaztartasID) as res
                from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join SzeTag on (SzeTag.TagID = G.SzeUgyfelID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
                where 
                  (G.Kezdete between '{0}' and '{1}' ) and 
                  (lower (E.Ellforma) like 'védelembe vétel%') "
            ;

        /// <summary>
        /// The same measure form as SQL_q6_ossz2, but filtered on the end date (Vege) lying between
        /// the bounds instead of the start date.
        /// </summary>
        public static readonly string SQL_q6megsz2 =
            @" select  
                  count(distinct G.SzeUgyfelID) as res
                from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
                where 
                  (G.Vege between '{0}' and '{1}') and
                  (lower (E.Ellforma) like 'védelembe vétel%') "
            ;
        /// <summary>
        /// Narrows SQL_q6_ossz2 to clients with at least 50 in IgazolatlanOrak and a reason whose
        /// text starts with 'körny'. The reason is cut to 60 characters before matching.
        /// </summary>
        public static readonly string q6_2_igazolatlan =
            @" select  
                  count(distinct G.SzeUgyfelID) as res
                from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
                  inner join SzeUgyfel U on (U.ugyfelid = G.szeugyfelid)
                where 
                  (G.Kezdete between '{0}' and '{1}') and
                  (lower (E.Ellforma) like 'védelembe vétel%') and 
                  (U.IgazolatlanOrak >= 50) and 
                  ((convert (VARCHAR(60), SzeVeszOka.VeszOka)) like 'körny%')"
            ;

        /// <summary>
        /// Like SQL_q6_2, but the time filter is dbo.esik1 over the measure's start and end dates
        /// instead of a start date in range.
        /// </summary>
        public static readonly string SQL_q6 =
            @" select  
                  count(distinct G.SzeUgyfelID) as res, 
                  convert (VARCHAR(60), SzeVeszOka.VeszOka) Jogcim
               from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
               where 
                  (dbo.esik1 (G.Kezdete, G.Vege, '{0}', '{1}') = 1) and 
                  (lower (E.Ellforma) like 'védelembe vétel%') 
               group by SzeVeszOka.VeszOka
               order by SzeVeszOka.VeszOka"
               ;

        /// <summary>
        /// Ungrouped total for the SQL_q6 filter.
        /// </summary>
        public static readonly string SQL_q6ossz =
            @" select  
                  count(distinct G.SzeUgyfelID) as res
               from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
               where 
                  (dbo.esik1 (G.Kezdete, G.Vege, '{0}', '{1}') = 1) and 
                  (lower (E.Ellforma) like 'védelembe vétel%')"
            ;
        /// <summary>
        /// Household count for the SQL_q6 filter, through SzeTag.
        /// </summary>
        public static readonly string SQL_q6Csaladok =
            @" select  
                  count(distinct SzeTag.HaztartasID) as res
                from 
                  GyamVeszOkai O
                  inner join GyamIntezkedes G on (G.IntezkedesID = O.VeszID)
                  inner join SzeVeszOka on (SzeVeszOka.VeszOkaID = O.VeszOkaID)
                  inner join SzeTag on (SzeTag.TagID = G.SzeUgyfelID)
                  inner join EllForma E on (E.EllFormaID = G.EllFormaID)
                where 
                  (dbo.esik1 (G.Kezdete, G.Vege,  '{0}',  '{1}' ) = 1) and 
                  (lower (E.Ellforma) like 'védelembe vétel%') "
            ;
         
        /// <summary>
        /// Distinct clients per other-measure name, for measures whose form starts with 'védelembe
        /// vét' and that dbo.esik1 accepts for the range. The inner join drops measures with no
        /// other-measure entry.
        /// </summary>
        public static readonly string SQL_q7 =
            @" select 
                   count (distinct I.SzeUgyfelID) res, 
                   J.EgyebIntezkedes Nev
                from
                   GyamIntezkedes I
                   inner join GyamEgyebIntezkedes J on (J.EgyebIntezkedesID = I.GyamEgyebIntezkedesID)
                   inner join EllForma F on (F.EllFormaID = I.EllFormaID)
                where 
                  (dbo.esik1 (I.Kezdete, I.Vege, '{0}', '{1}') = 1) and 
                  (lower (F.EllForma) like 'védelembe vét%' )
                group by
                  J.EgyebIntezkedes
                order by
                  J.EgyebIntezkedes  "
               ;

 
            /// <summary>
            /// Same base as SQL_q7, limited to other measures whose name contains 'ládi pótl', and
            /// grouped by worker name. Measures with no worker, or an unknown worker id, fall into
            /// '&lt;nincs megadva&gt;'.
            /// </summary>
            public static readonly string SQL_q8_eseti_g =
            @" select 
                   count (distinct I.SzeUgyfelID) res, 
                   isnull (D.DolgozoNev, '<nincs megadva>') eseti
                from
                   GyamIntezkedes I
                   inner join GyamEgyebIntezkedes J on (J.EgyebIntezkedesID = I.GyamEgyebIntezkedesID)
                   inner join EllForma F on (F.EllFormaID = I.EllFormaID)
                   left outer join Dolgozo D on (D.DolgozoID = I.GyamEsetiID)
                where 
                  (dbo.esik1 (I.Kezdete, I.Vege, '{0}', '{1}') = 1) and 
                  (lower (F.EllForma) like 'védelembe vét%' ) and 
                  (lower (J.EgyebIntezkedes) like '%ládi pótl%')
                group by
                  D.DolgozoNev
                order by
                  D.DolgozoNev  
               "
               ;

            /// <summary>
            /// Uses only {0}. It counts clients whose measure still has no end date and began at
            /// least two calendar years before the year of {0}, compared by year number. For
            /// example, with {0} in year Y, every start year up to and including Y − 2 qualifies.
            /// </summary>
            public static readonly string SQL_q8megsz2eve =
            @" select 
                   count (distinct I.SzeUgyfelID) res 
                from
                   GyamIntezkedes I
                   inner join EllForma F on (F.EllFormaID = I.EllFormaID)
                where 
                  ( year (I.Kezdete) <= (year ('{0}')-2)  ) and (I.Vege is null) and 
                  (lower (F.EllForma) like 'védelembe vét%' )
               "
               ;
        /// <summary>
        /// Distinct clients per legal ground for measures whose form starts with either of the two
        /// 'ideiglenes' prefixes. Measures without a ground are grouped as 'Nincs jogcím'.
        /// </summary>
        public static readonly string SQL_q8 =
            @" select
                  count(distinct I.szeugyfelid) res,
                  isnull (J.Jogcim,'Nincs jogcím') Nev
               from GyamIntezkedes I
                  left outer join EllJogcim J on (J.JogcimID = I.EllJogcimID)
                  inner join ellforma F on (F.ellformaid = I.ellformaid)
               where 
                  (dbo.esik1 (I.Kezdete, I.Vege, '{0}', '{1}' ) = 1) and 
                  ( (lower (F.Ellforma) like 'ideiglenes elh%') or 
                    (lower (F.Ellforma) like 'ideiglenes hatá%') 
                ) 
               group by
                  J.Jogcim
               order by
                  J.Jogcim"
              ;

        /// <summary>
        /// The same shape as SQL_q8, but matching forms that start with 'teljes hatályú apai' or
        /// contain 'apai elis'.
        /// </summary>
        public static readonly string SQL_q9 =
            @" select
                  count(distinct I.szeugyfelid) res,
                  isnull (J.Jogcim,'Nincs jogcím') Nev
               from GyamIntezkedes I
                  left outer join EllJogcim J on (J.JogcimID = I.EllJogcimID)
                  inner join ellforma F on (F.ellformaid = I.ellformaid)
               where 
                  (dbo.esik1 (I.Kezdete, I.Vege, '{0}', '{1}' ) = 1) and 
                  ( (lower (F.Ellforma) like 'teljes hatályú apai%') or 
                    (lower (F.Ellforma) like '%apai elis%') )
               group by
                  J.Jogcim
               order by
                  J.Jogcim"
               ;

        /// <summary>
        /// The same as SQL_q9 but without distinct, so a client with three matching measures under
        /// one ground adds 3 instead of 1.
        /// </summary>
        public static readonly string SQL_q9_nodistinct =
            @" select
                  count(I.szeugyfelid) res,
                  isnull (J.Jogcim,'Nincs jogcím') Nev
               from GyamIntezkedes I
                  left outer join EllJogcim J on (J.JogcimID = I.EllJogcimID)
                  inner join ellforma F on (F.ellformaid = I.ellformaid)
               where 
                  (dbo.esik1 (I.Kezdete, I.Vege, '{0}', '{1}' ) = 1) and 
                  ( (lower (F.Ellforma) like 'teljes hatályú apai%') or 
                    (lower (F.Ellforma) like '%apai elis%') )
               group by
                  J.Jogcim
               order by
                  J.Jogcim"
               ;
    }
}
