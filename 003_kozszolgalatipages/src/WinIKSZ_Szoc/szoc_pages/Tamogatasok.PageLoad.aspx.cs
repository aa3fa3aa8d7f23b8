/*
 * Builds the benefit records page on every request: it reads module, database type and permission
 * settings from the master page, and rewrites the filter list's SQL text from those permissions
 * and the filter checkboxes. It wires browse controls, popups, child-table editors and toolbar
 * buttons to this page's handlers, replacing the master control's default edit, post, delete,
 * cancel, back and select handlers with page-specific ones. Handler wiring runs on every request
 * because ASP.NET does not keep delegates added in code between postbacks; data loading and
 * parameter defaults run only on the first load. The order matters: master data and permissions
 * come first, because later steps read ModulID, permitEllformaIDs, onlyOwnEllatas and ws.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Admin;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {

      

        /// <summary>
        /// Page_Load, in the order it runs: master page lookups, SQL text rewriting, handler and
        /// button wiring, temp-table registration, first-load data charging, then AutoPostBack
        /// flags.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           

            // The page only works under the WinIKSZ master; the cast throws if another master is
            // used. MyMasterPage, MyMasterControl, ModulID and adatbazis_tipusa are fields read by
            // almost every later step, so they must be set first.
            MyMasterPage = (pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            ModulID = MyMasterPage.getModulID().ToString();
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();
            #region browse
            // Each browse control is told which text box pairs receive the chosen value. The
            // request browse fills both the request field and its submission date.
            BrowseControlKerelemBrowse.setTargetMyControl(TextBoxInPairsKerelem, TextBoxInPairsKerelemBeadasDatuma);
            BrowseControlKepviseltIDBrowse.setTargetMyControl(TextBoxInPairsKepviseltID);
            BrowseControlVisszafizetoIDBrowse.setTargetMyControl(TextBoxInPairsVisszafizetoID);
            BrowseControlUgyfelKeres.setTargetMyControl(TextBoxInPairsUgyfelKeres);
            // The representative and legal representative browse targets exist only in module 13.
            // Their visibility and click handlers are gated the same way further down.
            if (ModulID == "13")
            {
                BrowseControlKepviseloIDBrowse.setTargetMyControl(TextBoxInPairsKepviseloID);
                BrowseControlJogiKepviseloIDBrowse.setTargetMyControl(TextBoxInPairsJogiKepviseloID);
                BrowseControlKepviseloKeres.setTargetMyControl(TextBoxInPairsKepviseloKeres);
            }
            // Each kinship browse button gets its own validation group, so choosing a relation for
            // one person validates only that person's fields, not the others' or the main form.
            BrowseButtonRokoniAg.ValidationGroup = "ApolSzemely";
            BrowseButtonRokoniAg1.ValidationGroup = "Gond1Szemely";
            BrowseButtonRokoniAg2.ValidationGroup = "Gond2Szemely";
            BrowseButtonRokoniAg3.ValidationGroup = "Gond3Szemely";
            #endregion

            // On a postback the Rontott flag is cleared. A value set during the previous request
            // does not carry into this one unless a later handler sets it again.
            if (IsPostBack && Rontott) {
                Rontott = false;
            }

            #region ctcontrols
            // First load only: the form letter control is initialised, the deduction control is
            // switched to non-local-government mode, and the panel, filter and tab container are
            // sized together.
            if (!this.IsPostBack) {
                MyKorlevelControl.initialize();
                LevonasControlBase.IsOnkormanyzati = false;
                MyMasterPage.SetControlMax(this.PanelTamogatasok, SzukitoControlMaster, TabContainer2);
            }

            // Ellátás Formák
            string[] permitEllformaIDs = null;
            // Settings not stored yet for the module (a first visit) are read from the database
            // here, so no benefit-type or officer filter is left out below.
            bool onlyOwnEllatas = false;
            // ws collects the permitted benefit-form IDs as a comma-prefixed list, for example
            // ",3,7". It stays "" when no restriction applies, and is passed on to
            // datasourceCharge on first load.
            string ws = "";
            // Cached permission settings for this module are tried first; a null result means none
            // are stored yet.
            UsersAndPermissions.UsersPermission permissions = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString());
            if (permissions == null) {
                // The connection is opened only to build and return the settings and is disposed
                // right after. permissions is assumed non-null from here on.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    con.Open();
                    permissions = new UsersAndPermissions().setPermissionSettings(con, (Szoc.WinIKSZ)this.Page.Master);
                }
            }
            permitEllformaIDs = permissions.EllformaIDs;
            onlyOwnEllatas = permissions.OnlyOwnEllatas;
            // The loop always puts a leading comma, so Substring(1) drops it. Example: IDs
            // {"3","7"} give ws ",3,7", and the WHERE becomes "where ModulID = @ModulID AND
            // EllformaID IN (3,7)". An empty or null array leaves the command and ws unchanged.
            if (permitEllformaIDs != null && permitEllformaIDs.Length > 0)
            {
                foreach (string permitEllformsID in permitEllformaIDs)
                {
                    ws +="," + permitEllformsID;
                }
                // Replace acts only if the command contains exactly "where ModulID = @ModulID",
                // matched case-sensitively. If the markup wording differs, the restriction is
                // silently not applied.
                this.SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("where ModulID = @ModulID", string.Format("where ModulID = @ModulID AND EllformaID IN ({0})", ws.Substring(1)));
            }
            
            // This replaces the same prefix, which survives the earlier rewrite, so both filters
            // combine. With officer 5 and IDs 3,7 the text becomes "where ModulID = @ModulID AND
            // UgyintezoID=5 AND EllformaID IN (3,7)".
            if (onlyOwnEllatas)
            {
                this.SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("where ModulID = @ModulID",string.Format("where ModulID = @ModulID AND UgyintezoID={0}", MyMasterPage.UgyintezoID.ToString()));
            }
            // @Rontott is swapped for a literal 1 or 0 from the "only spoiled" checkbox, so the
            // query returns either spoiled or non-spoiled records, never both. Once replaced, the
            // placeholder is gone from the command text for the rest of this request.
            if (this.GraphicalCheckBoxCsakRontott.Checked)
            {
                this.SzukitoControlMaster.DsMaster.SelectCommand = this.SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "1");
            }
            else
            {
                this.SzukitoControlMaster.DsMaster.SelectCommand = this.SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "0");
            }
            // @Aktiv is a text placeholder for an optional clause, not a bound parameter. When
            // checked it becomes " AND EF.Aktiv = 1 ", otherwise it is removed.
            if (this.GraphicalCheckBoxAktivak.Checked)
            {               
                this.SzukitoControlMaster.DsMaster.SelectCommand = this.SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Aktiv", " AND EF.Aktiv = 1 ");
            }
            else
            {
                this.SzukitoControlMaster.DsMaster.SelectCommand = this.SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Aktiv", "");
            }
                // Marks the client, case number, officer and represented person labels as required
                // fields.
                Fuggvenyek.Control_Functions.setKotelezo(LabelUgyfelID, LabelFelvUgyiratszam, LabelUgyintezoID, LabelKepviseltID);

            // Parameter defaults are set only on the first load; on postbacks the data source
            // keeps the values from then. replaceParInSqlCommand is applied to the data source
            // after the defaults are in place.
            if (!this.IsPostBack) {
                SzukitoControlMaster.DsMaster.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();
                SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
                Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);
            }
            #endregion
            // The benefit form and legal title control gets the same restriction as the list: the
            // permitted form IDs, and the current officer's ID only when own-records-only is set
            // (null otherwise).
            EllatasJogcim1.myInitData(PanelAdatok, MyMasterControl.getPanelBTN(), permitEllformaIDs, onlyOwnEllatas? MyMasterPage.UgyintezoID.ToString() : null, PopupEllatasJogcim);
            // modosithatoak is set true on every request before any handler runs.
            modosithatoak = true;

            // Képvieslő id
            LabelKepviseloID.Visible = TextBoxInPairsKepviseloID.Visible = BrowseControlKepviseloIDBrowse.Visible = (this.ModulID == "13" && this.SzukitoControlMaster.Visible);
            LabelJogiKepviseloID.Visible = TextBoxInPairsJogiKepviseloID.Visible = BrowseControlJogiKepviseloIDBrowse.Visible = (this.ModulID == "13" && this.SzukitoControlMaster.Visible);
            LabelKepviseloKeres.Visible = TextBoxInPairsKepviseloKeres.Visible = BrowseControlKepviseloKeres.Visible = (this.ModulID == "13" && this.SzukitoControlMaster.Visible);

            #region addWhereToSzukito
            // Extra WHERE text from plusWhere() reaches the master control only when non-empty; an
            // empty string leaves its current filter as is.
            string plusWhere = this.plusWhere();
            if (plusWhere.Length > 0)
                MyMasterControl.setWhere_plus(plusWhere, "");
            #endregion addWhereToSzukito
            #region EvenHandler
            // Two SelectedIndexChanged handlers end up on the grid: SelectedIndexChanged here and
            // SelectedIndexChanged2 after disableSelectHandler. Handlers on one event run in the
            // order they were added.
            this.SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            this.EllatasJogcim1.setEllatasSelectedIndexChangedEvent(new EventHandler(this.EllformaSelectedIndexChanged));
            this.EllatasJogcim1.setJogcimSelectedIndexChangedEvent(new EventHandler(this.EllatasJogcim1_Jogcim_SelectedIndexChanged));
            SzukitoControlMaster.Grid.RowDataBound += new GridViewRowEventHandler(this.GridViewData_RowDataBound);
            TempControlPenzugy.GridViewtemp.RowDataBound += new GridViewRowEventHandler(TempControlPenzugy_RowDataBound);
            // OnUpdateBefore and onPostBefore are added here, ahead of onUpdate and onPost, which
            // are attached after the matching disable calls below.
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnUpdateBefore);
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPostBefore);

            // Command columns are added only outside modal mode (MODAL parameter not "1"). The
            // isCommandFieldFromGrid check keeps repeated page loads from adding the same columns
            // again to a grid restored from view state.
            if (this.Page.Request.Params.Get("MODAL") != "1" && !UserControls.MasterControl.isCommandFieldFromGrid(this.SzukitoControlMaster.Grid))
            {
                MyMasterControl.insertFieldToGrid(false, this.SzukitoControlMaster.Grid, false, null);
                // Adds an image column to the grid using the money icon, with index argument 1.
                UserControls.MasterControl.insertFieldToGrid(SzukitoControlMaster.Grid, "", "~/images_elemek/money_papir_png_32x20.png", 1);
            }

            // Links the filter grid, tabs and detail panel to the EllFelvetel table keyed by
            // F.FelvetelID. IsPostBack is passed so the helper can tell a first load from a
            // postback.
            MyMasterPage.InitLeszarmazottDataSzukito(this.SzukitoControlMaster.Grid, SzukitoControlMaster, this.TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", this.SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            #region disableSelectHandler
            // Each pair below removes the master control's built-in handler and attaches this
            // page's own. Without the disable call, both the default and the page handler would
            // run on the same click.
            MyMasterControl.disableSelectHandler();
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged2);
            #endregion
            #region disableCancelHandler
            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(onCancel);
            #endregion
            #region disableBackHandler
            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(onBack); ;
            #endregion
            #region disableEditHandler
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);
            #endregion
            #region disablePostHandler
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);
            #endregion
            #region disableDeleteHandler
            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);
            #endregion

            // AutoPostBack makes the migration declaration checkbox post back at once, so its
            // CheckedChanged handler runs without another button press.
            PtellDataBAsic.CheckBoxMigrNyilatkozat.AutoPostBack = true;
            PtellDataBAsic.CheckBoxMigrNyilatkozat.CheckedChanged += new EventHandler(this.CheckBoxMigrNyilatkozat_CheckedChanged);


            // These TextChanged handlers fire only because the date boxes are set to AutoPostBack
            // at the end of Page_Load. The handlers are attached on every request, since text
            // changes are raised on the postback that follows.
            InputDateAtvetelDatuma.GetTextBoxDB.TextChanged += new EventHandler(this.AtvetelDatuma_GetTextBoxDB_TextChanged);
            InputDateKikuldDatuma.GetTextBoxDB.TextChanged += new EventHandler(this.KikuldDatuma_GetTextBoxDB_TextChanged);
            InputDateAtvetel2Datuma.GetTextBoxDB.TextChanged += new EventHandler(this.Atvetel2Datuma_GetTextBoxDB_TextChanged);
            InputDateKikuld2Datuma.GetTextBoxDB.TextChanged += new EventHandler(this.Kikuld2Datuma_GetTextBoxDB_TextChanged);
            InputDateFelvetelDatuma.GetTextBoxDB.TextChanged += new EventHandler(this.FelvetelDatuma_GetTextBoxDB_TextChanged);
            InputDateMegsz_HatKelte.GetTextBoxDB.TextChanged += new EventHandler(this.InputDateMegsz_GetTextBoxDB_TextChanged);

            // The default delete of the prescription editor is replaced by onDeleteEloiras, and
            // its cancel gets onCancelEloiras.
            TempControlEloiras.disableDeleteHandler();
            TempControlEloiras.ButtonDelete.Click += new ImageClickEventHandler(onDeleteEloiras);
            TempControlEloiras.ButtonCancel.Click += new ImageClickEventHandler(onCancelEloiras);
            GraphicalCheckBoxMegszunt.AutoPostBack = true;
            GraphicalCheckBoxMegszunt.CheckedChanged += new EventHandler(this.GraphicalCheckBoxMegszunt_CheckedChanged);
            GraphicalCheckBoxRontott.CheckedChanged += new EventHandler(this.GraphicalCheckBoxRontott_CheckedChanged);
            GraphicalCheckBoxCsakRontott.AutoPostBack = true;
            GraphicalCheckBoxCsakRontott.CheckedChanged += new EventHandler(this.GraphicalCheckCsakBoxRontott_CheckedChanged);
            // The clear-filter button gets ButtonFindDelete_Click here and onSzukitoClearPlus
            // later on; both run, in that order.
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(this.ButtonFindDelete_Click);
            SzukitoControlMaster.ButtonFind.Click += new ImageClickEventHandler(this.ButtonFind_Click);



            // Row editing from the grid is wired only outside modal mode, matching the command
            // columns added only in that mode.
            if (!MyMasterControl.isModal())
            {
                SzukitoControlMaster.Grid.RowEditing += new GridViewEditEventHandler(this.GridViewData_RowEditing);
            }

            // The lock-release checkbox of the PTell panel posts back at once to run
            // CheckBoxZarasFelold_CheckedChanged.
            PtellDataBAsic.CheckBoxZarasFelold.AutoPostBack = true;
            PtellDataBAsic.CheckBoxZarasFelold.CheckedChanged += new EventHandler(this.CheckBoxZarasFelold_CheckedChanged);

            GraphicalCheckBoxOsszesFoglalkOsztaly.CheckedChanged += new EventHandler(this.OnOsszesFoglalkOsztaly);
            // Changing the transfer type posts back and runs GetControl_SelectedIndexChanged on
            // the inner dropdown.
            InputDropDownUtalasTipusID.AutoPostBack = true;
            InputDropDownUtalasTipusID.GetControl.SelectedIndexChanged += new EventHandler(this.GetControl_SelectedIndexChanged);

            TabContainer2.ActiveTabChanged += new EventHandler(this.TabContainer2_ActiveTabChanged);

            // "Save with decision printing" button placed beside the edit button. It validates
            // group InsAlapData, then runs onPrintIratminta and OnplussVis in that order. It is
            // added as usable only when the page is not in read-only use.
            var AddBrowseIratminta = MyMasterControl.buttonAddfirst("BrowseIratminta", pages.Szoc.WinIKSZ.IMG_PRINT_28, "Mentés határozat nyomtatással");
            (AddBrowseIratminta[0] as ImageButton).ValidationGroup = "InsAlapData";

            (AddBrowseIratminta[0] as ImageButton).Click += new ImageClickEventHandler(onPrintIratminta);
            (AddBrowseIratminta[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(AddBrowseIratminta, MyMasterControl.getEditButton(), !KSZH_Future.IsReadOnlyUse(this.Page), true);

            // A second copy of the same print-and-save button, placed beside the post button so it
            // is also offered when saving a new record.
            var AddBrowseIratminta2 = MyMasterControl.buttonAddfirst("BrowseIratminta2", pages.Szoc.WinIKSZ.IMG_PRINT_28, "Mentés határozat nyomtatással");
            (AddBrowseIratminta2[0] as ImageButton).ValidationGroup = "InsAlapData";
            (AddBrowseIratminta2[0] as ImageButton).Click += new ImageClickEventHandler(onPrintIratminta);
            (AddBrowseIratminta2[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);

            MyMasterControl.addPlusControls(AddBrowseIratminta2, MyMasterControl.getPostButton(), !KSZH_Future.IsReadOnlyUse(this.Page), true);

            // Module 13 only: a button beside edit that applies the benefit to the other
            // represented persons. The confirmation button ImageButtonKepviseltekYES also runs
            // OnplussVis.
            if (MyMasterPage.getModulID() == 13)
            {
                Control[] addTobbinek = MyMasterControl.buttonAddfirst("BrowseTobbinek", "~/images_elemek/STR_START_28.png", "Támogatás képviselteknek");
                ((ImageButton)addTobbinek[0]).ToolTip = "Támogatás megadása a többi képviseltnek";
                ((ImageButton)addTobbinek[0]).Click += new ImageClickEventHandler(Tamogatasok_Click);
                ImageButtonKepviseltekYES.Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
                MyMasterControl.addPlusControls(addTobbinek, MyMasterControl.getEditButton(), true, true);
            }

            if (ModulID == "13")
            {
                // In module 13 the representative search controls are added to the filter's extra
                // controls, so they follow the filter's visibility.
                Control[] kpvkeresPlus = new Control[]
                {
                    BrowseControlKepviseloKeres,
                    LabelKepviseloKeres,
                    TextBoxInPairsKepviseloKeres
                };
                MyMasterControl.addPlusControls(kpvkeresPlus, this.SzukitoControlMaster, true, true);
            }

            // Extra filter controls (state, action, client search, active, read-only, return
            // receipt, only spoiled) are attached to the filter list and shown or hidden together
            // with it.
            Control[] szukitoPlus = new Control[]{
                this.LabelAllapotFeltetel,
                this.DropDownListAllapotFeltetel,
                this.LabelIntezkedesFeltetel,
                this.DropDownListIntezkedesFeltetel,
                this.BrowseControlUgyfelKeres,
                this.TextBoxInPairsUgyfelKeres,
                this.LabelUgyfelKeres,
                GraphicalCheckBoxAktivak,
                GraphicalCheckBoxOnlyread,
                this.LabelTertiv,
                this.DropDownListTertiv,
                GraphicalCheckBoxCsakRontott
            };
            MyMasterControl.addPlusControls(szukitoPlus, SzukitoControlMaster, true, true);
            // Registration sheet button beside edit: prints the registration page, then runs
            // OnplussVis.
            var AddBrowse2 = MyMasterControl.buttonAddfirst("BrowseControlRegistrationBrowse", "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslap");

            (AddBrowse2[0] as ImageButton).Click += new ImageClickEventHandler(PrintRegistrationPage);
            (AddBrowse2[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(AddBrowse2, MyMasterControl.getEditButton(), true, true);

            // Due reviews print button beside the filter list, validated with group InsAlapData.
            var AddBrowse3 = MyMasterControl.buttonAddfirst("BrowsePrintFelulvizsg", pages.Szoc.WinIKSZ.IMG_PRINT_28, "Esedékes felülvizsgálatok");
            (AddBrowse3[0] as ImageButton).ValidationGroup = "InsAlapData";

            (AddBrowse3[0] as ImageButton).Click += new ImageClickEventHandler(PrintKovFelulvizsg);
            (AddBrowse3[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(AddBrowse3, this.SzukitoControlMaster, true, true);




            // The FOKA status button appears only for users entitled to FOKA or for admins, with
            // no anchor control.
            if (pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(this.Page) || MyMasterPage.IsAdmin)
            {
                Control[] foka = MyMasterControl.buttonAddfirst("BrowseFOKAInfo", "~/images_elemek/KSZH_TRANSFER2_28_28.png", "FOKA információk");
                ((ImageButton)foka[0]).ToolTip = "FOKA interface aktuális állapotának megjelenítése";
                ((ImageButton)foka[0]).Click += new ImageClickEventHandler(OnFokaInfo);
                ((ImageButton)foka[0]).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
                MyMasterControl.addPlusControls(foka, null, true, true);
            }



            // Called after all extra buttons above are registered, with null arguments.
            MyMasterControl.addEventVisiblePluss(null, null);

            #endregion EvenHandler
            #region BrowseCTControl

            // Browse controls are registered with the master control with false as the last
            // argument. The benefit form control is registered with no handler.
            MyMasterControl.addEventToControl(this.EllatasJogcim1, (EventHandler)null);
            MyMasterControl.addEventToControl(BrowseControlKepviseltIDBrowse, new ImageClickEventHandler(this.BTNKepviseltBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlVisszafizetoIDBrowse, new ImageClickEventHandler(this.BTNVisszafizetoBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlKerelemBrowse, new ImageClickEventHandler(this.BTNKerelemBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlPenzOsszeg, new ImageClickEventHandler(this.BTNPenzOsszegBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlUgyfelKeres, new ImageClickEventHandler(this.UgyfelKeres_Click), false);
            if (ModulID == "13")
            {
                MyMasterControl.addEventToControl(BrowseControlKepviseloIDBrowse, new ImageClickEventHandler(this.BTNKepviseloIDBrowse_Click), false);
                MyMasterControl.addEventToControl(BrowseControlJogiKepviseloIDBrowse, new ImageClickEventHandler(this.BTNJogiKepviseloIDBrowse_Click), false);
                MyMasterControl.addEventToControl(BrowseControlKepviseloKeres, new ImageClickEventHandler(this.KepviseloKeres_Click), false);
            }

            // The amount browse control shows a calculator icon (gray when inactive) rather than
            // the default browse icon.
            this.BrowseControlPenzOsszeg.ImageBrowse = pages.Szoc.WinIKSZ.Img_CALC;
            this.BrowseControlPenzOsszeg.ImageBrowseColorless = pages.Szoc.WinIKSZ.Img_CALC_GRAY;
            this.SzamolFhtControlUpdate.ButtonShowOsszeg.Click += new ImageClickEventHandler(this.ButtonShowOsszeg_Click);
            #endregion BrowseCTControl
            #region PopUpUserControl
            // Officer popup: BrowseButtonUgyintezo opens it over the Dolgozo source and writes the
            // choice into TextBoxInPairsUgyintezoID. PanelAdatok and the master's button panel are
            // passed along.
            this.PopupUgyintezo.myInit(BrowseButtonUgyintezo, "Dolgozo", TextBoxInPairsUgyintezoID, null, PanelAdatok, MyMasterControl.getPanelBTN());
            // The cared-for person's relation list is limited by name to the listed family
            // relations, read from SzeRokoniAg, and bound to RokoniAgID.
            PopupAPDRokoniAg.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg, "SzeRokoniAg", InputDropDownRokoniAgID,
                    @"SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg]   WHERE MEGNEVEZES IN ('szülő', 'örökbefogadó szülő', 'mostohaszülő', 'nevelőszülő', 'gyermek', 'örökbefogadott gyermek', 'mostoha gyermek', 'nevelt gyermek', 'unoka', 'házastárs/élettárs', 'egyéb') ", "RokoniAgID", PanelAdatok);

            // The three carer relationship lists offer only kinship rows that have a
            // PTellKodIDGYOD code. Each has its own trigger button and its own popup, since a
            // popup fills only the list it was set up with last.
            PopupGYODRokoniAg.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg1, "SzeRokoniAg", InputDropDownRokoniAg1ID,
                @"SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL ", "RokoniAg1ID", PanelAdatok);
            PopupGYODRokoniAg2.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg2, "SzeRokoniAg", InputDropDownRokoniAg2ID,
                 @"SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL", "RokoniAg2ID", PanelAdatok);
            PopupGYODRokoniAg3.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg3, "SzeRokoniAg", InputDropDownRokoniAg3ID,
                @"SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg] WHERE PTellKodIDGYOD IS NOT NULL", "RokoniAg3ID", PanelAdatok);




            // Each of the four person popups (cared-for and three carers) opens from its own
            // button over SzeUgyfel keyed by u.Ugyfelid. Its OK button runs a dedicated handler
            // that copies the chosen person into the form.
            PopupApolt.myInit(InputPairsButtonApolt_ID.GetButton, "SzeUgyfel", InputPairsButtonApolt_ID.GetPairs, "u.Ugyfelid", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupApolt.ButtonOK.Click += new ImageClickEventHandler(BrowseButtonApoltClick);
            PopupGondoz1.myInit(InputPairsButtonGondoz1_ID.GetButton, "SzeUgyfel", InputPairsButtonGondoz1_ID.GetPairs, "u.Ugyfelid", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupGondoz1.ButtonOK.Click += new ImageClickEventHandler(BrowseButtonGondoz1Click);
            PopupGondoz2.myInit(InputPairsButtonGondoz2_ID.GetButton, "SzeUgyfel", InputPairsButtonGondoz2_ID.GetPairs, "u.Ugyfelid", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupGondoz2.ButtonOK.Click += new ImageClickEventHandler(BrowseButtonGondoz2Click);
            PopupGondoz3.myInit(InputPairsButtonGondoz3_ID.GetButton, "SzeUgyfel", InputPairsButtonGondoz3_ID.GetPairs, "u.Ugyfelid", PanelAdatok, MyMasterControl.getPanelBTN());
            PopupGondoz3.ButtonOK.Click += new ImageClickEventHandler(BrowseButtonGondoz3Click);
            this.PopupFelUgyfel.myInit(InputPairsButtonPFelvUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonPFelvUgyfelID.GetPairs, "u.Ugyfelid", PanelAdatok, MyMasterControl.getPanelBTN());
            this.PopupFelUgyfel.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButtonFelvUgyfelClick);

            // Legal entity popup over JogiSzemely keyed by jsz.JogiSzemelyID, with its own OK
            // handler.
            PopupPFelvJogiSzemelyID.myInit(InputPairsButtonPFelvJogiSzemelyID.GetButton, "JogiSzemely", InputPairsButtonPFelvJogiSzemelyID.GetPairs, "jsz.JogiSzemelyID", PanelAdatok, MyMasterControl.getPanelBTN());
            this.PopupPFelvJogiSzemelyID.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButtonFelvjogiSzClick);

            #endregion
            #region TempControlInit
            // isModal is read once and passed to every temp control and TempOperation, so they all
            // agree on modal mode.
            bool isModal = MyMasterControl.isModal();
            this.TempControlEloiras.initPage(this.TempControlokEloiras, this.MyMasterPage, isModal);
            // Each child editor is initialised with its own field panel, some taken from static
            // helper classes rather than page controls.
            this.TempControlPenzugy.initPage(PugyControlBase.Penzugy, this.MyMasterPage, isModal);
            this.TempControlSzunet.initPage(this.TempControlokSzunet, this.MyMasterPage, isModal);
            this.TempControlPugyLevonas.initPage(LevonasControlBase.PugyLevonas, this.MyMasterPage, isModal);
            this.TempControlEllFelulvizsgalat.initPage(FelulvizsgFrameBase.AdatPanel, this.MyMasterPage, isModal);

            // The money editor's default save is replaced by onPostPenzugy. Add, delete, cancel
            // and row selection are routed to the page's money handlers.
            TempControlPenzugy.disableSaveHandler();
            TempControlPenzugy.ButtonSave.Click += new ImageClickEventHandler(onPostPenzugy);
            TempControlPenzugy.ButtonAdd.Click += new ImageClickEventHandler(onNewPenzugy);
            TempControlPenzugy.ButtonDelete.Click += new ImageClickEventHandler(onDeletePenzugy);
            TempControlPenzugy.GridViewtemp.SelectedIndexChanged += new EventHandler(onEditPenzugy);
            TempControlPenzugy.ButtonCancel.Click += new ImageClickEventHandler(onCancelPenzugy);

            // The deduction editor has both default save and default delete disabled.
            // LevonasControlBase.myInit is called after its buttons are wired.
            TempControlPugyLevonas.disableSaveHandler();
            TempControlPugyLevonas.ButtonSave.Click += new ImageClickEventHandler(onSaveLevonas);
            TempControlPugyLevonas.disableDeleteHandler();
            TempControlPugyLevonas.ButtonDelete.Click += new ImageClickEventHandler(onDeleteLevonas);
            TempControlPugyLevonas.GridViewtemp.SelectedIndexChanged += new EventHandler(onEditLevonas);
            this.TempControlPugyLevonas.ButtonAdd.Click += new ImageClickEventHandler(this.onNewLevonas);
            LevonasControlBase.myInit(this.TempControlPugyLevonas, this.MyMasterPage);

            // For breaks, only the default save is disabled; add and row selection get page
            // handlers.
            TempControlSzunet.disableSaveHandler();
            TempControlSzunet.ButtonSave.Click += new ImageClickEventHandler(onSavePause);
            TempControlSzunet.ButtonAdd.Click += new ImageClickEventHandler(onNewPause);
            TempControlSzunet.GridViewtemp.SelectedIndexChanged += new EventHandler(szunet_SelectedIndexChanged);

            TempControlEloiras.disableSaveHandler();
            TempControlEloiras.ButtonSave.Click += new ImageClickEventHandler(onSaveEloiras);
            TempControlEloiras.ButtonAdd.Click += new ImageClickEventHandler(onNewEloiras);
            TempControlEloiras.GridViewtemp.SelectedIndexChanged += new EventHandler(onEditEloiras);



            // Each TempOperation ties a tab panel ID, its editor, its dataset and its child table
            // to the parent key FelvetelID and the child's own key column, so the master control
            // can save the child rows with the main record.
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlEllEloiras", TempControlEloiras, dsEloiras, "EllEloiras", "FelvetelID", "EloirasID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlPugyPenzugy", TempControlPenzugy, dspenzugy, "PugyPenzugy", "FelvetelID", "PugyID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlEllSzunet", TempControlSzunet, dsSzunet, "EllSzunet", "FelvetelID", "SzunetID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlPugyLevonas", TempControlPugyLevonas, dsLevonas, "PugyLevonas", "FelvetelID", "LevonasID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlEllFelulvizsgalat", TempControlEllFelulvizsgalat, dsfelulvizsg, "EllFelulvizsgalat", "FelvetelID", "FVizsgID", MyMasterPage, isModal));
             
            // The money helper gets the money and deduction tab IDs, so it can refer to both tabs.
            this.PugyControlBase.myInit(this.TempControlPenzugy, this.MyMasterPage, this.TabPanelTempControlPugyPenzugy.ID, this.TabPanelTempControlPugyLevonas.ID);

            #endregion
            // The closing checkbox posts back at once to run
            // GraphicalCheckBoxLezaras_CheckedChanged. The code below may hide it again.
            GraphicalCheckBoxLezaras.AutoPostBack = true;
            GraphicalCheckBoxLezaras.CheckedChanged += new EventHandler(this.GraphicalCheckBoxLezaras_CheckedChanged);
            // A missing session value becomes "", which matches no listed name.
            var telepulesName = (Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString();
            // Applies only when the database type is 1. The condition is the negation of "differs
            // from every listed name", so it holds exactly when the connected name equals one of
            // the listed names. The single & evaluates every comparison, but the result is the
            // same as with &&.
            if (MyMasterPage.getDBTipus() == 1)
            {
                if (!(("Csenger" != telepulesName) &
                    ("Csengersima" != telepulesName) &
                    ("Csengerújfalu" != telepulesName) &
                    ("Komlódtótfalu" != telepulesName) &
                    ("Pátyod" != telepulesName) &
                    ("Porcsalma" != telepulesName) &
                    ("Szamosangyalos" != telepulesName) &
                    ("Szamosbecs" != telepulesName) &
                    ("Szamostatárfalva" != telepulesName) &
                    ("Tyukod" != telepulesName) &
                    ("Ura" != telepulesName) &
                    ("Szorgalmatos" != telepulesName) &
                    ("Tiszadada" != telepulesName) &
                    ("Tiszadob" != telepulesName) &
                    ("Tiszaeszlár" != telepulesName) &
                    ("Tiszalök" != telepulesName) &
                    ("Tiszavasvári" != telepulesName) &
                    ("Balsa" != telepulesName) &
                    ("Buj" != telepulesName) &
                    ("Gávavencsellő" != telepulesName) &
                    ("Ibrány" != telepulesName) &
                    ("Nagyhalász" != telepulesName) &
                    ("Paszab" != telepulesName) &
                    ("Tiszabercel" != telepulesName) &
                    ("Tiszatelek" != telepulesName) &
                    ("Baktalórántháza" != telepulesName) &
                    ("Besenyőd" != telepulesName) &
                    ("Laskod" != telepulesName) &
                    ("Levelek" != telepulesName) &
                    ("Magy" != telepulesName) &
                    ("Nyíribrony" != telepulesName) &
                    ("Nyírjákó" != telepulesName) &
                    ("Nyírkércs" != telepulesName) &
                    ("Ófehértó" != telepulesName) &
                    ("Petneháza" != telepulesName) &
                    ("Ramocsaháza" != telepulesName) &
                    ("Rohod" != telepulesName) &
                    ("Botpalád" != telepulesName) &
                    ("Cégénydányád" != telepulesName) &
                    ("Csaholc" != telepulesName) &
                    ("Császló" != telepulesName) &
                    ("Csegöld" != telepulesName) &
                    ("Darnó" != telepulesName) &
                    ("Fehérgyarmat" != telepulesName) &
                    ("Fülesd" != telepulesName) &
                    ("Gacsály" != telepulesName) &
                    ("Garbolc" != telepulesName) &
                    ("Gyügye" != telepulesName) &
                    ("Hermánszeg" != telepulesName) &
                    ("Jánkmajtis" != telepulesName) &
                    ("Kérsemjén" != telepulesName) &
                    ("Kisar" != telepulesName) &
                    ("Kishódos" != telepulesName) &
                    ("Kisnamény" != telepulesName) &
                    ("Kispalád" != telepulesName) &
                    ("Kisszekeres" != telepulesName) &
                    ("Kölcse" != telepulesName) &
                    ("Kömörő" != telepulesName) &
                    ("Magosliget" != telepulesName) &
                    ("Mánd" != telepulesName) &
                    ("Méhtelek" != telepulesName) &
                    ("Milota" != telepulesName) &
                    ("Nábrád" != telepulesName) &
                    ("Nagyar" != telepulesName) &
                    ("Nagyhódos" != telepulesName) &
                    ("Nagyszekeres" != telepulesName) &
                    ("Nemesborzova" != telepulesName) &
                    ("Olcsvaapáti" != telepulesName) &
                    ("Panyola" != telepulesName) &
                    ("Penyige" != telepulesName) &
                    ("Rozsály" != telepulesName) &
                    ("Sonkád" != telepulesName) &
                    ("Szamossályi" != telepulesName) &
                    ("Szamosújlak" != telepulesName) &
                    ("Szatmárcseke" != telepulesName) &
                    ("Tiszabecs" != telepulesName) &
                    ("Tiszakóród" != telepulesName) &
                    ("Tisztaberek" != telepulesName) &
                    ("Tivadar" != telepulesName) &
                    ("Tunyogmatolcs" != telepulesName) &
                    ("Túristvándi" != telepulesName) &
                    ("Túrricse" != telepulesName) &
                    ("Uszka" != telepulesName) &
                    ("Vámosoroszi" != telepulesName) &
                    ("Zajta" != telepulesName) &
                    ("Zsarolyán" != telepulesName) &
                    ("Apagy" != telepulesName) &
                    ("Kálmánháza" != telepulesName) &
                    ("Kótaj" != telepulesName) &
                    ("Nagycserkesz" != telepulesName) &
                    ("Napkor" != telepulesName) &
                    ("Nyíregyháza" != telepulesName) &
                    ("Nyírpazony" != telepulesName) &
                    ("Nyírtelek" != telepulesName) &
                    ("Nyírtura" != telepulesName) &
                    ("Rakamaz" != telepulesName) &
                    ("Sényő" != telepulesName) &
                    ("Szabolcs" != telepulesName) &
                    ("Timár" != telepulesName) &
                    ("Tiszanagyfalu" != telepulesName) &
                    ("Újfehértó" != telepulesName) &
                    ("Berkesz" != telepulesName) &
                    ("Beszterec" != telepulesName) &
                    ("Demecser" != telepulesName) &
                    ("Kék" != telepulesName) &
                    ("Nyírbogdány" != telepulesName) &
                    ("Nyírtét" != telepulesName) &
                    ("Székely" != telepulesName) &
                    ("Tiszarád" != telepulesName) &
                    ("Vasmegyer" != telepulesName) &
                    ("Gégény" != telepulesName) &
                    ("Kemecse" != telepulesName) &
                    ("Benk" != telepulesName) &
                    ("Eperjeske" != telepulesName) &
                    ("Győröcske" != telepulesName) &
                    ("Komoró" != telepulesName) &
                    ("Mándok" != telepulesName) &
                    ("Tiszabezdéd" != telepulesName) &
                    ("Tiszamogyorós" != telepulesName) &
                    ("Tiszaszentmárton" != telepulesName) &
                    ("Tuzsér" != telepulesName) &
                    ("Záhony" != telepulesName) &
                    ("Zsurk" != telepulesName) &
                    ("Aranyosapáti" != telepulesName) &
                    ("Barabás" != telepulesName) &
                    ("Beregdaróc" != telepulesName) &
                    ("Beregsurány" != telepulesName) &
                    ("Csaroda" != telepulesName) &
                    ("Gelénes" != telepulesName) &
                    ("Gemzse" != telepulesName) &
                    ("Gulács" != telepulesName) &
                    ("Gyüre" != telepulesName) &
                    ("Hetefejércse" != telepulesName) &
                    ("Ilk" != telepulesName) &
                    ("Jánd" != telepulesName) &
                    ("Kisvarsány" != telepulesName) &
                    ("Lónya" != telepulesName) &
                    ("Márokpapi" != telepulesName) &
                    ("Mátyus" != telepulesName) &
                    ("Nagyvarsány" != telepulesName) &
                    ("Nyírmada" != telepulesName) &
                    ("Olcsva" != telepulesName) &
                    ("Pusztadobos" != telepulesName) &
                    ("Tarpa" != telepulesName) &
                    ("Tákos" != telepulesName) &
                    ("Tiszaadony" != telepulesName) &
                    ("Tiszakerecseny" != telepulesName) &
                    ("Tiszaszalka" != telepulesName) &
                    ("Tiszavid" != telepulesName) &
                    ("Vámosatya" != telepulesName) &
                    ("Vásárosnamény" != telepulesName) &
                    ("Ajak" != telepulesName) &
                    ("Anarcs" != telepulesName) &
                    ("Dombrád" != telepulesName) &
                    ("Döge" != telepulesName) &
                    ("Fényeslitke" != telepulesName) &
                    ("Gyulaháza" != telepulesName) &
                    ("Jéke" != telepulesName) &
                    ("Kékcse" != telepulesName) &
                    ("Lövőpetri" != telepulesName) &
                    ("Mezőladány" != telepulesName) &
                    ("Nyírkarász" != telepulesName) &
                    ("Nyírlövő" != telepulesName) &
                    ("Nyírtass" != telepulesName) &
                    ("Pap" != telepulesName) &
                    ("Pátroha" != telepulesName) &
                    ("Rétközberencs" != telepulesName) &
                    ("Szabolcsbáka" != telepulesName) &
                    ("Szabolcsveresmart" != telepulesName) &
                    ("Tiszakanyár" != telepulesName) &
                    ("Tornyospálca" != telepulesName) &
                    ("Újdombrád" != telepulesName) &
                    ("Újkenéz" != telepulesName) &
                    ("Mátészalka" != telepulesName) &
                    ("Fábiánháza" != telepulesName) &
                    ("Fülpösdaróc" != telepulesName) &
                    ("Győrtelek" != telepulesName) &
                    ("Hodász" != telepulesName) &
                    ("Jármi" != telepulesName) &
                    ("Kántorjánosi" != telepulesName) &
                    ("Kocsord" != telepulesName) &
                    ("Mérk" != telepulesName) &
                    ("Nagydobos" != telepulesName) &
                    ("Nagyecsed" != telepulesName) &
                    ("Nyírcsaholy" != telepulesName) &
                    ("Nyírkáta" != telepulesName) &
                    ("Nyírmeggyes" != telepulesName) &
                    ("Nyírparasznya" != telepulesName) &
                    ("Ópályi" != telepulesName) &
                    ("Ököritófülpös" != telepulesName) &
                    ("Őr" != telepulesName) &
                    ("Papos" != telepulesName) &
                    ("Rápolt" != telepulesName) &
                    ("Szamoskér" != telepulesName) &
                    ("Szamosszeg" != telepulesName) &
                    ("Tiborszállás" != telepulesName) &
                    ("Vaja" != telepulesName) &
                    ("Vállaj" != telepulesName) &
                    ("Balkány" != telepulesName) &
                    ("Biri" != telepulesName) &
                    ("Bököny" != telepulesName) &
                    ("Érpatak" != telepulesName) &
                    ("Geszteréd" != telepulesName) &
                    ("Kállósemjén" != telepulesName) &
                    ("Nagykálló" != telepulesName) &
                    ("Szakoly" != telepulesName) &
                    ("Bátorliget" != telepulesName) &
                    ("Encsencs" != telepulesName) &
                    ("Kisléta" != telepulesName) &
                    ("Máriapócs" != telepulesName) &
                    ("Nyírbátor" != telepulesName) &
                    ("Nyírbéltek" != telepulesName) &
                    ("Nyírbogát" != telepulesName) &
                    ("Nyírcsászári" != telepulesName) &
                    ("Nyírderzs" != telepulesName) &
                    ("Nyírgelse" != telepulesName) &
                    ("Nyírgyulaj" != telepulesName) &
                    ("Nyírlugos" != telepulesName) &
                    ("Nyírmihálydi" != telepulesName) &
                    ("Nyírpilis" != telepulesName) &
                    ("Nyírvasvári" != telepulesName) &
                    ("Ömböly" != telepulesName) &
                    ("Penészlek" != telepulesName) &
                    ("Piricse" != telepulesName) &
                    ("Pócspetri" != telepulesName) &
                    ("Terem" != telepulesName) &
                    ("Hajdúböszörmény" != telepulesName) &
                    ("Hajdúdorog" != telepulesName) &
                    ("Balmazújváros" != telepulesName) &
                    ("Egyek" != telepulesName) &
                    ("Hortobágy" != telepulesName) &
                    ("Tiszacsege" != telepulesName) &
                    ("Újszentmargita" != telepulesName) &
                    ("Álmosd" != telepulesName) &
                    ("Bagamér" != telepulesName) &
                    ("Fülöp" != telepulesName) &
                    ("Nyíracsád" != telepulesName) &
                    ("Nyíradony" != telepulesName) &
                    ("Nyírábrány" != telepulesName) &
                    ("Nyírmártonfalva" != telepulesName) &
                    ("Újléta" != telepulesName) &
                    ("Vámospércs" != telepulesName) &
                    ("Tamásipuszta" != telepulesName) &
                    ("Aradványpuszta" != telepulesName) &
                    ("Derecske" != telepulesName) &
                    ("Esztár" != telepulesName) &
                    ("Hajdúbagos" != telepulesName) &
                    ("Hosszúpályi" != telepulesName) &
                    ("Kokad" != telepulesName) &
                    ("Konyár" != telepulesName) &
                    ("Létavértes" != telepulesName) &
                    ("Mikepércs" != telepulesName) &
                    ("Monostorpályi" != telepulesName) &
                    ("Pocsaj" != telepulesName) &
                    ("Sáránd" != telepulesName) &
                    ("Tépe" != telepulesName) &
                    ("Kismarja" != telepulesName) &
                    ("Hajdúböszörmény" != telepulesName) &
                    ("Hajdúdorog" != telepulesName) &
                    ("Folyás" != telepulesName) &
                    ("Görbeháza" != telepulesName) &
                    ("Hajdúnánás" != telepulesName) &
                    ("Polgár" != telepulesName) &
                    ("Tiszagyulaháza" != telepulesName) &
                    ("Újtikos" != telepulesName) &
                    ("Bocskaikert" != telepulesName) &
                    ("Hajdúhadház" != telepulesName) &
                    ("Téglás" != telepulesName) &
                    ("Báránd" != telepulesName) &
                    ("Bihardancsháza" != telepulesName) &
                    ("Biharnagybajom1" != telepulesName) &
                    ("Bihartorda" != telepulesName) &
                    ("Földes" != telepulesName) &
                    ("Kaba" != telepulesName) &
                    ("Nagyrábé" != telepulesName) &
                    ("Püspökladány" != telepulesName) &
                    ("Sáp" != telepulesName) &
                    ("Sárrétudvari" != telepulesName) &
                    ("Szerep" != telepulesName) &
                    ("Tetétlen" != telepulesName) &
                    ("Biharnagybajom2" != telepulesName) &
                    ("Biharnagybajom3" != telepulesName) &
                    ("Biharnagybajom4" != telepulesName) &
                    ("Biharnagybajom5" != telepulesName) &
                    ("Ebes" != telepulesName) &
                    ("Hajdúszoboszló" != telepulesName) &
                    ("Hajdúszovát" != telepulesName) &
                    ("Nagyhegyes" != telepulesName) &
                    ("Nádudvar1" != telepulesName) &
                    ("Nádudvar2" != telepulesName) &
                    ("Nádudvar3" != telepulesName) &
                    ("Nádudvar" != telepulesName) &
                    ("Hajdubihar46" != telepulesName) &
                    ("Hajdubihar10" != telepulesName) &
                    ("Ártánd" != telepulesName) &
                    ("Bakonszeg" != telepulesName) &
                    ("Bedő" != telepulesName) &
                    ("Berekböszörmény" != telepulesName) &
                    ("Berettyóújfalu" != telepulesName) &
                    ("Biharkeresztes" != telepulesName) &
                    ("Bojt" != telepulesName) &
                    ("Csökmő" != telepulesName) &
                    ("Darvas" != telepulesName) &
                    ("Furta" != telepulesName) &
                    ("Gáborján" != telepulesName) &
                    ("Hencida" != telepulesName) &
                    ("Komádi" != telepulesName) &
                    ("Körösszakál" != telepulesName) &
                    ("Körösszegapáti" != telepulesName) &
                    ("Magyarhomorog" != telepulesName) &
                    ("Mezőpeterd" != telepulesName) &
                    ("Mezősas" != telepulesName) &
                    ("Nagykereki1" != telepulesName) &
                    ("Szentpéterszeg" != telepulesName) &
                    ("Told" != telepulesName) &
                    ("Újiráz" != telepulesName) &
                    ("Váncsod" != telepulesName) &
                    ("Vekerd" != telepulesName) &
                    ("Zsáka" != telepulesName)))
                {
                    // For a listed name, the closing checkbox is hidden and unchecked, whatever
                    // its state from markup or view state.
                    this.GraphicalCheckBoxLezaras.Visible = false;
                    this.GraphicalCheckBoxLezaras.Checked = false;
                }
            }

            // The review editor gets the current benefit form ID (null if the form control is
            // missing) and the client ID text, with true as the last argument.
            FelulvizsgFrameBase.myInit(this.TempControlEllFelulvizsgalat, this.MyMasterPage, EllatasJogcim1 == null ? null : EllatasJogcim1.getEllFormaID(), TextBoxInPairsUgyfelID.TextId, true);
            // Both delete and save on the review editor run onPostFelulVizsg, so review changes go
            // through one handler.
            this.TempControlEllFelulvizsgalat.ButtonDelete.Click += new ImageClickEventHandler(this.onPostFelulVizsg);
            TempControlEllFelulvizsgalat.ButtonSave.Click += new ImageClickEventHandler(this.onPostFelulVizsg);

            // The old-age pension minimum check runs only with the detail panel visible, a birth
            // date text present and a birth date ID other than "0". Example: a new empty record
            // with TextId "0" skips it.
            if (PanelAdatok.Visible && !String.IsNullOrEmpty(TextBoxInPairsSzulIdo.Text) && !TextBoxInPairsSzulIdo.TextId.Equals("0"))
            {
                Szoc_esem.oregsegiNyugdMin(VedettKor, TextBoxInPairsSzulIdo.Text, ModulID);
            }

            // First load only: one connection is opened (the State check guards a reopen), used
            // for the PTell visibility check, both data source fills and a permission refresh,
            // then disposed.
            if (!IsPostBack)
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        conn.Open();
                    }

                    // If PTell is enabled for this connection, the PTell parts of the page are
                    // made visible.
                    if (this.PtellVisible(conn)) {
                        setPtlVisible(true);
                    }
                    if (MyMasterPage.IsAdmin)
                    {

                    }


                    // datasourceCharge runs twice, first without and then with ws, the
                    // comma-prefixed permitted form IDs (for example ",3,7"), or "" when none
                    // apply.
                    datasourceCharge(conn);
                    datasourceCharge(conn, ws);
                    new UsersAndPermissions().setPermissionSettings(conn, (Szoc.WinIKSZ)this.Page.Master);

                }
            }


            // This check runs on every request and passes no connection. When it is true, a PTell
            // status button is added that opens the interface popup and then runs OnplussVis.
            if (this.PtellVisible(null))
            {
                var PTLAdd = MyMasterControl.buttonAddfirst("BrowsePtellInfo", "~/images_elemek/KSZH_TRANSFER_28_28.png", "Ptell információk");
                ((ImageButton)PTLAdd[0]).ToolTip = "Ptell interface aktuális állapotának megjelenítése";
                ((ImageButton)PTLAdd[0]).Click += new ImageClickEventHandler(this.PtellInfoBasic.InterfacePopup_Click);
                ((ImageButton)PTLAdd[0]).Click += new ImageClickEventHandler(this.MyMasterControl.OnplussVis);
                MyMasterControl.addPlusControls(PTLAdd, null, true, true);
            }
            else
            {

                // When PTell is not shown and the database type is 1, the closing checkbox is
                // always hidden. The same name list decides only its Checked value: listed names
                // give false, others give true.
                var telepulesNamePTL = (Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString();
                if (MyMasterPage.getDBTipus() == 1)
                {
                    // As above, this holds when the name equals one of the listed names.
                    if (!(("Csenger" != telepulesNamePTL) &
                        ("Csengersima" != telepulesNamePTL) &
                        ("Csengerújfalu" != telepulesNamePTL) &
                        ("Komlódtótfalu" != telepulesNamePTL) &
                        ("Pátyod" != telepulesNamePTL) &
                        ("Porcsalma" != telepulesNamePTL) &
                        ("Szamosangyalos" != telepulesNamePTL) &
                        ("Szamosbecs" != telepulesNamePTL) &
                        ("Szamostatárfalva" != telepulesNamePTL) &
                        ("Tyukod" != telepulesNamePTL) &
                        ("Ura" != telepulesNamePTL) &
                        ("Szorgalmatos" != telepulesNamePTL) &
                        ("Tiszadada" != telepulesNamePTL) &
                        ("Tiszadob" != telepulesNamePTL) &
                        ("Tiszaeszlár" != telepulesNamePTL) &
                        ("Tiszalök" != telepulesNamePTL) &
                        ("Tiszavasvári" != telepulesNamePTL) &
                        ("Balsa" != telepulesNamePTL) &
                        ("Buj" != telepulesNamePTL) &
                        ("Gávavencsellő" != telepulesNamePTL) &
                        ("Ibrány" != telepulesNamePTL) &
                        ("Nagyhalász" != telepulesNamePTL) &
                        ("Paszab" != telepulesNamePTL) &
                        ("Tiszabercel" != telepulesNamePTL) &
                        ("Tiszatelek" != telepulesNamePTL) &
                        ("Baktalórántháza" != telepulesNamePTL) &
                        ("Besenyőd" != telepulesNamePTL) &
                        ("Laskod" != telepulesNamePTL) &
                        ("Levelek" != telepulesNamePTL) &
                        ("Magy" != telepulesNamePTL) &
                        ("Nyíribrony" != telepulesNamePTL) &
                        ("Nyírjákó" != telepulesNamePTL) &
                        ("Nyírkércs" != telepulesNamePTL) &
                        ("Ófehértó" != telepulesNamePTL) &
                        ("Petneháza" != telepulesNamePTL) &
                        ("Ramocsaháza" != telepulesNamePTL) &
                        ("Rohod" != telepulesNamePTL) &
                        ("Botpalád" != telepulesNamePTL) &
                        ("Cégénydányád" != telepulesNamePTL) &
                        ("Csaholc" != telepulesNamePTL) &
                        ("Császló" != telepulesNamePTL) &
                        ("Csegöld" != telepulesNamePTL) &
                        ("Darnó" != telepulesNamePTL) &
                        ("Fehérgyarmat" != telepulesNamePTL) &
                        ("Fülesd" != telepulesNamePTL) &
                        ("Gacsály" != telepulesNamePTL) &
                        ("Garbolc" != telepulesNamePTL) &
                        ("Gyügye" != telepulesNamePTL) &
                        ("Hermánszeg" != telepulesNamePTL) &
                        ("Jánkmajtis" != telepulesNamePTL) &
                        ("Kérsemjén" != telepulesNamePTL) &
                        ("Kisar" != telepulesNamePTL) &
                        ("Kishódos" != telepulesNamePTL) &
                        ("Kisnamény" != telepulesNamePTL) &
                        ("Kispalád" != telepulesNamePTL) &
                        ("Kisszekeres" != telepulesNamePTL) &
                        ("Kölcse" != telepulesNamePTL) &
                        ("Kömörő" != telepulesNamePTL) &
                        ("Magosliget" != telepulesNamePTL) &
                        ("Mánd" != telepulesNamePTL) &
                        ("Méhtelek" != telepulesNamePTL) &
                        ("Milota" != telepulesNamePTL) &
                        ("Nábrád" != telepulesNamePTL) &
                        ("Nagyar" != telepulesNamePTL) &
                        ("Nagyhódos" != telepulesNamePTL) &
                        ("Nagyszekeres" != telepulesNamePTL) &
                        ("Nemesborzova" != telepulesNamePTL) &
                        ("Olcsvaapáti" != telepulesNamePTL) &
                        ("Panyola" != telepulesNamePTL) &
                        ("Penyige" != telepulesNamePTL) &
                        ("Rozsály" != telepulesNamePTL) &
                        ("Sonkád" != telepulesNamePTL) &
                        ("Szamossályi" != telepulesNamePTL) &
                        ("Szamosújlak" != telepulesNamePTL) &
                        ("Szatmárcseke" != telepulesNamePTL) &
                        ("Tiszabecs" != telepulesNamePTL) &
                        ("Tiszakóród" != telepulesNamePTL) &
                        ("Tisztaberek" != telepulesNamePTL) &
                        ("Tivadar" != telepulesNamePTL) &
                        ("Tunyogmatolcs" != telepulesNamePTL) &
                        ("Túristvándi" != telepulesNamePTL) &
                        ("Túrricse" != telepulesNamePTL) &
                        ("Uszka" != telepulesNamePTL) &
                        ("Vámosoroszi" != telepulesNamePTL) &
                        ("Zajta" != telepulesNamePTL) &
                        ("Zsarolyán" != telepulesNamePTL) &
                        ("Apagy" != telepulesNamePTL) &
                        ("Kálmánháza" != telepulesNamePTL) &
                        ("Kótaj" != telepulesNamePTL) &
                        ("Nagycserkesz" != telepulesNamePTL) &
                        ("Napkor" != telepulesNamePTL) &
                        ("Nyíregyháza" != telepulesNamePTL) &
                        ("Nyírpazony" != telepulesNamePTL) &
                        ("Nyírtelek" != telepulesNamePTL) &
                        ("Nyírtura" != telepulesNamePTL) &
                        ("Rakamaz" != telepulesNamePTL) &
                        ("Sényő" != telepulesNamePTL) &
                        ("Szabolcs" != telepulesNamePTL) &
                        ("Timár" != telepulesNamePTL) &
                        ("Tiszanagyfalu" != telepulesNamePTL) &
                        ("Újfehértó" != telepulesNamePTL) &
                        ("Berkesz" != telepulesNamePTL) &
                        ("Beszterec" != telepulesNamePTL) &
                        ("Demecser" != telepulesNamePTL) &
                        ("Kék" != telepulesNamePTL) &
                        ("Nyírbogdány" != telepulesNamePTL) &
                        ("Nyírtét" != telepulesNamePTL) &
                        ("Székely" != telepulesNamePTL) &
                        ("Tiszarád" != telepulesNamePTL) &
                        ("Vasmegyer" != telepulesNamePTL) &
                        ("Gégény" != telepulesNamePTL) &
                        ("Kemecse" != telepulesNamePTL) &
                        ("Benk" != telepulesNamePTL) &
                        ("Eperjeske" != telepulesNamePTL) &
                        ("Győröcske" != telepulesNamePTL) &
                        ("Komoró" != telepulesNamePTL) &
                        ("Mándok" != telepulesNamePTL) &
                        ("Tiszabezdéd" != telepulesNamePTL) &
                        ("Tiszamogyorós" != telepulesNamePTL) &
                        ("Tiszaszentmárton" != telepulesNamePTL) &
                        ("Tuzsér" != telepulesNamePTL) &
                        ("Záhony" != telepulesNamePTL) &
                        ("Zsurk" != telepulesNamePTL) &
                        ("Aranyosapáti" != telepulesNamePTL) &
                        ("Barabás" != telepulesNamePTL) &
                        ("Beregdaróc" != telepulesNamePTL) &
                        ("Beregsurány" != telepulesNamePTL) &
                        ("Csaroda" != telepulesNamePTL) &
                        ("Gelénes" != telepulesNamePTL) &
                        ("Gemzse" != telepulesNamePTL) &
                        ("Gulács" != telepulesNamePTL) &
                        ("Gyüre" != telepulesNamePTL) &
                        ("Hetefejércse" != telepulesNamePTL) &
                        ("Ilk" != telepulesNamePTL) &
                        ("Jánd" != telepulesNamePTL) &
                        ("Kisvarsány" != telepulesNamePTL) &
                        ("Lónya" != telepulesNamePTL) &
                        ("Márokpapi" != telepulesNamePTL) &
                        ("Mátyus" != telepulesNamePTL) &
                        ("Nagyvarsány" != telepulesNamePTL) &
                        ("Nyírmada" != telepulesNamePTL) &
                        ("Olcsva" != telepulesNamePTL) &
                        ("Pusztadobos" != telepulesNamePTL) &
                        ("Tarpa" != telepulesNamePTL) &
                        ("Tákos" != telepulesNamePTL) &
                        ("Tiszaadony" != telepulesNamePTL) &
                        ("Tiszakerecseny" != telepulesNamePTL) &
                        ("Tiszaszalka" != telepulesNamePTL) &
                        ("Tiszavid" != telepulesNamePTL) &
                        ("Vámosatya" != telepulesNamePTL) &
                        ("Vásárosnamény" != telepulesNamePTL) &
                        ("Ajak" != telepulesNamePTL) &
                        ("Anarcs" != telepulesNamePTL) &
                        ("Dombrád" != telepulesNamePTL) &
                        ("Döge" != telepulesNamePTL) &
                        ("Fényeslitke" != telepulesNamePTL) &
                        ("Gyulaháza" != telepulesNamePTL) &
                        ("Jéke" != telepulesNamePTL) &
                        ("Kékcse" != telepulesNamePTL) &
                        ("Lövőpetri" != telepulesNamePTL) &
                        ("Mezőladány" != telepulesNamePTL) &
                        ("Nyírkarász" != telepulesNamePTL) &
                        ("Nyírlövő" != telepulesNamePTL) &
                        ("Nyírtass" != telepulesNamePTL) &
                        ("Pap" != telepulesNamePTL) &
                        ("Pátroha" != telepulesNamePTL) &
                        ("Rétközberencs" != telepulesNamePTL) &
                        ("Szabolcsbáka" != telepulesNamePTL) &
                        ("Szabolcsveresmart" != telepulesNamePTL) &
                        ("Tiszakanyár" != telepulesNamePTL) &
                        ("Tornyospálca" != telepulesNamePTL) &
                        ("Újdombrád" != telepulesNamePTL) &
                        ("Újkenéz" != telepulesNamePTL) &
                        ("Mátészalka" != telepulesNamePTL) &
                        ("Fábiánháza" != telepulesNamePTL) &
                        ("Fülpösdaróc" != telepulesNamePTL) &
                        ("Győrtelek" != telepulesNamePTL) &
                        ("Hodász" != telepulesNamePTL) &
                        ("Jármi" != telepulesNamePTL) &
                        ("Kántorjánosi" != telepulesNamePTL) &
                        ("Kocsord" != telepulesNamePTL) &
                        ("Mérk" != telepulesNamePTL) &
                        ("Nagydobos" != telepulesNamePTL) &
                        ("Nagyecsed" != telepulesNamePTL) &
                        ("Nyírcsaholy" != telepulesNamePTL) &
                        ("Nyírkáta" != telepulesNamePTL) &
                        ("Nyírmeggyes" != telepulesNamePTL) &
                        ("Nyírparasznya" != telepulesNamePTL) &
                        ("Ópályi" != telepulesNamePTL) &
                        ("Ököritófülpös" != telepulesNamePTL) &
                        ("Őr" != telepulesNamePTL) &
                        ("Papos" != telepulesNamePTL) &
                        ("Rápolt" != telepulesNamePTL) &
                        ("Szamoskér" != telepulesNamePTL) &
                        ("Szamosszeg" != telepulesNamePTL) &
                        ("Tiborszállás" != telepulesNamePTL) &
                        ("Vaja" != telepulesNamePTL) &
                        ("Vállaj" != telepulesNamePTL) &
                        ("Balkány" != telepulesNamePTL) &
                        ("Biri" != telepulesNamePTL) &
                        ("Bököny" != telepulesNamePTL) &
                        ("Érpatak" != telepulesNamePTL) &
                        ("Geszteréd" != telepulesNamePTL) &
                        ("Kállósemjén" != telepulesNamePTL) &
                        ("Nagykálló" != telepulesNamePTL) &
                        ("Szakoly" != telepulesNamePTL) &
                        ("Bátorliget" != telepulesNamePTL) &
                        ("Encsencs" != telepulesNamePTL) &
                        ("Kisléta" != telepulesNamePTL) &
                        ("Máriapócs" != telepulesNamePTL) &
                        ("Nyírbátor" != telepulesNamePTL) &
                        ("Nyírbéltek" != telepulesNamePTL) &
                        ("Nyírbogát" != telepulesNamePTL) &
                        ("Nyírcsászári" != telepulesNamePTL) &
                        ("Nyírderzs" != telepulesNamePTL) &
                        ("Nyírgelse" != telepulesNamePTL) &
                        ("Nyírgyulaj" != telepulesNamePTL) &
                        ("Nyírlugos" != telepulesNamePTL) &
                        ("Nyírmihálydi" != telepulesNamePTL) &
                        ("Nyírpilis" != telepulesNamePTL) &
                        ("Nyírvasvári" != telepulesNamePTL) &
                        ("Ömböly" != telepulesNamePTL) &
                        ("Penészlek" != telepulesNamePTL) &
                        ("Piricse" != telepulesNamePTL) &
                        ("Pócspetri" != telepulesNamePTL) &
                        ("Terem" != telepulesNamePTL) &
                        ("Hajdúböszörmény" != telepulesNamePTL) &
                        ("Hajdúdorog" != telepulesNamePTL) &
                        ("Balmazújváros" != telepulesNamePTL) &
                        ("Egyek" != telepulesNamePTL) &
                        ("Hortobágy" != telepulesNamePTL) &
                        ("Tiszacsege" != telepulesNamePTL) &
                        ("Újszentmargita" != telepulesNamePTL) &
                        ("Álmosd" != telepulesNamePTL) &
                        ("Bagamér" != telepulesNamePTL) &
                        ("Fülöp" != telepulesNamePTL) &
                        ("Nyíracsád" != telepulesNamePTL) &
                        ("Nyíradony" != telepulesNamePTL) &
                        ("Nyírábrány" != telepulesNamePTL) &
                        ("Nyírmártonfalva" != telepulesNamePTL) &
                        ("Újléta" != telepulesNamePTL) &
                        ("Vámospércs" != telepulesNamePTL) &
                        ("Tamásipuszta" != telepulesNamePTL) &
                        ("Aradványpuszta" != telepulesNamePTL) &
                        ("Derecske" != telepulesNamePTL) &
                        ("Esztár" != telepulesNamePTL) &
                        ("Hajdúbagos" != telepulesNamePTL) &
                        ("Hosszúpályi" != telepulesNamePTL) &
                        ("Kokad" != telepulesNamePTL) &
                        ("Konyár" != telepulesNamePTL) &
                        ("Létavértes" != telepulesNamePTL) &
                        ("Mikepércs" != telepulesNamePTL) &
                        ("Monostorpályi" != telepulesNamePTL) &
                        ("Pocsaj" != telepulesNamePTL) &
                        ("Sáránd" != telepulesNamePTL) &
                        ("Tépe" != telepulesNamePTL) &
                        ("Kismarja" != telepulesNamePTL) &
                        ("Hajdúböszörmény" != telepulesNamePTL) &
                        ("Hajdúdorog" != telepulesNamePTL) &
                        ("Folyás" != telepulesNamePTL) &
                        ("Görbeháza" != telepulesNamePTL) &
                        ("Hajdúnánás" != telepulesNamePTL) &
                        ("Polgár" != telepulesNamePTL) &
                        ("Tiszagyulaháza" != telepulesNamePTL) &
                        ("Újtikos" != telepulesNamePTL) &
                        ("Bocskaikert" != telepulesNamePTL) &
                        ("Hajdúhadház" != telepulesNamePTL) &
                        ("Téglás" != telepulesNamePTL) &
                        ("Báránd" != telepulesNamePTL) &
                        ("Bihardancsháza" != telepulesNamePTL) &
                        ("Biharnagybajom1" != telepulesNamePTL) &
                        ("Bihartorda" != telepulesNamePTL) &
                        ("Földes" != telepulesNamePTL) &
                        ("Kaba" != telepulesNamePTL) &
                        ("Nagyrábé" != telepulesNamePTL) &
                        ("Püspökladány" != telepulesNamePTL) &
                        ("Sáp" != telepulesNamePTL) &
                        ("Sárrétudvari" != telepulesNamePTL) &
                        ("Szerep" != telepulesNamePTL) &
                        ("Tetétlen" != telepulesNamePTL) &
                        ("Biharnagybajom2" != telepulesNamePTL) &
                        ("Biharnagybajom3" != telepulesNamePTL) &
                        ("Biharnagybajom4" != telepulesNamePTL) &
                        ("Biharnagybajom5" != telepulesNamePTL) &
                        ("Ebes" != telepulesNamePTL) &
                        ("Hajdúszoboszló" != telepulesNamePTL) &
                        ("Hajdúszovát" != telepulesNamePTL) &
                        ("Nagyhegyes" != telepulesNamePTL) &
                        ("Nádudvar1" != telepulesNamePTL) &
                        ("Nádudvar2" != telepulesNamePTL) &
                        ("Nádudvar3" != telepulesNamePTL) &
                        ("Nádudvar" != telepulesNamePTL) &
                        ("Hajdubihar46" != telepulesNamePTL) &
                        ("Hajdubihar10" != telepulesNamePTL) &
                        ("Ártánd" != telepulesNamePTL) &
                        ("Bakonszeg" != telepulesNamePTL) &
                        ("Bedő" != telepulesNamePTL) &
                        ("Berekböszörmény" != telepulesNamePTL) &
                        ("Berettyóújfalu" != telepulesNamePTL) &
                        ("Biharkeresztes" != telepulesNamePTL) &
                        ("Bojt" != telepulesNamePTL) &
                        ("Csökmő" != telepulesNamePTL) &
                        ("Darvas" != telepulesNamePTL) &
                        ("Furta" != telepulesNamePTL) &
                        ("Gáborján" != telepulesNamePTL) &
                        ("Hencida" != telepulesNamePTL) &
                        ("Komádi" != telepulesNamePTL) &
                        ("Körösszakál" != telepulesNamePTL) &
                        ("Körösszegapáti" != telepulesNamePTL) &
                        ("Magyarhomorog" != telepulesNamePTL) &
                        ("Mezőpeterd" != telepulesNamePTL) &
                        ("Mezősas" != telepulesNamePTL) &
                        ("Nagykereki1" != telepulesNamePTL) &
                        ("Szentpéterszeg" != telepulesNamePTL) &
                        ("Told" != telepulesNamePTL) &
                        ("Újiráz" != telepulesNamePTL) &
                        ("Váncsod" != telepulesNamePTL) &
                        ("Vekerd" != telepulesNamePTL) &
                        ("Zsáka" != telepulesNamePTL)))
                    {
                        // Listed name: hidden and unchecked.
                        this.GraphicalCheckBoxLezaras.Visible = false;
                        this.GraphicalCheckBoxLezaras.Checked = false;
                    }
                    else
                    {
                        // Unlisted name: hidden but checked, so the record counts as closed
                        // without the user seeing the box.
                        this.GraphicalCheckBoxLezaras.Visible = false;
                        this.GraphicalCheckBoxLezaras.Checked = true;
                    }
                }
            }

            // Two day-calculator buttons, one beside back and one beside cancel, both running
            // OnNapKalk. The icon path is relative to this page's folder rather than "~/".
            var AddBrowseNapKalk1 = MyMasterPage.getMasterControl().buttonAddfirst("NapKalku", "../../../images_elemek/KSZH_BROWSE_28_28.png", "Nap kalkulátor");

            (AddBrowseNapKalk1[0] as ImageButton).Click += new ImageClickEventHandler(OnNapKalk);
            MyMasterControl.addPlusControls(AddBrowseNapKalk1, MyMasterControl.getBackButton(), true, true);

            var AddBrowseNapKalk2 = MyMasterPage.getMasterControl().buttonAddfirst("NapKalku2", "../../../images_elemek/KSZH_BROWSE_28_28.png", "Nap kalkulátor");

            (AddBrowseNapKalk2[0] as ImageButton).Click += new ImageClickEventHandler(OnNapKalk);
            MyMasterControl.addPlusControls(AddBrowseNapKalk2, MyMasterControl.getCancelButton(), true, true);

            // The FOKA status button inside FokaTamogatas runs OnFokaAllapot.
            FokaTamogatas.GetFokaAllapotButton.setEvent(new EventHandler(OnFokaAllapot));
            // The main data sources are loaded only on the first request.
            if (!IsPostBack)
            {
                datasourceMainCharge(this.Page);
            }
            this.SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(this.onSzukitoClearPlus);

            // Cancel and back both hidden with the filter visible means the list view, where
            // nothing is done. In every other state the benefit form logic and the automatic
            // termination check for the selected form run.
            if (MyMasterControl.getCancelButton().Visible == false && MyMasterControl.getBackButton().Visible == false && SzukitoControlMaster.Visible) { } else
            {
                this.ifEllformaChange();
                ifAutomatikusMegszuntetes(EllatasJogcim1.getEllFormaID(), ImageButtonKorabbiAthoz);
            }
            #region ctEgyfojov
            // The one-person-income control's termination button runs ButtonMegszEgyFoJovClick.
            EgyFoJovExtendedControlMegsz.addEvent(new ImageClickEventHandler(ButtonMegszEgyFoJovClick));
            #endregion

            InputDateAtvetel2Datuma.GetTextBoxDB.AutoPostBack = true;
            InputDateKikuld2Datuma.GetTextBoxDB.AutoPostBack = true;
            InputDateMegsz_HatKelte.GetTextBoxDB.AutoPostBack = true;
            InputDateKikuldDatuma.GetTextBoxDB.AutoPostBack = true;
            InputDateFelvetelDatuma.GetTextBoxDB.AutoPostBack = true;
            InputDateAtvetelDatuma.GetTextBoxDB.AutoPostBack = true;
        }

   



    }
}
