/*
 * Manages the CimTelepules table of settlements and postal codes through the shared master grid
 * and detail panel. On the first load it hides or shows the PTELL columns and controls. It also
 * adds the PugyShortName column to the table when that column is missing. Each select, new, edit
 * and post handler opens its own connection and passes it to the master control. Posting is
 * refused when the same settlement name and postal code pair already exists. A new record defaults
 * to the country found by name, with a fixed ID as fallback. The settlement name can be typed only
 * in the response to New.
 */
using System;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class CimTelepules : System.Web.UI.Page
    {
        /// <summary>
        /// Fallback country ID, used by onNew only when the lookup by HUNGARY finds no row.
        /// </summary>
        private static readonly string ID_HUNGARY = "163";
        private static readonly string HUNGARY = "Magyarország";
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // For two specific full names the master page is maximised; a null name is turned into
            // "" so Equals is never called on null.
            if ((MyMasterPage.getUserFullName() ?? "").Equals("Minta Béla") || (MyMasterPage.getUserFullName() ?? "").Equals("Teszt Anna"))
            {
                MyMasterPage.MyMaster.Maximalize = true;
            }

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                SzukitoControlMaster.Grid.SetColumnVisible(Fuggvenyek.isPTELLVisible(), "CHPTellKodID", "CHPTellIrszamKodID");
                Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(), PopupPtellIrszam, InputPairsButtonPTellKodID, InputPairsButtonPTellIrszamKodID);
            }

            if (!IsPostBack)
            {
                using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        Conn.Open();
                    }

                    // The schema change can be repeated safely: the column is added only when
                    // fieldExists returns 0, so later first loads leave the table unchanged.
                    string sqlstr = "IF (dbo.fieldExists('CimTelepules','PugyShortName'))=0 " +
                                    "BEGIN " +
                                    "ALTER TABLE [dbo].[CimTelepules] ADD [PugyShortName] varchar(24) NULL " +
                                    "END;";

                    Fuggvenyek.DBFuncs.execSqlcon(Conn, sqlstr);
                }
            }

            MyFokaKod.FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.Iranyitoszam;
            MyFokaKod.SaveInputControl = InputTextSimpleFSZH_ID;
            MyFokaKod.MasterPanels = new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() };
            MyFokaKod.init(MyMasterPage);
            SzukitoControlMaster.Grid.SetColumnVisible(kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(this.Page) || MyMasterPage.IsAdmin, "CHFSZH_ID");

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok
                                                   , "CimTelepules", "T.TelepulesID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Each default master-control handler is disabled before the page's own handler is
            // attached, so select, new, post and edit run through this page.
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            MyMasterControl.disableNewHandler();
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(onNew);

            MyMasterControl.disablePostHandler();

            MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(OnPost);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(OnEdit);


            ((TextBox)InputTextTelepulesNev.GetTextBoxDB).TextChanged += OnTelepulesNevChange;
            PopupPtellTelepules.myInit(InputPairsButtonPTellKodID.GetButton, "PTell_Kodtabla", InputPairsButtonPTellKodID.GetPairs, "ID"
                              , new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            PopupPtellIrszam.myInit(InputPairsButtonPTellIrszamKodID.GetButton, "PTell_Kodtabla", InputPairsButtonPTellIrszamKodID.GetPairs, "ID"
                              , new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // Runs on every load, before any click handler. The name stays editable only in the
            // response in which onNew sets ReadOnly to false; any later postback locks it again.
            InputTextTelepulesNev.ReadOnly = true;
        }
        void OnTelepulesNevChange(object sender, EventArgs e)
        {
            // Fires on a postback after the name text changes and capitalises its words in place.
            InputTextTelepulesNev.CapitalizeWords();
        }

        void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Conn.Open();
                // FOKA data is saved before the edit, so the master control writes it with the
                // rest of the record.
                MyFokaKod.SaveData();
                MyMasterControl.Edit(Conn, true, panels: new Panel[] { PanelAdatok });
            }
        }

        void OnSelect(object sender, EventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Conn.Open();
                MyMasterControl.SelectedIndex(Conn, new Panel[] { PanelAdatok });
                // The FOKA data is loaded after the master control has moved to the newly selected
                // row.
                MyFokaKod.LoadData();
            }
        }

        void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Conn.Open();
                // Apostrophes are doubled for the SQL literal, for example O'Hara becomes
                // 'O''Hara'. A null text becomes "". The match is an exact name and postal code
                // pair.
                System.Data.DataRowCollection dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataRowCollection>(Conn, string.Format("select 1 from cimtelepules where TelepulesNev='{0}' and IrSzam='{1}'", (((TextBox)InputTextTelepulesNev.GetTextBoxDB).Text ?? "").Replace("'", "''"), (((TextBox)InputTextIrszam.GetTextBoxDB).Text ?? "").Replace("'", "''")));
                if (dr != null && dr.Count > 0)
                {
                    // Returns before Post, so the duplicate record is never saved; disposing the
                    // connection still happens through using.
                    MyMasterPage.setLBLMessage("Már van ilyen település az adatbázisban !");
                    return;
                }
                MyMasterControl.Post(Conn, true, false, panels: new Panel[] { PanelAdatok });
            }
        }

        public void onNew(object sender, System.EventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection Conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Conn.Open();
                // Matches the country name while ignoring case and surrounding spaces, so a stored
                // value with different case or padding still matches.
                string sqlstr = "SELECT TOP 1 OrszagID FROM CimOrszag WHERE UPPER(LTRIM(rtrim(OrszagNev)))=UPPER(LTRIM(rtrim('" + HUNGARY + "')))";
                System.Nullable<int> OrszagID = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Nullable<int>>(Conn, sqlstr, null, "OrszagID");
                if (!OrszagID.HasValue)
                {
                    DropDownListOrszagID.SelectedValue = ID_HUNGARY;
                }
                else
                {
                    DropDownListOrszagID.SelectedValue = OrszagID.ToString();
                }
                // The order matters: FOKA data is cleared and the master control enters new mode
                // before the name field is emptied and unlocked.
                MyFokaKod.ResetData();
                MyMasterControl.New();
                InputTextTelepulesNev.reset();
                InputTextTelepulesNev.ReadOnly = false;
            }
        }
    }
}
