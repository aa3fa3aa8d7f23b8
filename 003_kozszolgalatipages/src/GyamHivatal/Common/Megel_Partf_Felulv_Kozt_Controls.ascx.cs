/*
 * Edits a list of review records shown in a grid, backed by a TempControl and the
 * dsFelulvizsgalatMP data source. The user works in separate editing controls (names ending in an
 * underscore), and their values are copied to and from the row-bound controls without the
 * underscore. init must run first: it fills the drop-downs, puts the foreign key into the data
 * source SQL, registers a TempOperation with the master control and wires the grid's add, save,
 * cancel and select events to this class. Selecting a row copies its values into the editors.
 * Saving validates the editors and copies them back before tempSave. The issuing-body drop-down
 * switches between an office list and a court list and changes the field labels to match.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class MegelPartfFelulvControls : UserControl, IEditUserControl, IDataPanelUserControl
    {
        /// <summary>
        /// Set by createUserControls through copyPanelToPanel and later handed back to
        /// removeUserControls, so createUserControls must run before removeUserControls.
        /// </summary>
        private List<Control> FromKovFelulv = null;
        private List<Control> ToKovFelulv = null;

        private Page page;
        private MasterControl MyMasterControl;
        private WinIKSZ MyMasterPage;

        /// <summary>
        /// These expose the grid panel and the next-review panel to a host page through the panel
        /// interfaces.
        /// </summary>
        public Panel AdatPanel =>
            PanelTempControlFelulvizsgalatMP;

        public Panel AdatPanel2 =>
            PanelKovFelulvMP;

        private Panel PanelAdatok;

        /// <summary>
        /// The getter falls back to the shared result list while this is null. Assigning a list
        /// also makes the result drop-down's grid visible. init reads the list only when it fills
        /// the drop-downs, so a list assigned after that step stays unused until the drop-downs are
        /// filled again.
        /// </summary>
        private string[,] felulvizsgDontes = null;
        public string[,] FelulvizsgDontes
        {
            get { return felulvizsgDontes ?? ListaData.Common.Felulvizsgalat.FelulvEredmeny; }
            set
            {
                felulvizsgDontes = value;
                DropDownListDBFelulvEredmeny.GridVisible = true;
            }
        }

        /// <summary>
        /// This works like the result list, but supplies the issuing-body drop-down and falls back
        /// to the shared issuing-body list.
        /// </summary>
        private string[,] felulvizsgszerv = null;
        public string[,] FelulvizsgSzerv
        {
            get { return felulvizsgszerv ?? ListaData.Common.Felulvizsgalat.FelulvVegzoSzerv; }
            set
            {
                felulvizsgszerv = value;
                DropDownListFVegzoSzerv.GridVisible = true;
            }
        }

        public string LabelEredmeny
        {
            get { return LabelFelulvMPEredmeny.Text; }
            set { LabelFelulvMPEredmeny.Text = value; }
        }

        /// <summary>
        /// This copies the next-review panel's controls into the host's PanelAdatok, which init
        /// sets, so init must be called before this.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(PanelKovFelulvMP, PanelAdatok, false, out FromKovFelulv, out ToKovFelulv);
        }

        /// <summary>
        /// This undoes createUserControls using the two lists it produced, and passes KellMentes
        /// through to removeControls.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromKovFelulv, ToKovFelulv, PanelAdatok, KellMentes);
        }

        public TextBoxDB GetTextBoxDBMPKovFelulv =>
            InputDateMPKovFelulv_.GetTextBoxDB;
        public bool IsFilledMPKovFelulv =>
            InputDateMPKovFelulv_.IsFilled;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Subscribing here makes the label choice run after the page and its controls have
            // loaded.
            Page.LoadComplete += Page_LoadComplete;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Only a filled date is checked, so an empty date leaves the labels as
            // VegzoSzervChanged or the markup set them. A date in 2017 gives "Jogerős:", and a
            // date in 2018 or later gives "Végleges:". The same label goes on both the editing
            // date and the row-bound date.
            if (InputDateFelulvMPKelte_.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateFelulvMPKelte_.Date.Year < 2018)
                {
                    InputDateFelulvMPJogero_.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFelulvMPJogero_.LabelDate = "Végleges:";
                }
                if (InputDateFelulvMPKelte_.Date.Year < 2018)
                {
                    InputDateFelulvMPJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFelulvMPJogero.LabelDate = "Végleges:";
                }
            }
        }

        public void init(Page page, WinIKSZ MyMasterPage, TabPanel TabPanelFelulvizsgalatMP, Panel PanelAdatok, string fkid, bool IsLezart = false)
        {
            this.page = page;
            this.MyMasterPage = MyMasterPage;
            MyMasterControl = MyMasterPage.getMasterControl();
            this.PanelAdatok = PanelAdatok;
            // The lists are filled only on the first request or when the type list is empty, so
            // user selections survive postbacks instead of being reset by a refill.
            if (!IsPostBack || DropDownListFelulvHatTipus.Items.Count == 0)
            {
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListFelulvHatTipus, ListaData.Common.HatarozatVegzes, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListDBFelulvEredmeny, FelulvizsgDontes, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListFVegzoSzerv, FelulvizsgSzerv, false, false, "");
            }
            // Each "$" in the SELECT and UPDATE text is replaced with fkid, which limits the rows
            // to those of the parent record.
            dsFelulvizsgalatMP.SelectCommand = dsFelulvizsgalatMP.SelectCommand.Replace("$", fkid);
            dsFelulvizsgalatMP.UpdateCommand = dsFelulvizsgalatMP.UpdateCommand.Replace("$", fkid);
            TempControlFelulvizsgalatMP.initPage(PanelTempControlFelulvizsgalatMP, MyMasterPage, MyMasterControl.isModal(), null, null, IsLezart, null);
            MyMasterControl.putListTempTable(new TempOperation(TabPanelFelulvizsgalatMP.ID, TempControlFelulvizsgalatMP, dsFelulvizsgalatMP, "GyHivVedVetMPFelulv", fkid, "ID", MyMasterPage, MyMasterControl.isModal(), null));
            // The TempControl's own new and save handlers are switched off and replaced with
            // OnAddFelulv and OnSaveFelulv. The editors are then cleared on add and copied into
            // the bound controls on save.
            TempControlFelulvizsgalatMP.disableNewHandler();
            TempControlFelulvizsgalatMP.ButtonAdd.Click += OnAddFelulv;
            TempControlFelulvizsgalatMP.disableSaveHandler();
            TempControlFelulvizsgalatMP.ButtonSave.Click += OnSaveFelulv;
            TempControlFelulvizsgalatMP.ButtonCancel.Click += OnCancelFelulv;
            TempControlFelulvizsgalatMP.GridViewtemp.SelectedIndexChanged += OnFelulvSelect;
            DropDownListFVegzoSzerv.SelectedIndexChanged += OnVegzoSzervChanged;
            // Both popups write into DropDownListDBGyamHiv, filtered by the legal-entity form
            // name. VegzoSzervChanged decides which of the two browse buttons is visible.
            PopupGyamHiv.myInitD2(BrowseButtonGyamHivBrowse, "JogiSzemely", DropDownListDBGyamHiv,
                "SELECT " + DropDownListDBGyamHiv.DataValueField + ", " + DropDownListDBGyamHiv.DataTextField + " FROM " +
                "JogiSzemely jsz LEFT OUTER JOIN (" +
                "SELECT Nev AS TFNev,TarsasagiFormaID FROM TarsasagiForma ) tf " +
                "ON jsz.TarsasagiFormaID = tf.TarsasagiFormaID WHERE TFNev LIKE 'Hatóság / Gyámhatóság'",
                GyHivCommon.PK_UGYFEL, new Panel[] { PanelTempControlFelulvizsgalatMP });
            PopupBirosag.myInitD2(BrowseButtonBiroDontBrowse, "JogiSzemely", DropDownListDBGyamHiv,
                "SELECT " + DropDownListDBGyamHiv.DataValueField + ", " + DropDownListDBGyamHiv.DataTextField + " FROM " +
                "JogiSzemely jsz LEFT OUTER JOIN (" +
                "SELECT Nev AS TFNev,TarsasagiFormaID FROM TarsasagiForma ) tf " +
                "ON jsz.TarsasagiFormaID = tf.TarsasagiFormaID WHERE TFNev LIKE 'Hatóság / Bíróság'",
                GyHivCommon.PK_UGYFEL, new Panel[] { PanelTempControlFelulvizsgalatMP });
            // After a client is picked, OnPartfogoBrowse loads that client's address into
            // InputTextFelulvMPPartfogoCim.
            PopupMegPartFo.myInit(BrowseButtonFelulvMPPartfogoID, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsFelulvMPPartfogoID,
                GyHivCommon.PK_UGYFEL, new Panel[] { PanelTempControlFelulvizsgalatMP });
            PopupMegPartFo.ButtonOK.Click += OnPartfogoBrowse;
        }
        
        [Obsolete("Csak hozzá ad egy évet a dátumhoz")]
        protected void OnMPKovFelulvCalc(object sender, EventArgs e)
        {
#pragma warning disable CS0618 // A típus vagy adattag elavultnak minősül
            // Example: 2020-03-15 becomes 2021-03-14, one year later minus one day.
            InputDateMPKovFelulv_.Date = InputDateMPKovFelulv_.Date.AddYears(1).AddDays(-1);
#pragma warning restore CS0618 // A típus vagy adattag elavultnak minősül
        }

        private void OnPartfogoBrowse(object sender, ImageClickEventArgs e)
        {
            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly created connection starts closed, so this check always opens it. The
                // using block disposes it after the lookup.
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                loadMPartfogoAdatai(con, TextBoxInPairsFelulvMPPartfogoID.TextId, InputTextFelulvMPPartfogoCim);
            }
        }

        /// <summary>
        /// This runs SQL_UGYFEL_ELSODLEGES for the given id and writes the Cim column of the result
        /// into target.
        /// </summary>
        private void loadMPartfogoAdatai(SqlConnection con, string id, InputText target)
        {
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ELSODLEGES,
                id, new FieldControlPeer[] { new FieldControlPeer("Cim", target) });
        }

        private void OnFelulvPartfogoDEL(object sender, ImageClickEventArgs e)
        {
     
            InputTextFelulvMPPartfogoCim.Text = string.Empty;
        }

        /// <summary>
        /// This runs after the grid selection has loaded the row into the bound controls. It copies
        /// those values into the underscore editors, reloads the client and address, and reapplies
        /// the issuing-body labels and list.
        /// </summary>
        private void OnFelulvSelect(object sender, EventArgs e)
        {
            TextBoxInPairsFelulvMPPartfogoID.loadDataNullable(InputTextFelulvMPPartfogoID.Text);
            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                loadMPartfogoAdatai(con, TextBoxInPairsFelulvMPPartfogoID.TextId, InputTextFelulvMPPartfogoCim);
            }
            DropDownListFelulvHatTipus.SelectedValue = TextBoxDBFelulvHatTipus.Text;
            InputTextFelulvMPSzama_.Text = InputTextFelulvMPSzama.Text;
            InputDateFelulvMPKelte_.Text = InputDateFelulvMPKelte.Text;
            InputDateFelulvMPJogero_.Text = InputDateFelulvMPJogero.Text;
            InputTextFelulvMPBirDontesTart_.Text = InputTextFelulvMPBirDontesTart.Text;
            VegzoSzervChanged();
            // Setting SelectedValue throws when the stored id is not in the currently bound list.
            // The exception is caught here, and the drop-down keeps its previous selection.
            try
            {
                DropDownListDBGyamHiv.SelectedValue = TextBoxDBGyamHiv.Text;
            }
            catch (Exception) {}
        }

        private void OnCancelFelulv(object sender, ImageClickEventArgs e)
        {
        }

        private void OnSaveFelulv(object sender, ImageClickEventArgs e)
        {
            // A Kelte later than the final date is rejected first. Next, a result drop-down still
            // on its first entry is rejected. Nothing is copied or saved unless both checks pass.
            if (InputDateFelulvMPKelte_.Date > InputDateFelulvMPJogero_.Date)
            {
                MyMasterPage.setLBLMessage("Véglegessé válás nem lehet hamarabb mint a Kelte!",false);
            }
            else if (DropDownListDBFelulvEredmeny.SelectedIndex == 0)
            {
                MyMasterPage.setLBLMessage("Az eredmény mező megadása kötelező!", false);
            }
            else
            {
                // Each free-text field goes through RepairSQLString and is cut to its multi-line
                // maximum before it is copied.
                InputTextFelulvMPBirDontesTart_.Text = InputTextFelulvMPBirDontesTart_.Text.RepairSQLString();
                InputTextFelulvMPBirDontesTart_.cutMultiLineMax();
                InputTextFelulvMPBirDontesTart.Text = InputTextFelulvMPBirDontesTart.Text.RepairSQLString();
                InputTextFelulvMPBirDontesTart.cutMultiLineMax();
                InputTextFelulvMPEredmeny.Text = InputTextFelulvMPEredmeny.Text.RepairSQLString();
                InputTextFelulvMPEredmeny.cutMultiLineMax();
                InputTextFelulvMPSzama_.Text = InputTextFelulvMPSzama_.Text.RepairSQLString();
                InputTextFelulvMPSzama_.cutMultiLineMax();
                // Editor values are copied into the row-bound controls here, and tempSave saves
                // from those controls, so this copying must come first. The result's display text,
                // not its value, goes into TextBoxDBTEredmeny2.
                TextBoxDBFelulvHatTipus.Text = DropDownListFelulvHatTipus.SelectedValue;
                TextBoxDBTEredmeny2.Text = DropDownListDBFelulvEredmeny.SelectedItem.Text;
                InputTextFelulvMPSzama.Text = InputTextFelulvMPSzama_.Text;
                InputDateFelulvMPKelte.Text = InputDateFelulvMPKelte_.Text;
                InputDateFelulvMPJogero.Text = InputDateFelulvMPJogero_.Text;
                InputTextFelulvMPBirDontesTart.Text = InputTextFelulvMPBirDontesTart_.Text;
                TextBoxDBGyamHiv.Text = DropDownListDBGyamHiv.SelectedValue;
                InputTextFVMPUgyfelNev.Text = TextBoxInPairsFelulvMPPartfogoID.Text;
                InputTextFelulvMPPartfogoID.Text = TextBoxInPairsFelulvMPPartfogoID.TextId;
                TempControlFelulvizsgalatMP.tempSave();
            }
        }

        /// <summary>
        /// This collects matches recursively: the direct children of type T come first, then each
        /// child's own matches in order. The root control itself is never included.
        /// </summary>
        public List<T> GetControlsOfType<T>(Control control) where T : Control
        {
            var list = new List<T>();
            list.AddRange(control.Controls.OfType<T>());

            foreach (Control child in control.Controls)
                list.AddRange(GetControlsOfType<T>(child));
            
            return list;
        }

        private void OnAddFelulv(object sender, ImageClickEventArgs e)
        {
            // This starts a new temp row, then clears the editors and resets the issuing body to
            // its first entry, which also reapplies the matching labels and list.
            TempControlFelulvizsgalatMP.tempNew();

            DropDownListFelulvHatTipus.SelectedValue = string.Empty;
            DropDownListFVegzoSzerv.SelectedIndex = 0;
            VegzoSzervChanged();
            TextBoxInPairsFelulvMPPartfogoID.Text = string.Empty;
            InputTextFelulvMPPartfogoCim.Text = string.Empty;
            InputTextFelulvMPSzama_.Text = string.Empty;
            InputDateFelulvMPKelte_.Text = string.Empty;
            InputDateFelulvMPJogero_.Text = string.Empty;
            InputTextFelulvMPBirDontesTart_.Text = string.Empty;
            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                // For issuing body "A", the list is rebound before SelectedValue is set, so the
                // own organisation's item exists to be selected. An empty id from
                // getSajatSzervezetunk leaves the list without a preselection.
                if (DropDownListFVegzoSzerv.SelectedValue.Equals("A"))
                {
                    string ugyselvAdott = SqlViews.getSajatSzervezetunk(con);
                    if (!string.IsNullOrEmpty(ugyselvAdott))
                    {
                        DropDownListDBGyamHiv.DataBind();
                        DropDownListDBGyamHiv.SelectedValue = ugyselvAdott;
                    }
                }
            }
        }

        private void OnVegzoSzervChanged(object sender, EventArgs e)
        {
            VegzoSzervChanged();
        }
        
        private void VegzoSzervChanged()
        {
            // "A" switches the list to dsGyamHiv with guardianship-office labels and hides the
            // court decision text. "B" switches it to dsBirHiv with court labels and shows that
            // text. Any other value changes only the final DataBind, which rebinds from whichever
            // source was set last.
            if (DropDownListFVegzoSzerv.SelectedValue.Equals("A"))
            {
                DropDownListDBGyamHiv.DataSourceID = dsGyamHiv.ID;
                LabelGyamHiv.Text = "Határozatot hozó gyámhivatal neve:";
                InputTextFelulvMPSzama_.Label = "Határozat száma:";
                InputDateFelulvMPKelte_.LabelDate = "Kelte:";
                InputDateFelulvMPJogero_.LabelDate = "Végleges:";
                DivFelulvBirDontesTart.Visible = false;
                BrowseButtonGyamHivBrowse.Visible = true;
                BrowseButtonBiroDontBrowse.Visible = false;
            }
            else if (DropDownListFVegzoSzerv.SelectedValue.Equals("B"))
            {
                DropDownListDBGyamHiv.DataSourceID = dsBirHiv.ID;
                LabelGyamHiv.Text = "Határozatot hozó bíróság neve:";
                InputTextFelulvMPSzama_.Label = "Ítélet száma:";
                InputDateFelulvMPKelte_.LabelDate = "Ítélet kelte:";
                InputDateFelulvMPJogero_.LabelDate = "Ítélet Végleges:";
                DivFelulvBirDontesTart.Visible = true;
                BrowseButtonGyamHivBrowse.Visible = false;
                BrowseButtonBiroDontBrowse.Visible = true;
            }
            DropDownListDBGyamHiv.DataBind();
        }
    }
}
