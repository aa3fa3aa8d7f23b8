using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

// The callers sit in kozszolgalati.* and most of them have no "using Fuggvenyek;",
// and one calls kozszolgalati.Extensions.ToDateFormat by name: the extension methods live here.
namespace kozszolgalati
{
    //---------------[[ Bővítő függvények: string, DateTime, GridView, DataTable ]]---------------//
    public static class Extensions
    {
        public const string DATE_FORMAT = "yyyy.MM.dd";
        public const string DATETIME_FORMAT = "yyyy.MM.dd HH:mm:ss";
        public const string DATETIME2_FORMAT = "yyyy.MM.dd HH:mm:ss.fff";

        static readonly CultureInfo HU = CultureInfo.GetCultureInfo("hu-HU");
        static readonly string[] DATE_PATTERNS = {
            "yyyy.MM.dd", "yyyy.MM.dd.", "yyyy. MM. dd.", "yyyy.MM.dd HH:mm:ss", "yyyy.MM.dd. HH:mm:ss", "yyyy. MM. dd. H:mm:ss",
            "yyyy.MM.dd HH:mm", "yyyy.MM.dd HH:mm:ss.fff", "yyyy.MM.dd H:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss",
            "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy.MM", "yyyyMMdd" };

        #region string

        /// <summary>Dátum szövegből: a magyar (yyyy.MM.dd) és a gépi alakokat is érti; rossz szövegre FormatException.</summary>
        public static DateTime ToDate(this string s)
        {
            if (s == null) throw new FormatException("Üres dátum");
            string t = s.Trim();
            DateTime d;
            if (DateTime.TryParseExact(t, DATE_PATTERNS, HU, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (DateTime.TryParse(t, HU, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (DateTime.TryParse(t, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new FormatException(string.Format("Hibás dátum: '{0}'", s));
        }

        /// <summary>
        /// Dátum szöveg átformázása: dateOnly = csak a dátum (yyyy.MM.dd), különben idővel;
        /// DateTime2 = ezredmásodperccel. Ami nem dátum, változatlanul tér vissza.
        /// </summary>
        public static string ToDateFormat(this string s, bool dateOnly = true, bool DateTime2 = false)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            try
            {
                return s.ToDate().ToStr(dateOnly, DateTime2);
            }
            catch (FormatException)
            {
                return s;
            }
        }

        /// <summary>Jobbról kitölti c-vel len hosszra; a hosszabbat len-re vágja (fix hosszú rekordok).</summary>
        public static string RPAD(this string s, int len, char c = ' ')
        {
            s = s ?? string.Empty;
            return s.Length >= len ? s.Substring(0, len) : s.PadRight(len, c);
        }


        /// <summary>Balról kitölti c-vel len hosszra; a hosszabbnak a jobb oldali len karakterét hagyja.</summary>
        public static string LPAD(this string s, int len, char c = ' ')
        {
            s = s ?? string.Empty;
            return s.Length >= len ? s.Substring(s.Length - len) : s.PadLeft(len, c);
        }


        /// <summary>
        /// Ezres csoportosítás a "# ### ##0.##" jellegű minta szerint: szóköz az ezres elválasztó,
        /// vessző a tizedesjel, a "." utáni 0 kötelező, a # elhagyható tizedes. Ami nem szám, változatlan.
        /// </summary>
        public static string SeparateNumber(this string s, string format = "# ### ### ### ##0")
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            double d;
            string t = s.Trim().Replace(" ", "").Replace('\u00A0'.ToString(), "").Replace(',', '.');
            if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return s;
            return d.SeparateNumber(format);
        }


        public static string SeparateNumber(this double d, string format = "# ### ### ### ##0")
        {
            string dec = string.Empty;
            int p = (format ?? string.Empty).IndexOf('.');
            if (p >= 0) dec = format.Substring(p + 1).Replace(" ", "");
            var nfi = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalSeparator = ",", NegativeSign = "-" };
            return d.ToString("#,##0" + (dec.Length > 0 ? "." + dec : string.Empty), nfi);
        }

        public static string FormatStr(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>SQL szöveg literál: aposztrófok közé, a belső aposztrófot megkettőzve.</summary>
        public static string QuotedStr(this string s)
        {
            return "'" + (s ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>A beírt szövegből kiveszi, ami SQL-be fűzve elrontaná: az aposztróf helyett ’ áll (ismételve sem változik).</summary>
        public static string RepairSQLString(this string s)
        {
            return s == null ? null : s.Replace("'", "’");
        }

        /// <summary>Egész számként SQL-be: ami nem egész szám, "null" lesz.</summary>
        public static string asIntParameter(this string s)
        {
            long l;
            return s != null && long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l) ? l.ToString(CultureInfo.InvariantCulture) : "null";
        }

        /// <summary>A szöveget c-vel keretezi (pl. '...').</summary>
        public static string bound(this string s, char c)
        {
            return c + s + c;
        }

        /// <summary>Levágja az elejéről az első előfordulásig tartó elválasztót (pl. " AND"), ha azzal kezdődik.</summary>
        public static string cutFirst(this string s, string separator)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(separator)) return s;
            if (s.StartsWith(separator, StringComparison.OrdinalIgnoreCase)) return s.Substring(separator.Length);
            string t = s.TrimStart(), sep = separator.TrimStart();
            return sep.Length > 0 && t.StartsWith(sep, StringComparison.OrdinalIgnoreCase) ? t.Substring(sep.Length) : s;
        }

        /// <summary>Szavanként nagy kezdőbetű, a többi kicsi (nevekhez; a kötőjeles részeket is).</summary>
        public static string Capitalize(this string s)
        {
            if (string.IsNullOrEmpty(s)) return s;
            var sb = new StringBuilder(s.Length);
            bool start = true;
            foreach (char c in s)
            {
                sb.Append(start ? char.ToUpper(c, HU) : char.ToLower(c, HU));
                start = char.IsWhiteSpace(c) || c == '-';
            }
            return sb.ToString();
        }

        /// <summary>A szöveg betűi fordított sorrendben (szövegként, nem karaktersorozatként).</summary>
        public static string Reverse(this string s)
        {
            return s == null ? null : new string(Enumerable.Reverse(s).ToArray());
        }

        public static string Capitalize(this IEnumerable<char> chars)
        {
            return chars == null ? null : new string(chars.ToArray()).Capitalize();
        }

        /// <summary>XML szöveg tagolt (indent) vagy tömör alakban; ami nem XML, változatlan.</summary>
        public static string ToXml(this string s, bool indent)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            try
            {
                return XElement.Parse(s).ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting);
            }
            catch (System.Xml.XmlException)
            {
                return s;
            }
        }

        public static int LineCount(this string s)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            return s.Split('\n').Length;
        }

        /// <summary>A what minden előfordulását (kis-nagybetűtől függetlenül) with-re cseréli.</summary>
        public static string ReplaceAny(this string s, string what, string with)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(what)) return s;
            return Regex.Replace(s, Regex.Escape(what), (with ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        public static string ReplaceMultipleSpaces(this string s)
        {
            return s == null ? null : Regex.Replace(s, @"\s{2,}", " ");
        }

        /// <summary>Leveszi az elejéről a trim szöveget, ahányszor ott áll (mint a karakteres TrimStart).</summary>
        public static string TrimStart(this string s, string trim)
        {
            if (s == null || string.IsNullOrEmpty(trim)) return s;
            while (s.StartsWith(trim, StringComparison.Ordinal)) s = s.Substring(trim.Length);
            return s;
        }

        /// <summary>Leveszi a végéről a trim szöveget, ahányszor ott áll.</summary>
        public static string TrimEnd(this string s, string trim)
        {
            if (s == null || string.IsNullOrEmpty(trim)) return s;
            while (s.EndsWith(trim, StringComparison.Ordinal)) s = s.Substring(0, s.Length - trim.Length);
            return s;
        }

        public static double ToDouble(this string s)
        {
            if (string.IsNullOrWhiteSpace(s)) return 0;
            return double.Parse(s.Trim().Replace(" ", "").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static bool Contains(this string[] array, string value)
        {
            return array != null && Array.IndexOf(array, value) >= 0;
        }

        #endregion

        #region DateTime

        /// <summary>dateOnly: yyyy.MM.dd; különben yyyy.MM.dd HH:mm:ss; DateTime2: ezredmásodperccel.</summary>
        public static string ToStr(this DateTime d, bool dateOnly = true, bool DateTime2 = false)
        {
            if (DateTime2) return d.ToString(DATETIME2_FORMAT, CultureInfo.InvariantCulture);
            return d.ToString(dateOnly ? DATE_FORMAT : DATETIME_FORMAT, CultureInfo.InvariantCulture);
        }

        public static DateTime ToFirstDay(this DateTime d)
        {
            return new DateTime(d.Year, d.Month, 1);
        }

        public static DateTime ToLastDay(this DateTime d)
        {
            return new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month));
        }

        public static string ToFirstDayStr(this DateTime d)
        {
            return d.ToFirstDay().ToStr(true);
        }

        /// <summary>Hosszú magyar dátum: 2026. december 13.</summary>
        public static string GetLongDateHU(this DateTime d)
        {
            return d.ToString("yyyy. MMMM d.", HU);
        }

        public static string GetShortDateHU(this DateTime d)
        {
            return d.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        #endregion

        #region number

        /// <summary>A szám percent százaléka, egészre kerekítve.</summary>
        public static int Percent(this int value, int percent)
        {
            return (int)Math.Round(value * percent / 100.0, MidpointRounding.AwayFromZero);
        }

        /// <summary>Felfelé kerekít a step legközelebbi többszörösére (pl. 123 -> 130).</summary>
        public static int RoundUp(this int value, int step)
        {
            return (int)(Math.Ceiling(value / (double)step) * step);
        }

        #endregion

        #region Exception

        /// <summary>A legbelső (eredeti) kivétel üzenete.</summary>
        public static string MessageOriginal(this Exception ex)
        {
            if (ex == null) return string.Empty;
            while (ex.InnerException != null) ex = ex.InnerException;
            return ex.Message;
        }

        #endregion

        #region DataTable

        /// <summary>A column oszlopot value-ra állítja a nem törölt sorokban.</summary>
        public static void UpdateColumn<T>(this DataTable table, string column, T value)
        {
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted) row[column] = (object)value ?? DBNull.Value;
        }

        /// <summary>Mint fent, de kihagyja a sort, ahol az oszlop már exceptvalue.</summary>
        public static void UpdateColumn<T>(this DataTable table, string column, T value, string exceptvalue)
        {
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted && !row[column].ToString().Equals(exceptvalue))
                    row[column] = (object)value ?? DBNull.Value;
        }

        /// <summary>Csak azokban a sorokban, ahol field_name értéke field_value.</summary>
        public static void UpdateColumn<T>(this DataTable table, string column, T value, string field_name, string field_value)
        {
            foreach (DataRow row in table.Rows)
                if (row.RowState != DataRowState.Deleted && row[field_name].ToString().Equals(field_value))
                    row[column] = (object)value ?? DBNull.Value;
        }

        public static int CountNonDeletedRows(this DataTable table)
        {
            return table == null ? 0 : table.Rows.Cast<DataRow>().Count(r => r.RowState != DataRowState.Deleted);
        }

        /// <summary>A tábla sorai a sort rendezés (DataView.Sort alakú, pl. "db ASC,erv DESC") szerint, új táblában; null táblára null.</summary>
        public static DataTable OrderBy(this DataTable table, string sort)
        {
            if (table == null) return null;
            DataView view = new DataView(table);
            view.Sort = sort;
            return view.ToTable();
        }

        #endregion

        #region GridView

        static string fieldName(DataControlField f)
        {
            if (f is BoundField) return ((BoundField)f).DataField;
            if (f is CheckBoxField) return ((CheckBoxField)f).DataField;
            if (f is ImageField) return ((ImageField)f).DataImageUrlField;
            if (f is HyperLinkField && ((HyperLinkField)f).DataTextField.Length > 0) return ((HyperLinkField)f).DataTextField;
            return f.SortExpression;
        }

        static bool isNamed(DataControlField f, string name)
        {
            return string.Equals(fieldName(f), name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(f.HeaderText, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Az oszlop, amelynek mezőneve (vagy fejléce) name; nincs ilyen: null.</summary>
        public static DataControlField getColumnByName(this GridView grid, string name)
        {
            foreach (DataControlField f in grid.Columns)
                if (isNamed(f, name)) return f;
            return null;
        }

        public static int GetColumnIndexByName(this GridView grid, string name)
        {
            for (int i = 0; i < grid.Columns.Count; i++)
                if (isNamed(grid.Columns[i], name)) return i;
            return -1;
        }

        /// <summary>A sor cellájának indexe a mezőnév szerint (a sor GridView-jának oszlopaiból); nincs: -1.</summary>
        public static int GetColumnIndexByName(this GridViewRow row, string name)
        {
            for (int i = 0; i < row.Cells.Count; i++)
            {
                var cell = row.Cells[i] as DataControlFieldCell;
                if (cell != null && cell.ContainingField != null && isNamed(cell.ContainingField, name)) return i;
            }
            return -1;
        }

        public static void SetColumnVisible(this GridView grid, bool visible, params string[] names)
        {
            foreach (DataControlField f in grid.Columns)
                if (names.Any(n => isNamed(f, n))) f.Visible = visible;
        }

        public static void SetColumnVisible(this GridView grid, params string[] names)
        {
            grid.SetColumnVisible(true, names);
        }

        public static void SetColumnHidden(this GridView grid, params string[] names)
        {
            grid.SetColumnVisible(false, names);
        }

        public static void SetColumnHeaderText(this GridView grid, string name, string headerText)
        {
            var f = grid.getColumnByName(name);
            if (f != null) f.HeaderText = headerText;
        }

        public static void SetColumnWidth(this GridView grid, string name, int width)
        {
            var f = grid.getColumnByName(name);
            if (f != null) f.ItemStyle.Width = Unit.Pixel(width);
        }

        /// <summary>A kijelölt sor name oszlopának szövege; nincs kijelölt sor vagy oszlop: null.</summary>
        public static string SelectedRowCellsByName(this GridView grid, string name)
        {
            var row = grid.SelectedRow;
            int i = grid.GetColumnIndexByName(name);
            if (row == null || i < 0) return null;
            return System.Web.HttpUtility.HtmlDecode(row.Cells[i].Text);
        }

        /// <summary>A kijelölt sor name jelölőnégyzet-oszlopának értéke.</summary>
        public static bool GetCheckBoxFieldValue(this GridView grid, string name)
        {
            var row = grid.SelectedRow;
            int i = grid.GetColumnIndexByName(name);
            if (row == null || i < 0) throw new ArgumentException(name);
            var cb = row.Cells[i].Controls.OfType<CheckBox>().FirstOrDefault();
            if (cb == null) throw new ArgumentException(name);
            return cb.Checked;
        }

        public static void fillColorOnPattern(this GridView grid, string columnName, params global::Fuggvenyek.Design.ColorWithPattern[] patterns)
        {
            global::Fuggvenyek.Design.fillColorOnPattern(grid, columnName, patterns);
        }

        #endregion

        #region ListControl

        /// <summary>Tömbből ([i,0] szöveg, [i,1] érték); insertFirst: üres első elem plusName felirattal; keepSelection: az előző kijelölés marad.</summary>
        public static void fillControlWithArray2(this ListControl control, string[,] elements, bool insertFirst = false, bool keepSelection = false, string plusName = "")
        {
            fillItems(control, rows(elements).Select(r => new ListItem(r[0], r[1])), keepSelection ? control.SelectedValue : null, insertFirst, plusName);
        }

        /// <summary>
        /// Tömbből, csak a values szövegben felsorolt kódú elemekkel (pl. "HVN"); a szóköz az üres kódú
        /// elemet engedi. clear: előbb kiüríti a listát.
        /// </summary>
        public static void fillControlWithArray2(this ListControl control, string[,] elements, bool clear, string values)
        {
            if (clear) control.Items.Clear();
            foreach (string[] r in rows(elements))
                if (r[1].Length == 0 ? values.Contains(" ") : values.Contains(r[1]))
                    control.Items.Add(new ListItem(r[0], r[1]));
        }

        /// <summary>
        /// Háromoszlopos tömbből ([i,2] = "1": aktív elem). aktiv: null = mind, true = csak az aktívak,
        /// false = csak az inaktívak; kétoszlopos tömbben minden elem aktív.
        /// </summary>
        public static void fillControlWithArray3Aktiv(this ListControl control, string[,] elements, bool? aktiv = null, bool insertFirst = false, bool keepSelection = false)
        {
            var items = rows(elements).Where(r => aktiv == null || (r.Length < 3 || r[2] == "1") == aktiv.Value)
                .Select(r => new ListItem(r[0], r[1]));
            fillItems(control, items, keepSelection ? control.SelectedValue : null, insertFirst, string.Empty);
        }

        internal static IEnumerable<string[]> rows(string[,] elements)
        {
            for (int i = 0; i < elements.GetLength(0); i++)
            {
                var r = new string[elements.GetLength(1)];
                for (int j = 0; j < r.Length; j++) r[j] = elements[i, j] ?? string.Empty;
                // A one-column array holds the text, and the text is the value too.
                yield return r.Length > 1 ? r : new[] { r[0], r[0] };
            }
        }

        internal static void fillItems(ListControl control, IEnumerable<ListItem> items, string selectedValue, bool needNull, string plusName)
        {
            control.Items.Clear();
            if (needNull) control.Items.Add(new ListItem(plusName ?? string.Empty, string.Empty));
            control.Items.AddRange(items.ToArray());
            select(control, selectedValue);
        }

        internal static void select(ListControl control, string value)
        {
            if (value == null) return;
            ListItem item = control.Items.FindByValue(value);
            if (item != null)
            {
                control.ClearSelection();
                item.Selected = true;
            }
        }

        #endregion

        #region Page

        /// <summary>Betöltéskor a clientId vezérlőre teszi a fókuszt.</summary>
        public static void FocusControlOnPageLoad(Page page, string clientId)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "FocusControlOnPageLoad",
                string.Format("window.setTimeout(function(){{var c=document.getElementById('{0}'); if(c&&c.focus) c.focus();}},0);", clientId), true);
        }

        #endregion
    }
}

// Callers that name the same class under an older namespace.
namespace FuggvenyekByTomi
{
    public static class Extensions
    {
        public static string SeparateNumber(string s, string format)
        {
            return kozszolgalati.Extensions.SeparateNumber(s, format);
        }

        public static string SeparateNumber(double d, string format)
        {
            return kozszolgalati.Extensions.SeparateNumber(d, format);
        }
    }
}
