/*
 * Sets up the Kerelem page on every request. It reads the module, the database type and the user's
 * permission settings from the master page, then narrows the master list by rewriting fixed
 * fragments of its SelectCommand text. It adds extra toolbar buttons and filter controls to the
 * master control and binds the lookup popups to their target fields. Work needed once (choosing
 * the amount control, filling lists, loading the default currency and data sources) sits in
 * !IsPostBack blocks, while SQL rewriting, dynamic buttons and event wiring repeat on each
 * postback. LoadUgyfel, the client popup's AfterLoadPairs callback, adjusts the amount and student
 * fields by form type and client age.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Admin;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Kerelem : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on first load and on every postback, and the order of its steps matters. The
        /// master-page references are read first because most later steps use them. The
        /// SelectCommand text is rewritten before the modal search can run.
        /// setEnabledAndImageDataPage_Load is called last, after all controls and handlers are in
        /// place.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // MyMasterPage and MyMasterControl are fields shared with the page's other methods,
            // and they are reassigned here on each request because a page instance does not
            // survive between requests.
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            this.ModulID = MyMasterPage.getModulID().ToString();
            this.adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();
            Fuggvenyek.Control_Functions.setKotelezo(LabelUgyfelID, LabelUgyintezoID, LabelAllapot, EllatasJogcim1.LabelJogcim);
            // RegisterPostBackControl makes this button send a full postback even inside an
            // UpdatePanel, instead of an asynchronous partial one.
            ScriptManager.GetCurrent(Page).RegisterPostBackControl(this.ImageButtonBeilleszt);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(this.PanelKodtarak, this.SzukitoControlMaster, this.TabContainer2);
                // One of two controls carries the amount, picked by database type. With type 1,
                // the FHT calculator control is required, visible and bound to the Osszeg field,
                // while InputTextOsszeg is hidden with an empty field name. Type 0 gives the
                // reverse. Any other type leaves both hidden and unbound. The two browse divs
                // follow the same choice.
                this.SzamolFhtControlUpdate.Kotelezo = kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic() == 1 ? 1 : 0;
                this.InputTextOsszeg.Kotelezo = kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic() == 0 ? 1 : 0;
                this.SzamolFhtControlUpdate.Visible = this.SzamolFhtControlUpdate.Kotelezo == 1;
                this.SzamolFhtControlUpdate.Field = this.SzamolFhtControlUpdate.Kotelezo == 1 ? "Osszeg" : string.Empty;
                this.InputTextOsszeg.Visible = this.InputTextOsszeg.Kotelezo == 1;
                this.InputTextOsszeg.Field = this.InputTextOsszeg.Kotelezo == 1 ? "Osszeg" : string.Empty;
                this.DivControlSzamolFHTBrowse.Visible = this.SzamolFhtControlUpdate.Kotelezo == 1;
                this.DivControlSzamolLFTBrowse.Visible = this.InputTextOsszeg.Kotelezo == 1;
                ((TextBox)InputTextRendszPenzEll.GetTextBoxDB).AutoPostBack = true;

                TextBoxInPairsGondoz1_ID.Kotelezo = 1;
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (con.State.Equals(ConnectionState.Closed))
                    {
                        con.Open();
                    }
                    this.MyKorlevelControl.initialize();
                }
                ((WebControl)this.EllatasJogcim1.getEllatasDropDown()).Width = 620;
                // Items are filled on first load only, and a ListControl keeps them across
                // postbacks in view state when view state is enabled.
                Fuggvenyek.Control_Functions.fillControlWithArray3Aktiv((ListControl)this.InputDropDownJogallas.GetControl, JovSavok.VIEW_JOGALLAS, true, true);
            }


            if (!IsPostBack)
            {
                AktualSzamoloBrowseControl.ImageBrowse = WinIKSZ.Img_CALC;
                AktualSzamoloBrowseControl.setBrowseImage(AktualSzamoloBrowseControl.getImageButtonBrowse(), true, WinIKSZ.Img_CALC);
                AktualSzamoloBrowseControl.ImageBrowseColorless = WinIKSZ.Img_CALC_GRAY;
            }
            string[] ellFormaids = null;
            bool onlyOwnEllatas = false;

            // Settings not stored yet for the module (a first visit) are read from the database
            // here, so the list never runs without its form-type or clerk filter.
            UsersAndPermissions.UsersPermission permissions = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString());
            if (permissions == null)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();
                    permissions = new UsersAndPermissions().setPermissionSettings(con, (InterfaceMaster)Page.Master);
                }
            }
            ellFormaids = permissions.EllformaIDs;
            onlyOwnEllatas = permissions.OnlyOwnEllatas;

            // The clerk ID is passed only when permissions limit the user to their own cases;
            // otherwise null is passed. The allowed form-type IDs go in either way.
            this.EllatasJogcim1.myInitData(PanelAdatok, MyMasterControl.getPanelBTN(), ellFormaids, onlyOwnEllatas ? MyMasterPage.UgyintezoID.ToString() : null, this.PopupEllatasJogcim);

            // The extra button panel appears only for database type 1 together with an admin user.
            this.PanelButtonPlus.Visible = MyMasterPage.getDBTipus() == 1 && MyMasterPage.IsAdmin;

            string ellFormaCond = string.Empty;

            // These filters work by text substitution, so the WHERE fragment below must appear
            // verbatim in the data source's SelectCommand, or Replace changes nothing and the list
            // stays unfiltered. Each ID gets a leading comma and Substring(1) drops the first one.
            // For example, IDs "3" and "7" give ",3,7", then "3,7", and the condition AND
            // T.EllformaID IN (3,7). A null or empty array adds no condition.
            if (ellFormaids != null && ellFormaids.Length > 0)
            {
                foreach (string EF in ellFormaids)
                {
                    ellFormaCond += "," + EF;
                }

                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("WHERE (T.JogcimID IS NULL OR uj.JogcimID IS NOT NULL)", string.Format("WHERE (T.JogcimID IS NULL OR uj.JogcimID IS NOT NULL) AND T.EllformaID IN ({0})", ellFormaCond.Substring(1)));
            }
            // The replacement text starts with the same WHERE fragment it replaces, so this second
            // Replace still finds it after the form-type condition was added. It appends the clerk
            // condition, and both filters then apply together.
            if (onlyOwnEllatas)
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("WHERE (T.JogcimID IS NULL OR uj.JogcimID IS NOT NULL)", string.Format("WHERE (T.JogcimID IS NULL OR uj.JogcimID IS NOT NULL) AND T.UgyintezoID={0}", MyMasterPage.UgyintezoID.ToString(), ellFormaCond));
            }
            // @Rontott is swapped for a literal 0 or 1 rather than bound as a parameter. Because
            // the checkbox gets AutoPostBack further down, each toggle rebuilds the command with
            // the new state.
            if (GraphicalCheckBoxCsakRontott.Checked)
            { SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "1"); }
            else { SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "0"); }

            // Giving each relation browse button its own validation group means a click runs only
            // the validators of that person's group, not those of the other person blocks.
            BrowseButtonRokoniAg.ValidationGroup = "ApolSzemely";
            BrowseButtonRokoniAg1.ValidationGroup = "Gond1Szemely";
            BrowseButtonRokoniAg2.ValidationGroup = "Gond2Szemely";
            BrowseButtonRokoniAg3.ValidationGroup = "Gond3Szemely";


            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = MyMasterPage.getModulID().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();
            Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);

            dsElutasitasOka.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();
            // The rejection-reason list takes its module value from GetModulBit, not from
            // getModulID as the master list does.
            dsElutasitasOka.SelectParameters["modulid"].DefaultValue = WinIKSZ.GetModulBit().ToString();
            MyMasterControl.ButtonPrintVisible = true;

            string strPostBackEventTarget = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);

            // MODAL=1 in the request switches the page into modal mode: the support filter is
            // shown and preset, and GraphicalCheckBoxCsakRontott is hidden. On first load, a
            // session value of "1" under SESSION_PARAMETER_VALUE plus "Kerelem" also fixes the
            // status filter to "E" and disables it.
            if (this.Request.Params.Get("MODAL") == "1")
            {
                if (!IsPostBack)
                {
                    object x = Session[MasterControl.SESSION_PARAMETER_VALUE + "Kerelem"];
                    if (x != null && x.ToString().Equals("1"))
                    {
                        this.DropDownListAllapotFeltetel.SelectedValue = "E";
                        this.DropDownListAllapotFeltetel.Enabled = false;
                    }
                    this.DropDownListTamogatas.SelectedIndex = 1;
                }
                this.LabelTamogatas.Visible = this.DropDownListTamogatas.Visible = true;
                ((Control)this.GraphicalCheckBoxCsakRontott).Visible = false;
            }
            else
            {
                // Outside modal mode the index is forced to 0, so the extra join below is never
                // applied there.
                this.LabelTamogatas.Visible = this.DropDownListTamogatas.Visible = false;
                this.DropDownListTamogatas.SelectedIndex = 0;
            }

            // Like the WHERE filters, this relies on the exact JOIN text being present in
            // SelectCommand. The replacement keeps the original join and adds one to Ellfelvetel,
            // limited to rows with Rontott = 0 and the current module ID.
            if (DropDownListTamogatas.SelectedIndex > 0)
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("LEFT OUTER JOIN SzeUgyfel uf ON T.UgyfelID = uf.UgyfelID", string.Format(@"LEFT OUTER JOIN SzeUgyfel uf ON T.UgyfelID = uf.UgyfelID 
                                    LEFT OUTER JOIN Ellfelvetel F ON T.KerelemID=F.KerelemID AND F.Rontott = 0 AND F.ModulID={0}", kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat()));
            }

            string plusWhereValue = plusWhere();

            // setWhere_plus is called only when plusWhere returns a non-empty condition; an empty
            // result leaves the master control's extra condition as it was.
            if (plusWhereValue.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusWhereValue, "");
            }

            modosithatoak = true;
            // Both the representative search button and the HH_v_HHH grid column appear only in
            // module 13. The column is found by name through getColumnIndexByName rather than by a
            // fixed index.
            InputPairsButtonKepviseloKeres.Visible = MyMasterPage.getModulID().ToString().Equals("13") && SzukitoControlMaster.Visible;
            SzukitoControlMaster.Grid.Columns[Fuggvenyek.Control_Functions.getColumnIndexByName(SzukitoControlMaster.Grid, "HH_v_HHH")].Visible = MyMasterPage.getModulID() == 13 ? true : false;
            // ASP.NET does not keep event subscriptions between requests, so these handlers are
            // attached on every load. SelectedIndexChangedBefore is subscribed before
            // SelectedIndexChanged further down, and handlers of one event run in subscription
            // order, so it runs first.
            SzukitoControlMaster.Grid.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(this.SelectedIndexChangedBefore);
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, this.TabContainer2, this.PanelAdatok, "EllKerelem", "T.KerelemID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack && this.Request.Params.Get("MODAL") == "1")
            {
                // On the first modal load the search runs at once, after all the SQL rewriting
                // above, so the list opens already filtered.
                this.SzukitoControlMaster.Find_Click();
                ((Control)this.GraphicalCheckBoxCsakRontott).Visible = false;
            }

            // One connection serves all the first-load database work in this block.
            if (!IsPostBack)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (con.State.Equals(ConnectionState.Closed))
                    {
                        con.Open();
                    }
                    setPtlVisible(PtellVisible(con));
                    // The default currency ID is read once, stored per module ID through
                    // ServerVariables.Store and copied into TextBoxDBEgyfojovPenznemID.
                    string sqlCommand = "SELECT TOP 1 penznemid FROM penznem WHERE [default]=1";
                    int penznemID = Fuggvenyek.DBFuncs.getValueFromSql<int>(sqlCommand, null, "penznemid", false);
                    ServerVariables.Store.storePenznem<string>(Page, null, this.MyMasterPage.getModulID().ToString(), penznemID.ToString());
                    ((TextBox)TextBoxDBEgyfojovPenznemID).Text = penznemID.ToString();
                    this.datasourceCharge(con, ellFormaCond);
                    new UsersAndPermissions().setPermissionSettings(con, (InterfaceMaster)Page.Master);
                }
                MyMasterControl.PostConfirmButtonExtenderState = true;
            }

            // Buttons added through buttonAddfirst are dynamic controls, so they must be created
            // on every request, postbacks included, for their Click handlers to fire. PtellVisible
            // gets null here instead of a connection.
            if (PtellVisible(null))
            {
                var plusButtons = MyMasterControl.buttonAddfirst("BrowsePtellInfo", "~/images_elemek/LORMETEC_TRANSFER_28_28.png", "Ptell információk");
                ((ImageButton)plusButtons[0]).ToolTip = "Ptell interface aktuális állapotának megjelenítése";
                ((ImageButton)plusButtons[0]).Click += this.PtellInfoBasic.InterfacePopup_Click;
                ((ImageButton)plusButtons[0]).Click += this.MyMasterControl.OnplussVis;
                this.MyMasterControl.addPlusControls(plusButtons, null, true);
            }
            //events
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(this.onNew);
            SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            MyMasterControl.getPrintButton().Click += new System.Web.UI.ImageClickEventHandler(this.onPrint);
            // Cancel, Back, Edit and Post first have the master control's own handler disabled and
            // then get the page's handler. New and Print are not disabled first, so the page
            // handler is added to them.
            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += new System.Web.UI.ImageClickEventHandler(this.onCancel);
            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += new System.Web.UI.ImageClickEventHandler(this.onBack);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(this.onUpdate);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(this.onPost);
            ((TextBox)InputDateKelte.GetTextBoxDB).TextChanged += new System.EventHandler(this.KelteDatuma_GetTextBoxDB_TextChanged);
            SzukitoControlMaster.ButtonFindDelete.Click += new System.Web.UI.ImageClickEventHandler(this.Kerelem_Click);
            SzukitoControlMaster.ButtonFind.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonFind_Click);
            ((ListControl)EllatasJogcim1.getEllatasDropDown()).SelectedIndexChanged += new System.EventHandler(this.DropDownListEllFormaChanged);
            this.EllatasJogcim1.setJogcimSelectedIndexChangedEvent(new System.EventHandler(this.DropDownListJogcimChanged));
            (DropDownListAllapot as ListControl).SelectedIndexChanged += this.DropDownListAllapot_SelectedIndexChanged;
            GraphicalCheckBoxRontott.CheckedChanged += GraphicalCheckBoxRontott_CheckedChanged;
            CheckBoxTanulo.CheckedChanged += this.CheckBoxTanulo_CheckedChanged;
            // AutoPostBack makes each toggle reach the server at once, where the @Rontott
            // replacement above is redone with the new state.
            GraphicalCheckBoxCsakRontott.AutoPostBack = true;
            GraphicalCheckBoxCsakRontott.CheckedChanged += new System.EventHandler(this.GraphicalCheckCsakBoxRontott_CheckedChanged);
            if (MyMasterPage.getModulID().ToString().Equals("13"))
            {
                Control[] controlsHH = { InputPairsButtonKepviseloKeres };
                MyMasterControl.addPlusControls(controlsHH, SzukitoControlMaster, true);
                changeEllatas();
            }
            if (this.Request.Params.Get("MODAL") == "1")
            {
                Control[] controlsTamog = { LabelTamogatas, DropDownListTamogatas };
                MyMasterControl.addPlusControls(controlsTamog, SzukitoControlMaster, false);
            }

            Control[] controls ={ LabelAllapotFeltetel, DropDownListAllapotFeltetel, LabelEljarasIdotartama,   GraphicalCheckBoxKerelem, DropDownListEljarasIdotartama
                                       ,GraphicalCheckBoxOnlyread
                                       ,GraphicalCheckBoxCsakRontott};

            // GraphicalCheckBoxCsakRontott is also in the array above, so in modal mode it is
            // hidden again right before addPlusControls receives it.
            if (this.Request.Params.Get("MODAL") == "1") { ((Control)this.GraphicalCheckBoxCsakRontott).Visible = false; }
            MyMasterControl.addPlusControls(controls, this.SzukitoControlMaster, false);
            MyMasterControl.addEventVisiblePluss(null, null);
            // Two identical save-with-print buttons share one handler; one is placed with the Edit
            // button and the other with the Post button. ValidationGroup InsAlapData makes that
            // group's validators run before onPrintIratminta. The last argument is false for
            // read-only use.
            Control[] langPlusButtons = MyMasterControl.buttonAddfirst("BrowseIratminta", WinIKSZ.IMG_PRINT_28, "Mentés határozat nyomtatással");
            (langPlusButtons[0] as ImageButton).ValidationGroup = "InsAlapData";
            ((ImageButton)langPlusButtons[0]).Click += this.onPrintIratminta;
            ((ImageButton)langPlusButtons[0]).Click += this.MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(langPlusButtons, this.MyMasterControl.getEditButton(), !KSZH_Future.IsReadOnlyUse(Page));
            Control[] langPlusButtons2 = MyMasterControl.buttonAddfirst("BrowseIratminta2", WinIKSZ.IMG_PRINT_28, "Mentés határozat nyomtatással");
            (langPlusButtons2[0] as ImageButton).ValidationGroup = "InsAlapData";
            ((ImageButton)langPlusButtons2[0]).Click += this.onPrintIratminta;
            ((ImageButton)langPlusButtons2[0]).Click += this.MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(langPlusButtons2, this.MyMasterControl.getPostButton(), !KSZH_Future.IsReadOnlyUse(Page));
            MyMasterControl.addEventVisibleOnState();

            // The FOKA info button is shown to FOKA-entitled users and to admins. The FOKA status
            // event further down is wired for entitled users only.
            if (kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(this.Page) || MyMasterPage.IsAdmin)
            {
                var plusButtons = MyMasterControl.buttonAddfirst("BrowseFOKAInfo", "~/images_elemek/LORMETEC_TRANSFER2_28_28.png", "FOKA információk");
                ((ImageButton)plusButtons[0]).ToolTip = "FOKA interface aktuális állapotának megjelenítése";
                ((ImageButton)plusButtons[0]).Click += OnFokaInfo;
                ((ImageButton)plusButtons[0]).Click += this.MyMasterControl.OnplussVis;
                this.MyMasterControl.addPlusControls(plusButtons, null, true);
            }
            // InputTextRendszPenzEll is shown only for the IDS_GYOD_P and IDS_AP_P form types, and
            // this is recomputed on each request from the current selection.
            if (EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_GYOD_P) || EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_AP_P)) InputTextRendszPenzEll.Visible = true;
            else InputTextRendszPenzEll.Visible = false;

            ((TextBox)InputTextRendszPenzEll.GetTextBoxDB).TextChanged += InputTextRendszPenzEll_TextChanged;
            this.MyMasterControl.addEventToControl(this.EllatasJogcim1, (EventHandler)null);
            // Each popup is bound to its browse button, a table name, the pairs control that
            // receives the chosen ID, a key column and the panels. LoadUgyfel is set as the client
            // popup's AfterLoadPairs callback.
            this.PopupUgyfel.myInit(BrowseButtonUgyfel, "SzeUgyfel", TextBoxInPairsUgyfelID, "u.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupUgyfel.AfterLoadPairs = LoadUgyfel;
            this.PopupKerelmezo.myInit(BrowseButtonKerelmezo, "SzeUgyfel", TextBoxInPairsKerelmezoID, "u.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupKerelmezo.ButtonOK.Click += OnKerelmezoBrowse;
            this.PopupUgyintezo.myInit(BrowseButtonUgyintezo, "Dolgozo", TextBoxInPairsUgyintezoID, (string)null, new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupJogiSzemely.myInit(BrowseButtonJogiSzemely, "JogiSzemely", TextBoxInPairsJogiSzemelyID, "jsz.JogiSzemelyID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            // dsElutasitasOka, whose DBTipus and modulid defaults were set above, feeds the
            // rejection-reason drop-down.
            this.PopupElutOka.myInitD<DropDownList>(BrowseButtonElutOka, "EllElutasitasOka", DropDownListElutOkaID, dsElutasitasOka, new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupApolt.myInit(BrowseButtonApolt, "SzeUgyfel", TextBoxInPairsApolt_ID, "u.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupApolt.ButtonOK.Click += ButtonApolt_Click;
            this.PopupGondoz1.myInit(BrowseButtonGondoz1, "SzeUgyfel", TextBoxInPairsGondoz1_ID, "u.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupGondoz1.ButtonOK.Click += ButtonGondoz1_Click;
            this.PopupGondoz2.myInit(BrowseButtonGondoz2, "SzeUgyfel", TextBoxInPairsGondoz2_ID, "u.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupGondoz2.ButtonOK.Click += ButtonGondoz2_Click;
            this.PopupGondoz3.myInit(BrowseButtonGondoz3, "SzeUgyfel", TextBoxInPairsGondoz3_ID, "u.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupGondoz3.ButtonOK.Click += ButtonGondoz3_Click;
            // Each carer relation picker has its own browse button and its own popup, since a
            // popup fills only the list it was set up with last.
            this.PopupAPDRokoniAg.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg, "SzeRokoniAg", InputDropDownRokoniAgID, "SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg]   WHERE MEGNEVEZES IN ('szülő', 'örökbefogadó szülő', 'mostohaszülő', 'nevelőszülő', 'gyermek', 'örökbefogadott gyermek', 'mostoha gyermek', 'nevelt gyermek', 'unoka', 'házastárs/élettárs', 'egyéb')", "RokoniAgID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok });
            // The three GYOD relation lists share one query that takes rows where PTellKodIDGYOD
            // is set, while the APD list above is limited to a fixed set of names.
            this.PopupGYODRokoniAg.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg1, "SzeRokoniAg", InputDropDownRokoniAg1ID, "SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL", "RokoniAg1ID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok });
            this.PopupGYODRokoniAg2.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg2, "SzeRokoniAg", InputDropDownRokoniAg2ID, "SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL", "RokoniAg2ID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok });
            this.PopupGYODRokoniAg3.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg3, "SzeRokoniAg", InputDropDownRokoniAg3ID, "SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL", "RokoniAg3ID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok });
            //gyod valasztása..
            this.PopupKepviseloKeres.myInit(InputPairsButtonKepviseloKeres.GetButton, "SzeUgyfel", InputPairsButtonKepviseloKeres.GetPairs, "U.Ugyfelid", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupHitelezo.myInit(AdossagRendezesMain.ButtonJogiSzemelyID.GetButton, "JogiSzemely", AdossagRendezesMain.ButtonJogiSzemelyID.GetPairs, "jsz.JogiSzemelyID", new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN() });

            // The day calculator is added twice with one handler, once with the Back button and
            // once with the Cancel button.
            Control[] nap = this.MyMasterPage.getMasterControl().buttonAddfirst("NapKalku", "../../../images_elemek/LORMETEC_BROWSE_28_28.png", "Nap kalkulátor");
            ((ImageButton)nap[0]).Click += this.OnNapKalk;
            MyMasterControl.addPlusControls(nap, this.MyMasterControl.getBackButton());

            Control[] nap2 = this.MyMasterPage.getMasterControl().buttonAddfirst("NapKalku2", "../../../images_elemek/LORMETEC_BROWSE_28_28.png", "Nap kalkulátor");
            ((ImageButton)nap2[0]).Click += this.OnNapKalk;
            MyMasterControl.addPlusControls(nap2, this.MyMasterControl.getCancelButton());

            this.EgyFoJovControlKerel.ButtonShowEgyFoJov.Click += ButtonShowEgyFoJov_Click;
            this.EgyFoJovControlKerel.OnSavePlus = ButtonSaveEgyFoJov_Click;

            this.SzamolFhtControlUpdate.ButtonShowOsszeg.Click += ButtonShowOsszeg_Click;
            this.SzamolFhtControlUpdate.ButtonSaveEgyFoJov.Click += ButtonSaveFHTJov_Click;
            if (kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(this.Page))
            {
                this.FokaTamogatas.GetFokaAllapotButton.setEvent(OnFokaAllapot);
            }
            // In module 14 the EgyFoJov field is not required:
            // RequiredFieldValidatorEgyFoJovControl is disabled and its label loses the color
            // style.
            if (MyMasterPage.getModulID().ToString().Equals("14"))
            {
                RequiredFieldValidatorEgyFoJovControl.Enabled = false;
                EgyFoJovControlKerel.pubInputTextSimpleEgyFoJov.GetLabelControl.Style.Remove("color");
            }
            this.MyMasterControl.addEventToControl(AktualSzamoloBrowseControl, BTNSzamolBrowse_Click, false);
            this.MyMasterControl.addEventToControl(BrowseControlPenzOsszeg, BTNPenzOsszegBrowse_Click, false);
            if (!IsPostBack)
            {
                BrowseControlPenzOsszeg.setBrowseImage(BrowseControlPenzOsszeg.getImageButtonBrowse(), false, WinIKSZ.Img_CALC);
                BrowseControlSzamolLFTBrowse.setBrowseImage(BrowseControlSzamolLFTBrowse.getImageButtonBrowse(), true, WinIKSZ.Img_CALC);
            }


            // SelectedValue here is already the posted value, since ASP.NET loads post data before
            // Page_Load. Unless the status is "E" or "N", the save confirmation shows a warning;
            // for those two values the message is cleared.
            if (((ListControl)this.DropDownListAllapot).SelectedValue != "E" && ((ListControl)this.DropDownListAllapot).SelectedValue != "N")
            {
                MyMasterControl.LabelAllapotMessage = "Biztosan menti a tételt? <br><br> <font size='2' color='red'> A Kérelem állapotánál NEM Elutasítva vagy Támogatásra jogosult van kiválasztva! </font>";
            }
            else
            {
                MyMasterControl.ClearPostMessage();
            }

            // This runs last so that it sees every control added, shown or hidden above.
            setEnabledAndImageDataPage_Load();
        }

        /// <summary>
        /// DropDownListDBIskola, JogviszonyKezdete and JogviszonyVege are shown only while
        /// CheckBoxTanulo is checked. LoadUgyfel sets AutoPostBack on the checkbox, so each click
        /// reaches this handler.
        /// </summary>
        private void CheckBoxTanulo_CheckedChanged(object sender, EventArgs e)
        {
            if (!CheckBoxTanulo.Checked)
            {
                this.DropDownListDBIskola.Visible = false;
                this.JogviszonyKezdete.Visible = false;
                this.JogviszonyVege.Visible = false;
            } else
            {
                this.DropDownListDBIskola.Visible = true;
                this.JogviszonyKezdete.Visible = true;
                this.JogviszonyVege.Visible = true;
            }
        }

        /// <summary>
        /// Adjusts amount entry and the student fields to the selected form type. For types 1201
        /// and 1101, typed amount is disabled, the PenzOsszeg calculator is shown and the client's
        /// age decides the student fields. Other types hide the student fields and show the
        /// calculator only when the form type's SzamolasTip setting is 2 or 3. Type 1201 re-enables
        /// typed amount at the end.
        /// </summary>
        private void LoadUgyfel()
        {
            string elfId = this.EllatasJogcim1.getEllFormaID();
            string koroDatum = "";
            CheckBoxTanulo.AutoPostBack = true;


            if (elfId == "1201" || elfId == "1101") // Kamatmentes kölcsön és/vagy Tűzifatámogatás és Lakásfelújítási támogatás szerepel..
            {
                this.InputTextOsszeg.Enabled = false;
                this.BrowseControlPenzOsszeg.Visible = true;
                // With no client chosen, the student fields keep whatever state they had.
                if(TextBoxInPairsUgyfelID.TextId != "")
                {
                    string UgyfelId = TextBoxInPairsUgyfelID.TextId;
                    long ugyfelIdSzam;
                    // TryParse leaves 0 when the ID is not numeric. Only the parsed long is put
                    // into the SQL text, so the interpolation carries digits alone.
                    long.TryParse(UgyfelId, out ugyfelIdSzam);

                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (con.State != ConnectionState.Open)
                        {
                            con.Open();
                        }

                        // DATEDIFF(YY) counts year boundaries crossed, not birthdays, so one year
                        // is taken off while this year's birthday is still ahead.
                        string sqlCommand = $@"
                                                    SELECT   UgyfelID
                                                    ,SzulIdo
                                                    ,GETDATE() AS [Today]
                                                    ,DATEDIFF(YY,SzulIdo,GETDATE()) - CASE WHEN DATEADD(YY,DATEDIFF(YY,SzulIdo,GETDATE()),SzulIdo) > GETDATE() THEN 1 ELSE 0 END AS [Age]
                                                    FROM SzeUgyfel
                                                    WHERE UgyfelID={ugyfelIdSzam} ";

                        // Worked age: for a client born in December and queried in March of the
                        // next year, DATEDIFF gives 1. Adding 1 year to the birth date lands in
                        // December, after today, so 1 is taken off and Age is 0.
                        DataRowCollection DRC = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCommand);

                        foreach (DataRow DR in DRC)
                        {
                            // Age is column 3 of the SELECT. If several rows come back, the last
                            // one wins; if none do, koroDatum stays empty and the TryParse below
                            // fails, which hides the student fields.
                            koroDatum = DR[3].ToString();
                        }
                    }
                    int kor;
                    // Because the test is kor < 25, the range is 18 to 24: a client aged 24 is
                    // offered the student checkbox, while one aged 25 is not.
                    if (int.TryParse(koroDatum, out kor) && kor >= 18 && kor < 25) // Felsőoktatási hallgató: 18-25 év közöttiek
                    {
                        // If a school is already present in DropDownListDBIskola, the checkbox is
                        // ticked and its fields are shown. Otherwise the checkbox is offered
                        // unticked with its fields hidden.
                        if (this.DropDownListDBIskola.Text != "")
                        {
                            ((Control)CheckBoxTanulo).Visible = true;
                            CheckBoxTanulo.Checked = true;
                            this.DropDownListDBIskola.Visible = true;
                            this.JogviszonyKezdete.Visible = true;
                            this.JogviszonyVege.Visible = true;
                        }
                        else
                        {
                            ((Control)CheckBoxTanulo).Visible = true;
                            CheckBoxTanulo.Checked = false;
                            this.DropDownListDBIskola.Visible = false;
                            this.JogviszonyKezdete.Visible = false;
                            this.JogviszonyVege.Visible = false;
                        }    
                }
                    else
                    {
                        ((Control)CheckBoxTanulo).Visible = false;
                        // Outside the age range the checkbox itself is hidden, and
                        // JogviszonyKezdete also stops being required.
                        CheckBoxTanulo.Checked = false;
                        this.DropDownListDBIskola.Visible = false;
                        this.JogviszonyKezdete.Visible = false;
                        this.JogviszonyKezdete.Required = false;
                        this.JogviszonyVege.Visible = false;
                    }
                }
            } 
            else // Kamatmentes kölcsön és/vagy Tűzifatámogatás esetén nem legördülő listbol.. Ellfoma szerint!!!
            {
                ((Control)CheckBoxTanulo).Visible = false;
                this.InputTextOsszeg.Enabled = true;
                this.BrowseControlPenzOsszeg.Visible = false;
                this.DropDownListDBIskola.Visible = false;
                this.JogviszonyKezdete.Visible = false;
                this.JogviszonyKezdete.Required = false;
                this.JogviszonyVege.Visible = false;

                // Int32.Parse needs a numeric form type ID and throws FormatException otherwise,
                // for example when the ID is empty.
                int ellFormaID = Int32.Parse(EllatasJogcim1.getEllFormaID());
                DataRow beallitasok = Fuggvenyek.DBFuncs.Settings.getEllFormaBeallitasok(ellFormaID);
                string SZamolasTip = String.Empty;
                // SzamolasTip goes through Double.Parse and back to a string, so a stored decimal
                // such as 2.00 compares as "2". Both steps use the current culture.
                SZamolasTip = Double.Parse(beallitasok["SzamolasTip"].ToString()).ToString();
               
                if (SZamolasTip == "2" || ellFormaID == 1201 || ellFormaID == 1101 || SZamolasTip == "3")
                {
                    this.BrowseControlPenzOsszeg.Visible = true;
                }    
                else
                {
                    this.BrowseControlPenzOsszeg.Visible = false;
                }
            }

            // This overrides the disable done for 1201 above, so 1201 allows both a typed amount
            // and the calculator, while 1101 keeps only the calculator.
            if (elfId == "1201")
            {
                InputTextOsszeg.Enabled = true;
            }
        }
    }
}
