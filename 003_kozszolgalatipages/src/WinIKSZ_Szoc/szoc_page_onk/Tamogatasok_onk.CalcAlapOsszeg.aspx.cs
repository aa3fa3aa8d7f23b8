/*
 * Works out the base amount of a benefit for the selected client and writes it into
 * TextBoxDBPenzOsszeg, or shows a message explaining why no amount can be given. The form id
 * reported by EllatasJogcim1 picks the path. For 1201 and 1101, the client's HHH record, family
 * composition, age, title text and the name of the linked legal person are read from SQL Server
 * and checked against hard-coded age groups, text fragments and income limits. For every other id,
 * the SzamolasTip setting of the form decides: the amount is copied from the request, or the
 * per-capita income is matched against the income bands from getJovSavok. A band match also yields
 * a JogcimID, which is selected in the title dropdown at the end; each querying path opens its own
 * connection and builds its SQL with string.Format.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk {
    public partial class Tamogatasok_onk : System.Web.UI.Page {
        /// <summary>
        /// Computes the base amount for the given care form id and returns nothing; all results go
        /// to page controls. TextBoxDBPenzOsszeg receives the amount, MessageControlSzamol or the
        /// master page label receives messages, and a matched JogcimID is pushed into the title
        /// dropdown at the end of the method.
        /// </summary>
        private void calcAlapOsszegByJovSavok(int ellformaid) {
            // Income bands are loaded up front for ellformaid, but only the SzamolasTip "2" and
            // "3" paths read them. Each row supplies JovSavMin, JovSavMax, PlusFeltetel, Osszeg
            // and JogcimID.
            DataRowCollection jovsavdata = Fuggvenyek.DBFuncs.Settings.getJovSavok(ellformaid);


            // alapossz and joghozzarendeles are shared by every band search. joghozzarendeles
            // stays empty unless a band matches, and that decides whether the dropdown is touched
            // after the branches.
            double alapossz = 0;
            String joghozzarendeles = "";
            double jovosszmin = 0;
            double jovosszmax = 0;
            string plusfeltetel = "";
            // errMsg starts empty, so each "errMsg.Equals(string.Empty) ? text : errMsg" shows its
            // own default text. Only a band match fills errMsg with the band limits and amount.
            string errMsg = string.Empty;
            // Every non-digit character is stripped because the id is spliced directly into SQL
            // text. For example "ab12" becomes "12", and a null TextId becomes "".
            String ugyfelid = Regex.Replace(TextBoxInPairsUgyfelID.TextId ?? "", "[^0-9]", "");
            string SzamolasTip = "";
            string JovSzamolas = "";

            //lekérem a megfelelő számítási beállításokat

            DataRow ellFormaBeallitasSor = Fuggvenyek.DBFuncs.Settings.getEllFormaBeallitasok(ellformaid);
            // Parsing through double and back normalises the stored text, so a value written with
            // a zero fractional part still prints as a plain integer such as "2" and matches the
            // string comparisons with "0" to "3" below. A missing or non-numeric column makes
            // double.Parse throw here, before any branch runs.
            SzamolasTip = (double.Parse(ellFormaBeallitasSor["SzamolasTip"].ToString())).ToString();           
            // JovSzamolas is used only in the SzamolasTip "1" path, where "1" switches the wording
            // of the prompts.
            JovSzamolas = (double.Parse(ellFormaBeallitasSor["JovSzamolas"].ToString())).ToString();

            // The branch is picked from the form id that EllatasJogcim1 reports, not from the
            // ellformaid argument. Ids 1201 and 1101 use the hard-coded rules below; every other
            // id uses the SzamolasTip setting.
            if((EllatasJogcim1.getEllFormaID().ToString() == "1201") || (EllatasJogcim1.getEllFormaID().ToString() == "1101"))
            {
                #region sajatos szabaly alapján vegzet szamolgatas


                string CsaladID = "";
                string CsaladTipusID = "";
                string kor = "";
                string KozOsszetetel = "";
                string JogiszemelyID = "";
                string Jogcim = "";
                string Nev = "";
                // Today's date as yyyy.MM.dd text, placed as a literal into the HHH validity
                // comparison.
                var ErvenyessegKezdete = DateTime.Today.ToString("yyyy.MM.dd");
                // Only digits are kept, as with the client id, because the value goes into the
                // title lookup query as bare SQL text.
                var JogcimID = Regex.Replace(EllatasJogcim1.getJogcimID() ?? "", "[^0-9]", "");

                // A client must be chosen before anything is queried; the message is shown and the
                // method ends without touching the amount box.
                if (TextBoxInPairsUgyfelID.TextId == "")
                {
                    //cimzett nincs kitöltve
                    MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem válasszon ki egy Ellátásban részesülő szemé" +
                        "lyt!" : errMsg, "400", null);
                    return;
                }

                // The per-capita income box must hold text before any query runs. Its integer
                // value becomes uj, which is tested against the limits further down.
                if (String.IsNullOrWhiteSpace(EgyFoJovControlMegall.GetTextBoxDB.Text))
                {
                    //az eghy állapotnak nincs megfelelő
                    MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja ki az 1 főre eső jövedelmet! az adott K" +
                        "erelemnél!" : errMsg, "400", null);
                    return;
                }



                // One connection serves all eight queries of this path. The using block disposes
                // it, including on the early return after the age check.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    if (!(con.State == ConnectionState.Open)) {
                        con.Open();
                    }


                    // Looks for an HHH record in state 'E' that is valid today. A null
                    // ErvenyessegVege is treated as 2099.12.31, so an open-ended record counts as
                    // valid.
                    string mySelect = string.Format(@"
                                                    SELECT   UgyfelID
                                                    ,JogiszemelyID
                                                    ,ErvenyessegKezdete
                                                    ,ErvenyessegVege
                                                    ,HHHAllapot  
                                                    FROM SzeUgyfelHHH
                                                    WHERE UgyfelID={0} AND HHHAllapot='E' AND ErvenyessegKezdete <= '{1}' AND  ISNULL(ErvenyessegVege,'2099.12.31') >= '{1}'", ugyfelid, ErvenyessegKezdete);

                    // This result is kept for later use: a non-null result makes the amount 6500
                    // instead of 6000 in both income branches.
                    DataRowCollection result = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);


                    if (result != null)
                    {
                        // When several HHH rows come back, the JogiszemelyID of the last one is
                        // kept.
                        foreach (DataRow myRow in result)
                        {
                            //van sikeres hhh lekérdezés és a hhh vizsgálat adott napon, tehát van ellátható intézmény
                            if (result != null)
                            {
                                JogiszemelyID = myRow[1].ToString();
                            }

                        }

                    }
                    else
                    {

                        //nem lekérdezett érvyényes naprakész hhh

                        mySelect = string.Format(@"
                                                    SELECT   JogiSzemelyID
                                                    FROM SzeUgyfel
                                                    WHERE UgyfelID={0} ", ugyfelid);

                        // Without an HHH result, the legal person is taken from the client's own
                        // SzeUgyfel record instead.
                        DataRowCollection result2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);


                        if (result2 != null)
                        {
                            foreach (DataRow myRow in result2)
                            {

                                // Here too the last row overwrites any earlier one.
                                JogiszemelyID = myRow[0].ToString();

                            }

                        }


                    }


                    //getCsaladIDFromTagID

                    mySelect = string.Format(@"
                                        SELECT CsaladID
                                        ,UgyfelID
                                        ,CsaladdalEgyuttEl
                                        ,CsaladiOsszetetelID
                                        FROM SzeCsaladTag
                                        WHERE UgyfelID = {0}" + @"AND CsaladdalEgyuttEl = 1", ugyfelid);

                    // Finds the family the client lives with (CsaladdalEgyuttEl = 1). The CsaladID
                    // of the last returned row is kept and drives the next query.
                    DataRowCollection result3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);


                    if (result3 != null)
                    {
                        foreach (DataRow myRow in result3)
                        {
                            if (myRow[0] != null)
                            {
                                CsaladID = myRow["CsaladID"].ToString();
                            }

                        }

                    }


                    //getCsaladTipById

                    mySelect = string.Format(@"
                                        SELECT CsaladID
                                        ,UgyfelID
                                        ,CsaladdalEgyuttEl
                                        ,CsaladiOsszetetelID
                                        FROM SzeCsaladTag
                                        WHERE CsaladID = {0} AND CsaladiOsszetetelID is not null ", CsaladID);

                    // Reads every member of that family with a composition id set. The composition
                    // of the last such member wins.
                    DataRowCollection result4 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);


                    if (result4 != null)
                    {
                        foreach (DataRow myRow in result4)
                        {
                            // Empty values are skipped so a blank column cannot overwrite an id
                            // found earlier in the loop.
                            if (myRow[3] != null && myRow[3].ToString() != "")
                            {
                                CsaladTipusID = myRow["CsaladiOsszetetelID"].ToString();

                            }

                        }

                    }






                    //getCsaldTipusById
                    if (CsaladTipusID != "")
                    {
                        // Runs only when a composition id was found. Otherwise Jogcim stays "" and
                        // the "egyedül" and "egy szülő" tests below are false.
                        mySelect = string.Format(@" SELECT
                                        Megnevezes
                                        FROM SzeCsaladiOsszetetel
                                        WHERE ID = {0}", CsaladTipusID);

                        DataRowCollection result5 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);


                        if (result5 != null)
                        {
                            foreach (DataRow myRow in result5)
                            {
                                if (myRow[0] != null && myRow[0].ToString() != "")
                                {
                                    // Jogcim holds the Megnevezes text of the composition. It is
                                    // not lowercased, so the later substring tests on it are exact
                                    // and case-sensitive.
                                    Jogcim = myRow["Megnevezes"].ToString();
                                }

                            }

                        }

                    }


                    //getoneugyfel

                    mySelect = string.Format(@"
                                    SELECT   UgyfelID
                                    ,SzulIdo
                                    ,GETDATE() AS [Today]
                                    ,DATEDIFF(YY,SzulIdo,GETDATE()) - CASE WHEN DATEADD(YY,DATEDIFF(YY,SzulIdo,GETDATE()),SzulIdo) > GETDATE() THEN 1 ELSE 0 END AS [Age]
                                    FROM SzeUgyfel
                                    WHERE UgyfelID={0} ", ugyfelid);

                    // DATEDIFF(YY) counts calendar-year boundaries, not birthdays, so one year is
                    // taken off while this year's birthday is still ahead.
                    DataRowCollection result6 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);




                    // The age comes from the fourth column, Age. A null birth date yields an empty
                    // string, which the parse check below rejects.
                    if (result6 != null)
                    {
                    foreach (DataRow myRow in result6)
                    {

                        kor = myRow[3].ToString();

                    }
                    }

                    // The age must parse as an integer; once it does, every later int.Parse(kor)
                    // works on the same valid text. For example, an empty kor from a missing birth
                    // date stops here with the birth-date prompt.
                    int korSzam;
                    if (!int.TryParse(kor, out korSzam))
                    {
                        MessageControlSzamol.myInitPage(false, "Kérem adja meg az Ellátásban részesülő születési idejét!", "400", null);
                        return;
                    }

                    //Get_Jogcim_By_ID
                    mySelect = string.Format(@"
                                    SELECT Jogcim
                                    FROM EllJogcim
                                    WHERE JogcimID={0} ", JogcimID);

                    // The title text of the JogcimID chosen in EllatasJogcim1 ends up in
                    // KozOsszetetel. That text is later searched, case-sensitively, for "beteg"
                    // and "fogyatékos".
                    DataRowCollection result7 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);



                    foreach (DataRow myRow in result7)
                    {

                        KozOsszetetel = myRow[0].ToString();

                    }

                    //getonejogiszemely
                    mySelect = string.Format(@"
                                    SELECT   Nev
                                    ,TarsasagiFormaID
                                    FROM JogiSzemely
                                    WHERE JogiSzemelyID='{0}' ", JogiszemelyID.Replace("'", "''"));

                    // Single quotes are doubled because the id sits inside a quoted SQL literal in
                    // this query.
                    DataRowCollection result8 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, mySelect);


                    if (result8 != null)
                    {
                        foreach (DataRow myRow in result8)
                        {

                            Nev = myRow[0].ToString();
                            // Lowercasing lets lowercase fragments such as "gimn" or "egyetem"
                            // match a name written in any case, since string.Contains compares
                            // ordinally.
                            Nev = Nev.ToLower();


                        }

                    }



                    #region itt a szabaly szerint gyorcsencseles szamol

                    if (String.IsNullOrWhiteSpace(EgyFoJovControlMegall.GetTextBoxDB.Text))
                    {
                        //az eghy állapotnak nincs megfelelő
                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja ki az 1 főre eső jövedelmet!" : errMsg, "400", null);
                        return;

                    }
                    else
                    {
                        // The per-capita income must be integer text here. int.Parse throws on
                        // decimals or group separators, and this path has no catch around it.
                        int uj = int.Parse(EgyFoJovControlMegall.GetTextBoxDB.Text);

                        // Three age groups qualify for the higher limit. Under 18, a matching
                        // family composition or title is needed; from 18 to 22, a school fragment
                        // in the legal person's name; from 23 to 24, a higher-education fragment.
                        // For example, age 20 with a Nev containing "gimn" qualifies.
                        if ((int.Parse(kor) < 18 && ((Jogcim.Contains("egyedül")) || (Jogcim.Contains("egy szülő")) || (KozOsszetetel.Contains("beteg")) || (KozOsszetetel.Contains("fogyatékos")))) ||
                        (int.Parse(kor) >= 18 && int.Parse(kor) < 23 && (Nev.Contains("isk") || Nev.Contains("gimn") || Nev.Contains("szakköz") || Nev.Contains("szakmunk") || Nev.Contains("középf") || Nev.Contains("középisk"))) ||
                        (int.Parse(kor) >= 23 && int.Parse(kor) < 25 && ((Nev.Contains("egyetem") || Nev.Contains("főisk")) || (Nev.Contains("felső"))))
                           )
                        {
                            // The limit is inclusive: uj of 69825 still yields an amount, while
                            // 69826 leads to the refusal below.
                            if (uj <= 69825)
                            {
                                //jogosult lehet rá  csekkolni kell a rendszeres iskolába járast       

                                if (result != null)
                                {
                                    //van érvényes equery és e az érték a 69825-nál kisebb-egyelő tehát van jogosultság 

                                    TextBoxDBPenzOsszeg.Text = "6500";
                                }
                                else
                                {
                                    // Without an HHH result the lower amount applies, even though
                                    // the income test passed.
                                    TextBoxDBPenzOsszeg.Text = "6000";
                                }




                            }
                            else
                            {
                                //nem jogosult az ellátásra
                                MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az Ellátásban r" +
                                    "észesülő nem jogosult az ellátásra az 1 főre eső jövedelem alapján!" : errMsg, "400", null);
                                // The amount is forced to "0" so a refused case never keeps a
                                // figure left in the box from earlier.
                                TextBoxDBPenzOsszeg.Text = "0";


                            }


                        }
                        else if (!(int.Parse(kor) < 18))
                        {
                            //nem jogosult a korat illetően nem jo
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az Ellátásban r" +
                                    "észesülő nem jogosult a kora alapján!" : errMsg, "400", null);
                            // Reached by anyone aged 18 or over who failed the group tests.
                            // Examples are age 25, or age 20 when the legal person's name has no
                            // school fragment.
                            TextBoxDBPenzOsszeg.Text = "0";

                        }
                        else
                        {
                            // Under-18s without a matching composition or title fall here and face
                            // the lower limit. For example, uj of 64125 gives an amount, while
                            // 64126 gives the refusal.
                            if (uj <= 64125)
                            {
                                //jogosult lehet rá  csekkolni kell a rendszeres iskolába járast       

                                if (result != null)
                                {
                                    // The same HHH-based choice between 6500 and 6000 as in the
                                    // higher-limit branch.
                                    TextBoxDBPenzOsszeg.Text = "6500";
                                }
                                else
                                {
                                    TextBoxDBPenzOsszeg.Text = "6000";
                                }


                            }
                            else
                            {
                                //nem jogosult az ellátásra
                                MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az Ellátásban r" +
                                    "észesülő nem jogosult az ellátásra az 1 főre eső jövedelem alapján!" : errMsg, "400", null);
                                // As with the other refusals, "0" replaces any earlier amount.
                                TextBoxDBPenzOsszeg.Text = "0";

                            }
                        }
                    }





                        #endregion


                }






                #endregion


            }
            else
            {
                #region Összegek számítása ha nem a saját szabály van meghatározva                
                // With SzamolasTip "0", the amount comes from the Osszeg column of the request
                // whose id is in TextBoxInPairsKerelem.
                if (SzamolasTip == "0")
                {
                    //Ön döntése

                    try
                    {

                        // The KerelemID filter with TOP 1 returns at most one row, and only its
                        // Osszeg column is used.
                        string mySelect = string.Format(@"SELECT TOP 1 UgyfelID, KerelemID, Osszeg
                 , JogcimID, KerelmezoID, AllapotDatum, Megjegyzes, ApoltID
                 , BeadasDatuma, RokoniAgID, Ugyiratszam, EgyfoJov, EllFormaID, UgyintezoID, Jogallas, Intezmeny, JogviszonyKezdete, JogviszonyVege
                 FROM EllKerelem WHERE KerelemID={0}", Regex.Replace(TextBoxInPairsKerelem.TextId ?? "", "[^0-9]", ""));
                        // Any exception from connecting, querying or parsing is swallowed by the
                        // empty catch. A failure therefore looks like a missing amount and ends in
                        // the prompt below.
                        using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                        {
                            if (!connection.State.Equals(ConnectionState.Open))
                            {
                                connection.Open();
                            }

                            DataRow myRow = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(connection, mySelect, null, null, false);

                            // A DBNull amount leaves TextBoxDBKerelemosszeg as it was, so a value
                            // already in the box is used instead.
                            if (myRow["Osszeg"] != DBNull.Value)
                            {
                                // decimal.Round with no mode rounds half to even: 1234.5 becomes
                                // 1234 and 1235.5 becomes 1236. The whole number is then passed to
                                // SeparateNumber with a digit-grouping pattern.
                                TextBoxDBKerelemosszeg.Text = Extensions.SeparateNumber(double.Parse(decimal.Round(Convert.ToDecimal(myRow["Osszeg"].ToString())).ToString()), @"# ### ### ### ##0.##");

                            }

                        }
                    }

                    catch { }

                    // An empty box after the lookup, whether caused by DBNull or a swallowed
                    // failure, produces the prompt and no amount.
                    if (TextBoxDBKerelemosszeg.Text == "")
                    {
                        //nincs érvényes hhh
                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem adjon meg ö" +
                            "sszeget az adott Kérelem-ben az Ellátás összegénél!" : errMsg, "400", null);
                    }
                    else
                    {
                        // The formatted request amount, grouping included, becomes the result text
                        // unchanged.
                        TextBoxDBPenzOsszeg.Text = TextBoxDBKerelemosszeg.Text;
                    }



                }
                else if (SzamolasTip == "1")
                {
                    //Kérelem szerinti

                    if (String.IsNullOrWhiteSpace(EgyFoJovControlMegall.GetTextBoxDB.Text) && TextBoxDBKerelemosszeg.Text == "")
                    {
                        //az eghy állapotnak nincs megfelelő
                        if (JovSzamolas == "1")
                        {
                            // The checks in this path run from most to least missing: both values
                            // blank, then only the income, then only the amount. Each check
                            // returns after its own message, and JovSzamolas "1" only switches the
                            // wording.
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja" +
                                " ki az Ellátás összegét és az Egy fogyasztási egységre jutó jövedele" +
                                "met az adott Kérelem-ben a számolóablak segítségével!" : errMsg, "400", null);
                        }
                        else
                        {
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja" +
                                " ki az Ellátás összegét és az Egy főre eső jövedelmet az adott Kérelem" +
                                "-ben a számolóablak segítségével!" : errMsg, "400", null);
                        }

                        // Returning here stops the two narrower checks below from replacing this
                        // message.
                        return;
                    }



                    // Only the income can be blank at this point, because the both-blank case has
                    // already returned.
                    if (String.IsNullOrWhiteSpace(EgyFoJovControlMegall.GetTextBoxDB.Text))
                    {
                        //az eghy állapotnak nincs megfelelő
                        if (JovSzamolas == "1")
                        {
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja" +
                                " ki az Egy fogyasztási egységre jutó jövedelmet az adott Kérelem-ben" +
                                " a számolóablak segítségével!" : errMsg, "400", null);
                        }
                        else
                        {
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja" +
                                " ki az Egy főre eső jövedelmet az adott Kérelem-ben a számolóablak seg" +
                                "ítségével!" : errMsg, "400", null);
                        }

                        return;
                    }

                    // The income is present here and only the request amount is missing.
                    if (TextBoxDBKerelemosszeg.Text == "")
                    {
                        //az eghy állapotnak nincs megfelelő
                        if (JovSzamolas == "1")
                        {
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja" +
                                " ki az Ellátás összegét az adott Kérelem-ben a számolóablak segítségé" +
                                "vel!" : errMsg, "400", null);
                        }
                        else
                        {
                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számolja" +
                                " ki az Ellátás összegét az adott Kérelem-ben a számolóablak segítségé" +
                                "vel!!" : errMsg, "400", null);
                        }

                        return;
                    }

                    // Unlike SzamolasTip "0", there is no database read: the amount already in
                    // TextBoxDBKerelemosszeg is copied as it stands.
                    TextBoxDBPenzOsszeg.Text = TextBoxDBKerelemosszeg.Text;
                }
                else if (SzamolasTip == "2")
                {
                    //Egy fogyasztási egységre jutó
                    double uj;

                    //csak ha számok
                    try
                    {

                        // Text that is not a number gives uj = 0 rather than an error. The blank
                        // test below checks only for whitespace, so text such as "abc" goes on and
                        // is matched against the bands as zero income.
                        uj = double.Parse(EgyFoJovControlMegall.GetTextBoxDB.Text);
                    }
                    catch (Exception)
                    {
                        uj = 0;
                    }



                    //nincs megadva 1 főre jutó jövedelem
                    if (String.IsNullOrWhiteSpace(EgyFoJovControlMegall.GetTextBoxDB.Text))
                    {
                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számoljon" +
                            " ki az 1 főre eső jövedelmet az adott Kérelem-ben a számolóablak segítségé" +
                            "vel!" : errMsg, "400", null);
                        return;
                    }

                    // This connection serves only the family query; the bands were loaded before
                    // the branch.
                    using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!(connection.State == ConnectionState.Open))
                        {
                            connection.Open();
                        }


                        //fogyasztási egységek számolása

                        string families_Query = string.Format(@"SELECT DISTINCT su.UgyfelNev, su.SzulIdo
                                                    FROM dbo.SzeCsaladTag sct 
                                                    INNER JOIN dbo.SzeUgyfel su ON sct.UgyfelID = su.UgyfelID
                                                    WHERE su.Aktiv = 1 AND  sct.CsaladID = (SELECT TOP 1 CsaladID From SzeCsaladTag sct2 WHERE sct2.UgyfelID = {0} AND 
                                                    sct2.CsaladdalEgyuttEl = 1 AND ISNULL(sct2.TagsagVege,'2099.12.31') > GETDATE() AND sct2.TagsagKezdete <= '{1}' AND ISNULL(sct2.TagsagVege,'2099.12.31') >= '{1}' ORDER BY ID ASC)
                                                    AND sct.CsaladdalEgyuttEl = 1 AND ISNULL(sct.TagsagVege,'2099.12.31') > GETDATE() AND sct.TagsagKezdete <= '{1}' AND ISNULL(sct.TagsagVege,'2099.12.31') >= '{1}' ", ugyfelid, InputDateFolyositasDatum);


                        // Lists distinct active members, by name and birth date, of the client's
                        // family at the InputDateFolyositasDatum value formatted into the query.
                        // The family is the client's open, cohabiting membership with the lowest
                        // ID.
                        DataRowCollection families = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(connection, families_Query);
                        try
                        {
                            // A one-member family and any other count run the same band search. A
                            // null families collection throws NullReferenceException at the Count
                            // check, and the catch below runs that search too, so a change to the
                            // search must be made in all three places.
                            if (families.Count == 1)
                            {
                                if (jovsavdata != null && jovsavdata.Count > 0)
                                {
                                    foreach (DataRow roweredmeny in jovsavdata)
                                    {
                                        // Band limits are parsed per row. A non-numeric limit
                                        // throws, and the empty general catch at the end swallows
                                        // it, leaving the amount as it was.
                                        jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                        jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                        plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                        // A band matches when uj lies within its inclusive limits
                                        // and its PlusFeltetel equals the InputDropDownJogallas
                                        // value. The loop never stops early, so with overlapping
                                        // bands the last match wins. For example, bands 0–50000
                                        // and 50001–99999999 with uj 60000 match only the second.
                                        if (((uj >= jovosszmin) && (uj <= jovosszmax)) && plusfeltetel.Equals(InputDropDownJogallas.Value))
                                        {
                                            alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                            joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                            // "99999999" is cut from the printed upper limit, so a
                                            // band 50001–99999999 is shown as "50001 - " followed
                                            // by its amount.
                                            errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                            TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                        }
                                    }
                                    // A missing match is detected by an empty result box, which
                                    // relies on the box being empty on entry; this method does not
                                    // clear it beforehand. With no match errMsg is still empty, so
                                    // the default refusal is shown and the amount becomes "0".
                                    if (TextBoxDBPenzOsszeg.Text == "")
                                    {
                                        //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A beállítások" +
                                            " alapján nem jogosult az ellátásra." : errMsg, "400", null);
                                        TextBoxDBPenzOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    // With no bands configured, only the master page label is set
                                    // and the amount box is left untouched.
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                        "sszegei alatti beállításokat!", false);
                                }
                            }
                            else
                            {
                                if (jovsavdata != null && jovsavdata.Count > 0)
                                {
                                    foreach (DataRow roweredmeny in jovsavdata)
                                    {
                                        // Same range-and-PlusFeltetel match as in the one-member
                                        // branch.
                                        jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                        jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                        plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                        if (((uj >= jovosszmin) && (uj <= jovosszmax)) && plusfeltetel.Equals(InputDropDownJogallas.Value))
                                        {
                                            alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                            joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                            errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                            TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                        }
                                    }
                                    if (TextBoxDBPenzOsszeg.Text == "")
                                    {
                                        //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A beállítások a" +
                                            "lapján nem jogosult az ellátásra." : errMsg, "400", null);
                                        TextBoxDBPenzOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                        "sszegei alatti beállításokat!", false);
                                }
                            }
                        }
                        catch (NullReferenceException)
                        {
                            // Reached when families is null; it repeats the same band search, so
                            // the amount is still found from uj alone.
                            if (jovsavdata != null && jovsavdata.Count > 0)
                            {
                                foreach (DataRow roweredmeny in jovsavdata)
                                {
                                    jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                    jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                    plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                    if (((uj >= jovosszmin) && (uj <= jovosszmax)) && plusfeltetel.Equals(InputDropDownJogallas.Value))
                                    {
                                        alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                        joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                        errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                        TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                    }
                                }
                                if (TextBoxDBPenzOsszeg.Text == "")
                                {
                                    //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                    MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A beállítások" +
                                        " alapján nem jogosult az ellátásra." : errMsg, "400", null);

                                    TextBoxDBPenzOsszeg.Text = "0";
                                }
                            }
                            else
                            {
                                MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                    "sszegei alatti beállításokat!", false);

                            }
                        }
                        catch (IndexOutOfRangeException)
                        {
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                else if (SzamolasTip == "3")
                {
                    //Egy főre jutó
                    double uj;
                    // nehbele will hold the household id and few the member count as text. The
                    // three onym strings hold the income caps for one, two, and three or more
                    // members.
                    string nehbele = string.Empty;
                    string few = string.Empty;
                    string ketszemelyesonym = string.Empty;
                    string egyszemelyesonym = string.Empty;
                    string tobbszemelyesonym = string.Empty;

                    string ONYMSzamEgy = string.Empty;

                    string ONYMSzamKetto = string.Empty;

                    string ONYMSzamTobb = string.Empty;



                    //csak ha számok
                    try
                    {

                        // int.Parse rejects fractional text, so a value such as 45000.5 gives uj =
                        // 0 and is treated as zero income.
                        uj = int.Parse(EgyFoJovControlMegall.GetTextBoxDB.Text);
                    }
                    catch (Exception)
                    {
                        uj = 0;
                    }



                    //nincs megadva 1 főre jutó jövedelem
                    if (String.IsNullOrWhiteSpace(EgyFoJovControlMegall.GetTextBoxDB.Text))
                    {
                        //az eghy állapotnak nincs megfelelő
                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Kérem számoljon ki" +
                            " az 1 főre eső jövedelmet az adott Kérelem-ben a számolóablak segítségé" +
                            "vel!" : errMsg, "400", null);
                        return;
                    }

                    // One connection serves the household, count and ONYM queries of this path.
                    using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!(connection.State == ConnectionState.Open))
                        {
                            connection.Open();
                        }



                        //fogyasztási egységek számolása

                        string families_Query = string.Format(@"SELECT HaztartasID FROM SzeTag WHERE TagID = {0} AND TagsagVege IS NULL AND Aktiv = 1", ugyfelid);

                        // The household comes from the client's open, active SzeTag membership.
                        // The last row wins, and no row leaves nehbele empty.
                        DataRowCollection families = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(connection, families_Query);

                        if (families != null)
                        {
                            foreach (DataRow roweredmeny in families)
                            {
                                nehbele = roweredmeny[0].ToString();
                            }

                        }

                        // Counts the open, active members of that household; the count is read
                        // back as text, for example "3".
                        families_Query = string.Format(@"SELECT count(TagID) FROM SzeTag WHERE HaztartasID = {0} AND TagsagVege IS NULL AND Aktiv = 1", nehbele);


                        DataRowCollection osszszam = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(connection, families_Query);

                        if (osszszam != null)
                        {
                            foreach (DataRow roweredmeny in osszszam)
                            {
                                few = roweredmeny[0].ToString();
                            }

                        }


                        families_Query = string.Format(@" SELECT EgySzemelyesONYMSz, KetSzemelyesONYMSz, TobbSzemelyesONYMSz  FROM ONYMSavokLFT");


                        // With several ONYM rows, each one overwrites the caps, so the last row
                        // wins. With none, the caps stay empty strings.
                        DataRowCollection onymsavok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(connection, families_Query);

                        if (onymsavok != null)
                        {
                            foreach (DataRow roweredmeny in onymsavok)
                            {
                                if (roweredmeny != null)
                                {

                                    // Each ONYM percentage is scaled by 28500 to give a cap in the
                                    // same unit as uj. For example, a value of 150 gives 150 / 100
                                    // * 28500 = 42750.
                                    egyszemelyesonym = ((Convert.ToDouble(roweredmeny[0]) / 100) * 28500).ToString();
                                    ketszemelyesonym = ((Convert.ToDouble(roweredmeny[1]) / 100) * 28500).ToString();
                                    tobbszemelyesonym = ((Convert.ToDouble(roweredmeny[2]) / 100) * 28500).ToString();

                                    // The raw percentages are kept next to the scaled caps.
                                    ONYMSzamEgy = roweredmeny[0].ToString();

                                    ONYMSzamKetto = roweredmeny[1].ToString();

                                    ONYMSzamTobb = roweredmeny[2].ToString();


                                }


                            }

                        }


                        try
                        {
                            // A few of "1" selects the one-member cap and "2" the two-member cap.
                            // Any other text, including an empty count, selects the cap for three
                            // or more.
                            if (few == "1")
                            {
                                if (jovsavdata != null && jovsavdata.Count > 0)
                                {
                                    if (Convert.ToDouble(egyszemelyesonym) >= uj)
                                    {
                                        foreach (DataRow roweredmeny in jovsavdata)
                                        {
                                            jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                            jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                            plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                            // Here only the income range decides a match;
                                            // PlusFeltetel plays no part, unlike in the
                                            // SzamolasTip "2" path.
                                            if ((uj >= jovosszmin) && (uj <= jovosszmax))
                                            {
                                                alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                                joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                                errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                                TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                            }
                                        }
                                        if (TextBoxDBPenzOsszeg.Text == "")
                                        {
                                            //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A jövedelem sávok beállítása" +
                                                " alapján nem jogosult az ellátásra." : errMsg, "400", null);
                                            TextBoxDBPenzOsszeg.Text = "0";
                                        }
                                    }
                                    else
                                    {
                                        //a jövedelem meghaladja a határt
                                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " +
                                            egyszemelyesonym + "Ft-ot!" : errMsg, "400", null);
                                        // The refusal also zeroes the amount so an earlier figure
                                        // cannot remain.
                                        TextBoxDBPenzOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                        "sszegei alatti beállításokat!", false);
                                }
                            }
                            else if (few == "2")
                            {
                                if (jovsavdata != null && jovsavdata.Count > 0)
                                {
                                    // Same cap-then-band logic, using the two-member cap.
                                    if (Convert.ToDouble(ketszemelyesonym) >= uj)
                                    {
                                        foreach (DataRow roweredmeny in jovsavdata)
                                        {
                                            jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                            jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                            plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                            if ((uj >= jovosszmin) && (uj <= jovosszmax))
                                            {
                                                alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                                joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                                errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                                TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                            }
                                        }
                                        if (TextBoxDBPenzOsszeg.Text == "")
                                        {
                                            //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A beállítások" +
                                                " alapján nem jogosult az ellátásra." : errMsg, "400", null);
                                            TextBoxDBPenzOsszeg.Text = "0";
                                        }
                                    }
                                    else
                                    {
                                        //a jövedelem meghaladja a határt
                                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " +
                                            ketszemelyesonym + "Ft-ot!" : errMsg, "400", null);
                                        TextBoxDBPenzOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                        "sszegei alatti beállításokat!", false);
                                }
                            }
                            else
                            {
                                if (jovsavdata != null && jovsavdata.Count > 0)
                                {
                                    // Households of any other size use the three-or-more cap.
                                    if (Convert.ToDouble(tobbszemelyesonym) >= uj)
                                    {
                                        foreach (DataRow roweredmeny in jovsavdata)
                                        {
                                            jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                            jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                            plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                            if ((uj >= jovosszmin) && (uj <= jovosszmax))
                                            {
                                                alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                                joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                                errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                                TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                            }
                                        }
                                        if (TextBoxDBPenzOsszeg.Text == "")
                                        {
                                            //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                            MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A beállítások" +
                                                " alapján nem jogosult az ellátásra." : errMsg, "400", null);
                                            TextBoxDBPenzOsszeg.Text = "0";
                                        }
                                    }
                                    else
                                    {
                                        //a jövedelem meghaladja a határt
                                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " +
                                            tobbszemelyesonym + "Ft-ot!" : errMsg, "400", null);
                                        TextBoxDBPenzOsszeg.Text = "0";
                                    }
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                        "sszegei alatti beállításokat!", false);
                                }
                            }
                        }
                        catch (NullReferenceException)
                        {
                            // A NullReferenceException raised inside the try reruns the one-member
                            // cap path, whatever the member count was.
                            if (jovsavdata != null && jovsavdata.Count > 0)
                            {
                                if (Convert.ToDouble(egyszemelyesonym) >= uj)
                                {
                                    foreach (DataRow roweredmeny in jovsavdata)
                                    {
                                        jovosszmin = double.Parse(roweredmeny["JovSavMin"].ToString());
                                        jovosszmax = double.Parse(roweredmeny["JovSavMax"].ToString());
                                        plusfeltetel = roweredmeny["PlusFeltetel"].ToString();


                                        if ((uj >= jovosszmin) && (uj <= jovosszmax))
                                        {
                                            alapossz = double.Parse(roweredmeny["Osszeg"].ToString());
                                            joghozzarendeles = (roweredmeny["JogcimID"].ToString());
                                            errMsg = "Azonosított jövedelem sáv: " + jovosszmin.ToString() + " - " + jovosszmax.ToString().Replace("99999999", string.Empty) + "<br/>\r\nAlapösszeg: " + alapossz.ToString();
                                            TextBoxDBPenzOsszeg.Text = string.Empty + alapossz.ToString();

                                        }
                                    }
                                    if (TextBoxDBPenzOsszeg.Text == "")
                                    {
                                        //nem jogosukt ellátásra mert nincs a meghatározott sávban
                                        MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "A jövedelem sávok beállítása" +
                                            " alapján nem jogosult az ellátásra." : errMsg, "400", null);
                                        TextBoxDBPenzOsszeg.Text = "0";
                                    }

                                }
                                else
                                {
                                    //a jövedelem meghaladja a határt
                                    MessageControlSzamol.myInitPage(false, errMsg.Equals(string.Empty) ? "Az egy főre jutó jövedelem meghaladja a " +
                                        egyszemelyesonym + "Ft-ot!" : errMsg, "400", null);
                                    TextBoxDBPenzOsszeg.Text = "0";

                                }

                            }
                            else
                            {
                                MyMasterPage.setLBLMessage("Kérem végezze el a Törzsadatok / Jövedelem sávok alapö" +
                                    "sszegei alatti beállításokat!", false);

                            }
                        }
                        catch (IndexOutOfRangeException)
                        {
                        }
                        catch (Exception)
                        {
                        }

                    }
                }
                #endregion
            }
           

            //beálltjuk a  jogcimet

            if (!string.IsNullOrEmpty(joghozzarendeles))
            {
                // SelectedValue is set only when a band matched. A JogcimID not among the dropdown
                // items makes the setter throw; the catch keeps that silent so the computed amount
                // still stands.
                try
                {
                    EllatasJogcim1.getJogcimDropDown().SelectedValue = joghozzarendeles;
                }
                catch (Exception)
                {
                    //ha nincs is meg akkor sem dobhatunk hibaüzenetet
                }
            }


        }

    }
}
