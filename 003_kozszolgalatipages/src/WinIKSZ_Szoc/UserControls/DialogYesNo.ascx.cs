/*
 * Yes/no prompt panel. init sets the message, adds the caller's click handlers and sizes the two
 * divs, and show makes the outer div visible. Either button hides it again through OnYes or OnNo,
 * which Page_Load attaches on every request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls {
	public class DialogYesNo : UserControl {
		protected HtmlGenericControl div0;
		protected HtmlGenericControl div1;
		protected Label LB;
		protected Button BYes;
		protected Button BNo;

		protected void Page_Load(object sender, EventArgs e) {
            BYes.Click += OnYes;
            BNo.Click += OnNo;
        }
        /// <summary>
        /// Handlers are added, not replaced, on each call. div1 is 70 px narrower than div0, so the
        /// default width of 400 gives 330.
        /// </summary>
        public void init(string duma, EventHandler ye, EventHandler no, int w = 400, int h=130) {
            LB.Text = duma;
            BYes.Click += ye;
            BNo.Click += no;
            div0.Style["width"] = w.ToString() + "px";
            div0.Style["height"] = h.ToString() + "px";
            div1.Style["width"] = (w - 70).ToString() + "px";
            div1.Style["height"] = h.ToString() + "px";
        }
        public void setText(string s) {
            LB.Text = s;
        }
        public void show() {
            div0.Visible = true;
        }
        public Button getYesButton() {
            return BYes;
        }
        public Button getNoButton() {
            return BNo;
        }
        protected void OnYes(object sender, EventArgs e) {
            div0.Visible = false;
        }
        protected void OnNo(object sender, EventArgs e) {
            div0.Visible = false;
        }
        
    }
}
