/*
 * Builds a financial report frame for content pages. On first load, Page_Load fills the year and
 * month with the previous month, and fills two pay-date windows around the current month. The
 * filter button walks the filter placeholder and writes every check box list and text box into
 * DBParams as "TAH_"-prefixed rows, in one DELETE/INSERT batch. It then starts a fresh HTML table
 * in adatok. Content pages then call foOsszeg to fill one of five SQL templates with the chosen
 * window and selected IDs, add rows with createDataRow, and read the builder through getAdadtok,
 * which is null until Levalogat_Click has run in the same request.
 */
using Fuggvenyek;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.SessionState;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq;

namespace kozszolgalati.pages.WinIKSZ_Penzugy
{
    public class IgenyloLapok : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Outer master page, cast from Master in Page_Load; getMyMasterPage returns null before
        /// that has run.
        /// </summary>
        Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Report markup under construction; created by Levalogat_Click with a header row and
        /// appended to by content pages through getAdadtok.
        /// </summary>
        StringBuilder adatok;

        protected System.Web.UI.HtmlControls.HtmlGenericControl screen_text;
        protected System.Web.UI.WebControls.Label LabelCaption;
        protected System.Web.UI.WebControls.Label LabelEv;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorYear;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorYear;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderYear;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderYear1;
        protected System.Web.UI.WebControls.TextBox TextBoxYear;
        protected System.Web.UI.WebControls.Label LabelMonth;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderMonth;
        protected System.Web.UI.WebControls.RangeValidator RangeValidatorMonth;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderMonth;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorMonth;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderMonth1;
        protected System.Web.UI.WebControls.TextBox TextBoxMonth;
        protected System.Web.UI.WebControls.Label LabelPayDate;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderBeginDate;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderEndDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorBeginDate;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderBeginDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorEndDate;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEndDate;
        protected System.Web.UI.WebControls.TextBox TextBoxBeginDate;
        protected System.Web.UI.WebControls.TextBox TextBoxEndDate;
        protected System.Web.UI.WebControls.Label LabelPrevDate;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderPrevBeginDate;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderPrevEndDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPrevBeginDate;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPrevBeginDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorPrevEndDate;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPrevEndDate;
        protected System.Web.UI.WebControls.TextBox TextBoxPrevBeginDate;
        protected System.Web.UI.WebControls.TextBox TextBoxPrevEndDate;
        protected System.Web.UI.WebControls.ImageButton ImageButtonLevalogat;
        protected System.Web.UI.WebControls.Label LabelBesorolas1;
        protected System.Web.UI.WebControls.Label LabelBesorolas2;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderSzukito;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlGridMasertcontrol;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderAdatok;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrint;
        protected System.Web.UI.WebControls.Label LabelPrint;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrintview;
        protected System.Web.UI.WebControls.Label LabelPrintview;

        /// <summary>
        /// Chooses the windows in foOsszeg: TAH_TARGYHAVI uses the current pay window and the
        /// reported month, TAH_ELMARADT uses the Prev window and a due-date range ending the month
        /// before.
        /// </summary>
        public enum OperationType { TAH_TARGYHAVI, TAH_ELMARADT}
        /// <summary>
        /// createDataRow writes the enum name itself into the align attribute, so Center becomes
        /// align='Center'.
        /// </summary>
        public enum Order { Left, Right, Center, None }
        /// <summary>
        /// Each value maps to the template of the same name through getSql.
        /// </summary>
        public enum Kifizetesek { TAH_KIFIZETES, TAH_KIFMOTARTSZERINT, TAH_KIFKORSZERINT, TAH_KIFFOGLALKOZTATAS, TAH_KIFELHELYEZKEDETT}

        /// <summary>
        /// {0} and {1} bound the transfer date, {2} and {3} are dates whose month's first and last
        /// day bound the due date, and {4} is a comma list of IDs; the result is a distinct client
        /// count and a total, with ISNULL giving 0 instead of NULL when nothing matches.
        /// </summary>
        static String TAH_KIFIZETES = "SELECT COUNT(DISTINCT F.UgyfelID) fo, ISNULL(SUM(P.UtalasOsszeg),0) osszeg FROM PugyPenzugy P, EllFelvetel F \n "
                + "			 WHERE P.UtalasDatum BETWEEN '{0}' AND '{1}' \n"
                + "                AND P.EsedekesDatum BETWEEN dbo.FirstDayOfMonth('{2}') AND dbo.LastDayOfMonth('{3}') \n"
                + "                AND P.FelvetelID=F.FelvetelID and F.JogcimID IN ({4})";

        /// <summary>
        /// Same as the base template, plus {5}, a second comma list matched against the client's
        /// MoTartozkodasJogcimID.
        /// </summary>
        static String TAH_KIFMOTARTSZERINT = "SELECT COUNT(DISTINCT F.UgyfelID) fo, ISNULL(SUM(P.UtalasOsszeg),0) osszeg FROM PugyPenzugy P, EllFelvetel F, SzeUgyfel U "
                + " WHERE P.UtalasDatum BETWEEN '{0}' AND '{1}' "
                + " AND P.EsedekesDatum BETWEEN dbo.FirstDayOfMonth('{2}') AND dbo.LastDayOfMonth('{3}')"
                + " AND P.FelvetelID=F.FelvetelID"
                + " AND F.UgyfelID=U.UgyfelID AND U.MoTartozkodasJogcimID IN ({4}) AND F.JogcimID IN ({5})";

        /// <summary>
        /// {5} is pasted after u.szulido as raw SQL, so the caller supplies a whole comparison
        /// through cbl2_text.
        /// </summary>
        static String TAH_KIFKORSZERINT = "SELECT COUNT(DISTINCT F.UgyfelID) fo,ISNULL(SUM(P.UtalasOsszeg),0) osszeg FROM PugyPenzugy P, EllFelvetel F, SzeUgyfel U "
                + " WHERE P.UtalasDatum BETWEEN '{0}' AND '{1}' "
                + " AND P.EsedekesDatum BETWEEN dbo.FirstDayOfMonth('{2}') AND dbo.LastDayOfMonth('{3}')"
                + " AND P.FelvetelID=F.FelvetelID"
                + " AND F.UgyfelID=U.UgyfelID AND F.JogcimID IN ({4}) AND u.szulido {5}";

        /// <summary>
        /// The LEFT OUTER JOIN keeps applications with no matching addon row, and ISNULL puts a
        /// fixed date literal in place of a missing Field4 so that the {5} comparison still applies
        /// to them.
        /// </summary>
        static String TAH_KIFELHELYEZKEDETT = "SELECT COUNT(DISTINCT F.UgyfelID) fo,ISNULL(SUM(P.UtalasOsszeg),0) osszeg FROM PugyPenzugy P, EllFelvetel F " +
            " LEFT OUTER JOIN EllAddons A ON F.FelvetelID=A.FelvetelID AND A.AddonsMovID IN (SELECT M.AddonsMovID FROM EllAddonsMov M WHERE M.AddTorzsID=39)" +
            " WHERE P.UtalasDatum BETWEEN '{0}' AND '{1}'" +
            " AND P.EsedekesDatum BETWEEN dbo.FirstDayOfMonth('{2}') AND dbo.LastDayOfMonth('{3}')" +
            " AND P.FelvetelID=F.FelvetelID" +
            " AND F.JogcimID in ({4}) AND ISNULL(A.Field4,'2999.12.06') {5}";

        /// <summary>
        /// Counts employment records instead of transfers: {0}/{1} bound Fizetve, {2}/{3} bound
        /// Kezdete, the amount is wage plus contribution with NULLs as 0, and {5} is quoted and
        /// compared to Munkajel.
        /// </summary>
        static String TAH_KIFFOGLALKOZTATAS = "SELECT COUNT(DISTINCT F.UgyfelID) fo,ISNULL(SUM(ISNULL(EF.Kereset,0)+ISNULL(EF.Jarulek,0)),0) osszeg "
             + " FROM EllFoglalkoztatas EF, EllFelvetel F"
             + " WHERE EF.FelvetelID=F.FelvetelID "
             + " AND EF.Fizetve BETWEEN '{0}' AND '{1}' "
             + " AND EF.Kezdete BETWEEN dbo.FirstDayOfMonth('{2}') AND dbo.LastDayOfMonth('{3}') "
             + " AND EF.FoglalkJogcimID in ({4}) AND EF.Munkajel='{5}'";

        /// <summary>
        /// One table cell for createDataRow: text, alignment, optional raw attribute text and extra
        /// inline style.
        /// </summary>
        public class Cell
        {

            private String text = null;
            private Order order = Order.Left;
            private String attribute = null;
            private String style_plus = null;


            public Cell(String text, Order order, String style_plus = "")
            {
                this.text = text;
                this.order = order;
                this.style_plus = style_plus;
            }

            /// <summary>
            /// style_plus stays null here and attribute in the next overload; the getters turn null
            /// into "".
            /// </summary>
            public Cell(String text, Order order = Order.Left)
            {
                this.text = text;
                this.order = order;
            }

            /// <summary>
            /// attribute is written straight after align='...' with no space, so it must begin with
            /// one, e.g. " colspan='3'".
            /// </summary>
            public Cell(String text, String attribute, Order order = Order.Left)
            {
                this.text = text;
                this.attribute = attribute;
                this.order = order;
            }

            public Cell(String text, String attribute, Order order, String style_plus = "")
            {
                this.text = text;
                this.attribute = attribute;
                this.order = order;
                this.style_plus = style_plus;
            }

            public String getText()
            {
                return text;
            }

            public String getOrder()
            {
                return order.ToString();
            }

            public String getAttribute()
            {
                return attribute == null ? "" : attribute.ToString();
            }

            public String getStyle_plus()
            {
                return style_plus == null ? "" : style_plus.ToString();
            }
        }


        /// <summary>
        /// Runs on every request: marks the four labels as required, refreshes the outer master's
        /// data, and sets default values only on the first GET.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null)
                MyMasterPage = (Szoc.WinIKSZ)this.Master;

            Control_Functions.setKotelezo(LabelEv, LabelMonth, LabelPayDate, LabelPrevDate);

            MyMasterPage.initLeszarmazottData(false);

            if (!IsPostBack)
            {
                // January reports December of the previous year; any other month reports the month
                // before, e.g. month 7 gives month 6. Months are not zero-padded, so the begin
                // date reads like "….6.01".
                TextBoxYear.Text = DateTime.Now.Month == 1 ? (DateTime.Now.Year - 1).ToString() : (DateTime.Now.Year).ToString();
                TextBoxMonth.Text = DateTime.Now.Month == 1 ? (12).ToString() : (DateTime.Now.Month - 1).ToString();
                TextBoxBeginDate.Text = TextBoxYear.Text + "." + TextBoxMonth.Text + ".01";
                // The current window runs from the 1st of the reported month to the 5th of the
                // current month; the Prev window below runs from the 6th of the reported month to
                // the same end.
                TextBoxEndDate.Text = DateTime.Now.Year.ToString() + "." + DateTime.Now.Month.ToString() + ".05";
                TextBoxPrevBeginDate.Text = TextBoxYear.Text + "." + TextBoxMonth.Text + ".06";
                TextBoxPrevEndDate.Text = DateTime.Now.Year.ToString() + "." + DateTime.Now.Month.ToString() + ".05";
            }

        }

        /// <summary>
        /// Called by content pages with their title; the session copy under "BasicReportTittleText"
        /// is written once, on first load.
        /// </summary>
        public void initData(String caption)
        {
            if (!IsPostBack)
            {
                LabelCaption.Text = caption;
                SessionFunctions.putSessionStat(Page, "BasicReportTittleText", caption);
            }
        }


        /// <summary>
        /// Saves the current filter selections, then starts a new report table. saveDbParams fills
        /// parameterek with the @ parameters its script refers to, so both must be passed to
        /// execSql together.
        /// </summary>
        protected void Levalogat_Click(object sender, EventArgs e)
        {
            List<SqlParameter> parameterek = new List<SqlParameter>();
            String script = saveDbParams(parameterek);
            DBFuncs.execSql(script, parameterek.ToArray());
            adatok = new StringBuilder();
            // colspan 40 lets the caption row span any row of up to 40 cells.
            adatok.Append("<table cellpadding='0' cellspacing='0'><tr><td colspan='40'>");
            adatok.Append("Támogatás megnevezése:");
            adatok.Append("</td></tr>");
        }

        /// <summary>
        /// Reads the first DBParams row with this name and returns the first of float, int and
        /// string whose type is T. A missing row gives default(T); a NULL numeric column gives -1,
        /// so selectDbParam&lt;double&gt; returns 0 for no row and -1 for a NULL ParamFloat.
        /// </summary>
        public T selectDbParam<T>(String param_name)
        {
            string SQLParam = String.Format("SELECT ParamFloat, ParamStr,Paramint FROM DBParams WHERE ParamName='{0}'",
                (param_name ?? "").Replace("'", "''"));

            DataTable dataValue = DBFuncs.getValueFromSql<DataTable>(SQLParam);
            try
            {
                if (dataValue == null || dataValue.Rows.Count == 0)
                    return default(T);

                // The unboxing casts need ParamFloat to come back as double and ParamInt as int;
                // any other column type throws InvalidCastException.
                double paramfloat = (dataValue.Rows[0]["ParamFloat"] == DBNull.Value) ? -1 : (double)dataValue.Rows[0]["ParamFloat"];
                int paramint = (dataValue.Rows[0]["ParamInt"] == DBNull.Value) ? -1 : (int)dataValue.Rows[0]["ParamInt"];
                string paramstr = (dataValue.Rows[0]["ParamStr"] == DBNull.Value) ? null : dataValue.Rows[0]["ParamStr"].ToString();

                // For T = object the float value wins, because a double is an object.
                if (paramfloat is T)
                    return (T)(Object)paramfloat;

                if (paramint is T)
                    return (T)(Object)paramint;

                if (paramstr is T)
                    return (T)(Object)paramstr;

            }
            catch (Exception ex) { throw ex; }
            return default(T);
        }

        /// <summary>
        /// Same lookup on a table loaded earlier, such as the result of selectDbParams, so there is
        /// no query per name. Select(...)[0] throws when no row matches, and param_name goes into
        /// the filter expression unescaped, so it must not contain an apostrophe.
        /// </summary>
        public T selectDbParam<T>(DataTable dt, String param_name)
        {
            DataRow dataValue = dt.Select(String.Format("ParamName='{0}'", param_name))[0];

            double paramfloat = (dataValue["ParamFloat"] == DBNull.Value) ? -1 : (double)dataValue["ParamFloat"];
            int paramint = (dataValue["ParamInt"] == DBNull.Value) ? -1 : (int)dataValue["ParamInt"];
            string paramstr = (dataValue["ParamStr"] == DBNull.Value) ? null : dataValue["ParamStr"].ToString();

            if (paramfloat is T)
                return (T)(Object)paramfloat;

            if (paramint is T)
                return (T)(Object)paramint;

            if (paramstr is T)
                return (T)(Object)paramstr;

            return default(T);
        }

        /// <summary>
        /// Loads every DBParams row whose name starts with par; the default "TAH_" covers
        /// everything this page writes.
        /// </summary>
        public DataTable selectDbParams(String par = "TAH_")
        {
            string SQLParam = String.Format("SELECT ParamName,ParamFloat,ParamStr,Paramint FROM DBParams WHERE ParamName LIKE '{0}%'", (par ?? "").Replace("'", "''"));

            return DBFuncs.getValueFromSql<DataTable>(SQLParam);
        }

        /// <summary>
        /// Restores a check box list from saved settings: an item is checked when
        /// TAH_+param_name+value is nonzero. With param_name "Jogcim" and item 12 it reads
        /// TAH_Jogcim12, which is the name createScriptCheckBoxList writes for a list with ID
        /// CheckBoxListJogcim. A missing row reads 0 (unchecked) and a NULL reads -1 (checked).
        /// Each item costs one query.
        /// </summary>
        public void feltolt(CheckBoxList cbl, DataTable dt, String param_name)
        {
            foreach (ListItem item in cbl.Items)
            {

                double value = selectDbParam<double>("TAH_" + param_name + item.Value);
                item.Selected = value == 0 ? false : true;
            }
        }

        /// <summary>
        /// Recursive walk over direct children only: Panels are descended into, check box lists and
        /// text boxes add script, and other controls, including anything inside them, are skipped.
        /// The script keeps control order.
        /// </summary>
        private String saveDbParams(List<SqlParameter> parameterek, System.Web.UI.Control panel = null)
        {
            String script = "";
            System.Web.UI.Control container = (panel != null ? panel : ContentPlaceHolderSzukito);
            foreach (System.Web.UI.Control obj in container.Controls)
            {
                if (obj is System.Web.UI.WebControls.Panel)
                {
                    script += saveDbParams(parameterek, obj);
                }
                else if (obj is System.Web.UI.WebControls.CheckBoxList)
                {
                    script += createScriptCheckBoxList((System.Web.UI.WebControls.CheckBoxList)obj);
                }
                else if (obj is System.Web.UI.WebControls.TextBox)
                {
                    script += createScriptTextBox((System.Web.UI.WebControls.TextBox)obj, parameterek);
                }
            }
            return script;
        }

        /// <summary>
        /// For ID CheckBoxListJogcim with 12 and 15 checked, the script deletes TAH_Jogcim% and
        /// inserts TAH_Jogcim12 = 12 and TAH_Jogcim15 = 15. An empty selection only deletes.
        /// </summary>
        private String createScriptCheckBoxList(System.Web.UI.WebControls.CheckBoxList cbl)
        {
            StringBuilder script = new StringBuilder();
            // összegyűjtjük a törölhető paramétereket a teljes konténemerből
            String table = cbl.ID.Replace("CheckBoxList", "");
            script.Append(String.Format("DELETE FROM dbparams WHERE paramname LIKE 'TAH_{0}%';", table));


            // beilleszájük azokat, ahol items.selected = true
            foreach (ListItem li in cbl.Items)
            {
                if (li.Selected)
                {
                    // Values are written into the SQL text, so each is first reparsed as an
                    // integer; a non-integer value throws and nothing is executed.
                    String value = sqlNumber(li.Value);
                    script.Append(String.Format("INSERT INTO DBParams (ParamName, ParamFloat) VALUES ('TAH_{0}',{1});", table + value, value));
                }
            }

            return script.ToString();
        }

        /// <summary>
        /// Normalises an integer string: NumberStyles.Integer allows surrounding spaces and a sign,
        /// so " 007" becomes "7". Text outside the Int64 range throws OverflowException.
        /// </summary>
        private static String sqlNumber(String value)
        {
            return Int64.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// With number true, text that does not parse after "." is turned into "," (in the current
        /// culture) throws FormatException, which also stops the whole save; the parsed value
        /// itself is not used.
        /// </summary>
        private String createScriptTextBox(System.Web.UI.WebControls.TextBox tx, List<SqlParameter> parameterek, bool number = true)
        {

            if (number)
            {
                // ellenorizni hogy az adattípus nemzeti korrektségű és beteszi a változóba
                double text = double.Parse(tx.Text.Replace(".", ","));
            }

            StringBuilder script = new StringBuilder();
            // ID TextBoxLimit gives stem Limit: rows TAH_Limit% are deleted and TAH_Limit is
            // inserted from parameter @Limit. Stems must be unique across the walk, because each
            // one names an @ parameter.
            String table = tx.ID.Replace("TextBox", "");
            script.Append(String.Format("DELETE FROM dbparams WHERE paramname LIKE 'TAH_{0}%';", table));
            script.Append(String.Format("INSERT INTO DBParams (ParamName, ParamFloat) VALUES ('TAH_{0}',@{0});", table));

            SqlParameter parameter = new SqlParameter(String.Format("@{0}", table), System.Data.SqlDbType.Decimal);
            parameter.Value = tx.Text.Replace(".", ",");
            parameterek.Add(parameter);

            return script.ToString();
        }

        public System.Web.UI.WebControls.ImageButton getImageButtonLevalogat()
        {
            return ImageButtonLevalogat;
        }

        public Szoc.WinIKSZ getMyMasterPage()
        {
            return MyMasterPage;
        }

        public WinIKSZ_Szoc.UserControls.MessageControl getMessageControl()
        {
            return MessageControlGridMasertcontrol;
        }

        public void disbaleLabelBesorolas()
        {
            LabelBesorolas1.Visible = false;
            LabelBesorolas2.Visible = false;
        }

        public String getYear()
        {
            return TextBoxYear.Text;
        }

        public String getMonth()
        {
            return TextBoxMonth.Text;
        }

        public StringBuilder getAdadtok()
        {
            return adatok;
        }

        /// <summary>
        /// Checks that no item is selected in more than one list. The selections are merged in
        /// order, and the sum of the two counts is compared with the size of their Union; a
        /// shortfall returns false with kozos holding the overlap. Example: A {1,2} and B {2,3}
        /// give 4 against 3, so the result is false with kozos {2}. One list or none returns true
        /// with kozos null.
        /// </summary>
        public Boolean uniqueCheckBoxList(out List<ListItem> kozos, params CheckBoxList[] chk)
        {
            List<ListItem> first = null, second = null;

            foreach (CheckBoxList item in chk)
            {
                if (first == null)
                {
                    first = item.Items.Cast<ListItem>().Where(n => n.Selected == true).ToList();

                }else
                {
                    second = item.Items.Cast<ListItem>().Where(n => n.Selected == true).ToList();
                }

                if (second != null)
                {
                    int c = first.Count+second.Count ;
                    List<ListItem> tmp = first.Union(second).ToList();

                    if (tmp.Count != c)
                    {
                        //intersect meghívása csak a hibás eset eléréskor
                        kozos = first.Intersect(second).ToList();


                        return false;
                    }
                    else
                    {
                        first = tmp;
                    }
                }
                
            }
            kozos = null;
            return true;
        }

        /// <summary>
        /// SelectedItem is null exactly when no item is checked.
        /// </summary>
        public Boolean emptyCheckBoxList(CheckBoxList chk)
        {
            if (chk.SelectedItem == null)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Any value outside the five named members, e.g. one cast from an int, throws.
        /// </summary>
        private String getSql(Kifizetesek sql)
        {
            if (sql.Equals(Kifizetesek.TAH_KIFIZETES))
            {
                return TAH_KIFIZETES;
            }
            else if (sql.Equals(Kifizetesek.TAH_KIFMOTARTSZERINT))
            {
                return TAH_KIFMOTARTSZERINT;
            }
            else if (sql.Equals(Kifizetesek.TAH_KIFKORSZERINT))
            {
                return TAH_KIFKORSZERINT;
            }
            else if (sql.Equals(Kifizetesek.TAH_KIFFOGLALKOZTATAS ))
            {
                return TAH_KIFFOGLALKOZTATAS;
            }
            else if (sql.Equals(Kifizetesek.TAH_KIFELHELYEZKEDETT))
            {
                return TAH_KIFELHELYEZKEDETT;
            }
            else
                throw new Exception("Nincs ilyen lekérdezés!!");
        }

        /// <summary>
        /// Runs one template for the selected IDs and returns the head count and total through
        /// letszam and osszeg. The -1 values are overwritten unless the query or a parse throws
        /// first.
        /// </summary>
        public void foOsszeg(CheckBoxList cbl, Kifizetesek sql, OperationType muvelet_tipus, out int letszam, out int osszeg, CheckBoxList cbl2 = null, String cbl2_text = "")
        {
            letszam = -1;
            osszeg = -1;
            // The leading -1 keeps the IN list valid when nothing is selected: IN (-1) instead of
            // IN ().
            String jogcim = "-1";
            foreach (ListItem item in cbl.Items)
            {
                if (item.Selected)
                {
                    jogcim = jogcim + "," + sqlNumber(item.Value);
                }
            }

            String bizottsag_tagsag = "-1";

            // With no second list, cbl2_text goes in verbatim as {5}; templates that use only up
            // to {4} ignore the extra argument.
            if (cbl2 != null)
            {
                foreach (ListItem item in cbl2.Items)
                {
                    if (item.Selected)
                    {
                        bizottsag_tagsag = bizottsag_tagsag + "," + sqlNumber(item.Value);
                    }
                }
            }
            else
            {
                bizottsag_tagsag = cbl2_text;
            }


            String scriptSQL = getSql(sql);

            // Throws FormatException for non-numeric year or month text, and
            // ArgumentOutOfRangeException for a month outside 1–12.
            DateTime date_value = new DateTime(Int32.Parse(TextBoxYear.Text), Int32.Parse(TextBoxMonth.Text), 1);

            if (muvelet_tipus.Equals(OperationType.TAH_ELMARADT))
            {
                // For reported month 3, {2} is March 1 of the year before and {3} is February 1,
                // so due dates run from that earlier month's first day to the last day of
                // February. The 'yyyy.MM.dd' dots are literal characters. Apostrophes in the typed
                // dates are doubled so they stay inside the SQL literals.
                scriptSQL = String.Format(scriptSQL, TextBoxPrevBeginDate.Text.Replace("'", "''"), TextBoxPrevEndDate.Text.Replace("'", "''"), String.Format("{0:yyyy.MM.dd}",date_value.AddYears(-1)), String.Format("{0:yyyy.MM.dd}",date_value.AddMonths(-1)), jogcim, bizottsag_tagsag);
            }
            else
            {
                // Both month arguments are the reported month, so only due dates inside that month
                // count.
                scriptSQL = String.Format(scriptSQL, TextBoxBeginDate.Text.Replace("'", "''"), TextBoxEndDate.Text.Replace("'", "''"), String.Format("{0:yyyy.MM.dd}",date_value), String.Format("{0:yyyy.MM.dd}",date_value), jogcim, bizottsag_tagsag);
            }


            DataRow dR = DBFuncs.getValueFromSql<DataRow>(scriptSQL, null , null, false);
            // Convert.ToInt32 rounds a fractional sum to the nearest integer and throws when it
            // exceeds the int range.
            letszam = Convert.ToInt32(dR[0]);
            osszeg = Convert.ToInt32(dR[1]);
        }

        /// <summary>
        /// Returns a new, unbound CheckBoxList with the selected items of all given lists merged by
        /// Union; at least one list is required, since first is null otherwise.
        /// </summary>
        public CheckBoxList unionCheckBoxList(params CheckBoxList[] chk)
        {
            List<ListItem> first = null, second = null;

            foreach (CheckBoxList item in chk)
            {
                if (first == null)
                {
                    first = item.Items.Cast<ListItem>().Where(n => n.Selected==true).ToList();
                }
                else
                {
                    second = item.Items.Cast<ListItem>().Where(n => n.Selected == true).ToList();
                }
                if (second != null)
                {
                    first = first.Union(second).ToList();
                }

            }
            CheckBoxList cbl = new CheckBoxList();

            cbl.Items.AddRange(first.ToArray());
            return cbl;
            
        }

        /// <summary>
        /// Builds one &lt;tr&gt; with bordered cells; text and attributes are inserted without
        /// encoding. Cell("5", Order.Right) yields &lt;td  style='border-style:inset;
        /// border-width:thin;' align='Right'&gt;5&lt;/td&gt;.
        /// </summary>
        public String createDataRow(params Cell[] cells)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<tr>");

            foreach (Cell cell in cells)
            {
                sb.Append(String.Format("<td  style='border-style:inset; border-width:thin;{3}' align='{0}'{2}>{1}</td>", cell.getOrder(), cell.getText(), cell.getAttribute(), cell.getStyle_plus()));
            }

            sb.Append("</tr>");

            return sb.ToString();
        }
        
        /// <summary>
        /// Opens the shared BaseReport page as a 1000×670 modal popup.
        /// </summary>
        protected void tempPrint(object sender, ImageClickEventArgs e)
        {
            PageAndBrowserFunctions.popupNewPage(this.Page, "../../../../pages/Common/BaseReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
        }

        /// <summary>
        /// Sends window.print() to the browser, which prints the current page.
        /// </summary>
        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            PageAndBrowserFunctions.startJavaScriptStat(this.Page, "window.print();");
        }
        
    }
}
