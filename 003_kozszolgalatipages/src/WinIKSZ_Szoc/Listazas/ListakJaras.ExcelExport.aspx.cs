/*
 * Turns a query result table into a list file for this page, in three variants that share one
 * guard: nothing is written when the table is null or has no rows. Two of them drop the UgyfelID
 * column and then branch on DropDownListAllTip. For value "0" they hand a one-entry ExcelInfo
 * array to exportAndSave, and for the text formats they pass the table to Sql2Xls. The third reads
 * the page's filter controls into three summary lines. It then builds the workbook itself with
 * EPPlus as a title row, the summaries, a header row and numbered data rows, saved to file_url
 * before saveExcel is called. The methods share only the page controls and the hyl field, so they
 * need no particular call order.
 */
using System;
using System.Collections;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;
using kozszolgalati.Classes;
using AjaxControlToolkit;
using BelneDex;
using System.IO;
using System.Web.Services;
using Exception = System.Exception;
using static kozszolgalati.Classes.ExcelFunctions;
using kozszolgalati.pages.UserControls;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class ListakJaras : System.Web.UI.Page
    {
        /// <summary>
        /// Exports the suspension list with 16 fixed headers. dt is changed in place, so the
        /// caller's table loses its UgyfelID column. file_url and file_dir arrive in the opposite
        /// order from the one exportAndSave takes, so keep the argument order at the call below
        /// when editing either signature.
        /// </summary>
        private void ExcelExport_Szunetelesek(DataTable dt, string file_name, string file_url, string file_dir, string without_ext, string kit)
        {
            // A null table and an empty table both end the method without producing any file or
            // response.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {

                    // Headers are matched to the table's columns by position, so once UgyfelID is
                    // removed the query must return exactly these 16 columns in this order.
                    string[] headers = { "Település", "Sorszám", "Ellátás", "Ügyfél", "Ügyiratszám",
                        "Folyósítás dátuma", "Folyósítás vége", "Jogosultság vége", "Születési idő", "Anyja neve", "Cím", "Következő felülvizsgálat",
                        "Ügyintéző", "Szünetelés kezdete", "Szünetelés várható vége", "Szünetelés vége"
                            };

                    // DataColumnCollection.Remove throws an ArgumentException when the table has
                    // no UgyfelID column, so the query must always return it. Removing it first
                    // keeps it out of the exported columns and out of the positional header match.
                    dt.Columns.Remove("UgyfelID");
                    
                    string ellatasFelsorolas = "";
                    foreach (ListItem li in CheckBoxListTamogatasok.Items)
                    {
                        if (li.Selected)
                            ellatasFelsorolas += li.Value.ToString();
                    }
                    
                    // Value "0" selects the typed workbook export, and any other value goes to the
                    // text export.
                    if (DropDownListAllTip.SelectedValue.Equals("0")) // excel
                    {
                        // One entry per header, 16 in all, each CellType.Str. Adding or removing a
                        // header needs a matching change here so both arrays keep the same length.
                        CellType[] celltypes = { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, 
                            CellType.Str, CellType.Str,CellType.Str, CellType.Str, CellType.Str, CellType.Str, 
                            CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str };
                        // The array holds a single entry that combines the headers, the table and
                        // the cell types.
                        ExcelInfo[] infos = new ExcelInfo[1];
                        infos[0] = new ExcelInfo(headers, dt, celltypes);
                        exportAndSave(Page, file_name, file_dir, file_url, infos);
                    }
                    else // csv, xml
                    {
                        // The extension is built from kit, so kit "csv" becomes ".csv". The 2 and
                        // "ures" arguments and the hyl field are passed to Sql2Xls unchanged.
                        Sql2Xls(Page, dt, without_ext, "." + kit, headers, hyl, 2, "ures");
                    }

                }
            }
        }

        /// <summary>
        /// Exports the deduction list with 15 headers. Unlike the suspension export it has three
        /// branches on DropDownListAllTip: "0" is typed, "1" is untyped, and anything else is text.
        /// It removes UgyfelID from the caller's table in the same way, with the same
        /// ArgumentException if that column is absent.
        /// </summary>
        private void ExcelExport_Levonas(DataTable dt, string file_name, string file_url, string file_dir, string without_ext, string kit)
        {
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {

                    // Positional headers: after UgyfelID is removed, the table must supply these
                    // 15 columns in this order.
                    string[] headers = { "Település",
                        "Ellátás", "Ügyfél", "Ügyiratszám",
                        "Folyósítás dátuma", "Megszűnés dátuma", "Születési idő", "Cím", "Ügyintéző", "Levonás kezdete",
                        "Levonás vége", "Levonás jogcíme", "Százalék", "Összeg", "Célszemély"
                            };

                    dt.Columns.Remove("UgyfelID");
                    
                    if (DropDownListAllTip.SelectedValue.Equals("0")) // excel
                    {
                        // 15 entries, one per header. Only index 13 is CellType.Int, which lines
                        // up with the 14th header "Összeg"; every other column is CellType.Str.
                        CellType[] celltypes = { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, 
                            CellType.Str, CellType.Str,CellType.Str, CellType.Str, CellType.Str, CellType.Str, 
                            CellType.Str, CellType.Str, CellType.Int, CellType.Str };
                        ExcelInfo[] infos = new ExcelInfo[1];
                        infos[0] = new ExcelInfo(headers, dt, celltypes);
                        exportAndSave(Page, file_name, file_dir, file_url, infos);
                    }
                    else if(DropDownListAllTip.SelectedValue.Equals("1"))
                    {
                        // Value "1" builds the ExcelInfo from the headers and table alone, with no
                        // cell-type array.
                        ExcelInfo[] infos = new ExcelInfo[1];
                        infos[0] = new ExcelInfo(headers, dt);
                        exportAndSave(Page, file_name, file_dir, file_url, infos);
                    }
                    else // csv, xml
                    {
                        // Same text export call as the suspension list; for example, kit "xml"
                        // yields the extension ".xml".
                        Sql2Xls(Page, dt, without_ext, "." + kit, headers, hyl, 2, "ures");
                    }
                    
                    
                }
            }
        }

        /// <summary>
        /// Builds the Ápoló/Ápolt list directly with EPPlus rather than through exportAndSave. The
        /// filter summaries are gathered from the controls before the table is checked, so they are
        /// computed even when nothing ends up exported.
        /// </summary>
        private void ExcelExport_ApoloApolt(DataTable dt, string file_name, string file_url, string file_dir, string without_ext, string kit)
        {
            string apoloSzuri = "";
            string apoltSzuro = "";
            string tamogatasSzuro = "";

            ArrayList lstApolo = new ArrayList();
            ArrayList lstApolt = new ArrayList();
            ArrayList lstTamogatas = new ArrayList();

            // Each set control adds one "label: value" entry. A name or address counts as set only
            // when its TextId is non-empty, so typed text without a selected id adds nothing.
            if (UgyfelAdatTextBoxInPairs.TextId.Length > 0)
            {
                lstApolo.Add("Név: " + UgyfelAdatTextBoxInPairs.Text);
            }

            if (InputTextTajszam.Text.Length > 0)
            {
                lstApolo.Add("TAJ szám: " + InputTextTajszam.Text);
            }

            if (ApoloUgyfelCimTextBoxInPairs.TextId.Length > 0)
            {
                lstApolo.Add("Ügyfél életvitelszerű címe: " + ApoloUgyfelCimTextBoxInPairs.Text);
            }

            if (ApoloUgyfelDatumValaszto.getDatumFromValue().Length > 0)
            {
                // Date ranges are written as "from - to". Only the from value decides whether the
                // entry appears, so a range with only a to date is left out, and a from-only range
                // ends in " - ".
                lstApolo.Add("Születési idő időszaka: " + string.Join(" - ", ApoloUgyfelDatumValaszto.getDatumFromValue().ToString(), ApoloUgyfelDatumValaszto.getDatumToValue().ToString()));
            }

            if(InputTextApoloMinKor.Text.Length > 0 || InputTextApoloMaxKor.Text.Length>0)
            {
                // Either bound is enough to add the entry; with min "18" and max empty the text is
                // "Kor: 18 - ".
                lstApolo.Add("Kor: " + string.Join(" - ", InputTextApoloMinKor.Text ?? "", InputTextApoloMaxKor.Text ?? ""));
            }

            // An empty SelectedValue stands for no choice, so only a real selection adds the
            // item's display text.
            if (!DropDownListApoloNeme.SelectedValue.Equals(""))
            {
                lstApolo.Add("Neme: " + DropDownListApoloNeme.SelectedItem.Text);
            }

            // The entries are joined with ", " after a fixed prefix. With no entries a fixed
            // sentence is used instead, so apoloSzuri is non-empty on both paths.
            if (lstApolo.Count > 0) // ha Ápolónál volt szűrési feltétel
            {
                apoloSzuri = "Ápoló szűrés: " + string.Join(", ", lstApolo.ToArray());
            }
            else if (!(lstApolo.Count > 0))
            {
                apoloSzuri = "Ápoló szűrés: Nem történt szűrés az ápolóra.";
            }

            // The Ápolt filters mirror the Ápoló ones above but read the second set of controls.
            if (TextBoxInPairsApoltUgyfel.TextId.Length > 0)
            {
                lstApolt.Add("Név: " + TextBoxInPairsApoltUgyfel.Text);
            }

            if (ApoltUgyfelTajszam.Text.Length > 0)
            {
                lstApolt.Add("TAJ szám: " + ApoltUgyfelTajszam.Text);
            }

            if (ApoltUgyfelCimTextBoxInPairs.TextId.Length > 0)
            {
                lstApolt.Add("Ügyfél életvitelszerű címe: " + ApoltUgyfelCimTextBoxInPairs.Text);
            }

            if (ApoltUgyfelDatumValaszto.getDatumFromValue().Length > 0)
            {
                lstApolt.Add("Születési idő időszaka: " + string.Join(" - ", ApoltUgyfelDatumValaszto.getDatumFromValue().ToString(), ApoltUgyfelDatumValaszto.getDatumToValue().ToString()));
            }

            if(InputTextApoltMinKor.Text.Length > 0 || InputTextApoltMaxKor.Text.Length>0)
            {
                lstApolt.Add("Kor: " + string.Join(" - ", InputTextApoltMinKor.Text ?? "", InputTextApoltMaxKor.Text ?? ""));
            }

            if (!DropDownListApoltNeme.SelectedValue.Equals(""))
            {
                lstApolt.Add("Neme: " + DropDownListApoltNeme.SelectedItem.Text);
            }

            if (lstApolt.Count > 0) // ha Ápolt-nál volt szűrési feltétel
            {
                apoltSzuro = "Ápolt szűrés: " + string.Join(", ", lstApolt.ToArray());
            }
            else if (!(lstApolt.Count > 0))
            {
                apoltSzuro = "Ápolt szűrés: Nem történt szűrés az ápoltra.";
            }

            // Support-level filters follow. Unlike the person filters, they have no Kor or Neme
            // entries.
            if (EllatasDatumValaszto.getDatumFromValue().Length > 0)
            {
                lstTamogatas.Add("Folyósítás időszaka: " + string.Join(" - ", EllatasDatumValaszto.getDatumFromValue().ToString(), EllatasDatumValaszto.getDatumToValue().ToString()));
            }

            if (GraphicalCheckBoxVanOsszeg.Checked)
            {
                // DropDownListOsszegAllapot is read only while the amount checkbox is ticked, so a
                // selection in the drop-down alone adds nothing.
                lstTamogatas.Add("Összeg állapota: " + DropDownListOsszegAllapot.Items[DropDownListOsszegAllapot.SelectedIndex].ToString());
            }

            if (HatKelteDatumValaszto.getDatumFromValue().Length > 0)
            {
                lstTamogatas.Add("Határozat keltének időszaka: " + string.Join(" - ", HatKelteDatumValaszto.getDatumFromValue().ToString(), HatKelteDatumValaszto.getDatumToValue().ToString()));
            }

            if (DatumValasztoFelulVizsgalat.getDatumFromValue().Length > 0)
            {
                lstTamogatas.Add("Felülvizsgálat időszaka: " + string.Join(" - ", DatumValasztoFelulVizsgalat.getDatumFromValue().ToString(), DatumValasztoFelulVizsgalat.getDatumToValue().ToString()));
            }

            // "H" here and "0" below are treated as the no-filter values; any other selection adds
            // its display text.
            if (DropDownListDontesTipus.SelectedValue != "H")
            {
                lstTamogatas.Add("Döntés típusa: " + DropDownListDontesTipus.SelectedItem.Text);
            }

            if (DropDownListTamAllapot.SelectedValue != "0")
            {
                lstTamogatas.Add("Állapota: " + DropDownListTamAllapot.SelectedItem.Text);
                // A reason follows the state entry only for state "4" with DropDownListMegszOkaID
                // chosen, or for state "6" with DropDownListSzunetOka chosen. Other states add no
                // reason.
                if (DropDownListTamAllapot.SelectedValue == "4" && DropDownListMegszOkaID.SelectedValue != "")
                {
                    lstTamogatas.Add("Megszüntetés oka: " + DropDownListMegszOkaID.SelectedItem.Text);
                }
                else if (DropDownListTamAllapot.SelectedValue == "6" && DropDownListSzunetOka.SelectedValue != "")
                {
                    lstTamogatas.Add("Szünetelés oka: " + DropDownListSzunetOka.SelectedItem.Text);
                }
            }

            // The state-date range is listed only while a state is selected, so a date picked with
            // state "0" is dropped.
            if (AllapotDatumValaszto.getDatumFromValue().Length > 0 && DropDownListTamAllapot.SelectedValue != "0")
            {
                lstTamogatas.Add("Felülvizsgálat időszaka: " + string.Join(" - ", AllapotDatumValaszto.getDatumFromValue().ToString(), AllapotDatumValaszto.getDatumToValue().ToString()));
            }

            if (lstTamogatas.Count > 0) // ha Támogatásnál volt szűrési feltétel
            {
                tamogatasSzuro = "Támogatás szűrés: " + string.Join(", ", lstTamogatas.ToArray());
            }
            else if (!(lstTamogatas.Count > 0))
            {
                tamogatasSzuro = "Támogatás szűrés: Nem történt szűrés a támogatásra.";
            }
            
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    string[] headers;
                    // go stays true for the two 12-header layouts with one person first, and turns
                    // false for the 15-header layout with both persons. It drives the merge,
                    // filter and autofit ranges below.
                    bool go = true;

                    // When ellatasOrNevsor holds for exactly one of the two panels, that panel's
                    // person comes third and the other person's name last. When it holds for both
                    // or for neither, the combined layout is used.
                    if (ellatasOrNevsor(PanelApoltSzemely) && !ellatasOrNevsor(PanelApoloSzemely))
                    {
                        headers = new string[]{"Sorszám",    "Ellátás / Jogcím",      "Ápolt neve", "Születési ideje", "TAJ száma", 
                        "Életvitelszerű címe",       "Határozatszám",       "Határozat kelte", "Folyósítás kezdete", "Folyósítás vége", 
                        "Ellátás összege",            "Ápoló neve"
                            };
                    }
                    else if (ellatasOrNevsor(PanelApoloSzemely) && !ellatasOrNevsor(PanelApoltSzemely))
                    {
                        headers = new string[]{"Sorszám",    "Ellátás / Jogcím",      "Ápoló neve", "Születési ideje", "TAJ száma", 
                        "Életvitelszerű címe",       "Határozatszám",       "Határozat kelte", "Folyósítás kezdete", "Folyósítás vége", 
                        "Ellátás összege",            "Ápolt neve"
                            };
                    }
                    else
                    {
                        go = false;
                        // Both persons' details sit side by side, so "Születési ideje", "TAJ
                        // száma" and "Életvitelszerű címe" each appear twice, once per person.
                        headers = new string[]{"Sorszám",    "Ellátás / Jogcím",      "Ápoló neve", "Születési ideje", "TAJ száma", 
                        "Életvitelszerű címe",       "Ápolt neve", "Születési ideje", "TAJ száma", "Életvitelszerű címe",
 "Határozatszám",       "Határozat kelte", "Folyósítás kezdete", "Folyósítás vége", 
                        "Ellátás összege"
                            };
                    }

                    // The package stays in memory until SaveAs and is disposed at the end of the
                    // using block.
                    using (ExcelPackage excel = new ExcelPackage())
                    {
                        var workSheet = excel.Workbook.Worksheets.Add("Ápoló - ápolt lista");
                        // The printed page header uses Excel header codes for font size, underline
                        // and font, so every printed page carries the list title.
                        workSheet.HeaderFooter.OddHeader.CenteredText = @"&12&U&""Arial,Regular Bold"" Ápoló - Ápolt lista";

                        // Rows 1 to 4 hold the title and the three filter summaries in column A.
                        // Row 5 holds the headers, and data starts at row 6.
                        var headerRange1 = workSheet.Cells[1, 1];
                        headerRange1.Style.Font.Name = "Arial";
                        headerRange1.Style.Font.Size = 14;
                        headerRange1.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerRange1.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
                        
                        if (apoltSzuro.Length > 0 && apoloSzuri.Length > 0)
                        {
                            headerRange1.Value = @"Ápoló-ápolt lista";
                        } 
                        else if (apoltSzuro.Length == 0 && apoloSzuri.Length > 0)
                        {
                            headerRange1.Value = @"Ápoló lista";
                        }
                        else if (apoltSzuro.Length > 0 && apoloSzuri.Length == 0)
                        {
                            headerRange1.Value = @"Ápolt lista";
                        }
                        
                        var headerRange2 = workSheet.Cells[2, 1];
                        headerRange2.Style.Font.Name = "Arial";
                        headerRange2.Style.Font.Size = 10;
                        headerRange2.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerRange2.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
                        // Row 2 carries the support filters, row 3 the Ápoló filters and row 4 the
                        // Ápolt filters.
                        headerRange2.Value = @tamogatasSzuro;

                        var headerRange3 = workSheet.Cells[3, 1];
                        headerRange3.Style.Font.Name = "Arial";
                        headerRange3.Style.Font.Size = 10;
                        headerRange3.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerRange3.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
                        headerRange3.Value = @apoloSzuri;

                        var headerRange4 = workSheet.Cells[4, 1];
                        headerRange4.Style.Font.Name = "Arial";
                        headerRange4.Style.Font.Size = 10;
                        headerRange4.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerRange4.Style.VerticalAlignment = ExcelVerticalAlignment.Top;
                        headerRange4.Value = @apoltSzuro;

                        // Each of the four text rows is merged across the table width so the
                        // centred text spans it; go chooses between the narrower and the wider
                        // range.
                        if (go)
                        {
                            workSheet.Cells["A1:K1"].Merge = true;
                            workSheet.Cells["A2:K2"].Merge = true;
                            workSheet.Cells["A3:K3"].Merge = true;
                            workSheet.Cells["A4:K4"].Merge = true;
                        }
                        else
                        {
                            workSheet.Cells["A1:O1"].Merge = true;
                            workSheet.Cells["A2:O2"].Merge = true;
                            workSheet.Cells["A3:O3"].Merge = true;
                            workSheet.Cells["A4:O4"].Merge = true;
                        }

                        // Renames the sheet added above, using the same conditions as the title
                        // text in cell A1.
                        if (apoltSzuro.Length > 0 && apoloSzuri.Length > 0)
                        {
                            workSheet.Name = @"Ápoló-ápolt lista";
                        }
                        else if (apoltSzuro.Length == 0 && apoloSzuri.Length > 0)
                        {
                            workSheet.Name = @"Ápoló lista";
                        }
                        else if (apoltSzuro.Length > 0 && apoloSzuri.Length == 0)
                        {
                            workSheet.Name = @"Ápolt lista";
                        }

                        // Header cells use 10 pt Arial, and the data cells below use 9 pt.
                        for (var i = 0; i < headers.Length; i++)
                        {
                            workSheet.Cells[5, i+1].Value = headers[i];
                            workSheet.Cells[5, i+1].Style.Font.Size = 10;
                            workSheet.Cells[5, i+1].Style.Font.Name = "Arial";
                        }

                        if (dt.Rows.Count > 0)
                        {
                            // rowStart moves down one row per DataRow, while cnt numbers the rows
                            // starting at 1.
                            int rowStart = 6;

                            int cnt = 1;
                            foreach (DataRow dr in dt.Rows)
                            {
                                for (var i = 0; i < headers.Length; i++)
                                {
                                    // Column A gets the running number instead of dr[0], and every
                                    // other column i takes dr[i] by position. The table therefore
                                    // needs at least as many columns as there are headers, or
                                    // dr[i] throws an IndexOutOfRangeException. With three rows,
                                    // the numbers 1, 2 and 3 land in A6 to A8.
                                    workSheet.Cells[rowStart, i + 1].Value = (i == 0) ? cnt++ : dr[i];
                                    workSheet.Cells[rowStart, i+1].Style.Font.Size = 9;
                                    workSheet.Cells[rowStart, i+1].Style.Font.Name = "Arial";
                                }
                                rowStart++;
                            }

                            if (go)
                            {
                                // The filter sits on the header row. The autofit range ends at row
                                // 5 plus the row count, so 3 data rows give A5:L8, covering the
                                // headers and all the data.
                                workSheet.Cells[@"A5:L5"].AutoFilter = true;
                                workSheet.Cells[@"A5:L" + (5 + dt.Rows.Count)].AutoFitColumns();
                            }
                            else
                            {
                                workSheet.Cells[@"A5:O5"].AutoFilter = true;
                                workSheet.Cells[@"A5:O" + (5 + dt.Rows.Count)].AutoFitColumns();
                            }

                            // SaveAs writes to file_url inside the using block, before the package
                            // is disposed.
                            excel.SaveAs(new FileInfo(file_url));
                        }
                    }
                    
                    // saveExcel receives only file_name and file_dir. It runs after the package is
                    // disposed, by which point the file at file_url has already been written.
                    saveExcel(Page, file_name, file_dir);
                }
            }

            
        }
    }
}
