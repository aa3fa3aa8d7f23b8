namespace kozszolgalati.pages.UserControls
{
    using System;
    using System.Data;
    using System.Data.SqlClient;


    public partial class DatumValasztoControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Gets or sets the label date.
        /// </summary>
        /// <value>
        /// The label date.
        /// </value>
        public string LabelDate
        {
            get
            {
                return DatumHosszuLabel.Text;
            }

            set
            {
                // Setting a long label switches to the single-label layout. It hides the separate
                // from/to labels and the separator and clears their text.
                this.DivHosszuLabel.Visible = true;

                this.DatumHosszuLabel.Text = value;

                this.DatumFromLabel.Visible = this.DatumToLabel.Visible = this.LabelSeparate.Visible = false;

                this.DatumFromLabel.Text = this.DatumToLabel.Text = string.Empty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [from to is same month].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [from to is same month]; otherwise, <c>false</c>.
        /// </value>
        public bool isSameMonth
        {
            get
            {
                bool b = false;

                // Both boxes are converted before the database is queried, so a failure in ToDate
                // on an empty or malformed box happens before any connection is opened.
                DateTime dFrom = this.getDatumFromValue().ToDate(), dTo = this.getDatumToValue().ToDate();

                using (SqlConnection sqlcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (sqlcon.State != ConnectionState.Open)
                        sqlcon.Open();

                    // Only the first row's ParamFloat is read. The same-month rule applies only
                    // when its text is exactly "1".
                    string modjuser = string.Format("SELECT ParamFloat FROM DBParams DBP WHERE DBP.ParamName LIKE 'szabolcsvagyhajdu'");

                    var tmp1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(sqlcon, modjuser);

                    // With no result the property stays false, which is stricter than the rule
                    // itself. When the parameter is anything other than "1", every range is
                    // accepted.
                    if (tmp1 != null)
                        if (tmp1[0]["ParamFloat"].ToString().Equals("1"))
                            b = dFrom.Year == dTo.Year && dFrom.Month == dTo.Month;
                        else
                            b = true;
                }


                return b;
            }
        }

        /// <summary>
        /// Gets the date from.
        /// </summary>
        /// <value>
        /// The date from.
        /// </value>
        public DateTime DateFrom
        {
            get
            {
                // ToDate runs on the raw box text every time, so an empty or malformed box is
                // handled by that extension on each read.
                return this.getDatumFromValue().ToDate();
            }
        }

        /// <summary>
        /// Gets the date to.
        /// </summary>
        /// <value>
        /// The date to.
        /// </value>
        public DateTime DateTo
        {
            get
            {
                return this.getDatumToValue().ToDate();
            }
        }

        /// <summary>
        /// The default date from
        /// </summary>
        private string defaultDateFrom;

        /// <summary>
        /// Gets or sets the default date from.
        /// </summary>
        /// <value>
        /// The default date from.
        /// </value>
        public string DefaultDateFrom
        {
            get
            {
                return defaultDateFrom;
            }

            set
            {
                defaultDateFrom = value;

                // The default is written straight into the box, so setting it after a user's
                // postback overwrites what was typed.
                this.DatumFromTextBox.Text = value;
            }
        }

        /// <summary>
        /// The default date to
        /// </summary>
        private string defaultDateTo;

        /// <summary>
        /// Gets or sets the default date to.
        /// </summary>
        /// <value>
        /// The default date to.
        /// </value>
        public string DefaultDateTo
        {
            get
            {
                return defaultDateTo;
            }

            set
            {
                defaultDateTo = value;

                this.DatumToTextBox.Text = value;
            }
        }

        /// <summary>
        /// The label date from
        /// </summary>
        private string labelDateFrom;

        /// <summary>
        /// Gets or sets the label date from.
        /// </summary>
        /// <value>
        /// The label date from.
        /// </value>
        public string LabelDateFrom
        {
            get
            {
                return labelDateFrom;
            }

            set
            {
                // An empty string is stored and shown as "&nbsp" so the label keeps its height.
                // Null passes through unchanged.
                labelDateFrom = value == "" ? "&nbsp" : value;

                DatumFromLabel.Text = value == "" ? "&nbsp" : value;
            }
        }

        /// <summary>
        /// The label date to
        /// </summary>
        private string labelDateTo;

        /// <summary>
        /// Gets or sets the label date to.
        /// </summary>
        /// <value>
        /// The label date to.
        /// </value>
        public string LabelDateTo
        {
            get
            {
                return labelDateTo;
            }

            set
            {
                labelDateTo = value == "" ? "&nbsp" : value;

                this.DatumToLabel.Text = value == "" ? "&nbsp" : value;
            }
        }

        /// <summary>
        /// The actual month
        /// </summary>
        private bool actualMonth;

        /// <summary>
        /// Gets or sets a value indicating whether [actual month].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [actual month]; otherwise, <c>false</c>.
        /// </value>
        public bool ActualMonth
        {
            get
            {
                return actualMonth;
            }

            set
            {
                actualMonth = value;

                // Setting false only stores the flag. Boxes already filled by an earlier true keep
                // their dates.
                if (ActualMonth)
                {
                    this.setActualMonth();
                }
            }
        }

        /// <summary>
        /// The tooltip
        /// </summary>
        private string tooltip;

        /// <summary>
        /// Sets the tool tip.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
        public string ToolTip
        {
            set
            {
                tooltip = value;
                // The tooltip is applied only to the from box. The to box keeps its own tooltip.
                this.DatumFromTextBox.ToolTip = value;
            }
        }

        /// <summary>
        /// The defaultwidthfrom
        /// </summary>
        private int defaultwidthfrom;

        /// <summary>
        /// Gets or sets the default width from.
        /// </summary>
        /// <value>
        /// The default width from.
        /// </value>
        public int DefaultWidthFrom
        {
            get
            {
                return defaultwidthfrom;
            }

            set
            {
                defaultwidthfrom = value;
                this.DatumFromTextBox.Width = value;
            }
        }

        /// <summary>
        /// The defaultwidth to
        /// </summary>
        private int defaultwidthTo;

        /// <summary>
        /// Gets or sets the default width to.
        /// </summary>
        /// <value>
        /// The default width to.
        /// </value>
        public int DefaultWidthTo
        {
            get
            {
                return defaultwidthTo;
            }

            set
            {
                defaultwidthTo = value;
                this.DatumToTextBox.Width = value;
            }
        }

        /// <summary>
        /// Sets the actual month.
        /// </summary>
        public void setActualMonth()
        {
            // The range runs from day 1 of today's month to its last day as given by ToLastDay.
            // Both values are written in the ToStr format.
            this.DatumFromTextBox.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToStr();

            this.DatumToTextBox.Text = DateTime.Today.ToLastDay().ToStr();
        }

        /// <summary>
        /// Sets the actual pre month.
        /// </summary>
        public void setActualPreMonth()
        {
            // This uses DateTime.Now rather than Today, but only the year and month are used, so
            // the time of day does not matter.
            DateTime preMonth = DateTime.Now.AddMonths(-1);

            this.DatumFromTextBox.Text = new DateTime(preMonth.Year, preMonth.Month, 1).ToStr();

            this.DatumToTextBox.Text = preMonth.ToLastDay().ToStr();
        }

        /// <summary>
        /// Sets the month.
        /// </summary>
        /// <param name="year">The year.</param>
        /// <param name="month">The month.</param>
        public void setMonth(int year, int month)
        {
            this.DatumFromTextBox.Text = new DateTime(year, month, 1).ToStr();

            // DaysInMonth gives the real last day, e.g. 2024, 2 gives 29. A month outside 1–12
            // throws from the DateTime constructor.
            this.DatumToTextBox.Text = new DateTime(year, month, DateTime.DaysInMonth(year, month)).ToStr();
        }

        /// <summary>
        /// Sets the enabled.
        /// </summary>
        /// <param name="enab">if set to <c>true</c> [enab].</param>
        public void setEnabled(bool enab)
        {
            // Disabling also disables the popup extender, so the preset list cannot be opened
            // either.
            this.DatumFromTextBox.Enabled = this.DatumToTextBox.Enabled = this.popup.Enabled = enab;

            // The calendar icon switches to a colorless variant while the control is disabled.
            this.image.ImageUrl = enab ? "~/images_elemek/STR_CALENDAR_36.png" : "~/images_elemek/STR_CALENDAR_36_COLORLESS.png";
        }

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handlers are wired on every load, including postbacks, because event
            // subscriptions added in code do not survive between requests.
            this.rbl.SelectedIndexChanged += new EventHandler(this.rbl_SelectedIndexChanged);
            this.DatumToTextBox.TextChanged += new EventHandler(this.DatumToTextBox_TextChanged);
            this.DatumFromTextBox.TextChanged += new EventHandler(this.DatumFromTextBox_TextChanged);
        }

        /// <summary>
        /// Handles the TextChanged event of the DatumFromTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void DatumFromTextBox_TextChanged(object sender, EventArgs e)
        {
            // The check runs only when the other box is filled. A lone from date is never cleared,
            // even if it is unparseable.
            if (!String.IsNullOrWhiteSpace(this.DatumToTextBox.Text))
            {
                if (IsFrom_To(this.DatumFromTextBox.Text, this.DatumToTextBox.Text))
                {
                    // Only the box that changed is emptied and the other keeps its value. The
                    // to-box handler mirrors this.
                    this.DatumFromTextBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the DatumToTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        void DatumToTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the from handler, but here the to date is the one cleared when the pair
            // is reversed or unreadable.
            if (!String.IsNullOrWhiteSpace(this.DatumFromTextBox.Text))
            {
                if (IsFrom_To(this.DatumFromTextBox.Text, this.DatumToTextBox.Text))
                {
                    this.DatumToTextBox.Text = "";
                }
            }
        }

        /// <summary>
        /// Determines whether [is from to] [the specified from].
        /// </summary>
        /// <param name="_from">The from.</param>
        /// <param name="_to">The to.</param>
        /// <returns></returns>
        private bool IsFrom_To(string _from, string _to)
        {
            // Both dates are split on '.' and read as year, month, day, so only the "yyyy.MM.dd"
            // shape parses here. For example "2024.02.15" gives year 2024, month 2, day 15.
            string[] dFrom = _from.Split('.'), dTo = _to.Split('.');

            try
            {
                // An index or format failure (for example "2024.13.01" or "2024.02") lands in the
                // catch, so this returns true as well.
                DateTime dF = new DateTime(Convert.ToInt32(dFrom[0]), Convert.ToInt32(dFrom[1]), Convert.ToInt32(dFrom[2]));
                DateTime dT = new DateTime(Convert.ToInt32(dTo[0]), Convert.ToInt32(dTo[1]), Convert.ToInt32(dTo[2]));

                if (dF > dT)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // A date that cannot be parsed is treated like a reversed range, so the handler
                // that called this clears the field that was just changed.
                return true;
            }

            // Returns false only when both dates parse and from is not later than to. Equal dates
            // count as a valid range.
            return false;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the rbl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        protected void rbl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection closes the popup with Cancel. Any selected value commits it,
            // including values outside 1–14, which leave both boxes unchanged.
            if (!String.IsNullOrEmpty(this.rbl.SelectedValue))
            {
                // The month presets always use the current year and never the year already typed
                // in the boxes.
                int y = DateTime.Now.Year;
                switch (this.rbl.SelectedValue)
                {
                    case "1":
                        this.DatumFromTextBox.Text = y.ToString() + ".01.01";
                        this.DatumToTextBox.Text = y.ToString() + ".01.31";
                        break;
                    case "2":
                        this.DatumFromTextBox.Text = y.ToString() + ".02.01";
                        // February's last day depends on the leap year. For example, 2024 gives
                        // ".02.29" and 2023 gives ".02.28".
                        this.DatumToTextBox.Text = y.ToString() + (DateTime.IsLeapYear(y) ? ".02.29" : ".02.28");
                        break;
                    case "3":
                        this.DatumFromTextBox.Text = y.ToString() + ".03.01";
                        this.DatumToTextBox.Text = y.ToString() + ".03.31";
                        break;
                    case "4":
                        this.DatumFromTextBox.Text = y.ToString() + ".04.01";
                        this.DatumToTextBox.Text = y.ToString() + ".04.30";
                        break;
                    case "5":
                        this.DatumFromTextBox.Text = y.ToString() + ".05.01";
                        this.DatumToTextBox.Text = y.ToString() + ".05.31";
                        break;
                    case "6":
                        this.DatumFromTextBox.Text = y.ToString() + ".06.01";
                        this.DatumToTextBox.Text = y.ToString() + ".06.30";
                        break;
                    case "7":
                        this.DatumFromTextBox.Text = y.ToString() + ".07.01";
                        this.DatumToTextBox.Text = y.ToString() + ".07.31";
                        break;
                    case "8":
                        this.DatumFromTextBox.Text = y.ToString() + ".08.01";
                        this.DatumToTextBox.Text = y.ToString() + ".08.31";
                        break;
                    case "9":
                        this.DatumFromTextBox.Text = y.ToString() + ".09.01";
                        this.DatumToTextBox.Text = y.ToString() + ".09.30";
                        break;
                    case "10":
                        this.DatumFromTextBox.Text = y.ToString() + ".10.01";
                        this.DatumToTextBox.Text = y.ToString() + ".10.31";
                        break;
                    case "11":
                        this.DatumFromTextBox.Text = y.ToString() + ".11.01";
                        this.DatumToTextBox.Text = y.ToString() + ".11.30";
                        break;
                    case "12":
                        this.DatumFromTextBox.Text = y.ToString() + ".12.01";
                        this.DatumToTextBox.Text = y.ToString() + ".12.31";
                        break;
                    case "13":
                        // The format string must stay "yyyy.MM.dd" so that IsFrom_To and
                        // isValidDateRange can read these values.
                        this.DatumFromTextBox.Text = DateTime.Today.ToString("yyyy.MM.dd");
                        this.DatumToTextBox.Text = DateTime.Today.ToString("yyyy.MM.dd");
                        break;
                    case "14":
                        this.DatumFromTextBox.Text = y.ToString() + ".01.01";
                        this.DatumToTextBox.Text = y.ToString() + ".12.31";
                        break;
                }

                this.popup.Commit(this.rbl.SelectedValue);
            }
            else
            {
                this.popup.Cancel();
            }

            // Clearing the selection lets choosing the same option again raise
            // SelectedIndexChanged on the next postback.
            this.rbl.ClearSelection();
        }
        #region Datum

        /// <summary>
        /// Gets the datum from textbox.
        /// </summary>
        /// <returns></returns>
        public System.Web.UI.WebControls.TextBox getDatumFromTextBox()
        {
            return this.DatumFromTextBox;
        }
        /// <summary>
        /// Gets the datum to textBox.
        /// </summary>
        /// <returns></returns>
        public System.Web.UI.WebControls.TextBox getDatumToTextBox()
        {
            return this.DatumToTextBox;
        }
        /// <summary>
        /// Gets the datum from label.
        /// </summary>
        /// <returns></returns>
        public System.Web.UI.WebControls.Label getDatumFromLabel()
        {
            return this.DatumFromLabel;
        }
        /// <summary>
        /// Gets the datum to label.
        /// </summary>
        /// <returns></returns>
        public System.Web.UI.WebControls.Label getDatumToLabel()
        {
            return this.DatumToLabel;
        }

        /// <summary>
        /// Sets the datum from text.
        /// </summary>
        public void setDatumFromText(string text)
        {
            // Same empty-to-"&nbsp" rule as LabelDateFrom, but the stored labelDateFrom field is
            // not updated.
            DatumFromLabel.Text = text == "" ? "&nbsp" : text;
        }

        /// <summary>
        /// Sets the datum to text.
        /// </summary>
        public void setDatumToText(string text)
        {
            DatumToLabel.Text = text == "" ? "&nbsp" : text;
        }

        /// <summary>
        /// Gets the datum from value.
        /// </summary>
        /// <returns></returns>
        public string getDatumFromValue()
        {
            return this.DatumFromTextBox.Text;
        }

        /// <summary>
        /// Gets the datum to value.
        /// </summary>
        /// <returns></returns>
        public string getDatumToValue()
        {
            return this.DatumToTextBox.Text;
        }

        /// <summary>
        /// Sets the datum from value.
        /// </summary>
        public void setDatumFromValue(string text)
        {
            this.DatumFromTextBox.Text = text;
        }

        /// <summary>
        /// Sets the datum to value.
        /// </summary>
        public void setDatumToValue(string text)
        {
            this.DatumToTextBox.Text = text;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is filled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is filled; otherwise, <c>false</c>.
        /// </value>
        public bool IsFilled
        {
            get
            {
                // Whitespace-only input counts as empty. Both boxes must be filled for this to be
                // true.
                return !String.IsNullOrWhiteSpace(this.getDatumFromValue()) && !String.IsNullOrWhiteSpace(this.getDatumToValue());
            }
        }

        /// <summary>
        /// Gets the SQL date.
        /// </summary>
        /// <returns></returns>
        public string getSqlDate()
        {
            // Builds only the " BETWEEN 'from' AND 'to'" tail, so the caller has to prepend the
            // column. Single quotes are doubled so a quote in the text stays inside the literal. A
            // null value becomes an empty literal.
            return " BETWEEN '" + (this.getDatumFromValue() ?? string.Empty).Replace("'", "''") + "' AND '" + (this.getDatumToValue() ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Determines whether  send end date higher as start date
        /// </summary>
        /// <returns></returns>
        public bool isValidDateRange()
        {
            // This compares the raw strings with the culture-aware CompareTo. That matches date
            // order only while both values share the fixed "yyyy.MM.dd" width, e.g. "2024.09.30" <
            // "2024.10.01".
            return this.getDatumToValue().CompareTo(this.getDatumFromValue()) >= 0 ? true : false;
        }
        #endregion
    }
}
