/*
 * Edits review records of a parent record in a TempControl grid backed by dsFelulvizsgalat. The
 * flags and lists it reads (Iskolaztatasi, IsGondnoksag, FelulvizsgDontes, FelulvizsgSzerv) must
 * be set before init, because init reads them when filling the dropdowns on the first request.
 * init then puts the foreign key id into the SQL, registers the grid with the master control and
 * wires the add, save, cancel and select handlers. Controls whose names end in an underscore are
 * the visible editors, and their partners without the underscore hold the stored values. Select
 * copies stored values into the editors, and save copies them back before tempSave.
 */
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using AjaxControlToolkit;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class FelulvControls : UserControl, IEditUserControl, IDataPanelUserControl
    {
        private Page page;
        /// <summary>
        /// Assigned only in init, so the handlers that use the master page (such as the message in
        /// OnSaveFelulv) expect init to have run.
        /// </summary>
        private MasterControl MyMasterControl;
        private WinIKSZ MyMasterPage;

        /// <summary>
        /// Target panel for createUserControls and removeUserControls, set by init.
        /// </summary>
        private Panel PanelAdatok;

        public Panel AdatPanel
        {
            get { return PanelTempControlFelulvizsgalat; }
        }


        /// <summary>
        /// This panel's controls are copied into PanelAdatok by createUserControls.
        /// </summary>
        public Panel AdatPanel2
        {
            get { return PanelKovFelulv; }
        }

        /// <summary>
        /// Returns the code value of the chosen result, not its display text, which OnSaveFelulv
        /// stores separately in TextBoxDBTEredmeny2.
        /// </summary>
        public string GetFelulvEredmeny
        {
            get
            {
                return DropDownListDBFelulvEredmeny2.SelectedItem.Value;
            }
        }



        public bool IsGyamsag
        {
            // Only true changes the UI: it hides the issuing-body choice, disables its validators
            // and relabels the next-date field. Setting false afterwards records the flag but does
            // not show those controls again.
            set
            {
                FIsGyamsag = value;
                if (value)
                {
                    LabelFVegzoSzerv.Visible = false;
                    DropDownListFVegzoSzerv.Visible = false;

                    RFVFVegzoSzerv.Enabled = false;
                    VEVegzoSzerv.Enabled = false;

                    InputDateKovFelulVizs_.LabelDate = "Következő jelentés/számadás:";
                }
            }
            get
            {
                return FIsGyamsag;
            }
        }


        /// <summary>
        /// A null backing list falls back to the shared default list. The setter also turns on
        /// GridVisible for the dropdown, and init reads the getter to fill it.
        /// </summary>
        public string[,] FelulvizsgDontes
        {
            set { felulvizsgDontes = value; DropDownListDBFelulvEredmeny2.GridVisible = true; }
            get { return felulvizsgDontes ?? ListaData.Common.Felulvizsgalat.FelulvEredmeny; }
        }

        public string[,] FelulvizsgSzerv
        {
            set { felulvizsgszerv = value; DropDownListFVegzoSzerv.GridVisible = true; }
            get { return felulvizsgszerv ?? ListaData.Common.Felulvizsgalat.FelulvVegzoSzerv; }
        }

        public string LabelEredmeny2
        {
            set => LabelFelulvEredmeny2.Text = value;
            get => LabelFelulvEredmeny2.Text;
        }


        /// <summary>
        /// Write-only. It swaps the exact CASE expression text in the select command for the given
        /// SQL. If the command text differs in any character, including spacing, Replace finds
        /// nothing and the command stays unchanged.
        /// </summary>
        public string ReplaceFelulvizsgEredmeny
        {
            set
            {
                dsFelulvizsgalat.SelectCommand = dsFelulvizsgalat.SelectCommand.Replace("case FelulvEredmeny2 when 'A' then 'fenntart' " +
                    "when 'B' then 'megváltoztat' when 'C' then 'megszüntet' else '' end TEredmeny2", value);
            }
        }

        public int HeightPanel
        {
            // Truncates the unit value to an int. The setter always stores pixels.
            get { return System.Convert.ToInt32(PanelTempControlFelulvizsgalat.Height.Value); }
            set { PanelTempControlFelulvizsgalat.Height = Unit.Pixel(value); }
        }

        public bool isFelulvhattipus
        {
            set { Div_Felulvhattipus.Visible = value; }
        }

        public bool Iskolaztatasi
        {
            get { return VIskolaztatasi; }
            // Setting true also makes the school field required (Kotelezo 1) and adds 120 px to
            // the panel, e.g. 300 becomes 420. Setting true twice adds 240. Setting false adds
            // nothing and does not undo an earlier increase.
            set
            {
                DivFelulvIskolaztatasiSzun.Visible = value;
                VIskolaztatasi = value;
                TextBoxDBFIskolaztSzunetEredmenyStat.Kotelezo = value ? 1 : 0;
                PanelTempControlFelulvizsgalat.Height = Unit.Pixel(System.Convert.ToInt32(PanelTempControlFelulvizsgalat.Height.Value) +
                    (value ? 120 : 0));
            }
        }

        public bool IsGondnoksag
        {
            get { return FIsGondnoksag; }
            set { FIsGondnoksag = value; }
        }

        public TempControl GetTempControlFelulvizsgalat
        {
            get { return TempControlFelulvizsgalat; }
        }

        public TextBoxDB GetTextBoxDBKovFelulVizs
        {
            get
            {
                return InputDateKovFelulVizs_.GetTextBoxDB;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribes on every request, so the relabelling below runs after all Load handlers,
            // once the dates have their values.
            Page.LoadComplete += Page_LoadComplete;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // With no date entered the labels stay as they are. Otherwise the date's year picks
            // the wording, e.g. 2017 gives "Jogerős:" and 2018 gives "Végleges:", on both the
            // editor and the stored copy.
            if (InputDateFelulvKelte_.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateFelulvKelte_.Date.Year < 2018)
                {
                    InputDateFelulvJogero_.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFelulvJogero_.LabelDate = "Végleges:";
                }
                if (InputDateFelulvKelte_.Date.Year < 2018)
                {
                    InputDateFelulvJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFelulvJogero.LabelDate = "Végleges:";
                }
            }
        }

        public void init(Page page, WinIKSZ MyMasterPage, TabPanel TabPanelFelulvizsgalat, Panel PanelAdatok, string fkid, bool IsLezart = false)
        {
            // Fills the lists only on the first request or when the items were lost. On postbacks
            // the items already present are reused.
            if (!IsPostBack || DropDownListFelulvHatTipus.Items.Count == 0)
            {
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListFelulvHatTipus, ListaData.Common.HatarozatVegzes);
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListDBFelulvEredmeny2, FelulvizsgDontes);
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListFVegzoSzerv, FelulvizsgSzerv);

                if (Iskolaztatasi)
                {
                    Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListDBFIskolaztSzunetEredmenyStat, ListaData.IskolaztSzun.FelulvEredmenyStat);
                }
                else
                {
                    Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListDBFIskolaztSzunetEredmenyStat, ListaData.Common.EmptyList);
                    if (IsGondnoksag)
                    {
                        // Guardianship cases are fixed to code "B". Both choices are hidden, and
                        // VegzoSzervChanged applies the court labels and data source at once.
                        DropDownListFVegzoSzerv.SelectedValue = "B";
                        Fuggvenyek.Control_Functions.setControlsVisible(false, LabelFVegzoSzerv, DropDownListFVegzoSzerv, LabelFelulvHatTipus, DropDownListFelulvHatTipus);
                        VegzoSzervChanged();
                    }
                }
               
            }

            this.page = page;
            this.MyMasterPage = MyMasterPage;
            this.MyMasterControl = MyMasterPage.getMasterControl();
            this.PanelAdatok = PanelAdatok;
            // Every "$" in the select and update commands becomes fkid, which scopes the grid to
            // one parent record.
            dsFelulvizsgalat.SelectCommand = dsFelulvizsgalat.SelectCommand.Replace("$", fkid);
            dsFelulvizsgalat.UpdateCommand = dsFelulvizsgalat.UpdateCommand.Replace("$", fkid);
            TempControlFelulvizsgalat.initPage(PanelTempControlFelulvizsgalat, MyMasterPage, MyMasterControl.isModal(), IsLezartRec: IsLezart);
            // Registers the grid with the master control: tab id, table "GyHivFelulv", foreign key
            // fkid and key column "FelulvID".
            this.MyMasterControl.putListTempTable(new TempOperation(TabPanelFelulvizsgalat.ID, TempControlFelulvizsgalat, dsFelulvizsgalat, "GyHivFelulv", fkid, "FelulvID", MyMasterPage, MyMasterControl.isModal()));
            // The default new and save handlers are turned off and replaced by this control's own.
            // Cancel and select handlers are added on top of whatever the TempControl already
            // does.
            TempControlFelulvizsgalat.disableNewHandler();
            TempControlFelulvizsgalat.ButtonAdd.Click += new ImageClickEventHandler(OnAddFelulv);
            TempControlFelulvizsgalat.disableSaveHandler();
            TempControlFelulvizsgalat.ButtonSave.Click += new ImageClickEventHandler(OnSaveFelulv);
            TempControlFelulvizsgalat.ButtonCancel.Click += new ImageClickEventHandler(OnCancelFelulv);
            TempControlFelulvizsgalat.GridViewtemp.SelectedIndexChanged += new System.EventHandler(OnFelulvSelect);
            // Both popups feed the same DropDownListDBGyamHiv. They differ only in their browse
            // button and the TarsasagiForma name the query filters on.
            PopupGyamHiv.myInitD2<DropDownListDB>(BrowseButtonGyamHivBrowse, "JogiSzemely", DropDownListDBGyamHiv,
                "SELECT " + DropDownListDBGyamHiv.DataValueField + ", " + DropDownListDBGyamHiv.DataTextField +
                " FROM JogiSzemely jsz LEFT OUTER JOIN (SELECT Nev AS TFNev,TarsasagiFormaID FROM TarsasagiForma ) tf ON jsz.TarsasagiFormaID = tf.TarsasagiFormaID WHERE TFNev LIKE 'Hatóság / Gyámhatóság'",
                GyHivCommon.PK_UGYFEL, new Panel[] { PanelTempControlFelulvizsgalat });
            PopupBirosag.myInitD2<DropDownListDB>(BrowseButtonBiroDontBrowse, "JogiSzemely", DropDownListDBGyamHiv,
                "SELECT " + DropDownListDBGyamHiv.DataValueField + ", " + DropDownListDBGyamHiv.DataTextField +
                " FROM JogiSzemely jsz LEFT OUTER JOIN (SELECT Nev AS TFNev,TarsasagiFormaID FROM TarsasagiForma ) tf ON jsz.TarsasagiFormaID = tf.TarsasagiFormaID WHERE TFNev LIKE 'Hatóság / Bíróság'",
                GyHivCommon.PK_UGYFEL, new Panel[] { PanelTempControlFelulvizsgalat });
            DropDownListFVegzoSzerv.SelectedIndexChanged += new System.EventHandler(OnVegzoSzervChanged);
        }

        private void OnVegzoSzervChanged(object sender, System.EventArgs e)
        {
            VegzoSzervChanged();
        }
        /// <summary>
        /// Code "A" sets guardianship office wording, the dsGyamHiv source and the office browse
        /// button. Code "B" sets court wording, dsBirHiv, the court decision block and the court
        /// browse button. Any other value keeps the current setup. DataBind always reloads the
        /// items, which can drop the current selection, so callers set the office afterwards.
        /// </summary>
        void VegzoSzervChanged()
        {
            if (DropDownListFVegzoSzerv.SelectedValue.Equals("A"))
            {
                DropDownListDBGyamHiv.DataSourceID = dsGyamHiv.ID;
                LabelGyamHiv.Text = "Határozatot hozó gyámhivatal neve:";
                InputTextFelulvHatSzam_.Label = "Határozat száma:";
                InputDateFelulvKelte_.LabelDate = "Kelte:";
                InputDateFelulvJogero_.LabelDate = "Végleges:";

                DivFelulvBirDontesTart.Visible = false;


                BrowseButtonGyamHivBrowse.Visible = true;
                BrowseButtonBiroDontBrowse.Visible = false;
            }
            else if (DropDownListFVegzoSzerv.SelectedValue.Equals("B"))
            {
                DropDownListDBGyamHiv.DataSourceID = dsBirHiv.ID;
                LabelGyamHiv.Text = "Határozatot hozó bíróság neve:";
                InputTextFelulvHatSzam_.Label = "Ítélet száma:";
                InputDateFelulvKelte_.LabelDate = "Ítélet kelte:";
                InputDateFelulvJogero_.LabelDate = "Ítélet végleges:";

                DivFelulvBirDontesTart.Visible = true;


                BrowseButtonGyamHivBrowse.Visible = false;
                BrowseButtonBiroDontBrowse.Visible = true;
            }
            DropDownListDBGyamHiv.DataBind();
        }

        /// <summary>
        /// Runs after a grid row is selected. It copies the stored fields into the editors, then
        /// rebinds the office list for the row's issuing body before reselecting the office.
        /// </summary>
        protected void OnFelulvSelect(object sender, System.EventArgs e)
        {
            DropDownListFelulvHatTipus.SelectedValue = TextBoxDBFelulvHatTipus.Text;
            InputTextFelulvHatSzam_.Text = InputTextFelulvHatSzam.Text;
            InputDateFelulvKelte_.Text = InputDateFelulvKelte.Text;
            InputDateFelulvJogero_.Text = InputDateFelulvJogero.Text;
            InputTextFelulvBirDontesTart_.Text = InputTextFelulvBirDontesTart.Text;

            if (Iskolaztatasi)
            {
                DropDownListDBFIskolaztSzunetEredmenyStat.SelectedValue = TextBoxDBFIskolaztSzunetEredmenyStat.Text;
            }
            else
            {
                DropDownListDBFIskolaztSzunetEredmenyStat.SelectedValue = string.Empty;
                DropDownListFelulvIdeighatDontes.SelectedValue = string.Empty;
            }
            VegzoSzervChanged();

            try
            {
                // If the stored id cannot be selected (for example, it is not among the rebound
                // items), the exception is swallowed and the selection stays as DataBind left it.
                DropDownListDBGyamHiv.SelectedValue = TextBoxDBGyamHiv.Text;
            }
            catch (System.Exception)
            {

            }
            // In school mode this element is shown while a row is being edited and hidden again on
            // save or cancel.
            if (Iskolaztatasi) NagySemmmmmmmmmmmmmmmmmmmmmi.Visible = true;
        }


        protected void OnSaveFelulv(object sender, ImageClickEventArgs e)
        {
            // Index 0 counts as "nothing chosen". The user gets a message and nothing is copied or
            // saved.
            if (DropDownListDBFelulvEredmeny2.SelectedIndex == 0)
            {
                MyMasterPage.setLBLMessage("az eredmény mező megadása kötelező", false);
            }
            else
            {
                // Both text copies are cut to their multiline maximum before the values move
                // between them.
                InputTextFelulvBirDontesTart_.cutMultiLineMax();
                InputTextFelulvBirDontesTart.cutMultiLineMax();

                TextBoxDBFelulvHatTipus.Text = DropDownListFelulvHatTipus.SelectedValue;
                // Stores the display text, which matches the TEredmeny2 column computed by the
                // CASE expression in the select command.
                TextBoxDBTEredmeny2.Text = DropDownListDBFelulvEredmeny2.SelectedItem.Text;


                InputTextFelulvHatSzam.Text = InputTextFelulvHatSzam_.Text;
                InputDateFelulvKelte.Text = InputDateFelulvKelte_.Text;
                InputDateFelulvJogero.Text = InputDateFelulvJogero_.Text;
                InputTextFelulvBirDontesTart.Text = InputTextFelulvBirDontesTart_.Text;
                if (Iskolaztatasi)
                {
                    TextBoxDBFIskolaztSzunetEredmenyStat.Text = DropDownListDBFIskolaztSzunetEredmenyStat.SelectedItem.Value;
                }
                else
                {
                    TextBoxDBFIskolaztSzunetEredmenyStat.Text = string.Empty;
                }



                TextBoxDBGyamHiv.Text = DropDownListDBGyamHiv.SelectedValue;
                // tempSave is the last step, after every editor value has been copied into its
                // stored field.
                TempControlFelulvizsgalat.tempSave();
                if (Iskolaztatasi) NagySemmmmmmmmmmmmmmmmmmmmmi.Visible = false;
            }

        }

        protected void OnAddFelulv(object sender, ImageClickEventArgs e)
        {
            // tempNew runs first, then the editors are cleared for the new row.
            TempControlFelulvizsgalat.tempNew();

            DropDownListFelulvHatTipus.SelectedValue = string.Empty;
            InputTextFelulvHatSzam_.Text = string.Empty;
            InputDateFelulvKelte_.Text = string.Empty;
            InputDateFelulvJogero_.Text = string.Empty;
            InputTextFelulvBirDontesTart_.Text = string.Empty;
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                conn.Open();
                // For a guardianship office, the own organisation's id is preselected when one
                // exists. The list is bound first so that the id can be among its items.
                if (DropDownListFVegzoSzerv.SelectedValue.Equals("A"))
                {
                    string IDJog = SqlViews.getSajatSzervezetunk(conn);

                    if (!string.IsNullOrEmpty(IDJog))
                    {
                        DropDownListDBGyamHiv.DataBind();
                        DropDownListDBGyamHiv.SelectedValue = IDJog;
                    }
                }
            }

            // In school mode the status choice is cleared and the edit-only element is shown.
            if (Iskolaztatasi)
            {
                DropDownListDBFIskolaztSzunetEredmenyStat.SelectedValue = string.Empty;
                NagySemmmmmmmmmmmmmmmmmmmmmi.Visible = true;
            }

        }

        void OnCancelFelulv(object sender, ImageClickEventArgs e)
        {
            if (Iskolaztatasi) NagySemmmmmmmmmmmmmmmmmmmmmi.Visible = false;
        }


        public void createUserControls()
        {
            // Copies PanelKovFelulv's controls into PanelAdatok and keeps the source and target
            // lists for removeUserControls.
            TempTables.copyPanelToPanel(PanelKovFelulv, PanelAdatok, false, out FromKovFelulv, out ToKovFelulv);
        }

        public void removeUserControls(bool KellMentes)
        {
            // Relies on createUserControls having filled the two lists. KellMentes is passed
            // through to decide whether the copied values are kept.
            TempTables.removeControls(FromKovFelulv, ToKovFelulv, PanelAdatok, KellMentes);
        }

        List<Control> FromKovFelulv = null;
        List<Control> ToKovFelulv = null;

        private bool VIskolaztatasi = false;

        private bool FIsGyamsag = false;
        private string[,] felulvizsgDontes = null;
        private string[,] felulvizsgszerv = null;
        private bool FIsGondnoksag = false;
    }
}
