/*
 * Code-behind for a master–detail record page built on the WebIKSZ master page and its
 * MasterControl. Page_Load runs on every request: it sets up the filtered grid, fills the
 * dropdowns on the first request, and attaches the page's handlers to the master control's buttons
 * and the embedded user controls. Loading and saving share one pattern. createUserControls
 * temporarily moves the controls of several sub-panels into PanelAdatok, the MasterControl reads
 * or writes that panel, and removeUserControls moves them back. Saving stores a request record
 * through MyUgyAdatFej first, so its ID is saved with the main record, and a successful post also
 * inserts an event row.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.GyamHivatal.Common.GyHivCommon;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class UtoGGondozas : Page
    {
        /// <summary>
        /// Both master references are reassigned in Page_Load on every request, and every handler
        /// below depends on them being set first.
        /// </summary>
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        /// <summary>
        /// Returns the ID of the row currently selected in the master control; getIntezkedesKod
        /// below returns 0 unconditionally.
        /// </summary>
        public string getID() { return MyMasterControl.getSelectedID(); }
        public int getIntezkedesKod() { return 0; }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack) 
            { 
                // On the first request the grid captions are set both before and after the filter
                // initialisation below.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                setGridMegnevezesek(GridViewData);
            }

            // Runs on postbacks too and receives IsPostBack, binding the grid and filter to the
            // "GyHivUtoGGondozasMain" query keyed on "Q.ID".
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivUtoGGondozasMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (!IsPostBack)
            {
                setGridMegnevezesek(GridViewData);

                // The dropdown lists are filled only on the first request; later postbacks rely on
                // what the controls keep between requests.
                InputDropDownJogcim_.loadFromArrayAktiv(ListaData.UtoGGondozas.Jogcim);

                InputDropDownMegszTipusa.loadFromArray(ListaData.UtoGGondozas.MegszunesOpcio, false);
                InputDropDownMegszOka1.loadFromArray(ListaData.UtoGGondozas.MegszunesOka, false);
                InputDropDownMegszOka2.loadFromArray(ListaData.UtoGGondozas.MegszuntetesOka, false);
                
                InputDropDownUgyfelTip.loadFromArray(ListaData.UtoGGondozas.Jogallas, false);
                InputDropDownMukodteto.loadFromArrayAktiv(ListaData.UtoGGondozas.Mukodteto);
                // A single fixed option whose value "A" is the case that OnUgyfelTip uses to show
                // this dropdown.
                InputDropDownSimpleMukodteto2.loadFromArray(new string[,] { { "Lakóhelye szerinti gyermekjóléti szolgálat", "A" } }, false); 

            }

            // ASP.NET does not keep event subscriptions across postbacks, so every handler is
            // attached again on each request. Each disable call comes directly before the page
            // attaches its own handler to the same master control element.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            MyUgyAdatFej.KerelemInit(this.Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { Adatok1Panel, MyHatarozatAdatai.AdatPanel, MyMegszAdatai.AdatPanel });
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange); // a panelek megjelenítését vezérli, ezért a panelek beskálázása után kell regisztrálni!
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange); // a panelek megjelenítését vezérli, ezért a panelek beskálázása után kell regisztrálni!

            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false);
            MyApaAdatok.init(this.Page, PanelAdatok, null, false);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // Ügyfél adatok inicializálása
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok);
            MyUgyfelAdatok.GetPopup.ButtonOK.Click += new ImageClickEventHandler(OnUgyfelBrowse); // az ügyfél adatok betöltése után regisztrálni kell!
            MyUgyfelAdatok.GetBrowseButton.getImageButtonDelete().Click += new System.Web.UI.ImageClickEventHandler(OnUgyfelDelete);

            // The period calculation link raises OnIdoszakClick, which is enabled or disabled by
            // OnJogcimChange.
            ILBCalcIdoszak.setEvent(OnIdoszakClick);

            InputDropDownMegszTipusa.GetControl.SelectedIndexChanged += OnMegszTipusaChange;
            InputDropDownJogcim_.GetControl.SelectedIndexChanged += OnJogcimChange;
            InputDropDownUgyfelTip.GetControl.SelectedIndexChanged += OnUgyfelTip;

            // Grid colouring is hooked to the master control's events and to row binding, and is
            // also applied once immediately.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);
            GridViewData.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);
            szinez(null, null);

            // When the page opens modally in edit-first mode, the first request loads the selected
            // record at once by calling OnSelect with null arguments.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }
        }

        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The sibling check is shown only when PUB_TOBBGYERMEK is set and the post button is
            // visible. Selecting no client clears the check; selecting a client fills it from the
            // client ID, the master table name and the case number.
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (MyUgyfelAdatok.IsNull)
                MyTesokCheck.clear();
            else
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam);
        }

        private void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }

        private void OnMegszTipusaChange(object sender, EventArgs e)
        {
            // Type "A" shows the first reason list and "B" the second; any other value, including
            // an empty one, hides both.
            InputDropDownMegszOka1.Visible = InputDropDownMegszTipusa.Value.Equals("A");
            InputDropDownMegszOka2.Visible = InputDropDownMegszTipusa.Value.Equals("B");
        }

        private void OnJogcimChange(object sender, EventArgs e)
        {
            // The period can be calculated only once a Jogcim is chosen, because OnIdoszakClick
            // branches on its value.
            ILBCalcIdoszak.setEnabled(!InputDropDownJogcim_.IsEmpty);
            InputDropDownMegszTipusa.Focus();
        }
        private void OnUgyfelTip(object sender, EventArgs e)
        {
            // Same pattern as the termination type: "A" shows the fixed single-option dropdown,
            // "B" the full list, and anything else hides both.
            InputDropDownSimpleMukodteto2.Visible = InputDropDownUgyfelTip.Value.Equals("A");
            InputDropDownMukodteto.Visible = InputDropDownUgyfelTip.Value.Equals("B");
            // Any exception thrown while focusing the mother's residence field is swallowed, so
            // this handler never fails because of focus.
            try
            {
                MyAnyaAdatok.AnyaLakohely.Focus();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Az időszak kiszámolása a már felvett nevelésbe vételből vagy otthonteremtési támogatásból
        /// </summary>
        private void OnIdoszakClick(object sender, EventArgs e)
        {
            // The connection is passed unopened to DBFuncs.getValueFromSqlCon. When Jogcim is
            // neither "A" nor "B", nothing happens.
            using (SqlConnection sqlConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                // Jogcim "A": the start is the day after the latest MegszJogero recorded for the
                // client, so a MegszJogero of day D gives a start of D+1.
                if (InputDropDownJogcim_.Value.Equals("A"))
                {
                    // utógondozás
                    string sql = @"
                    select top 1 DATEADD(dd,1, MegszJogero) 
                    from GyHivNevelesbeVettMain 
                    where UgyfelID={0}
                    order by MegszJogero desc
                    ";
                    try
                    {
                        // An empty or non-numeric client ID (int.Parse), an empty result ([0][0])
                        // or a query error all go to the catch. It shows the message and returns
                        // before the end date is touched. A null MegszJogero produces DBNull,
                        // whose ToString is an empty start text.
                        InputDateKezdete_.Text = DBFuncs.getValueFromSqlCon<System.Data.DataRowCollection>(sqlConnection, string.Format(sql, int.Parse(MyUgyfelAdatok.getID())))[0][0].ToString();
                    }
                    catch (Exception)
                    {
                        InputDropDownMegszTipusa.GetControl.Focus();
                        this.MSGIdoszak.myInitPage("Nincs felvéve nevelésbe vétel.","450");
                        return;
                    }

                    // The end date is the result of dbo.MinDate on the day after the start text
                    // and the client's NagykoruvaValas, falling back to birth date plus 18 years.
                    // The start text is inserted as a SQL literal, so it must be in a format SQL
                    // Server can parse.
                    string sql2 = @"
                    select dbo.MinDate(
                      DATEADD(dd,1,'{1}')
                      ,
                      (select top 1 isnull(NagykoruvaValas, DATEADD(yy, 18, szulido)) from SzeUgyfel where UgyfelID={0})
                    )
                    ";
                    try
                    {
                        // A failure here is ignored: the end date keeps its previous value and the
                        // completion message is still shown.
                        InputDateVege_.Text = DBFuncs.getValueFromSqlCon<System.Data.DataRowCollection>(sqlConnection, string.Format(sql2, int.Parse(MyUgyfelAdatok.getID()), InputDateKezdete_.Text))[0][0].ToString();
                    }
                    catch (Exception)
                    {
                    }
                    InputDropDownMegszTipusa.GetControl.Focus();
                    this.MSGIdoszak.myInitPage("Az időszak számítása kész.", "450");

                }
                else if (InputDropDownJogcim_.Value.Equals("B"))
                {
                    // otthonteremtési támogatás
                    string sql = @"select top 1 FolyositasDatum, isnull(Megsz_HatJogero, MegszunesDatuma) MegszunesDatuma
                        from EllFelvetel
                        where UgyfelID={0} and EllFormaID in ({1})
                        order by FolyositasDatum desc";

                    try
                    {
                        // Jogcim "B": takes the latest EllFelvetel row whose form ID is in
                        // IDS_OTTHONTERTAM_P. Start is FolyositasDatum; end is Megsz_HatJogero, or
                        // MegszunesDatuma when that is null.
                        System.Data.DataRowCollection dataRowCollection = DBFuncs.getValueFromSqlCon<System.Data.DataRowCollection>(sqlConnection, string.Format(sql, int.Parse(MyUgyfelAdatok.getID()), EllformaConst.IDS_OTTHONTERTAM_P));
                        InputDateKezdete_.Text = dataRowCollection[0]["FolyositasDatum"].ToString();
                        InputDateVege_.Text = dataRowCollection[0]["MegszunesDatuma"].ToString();
                    }
                    catch (Exception)
                    {
                        InputDropDownMegszTipusa.GetControl.Focus();
                        this.MSGIdoszak.myInitPage("Nem található otthonteremtési támogatás.","450");
                        return;
                    }

                }
            }
        }

        /// <summary>
        /// Changing the procedure state and changing the started flag both only re-evaluate panel
        /// visibility.
        /// </summary>
        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }


        private void OnBackCancel(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Cancel, back and return close the window only when the page was opened in edit-first
            // mode; otherwise the master control's own behaviour applies.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnNew(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Removing the key makes the next OnPost start with an empty request ID, so a fresh
            // request is created.
            ViewState.Remove("UjKerelemID");
            // Re-running the change handlers brings the dependent dropdowns' visibility in line
            // with the reset values.
            OnMegszTipusaChange(null, null);
            OnUgyfelTip(null, null);
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();

            using (SqlConnection SqlConn = new SqlConnection())
            {
                SqlConn.ConnectionString = Fuggvenyek.ConnS_Func_Ret().ToString();
                if (!SqlConn.State.Equals(System.Data.ConnectionState.Open))
                {
                    SqlConn.Open();
                }
                // Reloads the client block from the ID currently held in TextBoxDBUgyfelID.
                MyUgyfelAdatok.loadFromTextBoxDB(SqlConn);
            }

            // Only Adatok1Panel is cleared here; the user control panels were reset by their own
            // reset calls above.
            TempTables.clearPanelsContent(new Panel[] { Adatok1Panel });
            PanelVisibilities();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            MyUgyAdatFej.FocusFirst();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            // The sub-panel controls must be inside PanelAdatok when SelectedIndex fills it;
            // otherwise their fields would not be loaded.
            createUserControls();

            using (SqlConnection SqlConn = new SqlConnection
                (Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConn.State.Equals(System.Data.ConnectionState.Open))
                {
                    SqlConn.Open();
                }
                MyMasterControl.SelectedIndex(SqlConn, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(SqlConn);

                // TextBoxDBKerelemID has just been filled by SelectedIndex, so the request header
                // loads for the selected record.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, SqlConn);
            }

            // true keeps the loaded values when the controls are moved back; OnEdit and OnPost
            // pass false.
            removeUserControls(true);
            MyUgyAdatFej.refresh();
            szinez(null, null);
            OnMegszTipusaChange(null, null);
            OnUgyfelTip(null, null);
            PanelVisibilities();
            MyUgyAdatFej.FocusFirst();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        private void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Writes the chosen client into TextBoxDBUgyfelID before the master control reads
            // PanelAdatok.
            MyUgyfelAdatok.saveToTextBoxDB();
            using (var connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                connection.Open();
                // The request is saved before the record, and its returned ID is put into
                // TextBoxDBKerelemID so Edit stores it with the record.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, connection);
                MyUgyAdatFej.refresh();

                createUserControls();
                MyMasterControl.Edit(connection, true);
                removeUserControls(false);
            }
            // In edit-first mode the window closes only when the save reported no error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            MyUgyfelAdatok.saveToTextBoxDB();
            using (var connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                connection.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, connection);
                // If the post below fails and the user posts again, this stored ID is passed back
                // to saveKerelem instead of an empty one.
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;

                createUserControls();
                MyMasterControl.Post(connection);
                removeUserControls(false);

                // Sibling propagation runs only when the check holds entries, and uses the newly
                // posted record's ID as its source.
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(connection, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, MyMasterControl, false);
                }

            }
            // After a failed post, both the event insert and the window close are skipped.
            if (MyMasterControl.IsPostError)
                return;

            // esemény
            DBFuncs.execSql(string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "UtoGondID"));

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }

        }
        
        // a lekérdezések mentésénél szükséges, 2 metódusból hivatkoznak rájuk
        public void createUserControls()
        {
            // The three user control panels are copied with true and Adatok1Panel with false. The
            // out lists are stored in fields so removeUserControls can undo the move.
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);

            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
        }

        /// <summary>
        /// Must follow createUserControls within the same request: the From/To fields start null on
        /// each new page instance and are filled only there.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);

            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
        }
        /// <summary>
        /// Paired lists for each moved panel, written by createUserControls and read by
        /// removeUserControls.
        /// </summary>
        private List<System.Web.UI.Control> FromMyHat = null;
        private List<System.Web.UI.Control> ToMyHat = null;

        private List<System.Web.UI.Control> FromMyUgy = null;
        private List<System.Web.UI.Control> ToMyUgy = null;

        private List<System.Web.UI.Control> FromMyMegsz = null;
        private List<System.Web.UI.Control> ToMyMegsz = null;

        private List<System.Web.UI.Control> FromAdatok1 = null;
        private List<System.Web.UI.Control> ToAdatok1 = null;

        public void szinez(object sender, EventArgs e)
        {
            // Colours the whole grid, while the RowDataBound handler below colours each row as it
            // is bound.
            GyHivCommon.szinezes(GridViewData);
        }

        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        #region Panelek elhelyezése

        /// <summary>
        /// A MyUgyAdatFej ügykezelési fejlec panelek megjelenítése
        /// </summary>
        public void PanelVisibilities()
        {
            // Shows or hides the decision, termination and Adatok1 panels according to the state
            // of MyUgyAdatFej.
            setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adatok1Panel);
        }

        private void ElhelyezesVisibilities()
        {
        }

        #endregion Panelek elhelyezése

    }
}
