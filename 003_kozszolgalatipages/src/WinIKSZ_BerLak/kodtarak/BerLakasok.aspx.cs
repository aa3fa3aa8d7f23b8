/*
 * Drives a master-detail editing page for BerLakLakasok rows. On first load it fills drop-downs
 * from the static arrays and from lookup tables. On every request it narrows the master grid's
 * SelectCommand and extra WHERE text from the search controls, registers seven detail tabs as
 * TempOperation entries, and re-attaches the button and grid handlers, which ASP.NET runs after
 * Page_Load. Edit and post serialize the checked CheckBoxListKozmuvek values into
 * TextBoxDBKozmuvek before the master control saves, and row selection reads them back. Static
 * helpers build stored file names from table IDs and save, delete or open files under
 * FILEDIR/Telepules in the application folder.
 */
#region Using

using System;
using System.Data;
using kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages;
#endregion

using System.Data.SqlClient;
using AjaxControlToolkit;
using System.Linq;
using kozszolgalati.Classes;
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.WinIKSZ_BerLak.kodtarak;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class BerLakasok : System.Web.UI.Page
    {
        /// <summary>
        /// Each row is {display text, value code}, loaded through loadFromArray. Other methods
        /// compare against the codes: Aktivitas "1" drives LoadLastBerles, onNew and the "A"
        /// request parameter, and "0" changes the second argument in AllapotDropdownCharge.
        /// </summary>
        public static readonly string[,] ArrayAktivitas = { { "Inaktív", "0" }, { "Aktív", "1" }, { "Időszakosan inaktív", "2" } };
        public static readonly string[,] ArrayTipus = { { "Társasház", "0" }, { "Lakóház", "1" } };
        public static readonly string[,] ArrayErtekesites = { { "Értékesítés", "0" }, { "Kedvezményes értékesítés", "1" } };
        /// <summary>
        /// Codes "0" to "6" feed InputDropDownItemID on the items tab.
        /// </summary>
        public static readonly string[,] ArrayOraTipus = { { "Villanyóra 1", "0" }, { "Villanyóra 2", "1" }, { "Vízóra (hideg)", "2" }, { "Vízóra (meleg)", "3" }, { "Gázóra (fűtés)", "4" }, { "Hőmennyiségmérő ", "5" }, { "Gázóra (főzés)", "6" } };

        /// <summary>
        /// These fields are reassigned in every Page_Load and are not carried across requests, so
        /// the event handlers depend on Load having run first in the same request.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        private string Telepules;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Telepules is also the folder segment under FILEDIR in every file path this page
            // builds, so files are kept apart per database.
            Telepules = Fuggvenyek.getCurrentDatabase();
            MyMasterPage.PermissionHandler = true;
            // Read before the IsPostBack branch because the Aktivitas filter below needs to know
            // which control raised the postback.
            string EventTargetId = Fuggvenyek.Control_Functions.GetPostBackControlId(this.Page);
            if (!this.IsPostBack)
            {
                // Everything inside this branch runs only on the first GET. The array-based lists
                // are filled first, then the table-based lists over one shared connection.
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);
                dataSourceCharge();

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    dataSourceCharge(con);

                    SetVisibleEgyediAzon(con);
                }

                //ha kiválasztott berlő adata akkor aktivitásFind="Aktív"
                if (this.Page.Request.Params[UgyfelAll.PARS_TIPUSID] != null)
                {
                    // The request value is kept in ViewState. Only the value "A" preselects code
                    // "1" in the Aktivitas search list.
                    this.ViewState[UgyfelAll.PARS_TIPUSID] = this.Page.Request.Params[UgyfelAll.PARS_TIPUSID].ToString();
                    if (this.ViewState[UgyfelAll.PARS_TIPUSID].ToString().Equals("A"))
                    {
                        InputDropDownAktivitasFind.Value = "1";
                    }
                }
            }

            // ButtonFindDelete_Click resets the search list only after Load, so for that postback
            // the old selection is skipped here. Otherwise, with any non-first entry selected, the
            // literal "1=1" in the select is replaced. For example, value "2" gives
            // "(ISNULL(Aktivitas,0)=2)", which counts NULL as code 0. If the command holds no
            // "1=1", Replace leaves it unchanged.
            if (!EventTargetId.Equals("ImageButtonFindDelete") && InputDropDownAktivitasFind.SelectedIndex > 0)
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("1=1", $"(ISNULL(Aktivitas,0)={InputDropDownAktivitasFind.Value})");

            }

            // plusWhere returns its conditions with the leading " AND " already stripped. An empty
            // string means no extra filter is passed to the master control.
            string plusWhere1 = plusWhere();
            if (plusWhere1.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusWhere1);
            }

            // This runs after the SelectCommand and the extra WHERE have been set for this
            // request, so the master grid setup receives both.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakLakasok", "kk.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            bool isModal = MyMasterControl.isModal();


            // Each detail control is initialised before its TempOperation is registered below,
            // with the same modal flag.
            TempControlItems.initPage(TempControlokItems, MyMasterPage, isModal);
            TempControlHibaBejelento.initPage(TempControlokFaulty, MyMasterPage, isModal);
            TempControlBerlo.initPage(TempControlokBerlo, MyMasterPage, isModal);
            TempControlKesedelem.initPage(TempControlokKesedelem, MyMasterPage, isModal);
            TempControlJobs.initPage(TempControlokJob, MyMasterPage, isModal);
            TempControlHelyseg.initPage(TempControlokHelyseg, MyMasterPage, isModal);
            TempControlGyariSzam.initPage(TempControlokGyariSzam, MyMasterPage, isModal);

            // Arguments are the tab name used as the key, the control, its data source, table,
            // foreign-key column pointing at the master ID, and key column. The Berlo and
            // Kesedelem entries pass an empty table name. onPost and onUpdate clear the Berlo
            // entry by the same nameof key.
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelItems), TempControlItems, dsItems, "BerLakItems", "LakasokID", "ID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelFaulty), TempControlHibaBejelento, dsHibaBejelento, "BerLakHibaBejelento", "LakasID", "ID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelBerlo), TempControlBerlo, dsBerlo, "", "LakasokID", "ID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelKesedelem), TempControlKesedelem, dsKesedelem, "", "LakasokID", "ID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelJobs), TempControlJobs, dsJobs, "BerLakJob", "LakasID", "ID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelHelyseg), TempControlHelyseg, dsHelyseg, "BerlakHelyseg", "LakasID", "ID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelGyariSzam.ID, TempControlGyariSzam, dsGyariSzam, "BerLakGyariSzam", "LakasID", "ID", MyMasterPage, isModal));



            // Each popup gets its trigger button, a source table, the pairs control that receives
            // the pick, and the panels passed to myInit.
            PopupCimHely.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs, "TelepulesID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            PopupUgyfel.myInit(InputPairsButtonUgyfelIDFind.GetButton, "SzeUgyfel", InputPairsButtonUgyfelIDFind.GetPairs, (string)null, new Panel[] { PanelKodtarak, MyMasterControl.getPanelBTN() });

            // Picking a client in the search popup loads that client's birth date into the search
            // field. Deleting the client clears it again.
            PopupUgyfel.ButtonOK.Click += new ImageClickEventHandler(BrowseButtonBerLakberlo_Click);
            InputPairsButtonUgyfelIDFind.ButtonDelete.Click += new ImageClickEventHandler(ButtonDeleteBerlo_Click);

            // The default edit and post handlers are disabled before onUpdate and onPost are
            // attached. Those two then call Edit or Post themselves, after copying the Kozmuvek
            // selection into TextBoxDBKozmuvek.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(onCancel);
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);

            TabContainer2.ActiveTabChanged += new EventHandler(TabContainer2_ActiveTabChanged);

            TempControlItems.GridViewtemp.SelectedIndexChanged += new EventHandler(SelectedIndexChangedItems);
            TempControlHibaBejelento.GridViewtemp.SelectedIndexChanged += new EventHandler(SelectedIndexChangedHibaBejelento);

            TempControlItems.ButtonAdd.Click += new ImageClickEventHandler(onNewItems);
            TempControlItems.disableDeleteHandler();
            TempControlItems.ButtonDelete.Click += new ImageClickEventHandler(onDeleteItems);

            TempControlBerlo.GridViewtemp.SelectedIndexChanged += new EventHandler(SelectedIndexChangedBerlo);
            TempControlBerlo.ButtonCancel.Click += new ImageClickEventHandler(onCancelBerlo);
            TempControlBerlo.isLezartRec = true;
            TempControlKesedelem.isLezartRec = true;
            TempControlHibaBejelento.isLezartRec = true;

            TempControlJobs.GridViewtemp.SelectedIndexChanged += new EventHandler(SelectedIndexChangedJobs);
            TempControlJobs.ButtonAdd.Click += new ImageClickEventHandler(onNewJobs);
            // The Jobs save handler is replaced by onSaveJobs, which aligns the Felelos fields
            // before calling tempSave.
            TempControlJobs.disableSaveHandler();
            TempControlJobs.ButtonSave.Click += new ImageClickEventHandler(onSaveJobs);

            InputDropDownAktivitas.GetControl.SelectedIndexChanged += new EventHandler(SelectedIndexChangedAllapotDropdown);
            InputDropDownFelelos.GetControl.SelectedIndexChanged += new EventHandler(SelectedIndexChangedFelelosDropdown);
            ImageButtonShowOkirat.Click += new ImageClickEventHandler(openOkiratFile);
            BTNUpload.Click += new EventHandler(BTNUpload_Click);
            BTNUploadItems.Click += new EventHandler(BTNUploadItems_Click);
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(ButtonFindDelete_Click);
            // AutoPostBack makes each tick post back at once, so the related value and date fields
            // appear or hide without waiting for a save.
            GraphicalCheckBoxIsEnergetikaiTanusitvany.AutoPostBack = true;
            GraphicalCheckBoxIsEnergetikaiTanusitvany.CheckedChanged += new EventHandler(GraphicalCheckBoxIsEnergetikaiTanusitvany_CheckedChanged);
            GraphicalCheckBoxIsErtekesites.AutoPostBack = true;
            GraphicalCheckBoxIsErtekesites.CheckedChanged += new EventHandler(GraphicalCheckBoxIsErtekesites_CheckedChanged);

            // These search controls are the ones plusWhere and the Aktivitas filter read. They are
            // registered with the master control together with the master grid.
            Control[] plusControls = { InputDropDownAktivitasFind
                                        , InputPairsButtonUgyfelIDFind
                                        , InputDateSzulIdoFind
                                        , GraphicalCheckBoxKesedelmes
                                     };
            MyMasterControl.addPlusControls(plusControls, SzukitoControlMaster.Grid);
            MyMasterControl.addEventVisiblePluss();

            // Row colours are not stored across postbacks, so they are reapplied on every load
            // while the Kesedelem tab is active, as well as on tab change.
            if (TabContainer2.ActiveTab != null && TabContainer2.ActiveTab.ID.Equals(TabPanelKesedelem.ID))
            {
                setGridRowColor();
            }
        }

        /// <summary>
        /// The file name is read from the text box before tempDelete removes the row, so the file
        /// is deleted first.
        /// </summary>
        private void onDeleteItems(object sender, ImageClickEventArgs e)
        {
            DeleteFile(Page, TextBoxDBUploadItemsFileName.Text, Telepules);
            TempControlItems.tempDelete();
        }

        /// <summary>
        /// A new item starts without an image preview.
        /// </summary>
        private void onNewItems(object sender, ImageClickEventArgs e)
        {
            LiteralItems.Visible = false;
            LiteralItems.Text = "";
        }

        /// <summary>
        /// The preview is shown only when the selected item has a stored file name. It uses a
        /// relative URL four levels up to FILEDIR/Telepules, the same folder UploadFile writes to.
        /// </summary>
        private void SelectedIndexChangedItems(object sender, EventArgs e)
        {
            if (TextBoxDBUploadItemsFileName.Text.Length > 0)
            {
                LiteralItems.Visible = true;
                string filePath = $"../../../../{FILEDIR}/{Telepules}/{TextBoxDBUploadItemsFileName.Text}";
                LiteralItems.Text = $@"<table><tr><td class='keret'>
                        <img style='height:200px;max-width:250px; width: expression(this.width > 250 ? 250: true);' id='img_Items' src='{filePath}' />
                      </td></tr></table>";
            }
            else
            {
                LiteralItems.Visible = false;
                LiteralItems.Text = "";
            }
        }

        /// <summary>
        /// Field visibility is applied before the multi-file control is reinitialised with the
        /// selected report's key.
        /// </summary>
        private void SelectedIndexChangedHibaBejelento(object sender, EventArgs e)
        {
            SetBejelenetesTipusa();
            FileMultipleUploadMunkalap.Initialize(TempControlHibaBejelento.getSelectedValue());
        }

        private void SetBejelenetesTipusa()
        {
            // Value "0" shows the phone and reporter-name fields. Any other value, including no
            // selection (""), hides them.
            if (RadioButtonListBejelentoABerlo.SelectedValue.Equals("0"))
            {
                InputTextSimpleTelefon.Visible = InputTextSimpleBejelentoNeve.Visible = true;
            }
            else
            {
                InputTextSimpleTelefon.Visible = InputTextSimpleBejelentoNeve.Visible = false;
            }
        }

        /// <summary>
        /// The 11-argument UploadFile names the file from the master ID and the selected item row.
        /// The returned name is written back to the text box. A non-image extension deletes the
        /// saved file and returns early; isGoodImageFile has already shown its own message. Any
        /// exception shows a message, with details only for admins.
        /// </summary>
        private void BTNUploadItems_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                try
                {
                    TextBoxDBUploadItemsFileName.Text = UploadFile(con, Page, TempControlItems.getDataTable(), "ID", "Lakas_Items", TextBoxDBUploadItemsFileName.Text, FileUpLoadploadItems, TempControlItems.getSelectedValue(), Telepules, MyMasterControl.getSelectedID(), "BerLakLakasok");
                    if (!isGoodImageFile(TextBoxDBUploadItemsFileName.Text))
                    {
                        DeleteFile(Page, TextBoxDBUploadItemsFileName.Text, Telepules);
                        return;
                    }
                    MyMasterPage.setLBLMessage("A feltöltés sikerült!");
                }
                catch (Exception err)
                {
                    MyMasterPage.setLBLMessage($"Az kép mentése nem sikerült! {(MyMasterPage.IsAdmin ? "<br/>" + err.Message : "")}");
                }
            }
        }
        /// <summary>
        /// A non-empty InputTextMegallHatSzam shows the lease-date and termination fields and hides
        /// the rejection fields. An empty one does the opposite.
        /// </summary>
        private void SelectedIndexChangedBerlo(object sender, EventArgs e)
        {
            bool isEletben = InputTextMegallHatSzam.Text.Length > 0;
            InputTextMegallHatSzam.Visible = InputTextSimpleMegszOk.Visible = InputTextMegszHatSzam.Visible =
                InputDateBerlesDatum.Visible = InputDateBerlesVege.Visible = InputDateJogcimNelkuliVege.Visible = isEletben;
            InputTextSimpleElutasitasOk.Visible = InputTextElutHatSzam.Visible = !isEletben;
        }

        private void onCancelBerlo(object sender, ImageClickEventArgs e)
        {
      
        }

        /// <summary>
        /// New jobs default to Felelos "2" with GraphicalCheckBoxHivatal ticked. LiteralBegin opens
        /// a hidden div, which SelectedIndexChangedJobs replaces with a plain "&lt;div&gt;".
        /// </summary>
        private void onNewJobs(object sender, ImageClickEventArgs e)
        {
            InputDropDownFelelos.Value = "2";
            GraphicalCheckBoxHivatal.Checked = true;
            InputPairsSimpleUgyfelID.Visible = false;
            InputDateJobKezdete.Visible = InputTextSimpleKivitelezo.Visible = false;
            LiteralBegin.Text = "<div style='display:none;'>";
        }

        /// <summary>
        /// Felelos is derived from the loaded row. A client ID gives "1", and a ticked Hivatal then
        /// overrides it with "2" because it is checked second. If neither applies, the previous
        /// value stays.
        /// </summary>
        private void SelectedIndexChangedJobs(object sender, EventArgs e)
        {
            if (InputPairsSimpleUgyfelID.Text.Length > 0)
            {
                InputDropDownFelelos.Value = "1";
            }
            if (GraphicalCheckBoxHivatal.Checked)
            {
                InputDropDownFelelos.Value = "2";
            }
            InputPairsSimpleUgyfelID.Visible = InputDropDownFelelos.Value.Equals("1");
            InputDateJobKezdete.Visible = InputTextSimpleKivitelezo.Visible = true;
            LiteralBegin.Text = "<div>";
        }

        /// <summary>
        /// Before tempSave the stored fields are made to agree with Felelos. "1" unticks Hivatal
        /// and keeps the client. "2" ticks Hivatal and clears the client. Any other value clears
        /// both.
        /// </summary>
        protected void onSaveJobs(object sender, EventArgs e)
        {
            if (InputDropDownFelelos.Value == "1")
                GraphicalCheckBoxHivatal.Checked = false;
            else
                if (InputDropDownFelelos.Value == "2")
            {
                GraphicalCheckBoxHivatal.Checked = true;
                InputPairsSimpleUgyfelID.GetPairs.resetData();
            }
            else
            {
                InputPairsSimpleUgyfelID.GetPairs.resetData();
                GraphicalCheckBoxHivatal.Checked = false;
            }
            TempControlJobs.tempSave();
        }

        /// <summary>
        /// The client field is toggled only while TempControlJobs.ButtonDelete is visible, matching
        /// the "1" rule in SelectedIndexChangedJobs.
        /// </summary>
        private void SelectedIndexChangedFelelosDropdown(object sender, EventArgs e)
        {
            if (TempControlJobs.ButtonDelete.Visible)
            {
                InputPairsSimpleUgyfelID.Visible = InputDropDownFelelos.Value.Equals("1");
            }
        }

        /// <summary>
        /// Only the stored document file is removed here. The delete button's own handler is not
        /// disabled, so this runs alongside it.
        /// </summary>
        private void onDelete(object sender, ImageClickEventArgs e)
        {
            DeleteFile(this.Page, TextBoxDBAlapitoOkiratFileName.Text, Telepules);
        }

        /// <summary>
        /// With no master row selected, the document named in TextBoxDBAlapitoOkiratFileName is
        /// removed through onDelete.
        /// </summary>
        private void onCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.getSelectedID() == null)
            {
                onDelete(sender, e);
            }
        }

        /// <summary>
        /// The Allapot selection is saved before the list is reloaded, filtered by the current
        /// Aktivitas, and restored afterwards. It must be in the new list to stay selected.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            string str_AllapotDDL = InputDropDownAllapotID.Value;

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                AllapotDropdownCharge(con, true);

                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelBerlo, null);
                LoadLastBerles(con);

            }
            InputDropDownAllapotID.Value = str_AllapotDDL;
            setKozmuvek(TextBoxDBKozmuvek.Text);
            // The open-document button appears only when both the stored file name and the
            // document text are present.
            ImageButtonShowOkirat.Visible = TextBoxDBAlapitoOkiratFileName.Text.Length > 0 && InputTextSimpleAlapitoOkirat.Text.Length > 0;
            SetVisibleAndValidators();
        }

        private void LoadLastBerles(SqlConnection con)
        {
            // The field is cleared first, so any other Aktivitas code, no rows, or a NULL date
            // leave it empty. For code "1" it shows LeadasDatuma from the BerLakBerbeAdas row with
            // the highest ID for this lakas.
            InputTextSimpleBerbeadasLeadasIdo.Text = "";
            if (InputDropDownAktivitas.Value.Equals("1"))
            {
                string sqlstr = $"SELECT TOP 1 LeadasDatuma FROM BerLakBerbeAdas WHERE LakasID={MyMasterControl.getSelectedID()} ORDER BY ID DESC";
                DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sqlstr);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    if (dataTable.Rows[0]["LeadasDatuma"] != System.DBNull.Value)
                    {
                        InputTextSimpleBerbeadasLeadasIdo.Text = dataTable.Rows[0]["LeadasDatuma"].ToString().ToDateFormat(true, false);
                    }
                }
            }
        }

        private void onPost(object sender, ImageClickEventArgs e)
        {
            // getKozmuvek must run before Post so the comma-wrapped selection is saved with the
            // record.
            TextBoxDBKozmuvek.Text = getKozmuvek();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                MyMasterControl.clearTempTable(nameof(TabPanelBerlo));
                MyMasterControl.Post(con);
                if (InputPairsButtonTelepulesNev.Text.Length > 0)
                {
                    // The settlement name and ID go into the BERLAK cookie with the maximum
                    // expiry. onNew reads them back as defaults.
                    Response.Cookies["BERLAK"]["TELEP"] = InputPairsButtonTelepulesNev.Text;
                    Response.Cookies["BERLAK"]["TELEPKOD"] = InputPairsButtonTelepulesNev.TextId;
                    Response.Cookies["BERLAK"].Expires = DateTime.MaxValue;
                }
            }
        }

        private void onNew(object sender, ImageClickEventArgs e)
        {
            // New records start as Aktivitas "1" with the last posted settlement. If there is no
            // cookie, both fields are empty. The Allapot list is then reloaded for code "1".
            InputDropDownAktivitas.Value = "1";
            InputPairsButtonTelepulesNev.Text = Request.Cookies["BERLAK"] != null ? Request.Cookies["BERLAK"]["TELEP"] : "";
            InputPairsButtonTelepulesNev.TextId = Request.Cookies["BERLAK"] != null ? Request.Cookies["BERLAK"]["TELEPKOD"] : "";

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                AllapotDropdownCharge(con, true);
            }
            clearKozmuvek();
            ImageButtonShowOkirat.Visible = false;
            SetVisibleAndValidators();
        }

        private void onUpdate(object sender, ImageClickEventArgs e)
        {
            // Mirrors onPost but calls Edit. The Berlo temp table is also cleared before saving.
            TextBoxDBKozmuvek.Text = getKozmuvek();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                MyMasterControl.clearTempTable(nameof(TabPanelBerlo));
                MyMasterControl.Edit(con);
            }
        }

        private void openOkiratFile(object sender, EventArgs e)
        {
            // openFile returns false only for an empty name, so this message shows when no
            // document was ever uploaded.
            if (!openFile(this.Page, TextBoxDBAlapitoOkiratFileName.Text, Telepules))
            {
                MyMasterPage.setLBLMessage("Nincs feltöltött alapító okirat, kérem töltse fel előbb az alapító okiratot!");
            }
        }

        private void BTNUpload_Click(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {


            // The extension is the text after the last dot, trimmed and upper-cased with a dot in
            // front. For example, "a.aspx" gives ".ASPX" and is refused. A name without a dot
            // gives the whole name, e.g. "readme" gives ".README". An empty file name skips the
            // list, and UploadFile then keeps the old name.
            string okiratExt = "." + FileUpLoadAlapitoOkirat.FileName.Substring(FileUpLoadAlapitoOkirat.FileName.LastIndexOf('.') + 1).Trim().ToUpper();
            if (FileUpLoadAlapitoOkirat.FileName.Length > 0 && (new string[] { ".COM", ".EXE", ".SQL", ".ASPX", ".ASP", ".ASHX", ".ASMX", ".ASAX", ".ASCX", ".AXD", ".SVC", ".CSHTML", ".VBHTML", ".CONFIG", ".CS", ".VB", ".DLL", ".BAT", ".CMD", ".PS1", ".SHTML", ".SHTM", ".STM", ".SOAP", ".REM", ".XAMLX", ".MASTER", ".HTA", ".VBS", ".JS", ".PHP", ".PL", ".CGI" }).Contains(okiratExt))
            {
                MyMasterPage.setLBLMessage($"*{okiratExt} fájlok feltölése nem engedélyezett!");
                return;
            }
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                try
                {
                    // The 7-argument UploadFile names the document after the master ID with key
                    // "Lakas_OkIrat" and returns the stored name.
                    TextBoxDBAlapitoOkiratFileName.Text = UploadFile(Page, con, "Lakas_OkIrat", TextBoxDBAlapitoOkiratFileName.Text, FileUpLoadAlapitoOkirat, MyMasterControl.getSelectedID(), Telepules);
                    MyMasterPage.setLBLMessage("A feltöltés sikerült!");
                }
                catch (Exception err)
                {
                    MyMasterPage.setLBLMessage($"Az Alapító okirat mentése nem sikerült! {(MyMasterPage.IsAdmin ? "<br/>" + err.Message : "")}");
                }
            }
        }

        private void TabContainer2_ActiveTabChanged(object sender, EventArgs e)
        {
            setGridRowColor();
        }

        /// <summary>
        /// Changing Aktivitas reloads the Allapot list so it only offers states with the same
        /// Aktivitas code.
        /// </summary>
        private void SelectedIndexChangedAllapotDropdown(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                AllapotDropdownCharge(con, true);
            }
        }
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The search list is reset to index 0 before the search reruns. Page_Load skipped the
            // old filter for this postback.
            InputDropDownAktivitasFind.SelectedIndex = 0;
            SzukitoControlMaster.Find_Click();
        }

        private void GraphicalCheckBoxIsErtekesites_CheckedChanged(object sender, EventArgs e)
        {
            GraphicalCheckBoxIsErtekesites_CheckedChanged();
        }

        /// <summary>
        /// These parameterless forms let SetVisibleAndValidators apply the same visibility rules
        /// without a checkbox event.
        /// </summary>
        private void GraphicalCheckBoxIsErtekesites_CheckedChanged()
        {
            InputDateErtekBecslesDatuma.Visible = InputTextErtekBecslesOsszeg.Visible = InputDropDownErtekesitesTip.Visible = GraphicalCheckBoxIsErtekesites.Checked;
        }

        private void GraphicalCheckBoxIsEnergetikaiTanusitvany_CheckedChanged(object sender, EventArgs e)
        {
            GraphicalCheckBoxIsEnergetikaiTanusitvany_CheckedChanged();
        }

        private void GraphicalCheckBoxIsEnergetikaiTanusitvany_CheckedChanged()
        {
            InputDateEnergetikaiTanDatuma.Visible = InputDropDownEnergetikaiOsztalyID.Visible = GraphicalCheckBoxIsEnergetikaiTanusitvany.Checked;
        }

        private void AllapotDropdownCharge(SqlConnection con, bool where)
        {
            // With where true, the list is filtered by the current Aktivitas code, e.g. "2" gives
            // " WHERE Aktivitas=2". With false, every state is loaded. The second argument to
            // loadFromDataTable is true only for code "0".
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, $"SELECT MEGNEVEZES,ID FROM BerLakAllapot {(where ? $" WHERE Aktivitas={InputDropDownAktivitas.Value}" : "")} ORDER BY MEGNEVEZES");
            InputDropDownAllapotID.loadFromDataTable(dt, InputDropDownAktivitas.Value.Equals("0"));

        }

        private void dataSourceCharge()
        {
            // The edit list and the search list share ArrayAktivitas but pass different second
            // arguments to loadFromArray.
            InputDropDownAktivitas.loadFromArray(ArrayAktivitas, false);
            InputDropDownAktivitasFind.loadFromArray(ArrayAktivitas, true);
            InputDropDownTipus.loadFromArray(ArrayTipus, true);

            InputDropDownJobType.loadFromArray(BerbeAdas.MunkaFajta, true);
            InputDropDownFelelos.loadFromArray(BerbeAdas.Berlo, true);
            InputDropDownErtekesitesTip.loadFromArray(ArrayErtekesites, true);

            InputDropDownItemID.loadFromArray(ArrayOraTipus, true);
        }

        private void dataSourceCharge(SqlConnection con)
        {
            // One query feeds both comfort lists, the lakas one and the jobs one.
            DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT MEGNEVEZES,ID FROM SzeHaztartasKomfort WHERE Aktiv = 1 ORDER BY MEGNEVEZES");
            InputDropDownKomfortfokozat.loadFromDataTable(dataTable, true);
            InputDropDownJobsKomfortfokozat.loadFromDataTable(dataTable, true);

            DataTable dataTable2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT Megnevezes,ID FROM BerLakMuszakiAllapot ORDER BY Megnevezes");
            InputDropDownMuszakiAllapotID.loadFromDataTable(dataTable2, true);

            DataTable dataTable3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT Megnevezes,ID FROM BerlakOvezet ORDER BY Megnevezes");
            InputDropDownOvezetID.loadFromDataTable(dataTable3, true);

            DataTable dataTable4 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT Megnevezes,ID FROM BerLakFutesiMod WHERE Aktiv=1 ORDER BY Megnevezes");
            InputDropDownFutesiModID.loadFromDataTable(dataTable4, true);

            DataTable dataTable5 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT Megnevezes,ID FROM BerLakMelegvizVetelezesMod WHERE Aktiv=1 ORDER BY Megnevezes");
            InputDropDownMelegvizVetelezesiModID.loadFromDataTable(dataTable5, true);

            DataTable dataTable6 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT Megnevezes,ID FROM BerLakEnergetikaiOsztalyok WHERE Aktiv=1 ORDER BY Megnevezes");
            InputDropDownEnergetikaiOsztalyID.loadFromDataTable(dataTable6, true);

            // On first load the Allapot list holds every state, because InputDropDownAktivitas has
            // no chosen value yet.
            AllapotDropdownCharge(con, false);

            //Közmüvek:
            initKozmuvek(con);
        }


        private void initKozmuvek(SqlConnection con)
        {
            string selectID = MyMasterControl.getSelectedID();
            // Returns JogiSzemely rows with Tipus 'F' and Aktiv=1 as NAME and VAN columns, which
            // become the Kozmuvek checkboxes.
            string strSQL = $"SELECT Nev AS NAME, JogiSzemelyID AS VAN\r\n                 FROM JogiSzemely Jo\r\n                 WHERE Tipus='F' AND Aktiv=1";
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, strSQL);

            CheckBoxListKozmuvek.DataSource = dt;
            CheckBoxListKozmuvek.DataBind();

            CheckBoxListKozmuvek.Visible = true;
        }

        private void setKozmuvek(string Kozmuvek)
        {
            // Stored values are comma-wrapped, e.g. ",3,7,". An item is ticked when ",value,"
            // occurs, so value "3" is not matched by ",13,".
            foreach (ListItem item in CheckBoxListKozmuvek.Items)
            {
                item.Selected = Kozmuvek.IndexOf("," + item.Value + ",") > -1;
            }
        }

        private void clearKozmuvek()
        {
            foreach (ListItem item in CheckBoxListKozmuvek.Items)
            {
                item.Selected = false;
            }
        }

        private string getKozmuvek()
        {
            // The result builds a comma-wrapped list, e.g. items 3 and 7 give ",3,7,". With
            // nothing ticked the lone "," is turned into "", so setKozmuvek then ticks nothing.
            string str_Result = ",";

            foreach (ListItem item in CheckBoxListKozmuvek.Items)
            {
                if (item.Selected)
                {
                    str_Result += item.Value + ",";
                }
            }
            return str_Result.Length > 1 ? str_Result : "";
        }

        protected void CheckALLClick(Object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in CheckBoxListKozmuvek.Items)
            {
                item.Selected = true;
            }
        }

        protected void CheckNone_Click(Object sender, ImageClickEventArgs e)
        {
            CheckBoxListKozmuvek.ClearSelection();
        }

        public static void DeleteFile(Page page, string FileName, string Telepules)
        {
            // An empty name does nothing. Only the last path segment of the name is joined to
            // FILEDIR\Telepules, and any delete error is ignored.
            if (FileName.Length == 0) return;
            try
            {
                string delFile = FileName.Split('_')[0];
                string Attachment = $"{page.Request.PhysicalApplicationPath}{BerLakasok.FILEDIR}\\{Telepules}\\{System.IO.Path.GetFileName(FileName)}";
                System.IO.File.Delete(Attachment);
            }
            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Without a posted file the old name is returned unchanged. Otherwise the extension is the
        /// text after the last dot. Any existing file at the target is deleted, with errors
        /// ignored, before SaveAs overwrites it. The bare file name is returned for the caller to
        /// store.
        /// </summary>
        public static string UploadFile(SqlConnection con, Page page, DataTable dt, string TempID, string FileKey, string oldFileName, FileUpload upload, string TempselectID, string Telepules, string selectID, string MainTable)
        {
            if (upload.HasFile)
            {
                string extension = upload.FileName.Substring(upload.FileName.LastIndexOf('.') + 1);
                string FilePath = System.IO.Path.GetFileName(buildCorrectFileName(con, dt, TempID, FileKey, oldFileName, extension, TempselectID, selectID, MainTable));
                string Attachment = $"{page.Request.PhysicalApplicationPath}{BerLakasok.FILEDIR}\\{Telepules}\\{FilePath}";
                try
                {
                    System.IO.File.Delete(Attachment);
                }
                catch (Exception)
                {

                }

                upload.SaveAs(Attachment);
                return FilePath;
            }
            return oldFileName;
        }
        /// <summary>
        /// A non-empty old name keeps its base and swaps the extension, e.g. "9_4_Lakas_Items.png"
        /// with "jpg" gives "9_4_Lakas_Items.jpg". Otherwise maxID is the highest MainTable ID
        /// below selectID; a null selectID gives "ID&lt;ID+1", which matches every row. id is the
        /// highest non-deleted TempID below TempselectID, or 0 when none. For example, selectID
        /// "12" with IDs 5, 9 and 12, plus temp rows 1, 4 and 6 with TempselectID "6", gives
        /// "9_4_Lakas_Items.jpg".
        /// </summary>
        public static string buildCorrectFileName(SqlConnection con, DataTable dt, string TempID, string FileKey, string oldFileName, string extension, string TempselectID, string selectID, string MainTable)
        {
            int id = 0;

            if (oldFileName.Length > 0)
            {
                string finalFilename = oldFileName.Substring(0, oldFileName.LastIndexOf('.') + 1);
                return finalFilename + extension;
            }
            string maxID = "0";
            string sqlstr = $"SELECT ISNULL(MAX(ID),0) AS MID FROM {MainTable} WHERE ID<{selectID ?? "ID+1"}";
            DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, $"{sqlstr};");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                maxID = dataTable.Rows[0][0].ToString();
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // The RowState test comes first, so deleted rows are skipped before Field reads
                // them. An empty TempselectID compares each row with its own value plus one, which
                // keeps every row.
                id = dt.AsEnumerable().Where(item => !item.RowState.Equals(System.Data.DataRowState.Deleted) && item.Field<int>(TempID) < (string.IsNullOrEmpty(TempselectID) ? item.Field<int>(TempID) + 1 : int.Parse(TempselectID))).OrderByDescending(e => e.Field<int>(TempID)).Select(x => x.Field<int>(TempID)).FirstOrDefault();
            }
            return $"{maxID}_{id.ToString()}_{FileKey}.{extension}";
        }

        /// <summary>
        /// Same flow as the 11-argument overload, but the name depends only on BerLakLakasok IDs
        /// and FileKey.
        /// </summary>
        public static string UploadFile(Page page, SqlConnection con, string FileKey, string oldFileName, FileUpload upload, string selectID, string Telepules)
        {
            if (upload.HasFile)
            {
                string extension = upload.FileName.Substring(upload.FileName.LastIndexOf('.') + 1);
                string FilePath = System.IO.Path.GetFileName(buildCorrectFileName(con, FileKey, oldFileName, extension, selectID));
                string Attachment = $"{page.Request.PhysicalApplicationPath}{BerLakasok.FILEDIR}\\{Telepules}\\{FilePath}";
                try
                {
                    System.IO.File.Delete(Attachment);
                }
                catch (Exception)
                {

                }

                upload.SaveAs(Attachment);
                return FilePath;
            }
            return oldFileName;
        }

        /// <summary>
        /// Keeps an existing base name with the new extension. Otherwise it uses the highest
        /// BerLakLakasok ID below selectID, e.g. selectID "12" with IDs 5, 9 and 12 gives
        /// "9_Lakas_OkIrat.pdf". The "0_" form is used when the query returns no table or no rows.
        /// </summary>
        private static string buildCorrectFileName(SqlConnection con, string FileKey, string FileName, string extension, string selectID)
        {
            if (FileName.Length > 0)
            {
                string finalFilename = FileName.Substring(0, FileName.LastIndexOf('.') + 1);
                return finalFilename + extension;
            }
            string sqlstr = $"SELECT ISNULL(MAX(ID),0) AS MID FROM BerLakLakasok WHERE ID<{selectID ?? "ID+1"}";
            DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, $"{sqlstr};");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return $"{dataTable.Rows[0][0].ToString()}_{FileKey}.{extension}";
            }
            return $"0_{FileKey}.{extension}";
        }

        public static bool openFile(Page page, string FileName, string Telepules)
        {
            // Only the empty name returns false. Any other name is passed to the popup and
            // reported as opened.
            if (FileName == string.Empty) return false;
            Fuggvenyek.FileFunctions.popupNewStoredFile(page, Fuggvenyek.StringFunctions.getMappedPath($"{BerLakasok.FILEDIR}/{Telepules}", FileName));
            return true;
        }

        private bool isGoodImageFile(string filename)
        {
            // The check compares the upper-cased suffix only. An empty name passes, so a click
            // without a new file and without an old one is not rejected.
            bool result = filename.Equals(string.Empty) || filename.ToUpper().EndsWith(".JPG") || filename.ToUpper().EndsWith(".JPEG") || filename.ToUpper().EndsWith(".GIF") || filename.ToUpper().EndsWith(".BMP") || filename.ToUpper().EndsWith(".PNG");
            if (!result)
            {
                MyMasterPage.setLBLMessage("Ez nem Kép fájl! (JPG,JPEG,GIF,BMP,PNG)");
            }
            return result;
        }

        private void BrowseButtonBerLakberlo_Click(object sender, ImageClickEventArgs e)
        {
            // Nothing happens unless a client ID was picked. Errors show a message, with details
            // only for admins.
            if (InputPairsButtonUgyfelIDFind.TextId.Length > 0)
            {
                try
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                        {
                            con.Open();
                        }
                        loadBerloAdat(con);
                    }

                }
                catch (Exception er)
                {
                    MyMasterPage.setLBLMessage($"A bérlő adatainak betöltése nem sikerült! {(MyMasterPage.IsAdmin ? "<br/>" + er.Message : "")}");
                }
            }
        }


        private void loadBerloAdat(SqlConnection con)
        {
            // A TextId that does not parse as long leaves the birth-date field unchanged.
            if (!long.TryParse(InputPairsButtonUgyfelIDFind.TextId, out long ugyfelID))
            {
                return;
            }
            string sqlstr_Berlo = $@"SELECT SzulIdo                  
                  FROM SzeUgyfel BL WHERE UgyfelID={ugyfelID}";
            DataTable datatable_Berlo = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sqlstr_Berlo);
            if (datatable_Berlo != null && datatable_Berlo.Rows.Count > 0)
            {
                InputDateSzulIdoFind.Text = datatable_Berlo.Rows[0]["SzulIdo"].ToString().ToDateFormat(true, false);

            }
        }
        private void ButtonDeleteBerlo_Click(object sender, ImageClickEventArgs e)
        {
            // Clearing the client also clears the birth date taken from it, so neither stays in
            // the filter.
            InputDateSzulIdoFind.Text = "";
        }



        private string plusWhere()
        {
            // Each clause begins with " AND ". A parsable client ID uses only the ID clause.
            // Otherwise the name (prefix LIKE, quotes doubled) and the birth date each add a
            // clause. All of these count only lettings whose EljarasAllapot, with NULL read as
            // 'N', is not 'N'.
            string Result = "";
            if (InputPairsButtonUgyfelIDFind.TextId.Length > 0 && long.TryParse(InputPairsButtonUgyfelIDFind.TextId, out long ugyfelID))
            {
                Result += $@" AND kk.ID IN (
                    SELECT BA.LakasID FROM BerLakBerbeAdas BA
                    where BA.UgyfelID={ugyfelID} AND ISNULL(BA.EljarasAllapot,'N')!='N')";
            }
            else
            {
                if (InputPairsButtonUgyfelIDFind.Text.Length > 0)
                {
                    Result += $@" AND kk.ID IN (
                    SELECT BA.LakasID FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    where ISNULL(BA.EljarasAllapot,'N')!='N' AND U.UgyfelNev LIKE '{InputPairsButtonUgyfelIDFind.Text.Replace("'", "''")}%' )";
                }
                if (InputDateSzulIdoFind.Text.Length > 0)
                {
                    Result += $@" AND kk.ID IN (
                    SELECT BA.LakasID FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    where ISNULL(BA.EljarasAllapot,'N')!='N' AND U.SzulIdo = '{InputDateSzulIdoFind.Text.Replace("'", "''")}')";
                }
            }
            // The Kesedelmes box adds lakas rows that have a linked BerLakKesedelem row with no
            // KiegyenlitesDatuma.
            if (GraphicalCheckBoxKesedelmes.Checked)
            {
                Result += $@" AND kk.ID IN (
                    SELECT BA.LakasID FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN BerLakKesedelem BK ON BK.BerbeAdasID=BA.ID
                    where BK.ID IS NOT NULL AND KiegyenlitesDatuma IS NULL)";
            }
            // Substring(5) removes the first " AND ", e.g. " AND kk.ID IN (...)" becomes "kk.ID IN
            // (...)". A shorter result is returned as is.
            return Result.Length > 5 ? Result.Substring(5) : Result; ;
        }

        private void setGridRowColor()
        {
            // Rows of the Kesedelem grid are coloured from the KiegyenlitesDatuma column, using
            // the Red and Green patterns given to fillColorOnIsItem.
            Fuggvenyek.Design.fillColorOnIsItem(TempControlKesedelem.GridViewtemp, "KiegyenlitesDatuma", new Fuggvenyek.Design.ColorWithPattern(false, colorNo: Color.Red)
                                                             , new Fuggvenyek.Design.ColorWithPattern(true, colorNo: Color.Green));
        }

        private void SetVisibleAndValidators()
        {
            // b is true when a master row is selected. The Berlo and Kesedelem tabs are usable
            // only then, and the visible KikForAzon field is required only while no row is
            // selected.
            bool b = MyMasterControl.getSelectedID() is object;
            TabPanelBerlo.Enabled = TabPanelKesedelem.Enabled = b;
            GraphicalCheckBoxIsErtekesites_CheckedChanged();
            GraphicalCheckBoxIsEnergetikaiTanusitvany_CheckedChanged();
            InputTextKikForAzon.Required = InputTextKikForAzon.Visible && !b;
        }

        private void SetVisibleEgyediAzon(SqlConnection con)
        {
            // The BerAzonosito database setting provides the field's label. An empty setting hides
            // the field and makes it optional.
            string azonosito = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(con, "BerAzonosito", string.Empty);
            if (azonosito.Length > 0)
            {
                InputTextKikForAzon.Label = azonosito;
                InputTextKikForAzon.Visible = true;
                InputTextKikForAzon.Kotelezo = 1;
            }
            else
            {
                InputTextKikForAzon.Visible = InputTextKikForAzon.Required = false;
                InputTextKikForAzon.Kotelezo = 0;
            }

        }

        public static void szinezes()
        {
        }
    }
}
