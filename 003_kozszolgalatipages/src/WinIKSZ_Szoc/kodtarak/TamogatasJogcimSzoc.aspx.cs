/*
 * Code-behind for a master/detail page: the master grid lists EllForma rows filtered by module and
 * database type, and the detail grid lists EllJogcim rows that belong to the selected master row.
 * Page_Load runs on every request. It stores ModulID and adatbazis_tipusa, sets the filters on
 * both SzukitoControl data sources, registers both grids with the MasterAndDetail master page and
 * re-attaches every event handler; the later handlers read those fields. When a detail row is
 * selected or created, setPtellSettings, SetNevelesiOktatasiVisible and SetPtellEgyebVisible run
 * in that order, because SetPtellEgyebVisible reuses the label text set by setPtellSettings.
 * Before edit and post, CheckHaviEgyeb folds the payment-frequency choice into a stored "R" code
 * plus a checkbox, and RendszeresEgyebChanged reverses this after a row loads.
 */
using AjaxControlToolkit;
using BelneDex;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;
using static Fuggvenyek.Constants;
using kozszolgalati.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.Szoc.WinIKSZ;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class TamogatasJogcimSzoc : System.Web.UI.Page
    {
        #region Variables

        #region -- private variables --

        /// <summary>
        /// Module identifier as a string, read from WebIKSZ.getModulIDStat() on every load. It is
        /// compared with "16" and "13" to change the layout, and written into new master rows.
        /// </summary>
        private String ModulID;
        /// <summary>
        /// Database type of the current site, reset on every load from the master page. Handlers
        /// compare it with the DBTipus stored on EllForma and EllJogcim rows to decide what may be
        /// edited.
        /// </summary>
        private String adatbazis_tipusa;
        private MasterAndDetail MyMasterPage;
        private MasterControl MyMasterControl;
        private MasterControl MyDetailControl;

        #endregion

        #region FOLYOSITAS

        /// <summary>
        /// Display text and stored code for InputDropDownFolyositas. CheckHaviEgyeb and
        /// RendszeresEgyebChanged use the row order as fixed indices: index 1 is "R" and index 2 is
        /// "G". Reordering the rows would break that mapping.
        /// </summary>
        public static readonly String[,] Folyositas = new String[,]{    { "Egyszeri", "E" },{ "Rendszeres", "R" },{ "Egyéb gyakoriságú", "G" }};

        #endregion

        #region -- description, visibility --

        /// <summary>
        /// When unchecked, Page_Load adds an "Aktiv = 1" condition to both grids. It is forced off
        /// and hidden in modal mode.
        /// </summary>
        protected GraphicalCheckBox CBInaktivTamogatas;

        protected SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewEllatas;
        protected System.Web.UI.WebControls.SqlDataSource dsEllatas;
        #endregion
        #region - Panel3 -

        protected System.Web.UI.WebControls.Panel Panel3;

        protected AjaxControlToolkit.TabContainer TabContainerMaster;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.Panel PanelEllatasAdatok;

        protected System.Web.UI.WebControls.ImageButton ImageButtonReturnMaster;

        protected InputTextSimple InputTextSimpleEllForma;
        protected InputTextSimple InputTextSimpleRovidnevM;

        #region Jövedelmet alapul vevő támogatások

        protected System.Web.UI.HtmlControls.HtmlGenericControl DivJovszamolas;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.DropDownList DDLJovSzamolas;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.DropDownList DDLSzamolasTip;

        #endregion Jövedelmet alapul vevő támogatások

        protected GraphicalCheckBox GraphicalCheckBoxJogosultsag;
        protected GraphicalCheckBox GraphicalCheckBoxEllFormaAktiv;

        protected ImageLinkButton ButtonAlkalmaz;

        protected InputTextSimple InputTextSimpleEllFormaID;

        protected TextBoxDB TextBoxDBModulID;
        protected TextBoxDB TextBoxDBJovSzamolas;
        protected TextBoxDB TextBoxDBSzamolasTip;
        protected TextBoxDB TextBoxDBDBTipusMaster;

        protected System.Web.UI.WebControls.TextBox TextBoxEllFormaID;
        #endregion - Panel3 -

        protected SzukitoControl SzukitoControlDetail;
        protected System.Web.UI.WebControls.GridView GridViewJogcim;
        protected System.Web.UI.WebControls.SqlDataSource dsJogcim;
        #region - Panel 2 -

        protected System.Web.UI.WebControls.Panel Panel2;

        protected AjaxControlToolkit.TabContainer TabContainerDetail;
        protected AjaxControlToolkit.TabPanel TabPanelJogcim;
        protected System.Web.UI.WebControls.Panel PanelAdatokJogcim;
        protected InputText InputTextJogcim;
        protected InputTextSimple InputTextSimpleRovidnev;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFutamido_ev;
        protected InputTextSimple InputTextSimpleFutamido_ev;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFutamido_nap;
        protected InputTextSimple InputTextSimpleFutamido_nap;
        protected InputDropDown InputDropDownFolyositas;
        protected GraphicalCheckBox GraphicalCheckBoxHaviRendszeresEgyeb;
        protected InputDropDown InputDropDownSzamolasmodID;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderMinOsszeg;
        protected InputTextSimple InputTextSimpleMinOsszeg;
        protected ShowDialogWithInputText ShowDialogWithInputTextMinPercent;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderMaxOsszeg;
        protected InputTextSimple InputTextSimpleMaxOsszeg;
        protected ShowDialogWithInputText ShowDialogWithInputTextMaxPercent;

        protected GraphicalCheckBox GraphicalCheckBoxKerekites;
        protected GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected GraphicalCheckBox GraphicalCheckBoxEllkeres;

        #region EllJogcim - PTELL támogatás

        protected System.Web.UI.WebControls.Literal LiteralDivApoltBegin;
        protected System.Web.UI.WebControls.Label LabelPtellID;
        protected TextBoxInPairs TextBoxInPairsPtellID;
        protected BrowseButton BrowseButtonJogCim;
        protected System.Web.UI.WebControls.Literal LiteralDivApoltEnd;

        protected BreakLine BreakLine1;

        protected System.Web.UI.WebControls.Literal LiteralDivPtelEgyebBegin;
        protected System.Web.UI.WebControls.Label LabelPtellEgyebID;
        protected TextBoxInPairs TextBoxInPairsPtellEgyebID;
        protected BrowseButton BrowseButtonEgyebJogCim;
        protected System.Web.UI.WebControls.Literal LiteralDivPtelEgyebEnd;

        protected BreakLine BreakLine3;

        protected System.Web.UI.WebControls.Label Label1;

        protected TextBoxDB TextBoxDBJogcimDetails;

        #endregion EllJogcim - PTELL támogatás

        protected BreakLine BreakLine2;

        protected TextBoxDB TextBoxDBEllFormaID;

        protected TextBoxDB TextBoxDBRogzitoID;
        protected GraphicalCheckBox GraphicalCheckBoxOurs;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonListDBTipus;
        protected Popup PopupPtellKodtarJogCim;
        protected Popup PopupPtellKodtarEgyebJogCim;

        #endregion - Panel Adatok - 

        #region - TempControlNevelesiIdoszak -

        protected AjaxControlToolkit.TabPanel TabPanelTempControlNevelesiIdoszak;
        protected System.Web.UI.WebControls.Panel PanelAdatokNevelesiIdoszak;
        protected InputDate InputDateOktKezdete;
        protected InputDate InputDateOktVege;
        protected GraphicalCheckBox GraphicalCheckBoxDEC31IG;
        protected InputText InputTextMaxHonap;

        #endregion - TempControlNevelesiIdoszak -

        #region - TempControlOsszeg -

        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllJogcimOsszeg;

        protected TempControl TempControlOsszeg_InJogcim;
        protected System.Web.UI.WebControls.SqlDataSource dsKeplet;
        protected System.Web.UI.WebControls.Panel TempControlokKeplet;
        protected InputDate InputDateKezdete;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSzazalek;
        protected InputTextSimple InputTextSimpleSzazalek;
        protected InputText InputTextTeritesiDij;
        protected InputText InputTextTeritesiDijSzazalek;
        protected ImageLinkButton IBCalcTeritesiDij;
        protected InputText InputTextOsszeg;
        protected TextBoxDB TextBoxDBT1_TamogatasOsszegID;
        protected TextBoxDB TextBoxDBT1_JogcimID;
        protected TextBoxDB TextBoxDBPenznem;
        #endregion

        /// <summary>
        /// Holds the latest KedvOsszeg amount loaded on the first request. The TextBox keeps it
        /// across postbacks, and it is the base for both percent dialogs.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBoxOregsegi;
        #endregion - Variables




        #region Events

        #region - Page -
        protected void Page_Load(object sender, EventArgs e)
        {
            // Master page, master and detail controls and module ID are fetched on every request,
            // because later handlers in the same request use these fields.
            MyMasterPage = (MasterAndDetail)this.Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();
            ModulID = WebIKSZ.getModulIDStat().ToString();

            #region - Set Components -
            if (!IsPostBack)
            {
                // First request only: these controls keep their state through postbacks after this
                // setup.
                MyMasterPage.SetControlMax(Panel3, null, TabContainerMaster);
                // The short-name input is shown only when the static DB type is 1.
                InputTextSimpleRovidnev.Visible = kozszolgalati.pages.Szoc.WinIKSZ.getDBTipusStatic() == 1;

                dataSourceCharge();

                // Modal mode always shows active rows only, so the inactive filter is cleared and
                // hidden.
                if (Request.Params.Get("MODAL") == "1")
                {
                    CBInaktivTamogatas.Checked = false;
                    CBInaktivTamogatas.Visible = false;
                }
                using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {

                    if (!connection.State.Equals(System.Data.ConnectionState.Open))
                    {
                        connection.Open();
                    }

#pragma warning disable CS0618 // Type or member is obsolete
                    // Adds the nullable Rovidnev column to EllJogcim if fieldExists reports it
                    // missing. This runs before any data is loaded, so later selects can rely on
                    // the column.
                    Fuggvenyek.DBFuncs.execSql("if (select dbo.fieldExists('EllJogcim','Rovidnev'))=0 ALTER TABLE [dbo].[EllJogcim] ADD [Rovidnev] varchar(13) NULL;",null, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
#pragma warning restore CS0618 // Type or member is obsolete
                    // Loads the calculation-mode list, the default currency and the
                    // TextBoxOregsegi amount over the connection opened above.
                    dataSourceCharge(connection);
                }
            }
            // Data source parameters are set on every request, postbacks included, so each select
            // runs with the current module and DB type.
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = ModulID;
            adatbazis_tipusa = ((WebIKSZ)MyMasterPage.Master).getDBTipus().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
            SzukitoControlDetail.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;

            // Module "16" hides date, duration, rounding, frequency, calculation-mode and request
            // controls, the frequency columns and the amount tab. It relabels the master name
            // column.
            if (ModulID == "16")
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, InputDateKezdete, InputTextSimpleFutamido_ev, InputTextSimpleFutamido_nap, GraphicalCheckBoxKerekites, InputDropDownFolyositas, InputDropDownSzamolasmodID, GraphicalCheckBoxEllkeres);
                SzukitoControlDetail.Grid.SetColumnVisible(false, new string[] { "Folyositas", "FolySTR" });
                TabPanelTempControlEllJogcimOsszeg.Visible = false;
                SzukitoControlMaster.Grid.SetColumnHeaderText("EllFormaTeljesNev", "Intézkedés");
                // Rewrites the select so EllForma is returned under the alias EllFormaTeljesNev;
                // for example "SELECT EllFormaTeljesNev, ..." becomes "SELECT EllForma
                // EllFormaTeljesNev, ...". The grid binding stays the same while the shorter name
                // is shown.
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("EllFormaTeljesNev", "EllForma EllFormaTeljesNev");
            }


            if (Request.Params["ELLATAS"] != null) // Ha az átadott paraméter
            {
                // The ELLATAS query value is passed through asIntParameter before it becomes an
                // EllFormaID condition on the master grid.
                Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.addCondition(SzukitoControlMaster.DsMaster, "EllFormaID=" + Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(Request.Params["ELLATAS"].ToString()));
            }

            if (!CBInaktivTamogatas.Checked)
            {
                Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.addCondition(SzukitoControlMaster.DsMaster, "Aktiv = 1");
                Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.addCondition(SzukitoControlDetail.DsMaster, "Aktiv = 1");
            }

            // The master grid has no new, delete, edit or cancel buttons. Master fields are
            // changed only through ButtonAlkalmaz.
            MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonCancelVisible = false;
            // On any site whose DB type is not "0", detail rows can be edited but not created or
            // deleted.
            if (adatbazis_tipusa != "0")
            {
                MyDetailControl.ButtonDeleteVisible = MyDetailControl.ButtonNewVisible = false;
            }
            if (!IsPostBack)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, BrowseButtonJogCim, PopupPtellKodtarJogCim, LabelPtellID, TextBoxInPairsPtellID);
            }
            MyMasterControl.getLblMaster_BackButton().Text = "Vissza";
            // Registers the master grid for table EllForma keyed by EllFormaID. The detail grid is
            // registered for EllJogcim keyed by JogcimID and linked to the master through
            // TextBoxDBEllFormaID and the column J.[EllFormaID].
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelEllatasAdatok,
                "EllForma", "EllFormaID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturnMaster);
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelAdatokJogcim,
                "EllJogcim", "JogcimID", SzukitoControlDetail.DsMaster, IsPostBack, TextBoxDBEllFormaID, "J.[EllFormaID]", null);

            MasterControl.ControlFunctions.DesignFunctions.setPanelColor(PanelAdatokNevelesiIdoszak, true);

            
            var isModal = MyMasterControl.isModal();
            // The amount tab's TempControl is set up and then registered with the detail control
            // as a child table EllJogcimOsszeg. Its rows are keyed by JogcimID and
            // TamogatasOsszegID and use the dsKeplet data source.
            TempControlOsszeg_InJogcim.initPage(TempControlokKeplet, MyMasterPage.getMyMasterPage(), isModal, null, null, false);

            MyDetailControl.
                putListTempTable(
                    new kozszolgalati.Classes.TempOperation
                    (
                        TabPanelTempControlEllJogcimOsszeg.ID, TempControlOsszeg_InJogcim, dsKeplet,
                        "EllJogcimOsszeg", "JogcimID",
                        "TamogatasOsszegID", MyMasterPage.getMyMasterPage(), isModal)
                    );

            // In modal mode the master panel is hidden, and the first master row, if any, is
            // opened for editing directly.
            if (this.Page.Request.Params.Get("MODAL") == "1")
            {
                MyMasterPage.PanelMaster.Visible = false;

                if (SzukitoControlMaster.Grid.Rows.Count > 0)
                {
                    SzukitoControlMaster.Grid.SetEditRow(0);
                }
            }

            #endregion

            #region - Set Events -

            // ASP.NET does not keep handlers attached in code between requests, so every
            // subscription below is made again on each load.
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(OnNewMaster);

            SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(SelectedIndexChangedMaster);
            SzukitoControlMaster.Grid.RowEditing += new GridViewEditEventHandler(GridViewEllatas_RowEditing);


            ButtonAlkalmaz.setEvent(ButtonAlkalmaz_Click);

            MyDetailControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(OnNewDetail);
            // The detail control's own edit, post and select handlers are disabled. The page's
            // OnEditDetail and OnPostDetail call Edit and Post themselves after CheckHaviEgyeb has
            // normalized the frequency fields.
            MyDetailControl.disableEditHandler();
            MyDetailControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(OnEditDetail);
            MyDetailControl.disablePostHandler();
            MyDetailControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(OnPostDetail);
            MyDetailControl.disableSelectHandler();

            SzukitoControlDetail.Grid.SelectedIndexChanged += new System.EventHandler(SelectedIndexChangedDetail);

            PopupPtellKodtarJogCim.ButtonOK.Click += SelectedPtellIDChanged;
            TempControlOsszeg_InJogcim.GridViewtemp.SelectedIndexChanged += new System.EventHandler(SelectedIndexChanged);
            TempControlOsszeg_InJogcim.ButtonAdd.Click += new System.Web.UI.ImageClickEventHandler(OnNewTemp);

            ShowDialogWithInputTextMinPercent.ButtonOkClick = new MasterControl.PlusEventWithID(ShowDialogWithInputTextMinPercentOk);
            ShowDialogWithInputTextMaxPercent.ButtonOkClick = new MasterControl.PlusEventWithID(ShowDialogWithInputTextMaxPercentOk);
            #endregion - Set Events -
            CBInaktivTamogatas.CheckedChanged += new EventHandler(OnInaktivChecked);
            IBCalcTeritesiDij.setEvent(CalcTeritesDij);
            // Both popups browse PTell_Kodtabla and write the chosen ID into their paired text
            // box. Their caption and URL are set later by setPtellSettings and
            // SetPtellEgyebVisible.
            PopupPtellKodtarJogCim.myInit(BrowseButtonJogCim, "PTell_Kodtabla", TextBoxInPairsPtellID, "ID", new Panel[] { PanelEllatasAdatok, MyDetailControl.getPanelBTN() });
            PopupPtellKodtarEgyebJogCim.myInit(BrowseButtonEgyebJogCim, "PTell_Kodtabla", TextBoxInPairsPtellEgyebID, "ID", new Panel[] { PanelEllatasAdatok, MyDetailControl.getPanelBTN() });
            setJovSzamVis();
        }
        
#endregion

        /// <summary>
        /// The fourth SzamolasTip option, value "3", may exist only while JovSzamolas is "0". The
        /// item-count checks (3 or 4) prevent adding or removing it twice. Example: switching to
        /// "1" with four items removes the last one, leaving three.
        /// </summary>
        protected void DDLJovSzamolas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DDLJovSzamolas.SelectedValue == "0")
            {
                if (DDLSzamolasTip.Items.Count == 3)
                {
                    DDLSzamolasTip.Items.Add(new System.Web.UI.WebControls.ListItem("Alapösszeg meghatározása jövedelem sávoknak és szociális vetítési alapnak megfelelően", "3"));
                }
            }
            else
            {
                if (DDLSzamolasTip.Items.Count == 4)
                {
                    DDLSzamolasTip.Items.RemoveAt(DDLSzamolasTip.Items.Count - 1);
                }
            }
        }
        /// <summary>
        /// JovSzamolas can be changed in every module except "13".
        /// </summary>
        private void setJovSzamVis()
        {
            if (ModulID == "13")
            {
                DDLJovSzamolas.Enabled = false;
            }
            else
            {
                DDLJovSzamolas.Enabled = true;
            }
        }
        /// <summary>
        /// The education-period tab appears only when the EllForma ID is one of the two listed
        /// constants and the title contains "iskola" or "óvoda", compared in lower case. The fee
        /// inputs are hidden first and shown again only in that case. Because "iskola" is tested
        /// first, a title containing both words shows only the DEC31IG checkbox.
        /// </summary>
        private void SetNevelesiOktatasiVisible()
        {
            var isVisible = (new String[] { EllformaConst.IDS_TTETK_P, EllformaConst.IDS_TTETK_T }).Contains(TextBoxDBEllFormaID.Text) && (InputTextJogcim.Text.ToLower().Contains("iskola") || InputTextJogcim.Text.ToLower().Contains("óvoda"));
            TabPanelTempControlNevelesiIdoszak.Visible = isVisible;
            Control_Functions.setControlsVisible(false, InputTextTeritesiDij, InputTextTeritesiDijSzazalek, IBCalcTeritesiDij);
            if (isVisible)
            {
                Control_Functions.setControlsVisible(false, GraphicalCheckBoxDEC31IG, InputTextMaxHonap);
                Control_Functions.setControlsVisible(true, InputTextTeritesiDij, InputTextTeritesiDijSzazalek, IBCalcTeritesiDij);
                if (InputTextJogcim.Text.ToLower().Contains("iskola"))
                {
                    GraphicalCheckBoxDEC31IG.Visible = true;
                }
                else if (InputTextJogcim.Text.ToLower().Contains("óvoda"))
                {
                    InputTextMaxHonap.Visible = true;
                }
            }
            InputTextSimpleSzazalek.Visible = !isVisible && InputTextTeritesiDijSzazalek.Visible && !InputTextTeritesiDij.Visible;
        }

        /// <summary>
        /// TextBoxDBEllFormaID must hold an integer or int.Parse throws. The second PTELL field is
        /// shown only when the first one reads "Egyéb" and the ID is in 5001–5999 or in kgy_ids.
        /// Otherwise it is wrapped in a display:none div and its value is reset, so no stale
        /// secondary code remains.
        /// </summary>
        private void SetPtellEgyebVisible()
        {
            int ID = int.Parse(TextBoxDBEllFormaID.Text);
            int[] kgy_ids = new int[] { EllformaConst.ID_KGY_T, EllformaConst.ID_AP_P, EllformaConst.ID_GYOD_P, EllformaConst.ID_EGYT_P, EllformaConst.ID_KOZTEM, EllformaConst.ID_TUZIFA };
            if (TextBoxInPairsPtellID.Text.Equals("Egyéb") && ((ID >= 5001 && ID <= 5999) || kgy_ids.Contains(ID)))
            {
                LiteralDivPtelEgyebBegin.Text = "<div class='control_div' >";
                LiteralDivPtelEgyebEnd.Text = "</div>";
                // The caption comes from LabelPtellID, which setPtellSettings fills, so that
                // method must run first.
                PopupPtellKodtarEgyebJogCim.Caption = LabelPtellID.Text.Replace(":", string.Empty);
                PopupPtellKodtarEgyebJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=TT_EGYEB";
            }
            else
            {
                LiteralDivPtelEgyebBegin.Text = "<div style=\"display:none; \">";
                LiteralDivPtelEgyebEnd.Text = "</div>";
                TextBoxInPairsPtellEgyebID.resetData();
            }
        }
        /// <summary>
        /// Runs only when both inputs are filled. The result is rounded with Math.Round's default
        /// to-even rule. Example: fee 12345 at 10% gives 1234.5, which rounds to 1234; fee 12000 at
        /// 50% gives 6000.
        /// </summary>
        private void CalcTeritesDij(object sender, EventArgs e)
        {
            if (InputTextTeritesiDij.IsFilled == false|| InputTextTeritesiDijSzazalek.IsFilled == false)
            {
                return;
            }
            InputTextOsszeg.IntValue = (int)Math.Round(InputTextTeritesiDij.DoubleValue * InputTextTeritesiDijSzazalek.DoubleValue / 100,0);
        }
        /// <summary>
        /// Page_Load has already added or left out the Aktiv condition for the posted checkbox
        /// state, so rerunning the master search is enough to refresh the grid.
        /// </summary>
        private void OnInaktivChecked(object sender, EventArgs e)
        {
            SzukitoControlMaster.Find_Click();
        }

        /// <summary>
        /// New titles default to active, not "ours", and carry the current user as recorder.
        /// </summary>
        protected void OnNewDetail(object sender, System.EventArgs e)
        {
            GraphicalCheckBoxAktiv.Checked = true;
            GraphicalCheckBoxOurs.CheckState = BelneDex.CheckState.Unchecked;
            TextBoxDBRogzitoID.Text = MyMasterPage.getMyMasterPage().getUser();
            // Reads the DBTipus of the selected EllForma. A title may be added only when that type
            // is "2" or equals this site's type. Otherwise the new row is cancelled and a message
            // is shown.
            var query = $"SELECT DBTipus FROM EllForma WHERE EllFormaID={Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(TextBoxDBEllFormaID.Text)}";
            var dbTipus = DBFuncs.getValueFromSql<int>(query, null).ToString();
            if (!dbTipus.Equals("2")&&!dbTipus.Equals(adatbazis_tipusa))
            {
                MyDetailControl.Cancel(false, true);
                MyMasterPage.getMyMasterPage().setLBLMessage("A járási hivatalhoz tartozó ellátáshoz jogcím nem vihető fel!");
                return;
            }
            // The new title takes the site's DB type; SelectedIndexChangedDetail later compares
            // this value with adatbazis_tipusa to lock the row for editing.
            RadioButtonListDBTipus.SelectedValue = MyMasterPage.getMyMasterPage().getDBTipus().ToString();
            setPtellSettings();
            SetNevelesiOktatasiVisible();
            SetPtellEgyebVisible();

        }
        /// <summary>
        /// The connection is opened here because MyDetailControl.SelectedIndex loads the selected
        /// row into both panels over it.
        /// </summary>
        protected void SelectedIndexChangedDetail(object sender, System.EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                MyDetailControl.SelectedIndex(con, new Panel[] { PanelAdatokJogcim, PanelAdatokNevelesiIdoszak });
                // Titles owned by another DB type are shown read-only. This runs after
                // MyDetailControl.SelectedIndex loads the row, so RadioButtonListDBTipus holds
                // the value of the selected title.
                if (!RadioButtonListDBTipus.SelectedValue.Equals(adatbazis_tipusa))
                {
                    MyDetailControl.setVisibleEdit(false);
                    MyMasterPage.getMyMasterPage().setLBLMessage("A járási hivatalhoz tartozó jogcímek nem módosíthatóak!");
                }
                setPtellSettings();

                #region Set controls visibility
                SetNevelesiOktatasiVisible();
                #endregion
                SetPtellEgyebVisible();
            }
            // Runs after the row is loaded so the stored "R" code and HaviRendszeresEgyeb flag are
            // turned back into the displayed frequency option.
            RendszeresEgyebChanged();
        }
        private void InputDropDownFolyositasSelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reverses CheckHaviEgyeb. For example, a row stored as "R" with the flag set is shown as
        /// index 2 ("Egyéb gyakoriságú"), and "R" without the flag as index 1. "E" is left
        /// unchanged.
        /// </summary>
        private void RendszeresEgyebChanged()
        {
            if (GraphicalCheckBoxHaviRendszeresEgyeb.Checked && InputDropDownFolyositas.Value == "R")
            {
                InputDropDownFolyositas.SelectedIndex = 2;
            }
            else if (!GraphicalCheckBoxHaviRendszeresEgyeb.Checked && InputDropDownFolyositas.Value == "R")
            {
                InputDropDownFolyositas.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Called when the PTELL popup's OK is pressed, so the secondary field follows the newly
        /// chosen code.
        /// </summary>
        protected void SelectedPtellIDChanged(object sender, System.EventArgs e)
        {
            SetPtellEgyebVisible();
        }
        /// <summary>
        /// The label depends on whether the EllForma ID is in 5001–5999. That parse is wrapped so a
        /// non-integer ID leaves the label as it was.
        /// </summary>
        private void setPtellSettings()
        {
            try
            {
                int ellFormaID = int.Parse(TextBoxDBEllFormaID.Text);

                LabelPtellID.Text = (ellFormaID >= 5001 && ellFormaID <= 5999) ? "PTell támogatás felhasználásának célja:" : "PTELL Jogcím";
            }
            catch (Exception) { }
            int ID = int.Parse(TextBoxDBEllFormaID.Text);
            LiteralDivApoltBegin.Text = "<div class='control_div' >";
            LiteralDivApoltEnd.Text = "</div>";
            // The popup caption is the label without its colon; for example, ID 5100 gives "PTell
            // támogatás felhasználásának célja".
            PopupPtellKodtarJogCim.Caption = LabelPtellID.Text.Replace(":", string.Empty);

            // Each EllForma ID picks the dictionary type the PTELL popup lists. IDs 5001–5999 and
            // the KOZTEM and TUZIFA forms share FELHASZNALASI_CEL, and any other ID uses "X".
            if (ID == EllformaConst.ID_KGY_T)
            {
                PopupPtellKodtarJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=JOGOSULTSAGI_JOGCIM";
            }
            else if (ID == EllformaConst.ID_AP_P)
            {
                PopupPtellKodtarJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=APOLASI_DIJ_ALTIPUSA";
            }
            else if (ID == EllformaConst.ID_GYOD_P)
            {
                PopupPtellKodtarJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=GYOD_ALTIPUSA";
            }
            else if (ID == EllformaConst.ID_EGYT_P)
            {
                PopupPtellKodtarJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=JOGOSULTSAG_ALAPJA";
            }
            else if ((ID >= 5001 && ID <= 5999) ||
                ID == EllformaConst.ID_KOZTEM || ID == EllformaConst.ID_TUZIFA)
            {
                PopupPtellKodtarJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=FELHASZNALASI_CEL";
            }
            else
            {
                PopupPtellKodtarJogCim.Url = @"../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?Modal=1&szotarTipus=X";
            }
        }
        /// <summary>
        /// CheckHaviEgyeb runs before Edit so the frequency fields already hold stored values when
        /// editing starts. The recorder is refreshed to the current user.
        /// </summary>
        protected void OnEditDetail(object sender, System.EventArgs e)
        {
            CheckHaviEgyeb();
            TextBoxDBRogzitoID.Text = MyMasterPage.getMyMasterPage().getUser();
            MyDetailControl.Edit(true, null, false, new Panel[] { PanelAdatokJogcim, PanelAdatokNevelesiIdoszak });
        }
        /// <summary>
        /// The frequency is normalized again just before Post, because the user may have changed it
        /// while editing.
        /// </summary>
        private void OnPostDetail(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            CheckHaviEgyeb();
            MyDetailControl.Post(true, false, new Panel[] { PanelAdatokJogcim, PanelAdatokNevelesiIdoszak });
        }

        /// <summary>
        /// Matches on the displayed text, so these strings must equal those in Folyositas. "Egyéb
        /// gyakoriságú" is saved as "R" with the flag set, and "Rendszeres" as "R" without it. Any
        /// other choice, such as "Egyszeri", only clears the flag.
        /// </summary>
        private void CheckHaviEgyeb()
        {
            if (InputDropDownFolyositas.Text == "Egyéb gyakoriságú")
            {
                GraphicalCheckBoxHaviRendszeresEgyeb.Checked = true;
                InputDropDownFolyositas.SelectedIndex = 1; //=> R
            }
            else if (InputDropDownFolyositas.Text == "Rendszeres")
            {
                GraphicalCheckBoxHaviRendszeresEgyeb.Checked = false;
                InputDropDownFolyositas.SelectedIndex = 1; //=> R
            }
            else
            {
                GraphicalCheckBoxHaviRendszeresEgyeb.Checked = false;
            }
        }
        #endregion - Page -


        #region - Masters GridView -
        /// <summary>
        /// A new master row starts with both calculation dropdowns at "0" and is stamped with the
        /// current module.
        /// </summary>
        private void OnNewMaster(object sender, System.EventArgs e)
        {
            DDLJovSzamolas.SelectedValue = 0.ToString();
            DDLSzamolasTip.SelectedValue = 0.ToString();
            TextBoxDBModulID.Text = ModulID;
        }

        /// <summary>
        /// The option list is adjusted before the stored SzamolasTip is selected, since selecting
        /// "3" needs the fourth item to exist.
        /// </summary>
        protected void SelectedIndexChangedMaster(object sender, System.EventArgs e)
        {
            if (TextBoxDBJovSzamolas.Text == "0")
            {
                if (DDLSzamolasTip.Items.Count == 3)
                {
                    DDLSzamolasTip.Items.Add(new System.Web.UI.WebControls.ListItem("Alapösszeg meghatározása jövedelem sávoknak és szociális vetítési alapnak megfelelően", "3"));
                }
            }
            else
            {
                if (DDLSzamolasTip.Items.Count == 4)
                {
                    DDLSzamolasTip.Items.RemoveAt(DDLSzamolasTip.Items.Count - 1);
                }
            }
            DDLJovSzamolas.SelectedValue = TextBoxDBJovSzamolas.Text;
            DDLSzamolasTip.SelectedValue = TextBoxDBSzamolasTip.Text;
            // Re-enables apply after each master selection; ButtonAlkalmaz_Click disables it again
            // after a save.
            ButtonAlkalmaz.setEnabled(true);
            // A master row is editable only if it belongs to this site's DB type or is shared
            // (type 2). The check hides the edit button and shows a message. ButtonAlkalmaz
            // repeats it before updating.
            if (!TextBoxDBDBTipusMaster.Text.Equals(adatbazis_tipusa) && !TextBoxDBDBTipusMaster.Text.Equals("2"))
            {
                MyMasterPage.getGridMasterControl().setVisibleEdit(false);
                MyMasterPage.getMyMasterPage().setLBLMessage("A járási hivatalhoz tartozó ellátások nem módosíthatóak!");
            }
            // The selected master ID must be an integer. The EllForma active checkbox is offered
            // only on DB type 0, for IDs outside 5000–5999 other than 2223 and 2209.
            var ID = int.Parse(MyMasterControl.getSelectedID());
            GraphicalCheckBoxEllFormaAktiv.Visible = MyMasterPage.getMyMasterPage().getDBTipus() == 0 && (ID < 5000 || ID > 5999) && ID != 2223 && ID != 2209;
        }

        
        #endregion
        private void GridViewEllatas_RowEditing(object sender, GridViewEditEventArgs e)
        {
        }

        #region ButtonAlkalmaz

        /// <summary>
        /// The same DB-type check as in SelectedIndexChangedMaster, repeated here so a hidden edit
        /// button is not the only guard.
        /// </summary>
        private void ButtonAlkalmaz_Click(object sender, EventArgs e)
        {
            if (!TextBoxDBDBTipusMaster.Text.Equals(adatbazis_tipusa) && !TextBoxDBDBTipusMaster.Text.Equals("2"))
            {
                MyMasterPage.getMyMasterPage().setLBLMessage("A járási hivatalhoz tartozó ellátások nem módosíthatóak!");
                return;
            }
            // Updates JovSzamolas, SzamolasTip and Jogosultsag for the displayed EllFormaID, and
            // adds Aktiv only on DB type 0, where its checkbox can be visible. Numeric values pass
            // through asIntParameter.
            DBFuncs.execSql(Page, $@"UPDATE EllForma SET JovSzamolas={Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(DDLJovSzamolas.SelectedValue)}, SzamolasTip={Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(DDLSzamolasTip.SelectedValue)},Jogosultsag={(GraphicalCheckBoxJogosultsag.Checked ? "1" : "0")}{(MyMasterPage.getMyMasterPage().getDBTipus() == 0 ? $",Aktiv={(GraphicalCheckBoxEllFormaAktiv.Checked ? "1" : "0")}" : string.Empty)} WHERE EllFormaID = {Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(InputTextSimpleEllFormaID.Text)}", 0);
            ButtonAlkalmaz.setEnabled(false);
        }
        #endregion

        #region TEMP_CONTROLOK

        #region -- TempOsszeg --

        private void OnNewTemp(object sender, System.EventArgs e)
        {
            // New amount rows take the default currency that dataSourceCharge(con) stored for this
            // module on the first request.
            TextBoxDBPenznem.Text = kozszolgalati.Classes.ServerVariables.Store.getPenznem<string>(Page, null, WebIKSZ.getModulIDStat().ToString());
        }

        #endregion
        #endregion - TEMP_CONTROLOK -

        #region OnSelectedIndexChangedMasterTempOsszeg

        protected void SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        #endregion


        /// <summary>
        /// First-request data: calculation modes sorted by name, the first currency flagged default
        /// (stored per module for OnNewTemp), and the KedvOsszeg amount for CONST_OREGSEGI.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            var query = string.Format(@"SELECT SzamolasMod,SzamolasModID FROM EllSzamolasMod ORDER BY SzamolasMod", new object[] { });
            var dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con,query);
            InputDropDownSzamolasmodID.loadFromDataTable(dt, true, "");

            var qPenznem = $"SELECT TOP 1 penznemid FROM penznem WHERE [default]=1";
            int rValue = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con,qPenznem);


            kozszolgalati.Classes.ServerVariables.Store.storePenznem<string>(Page, null, WebIKSZ.getModulIDStat().ToString(), rValue.ToString());

            // The subquery picks the latest Kezdete not after the current time, so a future-dated
            // amount is not used until its start date.
            var oregseginiOsszegQuery = $@"SELECT Kezdete,Osszeg FROM KedvOsszeg 
                WHERE Kezdete = (SELECT MAX(Kezdete) FROM KedvOsszeg WHERE KedvValtozoID={DatumhozKotottKonstansok.CONST_OREGSEGI} AND Kezdete<='{DateTime.Now.ToStr(true)}')";

            TextBoxOregsegi.Text = DBFuncs.getValueFromSql<decimal>(oregseginiOsszegQuery).ToString();
        }

        private void dataSourceCharge()
        {
            // Loads the three Folyositas rows in array order, which the fixed indices in
            // CheckHaviEgyeb and RendszeresEgyebChanged depend on.
            InputDropDownFolyositas.loadFromArray(Folyositas, false, "");
        }

        /// <summary>
        /// The base amount in TextBoxOregsegi is rounded to a whole number before Percent is
        /// applied; for example, 28500.4 becomes 28500. An empty or non-numeric base or percent
        /// throws, and the error is shown through SetExceptionLabel.
        /// </summary>
        private void ShowDialogWithInputTextMinPercentOk(string percent)
        {
            try
            {
                var val = Convert.ToInt32(Math.Round(Convert.ToDouble(TextBoxOregsegi.Text), 0));
                InputTextSimpleMinOsszeg.Text = val.Percent(int.Parse(percent)).ToString();
            }
            catch (Exception ex)
            {
                MyMasterPage.MasterPage.SetExceptionLabel(ex);
            }
        }
        /// <summary>
        /// Same calculation as the minimum dialog, written into the maximum amount field.
        /// </summary>
        private void ShowDialogWithInputTextMaxPercentOk(string percent)
        {
            try
            {
                var val = Convert.ToInt32(Math.Round(Convert.ToDouble(TextBoxOregsegi.Text), 0));
                InputTextSimpleMaxOsszeg.Text = val.Percent(int.Parse(percent)).ToString();
                
            }
            catch (Exception ex)
            {
                MyMasterPage.MasterPage.SetExceptionLabel(ex);
            }
        }
    }
}
