/*
 * A web user control that puts a caption label and two validators around a DropDownListDB and
 * exposes that list's selection, data-binding settings and required state as properties. The list
 * can be filled in two ways: from the DataSource string in Page_Load on the first request, or by
 * callers through the loadFromArray, loadFromSql and loadFromDataTable overloads, which all hand
 * off to Control_Functions fill helpers. Text, Value and Item read the current selection. reset,
 * clear, AddElement, Remove and AddNullValue change the items in place. Required keeps its backing
 * flag, the label marking and both validators in step.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputDropDown : System.Web.UI.UserControl, IInputControls
    {
        public ListItem Item
        {
            get
            {
                // Returns whatever SelectedItem gives. Text below dereferences that item directly,
                // so Text needs a selected item to exist.
                return this.DropDownListValue.SelectedItem;
            }
        }
        public String Text
        {
            get
            {
                // The setter renames the currently selected item; it does not select a different
                // item. Use Value to change the selection.
                return this.DropDownListValue.SelectedItem.Text;
            }
            set
            {
                this.DropDownListValue.SelectedItem.Text = value;
            }

        }

        public bool IsEmpty
        {
            get
            {
                // A selected item with an empty value counts as empty, for example the blank item
                // that AddNullValue inserts, because a ListItem created with only Text = "" also
                // has the value "".
                return string.IsNullOrWhiteSpace(Value);
            }
        }




        public String Value
        {
            set
            {
                // Selects the item whose value matches. Check with hasElement or Contains first
                // when the value may not be in the list.
                this.DropDownListValue.SelectedValue = value;
            }
            get
            {
                return this.DropDownListValue.SelectedValue;
            }
        }
        public String Label
        {
            set
            {
                this.LabelCaption.Text = value;
            }
            get
            {
                return this.LabelCaption.Text;
            }
        }

        /// <summary>
        /// Reads and writes the same LabelCaption.Text as Label, so the two can be used
        /// interchangeably.
        /// </summary>
        [Obsolete("Használd a Label-t")]
        public String LabelText
        {
            set
            {
                this.LabelCaption.Text = value;
            }
            get
            {
                return this.LabelCaption.Text;
            }
        }

        /// <summary>
        /// Holds the string that Page_Load passes to the fill helper. It is stored here and is not
        /// forwarded to the list's own data-binding properties.
        /// </summary>
        private string datasource;

        /// <summary>
        /// Write-only, in pixels: 200 gives a 200px-wide list.
        /// </summary>
        public int Width { set { this.DropDownListValue.Width = Unit.Pixel(value); } }

        public bool Enabled { get { return this.DropDownListValue.Enabled; } set { this.DropDownListValue.Enabled = value; } }
        public string Field { get { return this.DropDownListValue.Field; } set { this.DropDownListValue.Field = value; } }
        /// <summary>
        /// GetControl returns DropDownListValue itself, so members that go through GetControl and
        /// members that use the field directly act on the same list.
        /// </summary>
        public string Table { get { return this.GetControl.Table; } set { this.GetControl.Table = value; } }
        public int Kotelezo { get { return this.DropDownListValue.Kotelezo; } set { this.DropDownListValue.Kotelezo = value; } }
        /// <summary>
        /// Az egyserű alias a GetControl.AutoPostBack-ra
        /// Becost állítja a GetControl.AutoPostBack-t, a this.DropDownListValue.AutoPostBack helyett
        /// </summary>
        public bool AutoPostBack { get { return this.GetControl.AutoPostBack; } set { this.GetControl.AutoPostBack = value; } }
        public string DataSourceID { get { return this.DropDownListValue.DataSourceID; } set { this.DropDownListValue.DataSourceID = value; } }
        public String DataSource { get { return datasource; } set { datasource = value; } }
        public String DataTextField { get { return this.DropDownListValue.DataTextField; } set { this.DropDownListValue.DataTextField = value; } }
        public String DataValueField { get { return this.DropDownListValue.DataValueField; } set { this.DropDownListValue.DataValueField = value; } }
        public bool GridVisible { get { return this.DropDownListValue.GridVisible; } set { this.DropDownListValue.GridVisible = value; } }
        /// <summary>
        /// The getter goes through GetControl and the setter uses the field, but both reach the
        /// same instance.
        /// </summary>
        public int SelectedIndex { get { return this.GetControl.SelectedIndex; } set { this.DropDownListValue.SelectedIndex = value; } }


        /// <summary>
        /// használd a GetControl.SelectedIndexChanged-t a this.DropDownListValue.SelectedIndexChanged helyett
        /// autopostback belül be van kapcsolva
        /// Becost állítja a GetControl-t, a this.DropDownListValue helyett
        /// </summary>
        public BelneDex.DropDownListDB GetControl { get { return this.DropDownListValue; } }

        /// <summary>
        /// Exposes the caption label. Required passes this label to the helper that marks the field
        /// as mandatory or optional.
        /// </summary>
        public Label GetLabel { get { return LabelCaption; } }
        public ListItemCollection Items { get { return this.GetControl.Items; } }


        /// <summary>
        /// GetControl alapján létrehoz egy TextBoxDB-t 
        /// azzal a módszerrel mint a gombok akcióinál
        /// nem tudok varni sok sorprogramozas miatt
        /// </summary>
        /// <returns></returns>
        public BelneDex.TextBoxDB GetTextBoxDB
        {
            get
            {
                // Builds a new, detached TextBoxDB on every read, so changes made to it never flow
                // back to the list. For Field "Nev" the ID becomes "TextBoxDBNev" and Text is the
                // selected value.
                BelneDex.DropDownListDB DropDownListDB = GetControl;
                BelneDex.TextBoxDB TextBoxValue = new BelneDex.TextBoxDB();
                TextBoxValue.ID = "TextBoxDB" + DropDownListDB.Field;
                TextBoxValue.Text = DropDownListDB.SelectedValue;
                TextBoxValue.Field = DropDownListDB.Field;
                TextBoxValue.Kotelezo = DropDownListDB.Kotelezo;
                TextBoxValue.NullProperty = true;
                return TextBoxValue;
            }
        }


        /// <summary>
        /// Shows or hides only the caption; the list itself stays visible.
        /// </summary>
        public bool IsLabel { get { return LabelCaption.Visible; } set { LabelCaption.Visible = value; } }

        /// <summary>
        /// Only the two-argument loadFromSql overload records its query here. The Sql property is
        /// the only place that reads it back.
        /// </summary>
        private string FSql;
        public String Sql
        {
            get
            {
                return FSql;
            }
            set
            {
                FSql = value;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is filled on the first request only, so a postback does not reload it.
            // DataSource must be set declaratively or before Load for this fill to run.
            if (!IsPostBack)
            {
                if (!String.IsNullOrEmpty(DataSource))//DataSource
                {
                    // The column names "ID" and "Nev" are passed as fixed literals, so the
                    // DataSource must produce columns with those names.
                    Control_Functions.fillControl(this.DropDownListValue, this.DataSource, "ID", "Nev", true);
                }
            }
        }
        /// <summary>
        /// Ne hívd ezzelt! Csak use freedatatable-s apps
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="insertfirst"></param>
        /// <param name="plusName"></param>
        public void loadFromArray(String[,] elements, bool insertfirst = false, string plusName = "")
        {
            // Forwards the insertfirst flag and the plusName suffix, with false as the fixed
            // fourth argument.
            Control_Functions.fillControlWithArray2(this.DropDownListValue, elements, insertfirst, false, plusName);
        }
        /// <summary>
        /// Ne hívd ezzelt! Csak use freedatatable-s apps
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="fill"></param>
        public void loadFromArray(String[,] elements, String fill)
        {
            // This overload always passes true for the insert-first flag, together with the fill
            // text.
            Control_Functions.fillControlWithArray2(this.DropDownListValue, elements, true, fill);
        }
        /// <summary>
        /// Ne hívd ezzelt! Csak use freedatatable-s apps
        /// Az input2 protect táblák aktiv oszlopai alapján szürük
        /// </summary>
        public void loadFromArrayAktiv(String[,] elements, bool? aktiv = null, bool insertfirst = false)
        {
            // Leaving aktiv at null passes null to the helper, which then decides how to filter on
            // the active column.
            Control_Functions.fillControlWithArray3Aktiv(this.DropDownListValue, elements, aktiv, insertfirst);
        }

        //use freedatatables
        //use management
        public void loadFromSql(System.Data.SqlClient.SqlConnection con, String Sql)
        {
            // For a call such as loadFromSql(con, sql), C# picks this overload over the one with
            // an optional parameter. That call records the query and takes NeedNullValue from the
            // property below, which defaults to true. A three-argument call goes to the next
            // overload and does not record the query.
            this.Sql = Sql;
            // Here NeedNullValue means the class property, because this overload has no parameter
            // with that name.
            Control_Functions.fillControl(con, this.DropDownListValue, Sql, string.Empty, string.Empty, NeedNullValue);
        }
        public void loadFromSql(System.Data.SqlClient.SqlConnection con, String Sql, bool NeedNullValue = true)
        {
            // Uses the caller's NeedNullValue argument and leaves the Sql property unchanged.
            Control_Functions.fillControl(con, this.DropDownListValue, Sql, string.Empty, string.Empty, NeedNullValue);
        }
        public void loadFromDataTable(System.Data.DataTable table, bool NeedNullValue = true, string plusName = "")
        {
            // Wraps the single list in an array because the helper fills a set of ListControls
            // from one table.
            Control_Functions.fillControl(new ListControl[] { this.DropDownListValue }, table, NeedNullValue: NeedNullValue, plusName: plusName);
        }

        public bool Required
        {
            get
            {
                return FRequired;
            }
            set
            {
                // Order of steps: store the flag, mark the label through Control_Functions, then
                // enable or disable both validators. Setting false therefore turns off Val and
                // VEVal together.
                FRequired = value;
                Control_Functions.setControlsKotelezoOpcionalis(value, GetLabel);
                this.Val.Enabled = value;
                this.VEVal.Enabled = value;
            }
        }


        /// <summary>
        /// An alias for Required, so it runs the same label and validator updates.
        /// </summary>
        public bool Must { get { return this.Required; } set { this.Required = value; } }

        private bool FRequired;
        public String ValidationGroup
        {
            set
            {
                // Applies the group to Val only; VEVal is not given a group here.
                this.Val.ValidationGroup = value;
            }
            get
            {
                return this.Val.ValidationGroup;
            }
        }

        /// <summary>
        /// The getter always returns true. Assigning any value, including false, puts the validator
        /// in the "InsAlapData" group.
        /// </summary>
        public bool InsAlapData { get { return true; } set { this.ValidationGroup = "InsAlapData"; } }

        public int CalcField
        {
            set
            {
                // Takes the field name from the control ID by dropping the first 13 characters and
                // the last value characters. Example: ID "InputDropDownNev1" (17 characters) with
                // value 1 gives Substring(13, 3), which is "Nev". An ID shorter than 13 + value
                // characters makes Substring throw.
                this.Field = this.ID.Substring(13, this.ID.Length - 13 - value);
            }
            get
            {
                // The getter always returns 0; it does not give back the value that was set.
                return 0;
            }
        }

        [Obsolete("Használd a width-et")]
        public String ControlWidth
        {
            set
            {
                // int.Parse requires a plain integer string such as "150" and throws on anything
                // else. The getter returns the Unit's text form, for example "150px".
                this.GetControl.Width = Unit.Pixel(int.Parse(value));
            }
            get
            {
                return this.GetControl.Width.ToString();
            }
        }


        public void reset()
        {
            // Selects the first item only when the list has items, so calling reset on an empty
            // list does nothing.
            if (this.GetControl.Items != null && this.GetControl.Items.Count > 0)
            {
                this.DropDownListValue.SelectedIndex = 0;
            }
        }

        public void clear()
        {
            // Removes every item. Call a load method again before reading Text or Item.
            this.GetControl.Items.Clear();
        }

        /// <summary>
        /// A Label-ben a $ kicserélése <br/>-re
        /// </summary>
        public string LabelTextWithBR { set { this.LabelCaption.Text = value.Replace("$", "<br/>"); } get { return Label; } }


        public override string ToString()
        {
            // Formatting the control as a string yields its selected value.
            return Value;
        }

        public bool hasElement(string elem)
        {
            // Matches by value only. Unlike Contains, it returns false for an empty value that is
            // not in the list.
            return this.GetControl.Items.FindByValue(elem) != null;
        }

        public void AddElement(string id, string item)
        {
            // The argument order is reversed compared with ListItem: id becomes the item's value
            // and item becomes its display text.
            this.GetControl.Items.Add(new ListItem(item, id));
        }

        private String FNullValue = "";
        public String NullValue { get { return this.FNullValue; } set { this.FNullValue = value; } }

        private bool FNeedNullValue = true;
        /// <summary>
        /// Defaults to true; the two-argument loadFromSql passes this to the fill helper.
        /// </summary>
        public bool NeedNullValue { get { return this.FNeedNullValue; } set { this.FNeedNullValue = value; } }

        public bool AddNullValue
        {
            set
            {
                // Only assigning true has an effect. A blank item is added to an empty list, or
                // put in front of a list whose first item has text. Example: [A, B] becomes ["",
                // A, B]. Assigning true again leaves the list as it is, because the first text is
                // now empty.
                if (value && this.DropDownListValue != null)
                {
                    if (this.DropDownListValue.Items.Count == 0)
                    {
                        this.DropDownListValue.Items.Add(new ListItem() { Text = "" });
                    }
                    else if (!String.IsNullOrEmpty(this.DropDownListValue.Items[0].Text))
                    {
                        this.DropDownListValue.Items.Insert(0, new ListItem() { Text = "" });
                    }
                }
            }
        }

        public string OnChange
        {
            set
            {
                // Wraps the script in a return statement: "check()" renders as onChange="return
                // check();".
                this.DropDownListValue.Attributes.Add("onChange", string.Format("return {0};", value));
            }
        }


        public bool Contains(string value)
        {
            // A null or empty value always counts as contained, so an unselected state passes this
            // check.
            if (String.IsNullOrEmpty(value)) return true;
            return this.DropDownListValue.Items.FindByValue(value) != null;
        }

        public string FindByText(string text)
        {
            // Returns the value of the item whose text matches. Returns null for null or empty
            // input, and null when no item matches.
            if (String.IsNullOrEmpty(text)) return null;

            var item = this.DropDownListValue.Items.FindByText(text);
            if (item != null)
                return item.Value;

            return null;
        }

        public void Remove(string text)
        {
            try
            {
                // Any exception thrown by the lookup or the removal is caught and discarded, so
                // callers never see a failure here.
                this.DropDownListValue.Items.Remove(this.DropDownListValue.Items.FindByText(text));
            }
            catch (Exception e) { e.ToString(); }
        }

    }
}
