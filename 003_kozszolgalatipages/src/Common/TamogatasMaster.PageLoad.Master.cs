/*
 * Handles the page lifecycle and record actions of the grant master page. Page_Init stores the
 * master page, its master control, ModulID and DBTipus, which every later handler relies on, so it
 * must run first. Page_Load re-attaches the grid, button, checkbox and popup handlers on every
 * request and adds the extra toolbar buttons, and Page_LoadComplete picks the date labels from the
 * issue date. OnDelete removes the grant, its request and then its income rows, and AfterPost
 * writes surcharge or repayment items, gated by a module parameter. The copy handler carries
 * chosen form values and the latest temp-grid rows into a fresh new record.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using AjaxControlToolkit;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using kozszolgalati.pages.Common;
using System.ServiceModel.Channels;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Receives an open connection, the grant ID and whether the record was inserted. It does
        /// nothing unless the EllFelvetel parameter for the current module, read with the
        /// Visszafizetendo key, is true. After an insert it runs the surcharge procedure. After an
        /// update it copies unpaid items into ELL_Visszafizetendo, but only if the grant's legal
        /// basis is marked repayable.
        /// </summary>
        private void AfterPost(SqlConnection con, string FelvetelID, bool insert)
        {
            // The parameter is resolved per page and per module ID, so the same code can be on in
            // one module and off in another.
            if (kozszolgalati.Classes.ServerVariables.Store.getLocalParamsWithPars<bool>(this.Page, "EllFelvetel", WebIKSZ.getModulIDStat().ToString(), new[] { "Visszafizetendo" }))
            {
                // Both guards run before the ID is interpolated into SQL text, so any value that
                // is empty or not an integer ends the method with no database call.
                if (string.IsNullOrEmpty(FelvetelID))
                    return;
                if (!int.TryParse(FelvetelID, out _))
                    return;


                // The pattern matches only when insert is true, because FelvetelID is already
                // known to be non-null here; r is then the grant ID and the else branch handles
                // updates.
                if ((insert ? FelvetelID : null) is string r)//meghívjuk pénzügyi potlék képzését
                {
                    // The null-conditional makes a missing table compare as null > 0, which is
                    // false, so the procedure runs only when the financial temp grid holds at
                    // least one row.
                    if (TempControlPenzugy.getDataTable()?.Rows.Count > 0)
                    {
                        string query = //Pénzügyi tételek növelése ha visszafizetendő.
                            $"EXEC Ellfelvetel_InsTrig_Potlek {r}";
                        DBFuncs.execSqlcon(con, query, this.Page);
                    }
                }
                else //Ha visszafizetendős,csak akkor írjuk bele az esedékes összegeket.
                {
                    // The repayable flag comes from the grant's legal basis in EllJogcim, found
                    // through the JogcimID stored on the EllFelvetel row.
                    string querry1 =
                        $"SELECT Visszafizetendo FROM EllJogcim WHERE JogcimID IN (SELECT JogcimID FROM EllFelvetel WHERE FelvetelID={FelvetelID})";
                    var helper1 = DBFuncs.getValueFromSqlCon<DataRow>(con, querry1, null, null);
                    // A null row, meaning no matching legal basis, skips the insert.
                    if (helper1 != null)
                        if (Convert.ToBoolean(helper1["Visszafizetendo"]))
                        {
                            // Copies every unpaid financial item (Fizetve='N') of this grant as
                            // type 'D'. Year and month are split out of EsedekesDatum. Example: a
                            // due date of 2019-03-15 gives EV=2019 and Honap=3. Items already
                            // recorded for the same grant, year, month and PugyID are skipped.
                            string query = //Pénzügyi tételek növelése ha visszafizetendő.
                                $"INSERT INTO ELL_Visszafizetendo (FelvetelID,EV,Honap,Osszeg,Tipus,PugyID) SELECT {FelvetelID} AS FelvetelID,YEAR(EsedekesDatum) AS EV,MONTH(EsedekesDatum) AS Honap,UtalasOsszeg AS Osszeg,'D',PugyID FROM PugyPenzugy WHERE Fizetve='N' AND FelvetelID={FelvetelID}" +
                                " AND NOT EXISTS (SELECT 1 FROM ELL_Visszafizetendo v WHERE v.FelvetelID=PugyPenzugy.FelvetelID AND v.Tipus='D' AND v.EV=YEAR(PugyPenzugy.EsedekesDatum) AND v.Honap=MONTH(PugyPenzugy.EsedekesDatum) AND v.PugyID=PugyPenzugy.PugyID)";
                            //A Felvetel ID-hoz beírjuk a visszafizetendő tételeket
                            DBFuncs.execSqlcon(con, query, null, CommandType.Text);
                        }
                }
            }
        }

        /// <summary>
        /// Deletes the selected grant and its request in one SQL batch, then calls the master
        /// control's Delete, and only after both succeed removes the grant's income items on the
        /// same connection.
        /// </summary>
        protected void OnDelete(object sender, ImageClickEventArgs e)
        {
            string FelvetelID = this.FelvetelID;
            bool deleted = false;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                    con.Open();
                try
                {                    
                    // Both IDs go through int.Parse inside the try, so a missing or non-numeric ID
                    // throws and is handled by the catch below like a failed delete, leaving
                    // deleted false.
                    DataBase_Func.DeleteDBPluss(con, $"DELETE EllFelvetel WHERE FelvetelID={int.Parse(FelvetelID)}; DELETE EllKerelem WHERE KerelemID={int.Parse(KerelemID)};", null, false);
                    MyMasterControl.Delete();
                    deleted = true;
                }
                catch (Exception ex)
                {
                    // The fixed message about paid items appears only when the exception text
                    // lacks Exceptions.trigger_key; an exception whose text has the key is
                    // swallowed with no message.
                    if (!ex.Message.Contains(Exceptions.trigger_key))
                    {
                        MyMasterPage.setLBLMessage("Olyan támogatást, melyre kifizetett tétel van nem lehet törölni!", false);
                    }
                }


                    // The income cleanup runs only when the delete above succeeded. Only admins see
                    // its error text.
                    if (deleted && FelvetelID is string id) //torold a penzugyi tetelt
                    try
                    {
                        SzamolFhtControl.DeleteIncome(con, this.Page, FelvetelID);
                    }
                    catch (Exception ex)
                    {
                        if (MyMasterPage.IsAdmin)
                            MyMasterPage.setLBLMessage(ex.Message,false);
                    }
            }
        }


        /// <summary>
        /// Starts a new grant prefilled from the one on screen. The form type, legal basis, dates,
        /// clerk and transfer type are read before the reset and written back after it. Copies of
        /// the prescription and deduction temp grids are reset to FelvetelID 0 so they belong to no
        /// saved grant.
        /// </summary>
        [Obsolete("Nem elég, hogy új, vagy módosító, az is kell, hogy a támogatás új e")]
        protected void TamogatasoCopy_Click(object sender, ImageClickEventArgs e)
        {
            var EllFormaID = EllatasJogcim1.getEllFormaID();
            var JogcimID = EllatasJogcim1.getJogcimID();
            var FelvetelDatuma = ((TextBox)InputDateFelvetelDatuma.GetTextBoxDB).Text;
            var FolyositasDatuma = ((TextBox)InputDateFolyositasDatum.GetTextBoxDB).Text;
            var UgyintezoID = InputDropDownUgyintezoID.Value;
            var UtalasTipusID = InputDropDownUtalasTipusID.Value;
            // Working on a copy keeps the on-screen grid's own table untouched. The Select keeps
            // only rows whose EloirasDatum equals the table's maximum, so with dates 2020-01-01
            // and 2021-06-01 just the 2021 row survives, and rows that share the top date are all
            // kept.
            var Kerelem_Card = TempControlEloiras.getDataTable()?.Copy();
            if (Kerelem_Card != null && Kerelem_Card.Rows.Count > 0)
            {
                Kerelem_Card.UpdateColumn("FelvetelID", 0);
                Kerelem_Card = Kerelem_Card.Select("EloirasDatum = MAX(EloirasDatum)").CopyToDataTable();
            }
            var PugyLevonas = TempControlPugyLevonas.getDataTable()?.Copy();
            if (PugyLevonas != null && PugyLevonas.Rows.Count > 0)
            {
                PugyLevonas.UpdateColumn("FelvetelID", 0);
                PugyLevonas = PugyLevonas.Select("LevonasKezdete = MAX(LevonasKezdete)").CopyToDataTable();
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                // The reset, the session clearing and New must come after the values above are
                // captured and before they are restored, or the restore would be overwritten.
                OnNewReset(con);
                TabContainer2.ActiveTabIndex = 0;
                 MyMasterControl.freeSessions(MasterControl.STATE_CANCEL);
                this.Session[MyMasterControl.getSelectedIdName()] = null;
                this.Session[MyMasterControl.getRowSelectedIdName()] = null;
                // A szűrő aktív sora kikapcsolása
                MyMasterControl.setSelectedID(null);
                SzukitoControlMaster.Grid.SelectedIndex = -1;
                MyMasterControl.TempCancelClick();
                LiteralVedettKor.Text = "";
                MyMasterControl.New();
                ((PugyControl)PugyControlBase).setVisibleTempPenzugy();
                InputDropDownAllapot.Value = "E";
                ((TextBox)TextBoxDBEgyfojovPenznemID).Text = TextBoxDBPenznemID.Text = TextBoxDBFelvPenznemID.Text = TextBoxDBMegszPenznemID.Text = kozszolgalati.Classes.ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());
                setVisible(true);
                GraphicalCheckBoxMegszunt.Checked = 
                GraphicalCheckBoxFellebbezett.Checked = 
                false;
                // Empty IDs are passed as null so the legal-basis control starts without a
                // preselection instead of trying to match an empty value.
                EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), EllFormaID.Length > 0 ? EllFormaID : null, JogcimID.Length > 0 ? JogcimID : null, false);
                    
                // DropDownok 
                ((TextBox)InputDateFelvetelDatuma.GetTextBoxDB).Text = FelvetelDatuma;
                ((TextBox)InputDateFolyositasDatum.GetTextBoxDB).Text = FolyositasDatuma;
                InputDropDownUgyintezoID.Value = UgyintezoID;
                InputDropDownUtalasTipusID.Value = UtalasTipusID;
                // END	DropDownok 
                ((TextBox)TextBoxDBModulID).Text = MyMasterPage.getModulID().ToString();


                // Builds a manual temp-grid control on the given tab and loads the copied table
                // into it; the connection is captured from the enclosing using block.
                void CopytempControl(TabPanel tempTabPan, DataTable dt)
                {
                    var temncontrol = TempControl.TempControlGridInitManual(con, MyMasterPage, tempTabPan, null);
                    temncontrol.getTempControl().setDataTable(dt);
                }
                var eloirasControl = TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllEloiras, null);
                // The prescription grid is always set up, but copied rows are loaded into it only
                // when neither IsFhtOREgyt nor IsFhtLFT is true.
                if (!(IsFhtOREgyt || IsFhtLFT))
                    eloirasControl.getTempControl().setDataTable(Kerelem_Card);
                CopytempControl(TabPanelTempControlPugyLevonas, PugyLevonas);
            }   
        }

        /// <summary>
        /// Adds a tooltip for each status colour and replaces cell 2 with a link to the financial
        /// data. The link sets penzugyadatokFelvID in the current URL's query.
        /// </summary>
        protected void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows are left untouched; only data rows get the tooltip and
            // the link.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                int columnindex = 0;
                foreach (DataControlField field in SzukitoControlMaster.Grid.Columns)
                {
                    if (field is CommandField)
                    {
                        columnindex++;
                    }
                }
                // The as cast gives null when the first control in the URL column is not an Image,
                // and then no tooltip is set.
                Image image = e.Row.Cells[Extensions.GetColumnIndexByName(e.Row, "URL")].Controls[0] as Image;
                if (image != null)
                {
                    string url = image.ImageUrl;
                    // The checks are independent, so when an image URL contains several colour
                    // words the last matching one wins, RED overriding the others.
                    if (url.Contains("GRAY")) image.ToolTip = "Egyszeri";
                    if (url.Contains("GREEN")) image.ToolTip = "Szünetel";
                    if (url.Contains("PURPLE")) image.ToolTip = "Folyamatban";
                    if (url.Contains("RED")) image.ToolTip = "Megszünt";
                }

                // Other query parameters are kept and only this key is replaced or added. For a
                // URL ending in ?mod=5&penzugyadatokFelvID=3 and a row with FelvetelID 7, the link
                // becomes the same path with ?mod=5&penzugyadatokFelvID=7.
                var penzugyQuery = HttpUtility.ParseQueryString(this.Page.Request.Url.Query);
                penzugyQuery["penzugyadatokFelvID"] = DataBinder.Eval(e.Row.DataItem, "FelvetelID").ToString();
                // The whole href is attribute-encoded before being placed in the cell's raw HTML,
                // and the cell's previous text is discarded.
                e.Row.Cells[2].Text = "<a href='" + HttpUtility.HtmlAttributeEncode(this.Page.Request.Url.GetLeftPart(UriPartial.Path) + "?" +
                    penzugyQuery.ToString()) + "'><img src='../../../images_elemek/money_papir_png_32x20.png' title='Pénzügyi adatok megtekintése' /> </a> ";

            }
        }


        /// <summary>
        /// Uses the grid's edit command as a trigger to show the short financial data popup for the
        /// clicked row instead of entering edit mode.
        /// </summary>
        protected void GridViewData_RowEditing(Object sender, GridViewEditEventArgs e)
        {
            // Cancelling keeps the grid out of edit mode; the edit index is only used to select
            // the row.
            e.Cancel = true;

            SzukitoControlMaster.Grid.SelectedIndex = e.NewEditIndex;
            var Is = Extensions.SelectedRowCellsByName(SzukitoControlMaster.Grid, "FelvetelID").Length > 0;
            if (Is)
            {
                var FelvetelID = Extensions.SelectedRowCellsByName(SzukitoControlMaster.Grid, "FelvetelID");
                try
                {
                    // The parse result is discarded, so it acts as a check only: a non-numeric ID
                    // throws here, the empty catch swallows it and no popup opens.
                    int.Parse(FelvetelID);
                    PenzugyShortDatasControl.SetInit(FelvetelID);
                    PenzugyShortDatasControl.OpenPopup();
                }
                catch (Exception ex)
                { }

            }


        }


        /// <summary>
        /// Runs before Page_Load, so the fields set here are ready for every handler attached
        /// later.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // A master page has no LoadComplete event of its own: Page_LoadComplete runs on the page's.
            Page.LoadComplete += Page_LoadComplete;
            MyMasterPage = (WinIKSZ)this.Master;
            this.MyMasterControl = ((WinIKSZ)this.Master).getMasterControl();
            ModulID = ((WinIKSZ)this.Master).getModulID().ToString();
            DBTipus = ((WinIKSZ)this.Master).getDBTipus().ToString();
           
            // The data-source parameter defaults and the SQL rewrite are applied only on the first
            // request, not on postbacks.
            if (!IsPostBack)
            {
                SqlDataSource SourceMaster = this.dsMaster;

                SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = ModulID;
                SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = DBTipus;
                DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);
            }

        }

        /// <summary>
        /// Dynamically attached handlers are not kept between requests in Web Forms, so every
        /// subscription here is repeated on each request, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterControl.disableSelectHandler();
            SzukitoControlMaster.Grid.SelectedIndexChanged += SelectedIndexChanged;
            SzukitoControlMaster.Grid.RowDataBound += GridViewData_RowDataBound;
            SzukitoControlMaster.ButtonFindDelete.Click += SzukitoDelete_Click;


            // For New, Post, Edit and Delete, the master control's handler is disabled before this
            // page's own handler is attached to the same button; no disable call precedes
            // OnCancel.
            MyMasterControl.disableNewHandler();
            MyMasterControl.getNewButton().Click += OnNew;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += OnPost;


            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnUpdate;

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += OnDelete;

            MyMasterControl.getCancelButton().Click += OnCancel;

            // Row editing, and with it the financial popup, is wired only when the master control
            // is not modal.
            if (!MyMasterControl.isModal())
            {
                SzukitoControlMaster.Grid.RowEditing += GridViewData_RowEditing;
            }

            // AutoPostBack makes these dropdowns and checkboxes post back as soon as they change,
            // so their server handlers run immediately.
            InputDropDownAllapot.AutoPostBack = true;
            InputDropDownAllapot.GetControl.SelectedIndexChanged += OnChangedInputDropDownAllapot;

            InputDropDownUtalasTipusID.AutoPostBack = true;
            InputDropDownUtalasTipusID.GetControl.SelectedIndexChanged += OnChangedInputDropDownUtalasTipus;

            GraphicalCheckBoxMegszunt.AutoPostBack = true;
            GraphicalCheckBoxMegszunt.CheckedChanged += CheckBoxMegszunt_CheckedChanged;
            EllatasJogcim1.setJogcimSelectedIndexChangedEvent(JogcimSelectedIndexChanged);
            EgyFoJovControlMegall.ButtonShowEgyFoJov.Click += ButtonShowEgyFoJov_Click;
            PtellDataBAsic.CheckBoxZarasFelold.AutoPostBack = true;
            PtellDataBAsic.CheckBoxZarasFelold.CheckedChanged += CheckBoxZarasFelold_CheckedChanged;

            PtellDataBAsic.CheckBoxMigrNyilatkozat.AutoPostBack = true;
            PtellDataBAsic.CheckBoxMigrNyilatkozat.CheckedChanged += CheckBoxMigrNyilatkozat_CheckedChanged;

           

            // Each lookup popup is bound to a pairs input's button, a lookup name and a key
            // column, and the panels passed in are given to the popup together with it.
            PopupUgyfel.myInit(InputPairsButtonUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonUgyfelID.GetPairs, "u.Ugyfelid", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupUgyfel.ButtonOK.Click += BrowseButtonUgyfelClick;
            // Pár nyomógomb törlés eseményének kezelése 
            InputPairsButtonUgyfelID.ButtonDelete.Click += ButtonUgyfelDelete_Click;


            PopupFelUgyfel.myInit(InputPairsButtonPFelvUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonPFelvUgyfelID.GetPairs, "u.Ugyfelid", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupFelUgyfel.ButtonOK.Click += BrowseButtonFelvUgyfelClick;

            PopupPFelvJogiSzemelyID.myInit(InputPairsButtonPFelvJogiSzemelyID.GetButton, "JogiSzemely", InputPairsButtonPFelvJogiSzemelyID.GetPairs, "jsz.JogiSzemelyID", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupPFelvJogiSzemelyID.ButtonOK.Click += BrowseButtonFelvjogiSzClick;

            PopupKerelmezo.myInit(InputPairsButtonKerelmezoID.GetButton, "SzeUgyfel", InputPairsButtonKerelmezoID.GetPairs, "u.Ugyfelid", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupKerelmezo.ButtonOK.Click += BrowseButtonKerelmezoClick;


            PopupJogiKerelmezo.myInit(InputPairsButtonJogiSzemelyID.GetButton, "JogiSzemely", InputPairsButtonJogiSzemelyID.GetPairs, "jsz.JogiSzemelyID", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupJogiKerelmezo.ButtonOK.Click += BrowseButtonJogiKerelmezoClick;

            PopupApolt.myInit(InputPairsButtonApolt_ID.GetButton, "SzeUgyfel", InputPairsButtonApolt_ID.GetPairs, "u.Ugyfelid", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupApolt.ButtonOK.Click += BrowseButtonApoltClick;




            // This lookup fills a simple dropdown from a fixed SQL query over SzeRokoniAg, using
            // RokoniAgID as the key.
            PopupRokoniAg.myInitD2<InputDropDownSimple>(BrowseButtonRokoniAg, "SzeRokoniAg", InputDropDownRokoniAgID,"SELECT [ID], [MEGNEVEZES] FROM [SzeRokoniAg]", "RokoniAgID", new Panel[] { this.PanelAdatok });

            // No OK handler is attached to this search popup here.
            PopupUgyfelKeres.myInit(InputPairsButtonUgyfelKeres.GetButton, "SzeUgyfel", InputPairsButtonUgyfelKeres.GetPairs, "u.Ugyfelid", new Panel[] { this.PanelAdatok, MyMasterControl.getPanelBTN() });




            // The same save-and-print button is added twice, once beside the edit button and once
            // beside the post button. Both belong to the InsAlapData validation group and are
            // shown only when the page is not in read-only use.
            Control[] Dok1 = MyMasterControl.buttonAddfirst("BrowseIratminta", WinIKSZ.IMG_PRINT_28, "Mentés határozat nyomtatással");
            (Dok1[0] as ImageButton).ValidationGroup = "InsAlapData";
            ((ImageButton)Dok1[0]).Click += OnPrintIratminta;
            ((ImageButton)Dok1[0]).Click += MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(Dok1, MyMasterControl.getEditButton(), KSZH_Future.IsReadOnlyUse(this.Page) == false, true);

            Control[] Dok2 = MyMasterControl.buttonAddfirst("BrowseIratminta2", WinIKSZ.IMG_PRINT_28, "Mentés határozat nyomtatással");
            (Dok2[0] as ImageButton).ValidationGroup = "InsAlapData";
            ((ImageButton)Dok2[0]).Click += OnPrintIratminta;
            ((ImageButton)Dok2[0]).Click += MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(Dok2, MyMasterControl.getPostButton(), KSZH_Future.IsReadOnlyUse(this.Page) == false, true);

            // The registration-page button is shown even in read-only use, because its visibility
            // flag is always true.
            Control[] Dok3 = MyMasterControl.buttonAddfirst("BrowseControlRegistrationBrowse", "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslap");
            ((ImageButton)Dok3[0]).Click += PrintRegistrationPage;
            ((ImageButton)Dok3[0]).Click += MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(Dok3, MyMasterControl.getEditButton(), true, true);


            // The due-reviews print button is placed next to the filter control rather than the
            // record buttons.
            Control[] Dok4 = MyMasterControl.buttonAddfirst("BrowsePrintFelulvizsg", WinIKSZ.IMG_PRINT_28, "Esedékes felülvizsgálatok");
            (Dok4[0] as ImageButton).ValidationGroup = "InsAlapData";
            ((ImageButton)Dok4[0]).Click += PrintKovFelulvizsg;
            ((ImageButton)Dok4[0]).Click += MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(Dok4, SzukitoControlMaster, true, true);

            // Ez csak a keresés gomb előtt jelül meg
            var ButFind = new Control[] { InputDropDownSimpleAllapotFind, InputDropDownSimpleIntezkedesFind,
        InputPairsButtonUgyfelKeres,GraphicalCheckBoxAktivak,GraphicalCheckBoxOnlyread };
            MyMasterControl.addPlusControls(ButFind, this.SzukitoControlMaster, true, true);

            // The interface info button exists only when PtellVisible returns true, and it is
            // added with no anchor control.
            if (this.PtellVisible())
            {
                var PtellB = MyMasterControl.buttonAddfirst("BrowsePtellInfo", "~/images_elemek/KSZH_TRANSFER_28_28.png", "Ptell információk");
                
                ((ImageButton)PtellB[0]).ToolTip = "Ptell interface aktuális állapotának megjelenítése";
                ((ImageButton)PtellB[0]).Click += PtellInfoBasic.InterfacePopup_Click;
                ((ImageButton)PtellB[0]).Click += MyMasterControl.OnplussVis;
                MyMasterControl.addPlusControls(PtellB, null, true, true);
            }

            // Two day calculator buttons share OnNapKalk, one beside the back button and one
            // beside the cancel button.
            var NapKalku = MyMasterPage.getMasterControl().buttonAddfirst("NapKalku", "../../../images_elemek/KSZH_BROWSE_28_28.png", "Nap kalkulátor");
            ((ImageButton)NapKalku[0]).Click += OnNapKalk;
            MyMasterControl.addPlusControls(NapKalku, MyMasterControl.getBackButton(), true, true);


            var NapKalku2 = MyMasterPage.getMasterControl().buttonAddfirst("NapKalku2", "../../../images_elemek/KSZH_BROWSE_28_28.png", "Nap kalkulátor");
            ((ImageButton)NapKalku2[0]).Click += OnNapKalk;
            MyMasterControl.addPlusControls(NapKalku2, MyMasterControl.getCancelButton(), true, true);

            // Lets a subscriber add its own extra controls before visibility is set up.
            if (OnAddPlusControl != null) {
                this.OnAddPlusControl();
            }
            // Called after every extra control, including any added by OnAddPlusControl, has been
            // registered.
            MyMasterControl.addEventVisiblePluss(null, null);

        }

        /// <summary>
        /// LoadComplete is raised after postback events have run, so the labels follow the issue
        /// date as it stands after any handler changed it.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // With an empty issue date the labels keep their previous text.
            if (((TextBox)InputDateKelte.GetTextBoxDB).Text != string.Empty)
            {
                // Issue year decides the wording on all five dates: 2017-12-31 gives the Jogerős
                // wording and 2018-01-01 gives the Végleges wording.
                if (InputDateKelte.Date.Year < 2018)
                {
                    InputDateJogeroreEmelkedesDatuma.LabelDate = "Jogerőre emelkedés dátuma:";
                }
                else
                {
                    InputDateJogeroreEmelkedesDatuma.LabelDate = "Véglegessé válás:";
                }

                if (InputDateKelte.Date.Year < 2018)
                {
                    InputDateHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatJogero.LabelDate = "Végleges:";
                }

                if (InputDateKelte.Date.Year < 2018)
                {
                    InputDateMegsz_HatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMegsz_HatJogero.LabelDate = "Végleges:";
                }


                if (InputDateKelte.Date.Year < 2018)
                {
                    InputDateJogero.LabelDate = "Jogerőssé vált:";
                }
                else
                {
                    InputDateJogero.LabelDate = "Végleges:";
                }

                if (InputDateKelte.Date.Year < 2018)
                {
                    InputDateHatarozatJogerosVege.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatarozatJogerosVege.LabelDate = "Végleges:";
                }
            }
        }
    }
}
