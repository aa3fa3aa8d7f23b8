/*
 * Builds the catalogue of selectable export fields for a rental-housing listing page and exports a
 * query result as CSV or a spreadsheet. setDataTables fills one DataTable per field group. Each
 * row holds an ordinal, a caption, a flag set to 1 and a SQL select-list fragment. Each group is
 * paired with an empty clone for the user's selection, both are bound to grid views, and all
 * tables are wrapped in a Datas object that is kept in the adatok field and in page-local
 * parameters. Levalogat later reads adatok for the select list and captions, runs the query and
 * passes the table to ExcelFunctions, so adatok must be populated before it is called.
 */
using System;
using System.Data;
using System.Linq;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.Common;
using kozszolgalati.Classes;
using DbCommon = Fuggvenyek.DBFuncs;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {
        /// <summary>
        /// Runs the export: it builds the statement from adatok and the caller's tail, loads the
        /// rows, reshapes list-like columns, sets cell types and writes the file. Results and
        /// failures are reported through LabelError.
        /// </summary>
        protected void Levalogat(string sql)
        {
            // When adatok.checkRows() returns false the method exits before any query, and
            // LabelError keeps its previous text.
            if (!adatok.checkRows()) { return; }
            // A null tail skips the whole export silently. An empty string still runs, producing a
            // statement with only the select list.
            if (sql != null) {
                string sqlCommand;
                // sql must supply everything after the select list. For example, if getField()
                // returns "x" and sql is "FROM T WHERE y=1", the command is "SELECT x FROM T WHERE
                // y=1".
                sqlCommand = String.Format("SELECT {0} {1}", adatok.getField(), sql);
                // The extension starts as "xls". Value "0" gives "Csv", "2" gives "xls" and "3"
                // gives "xlsx". Any other value, such as "1", keeps "xls". The text is used
                // exactly as written, so CSV files get the extension ".Csv".
                string tip = "xls";
                switch (DropDownListAllTip.SelectedValue)
                {
                    case "0": tip = "Csv"; break;
                    case "2": tip = "xls"; break;
                    case "3": tip = "xlsx"; break;
                }
                // Base name without an extension, one per user. Only Sql2Xls uses it, and it is
                // given the extension separately.
                string path = String.Format("tablazat{0}", MyMasterPage.getUser());
                // For user "abc" and tip "xlsx" this gives "tablazatabc.xlsx".
                string filename = String.Format("tablazat{0}.{1}", MyMasterPage.getUser(), tip);
                // The physical path under the application root and the app-relative virtual path
                // point to the same temp file. Only the CSV branch uses them.
                string filepath = String.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filename);
                string filepath1 = String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, filename);

                // The result may be null, which the later checks on dtBerlemeny allow for. The
                // 300000 argument is passed through unchanged.
                DataTable dtBerlemeny = DbCommon.getValueFromSql<DataTable>(sqlCommand, null, null, null, Szoc.WinIKSZ.TextAdminStatic(Page), 300000);
                // Caption order is expected to match the column order of the query result, because
                // cell types below are assigned by index.
                string[] caption = adatok.getCaption();

                // Every column starts as a string cell, and the array has one entry per caption.
                ExcelFunctions.CellType[] cells = ExcelFunctions.ExcelInfo.getCellTypeArray(caption, ExcelFunctions.CellType.Str);
                // This reshaping runs only when at least one of the three list columns is present
                // in the result.
                if (dtBerlemeny != null && (dtBerlemeny.Columns.Contains("NameFaulty") || dtBerlemeny.Columns.Contains("NameItems") || dtBerlemeny.Columns.Contains("NameBerlo")))
                {
                    // For CSV output the commas in these columns are left as they are. Only the
                    // spreadsheet formats get line breaks.
                    if (DropDownListAllTip.Visible && DropDownListAllTip.SelectedValue.Equals("0"))
                    {
                    }
                    else
                    {
                        // Each comma becomes Environment.NewLine, so "A,B" ends up as two lines
                        // inside one cell. A DBNull value turns into an empty string here, because
                        // DBNull.ToString() returns "".
                        foreach (DataRow row in dtBerlemeny.Rows)
                        {
                            if (dtBerlemeny.Columns.Contains("NameFaulty"))
                            {
                                row["NameFaulty"] = row["NameFaulty"].ToString().Replace(",", Environment.NewLine);
                            }
                            if (dtBerlemeny.Columns.Contains("NameItems"))
                            {
                                row["NameItems"] = row["NameItems"].ToString().Replace(",", Environment.NewLine);
                            }
                            if (dtBerlemeny.Columns.Contains("NameBerlo"))
                            {
                                row["NameBerlo"] = row["NameBerlo"].ToString().Replace(",", Environment.NewLine);
                            }
                        }
                    }
                }
                // Any column whose caption is exactly "Bérleti díj" is exported as an integer
                // cell. That caption appears in both the rental-fee and the application groups, so
                // either one gets Int.
                for (int i = 0; i < caption.Length; i++)
                    if ((new string[]{ "Bérleti díj" }).Contains(caption[i]))
                        cells[i] = ExcelFunctions.CellType.Int;
                // With a null result or zero rows no file is written, and LabelError is not
                // touched.
                if (dtBerlemeny != null && dtBerlemeny.Rows.Count > 0)
                {
                    try
                    {
                        // CSV is written only when the drop-down is visible and set to "0". If it
                        // is hidden, the Sql2Xls branch runs with the extension worked out above
                        // from its value.
                        if (DropDownListAllTip.Visible && DropDownListAllTip.SelectedValue.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, filename, filepath1, filepath, new ExcelFunctions.ExcelInfo[] {
                                new ExcelFunctions.ExcelInfo(caption, dtBerlemeny, cells)
                            });
                        }
                        else
                        {
                            // Sql2Xls receives the base name and the extension with a leading dot,
                            // for example ".xlsx", plus the captions and the remaining arguments
                            // exactly as shown.
                            ExcelFunctions.Sql2Xls(Page, dtBerlemeny, path, "." + tip, caption, hyl, 2, "ures");
                        }
                        // A successful export clears any earlier error text.
                        LabelError.Text = "";
                    }
                    catch (InvalidOperationException)
                    {
                        // InvalidOperationException is treated as the server not supporting the
                        // chosen output format, and the user is asked to pick another type. This
                        // catch must stay before the general one or it would never be reached.
                        LabelError.Text = "A szerver nem támogatja a kimeneti állományt, válasszon másik típust!";
                    }
                    catch (Exception ex) {
                        // Any other failure shows the raw exception message to the user.
                        LabelError.Text = ex.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Creates and binds the available and selected field tables for all eight groups, then
        /// publishes them as the adatok object.
        /// </summary>
        private void setDataTables()
        {
            // createDataTable supplies the schema from the name, and the upload method adds the
            // rows. Column 0 is the ordinal, 1 the caption, 2 the flag and 3 the SQL fragment.
            DataTable dsLakas = uploadDataTableLakas(Tablazat.createDataTable("dsLakas"));
            // Copy followed by Clear gives an empty table with the same schema, so rows can move
            // between the available and selected lists.
            DataTable dsLakasSelected = dsLakas.Copy();
            dsLakasSelected.Clear();
            // The full list is bound to the field grid and the empty copy to the selection grid.
            // Every group below repeats the same four steps.
            Tablazat.refresh(dsLakas, GridViewFieldsLakas);
            Tablazat.refresh(dsLakasSelected, GridViewSelectedFieldsLakas);

            DataTable dsPalyazat = uploadDataTablePalyazat(Tablazat.createDataTable("dsPalyazat"));
            DataTable dsPalyazatSelected = dsPalyazat.Copy();
            dsPalyazatSelected.Clear();
            Tablazat.refresh(dsPalyazat, GridViewFieldsPalyazat);
            Tablazat.refresh(dsPalyazatSelected, GridViewSelectedFieldsPalyazat);

            DataTable dsPerson = uploadDataTablePerson(Tablazat.createDataTable("dsPerson"));
            DataTable dsPersonSelected = dsPerson.Copy();
            dsPersonSelected.Clear();
            Tablazat.refresh(dsPerson, GridViewFieldsPerson);
            Tablazat.refresh(dsPersonSelected, GridViewSelectedFieldsPerson);

            DataTable dsBerletidij = uploadDataTableBerletidij(Tablazat.createDataTable("dsBerletidij"));
            DataTable dsBerletidijSelected = dsBerletidij.Copy();
            dsBerletidijSelected.Clear();
            Tablazat.refresh(dsBerletidij, GridViewFieldsBerletiDij);
            Tablazat.refresh(dsBerletidijSelected, GridViewSelectedFieldsBerletiDij);

            DataTable dsBerlemeny = uploadDataTableBerlemeny(Tablazat.createDataTable("dsBerlemeny"));
            DataTable dsBerlemenySelected = dsBerlemeny.Copy();
            dsBerlemenySelected.Clear();
            Tablazat.refresh(dsBerlemeny, GridViewFieldsBerlemeny);
            Tablazat.refresh(dsBerlemenySelected, GridViewSelectedFieldsBerlemeny);

            DataTable dsBerlemenyEllenorzes = uploadDataTableBerlemenyEllenorzes(Tablazat.createDataTable("dsBerlemenyEllenorzes"));
            DataTable dsBerlemenyEllenorzesSelected = dsBerlemenyEllenorzes.Copy();
            dsBerlemenyEllenorzesSelected.Clear();
            Tablazat.refresh(dsBerlemenyEllenorzes, GridViewFieldsBerlemenyEllenorzes);
            Tablazat.refresh(dsBerlemenyEllenorzesSelected, GridViewSelectedFieldsBerlemenyEllenorzes);

            DataTable dsHibaBejelento = uploadDataTableHibaBejelento(Tablazat.createDataTable("dsHibaBejelento"));
            DataTable dsHibaBejelentoSelected = dsHibaBejelento.Copy();
            dsHibaBejelentoSelected.Clear();
            Tablazat.refresh(dsHibaBejelento, GridViewFieldsHibaBejelento);
            Tablazat.refresh(dsHibaBejelentoSelected, GridViewSelectedFieldsHibaBejelento);

            DataTable dsKesedelmek = uploadDataTableKesedelmek(Tablazat.createDataTable("dsKesedelmek"));
            DataTable dsKesedelmekSelected = dsKesedelmek.Copy();
            dsKesedelmekSelected.Clear();
            Tablazat.refresh(dsKesedelmek, GridViewFieldsKesedelmek);
            Tablazat.refresh(dsKesedelmekSelected, GridViewSelectedFieldsKesedelmek);

            // The argument order pairs each full table with its selection table, group by group.
            // Reordering these arguments would mix up the groups inside Datas.
            adatok = new Datas(dsLakas, dsLakasSelected, dsPalyazat, dsPalyazatSelected, dsPerson, dsPersonSelected,
                dsBerletidij, dsBerletidijSelected, dsBerlemeny, dsBerlemenySelected, dsBerlemenyEllenorzes, dsBerlemenyEllenorzesSelected,
                dsHibaBejelento, dsHibaBejelentoSelected, dsKesedelmek, dsKesedelmekSelected);

            // The same Datas instance is stored in page-local parameters, keyed by "Tablazat" and
            // the current module id as text.
            ServerVariables.Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
        }

        /// <summary>
        /// Adds the overdue-payment fields. Their fragments refer to the aliases u, bv and bk, so
        /// the FROM clause passed to Levalogat must define them.
        /// </summary>
        private DataTable uploadDataTableKesedelmek(DataTable table)
        {
            #region alaptáblák
            // i tracks the ordinal in column 0 and goes up by one after each row, giving 1 through
            // 6 here.
            DataRow newRow;
            int i = 1;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Bérlő neve";
            newRow[2] = 1;
            newRow[3] = ",u.UgyfelNev";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Bérelt ingatlan címe";
            newRow[2] = 1;
            newRow[3] = ",bv.Cim";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Késedelmes díj összege";
            newRow[2] = 1;
            newRow[3] = ",bk.Osszeg";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Esedékesség dátuma";
            newRow[2] = 1;
            // string.Format with no placeholder returns the literal unchanged. T-SQL style 102
            // formats the date as yyyy.mm.dd.
            newRow[3] = string.Format(@",convert(varchar, bk.EsedekessegDatuma, 102) AS Esedekesseg",
                        "");
            table.Rows.Add(newRow); 
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Kiegyenlítés dátuma";
            newRow[2] = 1;
            // A missing settlement date is shown as an empty string instead of NULL. Otherwise it
            // uses the same yyyy.mm.dd style as the due date.
            newRow[3] = string.Format(@",CASE WHEN bk.KiegyenlitesDatuma IS NULL THEN '' 
		                                                                                                            ELSE convert(VARCHAR(30), bk.KiegyenlitesDatuma, 102) 
		                                                                                                            END AS Kiegyenlitve", "");
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Késedelem típusa";
            newRow[2] = 1;
            // Tipus 0 and 1 map to their labels. Any other value, including NULL (because NULL = 0
            // is not true), falls to the ELSE label.
            newRow[3] = string.Format(@",CASE WHEN bk.Tipus = 0 THEN 'Bérleti díj'
		                                                                                                    WHEN bk.Tipus = 1 THEN 'Közműveknek megfizetett díj'
		                                                                                                    ELSE 'Közös költség'
		                                                                                                    END AS Mivel", "");
            table.Rows.Add(newRow);
            i++;
            #endregion
            // AcceptChanges marks the added rows as Unchanged, so the table starts with no pending
            // changes. Every upload method ends this way.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Adds the rental-fee fields. Several of them pass the date typed into InputDateEloiras to
        /// database functions.
        /// </summary>
        private DataTable uploadDataTableBerletidij(DataTable table)
        {
            #region alaptáblák
            // A null text becomes "", and each single quote is doubled so the value stays inside
            // one SQL string literal. For example, a'b becomes a''b.
            var ido = (InputDateEloiras.Text ?? "").Replace("'", "''");
            DataRow newRow;
            int i = 1;
            newRow = table.NewRow();
            // The post-increment stores the current ordinal and then advances it, so this row gets
            // 1 and i becomes 2.
            newRow[0] = i++;
            newRow[1] = "Esedékesség dátuma";
            newRow[2] = 1;
            newRow[3] = string.Format(@",CONVERT(VARCHAR(12),BD.EsedekesDatum,102) AS EsedekesDatum"
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "Állapot";
            newRow[2] = 1;
            // 'N' shows as empty and 'S' as 'SZÁMLÁZVA'. Every other value, including NULL, shows
            // as 'FIZETVE'.
            newRow[3] = string.Format(@",CASE WHEN Fizetve='N' THEN '' WHEN Fizetve='S' THEN 'SZÁMLÁZVA' ELSE 'FIZETVE' END Fizetve"
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "Bérleti díj";
            newRow[2] = 1;
            // The caption "Bérleti díj" makes Levalogat export this column as an integer cell.
            newRow[3] = string.Format(@",BD.Osszeg"
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "Hátralék";
            newRow[2] = 1;
            // The escaped date text is the second argument to dbo.hatralek. An empty input passes
            // the literal ''.
            newRow[3] = string.Format(@",(dbo.hatralek(BD.BerbeAdasID,'{0}'))", ido
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "0-30 nap késedelem";
            newRow[2] = 1;
            // The third argument selects the bucket: 1 through 6 go with the captions from 0-30
            // days up to over one year, in the order of the rows below.
            newRow[3] = string.Format(@",(dbo.hatralek_kategoria(BD.BerbeAdasID,'{0}', 1))", ido
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "31-60 nap késedelem";
            newRow[2] = 1;
            newRow[3] = string.Format(@",(dbo.hatralek_kategoria(BD.BerbeAdasID,'{0}', 2))", ido
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "61-90 nap késedelem";
            newRow[2] = 1;
            newRow[3] = string.Format(@",(dbo.hatralek_kategoria(BD.BerbeAdasID,'{0}', 3))", ido
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "91-180 nap késedelem";
            newRow[2] = 1;
            newRow[3] = string.Format(@",(dbo.hatralek_kategoria(BD.BerbeAdasID,'{0}', 4))", ido
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "181-365 nap késedelem";
            newRow[2] = 1;
            newRow[3] = string.Format(@",(dbo.hatralek_kategoria(BD.BerbeAdasID,'{0}', 5))", ido
            );
            table.Rows.Add(newRow);

            newRow = table.NewRow();
            newRow[0] = i++;
            newRow[1] = "1 éven túli hátralék";
            newRow[2] = 1;
            newRow[3] = string.Format(@",(dbo.hatralek_kategoria(BD.BerbeAdasID,'{0}', 6))", ido
            );
            table.Rows.Add(newRow);
            #endregion
            table.AcceptChanges();
            return table;
        }
        /// <summary>
        /// Adds the lease fields. The fragments refer to the aliases BA and BL, and one row is
        /// added only for certain values of the DateBerles range.
        /// </summary>
        private DataTable uploadDataTableBerlemeny(DataTable table)
        {
            #region alaptáblák
            DataRow newRow;
            int i = 1;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Jogcím";
            newRow[2] = 1;
            newRow[3] = ",(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogcim BJ WHERE BJ.ID=BA.JogcimID) AS Jogcim";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Jogosultság";
            newRow[2] = 1;
            newRow[3] = ",(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogosultsag BJ WHERE BJ.ID=BA.JogosultsagID) AS Jogosultsag";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Bérlés dátuma";
            newRow[2] = 1;
            // When BerlesDatum is NULL the whole concatenation is NULL and '-' is shown. When only
            // BerlesVege is NULL the result is "yyyy.mm.dd - ".
            newRow[3] = ",ISNULL(CONVERT(VARCHAR(12),BA.BerlesDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),BA.BerlesVege,102),''),'-') AS BerlesDatum";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Következő felülvizsgálat dátuma";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.KovFelulVizsg,102) AS KovFelulVizsg";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Elutasító határozatszám";
            newRow[2] = 1;
            newRow[3] = ",BA.ElutHatSzam";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Elutasító határozat kelte";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.ElutHatKelte,102) AS ElutHatKelte";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Elutasító határozat végleges";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.ElutHatJogero,102) AS ElutHatJogero";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Elutasítás oka";
            newRow[2] = 1;
            newRow[3] = ",(SELECT Megnevezes FROM BerLakElutasitasOk WHERE ID=BA.ElutasitasOkID) AS ElutasitasOk";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Szerződés iktatószáma";
            newRow[2] = 1;
            newRow[3] = ",BA.MegallHatSzam";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Szerződéskötés dátuma";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.MegallHatKelte,102) AS MegallHatKelte";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Átadás dátuma";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.AtadasDatuma,102) AS AtadasDatuma";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Megszüntető határozatszám";
            newRow[2] = 1;
            newRow[3] = ",BA.MegszHatSzam";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Megszüntető határozat kelte";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(10),BA.MegszHatKelte,102) AS MegszHatKelte";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Megszüntető határozat végleges";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.MegszHatJogero,102) AS MegszHatJogero";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Megszüntetés oka";
            newRow[2] = 1;
            newRow[3] = ",(SELECT Megnevezes FROM BerLakMegszuntetesOk WHERE ID=BA.MegszOkID) AS MegszuntetesOk";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Leadás dátuma";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.LeadasDatuma,102) AS LeadasDatuma";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Egy főre eső alapterület";
            newRow[2] = 1;
            // The floor area is divided by the tenant plus all co-tenants. For example, 60 with
            // two co-tenants gives 60/3 = 20.
            newRow[3] = ",(SELECT BL.Alapterulet/(1+COUNT(*)) FROM BerLakBerloTars TA WHERE TA.BerbeAdasID=BA.ID ) AS TarsDB";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Időtartama";
            newRow[2] = 1;
            // CASE with no alias: Hatarozott 0 gives 'Határozatlan', and any other value,
            // including NULL, gives 'Határozott'.
            newRow[3] = ",CASE WHEN BA.Hatarozott=0 THEN 'Határozatlan' ELSE 'Határozott' END ";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Ügyintéző";
            newRow[2] = 1;
            newRow[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BA.UgyintezoID) AS Ugyintezo";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Lakbér előírása";
            newRow[2] = 1;
            // Returns the amount of the latest entry by EloirasDatum, or NULL when the lease has
            // none.
            newRow[3] = ",(SELECT TOP 1 Osszeg FROM BerLakEloiras TA WHERE TA.BerbeAdasID=BA.ID ORDER BY EloirasDatum DESC ) AS TarsDB";
            table.Rows.Add(newRow);
            i++;
            // This row is added only when both range values are non-empty and their first seven
            // characters match. A non-empty value shorter than seven characters makes Substring
            // throw ArgumentOutOfRangeException. Because i advances only when the row is added,
            // every later ordinal shifts by one depending on the range.
            if (DateBerles.getDatumFromValue() != "" && DateBerles.getDatumToValue() != "" && DateBerles.getDatumFromValue().Substring(0,7).Equals(DateBerles.getDatumToValue().Substring(0, 7)))
            {
                newRow = table.NewRow();
                newRow[0] = i;
                newRow[1] = "Kedvezménnyel csökkentett összeg";
                newRow[2] = 1;
                // The from value is used for both the first-day and the last-day call, so the
                // subquery looks at the month that contains it. Its quotes are doubled like
                // InputDateEloiras above.
                newRow[3] = string.Format(@",(SELECT TOP 1 Osszeg FROM BerLakBerletiDij TA 
                        WHERE TA.BerbeAdasID=BA.ID AND EsedekesDatum BETWEEN dbo.FirstDayOfMonth('{0}') AND dbo.LastDayOfMonth('{0}')) AS TarsDB",
                        DateBerles.getDatumFromValue().Replace("'", "''"));
                table.Rows.Add(newRow);
                i++;
            }
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Utolsó kedvezmény";
            newRow[2] = 1;
            // Joins start, end, percentage and amount into one text. The percentage and amount
            // parts each become '' when NULL, but a NULL start or end date makes the whole text
            // NULL.
            newRow[3] = @",(SELECT TOP 1 CONVERT(VARCHAR(12),TA.LevonasKezdete,102)+' - ' + CONVERT(VARCHAR(12),TA.LevonasVege,102) +' - '
                    + ISNULL(CAST( szazalek as varchar( 100))+'%','')+ISNULL(CAST( Osszeg as varchar( 100))+' Ft','') AS Kedv 
                    FROM BerLakLevonas TA WHERE TA.BerbeAdasID=BA.ID ORDER BY LevonasKezdete DESC ) AS TarsDB";
            table.Rows.Add(newRow);
            i++;

            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Óvadék befizetésének határideje";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),BA.BefizetesHatarido,102) AS BefizetesHatarido";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Óvadék előírása";
            newRow[2] = 1;
            // The deposit is cast to FLOAT and then to varchar(10), with ' Ft' appended. A NULL
            // deposit gives NULL, because of the concatenation.
            newRow[3] = ",CAST (CAST(BA.EloirtOvadek AS FLOAT) AS varchar(10))+' Ft' AS EloirtOvadek";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Befizetett óvadék";
            newRow[2] = 1;
            // Without instalments (ReszletFizetes=0) the paid amount is the full prescribed
            // deposit when BefizetesKelte is set, and 0 otherwise. With instalments it is the sum
            // of all linked payments, or 0 when there are none.
            newRow[3] = @",CAST(CAST(CASE WHEN ba.ReszletFizetes=0
    	                          THEN CASE WHEN ba.BefizetesKelte IS NULL THEN 0 ELSE ba.EloirtOvadek END
                                  ELSE ISNULL( (SELECT SUM(VF.OSSZEG) FROM BerLakOvadekEloiras oe 
                                      LEFT OUTER JOIN BerLakOvadek VF ON VF.OvadekEloirasID=oe.ID
                                      WHERE oe.BerbeAdasID=ba.ID),0)
                                  END AS FLOAT) AS varchar(10))+' Ft' AS Befizetve";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Óvadék hátraléka";
            newRow[2] = 1;
            // This is the counterpart of the paid column. For example, with instalments, 100000
            // prescribed and 40000 paid gives "60000 Ft". Without instalments it is either the
            // full deposit or 0.
            newRow[3] = @",CAST(CAST(CASE WHEN ba.ReszletFizetes=0
    	                          THEN CASE WHEN ba.BefizetesKelte IS NULL THEN ba.EloirtOvadek ELSE 0 END
                                  ELSE ba.EloirtOvadek-ISNULL( (SELECT SUM(VF.OSSZEG) FROM BerLakOvadekEloiras oe 
                                      LEFT OUTER JOIN BerLakOvadek VF ON VF.OvadekEloirasID=oe.ID
                                      WHERE oe.BerbeAdasID=ba.ID),0)
                                  END AS FLOAT) AS varchar(10))+' Ft' AS Hatralek ";

            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Óvadék utolsó befizetésének dátuma";
            newRow[2] = 1;
            // Without instalments this is the single payment date. With instalments it is the
            // latest payment date, or NULL when nothing was paid.
            newRow[3] = @",CONVERT(VARCHAR(10),CASE WHEN ba.ReszletFizetes=0
    	                THEN ba.BefizetesKelte
                        ELSE (SELECT MAX(VF.Datum) FROM BerLakOvadekEloiras oe 
                          LEFT OUTER JOIN BerLakOvadek VF ON VF.OvadekEloirasID=oe.ID 
                          WHERE oe.BerbeAdasID=ba.ID)
                        END,102) AS BefizetesDatuma";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Jogcím nélküli lakáshasználat";
            newRow[2] = 1;
            // Unnamed column: JogcimNelkuli 0 gives '' and any other value, including NULL, gives
            // 'Jogcím nélküli'.
            newRow[3] = ",CASE WHEN BA.JogcimNelkuli=0 THEN '' ELSE 'Jogcím nélküli' END ";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Jogcím nélküli lakáshasználat vége";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(10),BA.JogcimNelkuliVege,102) AS JogcimNelkuliVege";
            table.Rows.Add(newRow);
            #endregion
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Adds the housing-application fields. The fragments refer to the aliases PA, BA and BL,
        /// and ordinals run from 1 to 14.
        /// </summary>
        private DataTable uploadDataTablePalyazat(DataTable table)
        {
            #region alaptáblák
            DataRow newRow;
            int i = 1;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Iktatószám";
            newRow[2] = 1;
            newRow[3] = ",PA.IktatoSzam";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Iktatás dátuma";
            newRow[2] = 1;
            newRow[3] = ",CONVERT(VARCHAR(12),PA.IktatasDatum,102) AS IktatasDatum";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Pályázat kiírás dátuma";
            newRow[2] = 1;
            newRow[3] = ",ISNULL(CONVERT(VARCHAR(12),PA.KiirasDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),PA.LejaratDatum,102),''),'-') AS KiirasDatuma";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Jogcím";
            newRow[2] = 1;
            newRow[3] = ",(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogcim BJ WHERE BJ.ID=PA.JogcimID) AS Jogcim";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Jogosultság";
            newRow[2] = 1;
            newRow[3] = ",(SELECT BJ.MEGNEVEZES AS Megnevezes FROM BerLakJogosultsag BJ WHERE BJ.ID=PA.JogosultsagID) AS Jogosultsag";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Bérleti díj";
            newRow[2] = 1;
            // Shares the caption "Bérleti díj" with the rental-fee group, so this column is
            // exported as an integer cell as well.
            newRow[3] = ",PA.Osszeg";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Felajánlott összeg";
            newRow[2] = 1;
            newRow[3] = ",BA.VallaltKoltseg";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Egy főre eső jövedelem";
            newRow[2] = 1;
            // Rounded to whole units before the cast, so 12345.6 becomes 12346 instead of being
            // truncated.
            newRow[3] = ",CAST(ROUND(BA.jovedelem,0) AS INT) AS Jovedelem";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Együttlakók";
            newRow[2] = 1;
            // The co-tenant text comes from dbo.getBerLakBerloTars. Its commas are not turned into
            // line breaks, because Levalogat reshapes only the NameFaulty, NameItems and NameBerlo
            // columns.
            newRow[3] = ",dbo.getBerLakBerloTars(BA.ID) AS BerloTarsak";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Beteg személy";
            newRow[2] = 1;
            // A NULL flag is treated as 0, so only an explicit 1 shows 'Igen'.
            newRow[3] = ",CASE WHEN ISNULL(BA.EgeszsegKar,0)=1 THEN 'Igen' ELSE '-' END AS Beteg";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Együttlakók száma";
            newRow[2] = 1;
            // Counts the applicant plus co-tenants, so an application with no co-tenants shows 1.
            newRow[3] = ",(SELECT 1+COUNT(*) FROM BerLakBerloTars TA WHERE TA.BerbeAdasID=BA.ID ) AS TarsDB";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "18 év alattiak száma";
            newRow[2] = 1;
            // The condition counts co-tenants whose 18th birthday is after
            // today. Rows without a matching client have a NULL SzulIdo and are not
            // counted.
            newRow[3] = @",(SELECT COUNT(*) FROM BerLakBerloTars TA 
                    LEFT OUTER JOIN SzeUgyfel UG ON TA.UgyfelID=UG.UgyfelID 
                    WHERE TA.BerbeAdasID=BA.ID AND DATEADD(year, 18, UG.SzulIdo)>GETDATE()) AS KISDB";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Egy főre eső alapterület";
            newRow[2] = 1;
            // Same per-person area formula as in the lease group: the floor area divided by one
            // plus the number of co-tenants.
            newRow[3] = ",(SELECT BL.Alapterulet/(1+COUNT(*)) FROM BerLakBerloTars TA WHERE TA.BerbeAdasID=BA.ID ) AS TarsDB";
            table.Rows.Add(newRow);
            i++;
            newRow = table.NewRow();
            newRow[0] = i;
            newRow[1] = "Ügyintéző";
            newRow[2] = 1;
            newRow[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=PA.UgyintezoID) AS Ugyintezo";
            table.Rows.Add(newRow);
            i++;
            #endregion
            table.AcceptChanges();
            return table;
        }

    }
}
