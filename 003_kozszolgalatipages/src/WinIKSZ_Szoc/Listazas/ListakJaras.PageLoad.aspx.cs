/*
 * Builds the filter form of a listing page. On the first request it fills the list-type dropdown
 * for the current module and loads the relation dropdowns from the database. On every request it
 * rewires postback handlers, narrows the benefit-form data source to the user's permitted forms,
 * and shows or hides panels for the chosen list type. The string values of DropDownListListaTipus
 * ("1" to "16"), together with getModulID() (13, 14, 15 or 17), are the keys that Page_Load,
 * setSettings, onListListaTipus and setListaTipus all branch on. A change of list type runs
 * onListListaTipus, which can lock the benefit checkbox list to fixed codes and uses the
 * UgyintezoID that Page_Load sets on each request.
 */
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Admin;
using kozszolgalati.pages.WinIKSZ_Penzugy;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class ListakJaras : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {


            #region Main
            // The cast requires the page's master to be a WinIKSZ. Any other master throws
            // InvalidCastException before any control is set up.
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.setHelpUrl(null, this.Page);


            MyMasterControl.showButtons(false);
            // Values picked in the browse control are written into TextBoxInPairsApolt.
            BrowseControlApoltBrowse.setTargetMyControl(TextBoxInPairsApolt);


            // A Web Forms page instance is rebuilt on every request, so these CheckedChanged
            // subscriptions are attached on each load, postbacks included. AutoPostBack makes a
            // tick post back at once, so the handler runs in the same round trip.
            GraphicalCheckBoxRokoniAg.AutoPostBack = true;
            GraphicalCheckBoxRokoniAg.CheckedChanged += new System.EventHandler(GraphicalCheckBoxRokoniAg_CheckedChanged);
            GraphicalCheckBoxKoronkent.AutoPostBack = true;
            GraphicalCheckBoxKoronkent.CheckedChanged += new System.EventHandler(GraphicalCheckBoxKoronkent_CheckedChanged);
            GraphicalCheckBoxTelepulesenkent.AutoPostBack = true;
            GraphicalCheckBoxTelepulesenkent.CheckedChanged += new System.EventHandler(GraphicalCheckBoxTelepulesenkent_CheckedChanged);

            GraphicalCheckBoxRokoniAgGyod.AutoPostBack = true;
            GraphicalCheckBoxRokoniAgGyod.CheckedChanged += new System.EventHandler(GraphicalCheckBoxRokoniAgGyod_CheckedChanged);
            GraphicalCheckBoxKoronkentGyod.AutoPostBack = true;
            GraphicalCheckBoxKoronkentGyod.CheckedChanged += new System.EventHandler(GraphicalCheckBoxKoronkentGyod_CheckedChanged);
            GraphicalCheckBoxTelepulesenkentGyod.AutoPostBack = true;
            GraphicalCheckBoxTelepulesenkentGyod.CheckedChanged += new System.EventHandler(GraphicalCheckBoxTelepulesenkentGyod_CheckedChanged);

            // The block runs only on the first request. On postbacks the dropdown items come back
            // from view state, so they are not queried or rebuilt again.
            if (!IsPostBack)
            {
                // setListaTipus must run before anything below reads
                // DropDownListListaTipus.SelectedValue, or the list would be empty on the first
                // request.
                setButtonsProperty();
                setListaTipus();

                #region Rokoni kapcsolat
                // The blank first entry with value "0" means no relation is preselected until the
                // user picks one.
                DropDownListRokoniKapcsolat.Items.Clear();
                System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "0");
                DropDownListRokoniKapcsolat.Items.Add(li);

                DataTable dt = new DataTable();


                DropDownListGyodRokoniKapcsolat.Items.Clear();
                System.Web.UI.WebControls.ListItem ligyod = new System.Web.UI.WebControls.ListItem("", "0");
                DropDownListGyodRokoniKapcsolat.Items.Add(li);

                DataTable dtgyod = new DataTable();
                #endregion

                #region Szocadatok
                dataSourceCharge();
                // Each query block opens its own connection and applies the user's permission
                // settings to it before running any SQL.
                using (SqlConnection newcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!newcon.State.Equals(ConnectionState.Open))
                    {
                        newcon.Open();
                    }

                    new UsersAndPermissions().setPermissionSettings(newcon, (InterfaceMaster)Page.Master);
                    datasourceCharge(newcon);

                    string SelectSzoszhat = "SELECT [MegszOkaID], [MegszuntetesOka] FROM [EllMegszuntetesOka] ORDER BY [MegszuntetesOka]";
                    SqlCommand cmdszoszhat = new SqlCommand(SelectSzoszhat, newcon);
                    SqlDataAdapter daszoszhat = new SqlDataAdapter(cmdszoszhat);
                    daszoszhat.Fill(new DataTable());
                    daszoszhat.Dispose();

                    
                }

                using (SqlConnection newcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!newcon.State.Equals(ConnectionState.Open))
                    {
                        newcon.Open();
                    }

                    new UsersAndPermissions().setPermissionSettings(newcon, (InterfaceMaster)Page.Master);
                    datasourceCharge(newcon);

                    // Every row of SzeRokoniAg goes into the general relation dropdown, in name
                    // order, after the blank entry.
                    string SelectSzoszhat = "SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] ORDER BY [MEGNEVEZES]";
                    SqlCommand cmdszoszhat = new SqlCommand(SelectSzoszhat, newcon);
                    SqlDataAdapter daszoszhat = new SqlDataAdapter(cmdszoszhat);
                    daszoszhat.Fill(dt);
                    daszoszhat.Dispose();
                }


                // Each row becomes an item with MEGNEVEZES as its text and ID as its value.
                foreach (DataRow dr in dt.Rows)
                {
                    li = new ListItem(dr["MEGNEVEZES"].ToString(), dr["ID"].ToString());
                    DropDownListRokoniKapcsolat.Items.Add(li);
                }

                #region Gyódadatok
                using (SqlConnection newcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!newcon.State.Equals(ConnectionState.Open))
                    {
                        newcon.Open();
                    }

                    new UsersAndPermissions().setPermissionSettings(newcon, (InterfaceMaster)Page.Master);
                    datasourceCharge(newcon);


                    // The filter keeps only rows that have a PTellKodIDGYOD value, so the Gyod
                    // dropdown holds a subset of the relations loaded above.
                    SqlDataAdapter dagyod = new SqlDataAdapter(new SqlCommand("SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL ORDER BY [MEGNEVEZES]", newcon));
                    dagyod.Fill(dtgyod);
                    dagyod.Dispose();
                }

                foreach (DataRow dr in dtgyod.Rows)
                {
                    ligyod = new ListItem(dr["MEGNEVEZES"].ToString(), dr["ID"].ToString());
                    DropDownListGyodRokoniKapcsolat.Items.Add(ligyod);
                }
                #endregion
                #endregion
            }

            #region Permission
            // The permission settings for the current module supply both the allowed benefit-form
            // IDs and the own-cases-only flag.
            String[] ellformaids = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).EllformaIDs;
            bool onlyownEllatas = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).OnlyOwnEllatas;

            String where_ellforma = "";
            // UgyintezoID is set on every request, because onListListaTipus runs as a change event
            // after Page_Load and reads it to lock the case-worker filters. Its value is null when
            // the user is not limited to their own cases.
            UgyintezoID = onlyownEllatas ? MyMasterPage.UgyintezoID.ToString() : null;
            if (ellformaids != null && ellformaids.Length != 0)
            {
                String result = "";
                foreach (String ellforma in ellformaids)
                    result += "," + ellforma;


                // Example: IDs {"3","7"} build ",3,7". Substring(1) drops the leading comma,
                // giving " AND EllformaID IN (3,7)". An empty or null array leaves where_ellforma
                // empty.
                where_ellforma = string.Format(" AND EllformaID IN ({0})", result.Substring(1));
            }

            if (where_ellforma.Length > 0)
                dsEllforma.SelectCommand = dsEllforma.SelectCommand.Replace("ORDER BY ellformateljesnev", string.Format("{0} ORDER BY ellformateljesnev", where_ellforma));
            #endregion

            // The checkbox is re-enabled on every load, so the locks further down only apply while
            // their list type and module are selected.
            GraphicalCheckBoxVanOsszeg.Enabled = true;
            #region setSettings
            // Posted form data is loaded before Page_Load, so setSettings already sees a newly
            // chosen list type even though the SelectedIndexChanged handler runs later.
            setSettings();

            // Each of these panels belongs to exactly one list-type value and is shown only while
            // that value is selected.
            PanelSikertelenFiz.Visible = this.DropDownListListaTipus.SelectedValue == "10";
            PanelTranzakcio.Visible = this.DropDownListListaTipus.SelectedValue == "11";


            PanelFelulvizsg.Visible = this.DropDownListListaTipus.SelectedValue == "12";
            PanelSzunetelesek.Visible = this.DropDownListListaTipus.SelectedValue == "13";
            PanelLevonasok.Visible = this.DropDownListListaTipus.SelectedValue == "14";
            PanelGyod.Visible = DropDownListListaTipus.SelectedValue == "15";

            // Lists "5" and "16" hide the single cared-person selector. List "16" brings in its
            // own carer and cared-person panel below.
            if (this.DropDownListListaTipus.SelectedValue == "5" || this.DropDownListListaTipus.SelectedValue == "16")
            {
                LabelApolt.Visible =
                TextBoxInPairsApolt.Visible =
                MessageControlApolt.Visible =
                BrowseControlApoltBrowse.Visible = false;
            }
            else
            {
                LabelApolt.Visible =
                TextBoxInPairsApolt.Visible =
                MessageControlApolt.Visible =
                BrowseControlApoltBrowse.Visible = true;
            }

            // The carer and cared-person list also hides printing and the transfer-type filter.
            if (this.DropDownListListaTipus.SelectedValue == "16")
            {
                PanelApoloApolt.Visible = true;
                Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = false;
                InputDropDownListUtalasTipus.Visible = false;

            }
            else
            {
                PanelApoloApolt.Visible = false;
                Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = true;
                InputDropDownListUtalasTipus.Visible = true;
            }

            // Visibility depends on the item's display text, not its value. That text is added
            // only in module 14, as value "6", so renaming it in setListaTipus hides this panel.
            PanelApolasi.Visible = DropDownListListaTipus.SelectedItem.Text == "Ápolási adatszolg. lista";


            // Today's date is filled in only when the box is empty, so a date the user typed
            // survives postbacks.
            if (this.TextAdatDate.Text.Length == 0)
                TextAdatDate.Text = System.DateTime.Now.ToString("yyyy.MM.dd");


            #endregion setSettings


            // NotNormalItem is true when any special-list panel is shown. The general filter
            // panels below are suppressed for those lists.
            bool NotNormalItem = PanelApolasi.Visible || PanelGyod.Visible || PanelSikertelenFiz.Visible || PanelTranzakcio.Visible || PanelSzunetelesek.Visible || PanelLevonasok.Visible;

            // Example: list "Kérelmek" with the names-only box unchecked and no special panel
            // shows PanelKerelem and hides PanelTamAdat. Any other ordinary list does the reverse,
            // unless the review panel is shown.
            PanelKerelem.Visible = (this.DropDownListListaTipus.SelectedItem.Text == "Kérelmek" && !GraphicalCheckBoxCsakNevsor.Checked && !NotNormalItem);
            PanelTamAdat.Visible = (this.DropDownListListaTipus.SelectedItem.Text != "Kérelmek" && !GraphicalCheckBoxCsakNevsor.Checked && !NotNormalItem && !PanelFelulvizsg.Visible);

            // The client panel is kept for ordinary lists and also for the transaction list, even
            // though that list counts as special.
            PanelUgyfel.Visible = !NotNormalItem || PanelTranzakcio.Visible;
            PanelTamogatas.Visible = !GraphicalCheckBoxCsakNevsor.Checked && PanelSzunetelesek.Visible == false;

            // For these type and module pairs the amount checkbox is forced on and locked. For
            // list "5" in module 14 the next block forces it off instead.
            if (DropDownListListaTipus.SelectedValue.Equals("3") ||
                (DropDownListListaTipus.SelectedValue.Equals("5") && MyMasterPage.getModulID() == 13) ||
                (DropDownListListaTipus.SelectedValue.Equals("6") && MyMasterPage.getModulID() == 14) ||
                (DropDownListListaTipus.SelectedValue.Equals("15") && MyMasterPage.getModulID() == 14) ||
                DropDownListListaTipus.SelectedValue.Equals("8"))
            {
                GraphicalCheckBoxVanOsszeg.Enabled = false;
                GraphicalCheckBoxVanOsszeg.Checked = true;
            }
            if (DropDownListListaTipus.SelectedValue.Equals("5") && MyMasterPage.getModulID() == 14)
            {
                GraphicalCheckBoxVanOsszeg.Enabled = false;
                GraphicalCheckBoxVanOsszeg.Checked = false;
            }




            // The benefit-form data source is parameterised with the current module and database
            // type on every request.
            dsEllforma.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();
            dsEllforma.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();


            // If the session already holds a district database, JarasDatabaseMaster is null and
            // the database selector stays enabled. Otherwise the master's value is passed in, and
            // the selector is disabled whenever that value is not null.
            string jarasDatabaseFromSession = MyMasterPage.getJarasDatabase(false);
            string JarasDatabaseMaster = jarasDatabaseFromSession == null ? MyMasterPage.getJarasDatabase(true) : null;

            Databases.myInit(JarasEgyszUtalas.SESSION_REGISTRATION_DATA, false, JarasDatabaseMaster);
            Databases.setEnabled(JarasDatabaseMaster == null);


            // Both image buttons share one handler, and both are wired again on every load.
            ImageButton_TamAll.Click += new System.Web.UI.ImageClickEventHandler(this.CheckJogcimfeltolt_Click);
            ImageButton_TamNone.Click += new System.Web.UI.ImageClickEventHandler(this.CheckJogcimfeltolt_Click);

            // The size limit on PanelTamogatas is set only on the first request.
            if (!IsPostBack)
                MyMasterPage.SetControlMax(PanelTamogatas, null, null);
            #region Poppok
            // Each popup ties a browse button to a target text box and key column ("Ugyfelid" or
            // "UtcaID"), within PanelUgyfel and the master's button panel.
            PopupApoloUgyfel.myInit(this.ApoloAdatBrowseButton, "SzeUgyfel", this.UgyfelAdatTextBoxInPairs, "Ugyfelid", PanelUgyfel, this.MyMasterControl.getPanelBTN());
            PopupUtcaApolo.myInit(this.ApoloUgyfelCimBrowseButton, "CimUtca", this.ApoloUgyfelCimTextBoxInPairs, "UtcaID", PanelUgyfel, this.MyMasterControl.getPanelBTN());
            PopupApoltUgyfel.myInit(this.ApoltAdatBrowseButton, "SzeUgyfel", this.TextBoxInPairsApoltUgyfel, "Ugyfelid", PanelUgyfel, this.MyMasterControl.getPanelBTN());
            PopupUtcaApolt.myInit(this.ApoltUgyfelCimBrowseButton, "CimUtca", this.ApoltUgyfelCimTextBoxInPairs, "UtcaID", PanelUgyfel, this.MyMasterControl.getPanelBTN());
            #endregion Poppok

            // setSettings has already decided this button's visibility. These lines can only hide
            // it further when the page is in read-only use, and the label and enabled state
            // follow.
            ImageButtonTablazat.Visible = ImageButtonTablazat.Visible && !KSZH_Future.IsReadOnlyUse(Page);

            ImageButtonTablazat.Enabled = ImageButtonTablazat.Visible && !KSZH_Future.IsReadOnlyUse(Page);
            LabelTablazat.Visible = ImageButtonTablazat.Visible && !KSZH_Future.IsReadOnlyUse(Page);
            // A change of benefit type posts back at once so that
            // DropDownListEllatasTip_SelectedIndexChanged can update the data source's "aktiv"
            // parameter.
            DropDownListEllatasTip.AutoPostBack = true;
            DropDownListEllatasTip.SelectedIndexChanged += new System.EventHandler(this.DropDownListEllatasTip_SelectedIndexChanged);

            DropDownListAllTip.SelectedIndexChanged += new System.EventHandler(this.DropDownListAllTip_SelectedIndexChanged);
            BrowseControlApoltBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.BTNApoltBrowse_Click);
            #endregion Main
        }

        private void rechargeDropDownListMegszOkaID(SqlConnection con, string ellformaid)
        {
            // The current selection is saved before the refill, because fillControl replaces the
            // items.
            string selectedID = DropDownListMegszOkaID.SelectedValue;
            string selectedText = DropDownListMegszOkaID.SelectedItem.Text;

            Fuggvenyek.Control_Functions.fillControl(
                con,
                new System.Web.UI.WebControls.ListControl[]{ DropDownListMegszOkaID},
                DSMegszOka.SelectCommand.Replace("@DBTipus",MyMasterPage.getDBTipus().ToString()).Replace("@modulid",WinIKSZ.GetModulBit().ToString()).Replace("@EllFormaID",string.IsNullOrEmpty(ellformaid)?"0":ellformaid)
                ,string.Empty, string.Empty, true);
            // For no form, or form "0", the freshly filled list is kept as it is and the old
            // selection is not restored.
            if(string.IsNullOrEmpty(ellformaid) || ellformaid.Equals("0"))
            {
                return; 
            }

            try
            {
                // If the old reason is missing from the new list, it is added back under its old
                // text so it can stay selected. Any exception during this reselection is ignored
                // and the refilled list remains.
                if (DropDownListMegszOkaID.Items.FindByValue(selectedID) == null)
                {
                    DropDownListMegszOkaID.Items.Add(new ListItem(selectedText, selectedID));
                }

                DropDownListMegszOkaID.SelectedValue = selectedID;
            }
            catch (Exception)
            {
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Changing this type hides the hyl link and clears the master page's message, so output
        /// from an earlier list does not stay on screen.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.hyl.Visible = false;
            this.MyMasterPage.setLBLMessage("", false);
        }

        private void DropDownListEllatasTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen benefit type becomes the default of the data source's "aktiv" parameter.
            // It takes effect when the data source next selects.
            dsEllforma.SelectParameters["aktiv"].DefaultValue = DropDownListEllatasTip.SelectedValue;
        }

        protected void DropDownListListaTipus_SelectedIndexChanged(object sender, EventArgs e)
        {
            onListListaTipus();
        }


        /// <summary>
        /// Decides from list type and module whether the benefit selection is fixed. Example:
        /// module 14 with list "5" sets isKozgyogy, hides the select-all and select-none buttons,
        /// disables CheckBoxListTamogatasok, passes {"2210"} to CheckTam and then runs
        /// jogcimfrissit.
        /// </summary>
        void onListListaTipus()
        {
            // Example: list "9" in module 15 or 17, or list "6" in module 13, gives the fixed
            // codes 1103, 1203 and 17002.
            bool isNevsorOrKotelezett =
                    (DropDownListListaTipus.SelectedValue.Equals("6") && MyMasterPage.getModulID() == 13)
                    || (DropDownListListaTipus.SelectedValue.Equals("9") && MyMasterPage.getModulID() == 17)
                    || (DropDownListListaTipus.SelectedValue.Equals("9") && MyMasterPage.getModulID() == 15);

            bool isGYOD = (DropDownListListaTipus.SelectedValue.Equals("6") || DropDownListListaTipus.SelectedValue.Equals("16")) && MyMasterPage.getModulID() == 14;
            bool isKozgyogy = DropDownListListaTipus.SelectedValue.Equals("5") && MyMasterPage.getModulID() == 14;
            bool isGYODListaVagyGYODkifizetes = DropDownListListaTipus.SelectedValue.Equals("15") && MyMasterPage.getModulID() == 14;

            // Any one of these cases makes the benefit selection read-only. When none applies, the
            // buttons and list are enabled again.
            bool isReadOnly = isNevsorOrKotelezett || isKozgyogy || isGYOD || isGYODListaVagyGYODkifizetes;

            ImageButton_TamNone.Visible =
            ImageButton_TamAll.Visible = !isReadOnly;
            CheckBoxListTamogatasok.Enabled = !isReadOnly;

            if (isKozgyogy)
                CheckTam(new string[] { "2210" });
            else if (isNevsorOrKotelezett)
                CheckTam(new string[] { "1103", "1203", "17002" });
            else if (isGYOD)
                CheckTam(new string[] { "2104" });
            else if (isGYODListaVagyGYODkifizetes)
                CheckTam(new string[] { "2117" });

            // The benefit panel is refreshed only when codes were fixed above, so a free selection
            // is left untouched.
            if (isReadOnly)
                jogcimfrissit();

            // Both case-worker filters are re-enabled first, so the lock below is decided afresh
            // on each change of list type.
            InputDropDownSimpleUgyintezoID.Enabled = InputDropDownUgyintezo.Enabled = true;
            // The simple case-worker dropdown shows only for list "2".
            InputDropDownSimpleUgyintezoID.Visible = DropDownListListaTipus.SelectedValue.Equals("2");
            // When the user is limited to their own cases, every visible case-worker filter is set
            // to their ID and locked.
            if (UgyintezoID != null)
            {
                if (InputDropDownSimpleUgyintezoID.Visible)
                {
                    InputDropDownSimpleUgyintezoID.Value = UgyintezoID;
                    InputDropDownSimpleUgyintezoID.Enabled = false;
                }
                if (InputDropDownUgyintezo.Visible)
                {
                    InputDropDownUgyintezo.Value = UgyintezoID;
                    InputDropDownUgyintezo.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Sets control visibility from the current list type and module. Its blocks run in order
        /// and some reassign the same controls, so the last matching block wins.
        /// </summary>
        private void setSettings()
        {
            Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = PanelListaTipus.Visible = GraphicalCheckBoxCsakNevsor.Visible = true;
            Databases.Columns = 2;

            // For these list types the names-only checkbox is hidden and also cleared. Otherwise a
            // tick left over from another list would keep hiding the panels tested in Page_Load.
            if ((new string[] { "5", "6", "8", "9", "10", "11", "14", "15", "16" }).Contains(DropDownListListaTipus.SelectedValue))
            {
                GraphicalCheckBoxCsakNevsor.Visible =
                GraphicalCheckBoxCsakNevsor.Checked = false;
            }
            else
            {
                GraphicalCheckBoxCsakNevsor.Visible = true;
            }


            // The review-date and decision filters are hidden for lists "8" and "9", and for every
            // list in module 17.
            if ((new string[] { "9", "8" }).Contains(DropDownListListaTipus.SelectedValue) || MyMasterPage.getModulID() == 17)
            {
                DatumValasztoFelulVizsgalat.Visible =
                LabelFelulvizsgDontes.Visible =
                DropDownListDontesTipus.Visible = false;
            }
            else
            {
                DatumValasztoFelulVizsgalat.Visible =
                LabelFelulvizsgDontes.Visible =
                DropDownListDontesTipus.Visible = true;
            }

            // For list "9" only the client labels are relabelled as obligor. The visibility set
            // here is reassigned for every list type by the "8" block that follows.
            if ((new string[] { "9" }).Contains(DropDownListListaTipus.SelectedValue))
            {
                LabelTamAllapot.Visible =
                LabelMegszOkaID.Visible =
                DropDownListTamAllapot.Visible =
                DropDownListMegszOkaID.Visible =
                AllapotDatumValaszto.Visible = false;
                LabelUgyfelAdatok.Text = "Kötelezett adatai";
                LabelUgyfel.Text = "Konkrét kötelezett:";
            }
            else
            {
                LabelTamAllapot.Visible =
                LabelMegszOkaID.Visible =
                DropDownListTamAllapot.Visible =
                DropDownListMegszOkaID.Visible =
                AllapotDatumValaszto.Visible = true;
                LabelUgyfelAdatok.Text = "Ügyfél adatai";
                LabelUgyfel.Text = "Konkrét ügyfél:";
            }
            // This block decides the final visibility of the state, termination-reason and
            // state-date filters: hidden for list "8", shown for every other list.
            if ((new string[] { "8" }).Contains(this.DropDownListListaTipus.SelectedValue))
            {
                LabelTamAllapot.Visible =
                LabelMegszOkaID.Visible =
                DropDownListTamAllapot.Visible =
                DropDownListMegszOkaID.Visible =
                AllapotDatumValaszto.Visible = false;

            }
            else
            {


                LabelTamAllapot.Visible =
                LabelMegszOkaID.Visible =
                DropDownListTamAllapot.Visible =
                DropDownListMegszOkaID.Visible =
                AllapotDatumValaszto.Visible = true;

            }


            // In module 15 the state-date, action and case-worker filters and the two
            // request-state dropdowns keep whatever visibility they already had.
            if (MyMasterPage.getModulID() != 15)
            {
                // For requests in module 17 the alternative request-state dropdown replaces the
                // normal one, and the date, action and case-worker filters are hidden. Exactly one
                // of the two request-state dropdowns is shown.
                if ((new string[] { "4" }).Contains(DropDownListListaTipus.SelectedValue) && MyMasterPage.getModulID() == 17)
                {
                    DatumValasztoControlAllapot.Visible =
                    InputDropDownCselekmenyID.Visible =
                    InputDropDownUgyintezo.Visible = false;
                    DropDownListKerelemAllapotGy.Visible = true;
                    DropDownListKerelemAllapot.Visible = !DropDownListKerelemAllapotGy.Visible;
                }
                else
                {

                    DatumValasztoControlAllapot.Visible =
                    InputDropDownCselekmenyID.Visible =
                    InputDropDownUgyintezo.Visible = true;
                    DropDownListKerelemAllapotGy.Visible = false;
                    DropDownListKerelemAllapot.Visible = !DropDownListKerelemAllapotGy.Visible;
                }
            }

            // The table export button is offered for the listed types, and for list "5" only in
            // module 14, unless the page is in read-only use.
            if ((new string[] { "1", "2", "3", "4", "8", "10", "11", "12", "13", "14", "16" }).Contains(DropDownListListaTipus.SelectedValue)
                || (this.DropDownListListaTipus.SelectedValue.Equals("5") && MyMasterPage.getModulID() == 14))
            {
                ImageButtonTablazat.Visible =
                LabelTablazat.Visible = !KSZH_Future.IsReadOnlyUse(Page);
            }
            else
            {
                ImageButtonTablazat.Visible =
                LabelTablazat.Visible = false;
            }

            // The type dropdown and its label follow the export label, so they appear only when
            // export is offered.
            LabelAllTip.Visible =
            DropDownListAllTip.Visible = LabelTablazat.Visible;

            // The suspension list hides printing, the list-type panel and the names-only box, and
            // shows the database selector in three columns instead of two.
            if ((new string[] { "13" }).Contains(this.DropDownListListaTipus.SelectedValue))
            {
                Btn_Nyomtat.Visible =
                LabelBtn_Nyomtat.Visible =
                PanelListaTipus.Visible = GraphicalCheckBoxCsakNevsor.Visible = false;
                Databases.Columns = 3;
            }
        }


        /// <summary>
        /// Index 0 shows the carer age filter, any other index shows the cared-person one. The
        /// hidden filter is reset to its first item so a stale choice does not stay selected.
        /// </summary>
        protected void DropDownListApolasiTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DropDownListApoloKor.Visible = DropDownListApolasiTip.SelectedIndex == 0;
            this.DropDownListApoltKor.Visible = !this.DropDownListApoloKor.Visible;
            if (!DropDownListApoloKor.Visible)
                DropDownListApoloKor.SelectedIndex = 0;
            if (!DropDownListApoltKor.Visible)
                DropDownListApoltKor.SelectedIndex = 0;

        }

        /// <summary>
        /// The same swap as for the care type, here between the carer and cared-person age filters.
        /// </summary>
        protected void DropDownListGyodTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DropDownListGondozoKor.Visible = DropDownListGyodTip.SelectedIndex == 0;
            this.DropDownListGondozottKor.Visible = !this.DropDownListGondozoKor.Visible;
            if (!DropDownListGondozoKor.Visible)
                DropDownListGondozoKor.SelectedIndex = 0;
            if (!DropDownListGondozottKor.Visible)
                DropDownListGondozottKor.SelectedIndex = 0;
        }


        /// <summary>
        /// Opens the client page as a modal window, 1000 by 670, and returns the chosen client into
        /// TextBoxInPairsApolt.
        /// </summary>
        protected void BTNApoltBrowse_Click(object sender, System.EventArgs e)
        {
            BrowseControlApoltBrowse.browseWindow(
                this
                , sender
                , "../../../../pages/Common/common_pages/UgyfelSzoc.aspx?MODAL=1&PARS_TIPUSID=K"
                , this.PanelUgyfel
                , "SzeUgyfel"
                , this.TextBoxInPairsApolt
                , null
                , null
                , this.MyMasterControl.getPanelBTN()
                , false
                , true
                , 1000
                , 670);

        }


        /// <summary>
        /// The item values are the codes that every other method compares against. Value "6" means
        /// the child-support list in module 13 but the care data list in module 14.
        /// </summary>
        public void setListaTipus()
        {
            DropDownListListaTipus.Items.Clear();
            DropDownListListaTipus.Items.Add(new ListItem() { Text = "Névsor", Value = "1" });
            DropDownListListaTipus.Items.Add(new ListItem() { Text = "Támogatások", Value = "2" });
            DropDownListListaTipus.Items.Add(new ListItem() { Text = "Pénzügyadatok", Value = "3" });
            // Every module gets values "1", "2", "3" and "10". "Kérelmek" is left out only in
            // module 15.
            if (MyMasterPage.getModulID() != 15)
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Kérelmek", Value = "4" });

            if (MyMasterPage.getModulID() == 13)
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Gyermektartásdíj megelőlegezése lista", Value = "6" });
            else if (MyMasterPage.getModulID() == 14)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Közgyógyellátás lista", Value = "5" });
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Ápolási adatszolg. lista", Value = "6" });
            }
            else if (MyMasterPage.getModulID() == 15)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Kötelezettségek analitikus nyílvántartása", Value = "8" });
            }
            // Value "9" is offered in modules 15 and 17. Value "8" is offered only in module 15.
            if (MyMasterPage.getModulID() == 17 || MyMasterPage.getModulID() == 15)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Követelések analitikus nyílvántartása", Value = "9" });
            }
            DropDownListListaTipus.Items.Add(new ListItem() { Text = "Sikertelen kifizetések", Value = "10" });
            if (MyMasterPage.getModulID() == 15)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Tranzakció lista", Value = "11" });
            }
            // Values "12" to "16" are added only in module 14.
            if (MyMasterPage.getModulID() == 14)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Felülvizsgálat lista", Value = "12" });

            }
            if (MyMasterPage.getModulID() == 14)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Szünetelés lista", Value = "13" });

            }
            if (MyMasterPage.getModulID() == 14)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Levonások listázása", Value = "14" });

            }
            if (MyMasterPage.getModulID() == 14)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "GYOD adatszolg. lista", Value = "15" });
            }
            if (MyMasterPage.getModulID() == 14)
            {
                DropDownListListaTipus.Items.Add(new ListItem() { Text = "Ápoló - Ápolt lista", Value = "16" });
            }
            DropDownListListaTipus.DataBind();
        }

        /// <summary>
        /// Shared click handler for the two image buttons wired in Page_Load.
        /// </summary>
        protected void CheckJogcimfeltolt_Click(object sender, EventArgs e)
        {
            jogcimfrissit();
        }
        protected void RefreshDatabases_Click(object sender, ImageClickEventArgs ic)
        {
            jogcimfrissit();
        }

        /// <summary>
        /// Calls jogcimRefresh on PanelJogcimek, then selects every item in every CheckBoxList
        /// directly inside that panel. Nested lists are not reached.
        /// </summary>
        void jogcimfrissit()
        {
            jogcimRefresh(PanelJogcimek, true);

            foreach (Control c in PanelJogcimek.Controls)
            {
                if (c is CheckBoxList)
                {
                    foreach (ListItem li in ((CheckBoxList)c).Items)
                    {
                        li.Selected = true;
                    }
                }
            }
        }

    }
}
