/*
 * Picks a date range with optional times: two date text boxes and two time text boxes, each time
 * box paired with hour, minute and second boxes in a popup. Page_Load attaches the change handlers
 * on every request. A change to a time box splits "hh:mm:ss" into its three parts, and a change to
 * any part rebuilds the time box, so both views stay in sync. A radio list in a popup fills both
 * dates with a month of the current year, today or the whole year. The remaining methods read and
 * write the inner controls, parse the times into TimeSpan values and build SQL BETWEEN fragments
 * from the dates and times.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class DatumIdoValasztoControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Event subscriptions made in code do not persist between requests, so they are attached
        /// on every request, postbacks included; change events are raised after Load, so attaching
        /// here is in time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            this.rbl.SelectedIndexChanged += new EventHandler(rbl_SelectedIndexChanged);
            this.DatumIdoFromTextBoxHH.TextChanged += new EventHandler(DatumIdoFromPopTextBox_TextChanged);
            this.DatumIdoFromTextBoxMM.TextChanged += new EventHandler(DatumIdoFromPopTextBox_TextChanged);
            this.DatumIdoFromTextBoxSS.TextChanged += new EventHandler(DatumIdoFromPopTextBox_TextChanged);
            this.DatumIdoFromTextBox.TextChanged += new EventHandler(DatumIdoFromTextBox_TextChanged);

            this.DatumIdoToTextBoxHH.TextChanged += new EventHandler(DatumIdoToPopTextBox_TextChanged);
            this.DatumIdoToTextBoxMM.TextChanged += new EventHandler(DatumIdoToPopTextBox_TextChanged);
            this.DatumIdoToTextBoxSS.TextChanged += new EventHandler(DatumIdoToPopTextBox_TextChanged);
            this.DatumIdoToTextBox.TextChanged += new EventHandler(DatumIdoToTextBox_TextChanged);

        }
        /// <summary>
        ///           A Dátum Idő textbox változásának eseményének lekezelése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        protected void DatumIdoFromTextBox_TextChanged(object sender, EventArgs e)
        {
            // Expects "hh:mm:ss": "08:30:15" sets HH 08, MM 30 and SS 15. Fewer than three parts
            // leaves the parts unchanged, and any parts after the third are ignored. The parts are
            // copied as text without checking that they are numbers.
            string[] idor = DatumIdoFromTextBox.Text.Split(':');
            if (idor.Length < 3)
                return;
            this.DatumIdoFromTextBoxHH.Text = idor[0];
            this.DatumIdoFromTextBoxMM.Text = idor[1];
            this.DatumIdoFromTextBoxSS.Text = idor[2];

        }
        /// <summary>
        ///       A pop klipben szereltlőhöz van kötve , ha ezekben változik valami
        ///       akkor írja felül a Dátum Idő textboxban lévő szöveget.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DatumIdoFromPopTextBox_TextChanged(object sender, EventArgs e)
        {
            // The hour, minute and second boxes all share this handler, so any one of them
            // rebuilds the whole time.
            setDatumIdoFromTime();

        }
        /// <summary>
        /// Beállítja a Dátum Idő TextBox -ban az értékeket.
        /// </summary>
        private void setDatumIdoFromTime()
        {
            int hh, mm, ss;
            // A non-numeric part stops the update and leaves the time box as it was. TimeSpan
            // carries overflow upward: HH 25 becomes 1 day 1 hour, and the hh format shows only
            // the hour within the day, giving "01:00:00".
            if (!int.TryParse(DatumIdoFromTextBoxHH.Text, out hh) || !int.TryParse(DatumIdoFromTextBoxMM.Text, out mm) || !int.TryParse(DatumIdoFromTextBoxSS.Text, out ss))
                return;
            TimeSpan ido = new TimeSpan(hh, mm, ss);
            DatumIdoFromTextBox.Text = ido.ToString(@"hh\:mm\:ss");
        }
        /// <summary>
        /// Ha rányomunk a kép gombra akkor az összes eseményt le kell futtatni a UpdatePanelnek.
        ///     PopUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DatumIdoFromImageButton_Click(object sender, ImageClickEventArgs e)
        {
         
        }
        /// <summary>
        /// A Dátum Idő textbox változásának eseményének lekezelése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DatumIdoToTextBox_TextChanged(object sender, EventArgs e)
        {
            // Same split as for the from time: three colon-separated parts are required, otherwise
            // the part boxes are left as they are.
            string[] idor = DatumIdoToTextBox.Text.Split(':');
            if (idor.Length < 3)
                return;
            this.DatumIdoToTextBoxHH.Text = idor[0];
            this.DatumIdoToTextBoxMM.Text = idor[1];
            this.DatumIdoToTextBoxSS.Text = idor[2];
        }
        /// <summary>
        ///    A pop klipben szereltlőhöz van kötve , ha ezekben változik valami
        ///    akkor írja felül a Dátum Idő textboxban lévő szöveget.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DatumIdoToPopTextBox_TextChanged(object sender, EventArgs e)
        {
            setDatumIdoToTime();
        }
        /// <summary>
        /// Beállítja a Dátum Idő TextBox -ban az értékeket.
        /// </summary>
        private void setDatumIdoToTime()
        {
            int hh, mm, ss;
            // Same rule as the from time: a part that does not parse stops the update, and
            // overflow carries upward before hh drops whole days.
            if (!int.TryParse(DatumIdoToTextBoxHH.Text, out hh) || !int.TryParse(DatumIdoToTextBoxMM.Text, out mm) || !int.TryParse(DatumIdoToTextBoxSS.Text, out ss))
                return;
            TimeSpan ido = new TimeSpan(hh, mm, ss);
            DatumIdoToTextBox.Text = ido.ToString(@"hh\:mm\:ss");
        }
        /// <summary>
        /// Ha rányomunk a kép gombra akkor az összes eseményt le kell futtatni a UpdatePanelnek.
        ///   PopUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DatumIdoToImageButton_Click(object sender, ImageClickEventArgs e)
        {
         
        }
        /// <summary>
        /// A Popupklubból kiválasztja a gombot , és kitölti a szükséges dátumot. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void rbl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection closes the popup without a result. Values "1" to "12" fill the
            // first and last day of that month in the current year, "13" sets both dates to today
            // and "14" spans the whole year. Any other value leaves the dates unchanged but still
            // commits.
            if (!String.IsNullOrEmpty(rbl.SelectedValue))
            {


                string selectedEv = System.DateTime.Now.Year.ToString();
                switch (rbl.SelectedValue)
                {
                    case "1":
                        DatumFromTextBox.Text = selectedEv + ".01.01";
                        DatumToTextBox.Text = selectedEv + ".01.31";
                        break;
                    case "2":
                        DatumFromTextBox.Text = selectedEv + ".02.01";
                        // February's last day depends on IsLeapYear: 2024 gives "2024.02.29" and
                        // 2023 gives "2023.02.28".
                        DatumToTextBox.Text = selectedEv + (System.DateTime.IsLeapYear(int.Parse(selectedEv)) == true ? ".02.29" : ".02.28");
                        break;
                    case "3":
                        DatumFromTextBox.Text = selectedEv + ".03.01";
                        DatumToTextBox.Text = selectedEv + ".03.31";
                        break;
                    case "4":
                        DatumFromTextBox.Text = selectedEv + ".04.01";
                        DatumToTextBox.Text = selectedEv + ".04.30";
                        break;
                    case "5":
                        DatumFromTextBox.Text = selectedEv + ".05.01";
                        DatumToTextBox.Text = selectedEv + ".05.31";
                        break;
                    case "6":
                        DatumFromTextBox.Text = selectedEv + ".06.01";
                        DatumToTextBox.Text = selectedEv + ".06.30";
                        break;
                    case "7":
                        DatumFromTextBox.Text = selectedEv + ".07.01";
                        DatumToTextBox.Text = selectedEv + ".07.31";
                        break;
                    case "8":
                        DatumFromTextBox.Text = selectedEv + ".08.01";
                        DatumToTextBox.Text = selectedEv + ".08.31";
                        break;
                    case "9":
                        DatumFromTextBox.Text = selectedEv + ".09.01";
                        DatumToTextBox.Text = selectedEv + ".09.30";
                        break;
                    case "10":
                        DatumFromTextBox.Text = selectedEv + ".10.01";
                        DatumToTextBox.Text = selectedEv + ".10.31";
                        break;
                    case "11":
                        DatumFromTextBox.Text = selectedEv + ".11.01";
                        DatumToTextBox.Text = selectedEv + ".11.30";
                        break;
                    case "12":
                        DatumFromTextBox.Text = selectedEv + ".12.01";
                        DatumToTextBox.Text = selectedEv + ".12.31";
                        break;
                    case "13":
                        // The period in "yyyy.MM.dd" is a literal character, so today's date has
                        // the same shape as the month presets, for example "2024.03.15".
                        DatumFromTextBox.Text = System.DateTime.Today.ToString("yyyy.MM.dd");
                        DatumToTextBox.Text = System.DateTime.Today.ToString("yyyy.MM.dd");
                        break;
                    case "14":
                        DatumFromTextBox.Text = selectedEv + ".01.01";
                        DatumToTextBox.Text = selectedEv + ".12.31";
                        break;
                }
                // Closes the popup extender and passes it the selected value.
                popup.Commit(rbl.SelectedValue);
            }
            else
            {
                popup.Cancel();
            }
            // Clearing the selection means that choosing the same option again still counts as a
            // change and raises SelectedIndexChanged.
            this.rbl.ClearSelection();
        }
        /// <summary>
        /// These accessors return the inner controls themselves, so changes made through them act
        /// on the rendered controls.
        /// </summary>
        public TextBox getDatumFromTextBox()
        {
            return this.DatumFromTextBox;
        }

        public TextBox getDatumToTextBox()
        {
            return this.DatumToTextBox;
        }

        public Label getDatumFromLabel()
        {
            return this.DatumFromLabel;
        }
        public Label getDatumToLabel()
        {
            return this.DatumToLabel;
        }
        /// <summary>
        /// Sets the caption label; setDatumFromValue, by contrast, sets the date text box.
        /// </summary>
        public void setDatumFromText(string text)
        {
            this.DatumFromLabel.Text = text;
        }
        public void setDatumToText(string text)
        {
            this.DatumToLabel.Text = text;
        }
        public string getDatumFromValue()
        {
            return this.DatumFromTextBox.Text;
        }
        public string getDatumToValue()
        {
            return this.DatumToTextBox.Text;
        }
        public void setDatumFromValue(string text)
        {
            this.DatumFromTextBox.Text = text;
        }
        public void setDatumToValue(string text)
        {
            this.DatumToTextBox.Text = text;
        }
      
        public TextBox getDatumIdoFromTextBox()
        {
            return this.DatumIdoFromTextBox;
        }
        public TextBox getDatumIdoToTextBox()
        {
            return this.DatumIdoToTextBox;
        }

        public TimeSpan getDatumIdoFromValue()
        {
            // Needs three colon-separated integers: empty text throws FormatException, and "08:30"
            // throws IndexOutOfRangeException when the third part is read.
            string[] idor = DatumIdoFromTextBox.Text.Split(':');
            return new TimeSpan(int.Parse(idor[0]), int.Parse(idor[1]), int.Parse(idor[2]));
        }

        public TimeSpan getDatumIdoToValue()
        {
            string[] idor = DatumIdoToTextBox.Text.Split(':');
            return new TimeSpan(int.Parse(idor[0]), int.Parse(idor[1]), int.Parse(idor[2]));
        }

        public void setDatumIdoFromValue(TimeSpan time)
        {
            // The hh format drops whole days, so a TimeSpan of 1 day 2 hours is written as
            // "02:00:00".
            DatumIdoFromTextBox.Text = time.ToString(@"hh\:mm\:ss");
        }
        public void setDatumIdoToValue(TimeSpan time)
        {
            DatumIdoToTextBox.Text = time.ToString(@"hh\:mm\:ss");
        }

        public string getSqlDateAndTime()
        {
            // Date "2024.03.01" with time 00:00:00 becomes "2024.03.01 00:00:00". Only the date
            // text needs escaping, because the time is rebuilt from a parsed TimeSpan and holds
            // only digits and colons.
            string imputDate1 = escapeSqlText(getDatumFromValue()) + " " + getDatumIdoFromValue().ToString(@"hh\:mm\:ss");
            string imputDate2 = escapeSqlText(getDatumToValue()) + " " + getDatumIdoToValue().ToString(@"hh\:mm\:ss");
            // Returns a fragment with a leading space, such as " BETWEEN '2024.03.01 00:00:00' AND
            // '2024.03.31 23:59:59'", to be appended after a column name. It throws if either time
            // box does not parse.
            return " BETWEEN '" + imputDate1 + "' AND '" + imputDate2 + "'";
        }

        public string getSqlDate()
        {
            // Uses the date text boxes only, so this works even when the time boxes are empty or
            // invalid.
            return " BETWEEN '" + escapeSqlText(getDatumFromValue()) + "' AND '" + escapeSqlText(getDatumToValue()) + "'";
        }

        private static string escapeSqlText(string text)
        {
            // Each single quote is doubled so it stays inside the SQL string literal: O'x becomes
            // O''x. A null is returned unchanged, and string concatenation then renders it as
            // empty.
            return text == null ? text : text.Replace("'", "''");
        }
    }
}
