/*
 * Handles the pause (EllSzunet) and Levonas editing on this master page by checking form input,
 * querying the database and then committing rows through the TempControl objects. The pause
 * handlers validate dates, set the SubReady flag and save through TempControlSzunet. The Levonas
 * handlers pad month-only dates, reject rows that overlap in TempControlPugyLevonas's table, fill
 * target and utalás-type fields from lookups over one SqlConnection, then tempSave and refresh the
 * label with SetLabelIfIsLevonas. sqlId is the shared helper that turns every id into an integer
 * literal before it is formatted into SQL. PtellVisible combines an EllForma code rule with a
 * permission that is computed once and cached in ViewState.
 */
using static kozszolgalati.Fuggvenyek;
using Microsoft.SqlServer.Server;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.KSZH_Future;
using System.Linq;
using static System.DateTime;
namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        #region Segéd metódusok
        
        /// <summary>
        /// Converts the value to a string and parses it as a long, returning its canonical digits
        /// or "0" when it is null, empty, non-numeric or out of long range. For example, " 42"
        /// gives "42" and "abc" gives "0", so the formatted SQL always receives an integer literal.
        /// </summary>
        private static string sqlId(object value)
        {
            long id;
            return long.TryParse(Convert.ToString(value), out id) ? id.ToString() : "0";
        }

        /// <summary>
        /// Finds the first pause of FelvetelID, by start date, that covers the month evho
        /// ("yyyyMM"). It returns that pause's label and sets dif to the pause days inside that
        /// month and maxday to the month's length. When no pause covers the month it returns "" and
        /// both outs stay 0. A non-numeric or short evho makes int.Parse or Substring throw.
        /// </summary>
        private static string getSzunetelesIdotartama(string FelvetelID, string evho, out int dif, out int maxday)
        {
            // The outs are set first so every path that finds no covering pause hands back 0 for
            // both.
            dif = 0;
            maxday = 0;
            // Style 102 formats dates as yyyy.mm.dd, and varchar(7) cuts that to yyyy.mm. A null
            // Vege becomes '2900.01.01' or '2900.01', so an open-ended pause compares as covering
            // every later month.
            string strSql = string.Format("SELECT SzunetID,convert(varchar(10),Kezdete,102) AS Kezdete,CASE WHEN Vege IS NULL THEN '2900.01.01' ELSE convert(varchar(10),Vege,102) END Vege,FelvetelID," +
                "convert(varchar(7),Kezdete,102) Kezd,CASE WHEN Vege IS NULL THEN '2900.01' ELSE convert(varchar(7),Vege,102) END Veg FROM EllSzunet WHERE FelvetelID = {0} ORDER BY kezdete", sqlId(FelvetelID));
            DataTable dt = DBFuncs.getValueFromSql<DataTable>(strSql, timeout:300000);
            // For example, "202403" becomes 202403, which is compared with the yyyy.mm columns
            // after their dots are removed.
            int _evho = int.Parse(evho);
            if (dt != null && dt.Rows.Count > 0)
            {
                // A row covers the month when its start month is not after it and its end month is
                // not before it. With Kezd "2024.01" giving 202401 and Veg "2024.05" giving
                // 202405, the month 202403 is covered, because yyyyMM integers sort in the same
                // order as the dates.
                var p = dt.AsEnumerable().Where(myRow => int.Parse(myRow.Field<string>("Kezd").Replace(".", "")) <= _evho && int.Parse(myRow.Field<string>("Veg").Replace(".", "")) >= _evho);
                // Several pauses can match, but only the first one, the earliest by the ORDER BY,
                // is measured below.
                if (p.Count() > 0)
                {
                    int ev = int.Parse(evho.Substring(0, 4));
                    int ho = int.Parse(evho.Substring(4, 2));
                    // maxday is the length of the requested month, for example DaysInMonth(2024,
                    // 2) = 29.
                    maxday = DaysInMonth(ev, ho);
                    DateTime day = new DateTime(ev, ho, 01);
                    DataTable dtP = p.CopyToDataTable();
                    string kezd = dtP.Rows[0]["Kezdete"].ToString();
                    string vege = dtP.Rows[0]["Vege"].ToString();
                    // Kezdete is read by fixed positions (year 0–3, month 5–6, day 8–9), which
                    // relies on the yyyy.mm.dd layout from style 102.
                    DateTime dt1 = new DateTime(int.Parse(kezd.Substring(0, 4)), int.Parse(kezd.Substring(5, 2)), int.Parse(kezd.Substring(8, 2)));

                    // A pause that began in an earlier month is counted from day 1 of the
                    // requested month.
                    if (dt1 < day)
                        dt1 = day;
                    // The end date is not clamped, so an open-ended pause yields 2900-01-01 and
                    // always falls into the month-end branch.
                    DateTime dt2 = new DateTime(int.Parse(vege.Substring(0, 4)), int.Parse(vege.Substring(5, 2)), int.Parse(vege.Substring(8, 2)));
                    //ha az első és a 2. dátum egy hónapon belül van
                    
                    if (dt1.Year == dt2.Year && dt1.Month == dt2.Month)
                    {
                        // When start and end fall in the same month the count is inclusive, so
                        // 2024.03.01 to 2024.03.10 gives 9 + 1 = 10 days. Otherwise the else
                        // branch counts to the month's end: a start of 2024.03.15 in a 31-day
                        // month gives 31 − 15 + 1 = 17.
                        TimeSpan ts = dt2 - dt1;
                        dif = ts.Days + 1;
                    }

                    else
                        dif = (maxday - dt1.Day) + 1;

                    if (dtP.Rows.Count > 0)
                    {
                        // The label shows the stored start and end, but leaves the end blank when
                        // it is the open-ended '2900.01.01' value.
                        return string.Format("Szünetelés időtartama: {0} - {1}", dtP.Rows[0]["Kezdete"], dtP.Rows[0]["Vege"].Equals("2900.01.01") ? "" : dtP.Rows[0]["Vege"]);
                    }
                }

            }
            // This is reached when EllSzunet returns no rows or none of them covers the month.
            return "";
        }
        #endregion
        /// <summary>
        /// Ticking the Lezaras checkbox both enables the final end date input and makes it
        /// mandatory (Must); unticking turns both off.
        /// </summary>
        [Obsolete("Updatepanelos cucc")]
        private void GraphicalCheckBoxLezaras_CheckedChanged(object sender, EventArgs e)
        {
            InputDateHatarozatJogerosVege.Enabled = InputDateHatarozatJogerosVege.Must = GraphicalCheckBoxLezaras.Checked;
        }
        #region Szünetelés
        /// <summary>
        /// Szünetelés mentésnél kikötés, hogyha nincs lezára, akkor a szünetelés végét be lehessen rakni, hogy véges legyen
        /// </summary>
        protected void OnSavePause(object sender, EventArgs e)
        {
            // Concatenating the two texts gives length 0 only when both the end and the expected
            // end are empty, and at least one of them is required.
            if ((InputDateVege.Text + InputDateVarhatoVege.Text).Length == 0)
            {
                // Each validation failure shows its message and returns before tempSave, so
                // nothing in the temp row is committed.
                MyMasterPage.setLBLMessage("A szünetelés vége, vagy a szünetelés várható végét kötelező kitölteni", false);
                return;
            }
            // Dates are compared as numbers after their dots are removed, so "2024.03.15" becomes
            // 20240315. An empty or non-numeric value in either box makes long.Parse throw.
            if (long.Parse(InputDateKezdete.GetTextBoxDB.Text.Replace(".", "")) < long.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text.Replace(".", "")))
            {
                MyMasterPage.setLBLMessage("A szünetelés kezdete nem lehet kissebb mint a folyósítás dátuma", false);
                return;
            }
            // A final end date (HatarozatJogerosVege) is accepted only once Jogero, the finality
            // of the pause start, has been filled.
            if (InputDateHatarozatJogerosVege.Text.Length > 0 && InputDateJogero.Text.Length == 0)
            {
                MyMasterPage.setLBLMessage("A szünetelés végéhez a szünetelés kezdetének Véglegesnek kell lennie!", false);
                return;
            }
            // SubReady is updated on the temp row before tempSave, so the same save carries that
            // value.
            TempControlSzunet.updateColumn("SubReady", DBNull.Value, "True");
            TempControlSzunet.tempSave();
        }
        /// <summary>
        /// Szünetelés hozzáadása gombra nyomásra eltüntetjük a lezárást, ha még nem volt jogerős szünetelés
        /// </summary>
        protected void OnNewPause(object sender, EventArgs e)
        {
            // A new pause is allowed only when a final end date exists or the unlock checkbox
            // CheckBoxZarasFelold is ticked; otherwise the temp edit is cancelled.
            if (InputDateHatarozatJogerosVege.Text.Length == 0 && !PtellDataBAsic.CheckBoxZarasFelold.Checked)
            {
                TempControlSzunet.tempCancel();
                MyMasterPage.setLBLMessage("Csak végleges ellátást lehet szüneteltetni!", false);
            }
            // The three checkboxes are cleared for every new pause, including one that was just
            // cancelled.
            GraphicalCheckBoxLezaras.Checked =GraphicalCheckBoxFellebbezett.Checked= GraphicalCheckBoxSubReady.Checked = false;
        }
        /// <summary>
        /// Láthatóság pause régikre
        /// </summary>
        private void OnSelectPause(object sender, EventArgs e)
        {
            // A missing session value becomes "", so the comparisons below never run against null.
            string selHK = (Session[SESSION_CONNECTEDTELEPULES] ?? "").ToString();
            // The visibility rule below applies only when getDBTipus() returns 1; for other types
            // the checkboxes are left untouched.
            if (MyMasterPage.getDBTipus()==1)
            {

                // If the connected settlement is in this fixed list of names, the Lezaras checkbox
                // is taken out of use for old pauses.
                if ("Csenger".Equals(selHK) || "Csengersima".Equals(selHK) || "Csengerújfalu".Equals(selHK) || "Komlódtótfalu".Equals(selHK)
|| "Pátyod".Equals(selHK) || "Porcsalma".Equals(selHK) || "Szamosangyalos".Equals(selHK) || "Szamosbecs".Equals(selHK) || "Szamostatárfalva".Equals(selHK) ||
"Tyukod".Equals(selHK) || "Ura".Equals(selHK) || "Szorgalmatos".Equals(selHK) || "Tiszadada".Equals(selHK) || "Tiszadob".Equals(selHK) || "Tiszaeszlár".Equals(selHK) ||
"Tiszalök".Equals(selHK) || "Tiszavasvári".Equals(selHK) || "Balsa".Equals(selHK) || "Buj".Equals(selHK) || "Gávavencsellő".Equals(selHK) || "Ibrány".Equals(selHK) ||
"Nagyhalász".Equals(selHK) || "Paszab".Equals(selHK) || "Tiszabercel".Equals(selHK) || "Tiszatelek".Equals(selHK) || "Baktalórántháza".Equals(selHK) || "Besenyőd".Equals(selHK) ||
"Laskod".Equals(selHK) || "Levelek".Equals(selHK) || "Magy".Equals(selHK) || "Nyíribrony".Equals(selHK) || "Nyírjákó".Equals(selHK) || "Nyírkércs".Equals(selHK) ||
"Ófehértó".Equals(selHK) || "Petneháza".Equals(selHK) || "Ramocsaháza".Equals(selHK) || "Rohod".Equals(selHK) || "Botpalád".Equals(selHK) || "Cégénydányád".Equals(selHK) ||
"Csaholc".Equals(selHK) || "Császló".Equals(selHK) || "Csegöld".Equals(selHK) || "Darnó".Equals(selHK) || "Fehérgyarmat".Equals(selHK) || "Fülesd".Equals(selHK) ||
"Gacsály".Equals(selHK) || "Garbolc".Equals(selHK) || "Gyügye".Equals(selHK) || "Hermánszeg".Equals(selHK) || "Jánkmajtis".Equals(selHK) || "Kérsemjén".Equals(selHK) ||
"Kisar".Equals(selHK) || "Kishódos".Equals(selHK) || "Kisnamény".Equals(selHK) || "Kispalád".Equals(selHK) || "Kisszekeres".Equals(selHK) || "Kölcse".Equals(selHK) ||
"Kömörő".Equals(selHK) || "Magosliget".Equals(selHK) || "Mánd".Equals(selHK) || "Méhtelek".Equals(selHK) || "Milota".Equals(selHK) || "Nábrád".Equals(selHK) ||
"Nagyar".Equals(selHK) || "Nagyhódos".Equals(selHK) || "Nagyszekeres".Equals(selHK) || "Nemesborzova".Equals(selHK) || "Olcsvaapáti".Equals(selHK) || "Panyola".Equals(selHK) ||
"Penyige".Equals(selHK) || "Rozsály".Equals(selHK) || "Sonkád".Equals(selHK) || "Szamossályi".Equals(selHK) || "Szamosújlak".Equals(selHK) || "Szatmárcseke".Equals(selHK) ||
"Tiszabecs".Equals(selHK) || "Tiszakóród".Equals(selHK) || "Tisztaberek".Equals(selHK) || "Tivadar".Equals(selHK) || "Tunyogmatolcs".Equals(selHK) || "Túristvándi".Equals(selHK) ||
"Túrricse".Equals(selHK) || "Uszka".Equals(selHK) || "Vámosoroszi".Equals(selHK) || "Zajta".Equals(selHK) || "Zsarolyán".Equals(selHK) || "Apagy".Equals(selHK) ||
"Kálmánháza".Equals(selHK) || "Kótaj".Equals(selHK) || "Nagycserkesz".Equals(selHK) || "Napkor".Equals(selHK) || "Nyíregyháza".Equals(selHK) || "Nyírpazony".Equals(selHK) ||
"Nyírtelek".Equals(selHK) || "Nyírtura".Equals(selHK) || "Rakamaz".Equals(selHK) || "Sényő".Equals(selHK) || "Szabolcs".Equals(selHK) || "Timár".Equals(selHK) ||
"Tiszanagyfalu".Equals(selHK) || "Újfehértó".Equals(selHK) || "Berkesz".Equals(selHK) || "Beszterec".Equals(selHK) || "Demecser".Equals(selHK) || "Kék".Equals(selHK) ||
"Nyírbogdány".Equals(selHK) || "Nyírtét".Equals(selHK) || "Székely".Equals(selHK) || "Tiszarád".Equals(selHK) || "Vasmegyer".Equals(selHK) || "Gégény".Equals(selHK) ||
"Kemecse".Equals(selHK) || "Benk".Equals(selHK) || "Eperjeske".Equals(selHK) || "Győröcske".Equals(selHK) || "Komoró".Equals(selHK) || "Mándok".Equals(selHK) ||
"Tiszabezdéd".Equals(selHK) || "Tiszamogyorós".Equals(selHK) || "Tiszaszentmárton".Equals(selHK) || "Tuzsér".Equals(selHK) || "Záhony".Equals(selHK) || "Zsurk".Equals(selHK) ||
"Aranyosapáti".Equals(selHK) || "Barabás".Equals(selHK) || "Beregdaróc".Equals(selHK) || "Beregsurány".Equals(selHK) || "Csaroda".Equals(selHK) || "Gelénes".Equals(selHK) ||
"Gemzse".Equals(selHK) || "Gulács".Equals(selHK) || "Gyüre".Equals(selHK) || "Hetefejércse".Equals(selHK) || "Ilk".Equals(selHK) || "Jánd".Equals(selHK) ||
"Kisvarsány".Equals(selHK) || "Lónya".Equals(selHK) || "Márokpapi".Equals(selHK) || "Mátyus".Equals(selHK) || "Nagyvarsány".Equals(selHK) || "Nyírmada".Equals(selHK) ||
"Olcsva".Equals(selHK) || "Pusztadobos".Equals(selHK) || "Tarpa".Equals(selHK) || "Tákos".Equals(selHK) || "Tiszaadony".Equals(selHK) || "Tiszakerecseny".Equals(selHK) ||
"Tiszaszalka".Equals(selHK) || "Tiszavid".Equals(selHK) || "Vámosatya".Equals(selHK) || "Vásárosnamény".Equals(selHK) || "Ajak".Equals(selHK) || "Anarcs".Equals(selHK) ||
"Dombrád".Equals(selHK) || "Döge".Equals(selHK) || "Fényeslitke".Equals(selHK) || "Gyulaháza".Equals(selHK) || "Jéke".Equals(selHK) || "Kékcse".Equals(selHK) ||
"Lövőpetri".Equals(selHK) || "Mezőladány".Equals(selHK) || "Nyírkarász".Equals(selHK) || "Nyírlövő".Equals(selHK) || "Nyírtass".Equals(selHK) || "Pap".Equals(selHK) ||
"Pátroha".Equals(selHK) || "Rétközberencs".Equals(selHK) || "Szabolcsbáka".Equals(selHK) || "Szabolcsveresmart".Equals(selHK) || "Tiszakanyár".Equals(selHK) || "Tornyospálca".Equals(selHK) ||
"Újdombrád".Equals(selHK) || "Újkenéz".Equals(selHK) || "Mátészalka".Equals(selHK) || "Fábiánháza".Equals(selHK) || "Fülpösdaróc".Equals(selHK) || "Győrtelek".Equals(selHK) ||
"Hodász".Equals(selHK) || "Jármi".Equals(selHK) || "Kántorjánosi".Equals(selHK) || "Kocsord".Equals(selHK) || "Mérk".Equals(selHK) || "Nagydobos".Equals(selHK) ||
"Nagyecsed".Equals(selHK) || "Nyírcsaholy".Equals(selHK) || "Nyírkáta".Equals(selHK) || "Nyírmeggyes".Equals(selHK) || "Nyírparasznya".Equals(selHK) || "Ópályi".Equals(selHK) ||
"Ököritófülpös".Equals(selHK) || "Őr".Equals(selHK) || "Papos".Equals(selHK) || "Rápolt".Equals(selHK) || "Szamoskér".Equals(selHK) || "Szamosszeg".Equals(selHK) ||
"Tiborszállás".Equals(selHK) || "Vaja".Equals(selHK) || "Vállaj".Equals(selHK) || "Balkány".Equals(selHK) || "Biri".Equals(selHK) || "Bököny".Equals(selHK) ||
"Érpatak".Equals(selHK) || "Geszteréd".Equals(selHK) || "Kállósemjén".Equals(selHK) || "Nagykálló".Equals(selHK) || "Szakoly".Equals(selHK) || "Bátorliget".Equals(selHK) ||
"Encsencs".Equals(selHK) || "Kisléta".Equals(selHK) || "Máriapócs".Equals(selHK) || "Nyírbátor".Equals(selHK) || "Nyírbéltek".Equals(selHK) || "Nyírbogát".Equals(selHK) ||
"Nyírcsászári".Equals(selHK) || "Nyírderzs".Equals(selHK) || "Nyírgelse".Equals(selHK) || "Nyírgyulaj".Equals(selHK) || "Nyírlugos".Equals(selHK) || "Nyírmihálydi".Equals(selHK) ||
"Nyírpilis".Equals(selHK) || "Nyírvasvári".Equals(selHK) || "Ömböly".Equals(selHK) || "Penészlek".Equals(selHK) || "Piricse".Equals(selHK) || "Pócspetri".Equals(selHK) ||
"Terem".Equals(selHK) || "Hajdúböszörmény".Equals(selHK) || "Hajdúdorog".Equals(selHK) || "Balmazújváros".Equals(selHK) || "Egyek".Equals(selHK) || "Hortobágy".Equals(selHK) ||
"Tiszacsege".Equals(selHK) || "Újszentmargita".Equals(selHK) || "Álmosd".Equals(selHK) || "Bagamér".Equals(selHK) || "Fülöp".Equals(selHK) || "Nyíracsád".Equals(selHK) ||
"Nyíradony".Equals(selHK) || "Nyírábrány".Equals(selHK) || "Nyírmártonfalva".Equals(selHK) || "Újléta".Equals(selHK) || "Vámospércs".Equals(selHK) || "Tamásipuszta".Equals(selHK) ||
"Aradványpuszta".Equals(selHK) || "Derecske".Equals(selHK) || "Esztár".Equals(selHK) || "Hajdúbagos".Equals(selHK) || "Hosszúpályi".Equals(selHK) || "Kokad".Equals(selHK) ||
"Konyár".Equals(selHK) || "Létavértes".Equals(selHK) || "Mikepércs".Equals(selHK) || "Monostorpályi".Equals(selHK) || "Pocsaj".Equals(selHK) || "Sáránd".Equals(selHK) ||
"Tépe".Equals(selHK) || "Kismarja".Equals(selHK) || "Hajdúböszörmény".Equals(selHK) || "Hajdúdorog".Equals(selHK) || "Folyás".Equals(selHK) || "Görbeháza".Equals(selHK) ||
"Hajdúnánás".Equals(selHK) || "Polgár".Equals(selHK) || "Tiszagyulaháza".Equals(selHK) || "Újtikos".Equals(selHK) || "Bocskaikert".Equals(selHK) || "Hajdúhadház".Equals(selHK) ||
"Téglás".Equals(selHK) || "Báránd".Equals(selHK) || "Bihardancsháza".Equals(selHK) || "Biharnagybajom1".Equals(selHK) || "Bihartorda".Equals(selHK) || "Földes".Equals(selHK) ||
"Kaba".Equals(selHK) || "Nagyrábé".Equals(selHK) || "Püspökladány".Equals(selHK) || "Sáp".Equals(selHK) || "Sárrétudvari".Equals(selHK) || "Szerep".Equals(selHK) ||
"Tetétlen".Equals(selHK) || "Biharnagybajom2".Equals(selHK) || "Biharnagybajom3".Equals(selHK) || "Biharnagybajom4".Equals(selHK) || "Biharnagybajom5".Equals(selHK) ||
"Ebes".Equals(selHK) || "Hajdúszoboszló".Equals(selHK) || "Hajdúszovát".Equals(selHK) || "Nagyhegyes".Equals(selHK) || "Nádudvar1".Equals(selHK) || "Nádudvar2".Equals(selHK) ||
"Nádudvar3".Equals(selHK) || "Nádudvar".Equals(selHK) || "Hajdubihar46".Equals(selHK) || "Hajdubihar10".Equals(selHK) || "Ártánd".Equals(selHK) || "Bakonszeg".Equals(selHK) ||
"Bedő".Equals(selHK) || "Berekböszörmény".Equals(selHK) || "Berettyóújfalu".Equals(selHK) || "Biharkeresztes".Equals(selHK) || "Bojt".Equals(selHK) || "Csökmő".Equals(selHK) ||
"Darvas".Equals(selHK) || "Furta".Equals(selHK) || "Gáborján".Equals(selHK) || "Hencida".Equals(selHK) || "Komádi".Equals(selHK) || "Körösszakál".Equals(selHK) ||
"Körösszegapáti".Equals(selHK) || "Magyarhomorog".Equals(selHK) || "Mezőpeterd".Equals(selHK) || "Mezősas".Equals(selHK) || "Nagykereki1".Equals(selHK) || "Szentpéterszeg".Equals(selHK) ||
"Told".Equals(selHK) || "Újiráz".Equals(selHK) || "Váncsod".Equals(selHK) || "Vekerd".Equals(selHK) || "Zsáka".Equals(selHK))
                {
                // Both Visible and Checked are cleared, so the box neither shows nor keeps an
                // earlier ticked state.
                GraphicalCheckBoxLezaras.Visible= false;
                    GraphicalCheckBoxLezaras.Checked = false;
                }
                else
                {
                    // For other settlements, SubReady is set from its own CheckState, and Lezaras
                    // is ticked exactly when a final end date is present.
                    GraphicalCheckBoxSubReady.Checked= GraphicalCheckBoxSubReady.CheckState.Equals(BelneDex.CheckState.Checked);
                    GraphicalCheckBoxLezaras.Checked = InputDateHatarozatJogerosVege.Text.Length > 0;
                }
            }
        }
        #endregion
        #region Levonás
        /// <summary>
        /// Levonás hozzáadása gombra kattintásnál alapból folyósítási dátum van bent
        /// </summary>
        protected void OnNewLevonas(object sender, EventArgs e)
        {
            // A new Levonas is prefilled from the form's folyósítás date and utalás type, which
            // are passed straight to LevonasControlBase.
            LevonasControlBase.OnNewLevonas(InputDateFolyositasDatum.GetTextBoxDB.Text, InputDropDownUtalasTipusID.Value);
        }
        /// <summary>
        /// Levonás selectnél a dátumot levágjuk nullok miatt dátummá
        /// </summary>
        protected void OnSelectLevonas(object sender, EventArgs e)
        {
            // When a target jogi személy is set, the utalás-type dropdown goes back to its first
            // entry; OnSaveLevonas later refills it from that JogiSzemely row.
            Tamogatasok.levagDatum(new BelneDex.TextBoxDB[] { this.LevonasControlBase.TextLevonasKezdete, this.LevonasControlBase.TextLevonasVege });
            if (this.LevonasControlBase.TextCelJogiSzemelyID.Text.Length > 0)
            {
                this.LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Levonás törlésnél volt Temp mentésnél visszaállítjuk selectback-re
        /// </summary>
        protected void OnDeleteLevonas(object sender, EventArgs e)
        {
            // The temp row is deleted and the label refreshed only when checkDeleteLevonas returns
            // true.
            if (LevonasControlBase.checkDeleteLevonas())
            {
                TempControlPugyLevonas.tempDelete();
                SetLabelIfIsLevonas();
            }
        }
        /// <summary>
        /// Levonás mentésnél az egyes layoutoknak megfelelően elmentjük a hiányzó adatokat, ilyen például a dátum, vagy a poporty-k
        /// </summary>
        protected void OnSaveLevonas(object sender, EventArgs e)
        {
            // A month-only start such as "2024.03" (7 characters) becomes "2024.03.01". A
            // month-only end becomes "yyyy.mm.28", a day that exists in every month.
            if(LevonasControlBase.TextLevonasKezdete.Text.Length <8)
                LevonasControlBase.TextLevonasKezdete.Text += ".01";
            if (LevonasControlBase.TextLevonasVege.Text != "" && LevonasControlBase.TextLevonasVege.Text.Length < 8)
                LevonasControlBase.TextLevonasVege.Text += ".28";
            string id;
            string dateStart = LevonasControlBase.TextLevonasKezdete.Text;
            string dateEnd = LevonasControlBase.TextLevonasVege.Text;
            // An empty end is treated as 2999.01.21 for the overlap test only; the textbox itself
            // stays empty.
            if (dateEnd == "") dateEnd = "2999.01.21";
            string jcim = LevonasControlBase.DropDownLevonasJogcimID.Value.ToString();
            // A new record uses id -1, which matches no stored LevonasID, while an edited record
            // excludes itself from the overlap test.
            if (LevonasControlBase.TextLevonasID.Text.ToString() == "")
            {
                id = "-1";
            }
            else
            {
                id = LevonasControlBase.TextLevonasID.Text.ToString();
            }
            // Two periods overlap when the existing start is not after the new end and the
            // existing end, with null read as 2099.01.21, is not before the new start. The
            // yyyy.mm.dd strings compare in date order. For example, an existing
            // 2024.01.01–2024.06.28 row and a new 2024.05.01 open-ended row with the same
            // LevonasJogcimID conflict.
            DataRow[] row = TempControlPugyLevonas.getDataTable().Select("LevonasKezdete<='" + dateEnd + "' and isnull(LevonasVege,'2099.01.21')>='" + dateStart + "' AND LevonasJogcimID=" + jcim + " AND LevonasID<>" + id);
            if (row.Length > 0)
            {
                MyMasterPage.setLBLMessage("Erre az időszakra már van ilyen típusú levonása", false);
                // Every early return re-applies levagDatum so the padded dates go back to the
                // trimmed form shown on select.
                Tamogatasok.levagDatum(new BelneDex.TextBoxDB[] { this.LevonasControlBase.TextLevonasKezdete, this.LevonasControlBase.TextLevonasVege });
                return;
            }
            DataTable d = TempControlPugyLevonas.getDataTable();
            // checkLevonas does the control's own validation; a failure aborts before any database
            // lookup.
            if (!LevonasControlBase.checkLevonas())
            {
                Tamogatasok.levagDatum(new BelneDex.TextBoxDB[] { this.LevonasControlBase.TextLevonasKezdete, this.LevonasControlBase.TextLevonasVege });
                return;
            }
            // One connection serves all the lookups below and is disposed before the temp save.
            using (SqlConnection scon = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!scon.State.Equals(ConnectionState.Open)) {
                    scon.Open();
                }
                // The bank-account checks run only when a target ügyfél is set and getDBTipus()
                // returns 1.
                if(LevonasControlBase.TextCelUgyfelID.Text != "")
                {
                    if (MyMasterPage.getDBTipus() == 1)
                    {
                        // The query returns a row only if the selected utalás type has UtalasFajta
                        // 5.
                        string q = string.Format("SELECT * FROM PugyUtalasTipus WHERE PugyUtalasTipusID={0} AND UtalasFajta=5", sqlId(LevonasControlBase.DropDownPugyUtalasTipusID.Value));
                        DataTable DT = DBFuncs.getValueFromSqlCon<DataTable>(scon, q, user: MyMasterPage.TextAdmin);

                        // A filled FogyasztoiSzam requires the selected utalás type to be one with
                        // UtalasFajta 5.
                        if (LevonasControlBase.TextFogyasztoiSzam.Text != "")
                        {
                            if (DT == null || DT.Rows.Count == 0)
                            {
                                MyMasterPage.setLBLMessage("Ha kitöltötte a bankszámlát, akkor állítsa be hozzá az utalás típust!", false);
                                Tamogatasok.levagDatum(new BelneDex.TextBoxDB[] { this.LevonasControlBase.TextLevonasKezdete, this.LevonasControlBase.TextLevonasVege });
                                return;
                            }
                        }
                        else
                        if (LevonasControlBase.TextFogyasztoiSzam.Text == "" && DT != null && DT.Rows.Count > 0)
                        {
                            // When FogyasztoiSzam is empty but the type has UtalasFajta 5, the
                            // target ügyfél must have a non-empty Szamlaszam in SzeUgyfel.
                            string q2 = string.Format("SELECT * FROM SzeUgyfel WHERE UgyfelID={0} ", sqlId(LevonasControlBase.TextCelUgyfelID.TextId));
                            DataTable DT2 = DBFuncs.getValueFromSqlCon<DataTable>(scon, q2, user: MyMasterPage.TextAdmin);
                            // The empty branch means the check passed; only the else branch stops
                            // the save.
                            if (DT2 != null && DT2.Rows.Count > 0 && DT2.Rows[0]["Szamlaszam"].ToString().Length > 0)
                            {
                            }
                            else
                            {
                                MyMasterPage.setLBLMessage("Az ügyfélnek nincs számlaszáma!", false);
                                Tamogatasok.levagDatum(new BelneDex.TextBoxDB[] { this.LevonasControlBase.TextLevonasKezdete, this.LevonasControlBase.TextLevonasVege });
                                return;
                            }
                        }
                    }
                }
                // When neither target is set, the default CelJogiSzemelyID of the chosen jogcím is
                // loaded; ISNULL maps a missing one to 0, which is skipped.
                if (LevonasControlBase.TextCelUgyfelID.Text == "" && LevonasControlBase.TextCelJogiSzemelyID.Text == "")
                {
                    //Ha ezekbe semmi nem volt beleírva, de egyik select-et kiválasztottuk amibe be van állítva, akkor ezt lekérdezzük
                    string q = "SELECT ISNULL(CelJogiSzemelyID,0) CelJogiSzemelyID FROM LevonasJogcim WHERE LevonasJogcimID=" + sqlId(LevonasControlBase.DropDownLevonasJogcimID.Value);
                    DataTable DT = DBFuncs.getValueFromSqlCon<DataTable>(scon, q, user: MyMasterPage.TextAdmin);
                    if (DT != null && DT.Rows.Count > 0)
                    {
                        if (!DT.Rows[0]["CelJogiSzemelyID"].ToString().Equals("0"))
                        {
                            LevonasControlBase.TextCelJogiSzemelyID.loadData(DT.Rows[0]["CelJogiSzemelyID"].ToString());
                        }
                    }
                }
                // For a jogi személy target, the utalás type is reset to the first entry and then
                // replaced by the JogiSzemely row's PugyUtalasTipusID when that value is not 0.
                if (LevonasControlBase.TextCelJogiSzemelyID.Text != "")//Ha jogi személyhez tartozott
                {
                    LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
                    //Lekérdezés a jogi személyhez van-e utalástípus. Ha van azt választja ki a UINO miatt.
                    string q = "SELECT ISNULL(PugyUtalasTipusID,0) PugyUtalasTipusID FROM JogiSzemely WHERE JogiSzemelyID=" + sqlId(LevonasControlBase.TextCelJogiSzemelyID.TextId);
                    int PugyUtalasTipusID;
                    // The value is read from the PugyUtalasTipusID column on the already open
                    // connection.
                    PugyUtalasTipusID = DBFuncs.getValueFromSqlCon<int>(scon, q, null, "PugyUtalasTipusID", false);
                    if (PugyUtalasTipusID != 0)
                    {
                        LevonasControlBase.DropDownPugyUtalasTipusID.Value = PugyUtalasTipusID.ToString();
                    }
                }
            }
            // TextLkezd receives the yyyy.mm prefix of the padded start, so "2024.03.01" gives
            // "2024.03"; TextLveg is filled the same way only when an end exists.
            this.LevonasControlBase.TextLkezd.Text = this.LevonasControlBase.TextLevonasKezdete.Text.Substring(0, 7);
            if (this.LevonasControlBase.TextLevonasVege.Text != "")
            {
                this.LevonasControlBase.TextLveg.Text = this.LevonasControlBase.TextLevonasVege.Text.Substring(0, 7);
            }
            // The row is committed only after all checks and lookups pass, and the label is then
            // refreshed to match.
            TempControlPugyLevonas.tempSave();
            SetLabelIfIsLevonas();
        }
        #endregion

        #region Felülvizsgálat
        private void OnPostFelulVizsg(object sender, ImageClickEventArgs e)
        {
            // The felülvizsgálat temp table is handed to KozgyogyControlMain only when IsKozGyogy
            // is true.
            if (this.IsKozGyogy)
            {
                KozgyogyControlMain.refreshFelulV(this.TempControlEllFelulvizsgalat.getDataTable());
            }
        }
        #endregion
        #region Page
        /// <summary>
        /// Minden esethez külön Event-et készítettem, mert azt gondoltam, hogy valamikor el fog térni egymástól egy-egy Tabfül
        /// </summary>
        public MasterControl.PlusEvent OnAddPlusControl { get; set; }
        /// <summary>
        /// These are plain auto-properties of delegate type; storing a handler in one has no effect
        /// until some code invokes it.
        /// </summary>
        public MasterControl.PlusEvent OnNewPlus { get; set; }
        public MasterControl.PlusEvent OnSelectPlusBefore { get; set; }
        public MasterControl.PlusEvent OnElformaChange { get; set; }
        public MasterControl.PlusEventCon OnJogcimChange { get; set; }
        public MasterControl.PlusEvent OnAllapotChange { get; set; }
        public MasterControl.PlusEventWithID OnSelectEloirasPlus { get; set; }
        public MasterControl.PlusEventWithID OnNewEloirasPlus { get; set; }
        public PlusEventWithBool OnSaveEloirasBefore { get; set; }
        public MasterControl.PlusEventCon OnPlusSaveBefore { get; set; }
        public PlusSave OnPlusSaveAfter { get; set; }
        public PlusSave OnSaveBeforeTemp { get; set; }
        public PlusEventEloirasDEL OnDeleteEloirasPlus { get; set; }
        public PlusEventEloirasCANCEL OnCancelEloirasPlus { get; set; }
        public PlusEventEloirasSELECT OnSelectPlus { get; set; }
        /// <summary>
        /// Rokoni ág betöltésénél plus funkció
        /// </summary>
        public PlusEventEloirasTABLE OnPlusEventRokoniAgCharge { get; set; }
        /// <summary>
        /// Főoldal betöltésénél dupla eseményt kellet osztaninkcsak 1 web control en
        /// </summary>
        public MasterControl.PlusEventCon OnPlusDataSourceMainCharge { get; set; }

        /// <summary>
        /// Ptell feltételek módosultak így ezekre is szükség volt eseményekre, hogy eldöntsük jelenik e meg a Ptell vagy sem.
        /// </summary>
        private bool PtellVisible(SqlConnection con = null)
        {
            // visible starts as true, which is also the result when the parse below throws.
            bool visible = true;
            string ellForma = EllatasJogcim1.getEllFormaID();
            // An EllForma code that is not in the list and is not numeric makes int.Parse throw,
            // and the empty catch then leaves visible at true.
            try
            {
                //Nappali ellátás feltételek alapján
                if (new string[] { "2101", "2104", "2210", "2103", "2201", "2102", "2222", "2116", "2221", "1101", "1201", "2200","17001","17002",
                "2211"}.Contains(ellForma) ||
                (int.Parse(ellForma) > 4999 && int.Parse(ellForma) < 6000))
                {
                    // A code from the list, or any numeric code from 5000 to 5999 (for example
                    // "5123"), shows Ptell; a code such as "3001" hides it.
                    visible = true;
                }
                else
                {
                    visible = false;
                }
            }
            catch (Exception)
            {
            }
            // The permission is computed once and cached in ViewState as the string "True" or
            // "False", so later postbacks skip the query.
            if (ViewState[PTELL_VISIBLE] == null)
            {
                using (SqlConnection scon = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    // The new connection is opened only when no connection was passed in;
                    // otherwise the caller's con is used and scon stays closed.
                    if(con == null) {
                        scon.Open();           
                    }
                    // Ptell is permitted when isPtellInterfacePermission allows it for the current
                    // user or the user is an admin.
                    ViewState[PTELL_VISIBLE] = (kozszolgalati.pages.UserControls.SpecialControls.PtellData.isPtellInterfacePermission(con??scon,MyMasterPage.getUser(), Page)||MyMasterPage.IsAdmin).ToString();
                }
            }
            // Ptell is shown only when both the cached permission and the EllForma rule allow it.
            return ( Convert.ToBoolean(ViewState[PTELL_VISIBLE].ToString())&&visible);
        }
        #endregion

        /// <summary>
        /// Unlocking makes the Megszunt checkbox and the buttons of both temp controls usable
        /// again.
        /// </summary>
        private void CheckBoxZarasFelold_CheckedChanged(object sender, EventArgs e)
        {
            GraphicalCheckBoxMegszunt.Enabled = true;
            TempControlSzunet.setButtonsEnabledProperty(true);
            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true);
        }
    }
}
