using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Fuggvenyek
{
    //---------------[[ Vezérlők kezelése: láthatóság, kötelezőség, listák feltöltése ]]---------------//
    public partial class Control_Functions
    {
        /// <summary>A csak olvasható beviteli mezők háttérszíne (Color.FromName-mel olvassák).</summary>
        public static readonly string COLOR_READONLY = "Gainsboro";

        #region láthatóság, kötelezőség

        public static void setControlsVisible(bool visible, params Control[] controls)
        {
            foreach (Control c in controls)
                if (c != null) c.Visible = visible;
        }

        /// <summary>A vezérlő kötelező: a címke félkövér, a beviteli vezérlő Kotelezo tulajdonsága 1 (true).</summary>
        public static void setKotelezo(params Control[] controls)
        {
            setControlsKotelezoOpcionalis(true, controls);
        }

        /// <summary>A vezérlő nem kötelező (opcionális): a címke normál, a Kotelezo tulajdonság 0 (false).</summary>
        public static void setOpcionalis(params Control[] controls)
        {
            setControlsKotelezoOpcionalis(false, controls);
        }

        public static void setNemKotelezo(params Control[] controls)
        {
            setOpcionalis(controls);
        }

        public static void setControlsKotelezoOpcionalis(bool kotelezo, params Control[] controls)
        {
            foreach (Control c in controls)
            {
                if (c == null) continue;
                if (c is BelneDex.Calsses.InterfaceControls)
                {
                    ((BelneDex.Calsses.InterfaceControls)c).Kotelezo = kotelezo ? 1 : 0;
                    continue;
                }
                // The input user controls carry a Kotelezo property (int or bool) that marks their own label.
                PropertyInfo p = c.GetType().GetProperty("Kotelezo", BindingFlags.Public | BindingFlags.Instance);
                if (p != null && p.CanWrite && p.PropertyType == typeof(int)) p.SetValue(c, kotelezo ? 1 : 0, null);
                else if (p != null && p.CanWrite && p.PropertyType == typeof(bool)) p.SetValue(c, kotelezo, null);
                else if (c is WebControl) ((WebControl)c).Font.Bold = kotelezo;
            }
        }

        /// <summary>
        /// Kötelező mező ellenőrzése: ha hiányzik, a címke piros és az üzenet látszik, a válasz false;
        /// különben a címke visszakapja a színét, az üzenet eltűnik, a válasz true.
        /// </summary>
        public static bool Required(WebControl label, bool missing, Control message)
        {
            if (label != null) label.ForeColor = missing ? System.Drawing.Color.Red : System.Drawing.Color.Empty;
            if (message != null) message.Visible = missing;
            return !missing;
        }

        /// <summary>Az adat panelek szélessége: a tartalmazó teljes szélessége.</summary>
        public static void setPanelAdatokWidth(Panel panel)
        {
            if (panel != null) panel.Width = Unit.Percentage(100);
        }

        /// <summary>Kiüríti a szövegmezőket; összetett vezérlőben a benne lévőket, listában a kijelölést.</summary>
        public static void ClearTextBoxes(params Control[] controls)
        {
            foreach (Control c in controls)
            {
                if (c == null) continue;
                if (c is TextBox) ((TextBox)c).Text = string.Empty;
                else if (c is ListControl) ((ListControl)c).ClearSelection();
                else if (c.HasControls()) ClearTextBoxes(c.Controls.Cast<Control>().ToArray());
            }
        }

        /// <summary>
        /// Letiltja a panelek (és alvezérlőik) engedélyezett beviteli vezérlőit, kivéve a dontClosedControls
        /// azonosítóit; visszaadja a letiltottak azonosítóit, hogy az EnabledDataPanels visszaállíthassa őket.
        /// </summary>
        public static List<string> DisabledDataPanels(Panel[] panels, bool recursive = true, string[] dontClosedControls = null)
        {
            var disabled = new List<string>();
            foreach (Panel p in panels)
                if (p != null) setEnabled(p, false, recursive, dontClosedControls, null, disabled);
            return disabled;
        }

        /// <summary>Visszaengedélyezi a DisabledDataPanels által letiltott (state-ben felsorolt) vezérlőket.</summary>
        public static void EnabledDataPanels(List<string> state, Panel[] panels, bool recursive = true, string[] dontClosedControls = null)
        {
            if (state == null) return;
            foreach (Panel p in panels)
                if (p != null) setEnabled(p, true, recursive, dontClosedControls, state, null);
        }

        static void setEnabled(Control parent, bool enabled, bool recursive, string[] except, List<string> only, List<string> changed)
        {
            foreach (Control c in parent.Controls)
            {
                bool skip = c.ID != null && except != null && except.Contains(c.ID);
                if (!skip && c is WebControl && !(c is Label) && !(c is Panel) && c.ID != null)
                {
                    var w = (WebControl)c;
                    if (!enabled && w.Enabled) { w.Enabled = false; changed.Add(w.UniqueID); }
                    else if (enabled && only.Contains(w.UniqueID)) w.Enabled = true;
                }
                if (!skip && recursive && c.HasControls()) setEnabled(c, enabled, recursive, except, only, changed);
            }
        }

        /// <summary>
        /// Rövid dátum (yyyy.MM) ellenőrzése a hónap day napjával; hibásnál az üzenet a mester oldal
        /// setLBLMessage-ével jelenik meg, és a válasz false.
        /// </summary>
        public static bool checkShortDate(string date_text, MasterPage master, string day = "01")
        {
            DateTime d;
            if (date_text != null && date_text.Length == 7 && date_text[4] == '.'
                && DateTime.TryParseExact(date_text + "." + day, "yyyy.MM.dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
                return true;
            // The masters that call this (WinIKSZ and its kin) all have setLBLMessage(string, bool).
            ((dynamic)master).setLBLMessage("A dátum megadása yyyy.MM alakban", false);
            return false;
        }

        /// <summary>Az ellenőrzésben (alapértékre állításban) részt vevő vezérlő: nem felirat, nem literál, nem érvényesítő.</summary>
        public static bool megfeleloVizsgaltControl(Control c)
        {
            return c != null && !(c is LiteralControl) && !(c is Literal) && !(c is Label) && !(c is BaseValidator);
        }

        #endregion

        #region postback

        /// <summary>
        /// A postback-et kiváltó vezérlő azonosítója (ID); ha a vezérlő nincs (még) a lapon, az __EVENTTARGET
        /// utolsó tagja; nincs postback: üres szöveg.
        /// </summary>
        public static string GetPostBackControlId(Page page)
        {
            Control c = GetPostBackControl(page);
            if (c != null) return c.ID;
            string target = page != null && page.IsPostBack ? page.Request.Params.Get("__EVENTTARGET") : null;
            return string.IsNullOrEmpty(target) ? string.Empty : target.Substring(target.LastIndexOf('$') + 1);
        }

        /// <summary>A postback-et kiváltó vezérlő: __EVENTTARGET, vagy a beküldött gomb / képes gomb.</summary>
        public static Control GetPostBackControl(Page page)
        {
            if (page == null || !page.IsPostBack) return null;
            string target = page.Request.Params.Get("__EVENTTARGET");
            if (!string.IsNullOrEmpty(target)) return page.FindControl(target);
            foreach (string key in page.Request.Form.AllKeys)
            {
                if (key == null) continue;
                // An image button posts its name with ".x" and ".y".
                string name = key.EndsWith(".x") || key.EndsWith(".y") ? key.Substring(0, key.Length - 2) : key;
                Control c = page.FindControl(name);
                if (c is IButtonControl) return c;
            }
            return null;
        }

        #endregion

        #region GridView

        public static int getColumnIndexByName(GridView grid, string name)
        {
            return kozszolgalati.Extensions.GetColumnIndexByName(grid, name);
        }

        #endregion

        #region listák feltöltése

        /// <summary>
        /// Lista feltöltése SQL-ből: valueField az érték, textField a szöveg oszlopa; üresen az első
        /// oszlop az érték, a másik a szöveg. needNull: üres első elem (plusName felirattal).
        /// </summary>
        public static void fillControl(ListControl control, string sql, string valueField = "", string textField = "", bool needNull = false)
        {
            using (var con = new SqlConnection(kozszolgalati.Fuggvenyek.ConnS_Func_Ret().ToString()))
                fillControl(con, new[] { control }, sql, valueField, textField, needNull);
        }

        /// <summary>Újraköti a listát az adatforrásából és kiválasztja a selectedValue elemet (pl. a tallózóban választottat); needNull: üres első elemmel.</summary>
        public static void fillControl(ListControl control, string selectedValue, bool needNull)
        {
            refreshDropDownListAndSelect(control, selectedValue, needNull);
        }

        public static void fillControl(SqlConnection con, ListControl control, string sql, string valueField = "", string textField = "", bool needNull = false)
        {
            fillControl(con, new[] { control }, sql, valueField, textField, needNull);
        }

        public static void fillControl(SqlConnection con, ListControl[] controls, string sql, string valueField = "", string textField = "", bool needNull = false)
        {
            DataTable dt = new DataTable();
            using (var da = new SqlDataAdapter(sql, con))
                da.Fill(dt);
            int value = string.IsNullOrEmpty(valueField) ? 0 : dt.Columns[valueField].Ordinal;
            int text = !string.IsNullOrEmpty(textField) ? dt.Columns[textField].Ordinal
                : dt.Columns.Count == 1 ? 0 : (value == 0 ? 1 : 0);
            foreach (ListControl c in controls)
                kozszolgalati.Extensions.fillItems(c, dt.Rows.Cast<DataRow>().Select(r => new ListItem(r[text].ToString(), r[value].ToString())), null, needNull, string.Empty);
        }

        /// <summary>Lista feltöltése táblából: az első oszlop a szöveg, a második az érték.</summary>
        public static void fillControl(ListControl[] controls, DataTable table, string selectedValue = null, bool NeedNullValue = false, string plusName = "")
        {
            var items = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted)
                .Select(r => new ListItem(r[0].ToString(), r[table.Columns.Count > 1 ? 1 : 0].ToString())).ToList();
            foreach (ListControl c in controls)
                kozszolgalati.Extensions.fillItems(c, items.Select(i => new ListItem(i.Text, i.Value)), selectedValue, NeedNullValue, plusName);
        }

        /// <summary>Lista feltöltése tömbből: [i,0] a szöveg, [i,1] az érték.</summary>
        public static void fillControl(ListControl[] controls, string[,] elements, string selectedValue = null, bool NeedNullValue = false, string plusName = "")
        {
            foreach (ListControl c in controls)
                kozszolgalati.Extensions.fillItems(c, kozszolgalati.Extensions.rows(elements).Select(r => new ListItem(r[0], r[1])), selectedValue, NeedNullValue, plusName);
        }

        public static void fillControlWithArray2(ListControl control, string[,] elements, bool insertFirst = false, bool keepSelection = false, string plusName = "")
        {
            kozszolgalati.Extensions.fillControlWithArray2(control, elements, insertFirst, keepSelection, plusName);
        }

        public static void fillControlWithArray2(ListControl control, string[,] elements, bool clear, string values)
        {
            kozszolgalati.Extensions.fillControlWithArray2(control, elements, clear, values);
        }

        public static void fillControlWithArray3Aktiv(ListControl control, string[,] elements, bool? aktiv = null, bool insertFirst = false, bool keepSelection = false)
        {
            kozszolgalati.Extensions.fillControlWithArray3Aktiv(control, elements, aktiv, insertFirst, keepSelection);
        }

        /// <summary>Az elemeket szöveg szerint (magyar ábécé) rendezi; a kijelölés marad.</summary>
        public static void ReorderAlphabetized(ListControl control)
        {
            string selected = control.SelectedValue;
            var items = control.Items.Cast<ListItem>().OrderBy(i => i.Text, StringComparer.Create(CultureInfo.GetCultureInfo("hu-HU"), true)).ToList();
            control.Items.Clear();
            control.Items.AddRange(items.ToArray());
            kozszolgalati.Extensions.select(control, selected);
        }

        /// <summary>Újraköti a listát az adatforrásából; appendDataBoundItems: üres első elem plusName felirattal.</summary>
        public static void refreshDropDownList(ListControl control, bool appendDataBoundItems, string plusName)
        {
            control.Items.Clear();
            if (appendDataBoundItems) control.Items.Add(new ListItem(plusName ?? string.Empty, string.Empty));
            control.AppendDataBoundItems = appendDataBoundItems;
            control.DataBind();
        }

        /// <summary>Újraköti a listát és kiválasztja a value értéket; needNull: üres első elemmel.</summary>
        public static void refreshDropDownListAndSelect(ListControl control, string value, bool needNull)
        {
            refreshDropDownList(control, needNull, string.Empty);
            kozszolgalati.Extensions.select(control, value);
        }

        public static void regenListControl(ListControl control, string value)
        {
            refreshDropDownListAndSelect(control, value, control.AppendDataBoundItems);
        }

        #endregion

        #region CheckBoxList

        /// <summary>A kijelölt elemek értékei egymás után (egybetűs kódok, pl. "ACF").</summary>
        public static string getCheckBoxListToString(CheckBoxList cbl)
        {
            return string.Concat(cbl.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));
        }

        /// <summary>Kijelöli azokat az elemeket, amelyek kódja a szövegben szerepel.</summary>
        public static void fillCheckBoxListFromString(CheckBoxList cbl, string values)
        {
            values = values ?? string.Empty;
            foreach (ListItem i in cbl.Items)
                i.Selected = i.Value.Length > 0 && values.Contains(i.Value);
        }

        /// <summary>A kijelölt elemek értékei.</summary>
        public static List<string> getValues(CheckBoxList cbl)
        {
            return cbl.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value).ToList();
        }

        /// <summary>
        /// A kapcsolótábla újraírása: törli az id rekord sorait, majd beszúrja a kijelölt elemeket.
        /// Az id és az értékek egész számok; ami nem az, FormatException (így semmi más nem kerül az SQL-be).
        /// </summary>
        public static string getSqlFromCheckBoxList(CheckBoxList cbl, string table, string fkField, string valueField, object id)
        {
            string fk = toInt(id);
            var sql = new StringBuilder(string.Format("DELETE FROM {0} WHERE {1}={2};", table, fkField, fk));
            foreach (ListItem i in cbl.Items)
                if (i.Selected)
                    sql.AppendFormat("INSERT INTO {0} ({1},{2}) VALUES ({3},{4});", table, fkField, valueField, fk, toInt(i.Value));
            return sql.ToString();
        }

        /// <summary>Kijelöli a listában azokat az elemeket, amelyeket a {0} helyén az id-vel futtatott lekérdezés visszaad.</summary>
        public static void fillCheckBoxList(CheckBoxList cbl, string sqlFormat, object id)
        {
            using (var con = new SqlConnection(kozszolgalati.Fuggvenyek.ConnS_Func_Ret().ToString()))
                fillCheckBoxList(con, cbl, sqlFormat, id);
        }

        public static void fillCheckBoxList(SqlConnection con, CheckBoxList cbl, string sqlFormat, object id)
        {
            var values = new HashSet<string>();
            using (var cmd = new SqlCommand(string.Format(sqlFormat, "@id"), con))
            {
                cmd.Parameters.AddWithValue("@id", id ?? (object)DBNull.Value);
                bool open = con.State == ConnectionState.Open;
                if (!open) con.Open();
                try
                {
                    using (var r = cmd.ExecuteReader())
                        while (r.Read()) values.Add(r[0].ToString());
                }
                finally
                {
                    if (!open) con.Close();
                }
            }
            foreach (ListItem i in cbl.Items)
                i.Selected = values.Contains(i.Value);
        }

        static string toInt(object o)
        {
            return long.Parse(Convert.ToString(o, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
