/*
 * Edits a date range held as text in two boxes, from and to, with five radio modes deciding how
 * the range is derived from the start date. A mode change goes through RB_CheckedChanged and a
 * step through IncOrDecInterval. Both first replace an unreadable start date with today, then let
 * Calc rebuild the end, and for month, year and week also snap the start. In the IDOSZAK mode
 * nothing is recomputed and the step buttons are disabled, so both dates stay as typed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using kozszolgalati.pages;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls {
    public class DateIntervalInput : System.Web.UI.UserControl {
        protected HtmlGenericControl PanelDateIntervalInput;
        protected Button BTNMinus;
        protected TextBox TextBoxTol;
        protected TextBox TextBoxIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected Button BTNPlus;
        protected RadioButton RBIdoszak;
        protected RadioButton RBHet;
        protected RadioButton RBHonap;
        protected RadioButton RBNap;
        protected RadioButton RBEv;
        protected Button ButtonDateIntervalInput;

        public DateTime TolDate
        {
            get
            {
                // DateTime.Parse throws on empty or malformed text, so check TolDateStr first when
                // the box may be blank. The setter writes text through the ToStr extension, so a
                // later read parses that formatted string.
                return DateTime.Parse(TextBoxTol.Text);
            }
            set {
                TextBoxTol.Text = value.ToStr(true,false);
            }
        }
        public DateTime IgDate {
            get
            {
                return DateTime.Parse(TextBoxIg.Text);
            }
            set {
                TextBoxIg.Text = value.ToStr(true, false);
            }
        }
        /// <summary>
        /// Shows or hides the same button that OkButton exposes.
        /// </summary>
        public Boolean NeedOkButton {
            get
            {
                return ButtonDateIntervalInput.Visible;
            }
            set {
                ButtonDateIntervalInput.Visible = value;
            }
        }
        public enum DateIntervalInputSelectOption { EV,IDOSZAK,HET,HONAP,NAP };
        public DateIntervalInputSelectOption SelectedOption
        {
            get
            {
                // The radio buttons are tested in a fixed order, and when none is checked the
                // result is NAP.
                if (RBEv.Checked) {
                    return DateIntervalInputSelectOption.EV;
                }
                else if (RBIdoszak.Checked)
                {
                    return DateIntervalInputSelectOption.IDOSZAK;
                }
                else if (RBHet.Checked) {
                    return DateIntervalInputSelectOption.HET;
                }
                else if (RBHonap.Checked) {
                    return DateIntervalInputSelectOption.HONAP;
                }
                else if (RBNap.Checked) {
                    return DateIntervalInputSelectOption.NAP;
                }
                else return DateIntervalInputSelectOption.NAP;
            }
            set
            {
                // Blank boxes are filled with the current time first so that RB_CheckedChanged and
                // Calc below can parse them.
                if (TolDateStr.Equals(string.Empty)) {
                    TolDate = DateTime.Now;
                }
                if (IgDateStr.Equals(string.Empty))
                {
                    IgDate = DateTime.Now;
                }
                // All five are cleared first so that only the chosen one ends up checked, whatever
                // was checked before.
                RBEv.Checked = false;
                RBIdoszak.Checked = false;
                RBHet.Checked = false;
                RBHonap.Checked = false;
                RBNap.Checked = false;
                if (value == DateIntervalInputSelectOption.EV) {
                    RBEv.Checked = true;
                }
                else if (value == DateIntervalInputSelectOption.IDOSZAK)
                {
                    RBIdoszak.Checked = true;
                }
                else if (value == DateIntervalInputSelectOption.HET) {
                    RBHet.Checked = true;
                }
                else if (value == DateIntervalInputSelectOption.HONAP) {
                    RBHonap.Checked = true;
                }
                else if (value == DateIntervalInputSelectOption.NAP) {
                    RBNap.Checked = true;
                }
                // Recomputes the range at once, as a click on the radio would; for example,
                // switching to NAP makes the end date equal the start date.
                RB_CheckedChanged(this, new EventArgs());
            }
        }

		public String TolDateStr
		{
			get
			{
				return TextBoxTol.Text;
			}
		}

		public  String IgDateStr
		{
			get
			{
				return TextBoxIg.Text;
			}
		}

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                // On first load, a pre-checked IDOSZAK gets its range from Extensions.ToFirstDay
                // and ToLastDay of the current date; other modes keep whatever the boxes hold.
                if (RBIdoszak.Checked) {
                    TolDate = Extensions.ToFirstDay(DateTime.Now);
                    IgDate = Extensions.ToLastDay(DateTime.Now);
                }
            }
            // Delegates are not kept between requests, so the handlers are attached on every
            // request. Postback change and click events are raised after Load, so they still fire.
            RBIdoszak.CheckedChanged += RB_CheckedChanged;
            RBEv.CheckedChanged += RB_CheckedChanged;
            RBHonap.CheckedChanged += RB_CheckedChanged;
            RBNap.CheckedChanged += RB_CheckedChanged;
            RBHet.CheckedChanged += RB_CheckedChanged;
            BTNMinus.Click += BTNMinus_Click;
            BTNPlus.Click += BTNPlus_Click;
        }

        private void BTNPlus_Click(object sender, EventArgs e) {
            IncOrDecInterval(1);
        }
        private void BTNMinus_Click(object sender, EventArgs e) {
            IncOrDecInterval(-1);
        }

        /// <summary>
        /// x is +1 or -1 from the buttons. Month, year and day modes shift the start by x units and
        /// Calc rebuilds the end; for example, in NAP mode plus gives a one-day range on the next
        /// day. Week mode uses only the sign of x.
        /// </summary>
        private void IncOrDecInterval(int x) {
            checkTolDate();
            if (RBIdoszak.Checked) {
            }
            else if (RBHonap.Checked) {
                TolDate = TolDate.AddMonths(x);
                Calc();
            }
            else if (RBEv.Checked) {
                TolDate = TolDate.AddYears(x);
                Calc();
            }
            else if (RBNap.Checked) {
                TolDate = TolDate.AddDays(x);
                Calc();
            }
            else if (RBHet.Checked) {
                if (x > 0) {
                    TolDate = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getNextWeekFirstDay(TolDate);
                }
                else {
                    TolDate = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getPrevWeekFirstDay(TolDate);
                }
                Calc();
            }
        }

        /// <summary>
        /// An empty or unreadable start date is taken as today, as the SelectedOption setter does
        /// with an empty one, before a step or a mode change parses it.
        /// </summary>
        private void checkTolDate() {
            DateTime tol;
            if (!DateTime.TryParse(TextBoxTol.Text, out tol)) {
                TolDate = DateTime.Now;
            }
        }

        private void RB_CheckedChanged(object sender, EventArgs e) {
            checkTolDate();
            // Stepping does nothing in IDOSZAK mode, so both step buttons are disabled while it is
            // checked.
            BTNMinus.Enabled = BTNPlus.Enabled = !RBIdoszak.Checked;
            // Entering week mode restarts from the current date, discarding the typed start before
            // Calc snaps it to a week.
            if (RBHet.Checked) {
                TolDate = DateTime.Now;
            }
            Calc();
        }
        /// <summary>
        /// Week, month and year modes rewrite the start before the end is computed from it, so the
        /// end always follows the snapped start. NAP leaves the start alone and copies it to the
        /// end.
        /// </summary>
        private void Calc() {
            if (RBIdoszak.Checked) {
            }
            else if (RBHonap.Checked) {
                TolDate =Extensions.ToFirstDay(TolDate);
                IgDate = Extensions.ToLastDay(TolDate);
            }
            else if (RBEv.Checked) {
                TolDate = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getFirstDayOfYearDate(TolDate);
                IgDate = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getLastDayOfYearDate(TolDate);
            }
            else if (RBNap.Checked) {
                IgDate = TolDate;
            }
            else if (RBHet.Checked) {
                TolDate = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getFirstDayOfWeek(TolDate);
                IgDate = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getLastDayOfWeek(TolDate);
            }
        }

        public Button OkButton
        {
            get { return ButtonDateIntervalInput; }
        }
    }
}
