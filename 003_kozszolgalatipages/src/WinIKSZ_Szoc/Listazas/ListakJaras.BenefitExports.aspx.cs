/*
 * Turns benefit listing results held in a DataTable into downloadable spreadsheets, and keeps two
 * groups of three grouping checkboxes mutually exclusive. Each ExcelExport_ method returns without
 * output on a null or row-less table. Otherwise it removes the UgyfelID column, pairs the
 * remaining columns position by position with a Hungarian header array, and lets
 * DropDownListAllTip pick the writer: "0" calls exportAndSave with per-column cell types, "1"
 * calls exportAndSave without them, and any other value calls Sql2Xls with the hyl field. Columns
 * are removed from the caller's own table, so the caller gets it back changed. Header count,
 * column count and cell-type array length must still agree after every removal.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Linq;
using kozszolgalati.Classes;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class ListakJaras : System.Web.UI.Page
    {
        /*
         * Excelbe történő kiexportálás
         * */
        private void ExcelExport_Tamogatas(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            // A null table or one with zero rows produces no file; the method just returns.
            if (dt != null && dt.Rows.Count > 0)
            {
                // Default list of 23 labels. It lines up with a 24-column query result once
                // UgyfelID is dropped.
                var fejlec = new[] { "Település", "Sorszám", "Ellátás", "Ügyfél", "Ügyiratszám", "Folyósítás dátuma", "Folyósítás vége", "Jogosultság vége", "Születési idő", "Anyja neve", "Lakóhely", "Következő felülvizsgálat", "Ügyintéző", "Módsz. érv. lejár.", "Ápolt", "Gondozott1", "Gondozott2", "Gondozott3", "Állapot", "Szünetelés kezdete", "Szünetelés várható vége", "Szünetelés vége", "Jogerő" };
                // Any column count other than 24 switches to the longer list of 25 labels, which
                // adds Esedékesség and Összeg at the end. For example, 26 columns leave 25 data
                // columns once UgyfelID goes, matching this list.
                if (dt.Columns.Count != 24)
                {
                    fejlec = new[] { "Település", "Sorszám", "Ellátás", "Ügyfél", "Ügyiratszám", "Folyósítás dátuma", "Folyósítás vége", "Jogosultság vége", "Születési idő", "Anyja neve", "Lakóhely", "Következő felülvizsgálat", "Ügyintéző", "Módsz. érv. lejár.", "Ápolt", "Gondozott1", "Gondozott2", "Gondozott3", "Állapot", "Szünetelés kezdete", "Szünetelés várható vége", "Szünetelés vége", "Jogerő", "Esedékesség", "Összeg" };
                }
                // DataColumnCollection.Remove(string) throws ArgumentException when the name is
                // absent, so every column removed in this method must exist in the query result.
                dt.Columns.Remove("UgyfelID");
                /*
                 * Ha nem az Ápolást díj rendszeresítés megállapítások listáját kérték le
                 * */
                string id = "";
                // Selected benefit codes are concatenated with no separator, so the code checks
                // below match only when exactly one box is selected. Selecting 2104 and 2117
                // together gives "21042117", and selecting nothing gives an empty string. Both
                // match no code and fall through to the generic branch, which drops every optional
                // column.
                foreach (ListItem item in CheckBoxListTamogatasok.Items)
                {
                    // Only selected items contribute, in list order.
                    if (item.Selected)
                        id += item.Value.ToString();
                }
                // The KovetkezoEllenorzes and Apolt columns survive only for code 2104. The two
                // matching labels are filtered out of fejlec in the same step so headers keep
                // lining up with columns.
                if (!id.Equals("2104"))
                {
                    dt.Columns.Remove("KovetkezoEllenorzes");
                    dt.Columns.Remove("Apolt");
                    // Filtering by label text keeps the relative order of the remaining labels, so
                    // positions still follow the column order.
                    fejlec = fejlec.Where(item => !(new[] { "Módsz. érv. lejár.", "Ápolt" }.Contains(item))).ToArray();
                }
                /*
                   * Ha nem az Gondozás díj rendszeresítés megállapítások listáját kérték le
                   * */
                if (!id.Equals("2117"))
                {
                    // The three Gondozott columns are kept only for code 2117, and their three
                    // labels go with them.
                    dt.Columns.Remove("Gondozott1");
                    dt.Columns.Remove("Gondozott2");
                    dt.Columns.Remove("Gondozott3");
                    fejlec = fejlec.Where(item => !(new[] { "Gondozott1", "Gondozott2", "Gondozott3" }.Contains(item))).ToArray();
                }
                /*
                   * Ha az Elhelyezés megállapítások listáját kérték le
                   * */
                if (id.Equals("2210") || id.Equals("2211"))
                {
                    // Codes 2210 and 2211 also drop JogosultsagVege and its "Jogosultság vége"
                    // label. They have already lost the 2104 and 2117 columns above because they
                    // match neither code.
                    dt.Columns.Remove("JogosultsagVege");
                    fejlec = fejlec.Where(item => !(new[] { "Jogosultság vége" }.Contains(item))).ToArray();
                }
                // Suspension dates are kept only on rows whose Allapot reads exactly "Szünetel".
                // Every other row gets SzunKezd, SzunVarhato and SzunVeg set to DBNull, so the
                // export shows empty cells.
                foreach (DataRow row in dt.Rows)
                {
                    // A DBNull Allapot turns into an empty string through ToString, so such rows
                    // are cleared as well.
                    if (!row["Allapot"].ToString().Equals("Szünetel"))
                    {
                        row["SzunKezd"] = DBNull.Value;
                        row["SzunVarhato"] = DBNull.Value;
                        row["SzunVeg"] = DBNull.Value;
                    }
                }
                /*
                 * Kiexportálja a táblázatot és felajánlja letöltésre
                 * */
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // The cell-type array needs one entry per remaining column. Each branch
                    // compares the column count left over from a 24-column source. A match gets an
                    // array whose elements all hold CellType's default value. Any other count gets
                    // an explicit list ending in Int, aligned with the trailing Összeg column of
                    // the longer header list.
                    ExcelFunctions.CellType[] celltipus;
                    // Branches follow the same code checks that decided the column removals above,
                    // so each one knows how many columns are left.
                    if (id.Equals("2104"))
                    {
                        // Code 2104 loses UgyfelID and the three Gondozott columns: 24 − 1 − 3 =
                        // 20, hence CellType[20]. The long variant leaves 26 − 4 = 22 columns,
                        // typed as 21 Str entries and a final Int.
                        celltipus = dt.Columns.Count == 20 ? new ExcelFunctions.CellType[20] : new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int };
                    }
                    else
                    {
                        if (id.Equals("2210") || id.Equals("2211"))
                        {
                            // Codes 2210 and 2211 lose UgyfelID, KovetkezoEllenorzes, Apolt, the
                            // three Gondozott columns and JogosultsagVege: 24 − 7 = 17. The long
                            // variant leaves 19 columns, typed as 18 Str entries plus an Int.
                            celltipus = dt.Columns.Count == 17 ? new ExcelFunctions.CellType[17] : new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int };
                        }
                        else
                        {
                            if (id.Equals("2117"))
                            {
                                // Code 2117 loses UgyfelID, KovetkezoEllenorzes and Apolt: 24 − 3
                                // = 21. The long variant leaves 23 columns, typed as 22 Str
                                // entries plus an Int.
                                celltipus = dt.Columns.Count == 21 ? new ExcelFunctions.CellType[21] : new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int };
                            }
                            else
                            {
                                // Any other selection, including none or several, loses UgyfelID
                                // and five optional columns: 24 − 6 = 18. The long variant leaves
                                // 20 columns, typed as 19 Str entries plus an Int.
                                celltipus = dt.Columns.Count == 18 ? new ExcelFunctions.CellType[18] : new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int };
                            }
                        }
                    }
                    // Headers, the trimmed table and cell types travel together in one ExcelInfo,
                    // so their lengths must agree.
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    // Same export, built through the two-argument ExcelInfo constructor with no
                    // cell-type array.
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                 * */
                else
                {
                    // The Sql2Xls writer gets the base name and the extension separately, the
                    // extension being kit prefixed with a dot, together with the trimmed table and
                    // the filtered labels.
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }

        /// <summary>
        /// Exports with a fixed list of 16 labels. Apart from UgyfelID no column is removed, so the
        /// labels pair with the 16 columns that remain.
        /// </summary>
        private void ExcelExport_Pugy(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // Several client identity fields (Számlaszám, Születési név, Adószám, Tajszám)
                // come after the amount, so column order in the query must follow this list.
                String[] fejlec = new[] { "Település", "Sorszám", "Ellátás", "Ügyfél", "Ügyiratszám", "Folyósítás dátuma", "Folyósítás vége", "Születési idő", "Anyja neve", "Lakóhely", "Esedékesség", "Összeg", "Számlaszám", "Születési név", "Adószám", "Tajszám" };
                dt.Columns.Remove("UgyfelID");
                //Kiexportálja a táblázatot és felajánlja letöltésre
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // Sixteen types, one per label. Only index 11, the Összeg column, is Int; all
                    // others are Str.
                    ExcelFunctions.CellType[] celltipus = new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str };
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                 * */
                else
                {
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }

        private void ExcelExport_Kerelem(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // Module 17 uses a 12-label layout with filing and rejection details, and any
                // other module uses 11 labels with submission date and amount. The module is read
                // through MyMasterPage.getModulID() on each call.
                String[] fejlec = MyMasterPage.getModulID() != 17 ?
                    new[] { "Település", "Sorszám", "Ellátás", "Ügyfél", "Ügyiratszám", "Beadás dátuma", "Összeg", "Születési idő", "Anyja neve", "Lakóhely", "Ügyintéző" } :
                    new[] { "Település", "Sorszám", "Ellátás", "Ügyfél", "Ügyiratszám", "Iktatás dátuma", "Elutasító iktatószám", "Elutasítás dátuma", "Születési idő", "Anyja neve", "Lakóhely", "Ügyintéző" };
                dt.Columns.Remove("UgyfelID");
                //Kiexportálja a táblázatot és felajánlja letöltésre
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // The array size follows the actual column count: 11 remaining columns get
                    // CellType[11], any other count gets CellType[12]. Both hold only CellType's
                    // default value, so no column is typed differently from the rest.
                    ExcelFunctions.CellType[] celltipus = dt.Columns.Count == 11 ? new ExcelFunctions.CellType[11] : new ExcelFunctions.CellType[12];
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    // The "1" option builds ExcelInfo without cell types, just as in the other
                    // exports.
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                 * */
                else
                {
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }

        private void ExcelExport_Kot(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // 18 labels for deduction listings. Three of them hold amounts: due amount, amount
                // paid and remaining obligation.
                String[] fejlec = new[] { "Település", "Sorszám", "Ellátás", "Levonás ügyfélnek", "Születési idő", "Ügyiratszám", "Esedékesség", "Összeg", "Pénz. telj. idő", "Pénz. telj. össz", "Fennmaradó kötelezettség", "Folyósítás dátuma", "Folyósítás vége", "Számlaszám", "Cím", "Születési név", "Születési hely", "Anyja neve" };
                dt.Columns.Remove("UgyfelID");
                //Kiexportálja a táblázatot és felajánlja letöltésre
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // Int at indexes 7, 9 and 10 (Összeg, Pénz. telj. össz, Fennmaradó
                    // kötelezettség); the other 15 entries are Str.
                    ExcelFunctions.CellType[] celltipus = new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str };
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                 * */
                else
                {
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }

        /// <summary>
        /// Makes RokoniAg, Koronkent and Telepulesenkent behave like a radio group: checking this
        /// box clears the other two.
        /// </summary>
        private void GraphicalCheckBoxRokoniAg_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxRokoniAg.Checked)
            {
                GraphicalCheckBoxKoronkent.Checked = false;
                GraphicalCheckBoxTelepulesenkent.Checked = false;
            }
            // If this box has just been unchecked and neither other box is set, nothing would be
            // selected, so RokoniAg is checked again. After this handler runs, at least one of the
            // three boxes is checked.
            if (!GraphicalCheckBoxRokoniAg.Checked && !GraphicalCheckBoxKoronkent.Checked &&
                !GraphicalCheckBoxTelepulesenkent.Checked)
            {
                GraphicalCheckBoxKoronkent.Checked = false;
                GraphicalCheckBoxTelepulesenkent.Checked = false;
                GraphicalCheckBoxRokoniAg.Checked = true;
            }
        }

        /// <summary>
        /// Koronkent counterpart of the handler above: checking it clears RokoniAg and
        /// Telepulesenkent.
        /// </summary>
        private void GraphicalCheckBoxKoronkent_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxKoronkent.Checked)
            {
                GraphicalCheckBoxRokoniAg.Checked = false;
                GraphicalCheckBoxTelepulesenkent.Checked = false;
            }
            // Unchecking Koronkent while the other two are clear re-checks Koronkent, so the group
            // is not left empty.
            if (!GraphicalCheckBoxRokoniAg.Checked && !GraphicalCheckBoxKoronkent.Checked &&
                !GraphicalCheckBoxTelepulesenkent.Checked)
            {
                GraphicalCheckBoxKoronkent.Checked = true;
                GraphicalCheckBoxTelepulesenkent.Checked = false;
                GraphicalCheckBoxRokoniAg.Checked = false;
            }
        }

        /// <summary>
        /// Telepulesenkent counterpart: checking it clears RokoniAg and Koronkent.
        /// </summary>
        private void GraphicalCheckBoxTelepulesenkent_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxTelepulesenkent.Checked)
            {
                GraphicalCheckBoxRokoniAg.Checked = false;
                GraphicalCheckBoxKoronkent.Checked = false;
            }
            // Unchecking Telepulesenkent while the other two are clear re-checks it.
            if (!GraphicalCheckBoxRokoniAg.Checked && !GraphicalCheckBoxKoronkent.Checked &&
                !GraphicalCheckBoxTelepulesenkent.Checked)
            {
                GraphicalCheckBoxKoronkent.Checked = false;
                GraphicalCheckBoxTelepulesenkent.Checked = true;
                GraphicalCheckBoxRokoniAg.Checked = false;
            }
        }

        /// <summary>
        /// Second, independent group of Gyod-suffixed boxes with the same rules as the first. This
        /// handler clears KoronkentGyod and TelepulesenkentGyod when RokoniAgGyod is checked.
        /// </summary>
        private void GraphicalCheckBoxRokoniAgGyod_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxRokoniAgGyod.Checked)
            {
                GraphicalCheckBoxKoronkentGyod.Checked = false;
                GraphicalCheckBoxTelepulesenkentGyod.Checked = false;
            }
            // Unchecking RokoniAgGyod when neither sibling is set checks it again, so after this
            // handler the Gyod group always has a checked box.
            if (!GraphicalCheckBoxRokoniAgGyod.Checked && !GraphicalCheckBoxKoronkentGyod.Checked &&
                !GraphicalCheckBoxTelepulesenkentGyod.Checked)
            {
                GraphicalCheckBoxKoronkentGyod.Checked = false;
                GraphicalCheckBoxTelepulesenkentGyod.Checked = false;
                GraphicalCheckBoxRokoniAgGyod.Checked = true;
            }
        }

        /// <summary>
        /// KoronkentGyod handler: checking it clears the other two Gyod boxes.
        /// </summary>
        private void GraphicalCheckBoxKoronkentGyod_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxKoronkentGyod.Checked)
            {
                GraphicalCheckBoxRokoniAgGyod.Checked = false;
                GraphicalCheckBoxTelepulesenkentGyod.Checked = false;
            }
            // If all three Gyod boxes end up clear, KoronkentGyod is restored.
            if (!GraphicalCheckBoxRokoniAgGyod.Checked && !GraphicalCheckBoxKoronkentGyod.Checked &&
                !GraphicalCheckBoxTelepulesenkentGyod.Checked)
            {
                GraphicalCheckBoxKoronkentGyod.Checked = true;
                GraphicalCheckBoxTelepulesenkentGyod.Checked = false;
                GraphicalCheckBoxRokoniAgGyod.Checked = false;
            }
        }

        /// <summary>
        /// TelepulesenkentGyod handler: checking it clears the other two Gyod boxes.
        /// </summary>
        private void GraphicalCheckBoxTelepulesenkentGyod_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxTelepulesenkentGyod.Checked)
            {
                GraphicalCheckBoxRokoniAgGyod.Checked = false;
                GraphicalCheckBoxKoronkentGyod.Checked = false;
            }
            // If all three Gyod boxes end up clear, TelepulesenkentGyod is restored.
            if (!GraphicalCheckBoxRokoniAgGyod.Checked && !GraphicalCheckBoxKoronkentGyod.Checked && !GraphicalCheckBoxTelepulesenkentGyod.Checked)
            {
                GraphicalCheckBoxKoronkentGyod.Checked = false;
                GraphicalCheckBoxTelepulesenkentGyod.Checked = true;
                GraphicalCheckBoxRokoniAgGyod.Checked = false;
            }
        }

        /// <summary>
        /// Transaction listing export with 11 labels, led by settlement, serial number and
        /// transaction number.
        /// </summary>
        private void ExcelExport_Tran(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                String[] fejlec = new[] { "Település", "Sorszám", "Tranzakció szám", "Ellátás", "Levonás ügyfélnek", "Születési idő", "Utalás dátuma", "Összeg", "Esedékesség", "Ügyiratszám", "Ügyfél"};
                dt.Columns.Remove("UgyfelID");
                //Kiexportálja a táblázatot és felajánlja letöltésre
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // Int at indexes 1, 2 and 7 (Sorszám, Tranzakció szám, Összeg). Sorszám is
                    // typed Int only in this export; the other exports type it Str.
                    ExcelFunctions.CellType[] celltipus = new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str};
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                 * */
                else
                {
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }


        /// <summary>
        /// Exports with 16 labels and no optional columns.
        /// </summary>
        private void ExcelExport_Kozgy(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // "határozatszám" appears twice, once after the establishment date and once after
                // the cessation date. Labels pair with columns by position, so both occurrences
                // are needed to keep the count at 16.
                String[] fejlec = new[] { "Település", "Sorszám", "Ügyfél", "Cím", "Születési idő", "TAJ szám", "Anyja neve", "Megállapítás dátuma", "határozatszám", "Megszűnés dátuma", "határozatszám", "Érvényes", "Igazolványszám", "Gyógyszerkeret", "Gyógyszerkeret érv.", "Ügyintéző" };
                dt.Columns.Remove("UgyfelID");
                //Kiexportálja a táblázatot és felajánlja letöltésre
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // Only index 13, Gyógyszerkeret, is Int; the other 15 entries are Str.
                    ExcelFunctions.CellType[] celltipus = new ExcelFunctions.CellType[] { ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str};
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                */
                else
                {
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }

        /// <summary>
        /// Review listing export with 23 labels covering the benefit, the review outcome and the
        /// staff who did and checked the review.
        /// </summary>
        private void ExcelExport_Felul(DataTable dt, String file_name, String file_url, String file_dir, String without_ext, String kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // This list has no Sorszám label, so the second column pairs with Ellátás, unlike
                // the other exports.
                String[] fejlec = new[] { "Település","Ellátás", "Ügyfél", "Ügyiratszám", "Folyósítás dátuma", 
                    "Megszűnés dátuma", "Születési idő", "Cím", "Következő felülvizsgálat", "Ügyintéző", 
                    "Felülvizsgálat dátuma", "Határozat típusa", "Felülvizsgálat ügyiratszáma", "Kiadmányozás", 
                    "Jogerő", "Döntés", "Továbbfolyósítás dátuma", "Megszűntetés dátuma", "Megszűntetés oka", 
                    "Elbírálási azonosító", "Egy főre eső jövedelem", "Felülvizsgálatot végző", "Ellenőrizte"};
                // UgyfelID is the only column removed, so the query must return exactly one column
                // per label plus UgyfelID.
                dt.Columns.Remove("UgyfelID");
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // 23 types, one per label. Only index 20, "Egy főre eső jövedelem", is Int.
                    ExcelFunctions.CellType[] celltipus = new ExcelFunctions.CellType[] { 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Int, 
                        ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str};
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt, celltipus));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    ExcelFunctions.exportAndSave(Page, file_name, file_dir, file_url, new ExcelFunctions.ExcelInfo(fejlec, dt));
                }
                /*
                 * (Excel 97-...) file oldalak nélküli formátumban.
                 * */
                else
                {
                    // Same Sql2Xls call as the other exports, taking the 23 review labels.
                    ExcelFunctions.Sql2Xls(Page, dt, without_ext, "." + kit, fejlec, hyl, 2, "ures");
                }
            }
        }
    }
}
