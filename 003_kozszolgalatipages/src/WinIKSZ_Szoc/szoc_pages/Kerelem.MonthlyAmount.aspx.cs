/*
 * Computes the support amount shown in InputTextOsszeg on the Kerelem page, and handles a few
 * smaller control events on the same page. BTNPenzOsszegBrowse_Click takes one of three paths. For
 * form IDs 1201 and 1101 it gathers age, family composition, title and legal entity name through a
 * chain of queries on one connection, then applies fixed income limits and fixed amounts. For
 * other forms it reads SzamolasTip from the form settings and matches the per-capita income
 * against the configured income bands, and type 3 first checks a household-size threshold. Every
 * query in this path goes through getRowsFromSqlCon, which returns null instead of an empty
 * collection. The remaining handlers recompute a difference amount, switch the Rontott filter and
 * warning, and copy one date into another control.
 */
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Kerelem : System.Web.UI.Page
    {
        /// <summary>
        /// Writes the computed amount into InputTextOsszeg, or writes "0" and shows a message on
        /// MessageControlSzamol when the person does not qualify. Every message uses the pattern
        /// sThisFunctionName.Equals(string.Empty) ? text : sThisFunctionName. Because
        /// sThisFunctionName is never given a non-empty value in this method, the literal text is
        /// always what appears. When a lookup returns several rows, its variable keeps the value
        /// from the last row read, because each loop simply overwrites it.
        /// </summary>
        protected void BTNPenzOsszegBrowse_Click(object sender, EventArgs e)
        {
            String sThisFunctionName = string.Empty;
            // Read once at the start. The HHH, family and age queries all use this ID, while the
            // fallback legal-entity lookup uses TextBoxInPairsKerelmezoID instead.
            string UgyfelID = TextBoxInPairsUgyfelID.TextId;
            string CsaladiOsszetetelID = string.Empty;
            string CsaladiOsszetetelMegnevezes = string.Empty;
            string Kor = string.Empty;
            string JogiszemelyID = string.Empty;
            string CsaladID = string.Empty;
            string JogiszemelyNev = string.Empty;
            // Feeds the EllJogcim lookup further down; an ID with no matching row leaves Jogcim
            // empty.
            string JogiId = EllatasJogcim1.getJogcimID();
            string Jogcim = string.Empty;
            // Forms 1201 and 1101 take the fixed-rule path below. Every other form ID goes to the
            // band-based else branch, whose behaviour depends on the SzamolasTip setting.
            if (EllatasJogcim1.getEllFormaID().ToString() == "1201" || EllatasJogcim1.getEllFormaID().ToString() == "1101")
            {
                // Both the person and the submission date are required, because the HHH query
                // filters on the date. A missing value returns before any connection is opened and
                // leaves InputTextOsszeg unchanged.
                if (TextBoxInPairsUgyfelID.TextId == "")
                {
                    MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Kérem válasszon ki egy Ellátásban részesülő személyt!" : sThisFunctionName, "400");
                    return;
                }
                else if (InputDateBeadasDatuma.Text == "")
                {
                    MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Kérem adja meg a Beérkezés időpontját!" : sThisFunctionName, "400");
                    return;
                }
                // One connection serves all the lookups of this path. The using block disposes it
                // on every exit, including the early returns inside the eligibility checks.
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (conn.State != ConnectionState.Open) conn.Open();
                    // Looks for an HHH row in state 'E' whose validity range covers the submission
                    // date; a NULL end date is treated as 2099.12.31 through ISNULL. The result is
                    // used twice: it supplies JogiszemelyID, and later it chooses between the 6500
                    // and 6000 amounts.
                    String comm = @"
                                                    SELECT   UgyfelID
                                                    ,JogiszemelyID
                                                    ,ErvenyessegKezdete
                                                    ,ErvenyessegVege
                                                    ,HHHAllapot  
                                                    FROM SzeUgyfelHHH
                                                    WHERE UgyfelID=@UgyfelID AND HHHAllapot='E' AND ErvenyessegKezdete <= @Datum AND  ISNULL(ErvenyessegVege,'2099.12.31') >= @Datum";
                    // The date is passed as the raw text of InputDateBeadasDatuma, so SQL Server
                    // converts it when comparing it with the date columns.
                    DataRowCollection rows = getRowsFromSqlCon(conn, comm, new SqlParameter("@UgyfelID", (object)UgyfelID), new SqlParameter("@Datum", (object)InputDateBeadasDatuma.Text));
                    // Column 1 is JogiszemelyID in the select list above. If several rows match,
                    // the last one is kept.
                    if (rows != null)
                    {
                        foreach (DataRow Row in rows)
                        {
                            if (rows != null)
                            {
                                JogiszemelyID = Row[1].ToString();
                            }
                        }
                    }else
                    {
                        // Fallback used when no HHH row matched: the legal entity comes from the
                        // SzeUgyfel record of the person selected in TextBoxInPairsKerelmezoID.
                        comm = @"
                                                    SELECT   JogiSzemelyID
                                                    FROM SzeUgyfel
                                                    WHERE UgyfelID=@UgyfelID ";
                        DataRowCollection rows1 = getRowsFromSqlCon(conn, comm, new SqlParameter("@UgyfelID", (object)TextBoxInPairsKerelmezoID.TextId));
                        if (rows1 != null)
                        {
                            foreach (DataRow Row in rows1)
                            {
                                JogiszemelyID = Row[0].ToString();
                            }
                        }
                    }

                    // Finds the family the person lives with (CsaladdalEgyuttEl = 1). If no such
                    // row exists, CsaladID stays empty and the next query runs with an empty
                    // @CsaladID.
                    comm = @"
                                        SELECT CsaladID
                                        ,UgyfelID
                                        ,CsaladdalEgyuttEl
                                        ,CsaladiOsszetetelID
                                        FROM SzeCsaladTag
                                        WHERE UgyfelID = @UgyfelID AND CsaladdalEgyuttEl = 1";

                    DataRowCollection rows2 = getRowsFromSqlCon(conn, comm, new SqlParameter("@UgyfelID", (object)UgyfelID));
                    if (rows2 != null)
                    {
                        foreach (DataRow Row in rows2)
                        {
                            if (Row[0] != null)
                            {
                                CsaladID = Row["CsaladID"].ToString();
                            }

                        }
                    }
                    // Scans every member of that family for a non-null CsaladiOsszetetelID, so the
                    // composition can come from another member's row. The last non-empty value
                    // wins.
                    comm = @"
                                        SELECT CsaladID
                                        ,UgyfelID
                                        ,CsaladdalEgyuttEl
                                        ,CsaladiOsszetetelID
                                        FROM SzeCsaladTag
                                        WHERE CsaladID = @CsaladID AND CsaladiOsszetetelID is not null ";
                    DataRowCollection rows3 = getRowsFromSqlCon(conn, comm, new SqlParameter("@CsaladID", (object)CsaladID));
                    if (rows3 != null)
                    {
                        foreach (DataRow Row in rows3)
                        {

                            if (Row[3] != null && Row[3].ToString() != "")
                            {
                                CsaladiOsszetetelID = Row["CsaladiOsszetetelID"].ToString();
                            }
                        }
                    }
                    // The name lookup is skipped when no composition ID was found.
                    // CsaladiOsszetetelMegnevezes then stays empty, and none of its Contains
                    // checks in the eligibility test can match.
                    if (CsaladiOsszetetelID != "")
                    {
                        comm = @" SELECT
                                        Megnevezes
                                        FROM SzeCsaladiOsszetetel
                                        WHERE ID = @ID";
                        DataRowCollection rows4 = getRowsFromSqlCon(conn, comm, new SqlParameter("@ID", (object)CsaladiOsszetetelID));
                        if (rows4 != null)
                        {
                            foreach (DataRow Row in rows4)
                            {
                                if (Row[0] != null && Row[0].ToString() != "")
                                {
                                    CsaladiOsszetetelMegnevezes = Row["Megnevezes"].ToString();
                                }
                            }
                        }
                    }
                    // DATEDIFF(YY, ...) counts calendar-year boundaries crossed, so one year is
                    // taken off when this year's birthday is still ahead, giving completed years.
                    comm = @"
                                    SELECT   UgyfelID
                                    ,SzulIdo
                                    ,GETDATE() AS [Today]
                                    ,DATEDIFF(YY,SzulIdo,GETDATE()) - CASE WHEN DATEADD(YY,DATEDIFF(YY,SzulIdo,GETDATE()),SzulIdo) > GETDATE() THEN 1 ELSE 0 END AS [Age]
                                    FROM SzeUgyfel
                                    WHERE UgyfelID=@UgyfelID ";
                    // Kor takes column 3, the computed Age. It is kept as text and parsed again
                    // with int.Parse in each comparison below. Example: born in September and
                    // checked in March, 15 calendar years later, gives DATEDIFF 15 minus 1, so Kor
                    // is "14".
                    DataRowCollection rows5 = getRowsFromSqlCon(conn, comm, new SqlParameter("@UgyfelID", (object)UgyfelID));

                    foreach (DataRow Row in rows5)
                    {
                        Kor = Row[3].ToString();
                    }

                    // If JogcimID matches no EllJogcim row, the helper returns null and
                    // enumerating it throws. The catch turns that into a prompt on
                    // MessageControl1, and processing continues with Jogcim empty.
                    try
                    {
                        comm = @"
                                    SELECT Jogcim
                                    FROM EllJogcim
                                    WHERE JogcimID=@JogcimID ";
                        DataRowCollection rows6 = getRowsFromSqlCon(conn, comm, new SqlParameter("@JogcimID", (object)JogiId));
                        foreach (DataRow Row in rows6)
                        {
                            Jogcim = Row[0].ToString();
                        }
                    }
                    catch
                    {
                        MessageControl1.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Válassz ki egy jogcímet!" : sThisFunctionName, "400");
                    }
                    // The entity name is lowercased because Contains is case-sensitive and the
                    // school-type substrings tested below are all lowercase. The composition name
                    // and Jogcim are not lowercased, so their substrings must match case exactly.
                    comm = @"
                                    SELECT   Nev
                                    ,TarsasagiFormaID
                                    FROM JogiSzemely
                                    WHERE JogiSzemelyID=@JogiSzemelyID ";
                    DataRowCollection rows7 = getRowsFromSqlCon(conn, comm, new SqlParameter("@JogiSzemelyID", (object)JogiszemelyID));
                    if (rows7 != null)
                    {
                        foreach (DataRow Row in rows7)
                        {
                            JogiszemelyNev = Row[0].ToString();
                            JogiszemelyNev = JogiszemelyNev.ToLower();

                        }
                    }

                    // An empty per-capita income box stops this path without changing
                    // InputTextOsszeg. The prompt appears only while MessageControl1.Text is "0".
                    if (((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text == "")
                    {
                        if (MessageControl1.Text == "0")
                        {
                            MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Kérem számolja ki az 1 főre eső jövedelmet!" : sThisFunctionName, "400");
                        }
                    }
                    else
                    {
                        // int.Parse needs whole-number text here. Unlike the band path, there is
                        // no fallback to 0.
                        int JovedelemOsszegErteke = int.Parse(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text);

                        // Three groups get the higher limit of 69825. The first is under 18 with a
                        // composition containing "egyedül" or "egy szülő", or a title containing
                        // "beteg" or "fogyatékos". The second is 18 to 22 with an entity name
                        // containing one of the six listed substrings. The third is 23 to 24 with
                        // "egyetem", "főisk" or "felső". Example: Kor 20 with the name "…
                        // gimnázium" matches "gimn", so an income of 68000 qualifies. A
                        // 16-year-old who matches no group falls to the 64125 limit instead.
                        if ((int.Parse(Kor) < 18 && (CsaladiOsszetetelMegnevezes.Contains("egyedül") || CsaladiOsszetetelMegnevezes.Contains("egy szülő") || Jogcim.Contains("beteg") || Jogcim.Contains("fogyatékos"))) || ((int.Parse(Kor) >= 18 && int.Parse(Kor) < 23 && (JogiszemelyNev.Contains("isk") || JogiszemelyNev.Contains("gimn") || JogiszemelyNev.Contains("szakköz") || JogiszemelyNev.Contains("szakmunk") || JogiszemelyNev.Contains("középf") || JogiszemelyNev.Contains("középisk"))) || (int.Parse(Kor) >= 23 && int.Parse(Kor) < 25 && ((JogiszemelyNev.Contains("egyetem") || JogiszemelyNev.Contains("főisk")) || JogiszemelyNev.Contains("felső")))))
                        {
                            // Above the limit the amount becomes "0" and the method returns. At or
                            // below it, the amount depends only on whether the HHH query found a
                            // row: "6500" if it did, "6000" if it did not.
                            if (JovedelemOsszegErteke > 69825)
                            {
                                MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Az Ellátásban részesülő nem jogosult az ellátásra az 1 főre eső jövedelem alapján!" : sThisFunctionName, "400");
                                InputTextOsszeg.Text = "0";
                                return;
                            }
                            else
                            {
                                if (rows != null)
                                {
                                    InputTextOsszeg.Text = "6500";

                                }
                                else
                                {
                                    InputTextOsszeg.Text = "6000";
                                }
                            }
                        }
                        else if (int.Parse(Kor) < 18)
                        {
                            if (JovedelemOsszegErteke <= 64125)
                            {
                                if (rows != null)
                                {
                                    InputTextOsszeg.Text = "6500";
                                }
                                else
                                {
                                    InputTextOsszeg.Text = "6000";
                                }

                            }
                            else
                            {
                                MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Az Ellátásban részesülő nem jogosult az ellátásra az 1 főre eső jövedelem alapján!" : sThisFunctionName, "400");
                                InputTextOsszeg.Text = "0";
                                return;
                            }

                        }
                        else if (int.Parse(Kor) >= 18)
                        {
                            if (CheckBoxTanulo.Checked)
                            {
                                if (rows != null)
                                {
                                    InputTextOsszeg.Text = "6500";

                                }
                                else
                                {
                                    InputTextOsszeg.Text = "6000";
                                }
                            }
                            else if (((EllatasJogcim1.getEllFormaID().ToString() == "1201" || EllatasJogcim1.getEllFormaID().ToString() == "1101")) && DropDownListAllapotFeltetel.SelectedValue != "N")
                            {
                                MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Az Ellátásban részesülő nem jogosult, mert 18 év feletti és nem jár oktatási intézménybe!" : sThisFunctionName, "400");
                                InputTextOsszeg.Text = "0";
                                return;
                            }
                            else
                            {
                                InputTextOsszeg.Text = "0";
                            }
                        }
                    }
                }
            }
            else
            {
                // Band-based path. getJovSavok supplies the income bands for this form, and
                // getEllFormaBeallitasok supplies its settings row. SzamolasTip selects type 2 or
                // type 3; any other value leaves InputTextOsszeg untouched. getEllFormaID must
                // return numeric text, or int.Parse throws.
                int EllatasID = int.Parse(EllatasJogcim1.getEllFormaID());
                DataRowCollection _getJovSavok = Fuggvenyek.DBFuncs.Settings.getJovSavok(EllatasID);
                double alap = 0;
                string jID = string.Empty;
                double minID = 0;
                double maxID = 0;
                string kiegID = string.Empty;
                string Message = string.Empty;
                string ugyfel = TextBoxInPairsUgyfelID.TextId;
                string todatum = string.Empty;
                string szamtip = string.Empty;
                string alapsz = string.Empty;
                DataRow _getEllBeallitas = Fuggvenyek.DBFuncs.Settings.getEllFormaBeallitasok(EllatasID);
                // Round-tripping through double.Parse normalises the stored number, so a value
                // such as "02" still compares equal to "2". A non-numeric setting throws here,
                // before any branch runs.
                szamtip = double.Parse(_getEllBeallitas["SzamolasTip"].ToString()).ToString();
                alapsz = double.Parse(_getEllBeallitas["JovSzamolas"].ToString()).ToString();
                //---Egy fő Jövedelem > Állami Támogatás---//
                if (szamtip == "2")
                {
                    // jov is parsed before the emptiness check. Text that is not a whole number
                    // quietly becomes 0 and the calculation continues, while empty or blank text
                    // returns with a prompt on the next check.
                    double jov;
                    try
                    {
                        jov = int.Parse(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text);
                    }
                    catch (Exception)
                    {
                        jov = 0;
                    }
                    if (string.IsNullOrWhiteSpace(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text))
                    {
                        
                        MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Kérem számoljon ki az 1 főre eső jövedelmet az adott Kérelem-ben a számolóablak segítségével!" : sThisFunctionName, "400");

                        return;
                    }
                    // The reference date for family membership defaults to today, formatted
                    // yyyy.MM.dd, when InputDateAllapotDatum is empty.
                    if (InputDateAllapotDatum.Text == "")
                    {
                        todatum = System.DateTime.Today.ToString("yyyy.MM.dd");
                    }
                    else
                    {
                        todatum = InputDateAllapotDatum.Text;
                    }
                    using (SqlConnection connJ = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (connJ.State != ConnectionState.Open) connJ.Open();
                        // Lists the distinct name and birth-date pairs of active members who live
                        // in the person's family at @Datum. The family comes from the person's
                        // lowest-ID qualifying SzeCsaladTag row. Both the subquery and the outer
                        // filter require the membership to cover @Datum and not to have ended
                        // before now.
                        String comm = @"SELECT DISTINCT su.UgyfelNev, su.SzulIdo
                                                    FROM dbo.SzeCsaladTag sct 
                                                    INNER JOIN dbo.SzeUgyfel su ON sct.UgyfelID = su.UgyfelID
                                                    WHERE su.Aktiv = 1 AND  sct.CsaladID = (SELECT TOP 1 CsaladID From SzeCsaladTag sct2 WHERE sct2.UgyfelID = @UgyfelID AND 
                                                    sct2.CsaladdalEgyuttEl = 1 AND ISNULL(sct2.TagsagVege,'2099.12.31') > GETDATE() AND sct2.TagsagKezdete <= @Datum AND ISNULL(sct2.TagsagVege,'2099.12.31') >= @Datum ORDER BY ID ASC)
                                                    AND sct.CsaladdalEgyuttEl = 1 AND ISNULL(sct.TagsagVege,'2099.12.31') > GETDATE() AND sct.TagsagKezdete <= @Datum AND ISNULL(sct.TagsagVege,'2099.12.31') >= @Datum ";
                        DataRowCollection rows = getRowsFromSqlCon(connJ, comm, new SqlParameter("@UgyfelID", (object)ugyfel), new SqlParameter("@Datum", (object)todatum));
                        // Cleared first because the band search signals "no match" by leaving this
                        // box empty.
                        InputTextOsszeg.Text = string.Empty;


                        // Any exception other than NullReferenceException is swallowed by the
                        // empty handlers after this block. InputTextOsszeg is left as it was at
                        // that moment, for example still empty if double.Parse rejects a band
                        // value before any match.
                        try
                        {
                            // The one-member and several-member branches run the same band search,
                            // so the member count does not change the result.
                            if (rows.Count == 1)
                            {
                                if (_getJovSavok != null && _getJovSavok.Count > 0)
                                {
                                    // Bands are inclusive at both ends, and PlusFeltetel must also
                                    // equal InputDropDownJogallas.Value. Every matching row
                                    // overwrites the result, so with overlapping bands the last
                                    // one in _getJovSavok wins. Example: bands 0–50000 and
                                    // 50000–99999999 with an income of 50000 both match, and the
                                    // second band's Osszeg is used.
                                    foreach (DataRow row in _getJovSavok)
                                    {
                                        minID = double.Parse(row["JovSavMin"].ToString());
                                        maxID = double.Parse(row["JovSavMax"].ToString());
                                        kiegID = row["PlusFeltetel"].ToString();
                                        if (jov >= minID && jov <= maxID && kiegID.Equals(InputDropDownJogallas.Value))
                                        {
                                            alap = double.Parse(row["Osszeg"].ToString());
                                            jID = row["JogcimID"].ToString();
                                            // Replace removes any "99999999" run from the
                                            // displayed upper bound, so a maximum of 99999999
                                            // appears as "50000 - " with the base amount on the
                                            // next line.
                                            Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                            InputTextOsszeg.Text = string.Empty + alap.ToString();
                                        }
                                    }
                                    //--Ha nem találta meg---//
                                    if (InputTextOsszeg.Text == "")
                                    {
                                        // Message is set only on a match, so here it is always
                                        // empty and the fallback text is shown, and the amount
                                        // becomes "0".
                                        MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : Message, "400");
                                        InputTextOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    // With no configured bands nothing is computed: the notice
                                    // goes to the master page label and InputTextOsszeg stays
                                    // empty.
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                                }
                            }
                            else
                            {

                                if (_getJovSavok != null && _getJovSavok.Count > 0)
                                {

                                    foreach (DataRow row in _getJovSavok)
                                    {
                                        minID = double.Parse(row["JovSavMin"].ToString());
                                        maxID = double.Parse(row["JovSavMax"].ToString());
                                        kiegID = row["PlusFeltetel"].ToString();
                                        if (jov >= minID && jov <= maxID && kiegID.Equals(InputDropDownJogallas.Value))
                                        {
                                            alap = double.Parse(row["Osszeg"].ToString());
                                            jID = row["JogcimID"].ToString();
                                            Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                            InputTextOsszeg.Text = string.Empty + alap.ToString();
                                        }

                                    }
                                    //--Ha nem találta meg---//
                                    if (InputTextOsszeg.Text == "")
                                    {
                                        MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : Message, "400");
                                        InputTextOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                                }
                            }
                        }
                        catch (NullReferenceException)
                        {
                            // Reached, for example, when the member query returned no rows.
                            // getRowsFromSqlCon then gives null and rows.Count throws. This
                            // handler repeats the same band search, so a person with no qualifying
                            // family rows is still matched.
                            if (_getJovSavok != null && _getJovSavok.Count > 0)
                            {
                                //---Keresgélünk a Jövedelemsávokban--//
                                foreach (DataRow row in _getJovSavok)
                                {
                                    minID = double.Parse(row["JovSavMin"].ToString());
                                    maxID = double.Parse(row["JovSavMax"].ToString());
                                    kiegID = row["PlusFeltetel"].ToString();
                                    //--Ha van a két érték között és a Jövedelem Állapottal együtt tartalmazza---//
                                    if (jov >= minID && jov <= maxID && kiegID.Equals(InputDropDownJogallas.Value))
                                    {
                                        alap = double.Parse(row["Osszeg"].ToString());
                                        jID = row["JogcimID"].ToString();
                                        Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                        InputTextOsszeg.Text = string.Empty + alap.ToString();
                                    }
                                }
                                //--Ha nem találta meg---//
                                if (InputTextOsszeg.Text == "")
                                {
                                    MessageControlSzamol.myInitPage(false,  Message.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : Message, "400");
                                    InputTextOsszeg.Text = "0";
                                }
                            }
                            else
                            {
                                MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                            }
                        }
                        catch (IndexOutOfRangeException) { }
                        catch (Exception) { }
                    }

                }
                else if (szamtip == "3")
                {
                    // Type 3 adds a household-size check before the band search. The member count
                    // of the person's open household picks one of three thresholds from
                    // ONYMSavokLFT, and an income above that threshold gets "0" without the bands
                    // being consulted.
                    double jov;
                    string HaztartasID2 = String.Empty;
                    string Status = String.Empty;
                    string SzzlSorrendEgySzemSz = String.Empty;
                    string SzzlSorrendKetSzemSz = String.Empty;
                    string SzzlSorrendTobbSzemSz = String.Empty;
                    string SzzlHKSorrendEgySzemSz = String.Empty;
                    string SzzlHKSorrendKetSzemSz = String.Empty;
                    string SzzlHKSorrendTobbSzemSz = String.Empty;
                    try
                    {
                        jov = int.Parse(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text);
                    }
                    catch (Exception)
                    {
                        jov = 0;
                    }
                    if (string.IsNullOrWhiteSpace(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text))
                    {
                        MessageControlSzamol.myInitPage(false, sThisFunctionName.Equals(string.Empty) ? "Kérem számoljon ki az 1 főre eső jövedelmet az adott Kérelem-ben a számolóablak segítségével!" : sThisFunctionName, "400");

                        return;
                    }
                    if (InputDateAllapotDatum.Text == "")
                    {
                        todatum = System.DateTime.Today.ToString("yyyy.MM.dd");
                    }
                    else
                    {
                        todatum = InputDateAllapotDatum.Text;
                    }

                    using (SqlConnection connH = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {

                        if (connH.State != ConnectionState.Open) connH.Open();
                        // Takes the household of the person's open, active SzeTag membership. With
                        // several such rows the last one is used; with none, HaztartasID2 stays
                        // empty.
                        String comm = @"SELECT HaztartasID FROM SzeTag WHERE TagID = @TagID AND TagsagVege IS NULL AND Aktiv = 1";
                        DataRowCollection HaztartasIDrows = getRowsFromSqlCon(connH, comm, new SqlParameter("@TagID", (object)ugyfel));
                        if (HaztartasIDrows != null)
                        {
                            foreach (DataRow Row in HaztartasIDrows)
                            {
                                HaztartasID2 = Row[0].ToString();
                            }

                        }
                        // Status holds the member count as text, which is why the branches below
                        // compare it with "1" and "2". Every other count, including "0", uses the
                        // several-person threshold.
                        comm = @"SELECT count(TagID) FROM SzeTag WHERE HaztartasID = @HaztartasID AND TagsagVege IS NULL AND Aktiv = 1";
                        DataRowCollection HaztartasTagrows = getRowsFromSqlCon(connH, comm, new SqlParameter("@HaztartasID", (object)HaztartasID2));
                        if (HaztartasTagrows != null)
                        {
                            foreach (DataRow Row in HaztartasTagrows)
                            {
                                Status = Row[0].ToString();
                            }
                        }
                        comm = String.Format(@" SELECT EgySzemelyesONYMSz, KetSzemelyesONYMSz, TobbSzemelyesONYMSz  FROM ONYMSavokLFT");


                        // Unlike the other lookups, this one goes through
                        // Fuggvenyek.DBFuncs.getValueFromSqlCon on the same open connection.
                        DataRowCollection spKereset = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(connH, comm);
                        if (spKereset != null)
                        {

                            foreach (DataRow Row in spKereset)
                            {
                                if (Row != null)
                                {
                                    SzzlSorrendEgySzemSz = (Convert.ToDouble(Row[0]) / 100 * 28500).ToString();
                                    SzzlSorrendKetSzemSz = (Convert.ToDouble(Row[1]) / 100 * 28500).ToString();
                                    SzzlSorrendTobbSzemSz = (Convert.ToDouble(Row[2]) / 100 * 28500).ToString();
                                    SzzlHKSorrendEgySzemSz = Row[0].ToString();
                                    SzzlHKSorrendKetSzemSz = Row[1].ToString();
                                    SzzlHKSorrendTobbSzemSz = Row[2].ToString();
                                }
                            }
                        }
                        InputTextOsszeg.Text = string.Empty;

                        try
                        {
                            if (Status == "1")
                            {
                                if (_getJovSavok != null && _getJovSavok.Count > 0)
                                {
                                    // The threshold is inclusive: an income equal to it still goes
                                    // on to the band search. Unlike type 2, the bands here match
                                    // on income alone, without the InputDropDownJogallas
                                    // condition. Example: threshold 42750 with income 40000
                                    // searches the bands, while 45000 gets "0".
                                    if (Convert.ToDouble(SzzlSorrendEgySzemSz) >= jov)
                                    {
                                        //---Keresgélünk a Jövedelemsávokban--//
                                        foreach (DataRow row in _getJovSavok)
                                        {
                                            minID = double.Parse(row["JovSavMin"].ToString());
                                            maxID = double.Parse(row["JovSavMax"].ToString());
                                            kiegID = row["PlusFeltetel"].ToString();
                                            if (jov >= minID && jov <= maxID)
                                            {
                                                alap = double.Parse(row["Osszeg"].ToString());
                                                jID = row["JogcimID"].ToString();
                                                Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                                InputTextOsszeg.Text = string.Empty + alap.ToString();
                                            }
                                        }
                                        //--Ha nem találta meg---//
                                        if (InputTextOsszeg.Text == "")
                                        {
                                            MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "A jövedelem sávok beállítása alapján nem jogosult az ellátásra." : Message, "400");
                                            InputTextOsszeg.Text = "0";
                                        }
                                    }
                                    else
                                    {
                                        // Message is still empty here because no band search ran,
                                        // so the text quoting the one-person threshold is shown.
                                        MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " + SzzlSorrendEgySzemSz + " Ft-ot!" : Message, "400");
                                        InputTextOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                                }
                            }
                            else if (Status == "2")
                            {

                                if (_getJovSavok != null && _getJovSavok.Count > 0)
                                {
                                    // Two active members use the second ONYMSavokLFT column, with
                                    // the same inclusive comparison and the same income-only band
                                    // match.
                                    if (Convert.ToDouble(SzzlSorrendKetSzemSz) >= jov)
                                    {

                                        foreach (DataRow row in _getJovSavok)
                                        {
                                            minID = double.Parse(row["JovSavMin"].ToString());
                                            maxID = double.Parse(row["JovSavMax"].ToString());
                                            kiegID = row["PlusFeltetel"].ToString();
                                            if (jov >= minID && jov <= maxID)
                                            {
                                                alap = double.Parse(row["Osszeg"].ToString());
                                                jID = row["JogcimID"].ToString();
                                                Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                                InputTextOsszeg.Text = string.Empty + alap.ToString();
                                            }
                                        }
                                        //--Ha nem találta meg---//
                                        if (InputTextOsszeg.Text == "")
                                        {
                                            MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : Message, "400");
                                            InputTextOsszeg.Text = "0";
                                        }
                                    }
                                    else
                                    {
                                        MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " + SzzlSorrendKetSzemSz + " Ft-ot!" : Message, "400");
                                        InputTextOsszeg.Text = "0";
                                    }

                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                                }
                            }
                            else
                            {
                                if (_getJovSavok != null && _getJovSavok.Count > 0)
                                {
                                    // Any count other than 1 or 2 uses the third column's
                                    // threshold.
                                    if (Convert.ToDouble(SzzlSorrendTobbSzemSz) >= jov)
                                    {
                                        foreach (DataRow row in _getJovSavok)
                                        {
                                            minID = double.Parse(row["JovSavMin"].ToString());
                                            maxID = double.Parse(row["JovSavMax"].ToString());
                                            kiegID = row["PlusFeltetel"].ToString();
                                            if (jov >= minID && jov <= maxID)
                                            {
                                                alap = double.Parse(row["Osszeg"].ToString());
                                                jID = row["JogcimID"].ToString();
                                                Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                                InputTextOsszeg.Text = string.Empty + alap.ToString();
                                            }
                                        }
                                        //--Ha nem találta meg---//
                                        if (InputTextOsszeg.Text == "")
                                        {
                                            MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : Message, "400");
                                            InputTextOsszeg.Text = "0";
                                        }
                                    }
                                    else
                                    {
                                        MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " + SzzlSorrendTobbSzemSz + " Ft-ot!" : Message, "400");
                                        InputTextOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                                }
                            }
                        }
                        catch (NullReferenceException)
                        {
                            if (_getJovSavok != null && _getJovSavok.Count > 0)
                            {
                                // This fallback always applies the one-person threshold, whatever
                                // Status holds.
                                if (Convert.ToDouble(SzzlSorrendEgySzemSz) >= jov)
                                {

                                    //---Keresgélünk a Jövedelemsávokban--//
                                    foreach (DataRow row in _getJovSavok)
                                    {
                                        minID = double.Parse(row["JovSavMin"].ToString());
                                        maxID = double.Parse(row["JovSavMax"].ToString());
                                        kiegID = row["PlusFeltetel"].ToString();
                                        if (jov >= minID && jov <= maxID)
                                        {
                                            alap = double.Parse(row["Osszeg"].ToString());
                                            jID = row["JogcimID"].ToString();
                                            Message = "Azonosított jövedelem sáv: " + minID.ToString() + " - " + maxID.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alap.ToString();

                                            InputTextOsszeg.Text = string.Empty + alap.ToString();
                                        }
                                    }
                                    //--Ha nem találta meg---//
                                    if (InputTextOsszeg.Text == "")
                                    {
                                        MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "A jövedelem sávok beállítása alapján nem jogosult az ellátásra." : Message, "400");
                                        InputTextOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MessageControlSzamol.myInitPage(false, Message.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " + SzzlSorrendEgySzemSz + "Ft-ot!" : Message, "400");
                                    InputTextOsszeg.Text = "0";
                                }
                            }
                            else
                            {
                                MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapösszegei alatti beállításokat!", false);
                            }
                        }
                        catch (IndexOutOfRangeException) { }
                        catch (Exception) { }

                    }
                }
            }
        }
        /// <summary>
        /// Runs a parameterised query on an already opened connection and returns its rows, or null
        /// when the result is empty. Each call must get newly created SqlParameter objects, because
        /// the ones passed in are added to this command's collection, and a parameter cannot belong
        /// to two collections. The DataTable is not disposed, so the returned rows stay readable
        /// after the command is disposed.
        /// </summary>
        private static DataRowCollection getRowsFromSqlCon(SqlConnection conn, string sql, params SqlParameter[] parameters)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                foreach (SqlParameter p in parameters)
                {
                    // A null Value is sent as DBNull.Value. A parameter whose Value is null is not
                    // sent at all, and SQL Server would then report it as missing.
                    if (p.Value == null) p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                DataTable dt = new DataTable();
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
                // Empty results become null, so callers test for null before enumerating.
                // Enumerating null throws NullReferenceException, which the Jogcim lookup and the
                // type 2 member query send into their catch handlers.
                return dt.Rows.Count > 0 ? dt.Rows : null;
            }
        }

        /// <summary>
        /// Runs only while Rontott is set and the only-Rontott box is unchecked. The flag is
        /// cleared and the page is requested again at the same URL, so the list reloads without the
        /// Rontott filter.
        /// </summary>
        private void ButtonFind_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (Rontott && !GraphicalCheckBoxCsakRontott.Checked)
            {
                Rontott = false;
                Response.Redirect(Request.RawUrl);
            }
        }

        /// <summary>
        /// Recomputes the difference between the amount configured for the selected title and the
        /// amount typed in, and writes it into SzamolFhtControlUpdate. Text that is not a number
        /// makes Convert.ToInt32 throw. A value of 0 or less leaves everything unchanged.
        /// </summary>
        protected void InputTextRendszPenzEll_TextChanged(object sender, EventArgs e)
        {
            int stat= 0;
            // Convert.ToInt32 throws on non-numeric text. Empty text counts as 0.
            int val = string.IsNullOrEmpty(((TextBox)InputTextRendszPenzEll.GetTextBoxDB).Text) ? 0 : System.Convert.ToInt32(((TextBox)InputTextRendszPenzEll.GetTextBoxDB).Text);
            if (val > 0) {
                ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = "";
                SqlParameter[] _params0 = new SqlParameter[] { new SqlParameter("@Kezdete", System.Data.SqlDbType.DateTime), new SqlParameter("@JogcimID", System.Data.SqlDbType.Int) };
                // Substring(0, 10) keeps only the date part of the submission date and requires
                // the text to be at least 10 characters long.
                _params0[0].Value = ((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text.Substring(0, 10);
                _params0[1].Value = EllatasJogcim1.getJogcimID();
                // Picks the most recent EllJogcimOsszeg amount for the title whose start date is
                // on or before the submission date.
                string sSQLSzoveg = "SELECT TOP 1 Osszeg, PenznemID, KepletID\r\n                                         FROM EllJogcimOsszeg WHERE Kezdete<=@Kezdete AND JogcimID=@JogcimID ORDER BY Kezdete DESC";
                if (_params0[0].Value != "" && _params0[1].Value != "")
                {
                    DataRow _vissza = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(sSQLSzoveg, _params0);
                    if (_vissza != null)
                    {
                        if (_vissza["Osszeg"] != System.DBNull.Value)
                        {
                            string osszeg= _vissza["Osszeg"].ToString();
                            double osszegField= double.Parse(osszeg);
                            // stat stays 0 unless the configured amount exceeds the typed value,
                            // and the cast drops any fractional part. Example: Osszeg 28500 and
                            // val 20000 give 8500; val 30000 gives 0; no row or a DBNull Osszeg
                            // also writes "0".
                            if(osszegField > val)
                            {
                                stat=(int)osszegField - val;
                            }
                        }
                    }
                    ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = stat.ToString();
                }
            }
        }

        private void GraphicalCheckBoxRontott_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box shows an HTML warning on the master control; unchecking it clears
            // the message to an empty string.
            MyMasterControl.LabelUpdateMessage = GraphicalCheckBoxRontott.Checked ? "<br><font size='3' color='red'><b>Figyelem!</b></font><br>A <b>\"Rontott\"</b> állapot visszavonására nincs lehetőség!<br><b>Ha volt támogatása</b> a kérelemnek, akkor <b>a ki nem fizetett pénzügyi adatai törlődnek</b>!" : "";
        }

        private void GraphicalCheckCsakBoxRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxCsakRontott.Checked)
            {
                // Replace substitutes the literal "@Rontott" in the master data source's
                // SelectCommand with 1 or 0, and then Find_Click reruns the search. The
                // substitution only has an effect while the "@Rontott" text is still present in
                // SelectCommand.
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "1");
            }
            else
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "0");
            }
            SzukitoControlMaster.Find_Click();
        }

        public void KelteDatuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            // Keeps the sending date equal to the issue date whenever the issue date's text
            // changes.
            InputDateKikuldDatuma.Date = InputDateKelte.Date;
        }

    }

}
