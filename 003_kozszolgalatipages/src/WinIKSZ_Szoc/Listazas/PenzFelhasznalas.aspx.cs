/*
 * Runs a page with a master grid of EllEloiranyzat rows and a detail grid of EllEloiranyzatTetel
 * rows, keyed to the year in TextBoxYear. Page_Load runs on every request. It takes the grid
 * controls from the MasterAndDetail master page, corrects the year, writes the module and year
 * parameters into the data sources, and keeps the detail select text in detail_select. It also
 * attaches the row editing, find and print handlers. Editing a master row reloads the detail by
 * that row's EllFormaID. The find button builds the master filter, and the two print buttons store
 * the year and module ID for a report opened in a popup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using Fuggvenyek;
using DbFunc = Fuggvenyek.DBFuncs;
using System.Data.SqlClient;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.Listazas;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    [Obsolete("Nincs kész! A detailba kontrolok+ látszódjon a felvitel gomb +EllEloiranyzatTetel ből jőjjön...")]
    public partial class PenzFelhasznalas : System.Web.UI.Page
    {
        /// <summary>
        /// The master page and its two grid controls are set again at the start of each Page_Load.
        /// </summary>
        MasterAndDetail MyMasterPage;
        MasterControl MyMasterControl;
        MasterControl MyDetailControl;

        /// <summary>
        /// ModulID feeds both the ModulID select parameter and the report parameters. detail_select
        /// holds the detail query text read in Page_Load, which RowEditing restores before
        /// substituting parameters.
        /// </summary>
        string ModulID;
        string detail_select;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region LORMETEC_Lib.Funkciok Esetleges késöbbi bõvítése

            MyMasterPage = (MasterAndDetail)this.Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelMaster, null, TabContainerMaster);
            }


            // The year is reset to the current year unless it has four characters and lies between
            // 1901 and 2901. For example, "1850" or an empty box is replaced, while "2050" is
            // kept.
            if (!(TextBoxYear.Text.Length == 4 && int.Parse(TextBoxYear.Text) >= 1901) || int.Parse(TextBoxYear.Text) > 2901)
            {
                TextBoxYear.Text = System.DateTime.Now.Year.ToString();
            }

            ModulID = WebIKSZ.getModulIDStat().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = ModulID;            
            SzukitoControlMaster.DsMaster.SelectParameters["YEAR1"].DefaultValue = TextBoxYear.Text;
            SzukitoControlMaster.DsMaster.SelectParameters["YEAR2"].DefaultValue = TextBoxYear.Text;

            SzukitoControlDetail.DsMaster.SelectParameters["YEAR1"].DefaultValue = TextBoxYear.Text;
            // Read before replaceParInSqlCommand, which here changes only the master source's
            // command; the detail command is substituted later in RowEditing.
            detail_select = SzukitoControlDetail.DsMaster.SelectCommand;
            DbFunc.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);

            #region  ide jönnek a specifikus dolgok, így nem lesz üres control, ha a specifikusnál vmi még nincs megírva
            // Both grids hide the all-records and modify buttons and lose their select handler.
            MyMasterControl.ButtonAllVisible = MyDetailControl.ButtonAllVisible = false;
            MyMasterControl.ButtonModifyVisible = false;
            MyDetailControl.ButtonModifyVisible = false;
            MyMasterControl.disableSelectHandler();
            MyDetailControl.disableSelectHandler();
            #endregion

            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster,
                                    PanelMasterAdatok, "EllEloiranyzat", "EloiranyzatID", SzukitoControlMaster.DsMaster, IsPostBack, null);
            // Handlers are attached on every Page_Load because ASP.NET keeps no event
            // subscriptions between requests; without this, the event would not fire on a
            // postback.
            SzukitoControlMaster.Grid.RowEditing += new GridViewEditEventHandler(RowEditing);
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail,
                        PanelDetailAdatok, "EllEloiranyzatTetel", "TetelID", SzukitoControlDetail.DsMaster, IsPostBack,
                        TextBoxDBEloiranyzatID, "E.[EloiranyzatID]", null);

            SzukitoControlMaster.ButtonFind.Click += new ImageClickEventHandler(Kerelem_Click);

           

            //Nyomtatás plusz gombok hozzáadása

            ButtonPrint.Click += new ImageClickEventHandler(onPrint);
            // Each print button runs its report handler first and then MyMasterControl.OnplussVis,
            // in the order they were attached.
            ButtonPrint.Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(new Control[] { ButtonPrint, LblPrint }, SzukitoControlMaster, true, true);

            ButtonPrintHavi.Click += new ImageClickEventHandler(onPrintHavi);
            ButtonPrintHavi.Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);

            MyMasterControl.addPlusControls(new Control[] { ButtonPrintHavi, LblPrint_BackButton }, SzukitoControlMaster, true, true);

            MyMasterControl.addEventVisiblePluss(null, null);
            #endregion

        }

        /// <summary>
        /// Loads the detail for the selected master row. It looks up that row's EllFormaID and sets
        /// the ELLFORMAID parameter, then restores the detail source and the derived source to
        /// detail_select and substitutes parameters. Finally it records the result as the original
        /// SQL and refreshes the detail filtered on the foreign key equal to the selected master
        /// ID.
        /// </summary>
        private void RowEditing(object sender, GridViewEditEventArgs e)
        {
            string strSQL = string.Format("SELECT EllFormaID FROM EllEloiranyzat WHERE EloiranyzatID={0}", MyMasterControl.getSelectedID());
            int elform=DbFunc.getValueFromSql<int>(strSQL, null, "EllFormaID", false, null, 300000);

            SzukitoControlDetail.DsMaster.SelectParameters["ELLFORMAID"].DefaultValue = elform.ToString();
            SzukitoControlDetail.DsMaster.SelectCommand = detail_select;
            MyDetailControl.getSDSLEszarmazott().SelectCommand = detail_select;
            DbFunc.replaceParInSqlCommand(SzukitoControlDetail.DsMaster);
            MyDetailControl.setOrigSQL(SzukitoControlDetail.DsMaster.SelectCommand);
            MyMasterPage.refreshDetail(MyMasterPage.addCondition(MyDetailControl, MyMasterPage.getDetailFKField() + "=" + MyMasterControl.getSelectedID()), false);
        }

        /// <summary>
        /// Keresés gombra rakodás
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Kerelem_Click(object sender, ImageClickEventArgs e)
        {
            // Builds the filter command from the master grid and the SqlDataSource kept in
            // Session. The Session key is made from the table name EllEloiranyzat, the control ID
            // and whether the page is modal, and MyMasterControl's extra where condition is added.
            SqlCommand comm =SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, (SqlDataSource)Session[kozszolgalati.pages.UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("EllEloiranyzat", SzukitoControlMaster.ID, PageAndBrowserFunctions.PageisModal(this.Page))], false, MyMasterControl.getWhere_plus());
        }

        /// <summary>
        /// Stores the year and ModulID as report parameters for this page, then opens the report in
        /// a 1000 by 670 popup.
        /// </summary>
        protected void onPrint(object sender, EventArgs e)
        {
            Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(),
                new PenzFelhasznalasReport.PenzFelhParameters(TextBoxYear.Text, ModulID));

            PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/WinIKSZ_Szoc/report/PenzFelhasznalasReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

        /// <summary>
        /// Stores the same parameters as onPrint but opens PenzFelhasznalasHaviReport instead.
        /// </summary>
        protected void onPrintHavi(object sender, EventArgs e)
        {
            Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(),
                new PenzFelhasznalasReport.PenzFelhParameters(TextBoxYear.Text, ModulID));

            PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/WinIKSZ_Szoc/report/PenzFelhasznalasHaviReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

    }
}
