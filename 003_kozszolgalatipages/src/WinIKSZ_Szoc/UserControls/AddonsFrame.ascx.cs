namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Data;
    using System.Web.UI.WebControls;
    
    using System.Collections;
    using System.Collections.Generic;

    using kozszolgalati.Classes;
    using kozszolgalati.pages.Szoc;
    using BelneDex;
    using global::Fuggvenyek;
    using MasterControl;
    using MasterControl.ControlFunctions;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Text;

    public class AddonsFrame : System.Web.UI.UserControl, IDataPanelUserControl
    {
        #region Page Controls

        protected SqlDataSource qAddonsMovNew;
        protected SqlDataSource qAddons;
        protected Panel Panelfo;
        protected UpdatePanel UpdatePanelEllatasEgyebFul;
        protected Panel Panel0;
        protected Panel Panel1;
        protected ImageButton ImageButtonEllatasEgyebFulSave;
        protected Label LblEllatasEgyebFulSave;
        protected Label LabelEllatasEgyebFulError;

        #endregion

        #region global Variables

        private System.Collections.Hashtable controls = null;

        public Panel AdatPanel
        {
            get { return this.Panelfo; }
        }

        #endregion

        #region myFunctions

        private const String FILTERED_HALF_ID = "FilteredTextBoxExtender";
        private const String COMPAREVALIDATOR_HALF_ID = "CompareValidator";
        private const String CALENDAR_HALF_ID = "CalendarExtender";
        private const String SAVE_OK = "Az egyéb adatok mentése megtörtént.";
        private const String IMG_INACTIVE = "~/images_elemek/KSZH_SAVE_COLORLESS_28_28.png";
        

        /// <summary>
        /// Belső osztály amibe elmentődnek az Ellatasadatok DataSetből a megfelelő control típussal együtt
        /// </summary>
        private class ControlAdatok
        {
            /// <summary>
            /// Az Ellatasadatok.PFelvetelID - ja
            /// </summary>
            public String PFelvetelid
            {
                get;
                set;
            }
            /// <summary>
            /// Az EllAddMov.AddonsMovID - ja
            /// </summary>
            public String AddonsMovID
            {
                get;
                set;
            }
            /// <summary>
            /// Az Ell Addons.Field1 - ja
            /// </summary>
            public String Field1
            {
                get;
                set;
            }
            /// <summary>
            /// Az Ell Addons.Field2 - ja
            /// </summary>
            public int? Field2
            {
                get;
                set;
            }
            /// <summary>
            /// Az Ell Addons.Field3 - ja
            /// </summary>
            public float? Field3
            {
                get;
                set;
            }
            /// <summary>
            /// Az Ell Addons.Field4 - ja
            /// </summary>
            public DateTime? Field4
            {
                get;
                set;
            }
            /// <summary>
            /// Az Ell Addons.Field5 - ja
            /// </summary>
            public bool? Field5
            {
                get;
                set;
            }
            /// <summary>
            /// A létrejövő Control referencia
            /// </summary>
            public System.Web.UI.Control tControl
            {
                get;
                set;
            }
            /// <summary>
            /// Konstruktor
            /// </summary>
            /// <param name="PFelvetelid">Az Ellatasadatok.PFelvetelID - ja</param>
            /// <param name="AddonsMovID">Az EllAddMov.AddonsMovID - ja</param>
            /// <param name="Field1">Az Ell Addons.Field1 - ja</param>
            /// <param name="Field2">Az Ell Addons.Field2 - ja</param>
            /// <param name="Field3">Az Ell Addons.Field3 - ja</param>
            /// <param name="Field4">Az Ell Addons.Field4 - ja</param>
            /// <param name="Field5">Az Ell Addons.Field5 - ja</param>
            public ControlAdatok(String PFelvetelid, String AddonsMovID, String Field1, String Field2, String Field3, String Field4, bool? Field5)
            {
                this.PFelvetelid = PFelvetelid;
                this.AddonsMovID = AddonsMovID;
                this.Field1 = Field1;
                if (Field2 != "")
                {
                    this.Field2 = int.Parse(Field2);
                }
                else
                {
                    this.Field2 = null;
                }
                if (Field3 != "")
                {
                    this.Field3 = float.Parse(Field3);
                }
                else
                {
                    this.Field3 = null;
                }
                if (Field4 != "")
                {
                    this.Field4 = DateTime.Parse(Field4);
                }
                else
                {
                    this.Field4 = null;
                }
                this.Field5 = Field5;
                this.tControl = null;
            }        
        }

        /// <summary>
        /// A metódus megkapja paraméterben a Panel0 összes control-ját, majd ezeknek készít deep copy-t.<br></br>
        /// 
        /// Sajnos a beágyazási időpill "1. fázis"-ában a Panel0 összes gyereke elpusztul.
        /// Emiatt ezeknek a control-nak mély másolatot kell belőlük készíteni, mert a Save() esemény hívásakor
        /// le akarjuk menteni a control-(ok)ból a felvett adatot.
        /// </summary>
        /// <param name="items">A hiteles Panel0 összes gyerek control-ja</param>
        /// <returns>Mély másolat a Panel0 gyerek control-jaiból</returns>
        private Control[] ControlsClone(Control[] items)
        {
            // Each known control type is rebuilt as a fresh instance that copies only the listed
            // properties. Any other type, such as LiteralControl, is reused as the same object.
            var lstitems = new List<Control>();

            // Köztes Control lista feltöltése mivel a tömb bővítése nem oldható meg
            foreach (Control c in items)
            {
                if (c is TextBoxDB)
                {
                    TextBoxDB lastControl = (TextBoxDB)c;
                    TextBoxDB item = new TextBoxDB();

                    item.ID = lastControl.ID;
                    item.Field = lastControl.Field;
                    item.Text = lastControl.Text;
                    item.Enabled = true;
                    item.Visible = true;                    
                    item.Width = lastControl.Width;
                    if (lastControl.MaxLength > (Int16)0)
                    {
                        item.MaxLength = lastControl.MaxLength;
                    }
                    lstitems.Add(item);
                }
                else if (c is Label)
                {
                    Label item = new Label();
                    item.Text = ((Label)c).Text;
                    lstitems.Add(item);
                }
                else if (c is AjaxControlToolkit.FilteredTextBoxExtender)
                {
                    AjaxControlToolkit.FilteredTextBoxExtender lastControl = (AjaxControlToolkit.FilteredTextBoxExtender)c;
                    AjaxControlToolkit.FilteredTextBoxExtender item = new AjaxControlToolkit.FilteredTextBoxExtender();
                    item.TargetControlID = lastControl.TargetControlID;
                    item.ID = lastControl.ID;
                    item.EnableViewState = false;
                    item.FilterMode = lastControl.FilterMode;
                    item.ValidChars = lastControl.ValidChars;
                    lstitems.Add(item);
                }
                else if (c is AjaxControlToolkit.CalendarExtender)
                {
                    AjaxControlToolkit.CalendarExtender lastControl = (AjaxControlToolkit.CalendarExtender)c;
                    AjaxControlToolkit.CalendarExtender item = new AjaxControlToolkit.CalendarExtender();
                    item.Enabled = true;
                    item.TargetControlID = lastControl.TargetControlID;
                    item.ID = lastControl.ID;
                    item.DaysModeTitleFormat = lastControl.DaysModeTitleFormat;
                    item.Format = lastControl.Format;
                    item.TodaysDateFormat = lastControl.TodaysDateFormat;
                    lstitems.Add(item);
                }
                else if (c is CompareValidator)
                {
                    CompareValidator lastControl = (CompareValidator)c;
                    CompareValidator item = new CompareValidator();
                    item.ControlToValidate = lastControl.ControlToValidate;
                    item.ID = lastControl.ID;
                    item.EnableViewState = false;
                    item.ValidationGroup = "InsAlapData";
                    item.Type = lastControl.Type;
                    item.ErrorMessage = lastControl.ErrorMessage;
                    item.Operator = lastControl.Operator;
                    lstitems.Add(item);
                }
                else if (c is DropDownListDB)
                {
                    DropDownListDB lastControl = (DropDownListDB)c;
                    DropDownListDB item = new DropDownListDB();
                    item.ID = lastControl.ID;
                    item.Field = lastControl.Field;                    
                    // Items are copied one by one, so the selected item is not carried over from
                    // the source list.
                    item.AppendDataBoundItems = true;
                    foreach (ListItem li in lastControl.Items)
                    {
                        item.Items.Add(new ListItem { Text = li.Text, Value = li.Value });
                    }
                    item.Width = lastControl.Width;
                    lstitems.Add(item);
                }
                else
                {
                    lstitems.Add(c);
                }
            }
            // Az eredmény tömb feltöltése
            return (items.Length == 0 || lstitems.Count <= 0) ? null : lstitems.ToArray();
        }

        /// <summary>
        /// A metódus paraméterben kapott tömböt egy új tömbbe tölti,
        /// de a null referenciákat átugorja, tehát csak a valid elemeket veszi át.<br></br>
        /// 
        /// Azonban a NullPointerException-t nem itt szedjük el,
        /// hanem azokon a helyeken amelyeken amelyiken meghívásra kerül a metódus.
        /// </summary>
        /// <param name="controls">A control tömb amivel dolgozunk</param>
        /// <returns>A szűrt eredmény control tömb</returns>
        private Control[] ControlsToArray(params Control[] controls)
        {        
            var lstControls = new List<Control>();
            // Null entries are removed, which drops extenders and validators that were not created
            // for a field type.
            return controls.Where(items => items != null).ToArray();
        }

        /// <summary>
        /// Writes the loaded value for the control's Field into the editor. Nullable values that
        /// are null become "", because ToString on an empty Nullable returns an empty string.
        /// </summary>
        private static void setControlValue(Control target, ControlAdatok data)
        {
            if (target is TextBoxDB)
            {
                String _field = ((TextBoxDB)target).Field;
                // Ha a mező név "üres", akkor nincs mit feltöltenünk
                if (_field == null || _field == "")
                {
                    ((TextBoxDB)target).Text = "";
                }
                else
                {
                    string value = "";
                    // Field1 -> Sztring
                    if (_field == "Field1")
                    {
                        value = data.Field1.ToString();
                        ((TextBoxDB)target).Text = value;
                    }
                    // Field2 -> Integer
                    else if (_field == "Field2")
                    {
                        value = data.Field2.ToString();
                        ((TextBoxDB)target).Text = value;
                        ((TextBoxDB)target).DataFormatString = "{0:###,###,##0.##}";
                    }
                    // Field3 -> Float
                    else if (_field == "Field3")
                    {
                        if (data!=null)
                        {
                            // An empty ToString result means Field3 is null. Otherwise it is
                            // widened to double before being formatted.
                            if (data.Field3.ToString() !=String.Empty)
                            {
                                 value = Convert.ToDouble(data.Field3).ToString();
                            }
                            else
                            {
                                value = string.Empty;
                            }
                        }
                        ((TextBoxDB)target).Text = value;
                        ((TextBoxDB)target).DataFormatString = "{0:###,###,##0.##}";
                    }
                    // Field4 - DateTime
                    else if (_field == "Field4")
                    {
                        if (data != null)
                        {
                            value = data.Field4.ToString();
                        }
                        if (value != "")
                        {
                            ((TextBoxDB)target).Text = value.ToDateFormat(true, ((TextBoxDB)target).ColumnType.Equals("DateTime2"));
                        }
                        else
                        {
                            ((TextBoxDB)target).Text = "";
                        }
                    }
                }
            }
            else if (target is DropDownListDB)
            {
                string _field = ((DropDownListDB)target).Field;
                string value = "";
                if (data != null)
                {
                    // Field5 - Boolean
                    if (_field == "Field5")
                    {
                        // Field5 ToString gives "True", "False" or "", so it selects an item only
                        // if a list value is that exact text.
                        value = data.Field5.ToString();
                    }
                    // Field2 - Integer
                    else if (_field == "Field2")
                    {
                        value = data.Field2.ToString();
                    }
                    // SelectedValue throws ArgumentOutOfRangeException when the value is not among
                    // the items. In that case the first item is selected instead.
                    try
                    {
                        ((DropDownListDB)target).SelectedValue = value;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Ha a value nem a Control Items gyűjteményében található then SelectedIndex = 0
                        ((DropDownListDB)target).SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Control-ok létrehozása és a kapott értékükkel feltöltése.
        /// </summary>
        /// <param name="con">Adatbázis connection</param>
        /// <param name="edit">True - Ha a szerkes mode vagy false - ha az új_felvétel mode</param>
        /// <param name="PEllformaid">Az Ellformákban található azonosító field értéke</param>
        /// <param name="PFelvetelid">Az Ellatasadatok.PFelvetelID - ja</param>
        /// <returns>Sikerült? true: sikerült | false: nem</returns>
        private bool LoadControls(SqlConnection con, bool edit, string PEllformaid, int PFelvetelid)
        {
            bool ret = false;
            controls = new Hashtable();
            // Values stored earlier for this module are dropped first, so a previous record's
            // entries never reach Update.
            ServerVariables.Store.clearEllatasKGYMentendoAdatok(Page, "", WebIKSZ.getModulIDStat().ToString());

            int ellformaId;
            // An empty or non-integer id becomes "-1". A valid id is normalised to its
            // invariant-culture text, and that same text goes into the stored keys and control
            // IDs.
            if (PEllformaid == null || PEllformaid == "" || !int.TryParse(PEllformaid, NumberStyles.Integer, CultureInfo.InvariantCulture, out ellformaId))
            {
                PEllformaid = "-1";
            }
            else
            {
                PEllformaid = ellformaId.ToString(CultureInfo.InvariantCulture);
            }

            string command = "";
            if (edit)
            {
                qAddons.SelectParameters["ELLFORMAID"].DefaultValue = PEllformaid;
                qAddons.SelectParameters["FELVETELID"].DefaultValue = PFelvetelid.ToString();
                DBFuncs.replaceParInSqlCommand(qAddons);
                command = qAddons.SelectCommand;
            }
            else
            {
                qAddonsMovNew.SelectParameters["ELLFORMAID"].DefaultValue = PEllformaid;
                DBFuncs.replaceParInSqlCommand(qAddonsMovNew);
                command = qAddonsMovNew.SelectCommand;
            }


            // This rewrites the data-source ordering so rows come out sorted by control type
            // instead of by Sort. The match is exact, so it has no effect if the select text lacks
            // this precise " ORDER BY T.[Sort] ASC" fragment.
            command = command.Replace(" ORDER BY T.[Sort] ASC", "ORDER BY T.[Control] ASC");

            Panel0.Controls.Clear();
            Panel0.Controls.Add(new LiteralControl("<br/><table>"));
            using (DataTable table = DBFuncs.getValueFromSqlCon<DataTable>(con, command))
            {
                // The result is true only when the query returned at least one row, even if every
                // row was skipped for AddonsMovID "-1".
                ret = (table != null && table.Rows.Count > 0);
                if (table != null)
                {
                    int counter = 1;
                    foreach (DataRow row in table.Rows)
                    {
                        // Rows whose AddonsMovID is "-1" produce no control and no stored entry,
                        // and they do not advance the column counter.
                        if (row["AddonsMovID"].ToString() != "-1")
                        {
                            // counter alternates between 1 and 2, giving two cells per table row.
                            // For example, with 3 fields the rows are tr(td,td) then tr(td) and
                            // the closing step after the loop pads the second.
                            if (counter == 1)
                            {
                                Panel0.Controls.Add(new LiteralControl("<tr>"));
                            }
                            Panel0.Controls.Add(new LiteralControl("<td align='left' style='width:350px;'>"));
                            Panel0.Controls.Add(new LiteralControl("<div class='control_div3'>"));
                            Panel0.Controls.Add(createAdvancedLabel(row["TorzsNev"].ToString()));
                            Panel0.Controls.Add(new LiteralControl("<br />"));
                            ControlAdatok itemData = new ControlAdatok(
                                    PFelvetelid.ToString(),
                                    row["AddonsMovID"].ToString().Trim(),
                                    row["field1"].ToString().Trim(),
                                    row["field2"].ToString().Trim(),
                                    row["field3"].ToString().Trim(),
                                    row["field4"].ToString().Trim(),
                                    (row["field5"] != DBNull.Value && Boolean.Parse(row["field5"].ToString()))
                                );
                            // The Control, MaxLength and wLength columns are parsed with
                            // int.Parse, so a null or non-numeric value throws here. A Control
                            // value outside the cases in createAdvancedControl also throws.
                            foreach (Control c in createAdvancedControl(int.Parse(row["Control"].ToString()), PEllformaid, row["AddonsMovID"].ToString().Trim(), int.Parse(row["MaxLength"].ToString().Trim()), row["AddTorzsID"].ToString().Trim(), int.Parse(row["wLength"].ToString().Trim())))
                            {
                                if (edit)
                                {
                                    setControlValue(c, itemData);
                                }

                                // If adding the control throws HttpException, it is added a second
                                // time with view state switched off. An HttpException from that
                                // second Add is not caught.
                                try
                                {
                                    Panel0.Controls.Add(c);
                                }
                                catch (HttpException)
                                {
                                    c.EnableViewState = false;
                                    Panel0.Controls.Add(c);
                                }
                            }
                            Panel0.Controls.Add(new LiteralControl("</div>"));
                            Panel0.Controls.Add(new LiteralControl("</td>"));
                            if (counter == 2)
                            {
                                Panel0.Controls.Add(new LiteralControl("</tr>"));
                            }
                            counter++;
                            if (counter == 3)
                            {
                                counter = 1;
                            }

                            // The key is "<ellformaid>_<AddonsMovID>", the same text
                            // createAdvancedControl uses as the editor's ID. Savecontrolok relies
                            // on this to look up each entry by control ID. A duplicate AddonsMovID
                            // makes Hashtable.Add throw.
                            String key = PEllformaid + "_" + row["AddonsMovID"].ToString().Trim();
                            controls.Add(key, itemData);
                            // The whole table is stored again after every row, so the session copy
                            // always matches the rows handled so far.
                            ServerVariables.Store.storeEllatasKGYMentendoAdatok(Page, "", WebIKSZ.getModulIDStat().ToString(), controls);
                        }
                    }
                    if (counter == 2)
                    {
                        Panel0.Controls.Add(new LiteralControl("<td></td></tr>"));
                    }
                }
            }

            Panel0.Controls.Add(new LiteralControl("<tr><td></td><td></td></tr>"));
            Panel0.Controls.Add(new LiteralControl("</table>"));

            // A snapshot of the rendered child controls is put in the store so refresh can rebuild
            // Panel0 on later postbacks without querying again.
            Control[] lastState = new Control[Panel0.Controls.Count];
            Panel0.Controls.CopyTo(lastState, 0);
            ServerVariables.Store.storeEllatasEgyebFul(Page, "", WebIKSZ.getModulIDStat().ToString(), lastState);

            return ret;
        }
       
        private void Updatedata(SqlConnection con, object data)
        {
            if (data != null)
            {
                SqlCommand command = new SqlCommand();
                StringBuilder commandText = new StringBuilder();
                commandText.Append("UPDATE  EllAddons  SET ");
                // Each field's value is written either as a literal Null or as a parameter. The
                // Field5 line comes last and has no trailing comma, because the WHERE clause
                // follows it.
                if (((ControlAdatok)data).Field1.ToString() == "")
                {
                    commandText.Append("Field1 = Null,\r\n");
                }
                else
                {
                    command.Parameters.Add("@Field1", SqlDbType.NVarChar, -1).Value = (((ControlAdatok)data).Field1.ToString());
                    commandText.Append("Field1 = @Field1,\r\n");
                }
                if (((ControlAdatok)data).Field2.ToString() == "")
                {
                    commandText.Append("Field2 = Null,\r\n");
                }
                else
                {
                    // The values are passed as strings, and SqlClient converts them to the
                    // declared SqlDbType when the command runs.
                    command.Parameters.Add("@Field2", SqlDbType.Int, -1).Value = (((ControlAdatok)data).Field2.ToString());
                    commandText.Append("Field2 = @Field2,\r\n");
                }
                if (((ControlAdatok)data).Field3.ToString() == "")
                {
                    commandText.Append("Field3 = Null,\r\n");
                }
                else
                {
                    command.Parameters.Add("@Field3", SqlDbType.Float, -1).Value = (Convert.ToDouble(((ControlAdatok)data).Field3).ToString());
                    commandText.Append("Field3 = @Field3,\r\n");
                }
                if (((ControlAdatok)data).Field4.ToString() == "")
                {
                    commandText.Append("Field4 = Null,\r\n");
                }
                else
                {
                    // Field4 is sent as its current-culture ToString text, so the database must be
                    // able to parse that form.
                    command.Parameters.Add("@Field4", SqlDbType.DateTime, -1).Value = (((ControlAdatok)data).Field4.ToString());
                    commandText.Append("Field4 = @Field4,\r\n");
                }
                if (((ControlAdatok)data).Field5.ToString() == "")
                {
                    commandText.Append("Field5 = Null,\r\n");
                }
                else
                {
                    if (((ControlAdatok)data).Field5.Value)
                    {
                        commandText.Append("Field5 = 1 \r\n");
                    }
                    else
                    {
                        commandText.Append("Field5 = 0 \r\n");
                    }
                }

                commandText.Append(" WHERE FelvetelID=@FelvetelID AND AddonsMovID=@AddonsMovID");
                command.Parameters.Add("@FelvetelID", SqlDbType.Int, -1).Value = (((ControlAdatok)data).PFelvetelid);
                command.Parameters.Add("@AddonsMovID", SqlDbType.Int, -1).Value = (((ControlAdatok)data).AddonsMovID);

                command.CommandText = commandText.ToString();
                var cparams = new List<SqlParameter>();
                // The parameters are moved out of the SqlCommand into a plain array for
                // execSqlcon, since a parameter cannot belong to two collections at once.
                while (command.Parameters.Count > 0)
                {
                    cparams.Add(command.Parameters[0]);
                    command.Parameters.Remove(command.Parameters[0]);
                }
                
                try
                {
                    DBFuncs.execSqlcon(con, command.CommandText, cparams.ToArray());
                    // After a successful write the stored entries for the module are cleared.
                    ServerVariables.Store.clearEllatasKGYMentendoAdatok(Page, "", WebIKSZ.getModulIDStat().ToString());
                }
                catch (Exception ex)
                {
                    // Admins get the SQL text and the driver message; other users get an exception
                    // with an empty message.
                    throw new Exception((MyMasterPage.IsAdmin ? command.CommandText + "\r\n\r\n" + ex.Message : ""));
                }
            }
        }

        private void Insertdata(SqlConnection con, object data, String PFelvetelid)
        {
            string str1 = "";
            string str2 = "";
            if (data != null)
            {
                var cparams = new List<SqlParameter>();
                // This is an else-if chain, so at most one FieldN column is inserted: the first
                // non-empty one in the order Field1 to Field5. Field5 is only reached when Field1
                // to Field4 are all empty.
                if (((ControlAdatok)data).Field1.ToString() != "")
                {
                    str1 = str1 + "Field1, ";
                    // str2 is assigned here rather than appended to, which is fine only because
                    // this is the first branch.
                    str2 = "@Field1,";
                    cparams.Add(new SqlParameter("@Field1", SqlDbType.NVarChar, -1) { Value = ((ControlAdatok)data).Field1.ToString() });
                }
                else if (((ControlAdatok)data).Field2.ToString() != "")
                {
                    str1 = str1 + "Field2, ";
                    str2 = str2 + "@Field2,";
                    cparams.Add(new SqlParameter("@Field2", SqlDbType.Int) { Value = ((ControlAdatok)data).Field2.Value });
                }
                else if (((ControlAdatok)data).Field3.ToString() != "")
                {
                    str1 = str1 + "Field3, ";
                    str2 = str2 + "@Field3,";
                    cparams.Add(new SqlParameter("@Field3", SqlDbType.Float) { Value = Convert.ToDouble(((ControlAdatok)data).Field3.Value) });
                }
                else if (((ControlAdatok)data).Field4.HasValue)
                {
                    str1 = str1 + "Field4, ";
                    str2 = str2 + "@Field4,";
                    cparams.Add(new SqlParameter("@Field4", SqlDbType.DateTime) { Value = ((ControlAdatok)data).Field4.Value });
                }
                else if (((ControlAdatok)data).Field5.ToString() != "")
                {
                    str1 = str1 + "Field5, ";
                    if (((ControlAdatok)data).Field5.Value)
                    {
                        // Field5 is written as a literal 1 or 0, so no parameter is needed.
                        str2 = str2 + "1,";
                    }
                    else
                    {
                        str2 = str2 + "0,";
                    }
                }
                str1 = str1 + "FelvetelID, ";
                str2 = str2 + "@FelvetelID,";
                // The value is passed as a string, and SqlClient converts it to Int when the
                // command runs.
                cparams.Add(new SqlParameter("@FelvetelID", SqlDbType.Int) { Value = PFelvetelid });
                str1 = str1 + "AddonsMovID ";
                str2 = str2 + "@AddonsMovID ";
                cparams.Add(new SqlParameter("@AddonsMovID", SqlDbType.Int) { Value = ((ControlAdatok)data).AddonsMovID.ToString() });

                var command = String.Format("INSERT INTO EllAddons ({0}) Values ({1});", str1, str2);
                try
                {
                    DBFuncs.execSqlcon(con, command, cparams.ToArray());
                    ServerVariables.Store.clearEllatasKGYMentendoAdatok(Page, "", WebIKSZ.getModulIDStat().ToString());
                }
                catch (Exception ex)
                {
                    throw new Exception((MyMasterPage.IsAdmin ? command + "\r\n\r\n" + ex.Message : ""));
                }
            }
        }

        public bool New(SqlConnection con, string Ellformaid)
        {
            return LoadControls(con, false, Ellformaid, 0);
        }
        
        public bool Edit(SqlConnection con, string Ellformaid, int Felvetelid)
        {
            return LoadControls(con, true, Ellformaid, Felvetelid);
        }
        
        /// <summary>
        /// Removes every EllAddons row of the record, for all AddonsMovIDs.
        /// </summary>
        public void Delete(SqlConnection con ,string Felvetelid)
        {
            var command = "DELETE FROM EllAddons WHERE FelvetelID = @FelvetelID;";
            var cparams = new SqlParameter[] { new SqlParameter("@FelvetelID", SqlDbType.Int) { Value = Felvetelid } };
            try
            {
                DBFuncs.execSqlcon(con, command, cparams);
            }
            catch (Exception ex)
            {
                throw new Exception((MyMasterPage.IsAdmin ? command + "\r\n\r\n" + ex.Message : ""));
            }
        }

        public void Update(System.Data.SqlClient.SqlConnection con, Boolean insert, String FelvetelID)
        {
            controls = ServerVariables.Store.getEllatasKGYMentendoAdatok<Hashtable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (controls == null)
            {
                return;
            }

            // Stored entries are updated when a row for this FelvetelID and AddonsMovID already
            // exists and inserted otherwise. On insert, or when the entry was loaded with
            // FelvetelID "0" as it is in New, the id passed in is used instead, and nothing is
            // written while that id is still "0".
            foreach (DictionaryEntry item in controls)
            {
                object data = item.Value;

                String _FelvetelID = ((ControlAdatok)data).PFelvetelid;
                String _AddonsMovID = ((ControlAdatok)data).AddonsMovID;

                if (_FelvetelID != "")
                {
                    // Both ids are placed straight into the SQL text. They come from LoadControls,
                    // where FelvetelID is an int and AddonsMovID is a column value, so each is
                    // expected to be a plain integer.
                    String command = String.Format("SELECT 1 AS db WHERE EXISTS (SELECT 1 FROM EllAddons WHERE FelvetelID = {0} AND AddonsMovID={1})", _FelvetelID, _AddonsMovID);
                    // With insert set the existence check is skipped and every entry goes to
                    // Insertdata.
                    if (!insert && DBFuncs.getValueFromSqlCon<int>(con, command, null, "db", false) > 0)
                    {
                        Updatedata(con, data);
                    }
                    else
                    {
                        if (insert || _FelvetelID == "0")
                            _FelvetelID = FelvetelID;
                        if (_FelvetelID != "0")
                        {
                            Insertdata(con, data, _FelvetelID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ha postback van (pl művelet toolbaron) akkor Session-be kell tenni az egyéb fül adatait<br></br>
        /// hogy a információ ne vesszen el. Ez a metódus az Ell Session-be eltárolt adatokat teszi vissza.
        /// </summary>
        public void refresh()
        {
            // The stored snapshot is rebuilt, with clones standing in for most controls. Drop-down
            // lists are taken from the original array at the same index, so i must stay in step
            // with recreation. ControlsClone returns one element per input in the same order.
            Control[] result = ServerVariables.Store.getEllatasEgyebFul<Control[]>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (result != null)
            {
                Panel0.Controls.Clear();
                Control[] recreation = ControlsClone(result);
                int i = 0;
                foreach (Control c in recreation)
                {
                    if (c is DropDownListDB)
                    {
                        DropDownListDB li = (DropDownListDB)result[i];
                        Panel0.Controls.Add((Control)li);
                    }
                    else
                    {
                        Panel0.Controls.Add(c);
                    }
                    i++;
                }
            }
        }

        public void Controlclear()
        {
            controls = ServerVariables.Store.getEllatasKGYMentendoAdatok<Hashtable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (controls != null && controls.Count > 0)
            {
                controls.Clear();
            }
            ServerVariables.Store.clearEllatasKGYMentendoAdatok(Page, "", WebIKSZ.getModulIDStat().ToString());
            ServerVariables.Store.clearEllatasEgyebFul(Page, "", WebIKSZ.getModulIDStat().ToString());
        }

        /// <summary>
        /// Reads what the user entered in Panel0 back into the stored entries, matching each
        /// control's ID to its table key, and stores the table again. Field2 and Field3 text is
        /// parsed with the current culture, and non-numeric text throws.
        /// </summary>
        public void Savecontrolok()
        {
            controls = ServerVariables.Store.getEllatasKGYMentendoAdatok<Hashtable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (controls == null)
            {
                return;
            }

            for (int i = 0; i < Panel0.Controls.Count; i++)
            {
                if (Panel0.Controls[i] is TextBoxDB)
                {
                    TextBoxDB tbControl = (TextBoxDB)Panel0.Controls[i];
                    string _field = tbControl.Field;
                    object data = controls[tbControl.ID];
                    string _value = tbControl.Text;

                    // Ha a mező neve "Field1" ==> (String)
                    if (_field == "Field1" && data != null)
                    {
                        ((ControlAdatok)data).Field1 = (_value);
                    }
                    // Ha a mező neve "Field2" ==> (int)
                    else if (_field == "Field2" && data != null)
                    {
                        if (_value != "")
                        {
                            ((ControlAdatok)data).Field2 = int.Parse(_value);
                        }
                        else
                        {
                            ((ControlAdatok)data).Field2 = null;
                        }
                    }
                    // Ha a mező neve "Field3" ==> (Float)
                    else if (_field == "Field3" && data != null)
                    {
                        if (_value != "")
                        {
                            ((ControlAdatok)data).Field3 = float.Parse(_value);
                        }
                        else
                        {
                            ((ControlAdatok)data).Field3 = null;
                        }
                    }
                    // Ha a mező neve "Field4" ==> (DateTime?)
                    else if (_field == "Field4" && data != null)
                    {
                        if (_value != "")
                        {
                            ((ControlAdatok)data).Field4 = DateTime.Parse(_value);
                        }
                        else
                        {
                            ((ControlAdatok)data).Field4 = null;
                        }                        
                    }
                }
                else if (Panel0.Controls[i] is DropDownListDB)
                {
                    DropDownListDB ddlControl = (DropDownListDB)Panel0.Controls[i];
                    string _field = ddlControl.Field;
                    object data = controls[ddlControl.ID];
                    string value = ddlControl.SelectedValue;

                    // Ha a mező neve "Fiel5" ==> (Bool)
                    if (_field == "Field5" && data != null)
                    {
                        // bool.Parse accepts only "True" or "False". The list values filled in by
                        // createAdvancedDropdown for Field5 come from the query's Id column, so
                        // another value makes it throw.
                        if (value != "")
                        {
                            ((ControlAdatok)data).Field5 = bool.Parse(value);
                        }
                        else
                        {
                            ((ControlAdatok)data).Field5 = null;
                        }
                    }
                    // Ha a mező neve "Field2" ==> (Int)
                    if (_field == "Field2" && data != null)
                    {
                        if (value != "")
                        {
                            int val;
                            // A non-integer selection, for example the added "Összes" item whose
                            // value equals its text, leaves Field2 unchanged.
                            if (int.TryParse(value, out val))
                            {
                                ((ControlAdatok)data).Field2 = val;
                            }
                        }
                        else
                        {
                            ((ControlAdatok)data).Field2 = null;
                        }
                    }
                }
            }
            ServerVariables.Store.storeEllatasKGYMentendoAdatok(Page, "", WebIKSZ.getModulIDStat().ToString(), controls);
        }

        public bool MentButtonVisible
        {
            get
            {
                return ImageButtonEllatasEgyebFulSave.Visible;
            }
            set 
            {
                ImageButtonEllatasEgyebFulSave.Visible = value;
                LblEllatasEgyebFulSave.Visible = value;
            }
        }

        /// <summary>
        /// Maps the Control column code to the editor controls. Codes 1 to 4 are textboxes for
        /// Field1 to Field4, codes 5 and 14 are the Field5 list, and codes 258 and 300 are Field2
        /// lists. Every editor gets the ID "&lt;ellformaid&gt;_&lt;AddonsMovID&gt;".
        /// </summary>
        private Control[] createAdvancedControl(int FieldType, String Ellformaid, String AddonsMovID, int MaxLength, String AddTorzsID, int With)
        {
            // A label-nek nem kell adnuk nevet, de ha nem null-t adunk át amúgy is az fog visszatérni a metódusból.
            String fieldName = "";
            String prefix = Ellformaid + "_" + AddonsMovID;
            switch (FieldType)
            {
                // text
                case (1):
                    {
                        fieldName = "Field1";
                        return createAdvancedText(fieldName, prefix, MaxLength, With);
                    }
                // winkoc //elotag/kod/suffix/vezérlő érték
                case (2):
                    {
                        fieldName = "Field2";
                        return createTextWithExt(fieldName, prefix, MaxLength, FieldType, With);
                    }
                // nemkoc //elotag/kod/suffix/vezérlő érték
                case (3):
                    {
                        fieldName = "Field3";
                        return createTextWithExt(fieldName, prefix, MaxLength, FieldType, With);
                    }
                // date //elotag/kod/suffix/vezérlő érték
                case (4):
                    {
                        fieldName = "Field4";
                        return createTextWithExt(fieldName, prefix, MaxLength, FieldType, With);
                    }
                // logical 2 rendszer Egyébiga Igen Nem Ismeretlen
                case (14):
                    {
                        fieldName = "Field5";
                        return createAdvancedDropdown(fieldName, prefix, "SELECT 0 AS Id,'Igen' AS Megnevezes UNION SELECT 1 AS Id,'Nem' AS Megnevezes UNION SELECT 2 AS Id,'Ismeretlen' AS Megnevezes");
                    }
                // logical 3 rendszer Egyébiga Igen Ismeretlen
                case (5):
                    {
                        fieldName = "Field5";
                        return createAdvancedDropdown(fieldName, prefix, "SELECT 0 AS Id,'Igen' AS Megnevezes UNION SELECT 1 AS Id,'Nem' AS Megnevezes UNION SELECT 2 AS Id,'Ismeretlen' AS Megnevezes");
                    }
                // EllAddTetel //elotag/kod/suffix/vezérlő érték
                case (258):
                    {
                        fieldName = "Field2";
                        // AddTorzsID is concatenated into the SQL text as it came from the row.
                        return createAdvancedDropdown(fieldName, prefix, "SELECT AddTetelID, Megnevezes FROM EllAddTetel WHERE AddTorzsID= " + AddTorzsID);
                    }
                // EllIntezkedes //elotag/kod/suffix/vezérlő érték
                case (300):
                    {
                        fieldName = "Field2";
                        return createAdvancedDropdown(fieldName, prefix, "SELECT EgyebIntezkedesID, EgyebIntezkedes FROM EllIntezkedes");
                    }
                // Ellenörzés
                default:
                    {
                        throw new Exception("Nem megfelelő 'FieldType'!");
                    }
            }
        }

        private Label createAdvancedLabel(String label)
        {
            Label lb = new Label();
            lb.Text = label;
            return lb;
        }

        private TextBoxDB[] createAdvancedText(String FieldName, String Prefix, int MaxLength, int With)
        {
            TextBoxDB txt = new TextBoxDB();
            txt.ID = Prefix;
            txt.Field = FieldName;
            txt.Text = "";
            txt.Enabled = true;
            txt.Visible = true;
            txt.Width = Unit.Pixel(With);

            if (MaxLength > (Int16)0)
            {
                txt.MaxLength = MaxLength;
            }
            return new TextBoxDB[] { txt };
        }

        /// <summary>
        /// A metódus a megfelelő control-okat létrehozva visszatér egy tömbbel
        /// 
        /// A tömb tartalmazza paraméterben kapott Textbox - ot, az annak köthető extendereket, és a dátum ellenörző control-t
        /// </summary>
        /// <param name="id">A Text box azonosítója</param>
        /// <param name="prefix">A Text box koritása</param>
        /// <param name="FieldType">A megadott textbox mezőtípusa</param>
        /// <returns>visszatérési érték: legfeljebb 4 db control (Textbox vagy/és Extender vagy/és CompareValidator)</returns>
        private Control[] createTextWithExt(String id, String Prefix, int MaxLength, int FieldType, int With)
        {
            // Type 2 and 3 fields get a character filter. Type 4 also gets a calendar and a date
            // validator. Callers pass only 2, 3 or 4 here, so the 14 case is not reached from
            // createAdvancedControl.
            AjaxControlToolkit.FilteredTextBoxExtender filterExt = null;
            AjaxControlToolkit.CalendarExtender calenderExt = null;
            CompareValidator compVal = null;
            switch (FieldType)
            {
                // winkoc 
                case (2):
                    filterExt = createFilteredExtender(id, Prefix, FieldType);
                    break;
                // nemkoc 
                case (3):
                    filterExt = createFilteredExtender(id, Prefix, FieldType);
                    break;
                // date
                case (4):
                    filterExt = createFilteredExtender(id, Prefix, FieldType);
                    calenderExt = createCalendarExtender(id, Prefix, FieldType);
                    compVal = createCompareValidatorExtender(id, Prefix, FieldType);
                    break;
                // - (1) logical 2 rendszer Egyébiga Igen Nem Ismeretlen - (5) logical 3 rendszer Egyébiga Igen Ismeretlen
                case (14):
                    filterExt = createFilteredExtender(id, Prefix, FieldType);
                    calenderExt = createCalendarExtender(id, Prefix, FieldType);
                    break;
            }
            return ControlsToArray(createAdvancedText(id, Prefix, MaxLength, With)[0], filterExt, calenderExt, compVal);
        }

        private AjaxControlToolkit.FilteredTextBoxExtender createFilteredExtender(String id, String Prefix, int FieldType)
        {
            AjaxControlToolkit.FilteredTextBoxExtender filterExt = new AjaxControlToolkit.FilteredTextBoxExtender();
            // Extenders and validators target the textbox through Prefix, which is the textbox ID.
            filterExt.TargetControlID = Prefix;
            filterExt.ID = FILTERED_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            filterExt.EnableViewState = false;
            switch (FieldType)
            {
                case (2):
                    Constans.NUMBER_PLUS(filterExt);
                    break;
                case (3):
                    Constans.NUMBER_PLUS(filterExt);
                    break;
                case (4):
                    Constans.NUMBER_PLUS(filterExt, ".");
                    break;
                case (14):
                    Constans.NUMBER_PLUS(filterExt, ". ");
                    break;
                // Other field types get no filter; a null here is dropped by ControlsToArray.
                default:
                    return null;
            }

            return filterExt;
        }

        private AjaxControlToolkit.CalendarExtender createCalendarExtender(String id, String Prefix, int FieldType)
        {
            AjaxControlToolkit.CalendarExtender calenderExt = new AjaxControlToolkit.CalendarExtender();
            calenderExt.Enabled = true;
            calenderExt.TargetControlID = Prefix;
            calenderExt.ID = CALENDAR_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            string format = "";
            switch (FieldType)
            {
                case (4):
                    format = "yyyy.MM.dd";
                    break;
                case (14):
                    format = "yyyy.MM.dd HH.mm.ss";
                    break;
                default:
                    return null;
            }
            calenderExt.DaysModeTitleFormat = format;
            calenderExt.Format = format;
            calenderExt.TodaysDateFormat = format;
            return calenderExt;
        }

        private System.Web.UI.WebControls.CompareValidator createCompareValidatorExtender(String id, String Prefix, int FieldType)
        {
            System.Web.UI.WebControls.CompareValidator compVal = new System.Web.UI.WebControls.CompareValidator();
            compVal.ControlToValidate = Prefix;
            compVal.ID = COMPAREVALIDATOR_HALF_ID + (String.IsNullOrEmpty(Prefix) ? "" : Prefix + "_") + id;
            compVal.EnableViewState = false;
            compVal.ValidationGroup = "InsAlapData";
            if (FieldType == 4)
            {
                compVal.Type = ValidationDataType.Date;
                compVal.ErrorMessage = "A dátum megadása yyyy.MM.dd alakban!";
                compVal.Operator = ValidationCompareOperator.DataTypeCheck;
            }
            return compVal;
        }

        private DropDownListDB[] createAdvancedDropdown(String FieldName, String Prefix, String select, int with = 200)
        {
            DropDownListDB dd = new DropDownListDB();
            dd.ID = Prefix;
            dd.Field = FieldName;
            dd.AppendDataBoundItems = true;

            Fuggvenyek.Control_Functions.fillControl(dd, select, "Id", "Megnevezes", true);

            // "Összes" is added after the data-bound items, with its text also used as its value.
            dd.Items.Add(new ListItem("Összes"));
            dd.Width = Unit.Pixel(with);
            return new DropDownListDB[] { dd };
        }

        #endregion



        #region Button event controllers


        private void ImageButtonSave_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Savecontrolok();
            LabelEllatasEgyebFulError.Text = SAVE_OK;
        }

       
        #endregion

        #region Master Page

        InterfaceMaster MyMasterPage;

        #endregion

        #region Base Page

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (InterfaceMaster)Page.Master;

            ImageButtonEllatasEgyebFulSave.ImageUrl = WinIKSZ.Img_Save;
            ImageButtonEllatasEgyebFulSave.ToolTip = WinIKSZ.Img_Save_TEXT;
            // The click handler is attached on every load, as is needed for dynamically wired
            // events in Web Forms.
            ImageButtonEllatasEgyebFulSave.Click += new ImageClickEventHandler(ImageButtonSave_Click);

            DesignFunctions.setPanelColor(Panel0, false);
            DesignFunctions.setPanelColor(Panelfo, false);

            String DBTipus = MyMasterPage.getDBTipus().ToString();

            // DBTipus must be set on both data sources before LoadControls reads their select
            // text.
            qAddonsMovNew.SelectParameters["DBTipus"].DefaultValue = DBTipus;
            qAddons.SelectParameters["DBTipus"].DefaultValue = DBTipus;

            LabelEllatasEgyebFulError.Text = "";
        }

        #endregion
    }
}
