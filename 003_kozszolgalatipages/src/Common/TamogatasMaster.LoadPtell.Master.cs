/*
 * Sets which controls on the master page can be used, from the "Ready" status in one data row.
 * Every call first turns on the "Megszunt" checkbox and the button sets of the "Szunet" and
 * "EllFelulvizsgalat" template controls. Then, depending on a shortened form of the status, it
 * turns some of them off again. So the result depends only on the row passed in, not on what an
 * earlier row left behind. When the database type is 1 and the session's connected settlement is
 * one of the listed names, the status is ignored and everything stays enabled.
 */
using System;
using System.Data;
using System.Web.UI;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : MasterPage
    {
        /// <summary>
        /// The row must have a "Ready" column; otherwise the DataRow indexer throws before any
        /// control is touched. The method returns nothing and works only through the enabled state
        /// of the three controls and, for admins, a tooltip.
        /// </summary>
        private void LoadPtell(DataRow dr)
        {
            // A database null in "Ready" comes back as DBNull, and its ToString gives an empty
            // string. An empty status matches no case in the switches below, so all three controls
            // stay enabled. Numeric columns are turned into their digit text here, for example
            // 1207 becomes "1207".
            string sPugyAllapot = dr["Ready"].ToString();
            // The tooltip gets the raw status before it is shortened, so an admin sees "1207"
            // rather than "7". For non-admins the tooltip is not set here, so it keeps whatever
            // value it already had.
            if (WinIKSZ.IsAdminStatic(Page))
            {
                InputTextSimpleEllatasAzon.ToolTip = $"Ready: {sPugyAllapot}";
            }
            // These three enables must run before the status switch, because the switch only ever
            // disables. Without this reset, a control disabled while loading one row would stay
            // disabled for a later row whose status allows it.
            GraphicalCheckBoxMegszunt.Enabled = true;
            TempControlSzunet.setButtonsEnabledProperty(true);
            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true);

            // A missing session entry becomes an empty string. An empty string matches none of the
            // listed names, so that case takes the status-based path below.
            string sTelCode = (Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString();
            // Only database type 1 looks at the settlement list. Any other type goes straight to
            // the status handling in the outer else branch.
            if (MyMasterPage.getDBTipus() == 1)
            {
                // This is an exact, case-sensitive string comparison against fixed names, with no
                // trimming. For a match the block is empty, so the checkbox and both button sets
                // keep the enabled state set above, whatever the status value.
                if (sTelCode == "Csenger" || sTelCode == "Csengersima" || sTelCode == "Csengerújfalu" || sTelCode == "Komlódtótfalu" || sTelCode == "Pátyod" || sTelCode == "Porcsalma" || sTelCode == "Szamosangyalos" || sTelCode == "Szamosbecs" || sTelCode == "Szamostatárfalva" || sTelCode == "Tyukod" || sTelCode == "Ura" || sTelCode == "Szorgalmatos" || sTelCode == "Tiszadada" || sTelCode == "Tiszadob" || sTelCode == "Tiszaeszlár" || sTelCode == "Tiszalök" || sTelCode == "Tiszavasvári" || sTelCode == "Balsa" || sTelCode == "Buj" || sTelCode == "Gávavencsellő" || sTelCode == "Ibrány" || sTelCode == "Nagyhalász" || sTelCode == "Paszab" || sTelCode == "Tiszabercel" || sTelCode == "Tiszatelek" || sTelCode == "Baktalórántháza" || sTelCode == "Besenyőd" || sTelCode == "Laskod" || sTelCode == "Levelek" || sTelCode == "Magy" || sTelCode == "Nyíribrony" || sTelCode == "Nyírjákó" || sTelCode == "Nyírkércs" || sTelCode == "Ófehértó" || sTelCode == "Petneháza" || sTelCode == "Ramocsaháza" || sTelCode == "Rohod" || sTelCode == "Botpalád" || sTelCode == "Cégénydányád" || sTelCode == "Csaholc" || sTelCode == "Császló" || sTelCode == "Csegöld" || sTelCode == "Darnó" || sTelCode == "Fehérgyarmat" || sTelCode == "Fülesd" || sTelCode == "Gacsály" || sTelCode == "Garbolc" || sTelCode == "Gyügye" || sTelCode == "Hermánszeg" || sTelCode == "Jánkmajtis" || sTelCode == "Kérsemjén" || sTelCode == "Kisar" || sTelCode == "Kishódos" || sTelCode == "Kisnamény" || sTelCode == "Kispalád" || sTelCode == "Kisszekeres" || sTelCode == "Kölcse" || sTelCode == "Kömörő" || sTelCode == "Magosliget" || sTelCode == "Mánd" || sTelCode == "Méhtelek" || sTelCode == "Milota" || sTelCode == "Nábrád" || sTelCode == "Nagyar" || sTelCode == "Nagyhódos" || sTelCode == "Nagyszekeres" || sTelCode == "Nemesborzova" || sTelCode == "Olcsvaapáti" || sTelCode == "Panyola" || sTelCode == "Penyige" || sTelCode == "Rozsály" || sTelCode == "Sonkád" || sTelCode == "Szamossályi" || sTelCode == "Szamosújlak" || sTelCode == "Szatmárcseke" || sTelCode == "Tiszabecs" || sTelCode == "Tiszakóród" || sTelCode == "Tisztaberek" || sTelCode == "Tivadar" || sTelCode == "Tunyogmatolcs" || sTelCode == "Túristvándi" || sTelCode == "Túrricse" || sTelCode == "Uszka" || sTelCode == "Vámosoroszi" || sTelCode == "Zajta" || sTelCode == "Zsarolyán" || sTelCode == "Apagy" || sTelCode == "Kálmánháza" || sTelCode == "Kótaj" || sTelCode == "Nagycserkesz" || sTelCode == "Napkor" || sTelCode == "Nyíregyháza" || sTelCode == "Nyírpazony" || sTelCode == "Nyírtelek" || sTelCode == "Nyírtura" || sTelCode == "Rakamaz" || sTelCode == "Sényő" || sTelCode == "Szabolcs" || sTelCode == "Timár" || sTelCode == "Tiszanagyfalu" || sTelCode == "Újfehértó" || sTelCode == "Berkesz" || sTelCode == "Beszterec" || sTelCode == "Demecser" || sTelCode == "Kék" || sTelCode == "Nyírbogdány" || sTelCode == "Nyírtét" || sTelCode == "Székely" || sTelCode == "Tiszarád" || sTelCode == "Vasmegyer" || sTelCode == "Gégény" || sTelCode == "Kemecse" || sTelCode == "Benk" || sTelCode == "Eperjeske" || sTelCode == "Győröcske" || sTelCode == "Komoró" || sTelCode == "Mándok" || sTelCode == "Tiszabezdéd" || sTelCode == "Tiszamogyorós" || sTelCode == "Tiszaszentmárton" || sTelCode == "Tuzsér" || sTelCode == "Záhony" || sTelCode == "Zsurk" || sTelCode == "Aranyosapáti" || sTelCode == "Barabás" || sTelCode == "Beregdaróc" || sTelCode == "Beregsurány" || sTelCode == "Csaroda" || sTelCode == "Gelénes" || sTelCode == "Gemzse" || sTelCode == "Gulács" || sTelCode == "Gyüre" || sTelCode == "Hetefejércse" || sTelCode == "Ilk" || sTelCode == "Jánd" || sTelCode == "Kisvarsány" || sTelCode == "Lónya" || sTelCode == "Márokpapi" || sTelCode == "Mátyus" || sTelCode == "Nagyvarsány" || sTelCode == "Nyírmada" || sTelCode == "Olcsva" || sTelCode == "Pusztadobos" || sTelCode == "Tarpa" || sTelCode == "Tákos" || sTelCode == "Tiszaadony" || sTelCode == "Tiszakerecseny" || sTelCode == "Tiszaszalka" || sTelCode == "Tiszavid" || sTelCode == "Vámosatya" || sTelCode == "Vásárosnamény" || sTelCode == "Ajak" || sTelCode == "Anarcs" || sTelCode == "Dombrád" || sTelCode == "Döge" || sTelCode == "Fényeslitke" || sTelCode == "Gyulaháza" || sTelCode == "Jéke" || sTelCode == "Kékcse" || sTelCode == "Lövőpetri" || sTelCode == "Mezőladány" || sTelCode == "Nyírkarász" || sTelCode == "Nyírlövő" || sTelCode == "Nyírtass" || sTelCode == "Pap" || sTelCode == "Pátroha" || sTelCode == "Rétközberencs" || sTelCode == "Szabolcsbáka" || sTelCode == "Szabolcsveresmart" || sTelCode == "Tiszakanyár" || sTelCode == "Tornyospálca" || sTelCode == "Újdombrád" || sTelCode == "Újkenéz" || sTelCode == "Mátészalka" || sTelCode == "Fábiánháza" || sTelCode == "Fülpösdaróc" || sTelCode == "Győrtelek" || sTelCode == "Hodász" || sTelCode == "Jármi" || sTelCode == "Kántorjánosi" || sTelCode == "Kocsord" || sTelCode == "Mérk" || sTelCode == "Nagydobos" || sTelCode == "Nagyecsed" || sTelCode == "Nyírcsaholy" || sTelCode == "Nyírkáta" || sTelCode == "Nyírmeggyes" || sTelCode == "Nyírparasznya" || sTelCode == "Ópályi" || sTelCode == "Ököritófülpös" || sTelCode == "Őr" || sTelCode == "Papos" || sTelCode == "Rápolt" || sTelCode == "Szamoskér" || sTelCode == "Szamosszeg" || sTelCode == "Tiborszállás" || sTelCode == "Vaja" || sTelCode == "Vállaj" || sTelCode == "Balkány" || sTelCode == "Biri" || sTelCode == "Bököny" || sTelCode == "Érpatak" || sTelCode == "Geszteréd" || sTelCode == "Kállósemjén" || sTelCode == "Nagykálló" || sTelCode == "Szakoly" || sTelCode == "Bátorliget" || sTelCode == "Encsencs" || sTelCode == "Kisléta" || sTelCode == "Máriapócs" || sTelCode == "Nyírbátor" || sTelCode == "Nyírbéltek" || sTelCode == "Nyírbogát" || sTelCode == "Nyírcsászári" || sTelCode == "Nyírderzs" || sTelCode == "Nyírgelse" || sTelCode == "Nyírgyulaj" || sTelCode == "Nyírlugos" || sTelCode == "Nyírmihálydi" || sTelCode == "Nyírpilis" || sTelCode == "Nyírvasvári" || sTelCode == "Ömböly" || sTelCode == "Penészlek" || sTelCode == "Piricse" || sTelCode == "Pócspetri" || sTelCode == "Terem" || sTelCode == "Hajdúböszörmény" || sTelCode == "Hajdúdorog" || sTelCode == "Balmazújváros" || sTelCode == "Egyek" || sTelCode == "Hortobágy" || sTelCode == "Tiszacsege" || sTelCode == "Újszentmargita" || sTelCode == "Álmosd" || sTelCode == "Bagamér" || sTelCode == "Fülöp" || sTelCode == "Nyíracsád" || sTelCode == "Nyíradony" || sTelCode == "Nyírábrány" || sTelCode == "Nyírmártonfalva" || sTelCode == "Újléta" || sTelCode == "Vámospércs" || sTelCode == "Tamásipuszta" || sTelCode == "Aradványpuszta" || sTelCode == "Derecske" || sTelCode == "Esztár" || sTelCode == "Hajdúbagos" || sTelCode == "Hosszúpályi" || sTelCode == "Kokad" || sTelCode == "Konyár" || sTelCode == "Létavértes" || sTelCode == "Mikepércs" || sTelCode == "Monostorpályi" || sTelCode == "Pocsaj" || sTelCode == "Sáránd" || sTelCode == "Tépe" || sTelCode == "Kismarja" || sTelCode == "Hajdúböszörmény" || sTelCode == "Hajdúdorog" || sTelCode == "Folyás" || sTelCode == "Görbeháza" || sTelCode == "Hajdúnánás" || sTelCode == "Polgár" || sTelCode == "Tiszagyulaháza" || sTelCode == "Újtikos" || sTelCode == "Bocskaikert" || sTelCode == "Hajdúhadház" || sTelCode == "Téglás" || sTelCode == "Báránd" || sTelCode == "Bihardancsháza" || sTelCode == "Biharnagybajom1" || sTelCode == "Bihartorda" || sTelCode == "Földes" || sTelCode == "Kaba" || sTelCode == "Nagyrábé" || sTelCode == "Püspökladány" || sTelCode == "Sáp" || sTelCode == "Sárrétudvari" || sTelCode == "Szerep" || sTelCode == "Tetétlen" || sTelCode == "Biharnagybajom2" || sTelCode == "Biharnagybajom3" || sTelCode == "Biharnagybajom4" || sTelCode == "Biharnagybajom5" || sTelCode == "Ebes" || sTelCode == "Hajdúszoboszló" || sTelCode == "Hajdúszovát" || sTelCode == "Nagyhegyes" || sTelCode == "Nádudvar1" || sTelCode == "Nádudvar2" || sTelCode == "Nádudvar3" || sTelCode == "Nádudvar" || sTelCode == "Ártánd" || sTelCode == "Bakonszeg" || sTelCode == "Bedő" || sTelCode == "Berekböszörmény" || sTelCode == "Berettyóújfalu" || sTelCode == "Biharkeresztes" || sTelCode == "Bojt" || sTelCode == "Csökmő" || sTelCode == "Darvas" || sTelCode == "Furta" || sTelCode == "Gáborján" || sTelCode == "Hencida" || sTelCode == "Komádi" || sTelCode == "Körösszakál" || sTelCode == "Körösszegapáti" || sTelCode == "Magyarhomorog" || sTelCode == "Mezőpeterd" || sTelCode == "Mezősas" || sTelCode == "Nagykereki1" || sTelCode == "Szentpéterszeg" || sTelCode == "Told" || sTelCode == "Újiráz" || sTelCode == "Váncsod" || sTelCode == "Vekerd" || sTelCode == "Zsáka")
                {

                }
                else
                {
                    if (sPugyAllapot != null)
                    {
                        // Only the last two characters decide the case. For example "1207" gives
                        // "07", then "7". "310" gives "10", which stays "10". "102" gives "02",
                        // then "2". "100" gives "00", which trims to an empty string and falls to
                        // the default case.
                        if (sPugyAllapot.Length > 2)
                        {
                            sPugyAllapot = sPugyAllapot.Substring(sPugyAllapot.Length - 2, 2);
                            sPugyAllapot = sPugyAllapot.TrimStart('0');
                        }
                        else if (sPugyAllapot.Length > 1)
                        {
                            // A two-character status loses its leading zero, so "07" gives "7" and
                            // "10" stays "10". A one-character status is used unchanged.
                            sPugyAllapot = sPugyAllapot.TrimStart('0');
                        }

                        // Each case only disables controls; none of them re-enables anything. A
                        // status with no case leaves the state set at the top of the method.
                        switch (sPugyAllapot)
                        {
                            // Statuses "2", "3" and "10" turn off the checkbox and the
                            // EllFelulvizsgalat buttons but leave the Szunet buttons enabled.
                            case "2":
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                break;
                            case "3":
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                break;
                            // Statuses "4", "5" and "6" turn off the checkbox and the Szunet
                            // buttons but leave the EllFelulvizsgalat buttons enabled.
                            case "4":
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            case "5":
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            case "6":
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            // Statuses "7" and "8" are the only cases that keep the checkbox
                            // enabled while turning off both button sets.
                            case "7":
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            case "8":
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                TempControlSzunet.setButtonsEnabledProperty(false);
                                break;
                            // "10" can only be reached from a status of two or more characters
                            // ending in "10", because shortening keeps two digits.
                            case "10":
                                GraphicalCheckBoxMegszunt.Enabled = false;
                                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                                break;
                            // Any other value, such as "1", "9", an empty string, or a non-numeric
                            // ending like "AB", leaves all three controls enabled.
                            default:
                                break;
                        }
                    }
                }
            }
            else
            {
                // For database types other than 1 this branch repeats the same shortening and the
                // same status mapping as the branch above. If the mapping is changed in one place
                // and not the other, the two database types will behave differently for the same
                // status.
                if (sPugyAllapot != null)
                {
                    // The shortening works as above: keep the last two characters of a longer
                    // status, then drop leading zeros. For example "2005" gives "05", then "5",
                    // which disables the checkbox and the Szunet buttons.
                    if (sPugyAllapot.Length > 2)
                    {
                        sPugyAllapot = sPugyAllapot.Substring(sPugyAllapot.Length - 2, 2);
                        sPugyAllapot = sPugyAllapot.TrimStart('0');
                    }
                    else if (sPugyAllapot.Length > 1)
                    {
                        // A two-character status only loses its leading zeros, so "08" gives "8"
                        // and "00" gives an empty string. A one-character status is used as it is.
                        sPugyAllapot = sPugyAllapot.TrimStart('0');
                    }

                    // The cases are the same as in the database-type-1 branch. Statuses "2", "3"
                    // and "10" disable the checkbox and the EllFelulvizsgalat buttons. Statuses
                    // "4", "5" and "6" disable the checkbox and the Szunet buttons. Statuses "7"
                    // and "8" disable both button sets.
                    switch (sPugyAllapot)
                    {
                        case "2":
                            GraphicalCheckBoxMegszunt.Enabled = false;
                            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                            break;
                        case "3":
                            GraphicalCheckBoxMegszunt.Enabled = false;
                            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                            break;
                        case "4":
                            GraphicalCheckBoxMegszunt.Enabled = false;
                            TempControlSzunet.setButtonsEnabledProperty(false);
                            break;
                        case "5":
                            GraphicalCheckBoxMegszunt.Enabled = false;
                            TempControlSzunet.setButtonsEnabledProperty(false);
                            break;
                        case "6":
                            GraphicalCheckBoxMegszunt.Enabled = false;
                            TempControlSzunet.setButtonsEnabledProperty(false);
                            break;
                        // Here too the checkbox stays enabled for "7" and "8", because of the
                        // reset at the start of the method.
                        case "7":
                            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                            TempControlSzunet.setButtonsEnabledProperty(false);
                            break;
                        case "8":
                            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                            TempControlSzunet.setButtonsEnabledProperty(false);
                            break;
                        case "10":
                            GraphicalCheckBoxMegszunt.Enabled = false;
                            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                            break;
                        // Statuses with no case, including the empty string produced from "00" or
                        // a database null, keep every control enabled.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
