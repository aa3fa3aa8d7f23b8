using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Admin;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    /// <summary>
    /// The start of the municipal benefit page, following the Page_Load of the benefit page
    /// (szoc_pages/Tamogatasok) for what this page's own members read and handle: the master page
    /// and its master control, the list and its conditions, the tabs' sub-tables, the first
    /// load's lists, and the handlers that nothing else wires. The benefit page's steps for
    /// members this page does not have are left out.
    /// </summary>
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every later step reads the module, master control and database type from this master.
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            ModulID = MyMasterPage.getModulID().ToString();
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();

            if (!this.IsPostBack)
            {
                // The municipal page shows the deductions' municipal identifiers (payer code, extra ids).
                LevonasControlBase.IsOnkormanyzati = true;
                MyMasterPage.SetControlMax(this.PanelTamogatasok, SzukitoControlMaster, TabContainer2);
            }

            // Permitted benefit forms and own-cases-only, as the benefit page reads them; settings
            // not stored yet for the module (a first visit) are read from the database here.
            string[] permitEllformaIDs = null;
            bool onlyOwnEllatas = false;
            string ws = "";
            UsersAndPermissions.UsersPermission permissions = new UsersAndPermissions().getPermissionSettings(ModulID);
            if (permissions == null)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();
                    permissions = new UsersAndPermissions().setPermissionSettings(con, MyMasterPage);
                }
            }
            permitEllformaIDs = permissions.EllformaIDs;
            onlyOwnEllatas = permissions.OnlyOwnEllatas;
            if (permitEllformaIDs != null)
            {
                foreach (string permitEllformaID in permitEllformaIDs)
                {
                    ws += "," + permitEllformaID;
                }
            }

            #region list
            // The status of the list (DropDownListElo) is a condition of plusWhere, so the anchor of
            // the query lets every row through.
            SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Elo", " 1=1");
            if (!this.IsPostBack)
            {
                SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = ModulID;
                Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);
            }
            EllatasJogcim1.myInitData(PanelAdatok, MyMasterControl.getPanelBTN(), permitEllformaIDs, onlyOwnEllatas ? MyMasterPage.UgyintezoID.ToString() : null, PopupEllatasJogcim);

            string plusWhere = this.plusWhere();
            if (plusWhere.Length > 0)
                MyMasterControl.setWhere_plus(plusWhere, "");

            // Bound before the first load's binding in InitLeszarmazottDataSzukito; the handler
            // writes the payment link into cell 2, after the command and payment columns.
            SzukitoControlMaster.Grid.RowDataBound += new GridViewRowEventHandler(this.GridViewData_RowDataBound);
            if (this.Page.Request.Params.Get("MODAL") != "1" && !MasterControl.isCommandFieldFromGrid(this.SzukitoControlMaster.Grid))
            {
                MyMasterControl.insertFieldToGrid(false, this.SzukitoControlMaster.Grid, false, null);
                MasterControl.insertFieldToGrid(SzukitoControlMaster.Grid, "", "~/images_elemek/money_papir_png_32x20.png", 1);
            }
            MyMasterPage.InitLeszarmazottDataSzukito(this.SzukitoControlMaster.Grid, SzukitoControlMaster, this.TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", this.SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            #endregion

            #region save chain
            // The master control loads the selected admission; the review date then goes to the
            // review frame, and back into the admission before each save (copyControls).
            SzukitoControlMaster.Grid.SelectedIndexChanged += (s, a) => pasteControls();
            // The page saves itself (myPost, update: checks, the row, sub-tables, follow-ups, PTELL).
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += (s, a) => { copyControls(); myPost(); };
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += (s, a) => { copyControls(); update(); };
            // Cancel and back drop the calculation parameters left unbound; they stay when these
            // cannot be dropped.
            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += (s, a) => { if (szamolParamsUndo(EllatasJogcim1.getEllFormaID())) MyMasterControl.Cancel(); };
            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += (s, a) => { if (szamolParamsUndo(EllatasJogcim1.getEllFormaID())) MyMasterControl.Back(); };
            #endregion

            #region handlers
            // Dynamically attached handlers are not kept between requests: wired on every load.
            this.EllatasJogcim1.setEllatasSelectedIndexChangedEvent(new EventHandler(this.EllformaSelectedIndexChanged));
            this.EllatasJogcim1.setJogcimSelectedIndexChangedEvent(new EventHandler(this.EllatasJogcim1_Jogcim_SelectedIndexChanged));
            PtellDataBAsic.CheckBoxMigrNyilatkozat.AutoPostBack = true;
            PtellDataBAsic.CheckBoxMigrNyilatkozat.CheckedChanged += new EventHandler(this.CheckBoxMigrNyilatkozat_CheckedChanged);
            InputDateFolyositasDatum.GetTextBoxDB.TextChanged += new EventHandler(this.InputDateFolyositasDatum_GetTextBoxDB_TextChanged);
            // Its handler does nothing yet, so its changes do not post back on their own.
            InputDateFellebbezesDatuma.GetTextBoxDB.TextChanged += new EventHandler(this.InputDateFellebbezesDatuma_GetTextBoxDB_TextChanged);
            GraphicalCheckBoxMegszunt.AutoPostBack = true;
            GraphicalCheckBoxMegszunt.CheckedChanged += new EventHandler(this.GraphicalCheckBoxMegszunt_CheckedChanged);
            GraphicalCheckBoxTelepKartyaFiz.AutoPostBack = true;
            GraphicalCheckBoxTelepKartyaFiz.CheckedChanged += new EventHandler(this.GraphicalCheckBoxTelepKartyaFiz_CheckedChanged);
            DropDownListUgyfelKartyaID.AutoPostBack = true;
            DropDownListUgyfelKartyaID.SelectedIndexChanged += new EventHandler(this.TelepKartyaSelectedIndexChanged);
            DropDownListElo.AutoPostBack = true;
            DropDownListElo.SelectedIndexChanged += new EventHandler(this.DropDownListElo_SelectedIndexChanged);

            var AddBrowse2 = MyMasterControl.buttonAddfirst("BrowseControlRegistrationBrowse", "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslap");
            (AddBrowse2[0] as ImageButton).Click += new ImageClickEventHandler(PrintRegistrationPage);
            (AddBrowse2[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(AddBrowse2, MyMasterControl.getEditButton(), true, true);

            // The register sheet of the selected admission, beside its client sheet.
            var AddNyilvantarto = MyMasterControl.buttonAddfirst("BrowseNyilvantartoLap", WinIKSZ.IMG_PRINT_28, "Nyilvántartó lap");
            (AddNyilvantarto[0] as ImageButton).Click += new ImageClickEventHandler(PrintNyilvantartoLap);
            (AddNyilvantarto[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(AddNyilvantarto, MyMasterControl.getEditButton(), true, true);

            var AddBrowse3 = MyMasterControl.buttonAddfirst("BrowsePrintFelulvizsg", WinIKSZ.IMG_PRINT_28, "Esedékes felülvizsgálatok");
            (AddBrowse3[0] as ImageButton).ValidationGroup = "InsAlapData";
            (AddBrowse3[0] as ImageButton).Click += new ImageClickEventHandler(PrintKovFelulvizsg);
            (AddBrowse3[0] as ImageButton).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(AddBrowse3, this.SzukitoControlMaster, true, true);
            MyMasterControl.addEventVisiblePluss(null, null);

            MyMasterControl.addEventToControl(BrowseControlPenzOsszeg, new ImageClickEventHandler(this.BTNPenzOsszegBrowse_Click), false);
            this.BrowseControlPenzOsszeg.ImageBrowse = WinIKSZ.Img_CALC;
            this.BrowseControlPenzOsszeg.ImageBrowseColorless = WinIKSZ.Img_CALC_GRAY;
            #endregion

            #region TempControlInit
            // Each tab's sub-table, with its data source, table, key to the admission and own key;
            // the master control loads and saves them, and TempControlGridInitManual reads them.
            bool isModal = MyMasterControl.isModal();
            this.TempControlEloiras.initPage(this.TempControlokEloiras, this.MyMasterPage, isModal);
            this.TempControlPenzugy.initPage(PugyControlBase.Penzugy, this.MyMasterPage, isModal);
            this.TempControlPugyLevonas.initPage(LevonasControlBase.PugyLevonas, this.MyMasterPage, isModal);
            this.TempControlEllFelulvizsgalat.initPage(FelulvizsgFrameBase.AdatPanel, this.MyMasterPage, isModal);
            this.TempControlellKornyezetVizsgalat.initPage(KornyezetTFrameBase.AdatPanel, this.MyMasterPage, isModal);
            LevonasControlBase.myInit(this.TempControlPugyLevonas, this.MyMasterPage);
            KornyezetTFrameBase.myInit(this.TempControlellKornyezetVizsgalat, this.MyMasterPage);

            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlEllEloiras", TempControlEloiras, dsEloiras, "EllEloiras", "FelvetelID", "EloirasID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlPugyPenzugy", TempControlPenzugy, dspenzugy, "PugyPenzugy", "FelvetelID", "PugyID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlPugyLevonas", TempControlPugyLevonas, dsLevonas, "PugyLevonas", "FelvetelID", "LevonasID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlEllFelulvizsgalat", TempControlEllFelulvizsgalat, dsfelulvizsg, "EllFelulvizsgalat", "FelvetelID", "FVizsgID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlellKornyezetVizsgalat", TempControlellKornyezetVizsgalat, dskornyvizsg, "ellKornyezetVizsgalat", "K_FelvetelID", "KornyVizsgID", MyMasterPage, isModal));

            this.PugyControlBase.myInit(this.TempControlPenzugy, this.MyMasterPage, this.TabPanelTempControlPugyPenzugy.ID, this.TabPanelTempControlPugyLevonas.ID);
            FelulvizsgFrameBase.myInit(this.TempControlEllFelulvizsgalat, this.MyMasterPage, EllatasJogcim1.getEllFormaID(), TextBoxInPairsUgyfelID.TextId, true);
            #endregion

            if (!IsPostBack)
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                    if (this.PtellVisible(conn))
                    {
                        setPtlVisible(true);
                    }
                    datasourceCharge(conn);
                    // The benefit forms offered are the permitted ones (all when none is set).
                    datasourceCharge(conn, ws);
                    new UsersAndPermissions().setPermissionSettings(conn, MyMasterPage);
                }
            }

            // In the data panel (not in the bare list) the form's fields and the automatic
            // termination button follow the chosen form.
            if (MyMasterControl.getCancelButton().Visible == false && MyMasterControl.getBackButton().Visible == false && SzukitoControlMaster.Visible) { }
            else
            {
                this.ifEllformaChange();
                ifAutomatikusMegszuntetes(EllatasJogcim1.getEllFormaID(), ImageButtonKorabbiAthoz);
            }

            // Set after its TextChanged handler, so a changed start posts back at once.
            InputDateFolyositasDatum.GetTextBoxDB.AutoPostBack = true;
        }
    }
}
