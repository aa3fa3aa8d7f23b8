/*
 * Builds the SQL text behind the page's tabular lists. getWhere reads the filter controls of each
 * visible filter panel and turns each filled field into an AND condition on fixed table aliases
 * (BL, U, PA, BA, BD, BH, bk). sqlText and sqlNumber prepare user input for splicing into that
 * text. TablazatExportClick picks a FROM/JOIN/ORDER BY template by the selected list type and
 * appends getWhere's output, passing an alias override or leading conditions where the template
 * needs them. It then hands the finished fragment to Levalogat, so a condition on an alias only
 * works when the chosen template defines that alias.
 */
using AjaxControlToolkit;
using BelneDex;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.WinIKSZ_BerLak.Listazas.Listak;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : Page
    {
        /// <summary>
        /// Returns either an empty string or "WHERE ..." text. pluswhere becomes the start of the
        /// condition list, so it is written without a leading AND. lakasPrefix replaces the default
        /// PA alias in those application-panel conditions that format the alias in. Each panel's
        /// block runs only when that panel is visible, so a hidden panel contributes nothing even
        /// if its controls still hold values.
        /// </summary>
        string getWhere(string lakasPrefix = null, string pluswhere = null)
        {
            string where = pluswhere ?? "";
            // For the other-list type, one radio choice short-circuits everything: it returns a
            // fixed condition and ignores pluswhere and every panel.
            if (SelectedListType.Equals(ListType.Egyeb))
            {
                if (RadioButtonListListType.SelectedValue.Equals("Bérlőtársi szerződéssel nem rendelkező tagok"))
                {
                    return "WHERE Szerzodes=0";
                }
            }
            //lakások szűrés
            if (PanelLakasAdatok.Visible)
            {

                // Dropdown filters test SelectedIndex > 0, so the first item acts as "no filter"
                // and its value is never used.
                if (InputDropDownSimpleAktivitas.SelectedIndex > 0)
                {
                    where += string.Format(" AND BL.Aktivitas={0}", sqlNumber(InputDropDownSimpleAktivitas.Value));
                }
                if (InputDropDownSimpleAllapotID.SelectedIndex > 0)
                {
                    where += string.Format(" AND BL.AllapotID={0}", sqlNumber(InputDropDownSimpleAllapotID.Value));
                }
                if (InputDropDownSimpleTipus.SelectedIndex > 0)
                {
                    where += string.Format(" AND BL.Tipus={0}", sqlNumber(InputDropDownSimpleTipus.Value));
                }
                if (InputDropDownSimpleKomfortfokozat.SelectedIndex > 0)
                {
                    where += string.Format(" AND BL.Komfortfokozat={0}", sqlNumber(InputDropDownSimpleKomfortfokozat.Value));
                }
                // Text filters apply on any non-empty text. The lower and upper area bounds are
                // independent, so either may be set alone to get an open-ended range.
                if (InputTextSimpleAlapteruletTol.Text.Length > 0)
                {
                    where += string.Format(" AND BL.Alapterulet>={0}", sqlNumber(InputTextSimpleAlapteruletTol.Text));
                }
                if (InputTextSimpleAlapteruletIg.Text.Length > 0)
                {
                    where += string.Format(" AND BL.Alapterulet<={0}", sqlNumber(InputTextSimpleAlapteruletIg.Text));
                }
                if (InputTextSimpleSzobaszam.Text.Length > 0)
                {
                    where += string.Format(" AND BL.Szobaszam={0}", sqlNumber(InputTextSimpleSzobaszam.Text));
                }
                if (InputTextFelSzobaSzam.Text.Length > 0)
                {
                    where += string.Format(" AND BL.FelSzobaSzam={0}", sqlNumber(InputTextFelSzobaSzam.Text));
                }
                // TextId holds the id picked through the pairs button, so the street filter
                // compares UtcaID rather than the street name.
                if (InputPairsButtonUtcaNev.TextId.Length > 0)
                {
                    where += string.Format(" AND BL.UtcaID={0}", sqlNumber(InputPairsButtonUtcaNev.TextId));
                }
                if (InputTextSimpleHazSz.Text.Length > 0)
                {
                    where += string.Format(" AND BL.HazSz='{0}'", sqlText(InputTextSimpleHazSz.Text));
                }
                if (InputTextSimpleEpulet.Text.Length > 0)
                {
                    where += string.Format(" AND BL.Epulet='{0}'", sqlText(InputTextSimpleEpulet.Text));
                }
                if (InputTextSimpleHelyrajziszam.Text.Length > 0)
                {
                    where += string.Format(" AND BL.Helyrajziszam='{0}'", sqlText(InputTextSimpleHelyrajziszam.Text));
                }

                // Each ticked utility adds its own LIKE condition, so a flat must contain all
                // ticked ones. The pattern needs a comma on both sides of the value: value 3
                // matches a stored ",1,3,5," but not ",13,".
                foreach (ListItem kozmuvek in CheckBoxListKozmuvek.Items)
                {
                    if (kozmuvek.Selected)
                    {
                        where += string.Format(" AND Kozmuvek LIKE '%,{0},%'", sqlText(kozmuvek.Value));
                    }
                }
            }
            //bérlő szűrés
            if (PanelBerloAdatok.Visible)
            {

                if (InputPairsButtonUgyfelID.TextId.Length > 0)
                {
                    where += string.Format(" AND U.UgyfelID={0}", sqlNumber(InputPairsButtonUgyfelID.TextId));
                }
                // Compares U.SzulIdo with the control's text as a quoted literal, an exact match
                // rather than a range.
                if (InputDateIktatasDatum.Text.Length > 0)
                {
                    where += string.Format(" AND U.SzulIdo='{0}'", sqlText(InputDateIktatasDatum.Text));
                }
                if (InputDropDownSimpleNeme.SelectedIndex > 0)
                {
                    where += string.Format(" AND U.Neme={0}", sqlNumber(InputDropDownSimpleNeme.Value));
                }
            }
            //pályázat szűrés
            if (PanelPalyazatAdatok.Visible)
            {
                // An empty "from" value means no range was chosen. The application's posting and
                // expiry dates and the chosen span go to dbo.IsSameInterval, and rows are kept
                // where it returns 1. An empty upper bound is replaced by a far-future literal so
                // the range stays open. The alias in {2} is lakasPrefix, or PA when none is given.
                if (DateKiiras.getDatumFromValue() != "")
                {
                    where += string.Format(" AND dbo.IsSameInterval({2}.KiirasDatum,{2}.LejaratDatum,'{0}','{1}')=1 ",
                        sqlText(DateKiiras.getDatumFromValue()),
                        String.IsNullOrEmpty(DateKiiras.getDatumToValue()) ? "2099.12.31" : sqlText(DateKiiras.getDatumToValue()),
                        lakasPrefix ?? "PA"
                        );
                }
                // The filing number is an exact, quoted match on the prefixed application alias.
                if (InputTextSimpleIktatoszam.Text.Length > 0)
                {
                    where += string.Format(" AND {1}.IktatoSzam='{0}'", sqlText(InputTextSimpleIktatoszam.Text), lakasPrefix ?? "PA");
                }
                // The case handler filter also goes through the prefix, unlike the rental-panel
                // handler filter further down, which always uses BA.
                if (InputDropDownSimpleUgyintezoID.SelectedIndex > 0)
                {
                    where += string.Format(" AND {1}.UgyintezoID={0}", sqlNumber(InputDropDownSimpleUgyintezoID.Value), lakasPrefix ?? "PA");
                }
                // The tri-state box maps to three behaviours: Checked keeps states E, L, M, N;
                // Unchecked keeps everything else; Null adds nothing. ISNULL turns a missing state
                // into Q, which is in neither set, so records without a state are kept only by
                // Unchecked.
                if (GraphicalCheckBoxElbiralt.CheckState.Equals(CheckState.Checked))
                {
                    where += string.Format(" AND ISNULL(BA.EljarasAllapot,'Q') IN ('E','L','M','N') ");
                }
                else if (GraphicalCheckBoxElbiralt.CheckState.Equals(CheckState.Unchecked))
                {
                    where += string.Format(" AND ISNULL(BA.EljarasAllapot,'Q') NOT IN ('E','L','M','N') ");
                }
                // Checked keeps E, L and M, while Unchecked keeps only N. A missing state (mapped
                // to Q) or any other state is dropped in both checked cases.
                if (GraphicalCheckBoxNyertes.CheckState.Equals(CheckState.Checked))
                {
                    where += string.Format(" AND ISNULL(BA.EljarasAllapot,'Q') IN ('E','L','M') ");
                }
                else if (GraphicalCheckBoxNyertes.CheckState.Equals(CheckState.Unchecked))
                {
                    where += string.Format(" AND ISNULL(BA.EljarasAllapot,'Q') IN ('N') ");
                }
                // The title filter tests the prefixed application alias.
                if (InputDropDownSimplePalyJogcim.SelectedIndex > 0)
                {
                    where += string.Format(" AND {1}.JogcimID={0}", sqlNumber(InputDropDownSimplePalyJogcim.Value), lakasPrefix ?? "PA");
                }
                // The eligibility filter here always tests BA, not the prefixed alias.
                if (InputDropDownSimplePalyJogosultsag.SelectedIndex > 0)
                {
                    where += string.Format(" AND BA.JogosultsagID={0}", sqlNumber(InputDropDownSimplePalyJogosultsag.Value));
                }
            }
            //berlemény szűrés
            if (PanelBerlemenyAdatok.Visible)
            {
                // Requires a start date on the rental. A missing end date is replaced by the
                // far-future literal, so ongoing rentals overlap any later range.
                if (DateBerles.getDatumFromValue() != "")
                {
                    where += string.Format(" AND BA.BerlesDatum IS NOT NULL AND dbo.IsSameInterval(BA.BerlesDatum,ISNULL(BA.BerlesVege,'2099.12.31'),'{0}','{1}')=1 "
                        , sqlText(DateBerles.getDatumFromValue()), String.IsNullOrEmpty(DateBerles.getDatumToValue()) ? "2099.12.31" : sqlText(DateBerles.getDatumToValue()));
                }
                // Rental-panel dropdowns all test columns on BA.
                if (InputDropDownSimpleUgyintezoBerlemeny.SelectedIndex > 0)
                {
                    where += string.Format(" AND BA.UgyintezoID={0}", sqlNumber(InputDropDownSimpleUgyintezoBerlemeny.Value));
                }
                if (InputDropDownSimpleJogcimID.SelectedIndex > 0)
                {
                    where += string.Format(" AND BA.JogcimID={0}", sqlNumber(InputDropDownSimpleJogcimID.Value));
                }
                if (InputDropDownSimpleJogosultsagID.SelectedIndex > 0)
                {
                    where += string.Format(" AND BA.JogosultsagID={0}", sqlNumber(InputDropDownSimpleJogosultsagID.Value));
                }
                // BETWEEN is inclusive at both ends, and a null review date is excluded
                // explicitly.
                if (DateFelulv.getDatumFromValue() != "")
                {
                    where += string.Format(" AND BA.KovFelulVizsg IS NOT NULL AND BA.KovFelulVizsg BETWEEN '{0}' AND '{1}' "
                        , sqlText(DateFelulv.getDatumFromValue()), String.IsNullOrEmpty(DateFelulv.getDatumToValue()) ? "2099.12.31" : sqlText(DateFelulv.getDatumToValue()));
                }
                // The chosen state also decides which set of decision columns the number,
                // issue-date and effective-date filters hit. N uses the ElutHat columns, M uses
                // the MegszHat columns, and any other state uses the MegallHat columns.
                if (InputDropDownSimpleEljarasAllapot.SelectedIndex > 0)
                {
                    where += string.Format(" AND BA.EljarasAllapot='{0}'", sqlText(InputDropDownSimpleEljarasAllapot.Value));
                    if (InputDropDownSimpleEljarasAllapot.Value == "N")
                    {
                        if (InputTextSimpleHatarozatSzam.Text.Length > 0)
                        {
                            where += string.Format(" AND BA.ElutHatSzam='{0}'", sqlText(InputTextSimpleHatarozatSzam.Text));
                        }
                        if (DatumValasztoControlKelte.getDatumFromValue() != "")
                        {
                            where += string.Format(" AND BA.ElutHatKelte BETWEEN '{0}' AND '{1}' "
                                , sqlText(DatumValasztoControlKelte.getDatumFromValue()),
                                String.IsNullOrEmpty(DatumValasztoControlKelte.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlKelte.getDatumToValue()));
                        }
                        if (DatumValasztoControlJogero.getDatumFromValue() != "")
                        {
                            where += string.Format(" AND BA.ElutHatJogero BETWEEN '{0}' AND '{1}' "
                                , sqlText(DatumValasztoControlJogero.getDatumFromValue()),
                                String.IsNullOrEmpty(DatumValasztoControlJogero.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlJogero.getDatumToValue()));
                        }
                        // The reason filter exists only in the N and M branches. For any other
                        // state the reason dropdown is ignored.
                        if (InputDropDownSimpleOka.SelectedIndex > 0)
                        {
                            where += string.Format(" AND BA.ElutasitasOkID={0}", sqlNumber(InputDropDownSimpleOka.Value));
                        }
                    }
                    else if (InputDropDownSimpleEljarasAllapot.Value == "M")
                    {
                        if (InputTextSimpleHatarozatSzam.Text.Length > 0)
                        {
                            where += string.Format(" AND BA.MegszHatSzam='{0}'", sqlText(InputTextSimpleHatarozatSzam.Text));
                        }
                        if (DatumValasztoControlKelte.getDatumFromValue() != "")
                        {
                            where += string.Format(" AND BA.MegszHatKelte BETWEEN '{0}' AND '{1}' "
                                , sqlText(DatumValasztoControlKelte.getDatumFromValue()),
                                String.IsNullOrEmpty(DatumValasztoControlKelte.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlKelte.getDatumToValue()));
                        }
                        if (DatumValasztoControlJogero.getDatumFromValue() != "")
                        {
                            where += string.Format(" AND BA.MegszHatJogero BETWEEN '{0}' AND '{1}' "
                                , sqlText(DatumValasztoControlJogero.getDatumFromValue()),
                                String.IsNullOrEmpty(DatumValasztoControlJogero.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlJogero.getDatumToValue()));
                        }
                        if (InputDropDownSimpleOka.SelectedIndex > 0)
                        {
                            where += string.Format(" AND BA.MegszOkID={0}", sqlNumber(InputDropDownSimpleOka.Value));
                        }
                    }
                    else
                    {
                        if (InputTextSimpleHatarozatSzam.Text.Length > 0)
                        {
                            where += string.Format(" AND BA.MegallHatSzam='{0}'", sqlText(InputTextSimpleHatarozatSzam.Text));
                        }
                        if (DatumValasztoControlKelte.getDatumFromValue() != "")
                        {
                            where += string.Format(" AND BA.MegallHatKelte BETWEEN '{0}' AND '{1}' "
                                , sqlText(DatumValasztoControlKelte.getDatumFromValue()),
                                String.IsNullOrEmpty(DatumValasztoControlKelte.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlKelte.getDatumToValue()));
                        }
                        if (DatumValasztoControlJogero.getDatumFromValue() != "")
                        {
                            where += string.Format(" AND BA.MegallHatJogero BETWEEN '{0}' AND '{1}' "
                                , sqlText(DatumValasztoControlJogero.getDatumFromValue()),
                                String.IsNullOrEmpty(DatumValasztoControlJogero.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlJogero.getDatumToValue()));
                        }
                    }
                }
                // The dropdown value is compared numerically with BA.Hatarozott.
                if (InputDropDownTrasportType.SelectedIndex > 0)
                {
                    where += string.Format(" AND BA.Hatarozott={0}", sqlNumber(InputDropDownTrasportType.Value));
                }
                // The outstanding deposit is computed in SQL. If ReszletFizetes is 0, the whole
                // EloirtOvadek is owed until BefizetesKelte is set, and then nothing is owed.
                // Otherwise it is EloirtOvadek minus the sum of payments linked through this
                // rental's BerLakOvadekEloiras rows, with no payments counting as 0. Example:
                // 100000 prescribed in instalments, with 30000 and 20000 paid, leaves 50000 > 0,
                // so Checked keeps the row. Unchecked keeps only rows where the result is exactly
                // 0; both states require EloirtOvadek to be present.
                if (GraphicalCheckBoxOvadekHatralek.CheckState.Equals(CheckState.Checked))
                {
                    where += string.Format(" AND BA.EloirtOvadek IS NOT NULL\r\n" +
                        @"                        AND ISNULL(CASE WHEN ba.ReszletFizetes=0
                             THEN CASE WHEN ba.BefizetesKelte IS NULL THEN ba.EloirtOvadek ELSE 0 END
                             ELSE ba.EloirtOvadek-ISNULL( (SELECT SUM(VF.OSSZEG) FROM BerLakOvadekEloiras oe 
                                LEFT OUTER JOIN BerLakOvadek VF ON VF.OvadekEloirasID=oe.ID
                                WHERE oe.BerbeAdasID=ba.ID),0)
                             END,0)>0");
                }
                else if (GraphicalCheckBoxOvadekHatralek.CheckState.Equals(CheckState.Unchecked))
                {
                    where += string.Format(" AND (BA.EloirtOvadek IS NOT NULL\r\n" +
                        @"                        AND ISNULL(CASE WHEN ba.ReszletFizetes=0
                             THEN CASE WHEN ba.BefizetesKelte IS NULL THEN ba.EloirtOvadek ELSE 0 END
                             ELSE ba.EloirtOvadek-ISNULL( (SELECT SUM(VF.OSSZEG) FROM BerLakOvadekEloiras oe 
                                LEFT OUTER JOIN BerLakOvadek VF ON VF.OvadekEloirasID=oe.ID
                                WHERE oe.BerbeAdasID=ba.ID),0)
                             END,0)=0)");
                }
                // A Null state adds no filter. Otherwise Checked matches JogcimNelkuli=1 and
                // Unchecked matches 0.
                if (!GraphicalCheckBoxJogcimNelkuli.CheckState.Equals(CheckState.Null))
                {
                    where += string.Format(" AND BA.JogcimNelkuli={0}", GraphicalCheckBoxJogcimNelkuli.CheckState.Equals(CheckState.Checked) ? "1" : "0");
                }

            }
            //bérleti díj szűrés
            if (PanelPanelBerletiDijAdatok.Visible)
            {
                // The due-date filter needs more than six characters of input. DATEADD(mm,
                // DATEDIFF(mm, 0, d), 0) yields the first day of d's month, so the range runs from
                // that month's start through the entered date itself.
                if (InputDateEloiras.Text.Length > 6)
                {
                    where += string.Format(" AND BD.EsedekesDatum IS NOT NULL AND BD.EsedekesDatum BETWEEN DATEADD(mm, DATEDIFF(mm, 0, '{0}'),0) AND '{0}'",
                        sqlText(InputDateEloiras.Text));
                }

                // Holds the escaped date text whatever its length; cases 3 and 4 embed it without
                // the length check above.
                string ido = sqlText(InputDateEloiras.Text);

                if (InputDropDownOsszegType.SelectedIndex > 0)
                {
                    // Value 1 keeps unpaid fee rows (N) and 2 keeps paid-flag rows (S). Cases 3
                    // and 4 compute the balance as all payments for the rental, counted as 0 if
                    // none, minus the S fees due up to the date. Case 3 keeps a negative balance
                    // and case 4 a non-negative one. Example: 50000 paid against 60000 due gives
                    // -10000, which falls under case 3. If no fee row matches, the second SUM is
                    // NULL, the comparison is not true, and the row falls out of both cases. Other
                    // values add nothing.
                    switch (InputDropDownOsszegType.Value)
                    {
                        case "1":
                            where += string.Format(" AND BD.Fizetve='N'");
                            break;
                        case "2":
                            where += string.Format(" AND BD.Fizetve='S'");
                            break;
                        case "3":
                            where += string.Format(@" AND BD.Fizetve='S' AND
                                (ISNULL((SELECT SUM(Osszeg) FROM BerLakBefizetesek WHERE BerbeAdasID = BD.BerbeAdasID),0)
                                    -
                                (SELECT SUM(Osszeg) FROM BerLakBerletiDij 
                                 WHERE BerbeAdasID = BD.BerbeAdasID AND Fizetve='S' AND EsedekesDatum<='{0}' ))<0", ido);
                            break;
                        case "4":
                            where += string.Format(@" AND BD.Fizetve='S' AND
                                (ISNULL((SELECT SUM(Osszeg) FROM BerLakBefizetesek WHERE BerbeAdasID = BD.BerbeAdasID),0)
                                    -
                                (SELECT SUM(Osszeg) FROM BerLakBerletiDij 
                                 WHERE BerbeAdasID = BD.BerbeAdasID AND Fizetve='S' AND EsedekesDatum<='{0}' ))>=0", ido);
                            break;
                    }
                }
            }
            //Hiba bejelentő szűrés
            if (PanelHibaBejelento.Visible)
            {
                // Each fault-report date filter requires the column to be non-null, then applies
                // an inclusive range with the far-future literal as the default upper bound.
                if (DatumValasztoControlBejelentesDatuma.getDatumFromValue() != "")
                {
                    where += string.Format(" AND BH.BejelentesDatuma IS NOT NULL AND BH.BejelentesDatuma BETWEEN '{0}' AND '{1}' ",
                        sqlText(DatumValasztoControlBejelentesDatuma.getDatumFromValue()),
                        String.IsNullOrEmpty(DatumValasztoControlBejelentesDatuma.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlBejelentesDatuma.getDatumToValue()));
                }
                if (DatumValasztoControlKiallitasDatuma.getDatumFromValue() != "")
                {
                    where += string.Format(" AND BH.KiallitasDatuma IS NOT NULL AND BH.KiallitasDatuma BETWEEN '{0}' AND '{1}' ",
                        sqlText(DatumValasztoControlKiallitasDatuma.getDatumFromValue()),
                        String.IsNullOrEmpty(DatumValasztoControlKiallitasDatuma.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlKiallitasDatuma.getDatumToValue()));
                }
                if (DatumValasztoControlHatarIdo.getDatumFromValue() != "")
                {
                    where += string.Format(" AND BH.HatarIdo IS NOT NULL AND BH.HatarIdo BETWEEN '{0}' AND '{1}' ",
                        sqlText(DatumValasztoControlHatarIdo.getDatumFromValue()),
                        String.IsNullOrEmpty(DatumValasztoControlHatarIdo.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlHatarIdo.getDatumToValue()));
                }
                if (DatumValasztoControlBefejezes.getDatumFromValue() != "")
                {
                    where += string.Format(" AND BH.Befejezes IS NOT NULL AND BH.Befejezes BETWEEN '{0}' AND '{1}' ",
                        sqlText(DatumValasztoControlBefejezes.getDatumFromValue()),
                        String.IsNullOrEmpty(DatumValasztoControlBefejezes.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlBefejezes.getDatumToValue()));
                }
                // Fault-report dropdowns compare numeric ids on BH.
                if (InputDropDownKiallitoID.SelectedIndex > 0)
                {
                    where += string.Format(" AND BH.KiallitoID={0}", sqlNumber(InputDropDownKiallitoID.Value));
                }
                if (InputDropDownStatusz.SelectedIndex > 0)
                {
                    where += string.Format(" AND BH.Statusz={0}", sqlNumber(InputDropDownStatusz.Value));
                }
                if (InputDropDownMunkanemID.SelectedIndex > 0)
                {
                    where += string.Format(" AND BH.MunkanemID={0}", sqlNumber(InputDropDownMunkanemID.Value));
                }
                if (InputDropDownKoltsegHelySzamID.SelectedIndex > 0)
                {
                    where += string.Format(" AND BH.KoltsegHelySzamID={0}", sqlNumber(InputDropDownKoltsegHelySzamID.Value));
                }
                // The report number is an exact, quoted match.
                if (InputTextSimpleBejelentesiSzam.Text.Length > 0)
                {
                    where += string.Format(" AND BH.BejelentesiSzam='{0}'", sqlText(InputTextSimpleBejelentesiSzam.Text));
                }
                // The reporter name is taken from BH.BejelentoNeve when BejelentoABerlo is 0, and
                // from the client's U.UgyfelNev otherwise, then compared exactly. The U alias must
                // therefore be joined in the chosen template.
                if (InputTextSimpleBejelentoNeve.Text.Length > 0)
                {
                    where += string.Format(" AND (CASE WHEN BejelentoABerlo=0 THEN BH.BejelentoNeve ELSE U.UgyfelNev END)='{0}'", sqlText(InputTextSimpleBejelentoNeve.Text));
                }
            }
            // These conditions use the lowercase bk alias, which the arrears template defines.
            if (PanelKesedelmek.Visible)
            {
                if (InputDropDownTipus.SelectedIndex > 0)
                {
                    where += string.Format(" AND bk.Tipus = {0}", sqlNumber(InputDropDownTipus.Value));
                }
                // Value 1 keeps settled arrears, where a settlement date is set; value 2 keeps
                // unsettled ones. Other values add nothing.
                if (InputDropDownKifizetve.SelectedIndex > 0)
                {
                    switch (InputDropDownKifizetve.Value)
                    {
                        case "1":
                            where += string.Format(" AND bk.KiegyenlitesDatuma IS NOT NULL");
                            break;
                        case "2":
                            where += string.Format(" AND bk.KiegyenlitesDatuma IS NULL");
                            break;
                    }
                }
            }
            where = where.TrimStart("AND");
            // A whitespace-only result returns an empty string, so the templates get no bare
            // WHERE.
            if (where.Trim().Length > 0)
            {
                return String.Format("WHERE {0}", where);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Doubles every single quote so the value stays inside the '...' literal that callers wrap
        /// around it, for example a'b becomes a''b. Null stays null, and string.Format renders null
        /// as empty text.
        /// </summary>
        static string sqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the original text unchanged when it parses as a decimal under the invariant
        /// culture, allowing only a sign and a decimal point; otherwise returns the word NULL.
        /// Example: "-12.5" stays "-12.5", while "1,5", " 7" or "1e3" become NULL. That yields
        /// conditions like "BL.Szobaszam=NULL", which SQL never evaluates as true, so such a filter
        /// returns no rows. Because the input text itself is returned, "007" stays "007".
        /// </summary>
        static string sqlNumber(string value)
        {
            decimal number;
            return decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number) ? value : "NULL";
        }

        /// <summary>
        /// Shows the popup and sets focus first, so both happen even when a later check returns
        /// early. Then it builds a fragment that starts at FROM, chosen by list type, and passes it
        /// to Levalogat.
        /// </summary>
        protected void TablazatExportClick(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            TextBoxPosition.Focus();

            string from = null;

            // Only rental records in states E, L or M join the flat. Flats with none still appear
            // with empty rental and client columns, and flats with several such records appear
            // once per record.
            if (SelectedListType.Equals(ListType.Lakas))
            {
                from = string.Format(@"
                    FROM BerLakLakasok BL
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.LakasID=BL.ID AND ISNULL(EljarasAllapot,'Q') IN ('E','L','M')
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID {0}{1}
                    ORDER BY Helyrajziszam,UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet,BerlesDatum", System.Environment.NewLine, getWhere(
                   ));
            }
            else if (SelectedListType.Equals(ListType.Palyazat))
            {

                // Starts from applications, so each application appears once per rental record
                // joined to it, or once with empty columns when it has none.
                from = string.Format(@"
                    FROM BerLakPalyazat PA
                    LEFT OUTER JOIN BerLakLakasok BL ON PA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.PalyazatID=PA.ID 
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID {0}{1}
                    ORDER BY KiirasDatum,Helyrajziszam,UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet,UgyfelNev,SzulIdo", System.Environment.NewLine, getWhere(
                   ));
            }
            else if (SelectedListType.Equals(ListType.Palyazo))
            {

                // PB is the starting application and BT its rental records. BA then brings every
                // rental record of the same client, and PA the application of each, so each PB
                // applicant is listed with all of their applications. Passing "PB" makes the
                // prefixed application-panel conditions test the starting application, while
                // BA-based conditions test the client's other records.
                from = string.Format(@"
                    FROM BerLakPalyazat PB
                    LEFT OUTER JOIN BerLakBerbeAdas BT ON BT.PalyazatID=PB.ID 
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BT.UgyfelID=BA.UgyfelID
                    LEFT OUTER JOIN BerLakPalyazat PA ON PA.ID=BA.PalyazatID
                    LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                    LEFT OUTER JOIN SzeUgyfel U ON BT.UgyfelID=U.UgyfelID {0}{1}
                    ORDER BY UgyfelNev,SzulIdo,PA.KiirasDatum,Helyrajziszam,UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet", System.Environment.NewLine, getWhere("PB"));
            }
            else if (SelectedListType.Equals(ListType.Berles))
            {
                // Starts from rental records and joins the client, flat and address lookups.
                from = string.Format(@"
                    FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID 
                    LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID {0}{1}
                    ORDER BY UgyfelNev,SzulIdo", System.Environment.NewLine,
                                            getWhere());
            }
            else if (SelectedListType.Equals(ListType.BerletiDij))
            {
                // Each rental is repeated once per fee row in BD, which the fee panel's BD
                // conditions filter.
                from = string.Format(
                @"
                FROM BerLakBerbeAdas BA
                LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                LEFT OUTER JOIN BerLakBerletiDij BD ON BA.ID=BD.BerbeAdasID
                LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID {0}{1}
                ORDER BY UgyfelNev,SzulIdo", System.Environment.NewLine, getWhere());
                // The fee list needs a due date. Without one, a message is set and the handler
                // returns before Levalogat, after Show has already run.
                if (InputDateEloiras.Text.Length == 0)
                {
                    MyMasterPage.setLBLMessage("Bérleti díj lista hivásának előfeltétele, az esedékesség dátumának kitöltése!", false);
                    return;
                }

            }
            else if (SelectedListType.Equals(ListType.BerlemenyEllenorzes))
            {
                // pluswhere carries the check-type conditions that getWhere puts first, so panel
                // filters follow with AND.
                string pluswhere = "";
                string from2 = null;
                if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("1"))
                {
                    // The BE2 self-join looks for a later check of the same rental; requiring
                    // BE2.ID IS NULL keeps only each rental's latest check.
                    from2 = @"
                        FROM BerLakBerlemenyEllenorzes BE
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE2 ON BE.BerbeAdasID=BE2.BerbeAdasID
 	                        AND BE.EsedekesDatum<BE2.EsedekesDatum
                        LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.ID=BE.BerbeAdasID
                        LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                        LEFT OUTER JOIN CimTelepules CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                        ";
                    // Type 1 keeps rentals whose latest check falls due in the chosen range, an
                    // empty end meaning the far-future literal. The check must have no inspector
                    // assigned and the rental must not be handed back.
                    pluswhere = string.Format("BE2.ID IS NULL AND BE.EsedekesDatum BETWEEN '{0}' AND '{1}' AND BE.EllenorID IS NULL AND BA.LeadasDatuma IS NULL",
                        sqlText(DatumValasztoControlEsedekesIdotartam.getDatumFromValue()),
                        String.IsNullOrEmpty(DatumValasztoControlEsedekesIdotartam.getDatumToValue()) ? "2099.12.31" : sqlText(DatumValasztoControlEsedekesIdotartam.getDatumToValue())
                        );
                }
                else if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("2"))
                {
                    // Type 2 starts from rentals, so rentals with no check at all can appear with
                    // empty BE columns.
                    from2 = @"
                        FROM BerLakBerbeAdas BA
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE ON BA.ID=BE.BerbeAdasID
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE2 ON BE.BerbeAdasID=BE2.BerbeAdasID
 	                        AND BE.EsedekesDatum<BE2.EsedekesDatum
                        LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                        LEFT OUTER JOIN CimTelepules CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID";
                    // Keeps rentals with no check, or whose latest check has a check date, that
                    // are not handed back.
                    pluswhere = "BE2.ID IS NULL AND (BE.ID IS NULL OR BE.EllenorzesDatuma IS NOT NULL) AND BA.LeadasDatuma IS NULL";
                }
                else if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("3"))
                {
                    // Type 3 uses the same latest-check join as type 1.
                    from2 = @"
                        FROM BerLakBerlemenyEllenorzes BE
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE2 ON BE.BerbeAdasID=BE2.BerbeAdasID
 	                        AND BE.EsedekesDatum<BE2.EsedekesDatum
                        LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.ID=BE.BerbeAdasID    
                        LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                        LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                        ";
                    // Keeps rentals whose latest check has decision type U and that are not handed
                    // back.
                    pluswhere = "BE.Dontes_tipusa='U' AND BE2.ID IS NULL AND BA.LeadasDatuma IS NULL";
                }
                // Lays out the FROM text, a newline, the WHERE text, a newline and the ORDER BY.
                from = string.Format("{0}{1}{2}{1}" + "ORDER BY UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,UgyfelNev", from2, System.Environment.NewLine, getWhere(null, pluswhere));
            }
            else if (SelectedListType.Equals(ListType.HibaBejelento))
            {
                // Starts from fault reports and joins the rental, client, work type and flat. U
                // and BL are needed by the fault-report and flat panel conditions.
                from = string.Format(@"
                    FROM BerLakHibaBejelento BH
                    LEFT OUTER JOIN BerLakBerbeAdas BA ON BH.BerbeadasID=BA.ID
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakMunkanem MN ON BH.MunkanemID=MN.ID
                    LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                    LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID {0}{1}
                    ORDER BY UtcaNev,HazSz,Helyrajziszam,Epulet,LepcsoHaz,Emelet", System.Environment.NewLine, getWhere("PB"));
            }
            else if (SelectedListType.Equals(ListType.Kesedelmek))
            {
                // Uses dbo-qualified tables, lowercase aliases and the BerLakasView view for the
                // flat, with no ORDER BY.
                from = string.Format(@"
                    FROM dbo.BerLakKesedelem bk
                    LEFT OUTER JOIN dbo.BerLakBerbeAdas ba ON bk.BerbeAdasID = ba.ID
                    LEFT OUTER JOIN dbo.BerLakasView bv ON ba.LakasID = bv.ID
                    LEFT OUTER JOIN dbo.SzeUgyfel u ON ba.UgyfelID = u.UgyfelID {0}{1}", System.Environment.NewLine, getWhere());
            }
            // Every list type that reaches this point hands its assembled fragment to Levalogat.
            Levalogat(from);
        }
    }
}
