/*
 * A lighter dropdown user control built around a DropDownListDB, a text label and a wrapping div
 * element, without the required and validation members of InputDropDown. Callers fill it through
 * the same Control_Functions-based loaders or through the first-request DataSource fill in
 * Page_Load. SetValue maps one column of a DataRow onto the selection. When the stored value is
 * not among the loaded items, SetValue appends a placeholder item so the value can still be
 * selected. GetTextBoxDB gives a detached TextBoxDB snapshot of the field and the selected value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputDropDownSimple : System.Web.UI.UserControl, IInputControls
    {
        /// <summary>
        /// GetControl returns DropDownListValue, so Table acts on the same list as the other
        /// members.
        /// </summary>
        public string Table { get { return this.GetControl.Table; } set { this.GetControl.Table = value; } }
        public String Text
        {
            get
            {
                // Reads the selected item's text, so a selected item has to exist. The setter
                // renames that item rather than choosing a different one.
                return this.DropDownListValue.SelectedItem.Text;
            }
            set
            {
                this.DropDownListValue.SelectedItem.Text = value;
            }
        }
        public String Value
        {
            set
            {
                // Selects by value. SetValue below handles values that may be missing from the
                // list.
                this.DropDownListValue.SelectedValue = value;
            }
            get
            {
                return this.DropDownListValue.SelectedValue;
            }
        }
        public void SetValue(System.Data.DataRow dr, string field)
        {
            // A DBNull or empty-string cell falls to the else branch and selects index 0. Any
            // other cell is matched against the list.
            if (dr[field] != DBNull.Value && dr[field].ToString().Length > 0)
            {
                var val = dr[field].ToString();

                // Boolean cells are mapped to "1" or "0", because their string form would be
                // "True" or "False".
                if (dr[field] is bool)
                {
                    this.DropDownListValue.SelectedValue = Convert.ToBoolean(dr[field]) ? "1" : "0";
                }
                else if (this.DropDownListValue.Items.FindByValue(val) != null)
                {
                    this.DropDownListValue.SelectedValue = val;
                }
                else
                {
                    // Keeps a value that is not in the loaded list selectable. Example: a cell
                    // holding 42 with no item "42" appends ("Nem Aktív elem", "42") and selects
                    // it.
                    this.DropDownListValue.Items.Add(new ListItem("Nem Aktív elem", val));
                    this.DropDownListValue.SelectedValue = val;
                }

            }
            else
            {
                // Selects the first item, for example the blank item a loader added. This needs a
                // non-empty list.
                this.DropDownListValue.SelectedIndex = 0;
            }
        }
        public ListItem Item
        {
            get
            {
                return this.DropDownListValue.SelectedItem;
            }
        }
        public int SelectedIndex
        {
            get
            {
                return this.DropDownListValue.SelectedIndex;
            }
            set
            {
                this.DropDownListValue.SelectedIndex = value;
            }
        }
        public String Label
        {
            set { this.LBText.Text = value; }
            get { return this.LBText.Text; }
        }

        [Obsolete("Használd a Label-t")]
        public String LabelText
        {
            set { this.LBText.Text = value; }
            get { return this.LBText.Text; }
        }

        /// <summary>
        /// Exposes the label control itself, whereas Label only reads and writes its text.
        /// </summary>
        public Label Label2 { get { return this.LBText; } }

        public int Width { set { this.DropDownListValue.Width = Unit.Pixel(value); } }

        /// <summary>
        /// Write-only: it changes the list's Enabled state but cannot read it back.
        /// </summary>
        public bool Enabled { set { this.DropDownListValue.Enabled = value; } }
        public string Field { get { return this.DropDownListValue.Field; } set { this.DropDownListValue.Field = value; } }
        public int Kotelezo { get { return this.DropDownListValue.Kotelezo; } set { this.DropDownListValue.Kotelezo = value; } }
        /// <summary>
        /// Az egyserű alias a GetControl.AutoPostBack-ra
        /// Becost állítja a GetControl.AutoPostBack-t, a this.DropDownListValue.AutoPostBack helyett
        /// </summary>
        public bool AutoPostBack { get { return this.GetControl.AutoPostBack; } set { this.GetControl.AutoPostBack = value; } }

        public bool IsEmpty
        {
            get
            {
                // Tests GetControl.Text, whereas InputDropDown.IsEmpty tests Value.
                return string.IsNullOrWhiteSpace(GetControl.Text);
            }
        }


        /// <summary>
        /// Read only by Page_Load for the first-request fill; it is not forwarded to the list.
        /// </summary>
        private string datasource;
        public String DataSource { get { return datasource; } set { datasource = value; } }
        public String DataTextField { get { return this.DropDownListValue.DataTextField; } set { this.DropDownListValue.DataTextField = value; } }
        public String DataValueField { get { return this.DropDownListValue.DataValueField; } set { this.DropDownListValue.DataValueField = value; } }
        public bool GridVisible { get { return this.DropDownListValue.GridVisible; } set { this.DropDownListValue.GridVisible = value; } }
        /// <summary>
        /// When true, data binding adds items after the existing ones instead of replacing them,
        /// which keeps an item inserted beforehand.
        /// </summary>
        public bool AppendDataBoundItems { get { return this.GetControl.AppendDataBoundItems; } set { this.GetControl.AppendDataBoundItems = value; } }
        /// <summary>
        /// Write-only. With view state off, the list's items are not restored on a postback.
        /// Page_Load fills only on the first request, so the caller then has to reload the list on
        /// every request.
        /// </summary>
        public bool EnableViewStateDropDownList { set { this.DropDownListValue.EnableViewState = value; } }

        /// <summary>
        /// használd a GetControl.SelectedIndexChanged-t a this.DropDownListValue.SelectedIndexChanged helyett
        /// autopostback belül be van kapcsolva
        /// Becost kéri a GetControl-t, a this.DropDownListValue helyett
        /// </summary>
        public BelneDex.DropDownListDB GetControl { get { return this.DropDownListValue; } }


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
                // Builds a new TextBoxDB on each read: the ID is "TextBoxDB" + Field, Text is the
                // selected value, and Field and Kotelezo are copied from the list.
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
        /// Exposes the wrapping div element so callers can style or hide the whole block.
        /// </summary>
        public HtmlControl InputDateDiv { get { return this.DivID; } }
        public ListItemCollection Items { get { return this.GetControl.Items; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Fills the list from DataSource with the fixed "ID" and "Nev" column names, once per
            // page rather than on each postback.
            if (!IsPostBack)
            {
                if (!String.IsNullOrEmpty(DataSource))//DataSource
                {
                    Control_Functions.fillControl(this.DropDownListValue, this.DataSource, "ID", "Nev", true);
                }
            }
        }
        /// <summary>
        /// ne használd, csak freedatatable-s programoknál
        /// </summary>
        /// <param name="elements"></param>
        /// <param name="insertfirst"></param>
        /// <param name="plusName"></param>
        public void loadFromArray(String[,] elements, bool insertfirst = false, string plusName = "")
        {
            // Passes insertfirst and plusName, with false as the fixed fourth argument.
            Control_Functions.fillControlWithArray2(this.DropDownListValue, elements, insertfirst, false, plusName);
        }
        /// <summary>
        /// Ne hívd ezzelt! Csak use freedatatable-s apps
        /// Az input2 protect táblák aktiv oszlopai alapján szürük
        /// </summary>
        public void loadFromArrayAktiv(String[,] elements, bool? aktiv = null, bool insertfirst = false)
        {
            // Leaving aktiv at null passes null to the helper, which decides the filtering.
            Control_Functions.fillControlWithArray3Aktiv(this.DropDownListValue, elements, aktiv, insertfirst);
        }

        //use freedatatables
        //use management
        public void loadFromSql(String Sql, bool NeedNullValue = true)
        {
            // Uses the fill helper overload that takes no connection. This class has no
            // NeedNullValue property, so the argument alone controls the blank entry.
            Control_Functions.fillControl(this.DropDownListValue, Sql, string.Empty, string.Empty, NeedNullValue);
        }
        public void loadFromSql(System.Data.SqlClient.SqlConnection con, String Sql, bool NeedNullValue = true)
        {
            // The same fill with a caller-supplied connection.
            Control_Functions.fillControl(con, this.DropDownListValue, Sql, string.Empty, string.Empty, NeedNullValue);
        }
        public void loadFromDataTable(System.Data.DataTable table, bool NeedNullValue = true)
        {
            // Unlike InputDropDown, this overload has no plusName argument.
            Control_Functions.fillControl(new ListControl[] { this.DropDownListValue }, table, NeedNullValue: NeedNullValue);
        }

        public void reset()
        {
            // Sets index 0 without first checking that the list has items.
            this.DropDownListValue.SelectedIndex = 0;
        }

        public bool Contains(string value)
        {
            // A null or empty value counts as contained. Otherwise the check is an exact match on
            // value.
            if (String.IsNullOrEmpty(value)) return true;
            return this.DropDownListValue.Items.FindByValue(value) != null;
        }

        public string FindByText(string text)
        {
            // Returns the value of the first item with exactly this text. Returns null for null or
            // empty input, and null when no item matches.
            if (String.IsNullOrEmpty(text)) return null;

            var item = this.DropDownListValue.Items.FindByText(text);
            if (item != null)
                return item.Value;

            return null;
        }

        public void Clear()
        {
            // Removes all items. Any later reset or SetValue needs a reloaded list.
            this.GetControl.Items.Clear();
        }

        public void Remove(string text)
        {
            try
            {
                // Exceptions from the lookup or the removal are caught and discarded.
                this.DropDownListValue.Items.Remove(this.DropDownListValue.Items.FindByText(text));
            }
            catch (Exception e) { e.ToString(); }
        }
    }
}
