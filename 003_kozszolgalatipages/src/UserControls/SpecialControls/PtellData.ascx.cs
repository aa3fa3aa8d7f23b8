/*
 * Drives a user control that shows interface status for a selected record and collects the user's
 * choices: an exemption checkbox, two declaration checkboxes, two action dropdowns, a forward-step
 * dropdown and a lock-release checkbox. Page_Load re-attaches the postback handlers on every
 * request. The hosting page calls SelectedIndexChangedBefore with a record ID. That method loads
 * error, transition and identifier data in one batch and passes it to the error panel, the
 * conflict list and the migration notice. After a save, resetAfter resets the controls, and
 * PTelmentes_CheckedChanged then decides which action dropdown is visible.
 */
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtellData : System.Web.UI.UserControl
    {
        public bool CheckPTelmentes
        {
            get { return CheckBoxPTellmentes.Checked; }
            set { CheckBoxPTellmentes.Checked = value; }
        }

        public bool CheckNyilatkozat
        {
            get { return GraphicalCheckBoxNyilatkozat.Checked; }
        }

        public bool CheckNyilatkozat2
        {
            get { return GraphicalCheckBoxNyilatkozat2.Checked; }
        }

        public string TextInterfaceTaskID
        {
            get { return DropDownListDBWithInterface.SelectedValue; }
        }

        public string TextWithoutInterfaceTaskID
        {
            get { return DropDownListDBWithoutInterface.SelectedValue; }
        }

        public bool VisibleAnotherEvents
        {
            set { PanelAnotherEvents.Visible = value; }
        }

        /// <summary>
        /// Hands out the checkbox control itself rather than its value, so the host can read or
        /// change any of its properties.
        /// </summary>
        public GraphicalCheckBox CheckBoxMigrNyilatkozat
        {
            get { return GraphicalCheckBoxNyilatkozat2; }
        }

        public DropDownListDB GetDropDownListDBTovabblepesID
        {
            get { return DropDownListDBTovabblepesID; }
        }

        public bool VisiblePanelTovabblepes
        {
            set { PanelTovabblepes.Visible = value; }
        }

        public string DropDownListDBTovabblepesIDSelectedValue
        {
            get { return DropDownListDBTovabblepesID.SelectedValue; }
        }

        public int DropDownListDBTovabblepesIDSelectedIndex
        {
            set { DropDownListDBTovabblepesID.SelectedIndex = value; }
        }

        public CheckBox CheckBoxZarasFelold
        {
            get { return CheckBoxZarasFeloldasa; }
        }

        public bool VisibleCheckBoxZarasFelold
        {
            set { CheckBoxZarasFeloldasa.Visible = value; }
        }

        public MessageControl MessageControlNyilatkozat
        {
            get { return MessageControlNyilatkozat2; }
        }

        /// <summary>
        /// The getter reads only UpdatePanel1, while the setter drives both update panels together.
        /// </summary>
        public bool IsVisiblePtellData
        {
            get { return UpdatePanel1.Visible; }
            set
            {
                UpdatePanel1.Visible = UpdatePanel2.Visible = value;
                // Since & binds tighter than &&, this reads Checked && (text non-empty & value).
                // Hiding the control therefore always hides the notice panel, and showing it
                // reveals the panel only when exemption is checked and notice text exists.
                PanelNyilatkozat2.Visible = CheckBoxPTellmentes.Checked && LabelNyilatkozat2.Text.Length > 0 & value;
            }
        }

        public bool IsVisiblePtellLezaras
        {
            get { return PanelLezaras.Visible; }
            set { PanelLezaras.Visible = value; }
        }

        public bool VisiblePanelNyilatkozat
        {
            set { PanelNyilatkozat.Visible = value; }
        }

        /// <summary>
        /// Event subscriptions are not kept across requests, so the handlers must be re-attached on
        /// every load, postbacks included, or a change event would be lost. AutoPostBack makes each
        /// change post back at once.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DropDownListDBWithInterface.AutoPostBack = true;
            DropDownListDBWithInterface.SelectedIndexChanged += DropDownListDBWithInterface_SelectedIndexChanged;
            DropDownListDBWithoutInterface.AutoPostBack = true;
            DropDownListDBWithoutInterface.SelectedIndexChanged += DropDownListDBWithoutInterface_SelectedIndexChanged;
            CheckBoxPTellmentes.AutoPostBack = true;
            CheckBoxPTellmentes.CheckedChanged += GraphicalCheckBoxPTelmentes_CheckedChanged;
            CheckBoxZarasFelold.AutoPostBack = true;
            CheckBoxZarasFelold.CheckedChanged += CheckBoxZarasFelold_CheckedChanged;
            SetDropDownListDBTovabblepesIDItems();
        }

        /// <summary>
        /// When the module status equals 14, the fourth option is dropped. The exact-count check
        /// makes repeated calls on later loads harmless, so a second item is never removed.
        /// </summary>
        private void SetDropDownListDBTovabblepesIDItems()
        {
            if (WinIKSZ.getModulIDStat().ToString() == "14")
            {
                if (DropDownListDBTovabblepesID.Items.Count == 4)
                {
                    DropDownListDBTovabblepesID.Items.RemoveAt(3);
                }
            }
        }

        /// <summary>
        /// The host must call this on every request, like the handlers in Page_Load. Calling it
        /// twice in one request would run the handler twice.
        /// </summary>
        public void SetDropDownListDBTovabblepesIDSelectedIndexChangedEvent(EventHandler handler)
        {
            DropDownListDBTovabblepesID.AutoPostBack = true;
            DropDownListDBTovabblepesID.SelectedIndexChanged += handler;
        }

        /// <summary>
        /// Any toggle of the lock-release checkbox, on or off, goes through the disable path.
        /// Exemption is cleared and both checkboxes become read-only until resetAfter enables them
        /// again.
        /// </summary>
        private void CheckBoxZarasFelold_CheckedChanged(object sender, EventArgs e)
        {
            setPtellEnabled(false);
        }

        /// <summary>
        /// With false, both checkboxes are disabled, exemption is unchecked and the dependent
        /// visibility is recomputed. With true, both are enabled and lock-release is unchecked.
        /// </summary>
        private void setPtellEnabled(bool par)
        {
            CheckBoxPTellmentes.Enabled = CheckBoxZarasFelold.Enabled = par;
            if (!par)
            {
                CheckBoxPTellmentes.Checked = false;
                PTelmentes_CheckedChanged();
            }
            else
            {
                CheckBoxZarasFelold.Checked = false;
            }
        }

        /// <summary>
        /// Shows the fixed notice only when a migration ID exists and the case ID is empty. In
        /// every other case the label is cleared, which also keeps PanelNyilatkozat2 hidden in
        /// PTelmentes_CheckedChanged and IsVisiblePtellData, because both test the label length.
        /// </summary>
        private bool showPtellMigrNyilatkozat(string ugyazon, string migrazon)
        {
            if (!String.IsNullOrEmpty(migrazon))
            {
                if (String.IsNullOrEmpty(ugyazon))
                {
                    LabelNyilatkozat2.Text = @"Interfész művelet esetén, a migrációval felvitt ellátások lezárt állapotban legyenek!<br/>
                    Kötelező, hogy ki legyen töltve a kiadmányozás vagy Véglegesség dátuma, ellátás és az megállapító elbírálás azonosító";
                    PanelNyilatkozat2.Visible = true;
                    return true;
                }
            }
            PanelNyilatkozat2.Visible = false;
            LabelNyilatkozat2.Text = "";
            return false;
        }

        /// <summary>
        /// Renders only the parts that contain "kizaro" into the literal, as bold header plus text
        /// blocks. The panel is hidden when nothing is rendered, for example when the input is null
        /// because the transition was not the approval-waiting one.
        /// </summary>
        private void showPtellUtkozes(Hashtable translatecodes, string ptellErrorMessage)
        {
            LiteralNyilatkozat.Text = "";
            if (!String.IsNullOrEmpty(ptellErrorMessage))
            {
                // This matches the literal four-character text backslash-r-backslash-n, not real
                // line breaks. Any "$" already in the text also acts as a separator.
                ptellErrorMessage = ptellErrorMessage.Replace("\\r\\n", "$");
                string[] errormessages = ptellErrorMessage.Split(new string[] { "$" }, StringSplitOptions.None);
                if (errormessages != null && errormessages.Length > 0)
                {
                    // Sorting groups entries that share a bracketed index, which the header logic
                    // below depends on.
                    string[] kizaro = errormessages.Where(elem => elem.IndexOf("kizaro") > -1).OrderBy(elem => elem).ToArray();
                    string szamla = "[0]";
                    // Starts as true and can only become false. After the first entry whose
                    // bracket is not "[0]", a line break is inserted and every later entry is
                    // printed as text only, without its header.
                    bool isKiZaro = true;
                    foreach (string message in kizaro)
                    {
                        int startIndex = message.IndexOf("[");
                        int endIndex = message.IndexOf("]");
                        int startDivider = message.IndexOf(" : ");
                        if (startDivider > -1)
                        {
                            string key1 = message.Substring(0, startDivider);
                            if (startIndex > -1 && endIndex > startIndex && endIndex < startDivider)
                            {
                                // Example: for "a[1].x : e2", startIndex=1, endIndex=3 and
                                // startDivider=6. szamla2 is "[1]", which differs from "[0]", so
                                // the switch above happens.
                                string szamla2 = message.Substring(startIndex, endIndex - startIndex + 1);
                                if (!szamla.Equals(szamla2))
                                {
                                    szamla = szamla2;
                                    LiteralNyilatkozat.Text += "<br />";
                                    isKiZaro = false;
                                }
                                // Normalises the index so one translation entry covers every
                                // index. Continuing the example: "a" + "[0]" + Substring(4, 2)
                                // ".x" gives the key "a[0].x".
                                key1 = message.Substring(0, startIndex) + "[0]" + message.Substring(endIndex + 1, startDivider - endIndex - 1);
                            }
                            // A missing translation falls back to the raw key or raw text, so
                            // unknown codes still appear.
                            string header = (translatecodes[key1] ?? key1).ToString();
                            string text = (translatecodes[message.Substring(startDivider + 3)] ?? message.Substring(startDivider + 3)).ToString();
                            if (isKiZaro)
                            {
                                LiteralNyilatkozat.Text += String.Format("{0}{1}{2}{3}{4}", "<div class='control_div'><strong>", header, "</strong><br />", text, "</div>");
                            }
                            else
                            {
                                LiteralNyilatkozat.Text += String.Format("{0}{1}{2}{3}{4}", "<div class='control_div'>", "", "", text, "</div>");
                            }
                        }
                    }
                }
            }
            VisiblePanelNyilatkozat = LiteralNyilatkozat.Text.Length > 0;
        }

        /// <summary>
        /// Only reveals the error button and fills the label; the panel itself opens in
        /// btnPTELLHiba_Click. "$" separators become line breaks in the label and spaces in the
        /// tooltip. It is reached only with non-null text from SelectedIndexChangedBefore.
        /// </summary>
        private void showErrorMessage(string ptellErrorMessage)
        {
            if (ptellErrorMessage != String.Empty)
            {
                lblPtellHibaMegjelenit.Text = ptellErrorMessage.Replace("$", "<br />");
                btnPTELLHiba.ToolTip = ptellErrorMessage.Replace("$", " ");
                lblPtellHibaMegjelenit.ForeColor = Color.Red;
                btnPTELLHiba.Visible = true;
            }
            else
            {
                PanelPtellHiba.Visible = false;
                btnPTELLHiba.Visible = false;
            }
        }

        /// <summary>
        /// Opens a connection of its own for callers that have none. The using block disposes it
        /// after the shared overload returns.
        /// </summary>
        public void SelectedIndexChangedBefore(string SelectedValue, bool ellatas = true)
        {
            using (var con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                SelectedIndexChangedBefore(con, SelectedValue, ellatas);
            }
        }

        /// <summary>
        /// Fills the three status displays for one record. ellatas picks the column the record is
        /// matched on: FelvetelID when true, KerelemID when false.
        /// </summary>
        public void SelectedIndexChangedBefore(System.Data.SqlClient.SqlConnection con, string SelectedValue, bool ellatas = true)
        {
            Hashtable translatecode = new Hashtable();
            string ptellErrorMessage = null;
            string ptellBridge = null;
            string ugyAzon = null;
            string migrAzon = null;
            // Hides any error left over from the previously selected record before anything else
            // can return.
            PanelPtellHiba.Visible = false;
            btnPTELLHiba.Visible = false;
            long selectedId;
            // A non-numeric value leaves the conflict and notice panels as they were. Only the
            // parsed long is written into the SQL text.
            if (!long.TryParse(SelectedValue, out selectedId))
            {
                return;
            }
            // The batch returns three result sets in order: translation pairs, the error row
            // joined to its error list, and the transition with the case and migration IDs.
            string cmd = String.Format(@"
                    SELECT ItemKey, [Name] FROM PTELL_HibaKodReplace;
                    SELECT H.OHiba, [Except] AS parameterek,OTranzicioNev
                    FROM PTELL AS P
	                INNER JOIN PTELL_IOValidHibaLista AS H ON P.ErrorID = H.ID
                    WHERE P.{1} = {0} AND P.ErrorID IS NOT NULL;
                    SELECT OTranzicioNev,UgyAzon,MigrAzon
                    FROM PTELL AS P
                    WHERE P.{1} = {0};", selectedId, ellatas ? "FelvetelID" : "KerelemID");
            System.Data.DataSet ds = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataSet>(con, cmd);
            if (ds.Tables.Count > 1)
            {
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (System.Data.DataRow datarow in ds.Tables[0].Rows)
                    {
                        // If a key appears more than once, the first row wins.
                        if (!translatecode.Contains(datarow["ItemKey"]))
                        {
                            translatecode.Add(datarow["ItemKey"], datarow["Name"]);
                        }
                    }
                }
                if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    // Only the first row is used. A DBNull error leaves ptellErrorMessage null, so
                    // showErrorMessage is skipped.
                    ptellErrorMessage = ds.Tables[1].Rows[0]["OHiba"] != DBNull.Value ? ds.Tables[1].Rows[0]["OHiba"].ToString() : null;
                    string otranzicioNev = (ds.Tables[1].Rows[0]["OTranzicioNev"] ?? "").ToString();
                    // Conflict text is taken only for this transition. Otherwise ptellBridge stays
                    // null, and showPtellUtkozes clears and hides its panel.
                    if (otranzicioNev.Equals("JOVAHAGYASRA_VAR"))
                    {
                        ptellBridge = ds.Tables[1].Rows[0]["parameterek"] != DBNull.Value ? ds.Tables[1].Rows[0]["parameterek"].ToString() : null;
                    }
                }
                if (ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    // DBNull.ToString() yields an empty string, so missing IDs reach
                    // showPtellMigrNyilatkozat as empty rather than null.
                    ugyAzon = ds.Tables[2].Rows[0]["UgyAzon"].ToString();
                    migrAzon = ds.Tables[2].Rows[0]["MigrAzon"].ToString();
                }
            }
            if (ptellErrorMessage != null)
            {
                // Each line's key, the text before " : ", is translated, and String.Replace
                // changes every occurrence in the whole text. Example: "K1 : x$K2 : y" with K1
                // mapped to "Név" becomes "Név : x$K2 : y".
                string ptellErrorMessageLits = ptellErrorMessage.Replace("\\r\\n", "$");
                string[] errormessages = ptellErrorMessageLits.Split(new string[] { "$" }, StringSplitOptions.None);
                if (errormessages != null && errormessages.Length > 0)
                {
                    foreach (string errormessage in errormessages)
                    {
                        int indexOf = errormessage.IndexOf(" : ");
                        if (indexOf > -1)
                        {
                            string key = errormessage.Substring(0, indexOf);
                            object value = translatecode[key];
                            if (value != null)
                            {
                                ptellErrorMessageLits = ptellErrorMessageLits.Replace(key, value.ToString());
                            }
                        }
                    }
                }
                showErrorMessage(ptellErrorMessageLits);
            }
            // These run even without an error message, so the conflict and notice panels always
            // reflect the current record.
            showPtellUtkozes(translatecode, ptellBridge);
            showPtellMigrNyilatkozat(ugyAzon, migrAzon);
        }

        /// <summary>
        /// For a new record, TextBoxDBSelectedID is emptied so PTelmentes_CheckedChanged skips its
        /// block, leaving both action dropdowns and the title hidden. Otherwise the "1" marks a
        /// loaded record, and with exemption now unchecked the without-interface dropdown and the
        /// title become visible.
        /// </summary>
        public void resetAfter(bool newrec)
        {
            CheckBoxPTellmentes.Checked = GraphicalCheckBoxNyilatkozat.Checked = GraphicalCheckBoxNyilatkozat2.Checked = false;
            if (newrec)
            {
                DropDownListDBWithInterface.SelectedIndex = 0;
                DropDownListDBWithoutInterface.SelectedIndex = 0;
                DropDownListDBWithInterface.Visible = DropDownListDBWithoutInterface.Visible = btnPTELLHiba.Visible = false;
                LabelInterfaceTitle.Visible = false;
                PanelNyilatkozat.Visible = PanelPtellHiba.Visible = false;
                LabelNyilatkozat2.Text = "";
                TextBoxDBSelectedID.Text = "";
            }
            else
            {
                PanelNyilatkozat.Visible = LiteralNyilatkozat.Text.Length > 0;
                TextBoxDBSelectedID.Text = "1";
            }
            PTelmentes_CheckedChanged();
            // Runs last so that lock-release ends up enabled and unchecked after the reset.
            setPtellEnabled(true);
        }

        /// <summary>
        /// Returns false when the feature is off for the page, when the user ID is not numeric,
        /// when no user with a non-empty interface user name matches, or when the query throws.
        /// Query errors are swallowed here.
        /// </summary>
        public static bool isPtellInterfacePermission(System.Data.SqlClient.SqlConnection con, string userid, System.Web.UI.Page page)
        {
            if (!WinIKSZ.isPtellUseStatic(page))
            {
                return false;
            }
            long userIdValue;
            if (!long.TryParse(userid, out userIdValue))
            {
                return false;
            }
            string query = string.Format("SELECT UserID FROM AdmUser WHERE UserID={0} AND LEN(ISNULL(PTellUserName,''))>0 ", userIdValue);
            try
            {
                System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, query);
                return dt != null && dt.Rows.Count > 0;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true for the listed IDs and for numbers 5000–5999 inclusive. "5500" gives true
        /// and "6000" gives false. Text outside the list must be numeric, because Convert.ToInt32
        /// throws FormatException on other text; null converts to 0 and gives false.
        /// </summary>
        public static bool TrueElformaID(string ellformaID)
        {
            return (new string[] { "2101", "2104", "2117", "2210", "2103", "2201", "2222", "2116", "2221", "1101", "1201", "2200", "2211", "17001", "17002", EllformaConst.IDS_KOZTEM, EllformaConst.IDS_TUZIFA }.Contains(ellformaID)
                || ((Convert.ToInt32(ellformaID) > 4999) && (Convert.ToInt32(ellformaID) < 6000))
            );
        }

        protected void btnPTELLHiba_Click(object sender, EventArgs e)
        {
            PanelPtellHiba.Visible = true;
        }

        protected void ImageButtonBezar_Click(object sender, EventArgs e)
        {
            PanelPtellHiba.Visible = false;
        }

        /// <summary>
        /// Value "1" shows a fixed instruction; any other value blanks the label.
        /// </summary>
        private void DropDownListDBWithInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropDownListDBWithInterface.SelectedValue.Equals("1"))
            {
                LabelInterface.Text = "Az nrszh felületen vonja vissza a korábban megkezdett ellátást!";
            }
            else
            {
                LabelInterface.Text = "&nbsp";
            }
        }

        /// <summary>
        /// Values "1" and "2" show two different fixed instructions; anything else blanks the
        /// label.
        /// </summary>
        private void DropDownListDBWithoutInterface_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DropDownListDBWithoutInterface.SelectedValue.Equals("1"))
            {
                LabelInterface.Text = "Az nrszh felületen vonja vissza a korábban megkezdett ellátást!";
            }
            else if (DropDownListDBWithoutInterface.SelectedValue.Equals("2"))
            {
                LabelInterface.Text = "Az nrszh felületen zárja le a megkezdett ellátást!";
            }
            else
            {
                LabelInterface.Text = "&nbsp";
            }
        }

        private void GraphicalCheckBoxPTelmentes_CheckedChanged(object sender, EventArgs e)
        {
            PTelmentes_CheckedChanged();
        }

        /// <summary>
        /// Recomputes the dependent visibility from the exemption state. The notice panel needs
        /// both exemption and notice text.
        /// </summary>
        private void PTelmentes_CheckedChanged()
        {
            LabelInterface.Text = "&nbsp";
            PanelNyilatkozat2.Visible = CheckBoxPTellmentes.Checked && LabelNyilatkozat2.Text.Length > 0;
            // Runs only for a loaded record. Both dropdowns return to index 0 and at most one is
            // shown: with-interface when exemption is checked, without-interface when it is not.
            // Both, and the title, stay hidden while the notice panel is visible.
            if (!string.IsNullOrEmpty(TextBoxDBSelectedID.Text))
            {
                LabelInterfaceTitle.Visible = !PanelNyilatkozat2.Visible;
                DropDownListDBWithInterface.SelectedIndex = 0;
                DropDownListDBWithInterface.Visible = CheckBoxPTellmentes.Checked && !PanelNyilatkozat2.Visible;
                DropDownListDBWithoutInterface.SelectedIndex = 0;
                DropDownListDBWithoutInterface.Visible = !CheckBoxPTellmentes.Checked && !PanelNyilatkozat2.Visible;
            }
        }

        /// <summary>
        /// Opens the help page in a 1000×670 popup.
        /// </summary>
        protected void openHelp(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../../../../../../../pages/Common/common_pages/Help.aspx?MODAL=1&menuid=26", 1000, 670, '1', '0', '0', true);
        }
    }
}
