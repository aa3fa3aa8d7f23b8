/*
 * Loads one admission record into the Tamogatasok page, then enables or disables the termination
 * checkbox and the pause and review button groups according to the code string the loader returns.
 * When the database type is 1, a fixed list of settlement names exempts the connected settlement
 * from those restrictions. A static helper subtracts 100 or 200 from PTELL.Ready, either for one
 * admission or for every admission of one client. The other handlers check migration-closing
 * prerequisites, or build an SqlCommand and store it through ServerVariables.Store before opening
 * a report popup, so the report page gets its query from that store and not from the URL.
 */
using Fuggvenyek;
using kozszolgalati.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the page for the admission felvetelid and then sets which editing controls stay
        /// usable. The shared state is the returned code string kod: all three controls are first
        /// enabled, and only the switch on the shortened kod disables any of them.
        /// </summary>
        private void loadPtl(SqlConnection con, string felvetelid)
        {
            // Delegates the loading to the wider overload, passing the master grid, the request
            // and admission text boxes, the ellátás identifier inputs and felvetelid. Its string
            // result is the only input to the enabling rules below, and it may be null.
            string kod = loadPtl(con, SzukitoControlMaster.Grid, TextBoxInPairsKerelem,
                InputTextSimpleMegallapito.GetTextBoxDB, TextBoxDBPtelFelvetelID, TextBoxDBPtelKerelemID, TextBoxDBEllatasAzon,
                InputTextSimpleMegszunteto.GetTextBoxDB, felvetelid, InputTextSimpleEllatasAzon);

            // Every control the switch can disable is re-enabled here first. ASP.NET keeps Enabled
            // in view state, so without this reset a record with no restricting code would inherit
            // the disabled state left by an earlier load.
            GraphicalCheckBoxMegszunt.Enabled = true;
            TempControlSzunet.setButtonsEnabledProperty(true);
            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true);


            // A missing session entry becomes "" so the name comparisons below never see null. An
            // empty or unknown name simply fails every comparison.
            string ugyfeltelepules = (Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString();

            // The settlement exemption applies only on database type 1. Any other type always goes
            // to the else branch, which applies the code rules to every settlement.
            if (MyMasterPage.getDBTipus() == 1)
            {
                // For a settlement in this list, nothing is disabled and all three controls stay
                // enabled from the reset above. Only a settlement missing from the list reaches
                // the code switch. The comparison is ordinal and case-sensitive, so a name that
                // differs only in case or accents counts as not listed.
                if (!("Csenger" == ugyfeltelepules
                    || "Csengersima" == ugyfeltelepules
                    || "Csengerújfalu" == ugyfeltelepules
                    || "Komlódtótfalu" == ugyfeltelepules
                    || "Pátyod" == ugyfeltelepules
                    || "Porcsalma" == ugyfeltelepules
                    || "Szamosangyalos" == ugyfeltelepules
                    || "Szamosbecs" == ugyfeltelepules
                    || "Szamostatárfalva" == ugyfeltelepules
                    || "Tyukod" == ugyfeltelepules
                    || "Ura" == ugyfeltelepules
                    || "Szorgalmatos" == ugyfeltelepules
                    || "Tiszadada" == ugyfeltelepules
                    || "Tiszadob" == ugyfeltelepules
                    || "Tiszaeszlár" == ugyfeltelepules
                    || "Tiszalök" == ugyfeltelepules
                    || "Tiszavasvári" == ugyfeltelepules
                    || "Balsa" == ugyfeltelepules
                    || "Buj" == ugyfeltelepules
                    || "Gávavencsellő" == ugyfeltelepules
                    || "Ibrány" == ugyfeltelepules
                    || "Nagyhalász" == ugyfeltelepules
                    || "Paszab" == ugyfeltelepules
                    || "Tiszabercel" == ugyfeltelepules
                    || "Tiszatelek" == ugyfeltelepules
                    || "Baktalórántháza" == ugyfeltelepules
                    || "Besenyőd" == ugyfeltelepules
                    || "Laskod" == ugyfeltelepules
                    || "Levelek" == ugyfeltelepules
                    || "Magy" == ugyfeltelepules
                    || "Nyíribrony" == ugyfeltelepules
                    || "Nyírjákó" == ugyfeltelepules
                    || "Nyírkércs" == ugyfeltelepules
                    || "Ófehértó" == ugyfeltelepules
                    || "Petneháza" == ugyfeltelepules
                    || "Ramocsaháza" == ugyfeltelepules
                    || "Rohod" == ugyfeltelepules
                    || "Botpalád" == ugyfeltelepules
                    || "Cégénydányád" == ugyfeltelepules
                    || "Csaholc" == ugyfeltelepules
                    || "Császló" == ugyfeltelepules
                    || "Csegöld" == ugyfeltelepules
                    || "Darnó" == ugyfeltelepules
                    || "Fehérgyarmat" == ugyfeltelepules
                    || "Fülesd" == ugyfeltelepules
                    || "Gacsály" == ugyfeltelepules
                    || "Garbolc" == ugyfeltelepules
                    || "Gyügye" == ugyfeltelepules
                    || "Hermánszeg" == ugyfeltelepules
                    || "Jánkmajtis" == ugyfeltelepules
                    || "Kérsemjén" == ugyfeltelepules
                    || "Kisar" == ugyfeltelepules
                    || "Kishódos" == ugyfeltelepules
                    || "Kisnamény" == ugyfeltelepules
                    || "Kispalád" == ugyfeltelepules
                    || "Kisszekeres" == ugyfeltelepules
                    || "Kölcse" == ugyfeltelepules
                    || "Kömörő" == ugyfeltelepules
                    || "Magosliget" == ugyfeltelepules
                    || "Mánd" == ugyfeltelepules
                    || "Méhtelek" == ugyfeltelepules
                    || "Milota" == ugyfeltelepules
                    || "Nábrád" == ugyfeltelepules
                    || "Nagyar" == ugyfeltelepules
                    || "Nagyhódos" == ugyfeltelepules
                    || "Nagyszekeres" == ugyfeltelepules
                    || "Nemesborzova" == ugyfeltelepules
                    || "Olcsvaapáti" == ugyfeltelepules
                    || "Panyola" == ugyfeltelepules
                    || "Penyige" == ugyfeltelepules
                    || "Rozsály" == ugyfeltelepules
                    || "Sonkád" == ugyfeltelepules
                    || "Szamossályi" == ugyfeltelepules
                    || "Szamosújlak" == ugyfeltelepules
                    || "Szatmárcseke" == ugyfeltelepules
                    || "Tiszabecs" == ugyfeltelepules
                    || "Tiszakóród" == ugyfeltelepules
                    || "Tisztaberek" == ugyfeltelepules
                    || "Tivadar" == ugyfeltelepules
                    || "Tunyogmatolcs" == ugyfeltelepules
                    || "Túristvándi" == ugyfeltelepules
                    || "Túrricse" == ugyfeltelepules
                    || "Uszka" == ugyfeltelepules
                    || "Vámosoroszi" == ugyfeltelepules
                    || "Zajta" == ugyfeltelepules
                    || "Zsarolyán" == ugyfeltelepules
                    || "Apagy" == ugyfeltelepules
                    || "Kálmánháza" == ugyfeltelepules
                    || "Kótaj" == ugyfeltelepules
                    || "Nagycserkesz" == ugyfeltelepules
                    || "Napkor" == ugyfeltelepules
                    || "Nyíregyháza" == ugyfeltelepules
                    || "Nyírpazony" == ugyfeltelepules
                    || "Nyírtelek" == ugyfeltelepules
                    || "Nyírtura" == ugyfeltelepules
                    || "Rakamaz" == ugyfeltelepules
                    || "Sényő" == ugyfeltelepules
                    || "Szabolcs" == ugyfeltelepules
                    || "Timár" == ugyfeltelepules
                    || "Tiszanagyfalu" == ugyfeltelepules
                    || "Újfehértó" == ugyfeltelepules
                    || "Berkesz" == ugyfeltelepules
                    || "Beszterec" == ugyfeltelepules
                    || "Demecser" == ugyfeltelepules
                    || "Kék" == ugyfeltelepules
                    || "Nyírbogdány" == ugyfeltelepules
                    || "Nyírtét" == ugyfeltelepules
                    || "Székely" == ugyfeltelepules
                    || "Tiszarád" == ugyfeltelepules
                    || "Vasmegyer" == ugyfeltelepules
                    || "Gégény" == ugyfeltelepules
                    || "Kemecse" == ugyfeltelepules
                    || "Benk" == ugyfeltelepules
                    || "Eperjeske" == ugyfeltelepules
                    || "Győröcske" == ugyfeltelepules
                    || "Komoró" == ugyfeltelepules
                    || "Mándok" == ugyfeltelepules
                    || "Tiszabezdéd" == ugyfeltelepules
                    || "Tiszamogyorós" == ugyfeltelepules
                    || "Tiszaszentmárton" == ugyfeltelepules
                    || "Tuzsér" == ugyfeltelepules
                    || "Záhony" == ugyfeltelepules
                    || "Zsurk" == ugyfeltelepules
                    || "Aranyosapáti" == ugyfeltelepules
                    || "Barabás" == ugyfeltelepules
                    || "Beregdaróc" == ugyfeltelepules
                    || "Beregsurány" == ugyfeltelepules
                    || "Csaroda" == ugyfeltelepules
                    || "Gelénes" == ugyfeltelepules
                    || "Gemzse" == ugyfeltelepules
                    || "Gulács" == ugyfeltelepules
                    || "Gyüre" == ugyfeltelepules
                    || "Hetefejércse" == ugyfeltelepules
                    || "Ilk" == ugyfeltelepules
                    || "Jánd" == ugyfeltelepules
                    || "Kisvarsány" == ugyfeltelepules
                    || "Lónya" == ugyfeltelepules
                    || "Márokpapi" == ugyfeltelepules
                    || "Mátyus" == ugyfeltelepules
                    || "Nagyvarsány" == ugyfeltelepules
                    || "Nyírmada" == ugyfeltelepules
                    || "Olcsva" == ugyfeltelepules
                    || "Pusztadobos" == ugyfeltelepules
                    || "Tarpa" == ugyfeltelepules
                    || "Tákos" == ugyfeltelepules
                    || "Tiszaadony" == ugyfeltelepules
                    || "Tiszakerecseny" == ugyfeltelepules
                    || "Tiszaszalka" == ugyfeltelepules
                    || "Tiszavid" == ugyfeltelepules
                    || "Vámosatya" == ugyfeltelepules
                    || "Vásárosnamény" == ugyfeltelepules
                    || "Ajak" == ugyfeltelepules
                    || "Anarcs" == ugyfeltelepules
                    || "Dombrád" == ugyfeltelepules
                    || "Döge" == ugyfeltelepules
                    || "Fényeslitke" == ugyfeltelepules
                    || "Gyulaháza" == ugyfeltelepules
                    || "Jéke" == ugyfeltelepules
                    || "Kékcse" == ugyfeltelepules
                    || "Lövőpetri" == ugyfeltelepules
                    || "Mezőladány" == ugyfeltelepules
                    || "Nyírkarász" == ugyfeltelepules
                    || "Nyírlövő" == ugyfeltelepules
                    || "Nyírtass" == ugyfeltelepules
                    || "Pap" == ugyfeltelepules
                    || "Pátroha" == ugyfeltelepules
                    || "Rétközberencs" == ugyfeltelepules
                    || "Szabolcsbáka" == ugyfeltelepules
                    || "Szabolcsveresmart" == ugyfeltelepules
                    || "Tiszakanyár" == ugyfeltelepules
                    || "Tornyospálca" == ugyfeltelepules
                    || "Újdombrád" == ugyfeltelepules
                    || "Újkenéz" == ugyfeltelepules
                    || "Mátészalka" == ugyfeltelepules
                    || "Fábiánháza" == ugyfeltelepules
                    || "Fülpösdaróc" == ugyfeltelepules
                    || "Győrtelek" == ugyfeltelepules
                    || "Hodász" == ugyfeltelepules
                    || "Jármi" == ugyfeltelepules
                    || "Kántorjánosi" == ugyfeltelepules
                    || "Kocsord" == ugyfeltelepules
                    || "Mérk" == ugyfeltelepules
                    || "Nagydobos" == ugyfeltelepules
                    || "Nagyecsed" == ugyfeltelepules
                    || "Nyírcsaholy" == ugyfeltelepules
                    || "Nyírkáta" == ugyfeltelepules
                    || "Nyírmeggyes" == ugyfeltelepules
                    || "Nyírparasznya" == ugyfeltelepules
                    || "Ópályi" == ugyfeltelepules
                    || "Ököritófülpös" == ugyfeltelepules
                    || "Őr" == ugyfeltelepules
                    || "Papos" == ugyfeltelepules
                    || "Rápolt" == ugyfeltelepules
                    || "Szamoskér" == ugyfeltelepules
                    || "Szamosszeg" == ugyfeltelepules
                    || "Tiborszállás" == ugyfeltelepules
                    || "Vaja" == ugyfeltelepules
                    || "Vállaj" == ugyfeltelepules
                    || "Balkány" == ugyfeltelepules
                    || "Biri" == ugyfeltelepules
                    || "Bököny" == ugyfeltelepules
                    || "Érpatak" == ugyfeltelepules
                    || "Geszteréd" == ugyfeltelepules
                    || "Kállósemjén" == ugyfeltelepules
                    || "Nagykálló" == ugyfeltelepules
                    || "Szakoly" == ugyfeltelepules
                    || "Bátorliget" == ugyfeltelepules
                    || "Encsencs" == ugyfeltelepules
                    || "Kisléta" == ugyfeltelepules
                    || "Máriapócs" == ugyfeltelepules
                    || "Nyírbátor" == ugyfeltelepules
                    || "Nyírbéltek" == ugyfeltelepules
                    || "Nyírbogát" == ugyfeltelepules
                    || "Nyírcsászári" == ugyfeltelepules
                    || "Nyírderzs" == ugyfeltelepules
                    || "Nyírgelse" == ugyfeltelepules
                    || "Nyírgyulaj" == ugyfeltelepules
                    || "Nyírlugos" == ugyfeltelepules
                    || "Nyírmihálydi" == ugyfeltelepules
                    || "Nyírpilis" == ugyfeltelepules
                    || "Nyírvasvári" == ugyfeltelepules
                    || "Ömböly" == ugyfeltelepules
                    || "Penészlek" == ugyfeltelepules
                    || "Piricse" == ugyfeltelepules
                    || "Pócspetri" == ugyfeltelepules
                    || "Terem" == ugyfeltelepules
                    || "Hajdúböszörmény" == ugyfeltelepules
                    || "Hajdúdorog" == ugyfeltelepules
                    || "Balmazújváros" == ugyfeltelepules
                    || "Egyek" == ugyfeltelepules
                    || "Hortobágy" == ugyfeltelepules
                    || "Tiszacsege" == ugyfeltelepules
                    || "Újszentmargita" == ugyfeltelepules
                    || "Álmosd" == ugyfeltelepules
                    || "Bagamér" == ugyfeltelepules
                    || "Fülöp" == ugyfeltelepules
                    || "Nyíracsád" == ugyfeltelepules
                    || "Nyíradony" == ugyfeltelepules
                    || "Nyírábrány" == ugyfeltelepules
                    || "Nyírmártonfalva" == ugyfeltelepules
                    || "Újléta" == ugyfeltelepules
                    || "Vámospércs" == ugyfeltelepules
                    || "Tamásipuszta" == ugyfeltelepules
                    || "Aradványpuszta" == ugyfeltelepules
                    || "Derecske" == ugyfeltelepules
                    || "Esztár" == ugyfeltelepules
                    || "Hajdúbagos" == ugyfeltelepules
                    || "Hosszúpályi" == ugyfeltelepules
                    || "Kokad" == ugyfeltelepules
                    || "Konyár" == ugyfeltelepules
                    || "Létavértes" == ugyfeltelepules
                    || "Mikepércs" == ugyfeltelepules
                    || "Monostorpályi" == ugyfeltelepules
                    || "Pocsaj" == ugyfeltelepules
                    || "Sáránd" == ugyfeltelepules
                    || "Tépe" == ugyfeltelepules
                    || "Kismarja" == ugyfeltelepules
                    || "Hajdúböszörmény" == ugyfeltelepules
                    || "Hajdúdorog" == ugyfeltelepules
                    || "Folyás" == ugyfeltelepules
                    || "Görbeháza" == ugyfeltelepules
                    || "Hajdúnánás" == ugyfeltelepules
                    || "Polgár" == ugyfeltelepules
                    || "Tiszagyulaháza" == ugyfeltelepules
                    || "Újtikos" == ugyfeltelepules
                    || "Bocskaikert" == ugyfeltelepules
                    || "Hajdúhadház" == ugyfeltelepules
                    || "Téglás" == ugyfeltelepules
                    || "Báránd" == ugyfeltelepules
                    || "Bihardancsháza" == ugyfeltelepules
                    || "Biharnagybajom1" == ugyfeltelepules
                    || "Bihartorda" == ugyfeltelepules
                    || "Földes" == ugyfeltelepules
                    || "Kaba" == ugyfeltelepules
                    || "Nagyrábé" == ugyfeltelepules
                    || "Püspökladány" == ugyfeltelepules
                    || "Sáp" == ugyfeltelepules
                    || "Sárrétudvari" == ugyfeltelepules
                    || "Szerep" == ugyfeltelepules
                    || "Tetétlen" == ugyfeltelepules
                    || "Biharnagybajom2" == ugyfeltelepules
                    || "Biharnagybajom3" == ugyfeltelepules
                    || "Biharnagybajom4" == ugyfeltelepules
                    || "Biharnagybajom5" == ugyfeltelepules
                    || "Ebes" == ugyfeltelepules
                    || "Hajdúszoboszló" == ugyfeltelepules
                    || "Hajdúszovát" == ugyfeltelepules
                    || "Nagyhegyes" == ugyfeltelepules
                    || "Nádudvar1" == ugyfeltelepules
                    || "Nádudvar2" == ugyfeltelepules
                    || "Nádudvar3" == ugyfeltelepules
                    || "Nádudvar" == ugyfeltelepules
                    || "Ártánd" == ugyfeltelepules
                    || "Bakonszeg" == ugyfeltelepules
                    || "Bedő" == ugyfeltelepules
                    || "Berekböszörmény" == ugyfeltelepules
                    || "Berettyóújfalu" == ugyfeltelepules
                    || "Biharkeresztes" == ugyfeltelepules
                    || "Bojt" == ugyfeltelepules
                    || "Csökmő" == ugyfeltelepules
                    || "Darvas" == ugyfeltelepules
                    || "Furta" == ugyfeltelepules
                    || "Gáborján" == ugyfeltelepules
                    || "Hencida" == ugyfeltelepules
                    || "Komádi" == ugyfeltelepules
                    || "Körösszakál" == ugyfeltelepules
                    || "Körösszegapáti" == ugyfeltelepules
                    || "Magyarhomorog" == ugyfeltelepules
                    || "Mezőpeterd" == ugyfeltelepules
                    || "Mezősas" == ugyfeltelepules
                    || "Nagykereki1" == ugyfeltelepules
                    || "Szentpéterszeg" == ugyfeltelepules
                    || "Told" == ugyfeltelepules
                    || "Újiráz" == ugyfeltelepules
                    || "Váncsod" == ugyfeltelepules
                    || "Vekerd" == ugyfeltelepules
                    || "Zsáka" == ugyfeltelepules
                    ))
                    {
                        // A null code from the loader leaves every control enabled.
                        if (kod != null)
                        {

                            // Codes longer than two characters are cut to their last two
                            // characters, and leading zeros are removed. For example, "1003"
                            // becomes "03" and then "3", and "0110" becomes "10". A tail of "00"
                            // trims to "", which matches no case.
                            if (kod.Length > 2)
                            {
                                // Substring takes the final two characters. Length is already
                                // known to be at least 3, so the start index is never negative.
                                kod = kod.Substring(kod.Length - 2, 2);

                                // Removing the zero lets a tail such as "04" match case "4". A
                                // tail like "10" keeps its zero because only leading zeros are
                                // removed.
                                kod = kod.TrimStart('0');
                            }
                            else if (kod.Length > 1)
                            {
                                // A two-character code keeps only its last character. "12" becomes
                                // "2", but "10" becomes "0", so case "10" can only be reached by
                                // codes of three or more characters.
                                kod = kod.Substring(kod.Length - 1, 1);
                            }
                            // Three groups of outcomes follow. Codes 2, 3 and 10 lock the
                            // termination checkbox and the review buttons. Codes 4, 5 and 6 lock
                            // the checkbox and the pause buttons. Codes 7 and 8 lock the review
                            // and pause buttons but leave the checkbox usable. Any other value,
                            // including "" and "0", changes nothing.
                            switch (kod)
                            {
                                // Code 2 disables the termination checkbox and the review buttons;
                                // the pause buttons stay enabled.
                                case "2":
                                    {
                                        GraphicalCheckBoxMegszunt.Enabled = false;
                                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 3 has the same effect as code 2.
                                case "3":
                                    {
                                        GraphicalCheckBoxMegszunt.Enabled = false;
                                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 4 disables the termination checkbox and the pause buttons;
                                // the review buttons stay enabled.
                                case "4":
                                    {
                                        GraphicalCheckBoxMegszunt.Enabled = false;
                                        TempControlSzunet.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 5 has the same effect as code 4.
                                case "5":
                                    {
                                        GraphicalCheckBoxMegszunt.Enabled = false;
                                        TempControlSzunet.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 6 has the same effect as code 4.
                                case "6":
                                    {
                                        GraphicalCheckBoxMegszunt.Enabled = false;
                                        TempControlSzunet.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 7 disables both button groups but not the termination
                                // checkbox.
                                case "7":
                                    {
                                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                        TempControlSzunet.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 8 has the same effect as code 7.
                                case "8":
                                    {
                                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                        TempControlSzunet.setButtonsEnabledProperty(false);
                                        break;
                                    }
                                // Code 10 can only come from a longer code whose last two
                                // characters are "10", such as "110". It disables the termination
                                // checkbox and the review buttons.
                                case "10":
                                    {
                                        GraphicalCheckBoxMegszunt.Enabled = false;
                                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                        break;
                                    }
                            }
                        }
                    }
            }
            else
            {
                // For database types other than 1, the same shortening and switch run for every
                // settlement with no exemption. Any change to the code rules has to be made in
                // both branches to keep them in step.
                if (kod != null)
                {
                    // The shortening is the same as in the exempt-list branch: "1003" becomes "3",
                    // "0110" becomes "10", "12" becomes "2", and a one-character code stays
                    // unchanged.
                    if (kod.Length > 2)
                    {
                        kod = kod.Substring(kod.Length - 2, 2);

                        kod = kod.TrimStart('0');
                    }
                    else if (kod.Length > 1)
                    {
                        kod = kod.Substring(kod.Length - 1, 1);
                    }

                    // Same mapping as above. 2, 3 and 10 lock the checkbox and the review buttons;
                    // 4, 5 and 6 lock the checkbox and the pause buttons; 7 and 8 lock both button
                    // groups; anything else changes nothing.
                    switch (kod)
                    {
                        case "2":
                            {
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "3":
                            {
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "4":
                            {
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "5":
                            {
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "6":
                            {
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "7":
                            {
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "8":
                            {
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            }
                        case "10":
                            {
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                break;
                            }
                    }
                }
            }

        }

        /// <summary>
        /// Clears one of two hundreds-place components of PTELL.Ready with one UPDATE. When from is
        /// true, ID is compared with FelvetelID and 200 is removed. When from is false, ID is
        /// compared with the UgyfelID of the admissions and 100 is removed. Rows whose Ready is
        /// outside the matching ranges are not touched, so calling it twice does not subtract
        /// twice.
        /// </summary>
        public static void clearPtl(SqlConnection con, bool from, string ID, Page page)
        {
            string selectstr1 = "";

            if (from)
            {
                // Only values 200 through 399 lose 200. For example, 250 becomes 50 and 310
                // becomes 110, which leaves the 100 component intact. A value of 150 is outside
                // the range and does not change.
                selectstr1 = "UPDATE PTELL SET Ready=Ready-200 FROM PTELL WHERE FelvetelID=@ID AND Ready IS NOT NULL AND Ready BETWEEN 200 AND 399 ";
            }
            else
            {
                // The join reaches every PTELL row of the client's admissions. Values 100 through
                // 199 and 300 through 399 lose 100, so 150 becomes 50 and 350 becomes 250, while
                // 250 stays unchanged because it has no 100 component.
                selectstr1 = "UPDATE PTELL SET Ready=Ready-100 FROM PTELL P\r\n\t\t\t\t\tLEFT OUTER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID \r\n\t\t\t\t\tWHERE F.UgyfelID=@ID AND Ready IS NOT NULL AND (Ready BETWEEN 100 AND 199 OR Ready BETWEEN 300 AND 399) ";
            }
            try
            {
                // A null ID is sent as DBNull. The comparison "= NULL" is never true in SQL, so no
                // rows are updated in that case.
                SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@ID", (object)ID ?? DBNull.Value) };
                // Runs the statement as plain text on the caller's connection. The page's
                // TextAdminStatic result is passed through to the helper.
                DBFuncs.execSqlcon(con, selectstr1, parameters, CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(page), 0);
            }
            catch (Exception e1)
            {
                // A failure is rethrown only when the page reports an admin user. For anyone else
                // the exception is swallowed and the caller cannot tell whether Ready was changed.
                if (Szoc.WinIKSZ.IsAdminStatic(page))
                {
                    throw (e1);
                }
            }
        }

        /// <summary>
        /// Runs only when both CheckNyilatkozat2 and CheckPTelmentes are set. It then checks three
        /// prerequisites for closing the migration in a fixed order: an ellátás identifier, an
        /// issuing date and a date on which the decision became final. Only the first missing one
        /// is reported, through myInitPage with the same "450" argument each time. If all three are
        /// filled, no message is shown.
        /// </summary>
        [Obsolete("Statikus metódusok amelyek Ptellhez tartoznak menjenek a Ptelldataba")]
        private void CheckBoxMigrNyilatkozat_CheckedChanged(object sender, EventArgs e)
        {
            if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
            {
                if (TextBoxDBEllatasAzon.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy legyen ellátásazonosító", "450");
                }
                else if (InputDateKiadmanyozasdatuma.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy a megállapítás kiadmányozva legyen", "450");
                }
                else if (InputDateGondozasHatarozatJogeros.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy a megállípítás végleges legyen", "450");
                }
            }
        }

        /// <summary>
        /// Opens the client record report for the client of the admission selected in the master
        /// control. The query picks the client row through a subquery on EllFelvetel, so a null
        /// selection is sent as DBNull and returns no rows.
        /// </summary>
        [Obsolete("itt miért kell select * ??? lassít, ki kellene venni, csak ami kell")]
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {
            SqlCommand sqlc = new SqlCommand();
            sqlc.CommandText = "SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=(SELECT UgyfelID FROM EllFelvetel WHERE FElvetelID=@FelvetelID)";
            sqlc.Parameters.AddWithValue("@FelvetelID", (object)MyMasterControl.getSelectedID() ?? DBNull.Value);

            // The command is stored before the popup is opened, so it is already in the store when
            // the report page is requested. It is keyed with the current module ID.
            ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlc);

            // Module 17 uses a different report page; every other module ID uses the
            // UgyfelTorzslap report. Both open at 1000 by 670 with the same flags.
            if (MyMasterPage.getModulID() != 17)
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else
            {
                PageAndBrowserFunctions.popupNewPage(Page, "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
        }

        /// <summary>
        /// Lists next reviews due from the first day of the current month to the last day of the
        /// next month. For a run on any day in March, the window is 1 March to 30 April:
        /// AddMonths(2) gives 1 May and AddDays(-1) steps back one day. Only admissions of the
        /// current module are included.
        /// </summary>
        private void PrintKovFelulvizsg(object sender, EventArgs e)
        {
            SqlCommand sqlc = new SqlCommand();
            // The E2 self-join keeps only the review with the latest datum for each admission. An
            // admission with no review still appears, with '?' placeholders. CASE maps
            // DONTES_TIPUSA 'M' and 'T' to their labels and picks the matching date, and style 102
            // formats dates as yyyy.mm.dd. The module ID and the two dates are inserted by
            // string.Format; the dots in "yyyy.MM.dd" are literal characters in a custom date
            // format.
            sqlc.CommandText = string.Format(@"
				SELECT row_number() over (order by EF.Rovidnev,KovFelulVizsg,U.UgyfelNev) as rank,U.UgyfelNev,EF.Rovidnev
					,ISNULL(convert(VARCHAR(10),KovFelulVizsg,102),'?') AS KovFelulVizsg
					,ISNULL(convert(VARCHAR(10),E.Datum,102),'?') AS FelulVizsgDate
					,ISNULL(DV.DolgozoNev,'?') AS Vegezte 
					,CASE WHEN E.DONTES_TIPUSA IS NULL THEN '?'
						WHEN E.DONTES_TIPUSA='M' THEN 'Megszüntető'
						WHEN E.DONTES_TIPUSA='T' THEN 'Továbbfolyósító'
						ELSE '?'
					END AS Dontes
					,CASE WHEN E.DONTES_TIPUSA IS NULL THEN '?'
						WHEN E.DONTES_TIPUSA='M' THEN convert(VARCHAR(10),E.MegszDatum,102)
						WHEN E.DONTES_TIPUSA='T' THEN convert(VARCHAR(10),E.TovabbDatum,102)
						ELSE '?'
					END AS DOntesDatum
					,ISNULL(MO.MegszuntetesOka,'') AS MegszuntetesOka
				FROM EllFelvetel F
				LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.UgyfelID
				LEFT OUTER JOIN EllFelulvizsgalat E ON F.FelvetelID=E.FelvetelID 
				LEFT OUTER JOIN EllFelulvizsgalat E2 ON F.FelvetelID=E2.FelvetelID AND E2.datum>E.datum
				LEFT OUTER JOIN EllMegszuntetesOka MO ON MO.MegszOkaID=E.MegszOkaID
				LEFT OUTER JOIN Dolgozo DV ON E.VegezteDolgozoID=DV.DolgozoID
				LEFT OUTER JOIN Dolgozo DE ON E.EllenorDolgozoID=DE.DolgozoID
				LEFT OUTER JOIN Ellforma EF ON EF.EllformaID=F.EllFormaID
				WHERE F.ModulID={0} AND KovFelulVizsg IS NOT NULL AND KovFelulVizsg BETWEEN '{1}' AND '{2}' AND E2.FelvetelID IS NULL", MyMasterPage.getModulID(), (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)).ToString("yyyy.MM.dd"), (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(2).AddDays(-1)).ToString("yyyy.MM.dd"));
            // Stored under the current module ID before the generic report popup opens, in the
            // same order as in PrintRegistrationPage.
            ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlc);
            PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/Common/report/KovFelulvizsgReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);

        }
    }
}
