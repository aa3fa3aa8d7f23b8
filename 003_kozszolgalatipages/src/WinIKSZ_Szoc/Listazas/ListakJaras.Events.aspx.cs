/*
 * Builds the lists page's selection, printing and table-export handlers. jogcimRefresh reads the
 * ticked support types from CheckBoxListTamogatasok and rewrites the dsJogcim query with them. It
 * runs that query once per database and puts one CheckBoxList per database into a panel. The same
 * controls are also stored under the module ID. Btn_Nyomtat_Click opens a report page, and
 * Tablazat_Click writes the stored report table to a CSV or Excel file. Both pick their target
 * from DropDownListListaTipus and, for some list types, from the module ID, and each calls
 * selectAllit first, returning when it fails.
 */
namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using static Classes.ExcelFunctions;
    using BelneDex;
    using static Fuggvenyek;
    using kozszolgalati.Classes;
    using kozszolgalati.pages.UserControls;

    public partial class ListakJaras : Page
    {
        #region Events

        /// <summary>
        /// Builds a comma-separated list of the ticked values in chk. For example, ticking 2116 and
        /// 2200 gives ",2116,2200", which Substring(1) trims to "2116,2200". That list replaces the
        /// "(-1)" placeholder, giving "(2116,2200)". When nothing is ticked the method returns
        /// after the optional panel clear, so the panel stays empty and the session value is not
        /// written.
        /// </summary>
        public void jogcimRefresh(Page page, Panel pan, DataTable dtable, SqlDataSource source, CheckBoxList chk, bool clear = true)
        {
            // When clear is true, the panel is emptied first so a new run does not add checkbox
            // lists under the old ones.
            if (clear)
            {
                pan.Controls.Clear();
            }

            string jogcimList = "";
            foreach (ListItem itm in chk.Items)
            {
                if (itm.Selected) jogcimList += ("," + itm.Value.ToString());
            }

            if (jogcimList == "")
                return;
            else
                jogcimList = jogcimList.Substring(1);

            // The joined ID list is stored in session under the key defined by EgyszeruUtalas, so
            // that page can read the same selection.
            page.Session[WinIKSZ_Penzugy.EgyszeruUtalas.SESSION_KTamogatasok] = jogcimList;

            // The replacement changes source.SelectCommand on the passed data source itself, not
            // on a local copy of the string.
            source.SelectCommand = source.SelectCommand.Replace("(-1)", "(" + jogcimList + ")");
            // Nothing is queried or added to the panel when dtable is null or has no rows.
            if (dtable != null && dtable.Rows.Count > 0) // Több adatbázis esetén
            {
                string ResSelect = "";
                foreach (DataRow item in dtable.Rows)
                {
                    string dbs = item["DatabaseName"].ToString();
                    string sels = ",'" + item["Name"].ToString() + "' AS db";
                    // The replacement inserts a "{1}" slot before FROM and a "{0}" prefix before
                    // the table name, and string.Format then fills both. For a row with
                    // DatabaseName "X" and Name "Y", the text becomes ",'Y' AS db FROM
                    // X..EllJogcim". Each statement ends in ";", so the batch returns one result
                    // set per database, each with a db column that insertCheckbox reads.
                    ResSelect += string.Format(source.SelectCommand.Replace("FROM EllJogcim", "{1} FROM {0}EllJogcim") + ";", dbs + "..", sels);
                }

                // A value of "1" in DropDownListJogcim turns every "Aktiv=0" filter in the batch
                // into "Aktiv=1". Any other value does the reverse. This runs on the whole
                // combined text, after the per-database statements are built.
                if (DropDownListJogcim.SelectedValue.Equals("1"))
                {
                    ResSelect = ResSelect.Replace("Aktiv=0", "Aktiv=1");
                }
                else
                {
                    ResSelect = ResSelect.Replace("Aktiv=1", "Aktiv=0");
                }

                if (ResSelect.Length > 0)
                {
                    // The parameters of the data source are copied with DBFuncs.copyParam and sent
                    // with the combined batch. The resulting DataSet holds one table per database,
                    // in the order of dtable's rows.
                    DataSet ds = DBFuncs.getValueFromSql<DataSet>(ResSelect, DBFuncs.copyParam(source.SelectParameters), null, null, null, 300000);

                    insertCheckbox(page, ds, pan);
                }
            }
        }

        /// <summary>
        /// Runs the shared refresh against this page's own controls. It then updates the two
        /// dropdowns that depend on the same support-type selection.
        /// </summary>
        private void jogcimRefresh(Panel pan, bool clear = true)
        {
            // The database list from Databases.getDatabase() decides which databases the query is
            // run against.
            DataTable dt = Databases.getDatabase();
            jogcimRefresh(this.Page, pan, dt, dsJogcim, CheckBoxListTamogatasok, clear);

            DropDownListTamAllapotLathatosag();
            rechargeDropDownListMegszOkaID();
        }

        /// <summary>
        /// Enables the last item of DropDownListTamAllapot as soon as any ticked support type is
        /// 2116, 2221 or 2200. The loop stops at the first match. The method only ever sets Enabled
        /// to true, never back to false.
        /// </summary>
        private void DropDownListTamAllapotLathatosag()
        {
            string ellatasId = "";
            foreach (ListItem item in CheckBoxListTamogatasok.Items)
            {
                if (item.Selected)
                {
                    ellatasId = item.Value.ToString();
                }
                else
                {
                    continue;
                }

                if (new[] { "2116", "2221", "2200" }.Contains(ellatasId))
                {
                    DropDownListTamAllapot.Items[DropDownListTamAllapot.Items.Count - 1].Enabled = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Refills DropDownListMegszOkaID from the DSMegszOka query. The query's placeholders are
        /// replaced by text substitution, not bound as SQL parameters.
        /// </summary>
        private void rechargeDropDownListMegszOkaID()
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                // Open is called only when the new connection is not already open. The using block
                // closes the connection afterwards.
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                List<string> ellatasok = new List<string>();
                foreach (ListItem item in CheckBoxListTamogatasok.Items) { if (item.Selected) ellatasok.Add(item.Value); }

                // @EllFormaID becomes the ticked values joined with ", " (for example "2116,
                // 2200"). When nothing is ticked it becomes "0", so the query text still has a
                // value there.
                Fuggvenyek.Control_Functions.fillControl(conn,
                    new ListControl[] { DropDownListMegszOkaID }, this.DSMegszOka.SelectCommand
                        .Replace("@DBTipus", MyMasterPage.getDBTipus().ToString())
                        .Replace("@modulid", Szoc.WinIKSZ.GetModulBit().ToString())
                        .Replace("@EllFormaID", ellatasok.Count > 0 ? String.Join(", ", ellatasok) : "0"),
                    string.Empty, string.Empty, true);
            }
        }

        /// <summary>
        /// Turns each result table into a bold database label, a line break and a two-column
        /// CheckBoxList bound to JogcimTeljesNev and JogcimID. The new controls are collected
        /// first, then added to the panel together.
        /// </summary>
        private void insertCheckbox(Page page, DataSet set, Panel pan)
        {
            string CheckBoxListID = "CheckBoxListJogcimek_";
            string DataTextFieldStr = "JogcimTeljesNev";
            string DataValueFieldStr = "JogcimID";

            List<Control> memoryControls = new List<Control>();

            int i = 0;
            foreach (DataTable dt in set.Tables)
            {
                // The counter goes up for every table, including empty ones, so the IDs match
                // table positions. For example, if only tables 1 and 3 have rows, the lists are
                // CheckBoxListJogcimek_1 and CheckBoxListJogcimek_3.
                ++i;
                if (dt.Rows.Count > 0)
                {
                    // The label comes from the db column of the first row, which the per-database
                    // SELECT added as a constant for that database.
                    string tag = "<b>" + dt.Rows[0]["db"].ToString() + "</b>";
                    memoryControls.Add(new LiteralControl(tag));
                    memoryControls.Add(new LiteralControl("<br/>"));

                    CheckBoxList l = new CheckBoxList { ID = CheckBoxListID + i.ToString(), RepeatColumns = 2, DataTextField = DataTextFieldStr };

                    l.DataTextField = DataTextFieldStr;
                    l.DataValueField = DataValueFieldStr;
                    // DataSourceID is set to null before DataSource is set, because a list control
                    // cannot have both at the same time.
                    l.DataSourceID = null;
                    l.DataSource = dt;
                    l.DataBind();

                    memoryControls.Add(l);
                }
            }

            if (memoryControls.Count > 0)
            {
                insertControl(this.Page, memoryControls, pan);
            }

            // The control list is stored under the module ID even when it is empty. insertControl
            // can read the stored list back when it is called with null.
            Classes.ServerVariables.Store.storeLocalParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), memoryControls);
        }
        /// <summary>
        /// Adds the given controls to the panel in order and then data-binds the panel. A null list
        /// is replaced by the list stored under the current module ID.
        /// </summary>
        private void insertControl(Page page, List<Control> controls, Panel pan)
        {
            if (controls == null) { controls = Classes.ServerVariables.Store.getLocalParams<List<Control>>(this.Page, "", WebIKSZ.getModulIDStat().ToString()); }
            foreach (Control t in controls)
            {
                pan.Controls.Add(t);
            }
            pan.DataBind();
        }

        /// <summary>
        /// Ticks every support type. It does not refresh the legal-basis panel; that happens only
        /// through jogcimRefresh.
        /// </summary>
        protected void CheckTamALL_Click(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem tmp in CheckBoxListTamogatasok.Items)
                tmp.Selected = true;
        }

        /// <summary>
        /// Makes the support-type selection match the given IDs exactly. Values that are listed get
        /// ticked and all others get unticked.
        /// </summary>
        private void CheckTam(string[] ellatasIdk)
        {
            foreach (ListItem tmp in CheckBoxListTamogatasok.Items)
            {
                if (ellatasIdk.Contains(tmp.Value))
                {
                    tmp.Selected = true;
                }
                else
                {
                    tmp.Selected = false;
                }
            }
        }

        protected void CheckTamNone_Click(object sender, ImageClickEventArgs e)
        {
            CheckBoxListTamogatasok.ClearSelection();
        }

        /// <summary>
        /// Only direct children of PanelJogcimek are checked, so this reaches the lists that
        /// insertControl added straight into the panel.
        /// </summary>
        protected void CheckJogcimALL_Click(object sender, ImageClickEventArgs e)
        {
            foreach (Control tmp in PanelJogcimek.Controls)
            {
                if (tmp is CheckBoxList)
                {
                    foreach (ListItem itm in ((CheckBoxList)tmp).Items)
                    {
                        itm.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Unticks every item in the per-database lists found directly inside PanelJogcimek.
        /// </summary>
        protected void CheckJogcimNone_Click(object sender, ImageClickEventArgs e)
        {
            foreach (Control tmp in PanelJogcimek.Controls)
            {
                if (tmp is CheckBoxList)
                {
                    ((CheckBoxList)tmp).ClearSelection();
                }
            }
        }

        /// <summary>
        /// Sets the icons and tooltips of the four select-all and clear buttons. The two select-all
        /// buttons share one image and the two clear buttons share another.
        /// </summary>
        public void setButtonsProperty()
        {
            ImageButton_TamAll.ImageUrl = Szoc.WinIKSZ.Img_Select_28;
            ImageButton_TamAll.ToolTip = Szoc.WinIKSZ.Img_Select_chk_TEXT;


            ImageButton_TamNone.ImageUrl = Szoc.WinIKSZ.Img_Select_none_chk;
            ImageButton_TamNone.ToolTip = Szoc.WinIKSZ.Img_Select_none_chk_TEXT;


            ImageButton_JogcimAll.ImageUrl = Szoc.WinIKSZ.Img_Select_28;
            ImageButton_JogcimAll.ToolTip = Szoc.WinIKSZ.Img_Select_chk_TEXT;

            ImageButton_JogcimNone.ImageUrl = Szoc.WinIKSZ.Img_Select_none_chk;
            ImageButton_JogcimNone.ToolTip = Szoc.WinIKSZ.Img_Select_none_chk_TEXT;
        }

        /// <summary>
        /// Opens one report page in a 1000×670 popup. Nothing opens if selectAllit(true) fails or
        /// no branch matches.
        /// </summary>
        protected void Btn_Nyomtat_Click(object sender, EventArgs e)
        {
            if (!selectAllit(true)) { return; }

            // The names-only checkbox is checked before the list type, so it overrides every list
            // type.
            if (GraphicalCheckBoxCsakNevsor.Checked) // csak nevsor
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/JarasListakrpt_csaknevsor.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "1") // nevsor
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/JarasListakrpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "2") // tam nevsor
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasListakrpt_Tamadat.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "3") // pug
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasListakRpt_pugy.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "4") // kerelem
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasListakrpt_kerelem.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "5" && MyMasterPage.getModulID() == 14) // kozgygogyado
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasListakrpt_kozgyogy_igaz.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "6" && MyMasterPage.getModulID() == 14) // apolasi szolgal.
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasApolasiAdatszolg.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (new[] { "6" }.Contains(DropDownListListaTipus.SelectedValue) &&
                     MyMasterPage.getModulID() == 13) // képviselő
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Gyermek/report/jarasKepviselo_kepviselt_lista.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (new[] { "9" }.Contains(DropDownListListaTipus.SelectedValue) &&
                     (MyMasterPage.getModulID() == 17 || MyMasterPage.getModulID() == 15)) // analitikus nyilv
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/GyamHivatal/report/KovetelesekAnalitikusNyilv.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "10")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/Common/report/SikertelenKifizetesek.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "8")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/Common/report/ReportKotelezettsegek.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "11")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/ReportTransaction.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "12")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/ListakRpt_Felulv.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "13")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/Szunetelesek.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "14")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/LevonasReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "15" && MyMasterPage.getModulID() == 14) // gyod
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasGyodAdatszolg.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else if (DropDownListListaTipus.SelectedValue == "16")
            {
                // Type 16 opens the name-list report when either person panel has a filter value
                // filled in, and otherwise opens the summary report.
                if (ellatasOrNevsor(PanelApoloSzemely) || ellatasOrNevsor(PanelApoltSzemely))
                {
                    // If the cared-for person's panel has a value, it takes precedence and
                    // "&Apolt=1" is added. Otherwise only the carer's panel has one, and
                    // "&Apolo=1" is added.
                    string alt = ellatasOrNevsor(PanelApoltSzemely) ? "&Apolt=1" : "&Apolo=1";
                    Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasListakrpt_apoloapoltnevsor.aspx?MODAL=1" + alt, 1000, 670, '1', '0', '0', false);
                }
                else
                {
                    Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/jarasListakrpt_ApoloApolt.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
                }
            }
        }

        #region ellatasOrNevsor

        /// <summary>
        /// Returns true as soon as a direct child control of the panel has a value. The controls
        /// checked are TextBoxInPairs with a non-empty TextId, InputText with text, a date picker
        /// with a start date, and a DropDownList whose selected value is not "". Other controls are
        /// ignored, and a panel with no filled field returns false.
        /// </summary>
        protected bool ellatasOrNevsor(Panel panel)
        {
            foreach (Control ctrl in panel.Controls)
            {
                if (ctrl is TextBoxInPairs)
                {
                    TextBoxInPairs txt = (TextBoxInPairs)ctrl;
                    if (txt.TextId.Length > 0)
                    {
                        return true;
                    }
                }
                else if (ctrl is InputText)
                {
                    InputText txt = (InputText)ctrl;
                    if (txt.Text.Length > 0)
                    {
                        return true;
                    }
                }
                else if (ctrl is DatumValasztoControl)
                {
                    DatumValasztoControl txt = (DatumValasztoControl)ctrl;
                    if (txt.getDatumFromValue().Length > 0)
                    {
                        return true;
                    }
                }
                else if (ctrl is DropDownList)
                {
                    DropDownList txt = (DropDownList)ctrl;
                    if (!txt.SelectedValue.Equals(""))
                    {
                        return true;
                    }
                }
                else
                { continue; }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Exports the stored report table for the chosen list type to a file in the temporary
        /// store. The file is named after the current registration's full name plus "Listazas".
        /// </summary>
        protected void Tablazat_Click(object sender, EventArgs e)
        {
            // Format value "0" gives Csv, "2" gives xls and "3" gives xlsx. Any other value,
            // including "1", keeps the default "xls".
            string kit = "xls";
            switch (DropDownListAllTip.SelectedValue)
            {
                case "0":
                    kit = "Csv";
                    break;
                case "2":
                    kit = "xls";
                    break;
                case "3":
                    kit = "xlsx";
                    break;
            }

            string file_name = string.Format("{0}Listazas", reg.Reg.getCurrentReg(Page).getFullNev());
            string file_name_ext = string.Format("{0}Listazas.{1}", reg.Reg.getCurrentReg(Page).getFullNev(), kit);
            // file_dir is the physical path under the application root, and file_url is the
            // app-relative "~/" path to the same file.
            string file_dir = string.Format("{0}{1}\\{2}",
                Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, file_name_ext);
            string file_url = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, file_name_ext);

            try
            {
                // selectAllit(false) runs before the report table is read from the store. When it
                // fails, nothing is exported.
                if (!selectAllit(false)) { return; }

                // As in printing, the names-only option wins over the list type. Types 5, 6, 7, 9
                // and 15 have no export branch here, and type 5 also needs module 14.
                if (GraphicalCheckBoxCsakNevsor.Checked) // csak nevsor
                {
                    ExcelExport_NevsorUgyfel(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "10") // Sikertelen kifizetesek
                {
                    ExcelExport_Sikertelen(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "1" && !GraphicalCheckBoxCsakNevsor.Checked) // nevsor
                {
                    ExcelExport_Nevsor(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "2" && !GraphicalCheckBoxCsakNevsor.Checked) // tam nevsor
                {
                    ExcelExport_Tamogatas(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "3" && !GraphicalCheckBoxCsakNevsor.Checked) // pug
                {
                    ExcelExport_Pugy(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "4" && !GraphicalCheckBoxCsakNevsor.Checked) // kerelem
                {
                    ExcelExport_Kerelem(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "5" && !GraphicalCheckBoxCsakNevsor.Checked &&
                         MyMasterPage.getModulID() == 14) // kozgygogyado
                {
                    ExcelExport_Kozgy(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "8" && !GraphicalCheckBoxCsakNevsor.Checked)
                {
                    ExcelExport_Kot(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "11" && !GraphicalCheckBoxCsakNevsor.Checked)
                {
                    ExcelExport_Tran(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "12" && !GraphicalCheckBoxCsakNevsor.Checked)
                {
                    ExcelExport_Felul(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "13")
                {
                    ExcelExport_Szunetelesek(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "14")
                {
                    ExcelExport_Levonas(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
                else if (DropDownListListaTipus.SelectedValue == "16")
                {
                    ExcelExport_ApoloApolt(Classes.ServerVariables.Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()), file_name_ext, file_dir, file_url, file_name, kit);
                }
            }
            catch (InvalidOperationException)
            {
                MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
            }
        }

        #region Excel

        /// <summary>
        /// Exports failed payments with 19 headings. A null or empty table produces no file and no
        /// message.
        /// </summary>
        private void ExcelExport_Sikertelen(DataTable dt, string file_name, string file_url, string file_dir, string without_ext, string kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                string[] headers ={
                                  "Település","Esedékesség dátuma","Utalás dátuma","Jóváírás összege","Jóváírás dátuma","Visszaérkezés oka",
                                  "Ügyiratszám","Ellátás","Címzett ügyfél","Számlaszám","Utalási cím","Utalás típusa","Tranzakció szám",
                                  "Jóváírás banki kivonata","Ügyfél","Intézkedés",
                                  "Újrafolyósítás dátuma","Újrafolyósítás banki kivonata","Újrafolyósítás összege"
                                 };

                // UgyfelID is removed so the remaining columns line up with the headings.
                // DataColumnCollection.Remove throws ArgumentException if the table has no such
                // column.
                dt.Columns.Remove("UgyfelID");
                // Format "0" goes through exportAndSave with explicit cell types, and "1" goes
                // through exportAndSave without them. Every other format goes through Sql2Xls with
                // "." plus the extension chosen in Tablazat_Click.
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // One cell type per heading. The fourth and last columns, the credited and
                    // re-paid amounts, are Int and the rest are Str.
                    CellType[] ct ={
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Int,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Str,
                                      CellType.Int
                                  };
                    exportAndSave(this.Page, file_name, file_dir, file_url, new ExcelInfo(headers, dt, ct));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    exportAndSave(this.Page, file_name, file_dir, file_url, new ExcelInfo(headers, dt));
                }
                else
                {
                    ExcelFunctions.Sql2Xls(this.Page, dt, without_ext, "." + kit, headers, hyl, 2, "ures");
                }
            }
        }


        /// <summary>
        /// Exports the full name list with 8 headings, dropping UgyfelID first so the remaining
        /// columns match them.
        /// </summary>
        private void ExcelExport_Nevsor(DataTable dt, string file_name, string file_url, string file_dir, string without_ext, string kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                string[] headers ={
                                  "Település",
                                  "Sorszám",
                                  "Ellátás",
                                  "Ügyfél",
                                  "Születési idő",
                                  "Anyja neve",
                                  "Lakóhely",
                                  "Adószám"
                                 };

                dt.Columns.Remove("UgyfelID");
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // The eight-element array is created without assigning its entries, so each
                    // one keeps the enum's default value.
                    CellType[] ct = new CellType[8];
                    exportAndSave(this.Page, file_name, file_dir, file_url, new ExcelInfo(headers, dt, ct));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    exportAndSave(this.Page, file_name, file_dir, file_url, new ExcelInfo(headers, dt));
                }
                else
                {
                    ExcelFunctions.Sql2Xls(this.Page, dt, without_ext, "." + kit, headers, hyl, 2, "ures");
                }
            }
        }

        /// <summary>
        /// Exports the names-only list with 6 headings. It follows the same format choices as the
        /// other exports, after removing UgyfelID.
        /// </summary>
        private void ExcelExport_NevsorUgyfel(DataTable dt, string file_name, string file_url, string file_dir, string without_ext, string kit)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                string[] headers ={
                                  "Település",
                                  "Sorszám",
                                  "Ügyfél",
                                  "Születési idő",
                                  "Anyja neve",
                                  "Lakóhely"
                                 };

                dt.Columns.Remove("UgyfelID");
                if (DropDownListAllTip.SelectedValue.Equals("0"))
                {
                    // As in the full name list, the six cell types are left at the enum's default
                    // value.
                    CellType[] ct = new CellType[6];
                    exportAndSave(this.Page, file_name, file_dir, file_url, new ExcelInfo(headers, dt, ct));
                }
                else if (DropDownListAllTip.SelectedValue.Equals("1"))
                {
                    exportAndSave(this.Page, file_name, file_dir, file_url, new ExcelInfo(headers, dt));
                }
                else
                {
                    ExcelFunctions.Sql2Xls(this.Page, dt, without_ext, "." + kit, headers, hyl, 2, "ures");
                }
            }
        }
        #endregion
    }
    #endregion
}
