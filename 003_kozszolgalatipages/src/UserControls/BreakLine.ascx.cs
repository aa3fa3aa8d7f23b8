/*
 * Renders a vertical spacer: each load writes a line break and then a full-width borderless
 * one-row table whose row is Height pixels tall (1 by default).
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class BreakLine : System.Web.UI.UserControl
    {
        private Int32 height = 1;
        public Int32 Height { get { return height; } set { height = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            LiteralBasic.Text = String.Format("<br/><table border='0' cellpadding='0' cellspacing='0' width='100%'><tr style='height:{0}px;'><td></td></tr></table>", height.ToString());
        }
    }
}
