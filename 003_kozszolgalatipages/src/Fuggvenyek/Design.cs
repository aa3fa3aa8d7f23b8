using System;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati;

namespace Fuggvenyek
{
    //---------------[[ Megjelenés: rácsok színezése minta szerint ]]---------------//
    public class Design
    {
        /// <summary>
        /// Egy szín-szabály: a cella szövege Pattern-nel kezdődik (vagy IsItem: a cella kitöltött / üres),
        /// akkor a sor BackColor / ForeGround színt kap, és a CssClass osztályt, ha meg van adva.
        /// </summary>
        public class ColorWithPattern
        {
            public string Pattern { get; private set; }
            public bool? IsItem { get; private set; }
            public Color? BackColor { get; private set; }
            public Color? ForeGround { get; private set; }
            public string CssClass { get; private set; }

            public ColorWithPattern(string Pattern, Color? BackColor = null, Color? ForeGround = null, string CssClass = null)
            {
                this.Pattern = Pattern;
                this.BackColor = BackColor;
                this.ForeGround = ForeGround;
                this.CssClass = CssClass;
            }

            public ColorWithPattern(bool IsItem, Color? BackColor = null, Color? colorNo = null)
            {
                this.IsItem = IsItem;
                this.BackColor = BackColor;
                this.ForeGround = colorNo;
            }

            /// <summary>Illik-e a szabály a cella szövegére.</summary>
            public bool Matches(string text)
            {
                text = HttpUtility.HtmlDecode(text ?? string.Empty).Replace('\u00A0', ' ').Trim();
                if (IsItem.HasValue) return IsItem.Value == (text.Length > 0);
                return Pattern != null && text.StartsWith(Pattern, StringComparison.CurrentCultureIgnoreCase);
            }

            public void Apply(WebControl target)
            {
                if (BackColor.HasValue) target.BackColor = BackColor.Value;
                if (ForeGround.HasValue) target.ForeColor = ForeGround.Value;
                if (!string.IsNullOrEmpty(CssClass)) target.CssClass = CssClass;
            }
        }

        /// <summary>Az első illő szabály színe a sorra (a szabályok sorrendje számít: "Megsz" előbb, mint "Meg").</summary>
        public static void fillColorRowOnPattern(GridViewRow row, int cellIndex, params ColorWithPattern[] patterns)
        {
            if (row == null || row.RowType != DataControlRowType.DataRow || cellIndex < 0 || cellIndex >= row.Cells.Count) return;
            string text = cellText(row.Cells[cellIndex]);
            var p = patterns.FirstOrDefault(item => item != null && item.Matches(text));
            if (p != null) p.Apply(row);
        }

        /// <summary>A rács minden adatsorát színezi a columnName oszlop szövege szerint.</summary>
        public static void fillColorOnPattern(GridView grid, string columnName, params ColorWithPattern[] patterns)
        {
            int index = grid.GetColumnIndexByName(columnName);
            if (index < 0) return;
            foreach (GridViewRow row in grid.Rows)
                fillColorRowOnPattern(row, index, patterns);
        }

        /// <summary>Mint fillColorOnPattern, a szabályok IsItem-mel: kitöltött / üres cella szerint.</summary>
        public static void fillColorOnIsItem(GridView grid, string columnName, params ColorWithPattern[] patterns)
        {
            fillColorOnPattern(grid, columnName, patterns);
        }

        /// <summary>Betöltés után az anchor nevű horgonyhoz görgeti az oldalt.</summary>
        public static void ScrollToAnchor(Page page, string anchor)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "ScrollToAnchor",
                string.Format("window.location.hash='{0}';", HttpUtility.JavaScriptStringEncode(anchor)), true);
        }

        static string cellText(TableCell cell)
        {
            if (!string.IsNullOrEmpty(cell.Text)) return cell.Text;
            var t = cell.Controls.OfType<ITextControl>().FirstOrDefault();
            return t != null ? t.Text : string.Empty;
        }
    }
}
