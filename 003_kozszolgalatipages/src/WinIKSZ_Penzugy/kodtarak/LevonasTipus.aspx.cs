/*
 * Maintains the LevonasJogcim code table of deduction types in a master grid with a detail panel,
 * and fills its dropdowns from a fixed array and two lookup tables on the first load only.
 * Page_Load reads the database type from the master page and passes it to the grid's data source.
 * When that type is "1" it also hides the edit and delete buttons. The page re-attaches its own
 * new, post, edit, select and apply handlers on every request. Post and edit first pass through
 * checkPost, which rejects a record that has both an amount and a percentage. The apply button
 * copies the selected legal entity and its transfer type onto matching PugyLevonas rows while the
 * record is saved.
 */
using System;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.kodtarak
{
    public partial class LevonasTipus : System.Web.UI.Page
    {
        /// <summary>
        /// Pairs of display text and value for the KSH dropdown; the first row is a blank choice
        /// whose value is an empty string, so the field can be left unset.
        /// </summary>
        private static readonly string[,] KshBesorolas = new string[,]{ {" ", "" },
                                                                        {"víz és csatornahasználati díj", "4"},
                                                                        {"gázfogyasztási díj", "5"},
                                                                        {"áramhasználati díj", "6"},
                                                                        {"szemétszállítási díj", "7"},
                                                                        {"távhőszolgáltatási díj", "8"},
                                                                        {"közösköltség", "9"},
                                                                        {"lakbér/albérleti díj", "10"},
                                                                        {"lakáscélú pénzintézeti kölcsön törlesztőrészletéhez", "11" },
                                                                        {"tüzelőanyag", "12"}
                                                                    };
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private string adatbazis_tipusa;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;

            MyMasterControl = MyMasterPage.getMasterControl();
            // Kept as a string: it is compared with "1" below, copied into a select parameter and
            // written into the DBTipus field of new records.
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();
            // Set on every request, before the grid is initialised below, so the grid's select
            // query always receives the current database type.
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;
            
            if (adatbazis_tipusa == "1")
            {
                // Both buttons are hidden by a single chained assignment when the database type is
                // "1"; for any other type they keep their default visibility.
                MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonDeleteVisible = false;
            }
            
            
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // The dropdown contents are loaded only on the first request, so a postback does
                // not reset the user's current selection.
                InputDropDownKshStatID.loadFromArray(KshBesorolas, false, "");
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }
                    dataSourceCharge(con);
                }
            }
            
            // Gives the grid, detail panel and return button the table name and key column, so the
            // master control knows which LevonasJogcim row is selected.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok
                                                    , "LevonasJogcim", "LevonasJogcimID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // ASP.NET keeps no event subscriptions between requests, so every handler is attached
            // again on each load, including postbacks.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(this.MasterSelectedIndexChanged);
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(onNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(onpost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(onedit);
            Buttonalkalmaz.Click += Buttonalkalmaz_Click;
            
            Control_Functions.setPanelAdatokWidth(PanelAdatok);
            // Lets the user pick the target legal entity from a popup over JogiSzemely; the choice
            // goes into the same dropdown that Buttonalkalmaz_Click reads.
            PopupJogiSzemely.myInitD2(BrowseButtonJogiSzemely, "JogiSzemely", InputDropDownCelJogiSzemelyID
                                     , "SELECT [JogiSzemelyID], [Nev] FROM [JogiSzemely]", "CelJogiSzemelyID"
                                     , new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupPtellKodtar.myInit(InputPairsButtonPTellKodID.GetButton, "PTell_Kodtabla", InputPairsButtonPTellKodID.GetPairs, "ID"
                                   , new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
        }

        public void MasterSelectedIndexChanged(object sender, EventArgs e)
        {
            // An existing deduction type is selected, so its name is locked and the apply button
            // is offered; onNew reverses both settings.
            InputTextLevonasJogcim.Enabled = false;
            LabelAlkalmaz.Visible = Buttonalkalmaz.Visible = true;
        }

        protected void onNew(object sender, System.EventArgs e)
        {
            InputTextLevonasJogcim.Enabled = CheckBoxAktiv.Checked = true;
            LabelAlkalmaz.Visible = Buttonalkalmaz.Visible = false;
            // A new record is stamped with the current database type, so the row is saved under
            // the type the grid is filtered by.
            InputTextSimpleDBTipus.Text = adatbazis_tipusa;
        }

        protected void onpost(object sender, System.EventArgs e)
        {
            if(checkPost())
                MyMasterControl.Post(true, false);
        }
        protected void onedit(object sender, System.EventArgs e)
        {
            if (checkPost())
                MyMasterControl.Edit(true);
        }

        /// <summary>
        /// Amount and percentage exclude each other. For example, amount "1000" with percentage "5"
        /// shows the message and blocks saving, while "1000" with an empty percentage passes. Any
        /// non-empty text counts, even a single space.
        /// </summary>
        private bool checkPost()
        {
            if(InputTextSimpleOsszeg.Text != "" && InputTextSimpleSzazalek.Text != "")
            {
                MessageControlMertek.myInitPage(false, "Nem adható meg mindkét mérték", hossz: "640");
                return false;
            }
            return true;
        }

        private void Buttonalkalmaz_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                int celJogiSzemelyID;
                // Does nothing unless a target entity is chosen and its value parses as an int.
                // For example, the blank first item gives no ID, so no update is run.
                if (InputDropDownCelJogiSzemelyID.Value != null && int.TryParse(InputDropDownCelJogiSzemelyID.Value.ToString(), out celJogiSzemelyID))
                {
                    string sqlstr = "SELECT J.PugyUtalasTipusID FROM JogiSzemely J WHERE J.JogiSzemelyID=" + celJogiSzemelyID;
                    using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(System.Data.ConnectionState.Open))
                        {
                            con.Open();
                        }
                        // The transfer type of the chosen entity; when the entity has none,
                        // nothing further happens.
                        int? PugyUtalasTipusID = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, sqlstr, null, "PugyUtalasTipusID");
                        if (PugyUtalasTipusID.HasValue)
                        {

                            // Parsed from the grid's SelectedValue; this throws if no row is
                            // selected, and the catch below shows the exception on the master
                            // page.
                            int LevonasJogcimId = int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString());
                            // The UPDATE is applied only to deductions of this type that are still
                            // open: a NULL LevonasVege is read as far in the future. It is also
                            // limited to records matched by the EllFelvetel subquery.
                            string where = string.Format("UPDATE PugyLevonas SET CelJogiSzemelyID={0}, PugyUtalasTipusID={1}\r\n" +
                                                "WHERE LevonasJogcimID={2} AND ISNULL(LevonasVege,'2999.12.31')>GETDATE()\r\n" +
                                                "  AND FelvetelID IN (SELECT F.FelvetelID FROM EllFelvetel F WHERE F.Megszunt<>1 or ISNULL(F.MegszunesDatuma,'2999.12.31')>GETDATE())", celJogiSzemelyID, PugyUtalasTipusID.ToString(), MyMasterControl.getSelectedIDInt32());

                            // The extra UPDATE runs together with the save of the LevonasJogcim
                            // row only while the back button is visible; otherwise the click
                            // changes nothing.
                            if (MyMasterControl.getBackButton().Visible)
                            {
                                DataBase_Func.UpdateDBPluss(con, LevonasJogcimId, "LevonasJogcim", "LevonasJogcimID", new string[] { where } , getPersId: pages.Szoc.WinIKSZ.TextAdminStatic(this.Page), panels: new System.Web.UI.WebControls.Panel[] { PanelAdatok });
                                // After saving, the edit state is closed and the master control's
                                // buttons are reset to match the new state.
                                MyMasterControl.Edit(false);
                                MyMasterControl.addEventVisibleOnState();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
        }

        /// <summary>
        /// Expects an already opened connection; Page_Load calls this only on the first request.
        /// Both lists are ordered by name.
        /// </summary>
        private void dataSourceCharge(System.Data.SqlClient.SqlConnection con)
        {
            System.Data.DataTable dtJogiSzemely = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT Nev,JogiSzemelyID FROM JogiSzemely ORDER BY Nev");
            InputDropDownCelJogiSzemelyID.loadFromDataTable(dtJogiSzemely, true, "");

            System.Data.DataTable dtLevonasCsoport = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, string.Format("SELECT LevonasCsoport,LevonasCsoportID FROM LevonasCsoport ORDER BY LevonasCsoport"));
            InputDropDownLevonasCsoportID.loadFromDataTable(dtLevonasCsoport, true, "");
        }
    }
}
