/*
 * Maintains GyamKezdemenyezes records through a master grid filtered by SzukitoControlMaster and a
 * detail panel, PanelAdatok, driven by the master control's New, Edit, Post, Cancel and Back
 * buttons. Page_Load re-wires every handler on each request and adjusts the grid's data source
 * from the MODAL request parameter and the two filter drop-downs. It then colours the grid rows.
 * Saving runs testError, then beforePost, which copies drop-down, picker and radio-button values
 * into the TextBoxDB fields of PanelAdatok before that panel goes to the insert or update helper.
 * The chosen case worker is saved under KEY_CLASS/KEY_UGYINT, and onNew reads it back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Fuggvenyek;
using static Fuggvenyek.Design;
using BelneDex;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using static Fuggvenyek.StringFunctions;
using static Fuggvenyek.DBFuncs;
using static Fuggvenyek.SessionFunctions;
using static Fuggvenyek.Control_Functions;
using static Fuggvenyek.PageAndBrowserFunctions;
using static Fuggvenyek.Registry;
using kozszolgalati.pages.iratminta;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.Gyamugy
{
    public partial class Kezdemenyezes : System.Web.UI.Page, ISettings
    {
        /// <summary>
        /// Class and key names passed to getValue and setValue in SerializeSettings, so a saved
        /// case worker can be found again for a new record.
        /// </summary>
        public static readonly string KEY_CLASS = "Kezdemenyezes";
        public static readonly string KEY_UGYINT = "KEY_KEZDUGYINT";
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        /// <summary>
        /// True only when the MODAL request parameter is exactly "1". A missing parameter or any
        /// other value counts as the normal, non-popup page.
        /// </summary>
        bool IsModal { get { return Request.Params["MODAL"] != null && Request.Params["MODAL"].Equals("1"); } }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the page is not hosted by a WinIKSZ master
            // page.
            MyMasterControl = (MyMasterPage = (WinIKSZ)Page.Master).getMasterControl();

            setKotelezo(LabelBeadasDatuma, LabelUgyfelID, LabelEllFormaID, LabelAllapotDatum, LabelAllapot);

            // The client picker fills two paired fields at once: the client ID and the birth date.
            BrowseControlUgyfelIDBrowse.setTargetMyControl(TextBoxInPairsUgyfelID, TextBoxInPairsSzulIdo);
            BrowseControlUgyfelID2Browse.setTargetMyControl(TextBoxInPairsKerelmezoID);
            BrowseControlJogiSzemelyIDBrowse.setTargetMyControl(TextBoxInPairsJogiSzemelyID);
            BrowseControlUgyintezoIDBrowse.setTargetMyControl(TextBoxInPairsUgyintezoID);


            // MINDEN becomes "1" on the normal page and "0" in modal mode. The status filter is
            // only offered outside modal mode. The parameter is set before replaceParInSqlCommand
            // runs on the same data source.
            SzukitoControlMaster.DsMaster.SelectParameters["MINDEN"].DefaultValue = ((!IsModal) ? 1 : 0).ToString();
            setControlsVisible(!IsModal, LabelAllapotFeltetel, DropDownListAllapotFeltetel);
            replaceParInSqlCommand(SzukitoControlMaster.DsMaster);

            MyMasterControl.ButtonPrintVisible = true;

            // The extra filter is applied only when at least one filter drop-down has a non-first
            // item selected. An empty string leaves the master control's filter untouched.
            string plus = plusWhere();
            if (plus.Length > 0)
            {
                MyMasterControl.setWhere_plus(plus, "");
            }

            if (IsModal)
            {
                // In modal mode, rows with status N or M are dropped from the list offered for
                // picking.
                SqlStringAndWhereFunctions.addCondition(SzukitoControlMaster.DsMaster, "Allapot not in ('N','M')");
            }

            // Binds the grid, tabs and detail panel to table GyamKezdemenyezes with key column
            // T.KerelemID. IsPostBack is passed in, so the first request and postbacks can be told
            // apart.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyamKezdemenyezes", "T.KerelemID",
                                                     SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // Event subscriptions are not kept between ASP.NET requests, so all of these handlers
            // are attached again on every load.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            SzukitoControlMaster.Grid.SelectedIndexChanged += SelectedIndexChanged;
            
            // In each pair, the master control's built-in handler is switched off before the
            // page's own handler is attached to the same button.
            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(onCancel);
            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(onBack);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);

            DropDownListAllapot.SelectedIndexChanged += DropDownListAllapot_SelectedIndexChanged;
            BrowseControlEllFormaIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNEllatasBrowse_Click);
            BrowseControlJogcimIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNJogcimBrowse_Click);
            BrowseControlUgyfelIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNSzeUgyfelBrowse_Click);
            BrowseControlUgyfelID2Browse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNSzeUgyfel2Browse_Click);
            BrowseControlJogiSzemelyIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNJogiSzemelyBrowse_Click);
            BrowseControlUgyintezoIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNDolgozoBrowse_Click);
            BrowseControlKepviselo1Browse.getImageButtonBrowse().Click += new ImageClickEventHandler(BrowseKepviselo1);
            BrowseControlKepviselo2Browse.getImageButtonBrowse().Click += new ImageClickEventHandler(BrowseKepviselo2);

            MyMasterControl.addPlusControls(new Control[] { LabelAllapotFeltetel, DropDownListAllapotFeltetel, LabelEljarasIdotartama, DropDownListEljarasIdotartama }, SzukitoControlMaster.Grid, false, true);
            MyMasterControl.addEventVisiblePluss(null, null);

            // buttonAddfirst returns a control array. The first element is cast to ImageButton and
            // prints a decision document through onPrintIratminta.
            Control[] bs = MyMasterPage.getMasterControl().buttonAddfirst("BrowseIratminta", WinIKSZ.Img_Iratminta, "Határozat nyomtatás");
            ((ImageButton)bs[0]).Click += new ImageClickEventHandler(onPrintIratminta);
            MyMasterControl.addPlusControls(bs, MyMasterControl.getBackButton(), false, true);
            // Both added controls are hidden only on the first request. On postbacks their
            // visibility is left as other code sets it.
            if (!IsPostBack)
            {
                bs[0].Visible = false;
                bs[1].Visible = false;
            }

            

            // This overrides the ButtonPrintVisible = true set earlier in Page_Load, so the print
            // button ends up hidden.
            MyMasterControl.getPrintButton().Visible = false;
            MyMasterControl.getPrintLabel().Visible = false;
            MyMasterControl.ButtonPrintVisible = false;
            // When the postback came from the care-form drop-down, the legal-basis list is rebuilt
            // for the newly chosen form.
            if (Control_Functions.GetPostBackControl(Page) == DropDownListEllFormaID)
            {
                changeEllForma(null, null);
            }

            // Connects the rejection-reason popup to its drop-down and data source under the name
            // EllElutasitasOka.
            PopupElutOka.myInitD(BrowseButtonElutOka, "EllElutasitasOka", DropDownListElutOkaID, dsElutasitasOka, PanelAdatok, MyMasterControl.getPanelBTN());

            // szinez runs after every master control click and sort, and once here, so the grid is
            // coloured on every request where it is shown.
            MyMasterControl.addToAllEvents(new ImageClickEventHandler(szinez), new GridViewSortEventHandler(szinez), null);
            szinez(null, null);
        }

        private void DropDownListAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The rejection fields follow the status drop-down and are shown only while its value
            // is "N".
            setElutVisible(ElutasVisible);            
        }

        private void Page_Unload(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Colours grid rows by the Allapot2 column: "Elf" blue, "E" red, "F" green, "M" red.
        /// Nothing happens while the grid is hidden.
        /// </summary>
        private void szinez(object sender, EventArgs e)
        {
            if (SzukitoControlMaster.Grid.Visible)
            {
                 Design.fillColorOnPattern(SzukitoControlMaster.Grid,
                                     "Allapot2",
                                     new ColorWithPattern[] { new ColorWithPattern("Elf", null, Color.Blue),
                                                              new ColorWithPattern("E", null, Color.Red),
                                                              new ColorWithPattern("F", null, Color.Green),
                                                              new ColorWithPattern("M", null, Color.Red)
                                     });
            }
        }

        /// <summary>
        /// Prepares the detail panel for a new record. The submission date is set to now, and the
        /// legal-basis list is rebuilt for the current care form. The status and rejection reason
        /// are reset, the saved case worker is loaded, and the representative fields are cleared.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            GraphicalCheckBoxFellebbezett.Checked = false;
            
            TextBoxDBBeadasDatuma.Text = DateTime.Now.ToStr(true);

            changeEllForma(sender, e);

            // Status index 2 is the new-record default. iktatoSzamHiba only requires a file number
            // for indexes 0, 1 and 3, so a new record saves without one unless the status is
            // changed.
            DropDownListAllapot.SelectedIndex = 2;
            DropDownListElutOkaID.SelectedIndex = 0;
            // Reads the case worker remembered by the last edit or insert. See SerializeSettings,
            // READ with NEW.
            SerializeSettings(Irany.READ, Method.NEW);
            setElutVisible(false);

            RBKepviselo.SelectedValue = string.Empty;
            RBKepviselo2.SelectedValue = string.Empty;

            TextBoxInPairsKepviselo1.resetData();
            TextBoxInPairsKepviselo2.resetData();
        }

        /// <summary>
        /// Runs after a grid row is selected. It rebuilds the legal-basis list, fills the
        /// representative pickers from the IDs stored in the hidden TextBoxDB fields, and restores
        /// the representative radio buttons.
        /// </summary>
        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            changeEllForma(sender, e);
            // An empty stored ID clears the picker instead of loading stale data from the previous
            // row.
            if (!TextBoxDBKepviselo1.Text.Equals(string.Empty))
            {
                TextBoxInPairsKepviselo1.loadData(TextBoxDBKepviselo1.Text);
            }
            else
            {
                TextBoxInPairsKepviselo1.resetData();
            }

            if (!TextBoxDBKepviselo2.Text.Equals(string.Empty))
            {
                TextBoxInPairsKepviselo2.loadData(TextBoxDBKepviselo2.Text);
            }
            else
            {
                TextBoxInPairsKepviselo2.resetData();
            }

            SqlParameter[] kerelemPars = new SqlParameter[1] {
                new SqlParameter("@KerelemID", System.Data.SqlDbType.Int)
                };
            // With no selected row, NULL is sent instead of throwing. In SQL, KerelemID=NULL
            // matches no row.
            kerelemPars[0].Value = SzukitoControlMaster.Grid.SelectedValue ?? (object)DBNull.Value;
            // Visibility is decided from the status stored in the database, not from the
            // drop-down. The rejection fields appear only when that stored status is "N".
            setElutVisible("N".Equals(getValueFromSql<string>("select Allapot from GyamKezdemenyezes where KerelemID=@KerelemID",
                                                          kerelemPars,
                                                          "Allapot")));

            // These are the reverse of the copies in beforePost, which write the radio selections
            // into the Titulus text boxes.
            RBKepviselo.SelectedValue = TextBoxDBKepviselo1Titulus.Text;
            RBKepviselo2.SelectedValue = TextBoxDBKepviselo2Titulus.Text;
            
        }

        protected void onBack(object sender, EventArgs e)
        {
            MyMasterPage.getMasterControl().Back(false, true);
        }

        protected void onCancel(object sender, System.EventArgs e)
        {
            MyMasterPage.getMasterControl().Cancel(false, true);
        }

        /// <summary>
        /// Saves changes to the selected record. Validation comes first, then beforePost(EDIT),
        /// then the update keyed by the grid's selected KerelemID.
        /// </summary>
        protected void onUpdate(object sender, EventArgs e)
        {
            // A failed file-number check stops the save before any field is rewritten or any
            // setting is stored.
            if (testError()) return;
            
            #region beforePost
            beforePost(Method.EDIT);
            #endregion          

            using (SqlConnection cimzettKapcsolat = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (cimzettKapcsolat.State != ConnectionState.Open)
                    cimzettKapcsolat.Open();
                try
                {
                    // The selected key is parsed inside the try. A missing or non-numeric
                    // selection throws there, and the exception is reported through
                    // SetExceptionLabel like a database failure.
                    DataBase_Func.UpdateDBPluss(cimzettKapcsolat,
                                                int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()),
                                                "GyamKezdemenyezes",
                                                "KerelemID",
                                                new string[] { string.Empty },
                                                true,
                                                MyMasterPage.TextAdmin,
                                                PanelAdatok);
                }
                catch (Exception execpt)
                {
                    MyMasterPage.SetExceptionLabel(execpt, null);
                }
            }

            // Edit(false) runs whether the update succeeded or was reported as an exception.
            MyMasterPage.getMasterControl().Edit(false);
        }

        /// <summary>
        /// Inserts a new record from PanelAdatok after the same validation and beforePost step as
        /// onUpdate, using Method.POST.
        /// </summary>
        protected void onPost(object sender, EventArgs e)
        {
            if (testError()) return;
            
            #region beforePost
            beforePost(Method.POST);
            #endregion
            using (SqlConnection cimzettKapcsolat = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (cimzettKapcsolat.State != ConnectionState.Open)
                    cimzettKapcsolat.Open();
                try
                {
                    DataBase_Func.InsertDBPlus(cimzettKapcsolat, Page, "GyamKezdemenyezes", new string[] { string.Empty }, true, PanelAdatok);
                }
                catch (Exception execpt)
                {
                    MyMasterPage.SetExceptionLabel(execpt, null);
                }
            }
            // Post(false, false) is called even when the insert threw and the error label was set.
            MyMasterPage.getMasterControl().Post(false, false);
        }

        /// <summary>
        /// Copies the values of non-database controls into their TextBoxDB counterparts, then
        /// stores the case worker setting. It must run before the insert or update helper receives
        /// PanelAdatok.
        /// </summary>
        private void beforePost(Method tip)
        {
            // DropDownListDBJogcimID needs a selected item. On an empty list SelectedItem is null
            // and this line throws before anything is saved.
            TextBoxDBJogcimID.Text = DropDownListDBJogcimID.SelectedItem.Value;

            TextBoxDBKepviselo1.Text = TextBoxInPairsKepviselo1.TextId;
            TextBoxDBKepviselo2.Text = TextBoxInPairsKepviselo2.TextId;

            TextBoxDBKepviselo1Titulus.Text = RBKepviselo.SelectedValue;
            TextBoxDBKepviselo2Titulus.Text = RBKepviselo2.SelectedValue;

            SerializeSettings(Irany.WRITE, tip);
        }

        /// <summary>
        /// Opens the document template browser for the current client, care form and selected
        /// record. Each of the three values must parse as an int, or int.Parse throws.
        /// </summary>
        protected void onPrintIratminta(object sender, EventArgs e)
        {
            IratmintaBrowser.callIratmintaBrowser(Page,
                                                  int.Parse(TextBoxInPairsUgyfelID.TextId),
                                                  int.Parse(DropDownListEllFormaID.SelectedValue.ToString()), null, int.Parse(MyMasterPage.getMasterControl().getSelectedID()));
        }

        /// <summary>
        /// Handles both clicks of the browse cycle. The opening click only opens the care-form
        /// picker and returns. The returning click gets the chosen ID. An empty ID means nothing
        /// was picked and leaves the form unchanged.
        /// </summary>
        private void BTNEllatasBrowse_Click(object sender, EventArgs e)
        {
            bool first = BrowseControlEllFormaIDBrowse.isBrowseMode(sender);
            string ret = BrowseControlEllFormaIDBrowse.browseWindow(this, sender, getMenuIkszUrlModal(71), PanelAdatok, "EllForma", null, null, null, MyMasterControl.getPanelBTN());
            if (first) return;
            if (ret.Equals(string.Empty)) return;

            // After a care form is picked, the drop-down is set to it and the legal-basis list is
            // rebuilt for it.
            fillControl(DropDownListEllFormaID, ret, true);
            changeEllForma(sender, e);
        }

        /// <summary>
        /// Legal-basis picker. Legal bases depend on the care form, so the opening click first
        /// requires a selected care form. The returning click rebuilds the list and selects the
        /// returned ID.
        /// </summary>
        private void BTNJogcimBrowse_Click(object sender, EventArgs e)
        {
            bool first = false;
            if (BrowseControlJogcimIDBrowse.isBrowseMode(sender))
            {
                first = true;
            }
            else
            {
                first = false;
            }

            // An empty submission date is filled with today's date before the picker is used.
            if (TextBoxDBBeadasDatuma.Text.Length == 0)
            {
                TextBoxDBBeadasDatuma.Text = DateAndAgeFunctions.formatDateNow(true);
            }

            if (first)
            {
                // The care-form validator and drop-down are moved into a temporary group,
                // EllatasMustToJogcim, so that only that check runs. If no care form is selected,
                // the picker is not opened.
                var eredeti = RequiredFieldValidatorEllFormaID.ValidationGroup;
                RequiredFieldValidatorEllFormaID.ValidationGroup = "EllatasMustToJogcim";

                BrowseControlJogcimIDBrowse.getImageButtonBrowse().ValidationGroup = "EllatasMustToJogcim";
                 
                DropDownListEllFormaID.ValidationGroup = "EllatasMustToJogcim";

                Page.Validate("EllatasMustToJogcim");
                if (!Page.IsValid)
                {
                    return;
                }

                // The original groups are restored only after validation passes.
                RequiredFieldValidatorEllFormaID.ValidationGroup = eredeti;
                DropDownListEllFormaID.ValidationGroup = eredeti;

                // Stores the selected care-form ID as the WhereFix local parameter for the current
                // module ID.
                Store.storeLocalParams(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString(), DropDownListEllFormaID.SelectedValue);
            }

            string ret = BrowseControlJogcimIDBrowse.browseWindow(this, sender, getMenuIkszUrlModal(97), PanelAdatok, "EllJogcim", null, null, null, MyMasterControl.getPanelBTN());
            if (first) return;
            if (ret.Equals(string.Empty)) return;

            // The list is rebuilt before the returned ID is selected, so that the ID exists among
            // the items of the chosen care form.
            changeEllForma(sender, e);
            DropDownListDBJogcimID.SelectedValue = ret;
        }

        /// <summary>
        /// Client picker. The opening click sets the u.UgyfelID filter, opens UgyfelGyam.aspx in a
        /// 1000x670 popup and enters browse mode. The returning click leaves browse mode and
        /// applies the selection, or clears the fields when nothing was picked.
        /// </summary>
        private void BTNSzeUgyfelBrowse_Click(object sender, EventArgs e)
        {
            if (BrowseControlUgyfelIDBrowse.isBrowseMode(sender))
            {
                MasterControl.SzukitesFirstSt(this, TextBoxInPairsUgyfelID, "u.UgyfelID", "");
                popupNewPage(this, "../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1",
                                                   1000,
                                                   670,
                                                   scrollbars: '1');

                BrowseControlUgyfelIDBrowse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlUgyfelIDBrowse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true);
                if (!isSelectedIDNull(this, MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true)))
                {
                    string selected = popSelectedID(this, MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));

                    TextBoxInPairsUgyfelID.loadData(selected);
                    TextBoxInPairsSzulIdo.loadData(selected);
                   
                    // Ha az ügyfélnek van képviselője, az lesz a kérelmező
                    int kerelmezo_uf = ugyfelKeres(selected);
                    // ugyfelKeres returns 0 when the client has no representative. In that case
                    // the client is also the applicant. For example, client 12 with KepviseloID 40
                    // makes applicant 40.
                    if (kerelmezo_uf != 0) TextBoxInPairsKerelmezoID.loadData(kerelmezo_uf.ToString());
                    else TextBoxInPairsKerelmezoID.loadData(selected);
                }
                else
                {
                    // With no selection, the client, birth date and applicant are cleared
                    // together, so they never refer to different people.
                    TextBoxInPairsUgyfelID.resetData();
                    TextBoxInPairsSzulIdo.resetData();
                    TextBoxInPairsKerelmezoID.resetData();
                }
            }
        }

        /// <summary>
        /// Applicant picker. Once an applicant has been returned, the legal-person field is
        /// emptied, so only one of the two holds a value.
        /// </summary>
        private void BTNSzeUgyfel2Browse_Click(object sender, EventArgs e)
        {
            bool first = false;
            if (BrowseControlUgyfelID2Browse.isBrowseMode(sender))
            {
                first = true;
            }
            else
            {
                first = false;
            }
            BrowseControlUgyfelID2Browse.browseWindow(this, sender, "../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1",
                PanelAdatok, "SzeUgyfel", TextBoxInPairsKerelmezoID, null, null, MyMasterControl.getPanelBTN());
            if (!first && TextBoxInPairsKerelmezoID.Text.Length > 0)
            {
                TextBoxInPairsJogiSzemelyID.Text = "";
            }
        }

        /// <summary>
        /// Legal-person picker, the counterpart of the applicant picker: a returned legal person
        /// empties the applicant field.
        /// </summary>
        private void BTNJogiSzemelyBrowse_Click(object sender, EventArgs e)
        {
            bool first = false;
            if (BrowseControlJogiSzemelyIDBrowse.isBrowseMode(sender))
            {
                first = true;
            }
            else
            {
                first = false;
            }
            BrowseControlJogiSzemelyIDBrowse.browseWindow(this, sender, "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1",
                PanelAdatok, "JogiSzemely", TextBoxInPairsJogiSzemelyID, null, null, MyMasterControl.getPanelBTN());
            if (!first && TextBoxInPairsJogiSzemelyID.Text.Length > 0)
            {
                TextBoxInPairsKerelmezoID.Text = "";
            }
        }

        private void BTNDolgozoBrowse_Click(object sender, EventArgs e)
        {
            BrowseControlUgyintezoIDBrowse.browseWindow(this, sender, "../../../pages/WinIKSZ_kodtar/Ugyintezo.aspx?MODAL=1&tipusid=1",
                PanelAdatok, "Dolgozo", TextBoxInPairsUgyintezoID, null, null, MyMasterControl.getPanelBTN());
        }

        /// <summary>
        /// Both representative pickers browse the adult-client page. An empty result clears the
        /// picker, and any other result loads it.
        /// </summary>
        private void BrowseKepviselo1(object sender, ImageClickEventArgs e)
        {
            string res = BrowseControlKepviselo1Browse.browseWindow(this, sender, Map(Intezkedes.PAGE_UGYFEL_FELNOTT),
                this.PanelAdatok, "SzeUgyfel", null, null, null, MyMasterControl.getPanelBTN());

            if (!res.Equals(string.Empty))
            {
                TextBoxInPairsKepviselo1.loadData(res);
            }
            else
            {
                TextBoxInPairsKepviselo1.resetData();
            }
        }

        private void BrowseKepviselo2(object sender, ImageClickEventArgs e)
        {

            string res = BrowseControlKepviselo2Browse.browseWindow(this, sender, Map(Intezkedes.PAGE_UGYFEL_FELNOTT),
                this.PanelAdatok, "SzeUgyfel", null, null, null, MyMasterControl.getPanelBTN());

            if (!res.Equals(string.Empty))
            {
                TextBoxInPairsKepviselo2.loadData(res);
            }
            else
            {
                TextBoxInPairsKepviselo2.resetData();
            }
        }

        /// <summary>
        /// Returns the KepviseloID stored for the given client ID. The ID arrives as a string and
        /// goes into an Int parameter. Callers treat 0 as "no representative".
        /// </summary>
        public int ugyfelKeres(string tag)
        {
            SqlParameter[] pars = new SqlParameter[1] {
                new SqlParameter("@Ugyfel", System.Data.SqlDbType.Int)
                };
            pars[0].Value = tag;
            string sqlStr = "SELECT KepviseloID FROM SzeUgyfel WHERE UgyfelID=@Ugyfel";
            int val = getValueFromSql<int>(
                                           sqlStr,
                                           pars,
                                           "KepviseloID"
                                          );
            return val;
        }

        /// <summary>
        /// Refills the legal-basis drop-down with the EllJogcim rows of the selected care form,
        /// ordered by the second column, Jogcim. The current TextBoxDBJogcimID value is passed
        /// along. Nothing happens when the data source has no connection string or no care form is
        /// selected.
        /// </summary>
        public void changeEllForma(object sender, EventArgs e)
        {
            if (DSEllForma.ConnectionString != string.Empty && DropDownListEllFormaID.SelectedValue.ToString() != string.Empty)
            {
                fillControl(DropDownListDBJogcimID, "select JogcimID, Jogcim from EllJogcim where EllFormaID={0} order by 2", DropDownListEllFormaID.SelectedValue.ToString(), TextBoxDBJogcimID.Text, true);
            }
        }

        /// <summary>
        /// Builds the extra grid filter from the filter drop-downs; the first item of each means
        /// "no condition". For example, a non-first period and status E give
        /// "BeadasDatuma&gt;=DATEADD(Year,-1,GETDATE()) AND Allapot='E'".
        /// </summary>
        private string plusWhere()
        {
            string res = "";

            if (DropDownListEljarasIdotartama.SelectedIndex > 0)
            {
                res = @"BeadasDatuma>=DATEADD(Year,-1,GETDATE())";
            }

            if (DropDownListAllapotFeltetel.SelectedIndex > 0)
            {
                if (res.Length > 0) res += " AND ";
                // Each single quote in the value is doubled to keep it inside the SQL literal. For
                // example, O'K becomes 'O''K'.
                res += @"Allapot='" + DropDownListAllapotFeltetel.SelectedValue.Replace("'", "''") + "'";
            }

            return res;
        }

        /// <summary>
        /// Shows a message in a 350-wide box and returns true when the file number is missing, so
        /// that the callers stop the save.
        /// </summary>
        private bool testError()
        { 
            if (iktatoSzamHiba())
            {
                MyMasterPage.getMessageControl().myInitPage(false, "Befejezett tranzakciónál az 'Iktató szám' mező kitöltése kötelező", "350", null);
                return true;
            }
            else return false;
        }

        #region ITESTELOOPS
        private bool iktatoSzamHiba()
        {
            // Status indexes 0, 1 and 3 require a non-empty file number (Ugyiratszam). Index 2,
            // the new-record default, does not.
            if (new int[] { 0, 1, 3 }.Contains(DropDownListAllapot.SelectedIndex) && TextBoxDBUgyiratszam.Text.Length == 0)
            {
                return true;
            }
            return false;
        }
        #endregion ITESTELOOPS


        #region ELUTASÍTÁS
        
        private bool ElutasVisible
        {
            // Compares the status value, not its index, with "N".
            get { return DropDownListAllapot.SelectedValue.Equals("N"); }
        }

        /// <summary>
        /// Shows or hides all rejection-related controls together, so they cannot get out of step.
        /// </summary>
        private void setElutVisible(bool b)
        {
            LabelCaptionElutasitas.Visible = b;
            LabelElutOkaID.Visible = b;
            DropDownListElutOkaID.Visible = b;
            BrowseButtonElutOka.Visible = b; 
            LabelElutindok.Visible = b;
            TextBoxDBElutindok.Visible=b;
            LabelJogeroreEmelkedesDatuma.Visible=b;
            TextBoxDBJogeroreEmelkedesDatuma.Visible = b;
            GraphicalCheckBoxFellebbezett.Visible = b;
        }

        #endregion ELUTASÍTÁS

        #region SETTINGS

        /// <summary>
        /// Only two combinations act. READ with NEW loads the saved case worker, and WRITE with
        /// EDIT or POST stores the current one. Any other combination does nothing.
        /// </summary>
        public void SerializeSettings(Irany irany, Method method)
        {
            // Inicializálásnál szedünk be adatot regiszterből
            if (irany == Irany.READ)
            {
                if (method == Method.NEW)
                {
                    try
                    {
                        // Errors from the settings store are swallowed, so a failed read or write
                        // never blocks creating or saving a record.
                        string val = getValue(Page, KEY_CLASS, KEY_UGYINT);
                        // An empty saved value leaves the case-worker picker as it is.
                        if (!val.Equals(string.Empty))
                        {
                            TextBoxInPairsUgyintezoID.loadData(val);
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            // Post/Edit-nél adatot teszünk a regiszterbe
            else if (irany == Irany.WRITE)
            {
                if (method == Method.EDIT || method == Method.POST)
                {
                    try
                    {
                        setValue(Page, KEY_CLASS, KEY_UGYINT, TextBoxInPairsUgyintezoID.TextId);
                    }
                    catch (Exception)
                    { }
                }
            }
        }
        #endregion SETTINGS
    }
}
