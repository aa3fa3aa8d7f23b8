/*
 * Builds a tabbed advanced-search form from the active BaseSearchFields rows whose FormClass
 * contains a given name, then turns what the user entered into SQL condition strings. The
 * constructor stores the user, tag, szervid and processing-date values, which every lookup query
 * receives as parameters, and then calls myInitPage. myInitPage groups the rows into tabs by
 * category, lays each tab out as a two-column HTML table and creates one set of inputs per row
 * through createAdvancedControl. Each row's metadata is kept in the controls hashtable under its
 * Prefix_FieldName key, and the create methods attach companion controls to that entry. Every
 * control ID is that key preceded by a fixed type fragment, which getFeltetelek and the browse
 * click handler strip off to find the metadata again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using static kozszolgalati.IR_fgv;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    // Maga a control osztálya.

    public partial class AdvancedSearchControl : System.Web.UI.UserControl
    {
        /**
         * Belsős, segéd class
         * 
         */

        public class AdvancedSearchDatas
        {
        
            /// <summary>
            /// Every non-empty condition, each followed by ' AND ' while building, e.g. "Tb.Kod = 5
            /// AND Tb.Nev LIKE 't%'".
            /// </summary>
            public string master_felt { get; set; }
            /// <summary>
            /// Only the conditions of fields whose DetailCondition column is "1", in the same
            /// format as master_felt.
            /// </summary>
            public string detail_felt { get; set; }
            /// <summary>
            /// Readable summary built from 'Label = text, ' pieces.
            /// </summary>
            public string log_text { get; set; } //itt működik, a logoláshoz szükség, ne töröljük

            public AdvancedSearchDatas(string master_felt,string detail_felt,string log_text)
            {
                this.master_felt = master_felt;
                this.detail_felt = detail_felt;
                this.log_text = log_text;
            }
        }

        /**
         * A control-okat eltároló osztály
         * 
         */
        private class ControlAdatok
        {
            /// <summary>
            /// Holds one BaseSearchFields row's metadata. browse and tControl start as null and are
            /// filled in later by createAdvancedBrowse, createAdvancedPairs, createTwoTextWithExt
            /// or createSmolerDropdown, each of which looks the entry up by its key.
            /// </summary>
            public ControlAdatok(string detailCondition, string subSelect, string tableName, string url, string displayLabel, string fieldType)
            {
                this.detailCondition = detailCondition;
                this.subSelect = subSelect;
                this.tableName = tableName;
                this.url = url;
                this.displayLabel = displayLabel;
                this.fieldType = fieldType;
                browse = null;
                tControl = null;
            }

            public string displayLabel { get; set; }
            /// <summary>
            /// The value "1" also copies this field's condition into detail_felt; any other value,
            /// or null, leaves the condition in master_felt only.
            /// </summary>
            public string detailCondition { get; set; }
            /// <summary>
            /// When not blank, this is used in place of the plain alias.column form, with its
            /// '=:Name' placeholder swapped for the operator and value.
            /// </summary>
            public string subSelect { get; set; }
            public string tableName { get; set; }
            /// <summary>
            /// Handed to BrowseControl.browseWindow when this field's browse button is clicked.
            /// </summary>
            public string url { get; set; }
            /// <summary>
            /// The full FieldType text. getFeltetelek compares it with "B" and "N", while only its
            /// first character chooses which controls are built.
            /// </summary>
            public string fieldType { get; set; }
            /// <summary>
            /// The browse user control of a 'P' field.
            /// </summary>
            public BrowseControl browse { get; set; }
            /// <summary>
            /// The companion control: the operator dropdown of a 'D' or 'T' field, the 'to'
            /// dropdown of an 'N' field, or the text pair of a 'P' field.
            /// </summary>
            public Control tControl { get; set; }
        }

        /// <summary>
        /// Type fragments placed in front of the Prefix_FieldName key to form control IDs.
        /// getFeltetelek and AdvancedSearchControl_Click strip them off again to recover the key,
        /// so every ID built here must keep the fragment-plus-key shape.
        /// </summary>
        public static readonly string TEXTBOX_HALF_ID = "TextBoxDB";
        public static readonly string TEXTBOXPAIRS_HALF_ID = "TextBoxInPairs";
        public static readonly string DROPDOWNLIST_HALF_ID = "DropDownList";
        public static readonly string SMOLERDROPDOWNLIST_HALF_ID = "SmolerDropDownList";
        public static readonly string BROWSECONTROL_HALF_ID = "BrowseControl";
        public static readonly string IMAGEBUTTON_HALF_ID = "ImageButton";
        public static readonly string FILTERED_HALF_ID = "FilteredTextBoxExtender";
        public static readonly string CALENDAR_HALF_ID = "CalendarExtender";


        private string tag = null;
        private string userid = null;
        private string szervid = null;
        private string datum = null;

        /// <summary>
        /// Passed on to browseWindow when a browse button is clicked.
        /// </summary>
        private Panel gombok = null;


        /// <summary>
        /// Maps each Prefix_FieldName key to its ControlAdatok. myInitPage creates it, so with the
        /// parameterless constructor it stays null until myInitPage runs.
        /// </summary>
        private Hashtable controls = null; //A létrejövő control-ok

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds nothing; tab contents and controls exist only after myInitPage has been called.
        /// </summary>
        public AdvancedSearchControl() {}

        /*
         * név : ami alapján lekérjük a BaseSearchFields táblából.
         * userid : a bejelentkezett felhasználó ID-je
         * tagid : a bejelentekzett felhasználó taghovatartozása
         * gombok : a lapon elhelyezett gombok. Mert böngészésnél ujra elő kell venni a gombokat.
         * 
         * 
         */
        public AdvancedSearchControl(string name, string userid, string tagid, Panel gombok)
        {
            this.userid = userid;
            tag = tagid;

            // int.Parse throws on a non-numeric user ID; a null or empty ID leaves szervid null.
            if (!String.IsNullOrEmpty(userid)) 
            {
                szervid = SimplFunctions.IsSzervID(int.Parse(userid)).ToString();
            }           

            // The processing date is stored as text in this pattern and later bound to @DATUM,
            // which is a DateTime parameter.
            datum = DataFromSessionFunctions.GetFeldolgazasdatuma().ToString("yyyy.MM.dd HH:mm:ss");

            this.gombok = gombok;
            string oszto1 = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);

          
            // The tabs and controls are built as part of construction, so the control tree is
            // complete once the instance exists.
            myInitPage(name);
        }


        /// <summary>
        /// Reads the active BaseSearchFields rows whose FormClass contains name and builds one tab
        /// per category and one table cell per row. A null name is sent as an empty string, which
        /// turns the pattern into '%%' and matches every active row that has a FormClass.
        /// </summary>
        public void myInitPage(string name)
        {
            // Maps category name to tab ID; its Count gives the index of the next new tab.
            Hashtable kategorizalo = new Hashtable();
            controls = new Hashtable();

            //tábla feltöltése
            string strSQL = "SELECT * FROM BaseSearchFields WHERE Aktiv=1 AND FormClass LIKE '%' + @name + '%' ORDER BY Kategoria, Sorrend";
            SqlParameter[] nameParam = { new SqlParameter("@name", SqlDbType.NVarChar, -1) };
            nameParam[0].Value = name ?? "";
            DataTable table = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(strSQL, nameParam, null, null, null, 300000);

            try
            {

                // ss is the tab the current row goes to, xx the tab whose table is already open,
                // and aa the last tab whose table has been closed; -1 means none yet.
                int ss = -1;
                int xx = -1;
                int aa = -1;

                // True when the next cell must open a new <tr>. It flips after every cell, which
                // gives two cells per row.
                bool tabpaneltabla = true;

                foreach (DataRow item in table.Rows)
                {
                    //Ellenőrizzük, hogy létezik e a category, ha nem létrehozzuk.
                    string tabname = (item["Kategoria"] != DBNull.Value && !String.IsNullOrEmpty(item["Kategoria"].ToString()) ? (item["Kategoria"].ToString().Substring(0, 1).Equals("#") ? item["Kategoria"].ToString().Substring(3) : item["Kategoria"].ToString()) : "Keresési feltételek").ToString();

                    // A category starting with '#' loses its first three characters, e.g.
                    // '#01Alap' becomes 'Alap', and a null or empty category gets the default tab
                    // title. A name already seen leaves ss unchanged, so the row lands on the tab
                    // opened most recently; because rows are ordered by Kategoria, each raw
                    // category arrives as one block.
                    if (!kategorizalo.Contains(tabname))
                    {
                        ss = kategorizalo.Count;
                        string tabid = "Tab_" + ss.ToString();
                        kategorizalo.Add(tabname, tabid);

                        //Tab engedélyezése és megfelelő neve beállítása
                        if (TabContainerBasic != null)
                        {
                            // Only as many categories as the container has tabs are shown. A row
                            // whose tab index is at or beyond Tabs.Count gets no controls and no
                            // controls entry.
                            if (TabContainerBasic.Tabs.Count > ss)
                            {
                                TabContainerBasic.Tabs[ss].Visible = true;
                                // The tab ID becomes 'Tab_' plus its index, e.g. 'Tab_0' for the
                                // first category.
                                TabContainerBasic.Tabs[ss].ID = tabid;
                                TabContainerBasic.Tabs[ss].HeaderTemplate = null;
                                TabContainerBasic.Tabs[ss].HeaderText = tabname;
                            }
                        }
                    }

                    //A TabPanel legyen benne a collectionben, és legyen category -nk
                    if (TabContainerBasic != null && TabContainerBasic.Tabs.Count > ss && ss > -1)
                    {
                        //control készítése: a table elérési útja, és az id-ja, így higy a post vissza, be tudja sorolni
                        string controlname = (String.IsNullOrEmpty(item["Prefix"] == DBNull.Value ? "" : item["Prefix"].ToString().Trim()) ? "" : item["Prefix"].ToString() + "_") + item["FieldName"].ToString().Trim();
                        // The metadata entry must exist before the create methods run, because
                        // createSmolerDropdown, createTwoTextWithExt, createAdvancedPairs and
                        // createAdvancedBrowse look it up to attach their companion controls.
                        // Hashtable.Add throws on a repeated key, so two rows with the same Prefix
                        // and FieldName stop the build. For example, Prefix 'Tb' with FieldName
                        // 'Kod' gives the key 'Tb_Kod', and no prefix gives 'Kod'.
                        controls.Add(controlname,
                                     new ControlAdatok(
                                            (item["DetailCondition"] == DBNull.Value ? null : item["DetailCondition"].ToString()), 
                                            (item["SubSelect"] == DBNull.Value ? null : item["SubSelect"].ToString().Trim()), 
                                            (item["TableName"].ToString().Trim()),
                                            (item["URL"] == DBNull.Value ? null : item["URL"].ToString()), 
                                            item["DisplayLabel"].ToString(),
                                            item["fieldType"].ToString()
                                        )
                                     );


                        //Ha új tab-ra ugrottunk, új táblázatot nyitunk.
                        if (xx != ss)
                        {
                            // The first row on this tab opens that tab's table.
                            xx = ss;
                            TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("<br/><table>"));
                            tabpaneltabla = true;
                        }

                        //adott category -nak adjuk hozzá a control-okat
                        if (tabpaneltabla)
                        {
                            TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("<tr>"));
                        }
                        // Each cell wraps its label and inputs in two nested divs, which are
                        // closed after the inputs.
                        TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("<td align='left'>"));
                        TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("<div class='control_div3'><div class='control_div2'>"));

                        //Tab panelhez hozzá kell adni egy label-t
                        string type = item["FieldType"].ToString();
                        TabContainerBasic.Tabs[ss].Controls.Add(createAdvancedLabel(item["DisplayLabel"].ToString()));

                        //Dátum és dátumidő
                        if (new[] { 'D', 'T' }.Contains((String.IsNullOrEmpty(type) ? 'X' : type[0])))
                        {
                            // Date ('D') and date-time ('T') fields get an operator dropdown
                            // between the label and the input. An empty FieldType counts as 'X'
                            // and gets none.
                            TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("&nbsp;"));
                            TabContainerBasic.Tabs[ss].Controls.Add(createSmolerDropdown(item["FieldName"].ToString(), (item["Prefix"] == DBNull.Value ? "" : item["Prefix"].ToString())));
                        }

                        TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("<br/>"));

                        //Hozzáadjuk a konkrét vezérlőt
                        foreach (var adv in createAdvancedControl((String.IsNullOrEmpty(type) ? 'X' : type[0]), item["FieldName"].ToString().Trim(), (item["Prefix"] == DBNull.Value ? "" : item["Prefix"].ToString().Trim()), (item["FieldSize"] == DBNull.Value ? 0 : Int32.Parse(item["FieldSize"].ToString())), item["LookupSelect"].ToString().Replace(":", "@").Trim(), (item["TableName"] == DBNull.Value ? "" : item["TableName"].ToString().Trim())))
                        {
                            // LookupSelect colons become '@', so ':Tag' in the stored query
                            // matches the @Tag parameter. A null FieldSize becomes 0, meaning no
                            // MaxLength, and a non-numeric one makes Int32.Parse throw. Before a
                            // browse control the current div is closed and another opened, which
                            // puts the text pair and the button in separate blocks.
                            if (adv is BrowseControl)
                            {
                                TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("</div><div class='control_div2'>"));
                            }
                            TabContainerBasic.Tabs[ss].Controls.Add(adv);
                        }

                       
                        TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("</div></div>"));
                        TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("</td>"));
                        // The second cell of a row closes the <tr>.
                        if (!tabpaneltabla)
                        {
                            TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("</tr>"));
                        }
                        // Trace: on cell one <tr> is written, no </tr> follows and the flag
                        // becomes false; on cell two no <tr> is written, </tr> is added and the
                        // flag returns to true.
                        tabpaneltabla = !tabpaneltabla;

                        //Előző tabon, ha valamiért végeztünk, de nem adtunk </table>-t, akkor hozzáadjuk. 
                        if (aa + 1 < ss)
                        {
                            // This runs once the row has moved past the tab after aa. For example,
                            // with aa at -1 and ss at 1, tab 0 is closed and aa becomes 0. A tab
                            // that ended on an odd cell has no </tr> yet, so one is added unless
                            // the last literal already is </tr>.
                            aa++;
                            var Estring = TabContainerBasic.Tabs[aa].Controls[TabContainerBasic.Tabs[aa].Controls.Count - 1];

                            //Ez <tr>+</table> esetén lehet gond, végén lévő <tr> esetén semmit se csinálunk
                            if (Estring is LiteralControl && !((LiteralControl)Estring).Text.Equals("</tr>"))
                            {
                                TabContainerBasic.Tabs[aa].Controls.Add(new LiteralControl("</tr>"));
                            }
                            TabContainerBasic.Tabs[aa].Controls.Add(new LiteralControl("</table>"));

                        }
                    }
                }

                //ha az utolsó tab-on nem végeztünk, akkor hozzáadjuk a </tr>-t és a záró </table>-t
                if (TabContainerBasic != null && aa != ss)
                {
                    // After the loop the last used tab is still open unless aa has already reached
                    // it. With no rows, ss and aa are both -1 and nothing is added.
                    var Estring = TabContainerBasic.Tabs[ss].Controls[TabContainerBasic.Tabs[ss].Controls.Count - 1];

                    //Ez <tr>+</table> esetén lehet gond, végén lévő <tr> esetén semmit se csinálunk
                    if (Estring is LiteralControl && !((LiteralControl)Estring).Text.Equals("</tr>"))
                    {
                        TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("</tr>"));
                    }
                    TabContainerBasic.Tabs[ss].Controls.Add(new LiteralControl("</table>"));
                }
            }
             finally
            {
                // The DataTable is disposed even when building throws.
                if (table != null) table.Dispose();
            }

            if (TabContainerBasic != null)
            {
                // The first tab is selected, and DataBind fills each lookup dropdown whose
                // DataSource was set in createAdvancedDropdown. Because AppendDataBoundItems is
                // on, their 'Összes' item stays first.
                TabContainerBasic.ActiveTabIndex = 0;
                TabContainerBasic.DataBind();
            }

            foreach (TabPanel tbPanel in (TabContainerBasic == null ? Enumerable.Empty<TabPanel>() : TabContainerBasic.Tabs.Cast<TabPanel>()))
            {
                string tempStrig = "";
                foreach (Control steve in tbPanel.Controls)
                {
                    if (steve is LiteralControl)
                    {
                        tempStrig += ((LiteralControl)(steve)).Text;
                        continue;
                    }
                    if (steve is TextBox)
                    {
                        tempStrig += ((TextBox)(steve)).Text;
                        continue;
                    }
                    if (steve is TextBoxDB)
                    {
                        tempStrig += ((TextBoxDB)(steve)).Text;
                        continue;
                    }
                    if (steve is Label)
                    {
                        tempStrig += ((Label)(steve)).Text;
                        continue;
                    }
                    tempStrig += steve.ToString();
                }
                tempStrig = tempStrig ?? "";                
            }
        }

        /**
         * Adott feltétel alapján létrehoz egy vezérlőt
         */
        private Control[] createAdvancedControl(char FieldType, string FieldName, string Prefix, int MaxLength, string select, string TableName)
        {

            // Only the first FieldType character arrives here, with 'X' for an empty type. Each
            // case returns the controls for one cell, and any letter not listed throws and stops
            // the whole build.
            switch (FieldType)
            {
                case 'B': //Igen/Nem/Ismeretlen legördülő lista
                    // A fixed three-row list. With 'Összes' in front, its rows sit at indexes 1, 2
                    // and 3, which getFeltetelek maps to = 1, = 0 and IS NULL.
                    return createAdvancedDropdown(FieldName, Prefix, FieldType,
                                                  "SELECT 0 AS Id,'Igen' AS Megnevezes UNION SELECT 1 AS Id,'Nem' AS Megnevezes UNION SELECT 2 AS Id,'Ismeretlen' AS Megnevezes", 200);
                case 'C': //Rövid szöveg, hossza 1
                    // FieldSize is ignored here, and MaxLength is always 1.
                    return createAdvancedText(FieldName, Prefix, 1);
                case 'D': //Rövid szöveg, Dátum (, txt)
                    return createTextWithExt(FieldName, Prefix, MaxLength, FieldType);
                case 'I':
                    return createTextWithExt(FieldName, Prefix, MaxLength, FieldType);
                case 'L':
                    return createAdvancedDropdown(FieldName, Prefix, FieldType, select);
                case 'S':
                    return createAdvancedText(FieldName, Prefix, MaxLength);
                case 'T': //Rövid szöveg, Dátum és idő
                    return createTextWithExt(FieldName, Prefix, MaxLength, FieldType);
                case 'N': //2 legördülő lista (tól-ig) - intervallum
                    // Two 100-pixel dropdowns from the same lookup form a from-to range.
                    return createTwoTextWithExt(FieldName, Prefix, FieldType, select, 100);
                case 'P': //Szövegpár + böngészés
                    return crateAdvancedBrowse(FieldName, Prefix, select, TableName);
                case 'X': //Nem input, csak annotáció

                    // An empty literal keeps the cell and its label but adds no input.
                    return new LiteralControl[] { new LiteralControl("") };

                default:
                    throw new Exception("Nem megfelelő 'FieldType'!");
            }

        }

        /// <summary>
        /// ID example: Prefix 'Tb' and id 'Kod' give 'TextBoxDBTb_Kod', and getFeltetelek strips
        /// 'TextBoxDB' to get 'Tb_Kod' back. MaxLength is set only for positive values, so 0 leaves
        /// the default.
        /// </summary>
        private TextBoxDB[] createAdvancedText(string id, string Prefix, int MaxLength, int with = 200)
        {
            TextBoxDB tb = new TextBoxDB();
            tb.ID = TEXTBOX_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            tb.Field = id;
            tb.Text = "";
            tb.Visible = true;
            tb.Width = Unit.Pixel(with);

            if (MaxLength > 0)
            {
                tb.MaxLength = MaxLength;
            }

            return new TextBoxDB[] { tb };
        }

        /// <summary>
        /// 'I' gets only a filter, while 'D' and 'T' get a filter and a calendar. ControlsToArray
        /// drops the null extender, so 'I' returns two controls and 'D' or 'T' returns three, with
        /// the text box first.
        /// </summary>
        private Control[] createTextWithExt(string id, string Prefix, int MaxLength, char FieldType, int with = 200)
        {
            FilteredTextBoxExtender fbe = null;
            CalendarExtender cal = null;

            switch (FieldType)
            {
                case 'I':
                    fbe = createFilteredExtender(id, Prefix, FieldType);
                    break;
                case 'D':
                    fbe = createFilteredExtender(id, Prefix, FieldType);
                    cal = createCalendarExtender(id, Prefix, FieldType);
                    break;
                case 'T':
                    fbe = createFilteredExtender(id, Prefix, FieldType);
                    cal = createCalendarExtender(id, Prefix, FieldType);
                    break;
            }

            // The extenders find the text box through a TargetControlID built from the same
            // fragment, prefix and id, so all three IDs must be built the same way.
            return ControlsToArray(createAdvancedText(id, Prefix, MaxLength, with)[0], fbe, cal);
        }

        private Control[] createTwoTextWithExt(string id, string Prefix, char FieldType, string select, int with = 100)
        {
            // IDs example: 'DropDownListTb_P1_Kod' and 'DropDownListTb_P2_Kod'. Only the first
            // maps back to the key 'Tb_Kod' in getFeltetelek; the second is reached through
            // tControl.
            var data1 = createAdvancedDropdown("P1_" + id, Prefix, FieldType, select, with);
            var data2 = createAdvancedDropdown("P2_" + id, Prefix, FieldType, select, with);

            object data = controls[((String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id)];
            if (data != null)
            {
                ((ControlAdatok)data).tControl = data2[0];
            }

            return new Control[] { data1[0], data2[0] };
        }


        /// <summary>
        /// Index 0 is the 'Összes' item, which getFeltetelek treats as no filter. The lookup rows
        /// are bound after it at DataBind time, using the first column as value and the second as
        /// text. A null result leaves only 'Összes'.
        /// </summary>
        private DropDownList[] createAdvancedDropdown(string id, string Prefix, char FieldType, string select, int with = 200)
        {
            DropDownList dropdownlist = new DropDownList();
            dropdownlist.ID = DROPDOWNLIST_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            dropdownlist.AppendDataBoundItems = true;
            dropdownlist.Items.Add(new ListItem("Összes"));

            // Every lookup receives the same four parameters, and each query uses whichever of
            // them it names.
            SqlParameter[] param = { new SqlParameter("@Tag", SqlDbType.Int, -1),
                                     new SqlParameter("@UserID", SqlDbType.Int, -1),
                                     new SqlParameter("@szervid", SqlDbType.Int, -1), 
                                     new SqlParameter("@DATUM", SqlDbType.DateTime, -1)};
            param[0].Value = tag;
            param[1].Value = userid;
            param[2].Value = szervid;
            param[3].Value = datum;

            using (DataTable dataFromDb = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(select,param,null,null,null,300000) )
            {
                if(dataFromDb != null)
                {
                    dropdownlist.DataValueField = dataFromDb.Columns[0].ColumnName;
                    dropdownlist.DataTextField = dataFromDb.Columns[1].ColumnName;
                    dropdownlist.DataSource = dataFromDb;
                }
                    
            }

            dropdownlist.Width = Unit.Pixel(with);
            return new DropDownList[] { dropdownlist };
        }

        /// <summary>
        /// Operator choice for 'D' and 'T' fields. Index 1 ('=') is the default, which
        /// getFeltetelek turns into a LIKE prefix match, while '&lt;=' or '&gt;=' give a direct
        /// comparison with the quoted text. It is stored as tControl of the field's entry, which
        /// myInitPage adds before calling this method.
        /// </summary>
        private DropDownList createSmolerDropdown(string id, string Prefix)
        {
            DropDownList dropdownlist = new DropDownList();
            dropdownlist.ID = SMOLERDROPDOWNLIST_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            dropdownlist.AppendDataBoundItems = true;

            dropdownlist.Items.Add(new ListItem("<="));
            dropdownlist.Items.Add(new ListItem("="));
            dropdownlist.Items.Add(new ListItem(">="));
            dropdownlist.SelectedIndex = 1;

            object data = controls[((String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id)];
            if (data != null)
            {
                ((ControlAdatok)data).tControl = dropdownlist;
            }

            return dropdownlist;
        }

        /**
         * Filteredtextboxextender 
         * 
         * 
         */
        private FilteredTextBoxExtender createFilteredExtender(string id, string Prefix, char FieldType)
        {
            // The target ID repeats createAdvancedText's ID scheme. 'D' passes '.' and 'T' passes
            // '. ' as extra characters to NUMBER_PLUS. Other types return null, which
            // ControlsToArray drops.
            FilteredTextBoxExtender FTBE = new FilteredTextBoxExtender();
            FTBE.TargetControlID = TEXTBOX_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            FTBE.ID = FILTERED_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            FTBE.EnableViewState = false;

            switch (FieldType)
            {
                case 'I':
                    Constans.NUMBER_PLUS(FTBE);
                    break;
                case 'D':
                    Constans.NUMBER_PLUS(FTBE, ".");
                    break;
                case 'T':
                    Constans.NUMBER_PLUS(FTBE, ". ");
                    break;
                default:
                    return null;
            }
            return FTBE;
        }

        private CalendarExtender createCalendarExtender(string id, string Prefix, char FieldType)
        {
            // 'D' uses the dotted date pattern and 'T' adds a dotted time; any other type returns
            // null.
            CalendarExtender CE = new CalendarExtender();
            CE.Enabled = true;
            CE.TargetControlID = TEXTBOX_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            CE.ID = CALENDAR_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;

            string format = "";

            switch (FieldType)
            {
                case 'D':
                    format = "yyyy.MM.dd";
                    break;
                case 'T':
                    format = "yyyy.MM.dd HH.mm.ss";
                    break;
                default:
                    return null;
            }

            CE.DaysModeTitleFormat = format;
            CE.Format = format;
            CE.TodaysDateFormat = format;
            return CE;
        }

        private Control[] crateAdvancedBrowse(string id, string Prefix, string select, string TableName)
        {
            // The text pair comes first and the browse control second; myInitPage puts a div break
            // before the browse control.
            return new Control[] { createAdvancedPairs(id, Prefix, select, TableName), createAdvancedBrowse(id, Prefix) };
        }

        /// <summary>
        /// A read-only text pair whose TextSql is built from the lookup's column names; the lookup
        /// query is run here only to read those names.
        /// </summary>
        private TextBoxInPairs createAdvancedPairs(string id, string Prefix, string select, string TableName, int with = 160)
        {
            TextBoxInPairs tip = new TextBoxInPairs();
            tip.ID = TEXTBOXPAIRS_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            tip.CssClass = "control_text_pairs";
            tip.SqlConnection = Fuggvenyek.ConnS_Func_Ret().ToString();
            tip.ReadOnly = true;
            tip.Width = Unit.Pixel(with);

            string tip_textField = "";
            string tip_valueField = "";

            SqlParameter[] param = { new SqlParameter("@Tag", SqlDbType.Int, -1),
                                     new SqlParameter("@UserID", SqlDbType.Int, -1),
                                     new SqlParameter("@szervid", SqlDbType.Int, -1), 
                                     new SqlParameter("@DATUM", SqlDbType.DateTime, -1)};

            param[0].Value = tag;
            param[1].Value = userid;
            param[2].Value = szervid;
            param[3].Value = datum;

            using (DataTable dataFromDb = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(select,param,null,null,null,300000) )
            {
                if(dataFromDb != null)
                {
                    tip_textField = dataFromDb.Columns[0].ToString();
                    tip_valueField = dataFromDb.Columns[1].ToString();
                }
            }
            

            // Example: lookup columns Id and Nev with table 'T' give 'SELECT Nev FROM T WHERE
            // isnull(Id,-9999)={0}'. The trailing {0} is appended outside String.Format, so it
            // stays in the text as a placeholder.
            tip.TextSql = String.Format("SELECT {2} FROM {0} WHERE isnull({1},-9999)=", TableName, tip_textField, tip_valueField) + "{0}";
            tip.Field = id;

            // The pair becomes tControl, so the browse click handler can pass it to browseWindow.
            var data = controls[((String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id)];
            if( data !=null)
            {
                ((ControlAdatok)data).tControl = tip;
            }
            

            return tip;
        }

        /// <summary>
        /// Loads BrowseControl.ascx, gives it an ID made of the key plus STR_BUTTON_BROWSE, and
        /// renames its image button to 'ImageButton' plus the key, e.g. 'ImageButtonTb_Kod'.
        /// AdvancedSearchControl_Click reverses that naming.
        /// </summary>
        private BrowseControl createAdvancedBrowse(string id, string Prefix)
        {
            Fuggvenyek f = new Fuggvenyek();
            BrowseControl BC = (BrowseControl)f.LoadControl("~/pages/WinIKSZ_Szoc/UserControls/BrowseControl.ascx", new string[] { "zebra" });
            BC.ID = BROWSECONTROL_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id + BrowseControl.STR_BUTTON_BROWSE;
            BC.getImageButtonBrowse().Click += new ImageClickEventHandler(AdvancedSearchControl_Click);
            BC.setImageButtonBrowseId(IMAGEBUTTON_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id);
            BC.Visible = true;

            var data = controls[((String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id)];
            if (data != null)
            {
                ((ControlAdatok)data).browse = BC;
            }

            return BC;
        }

        private Label createAdvancedLabel(string label)
        {
            Label lb = new Label();

            lb.Text = label;

            return lb;
        }

        /// <summary>
        /// Recovers the key by removing the image-button fragment and the browse suffix from the
        /// sender's ID. It then opens the lookup window with the field's url and table, the text
        /// pair as target, Panel0, gombok and a 1000 by 670 size. An unknown key skips the window.
        /// </summary>
        private void AdvancedSearchControl_Click(object sender, ImageClickEventArgs e)
        {
            Page page = Page;
            ImageButton ib = ((ImageButton)sender);
            string s = ib.ID.Replace(IMAGEBUTTON_HALF_ID, "").Replace(BrowseControl.STR_BUTTON_BROWSE, "");

            var data = controls[s];
            if (data != null)
            {
                var data1 = (ControlAdatok)data;
                // tControl is cast to TextBoxInPairs; 'P' fields are the only ones that get a
                // browse button, and for them tControl is the pair.
                data1.browse.browseWindow(Page, sender, data1.url, Panel0, data1.tableName, (Control)(TextBoxInPairs)data1.tControl, null, null, gombok, true, true, 1000, 670);

            }
           

            ((ImageButton)sender).Parent.Visible = true;
            ((ImageButton)sender).Visible = true;
        }

        //Egy Control[]-ba rakja a kapott null-lal nem egyenlő controlokat
        private Control[] ControlsToArray(params Control[] controls)
        {
            List<Control> list = new List<Control>();

            // Null entries are dropped and the remaining controls keep their order.
            return controls.Where(items => items != null).ToArray();
        }

        //Átadja a paneleket és a controlokat
        public Hashtable getControls()
        {
            // Returns the live hashtable rather than a copy, so callers see, and can change, the
            // same entries.
            return controls;
        }
        public TabContainer getTabContainerBasic()
        {
            return TabContainerBasic;
        }


        /**
         * 
         * A feltételek szerinti SQL-t állítja elő.
         */
        public AdvancedSearchControl.AdvancedSearchDatas getFeltetelek()
        {
            // felt1 collects every condition, felt2 only those of fields whose DetailCondition is
            // "1", and felt3 the readable 'Label = text, ' summary. Controls are visited tab by
            // tab in layout order, so the conditions follow BaseSearchFields order.
            string felt1 = "";
            string felt2 = "";
            string felt3 = "";

            foreach (TabPanel x in TabContainerBasic.Tabs)
            {
                foreach (Control y in x.Controls)
                {
                    //Label-ek és browse-ok kihagyhatóak, mivel azok csak magyarázatok(Label) esetleg hozzáadott control-ok(browse)
                    if (y is Label || y is LiteralControl || y is BrowseControl || y is ExtenderControlBase)
                    {
                        // Labels, literals, browse controls and extenders carry no search value.
                        continue;
                    }

                    string masterFelt = ""; string value = "";

                    ControlAdatok controlsData = null;

                    if (y is DropDownList)
                    {
                        DropDownList y1 = (DropDownList)y;

                        // Index 0 ('Összes') means no filter. Operator dropdowns also have the
                        // dropdown fragment in their ID, so they are skipped here and read through
                        // tControl instead.
                        if (y1.SelectedIndex > 0 && !y1.ID.Contains(SMOLERDROPDOWNLIST_HALF_ID))
                        {
                            // 'DropDownListTb_P1_Kod' becomes 'Tb_Kod'. A 'to' dropdown becomes
                            // 'Tb_P2_Kod', which is not a key, so it adds nothing by itself.
                            value = y1.ID.Replace(DROPDOWNLIST_HALF_ID, "").Replace("P1_", "");

                            if (controls.ContainsKey(value))
                            {
                                controlsData = (ControlAdatok)controls[value];

                                string value1 = "";
                                string value2 = "";

                                if (controlsData.fieldType.Equals("B"))
                                {
                                    // Index 1 ('Igen') maps to = 1, index 2 ('Nem') to = 0, and
                                    // index 3 ('Ismeretlen') to IS NULL; the list's own Id values
                                    // are not used.
                                    if (y1.SelectedIndex == 1)
                                    {
                                        value1 = " = 1";
                                    }
                                    else if (y1.SelectedIndex == 2)
                                    {
                                        value1 = " = 0";
                                    }
                                    else
                                    {
                                        value1 = " IS NULL";
                                    }

                                    value2 = " = " + y1.SelectedItem.Text + ", ";
                                }
                                else if (controlsData.fieldType.Equals("N"))
                                {
                                    Control otherDD = ((ControlAdatok)controlsData).tControl;
                                    if (otherDD != null)
                                    {
                                        // A 'to' dropdown left on 'Összes' is moved to its last
                                        // item, so the range runs to the end of the list. Example:
                                        // 'from' value 10 with 'to' left unset and a last item of
                                        // value 50 gives ' BETWEEN 10 AND 50'.
                                        if (((DropDownList)otherDD).SelectedIndex == 0)
                                        {
                                            ((DropDownList)otherDD).SelectedIndex = ((DropDownList)otherDD).Items.Count - 1;
                                        }
                                        value1 = " BETWEEN " + y1.SelectedValue + " AND " + ((DropDownList)otherDD).SelectedValue;
                                        value2 = " = " + y1.SelectedItem.Text + " és " + ((DropDownList)otherDD).SelectedItem.Text + " között, ";
                                    }
                                }
                                else
                                {
                                    value1 = " = " + y1.SelectedValue;
                                    value2 = " = " + y1.SelectedItem.Text + ", ";
                                }

                                //Azt is el kell dönteni, hogy a 2. DropDownlist- nál még le lett e töltve valami.
                                if (value1.Length > 0)
                                {
                                    // The placeholder name is the part of the key after the first
                                    // underscore, so this branch needs a prefixed key: 'Tb_Kod'
                                    // turns '=:Kod' in the subselect into ' = 5'. Without a
                                    // subselect the underscore becomes a dot, giving 'Tb.Kod = 5
                                    // AND '.
                                    if (controlsData.subSelect != null && !String.IsNullOrEmpty(controlsData.subSelect.Trim()))
                                    {
                                        masterFelt = controlsData.subSelect.Replace("=:" + value.Split(new char[] { '_' })[1], value1) + " AND ";
                                    }
                                    else
                                    {
                                        masterFelt = value.Replace("_", ".") + value1 + " AND ";
                                    }

                                    felt3 += controlsData.displayLabel + value2;
                                }
                            }
                        }
                    }
                    else if (y is TextBoxInPairs)
                    {
                        TextBoxInPairs y1 = (TextBoxInPairs)y;

                        if (y1.Text.Length > 0)
                        {
                            value = y1.ID.Replace(TEXTBOXPAIRS_HALF_ID, "");

                            if (controls.ContainsKey(value))
                            {
                                controlsData = (ControlAdatok)controls[value];

                                // The SQL compares TextId, while the displayed Text goes into the
                                // summary.
                                string value1 = " = " + y1.TextId;
                                string value2 = " = " + y1.Text + ", ";

                                if (controlsData.subSelect != null && !String.IsNullOrEmpty(controlsData.subSelect.Trim()))
                                {
                                    masterFelt = controlsData.subSelect.Replace("=:" + value.Split(new char[] { '_' })[1], value1) + " AND ";
                                }
                                else
                                {
                                    masterFelt = value.Replace("_", ".") + value1 + " AND ";
                                }

                                felt3 += controlsData.displayLabel + value2;
                            }
                        }
                    }
                    else if (y is TextBoxDB)
                    {
                        TextBoxDB y1 = (TextBoxDB)y;

                        if (y1.Text.Length > 0)
                        {
                            // 'TextBoxDBTb_Kod' becomes the key 'Tb_Kod'.
                            value = y1.ID.Replace(TEXTBOX_HALF_ID, "");

                            if (controls.ContainsKey(value))
                            {
                                controlsData = (ControlAdatok)controls[value];

                                string value1 = "";

                                string value2 = "";
                                string value3 = " LIKE ";

                                Control otherDD = ((ControlAdatok)controlsData).tControl;
                                if (otherDD != null)
                                {
                                    // Fields with no operator dropdown, or with '=' (index 1)
                                    // chosen, use LIKE with a trailing %, which is a prefix match.
                                    // '<=' or '>=' compare with the quoted text as it is. For text
                                    // t after szovegJavit, the results are " LIKE 't%'" and
                                    // ">='t'".
                                    if (((DropDownList)((ControlAdatok)controlsData).tControl).SelectedIndex != 1)
                                    {
                                        value3 = ((DropDownList)((ControlAdatok)controlsData).tControl).SelectedValue;
                                        value1 = value3 + "'" + Fuggvenyek.StringFunctions.OtherTransformFunctions.szovegJavit(y1.Text) + "'";
                                    }
                                    else
                                    {
                                        value1 = value3 + "'" + Fuggvenyek.StringFunctions.OtherTransformFunctions.szovegJavit(y1.Text) + "%'";
                                    }
                                }
                                else
                                {
                                    value1 = value3 + "'" + Fuggvenyek.StringFunctions.OtherTransformFunctions.szovegJavit(y1.Text) + "%'";
                                }

                                // The summary shows ' LIKE ' for prefix matches and ' = ' for
                                // every operator choice, followed by the raw text.
                                value2 = (value3.Equals(" LIKE ") ? " " + value3 + " " : " = ") + y1.Text + ", ";

                                if (controlsData.subSelect != null && !String.IsNullOrEmpty(controlsData.subSelect.Trim()))
                                {
                                    masterFelt = controlsData.subSelect.Replace("=:" + value.Split(new char[] { '_' })[1], value1) + " AND ";
                                }
                                else
                                {
                                    masterFelt = value.Replace("_", ".") + value1 + " AND ";
                                }

                                felt3 += controlsData.displayLabel + value2;
                            }
                        }
                    }

                    // Controls that produced no condition add an empty string.
                    felt1 += masterFelt;

                    if (controlsData != null && "1".Equals(controlsData.detailCondition))
                    {
                        felt2 += masterFelt;
                    }
                }
            }

            // Each condition ends with ' AND ', so both strings carry that suffix up to this step.
            felt1 = felt1.TrimEnd(" AND ");
            felt2 = felt2.TrimEnd(" AND ");

            return new AdvancedSearchDatas(felt1, felt2, felt3);
        }
    }
}
