/*
 * Lists, creates and edits legal-person records in a grid with an edit panel, plus temporary
 * tables for bank accounts and addresses that belong to the record. On the first load, Page_Load
 * sets up the page for the current module: it fills placeholders in dsJogiSzemely's SelectCommand,
 * shows or hides controls, and stores the finished SQL in ViewState. On later postbacks the SQL is
 * rebuilt from that stored copy. On every request it attaches the page's handlers to the master
 * control and temp-control buttons. onPost and onUpdate check the input, merge module bits into
 * the Modulok field and update the DefaultJSZ bits before MasterControl writes the record.
 * OnSelect briefly moves the two extra panels into PanelAdatok so that one SelectedIndex call
 * fills them as well.
 */
using AjaxControlToolkit;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;
using static Fuggvenyek.DBFuncs;
using kozszolgalati.pages.GyamHivatal.Common;
using BelneDex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{

    public partial class JogiSzemely : System.Web.UI.Page
    {
        /// <summary>
        /// These are taken from the master page again on each Page_Load. They are not kept in
        /// ViewState.
        /// </summary>
        MasterControl MyMasterControl;
        WinIKSZ MyMasterPage;
        /// <summary>
        /// Filled only by WebVisiblecontrol, and only for modules 13, 14 and 15.
        /// Buttonalkalmaz_Click reads it to hide the Alkalmaz controls after a save.
        /// </summary>
        public System.Web.UI.Control[] MycontrolsAlkalmaz;
        /// <summary>
        /// Set by createOtherUserControls and read by removeOtherUserControls within the same
        /// OnSelect call. They are not persisted, so they hold values only during that request.
        /// </summary>
        List<Control> FromNemTerm1, ToNemTerm1;
        List<Control> FromNemTerm2, ToNemTerm2;

        /// <summary>
        /// ViewState keys. VIEWS_TIPUS also serves as the name of the request parameter "TIPUS"
        /// that selects the legal-person type.
        /// </summary>
        private static readonly string VIEWS_ORIGSQL = "VIEWS_ORIGSQL";
        private static readonly string VIEWS_TIPUS = "TIPUS";
        private static readonly string VIEWS_TIPUSID = "TIPUSID";
        private static readonly string VIEWS_TIPUSNEVVEL = "VIEWS_TIPUSNEVVEL";

        /// <summary>
        /// Pairs of display text and value for the correspondence drop-down. OnLevelezesTipus
        /// treats the value "C" as a street address and any other value as a post box.
        /// </summary>
        public static readonly string[,] LevelezesTipus = new string[,] { { "Cím", "C" }, { "Postafiók", "P" } };

        /// <summary>
        /// Used only in module 17. Column 0 is the caption. Column 1 is lowercased, has its
        /// underscores turned into spaces, and is then tested as a suffix of JszTipus. The first
        /// matching row wins.
        /// </summary>
        public static string[,] GyamHivataliNemTermeszetesSzemelyekTFs = new string[,]
        {
            { "Gyermekotthon", "gyermekotthon" },
            { "Bíróság", "brsg" },
            { "Gyámhatóság", "gymhatsg" },
            { "Ügyészség", "gyszsg" },
            { "Rendőrség", "rendrsg" },
            { "BV intézet", "bv intzet" },
            { "Polgármesteri hivatal", "teri hivatal" },
            { "Gyermekjólét", "ekjlt" },
            { "Iskola", "skola" },
            { "Óvoda", "voda" },
            { "Bölcsőde", "lcsde" },
            { "Alapítvány", "ptvny" },
            { "Pénzintézet (rt/zrt)", "rt/zrt)" },
            { "Fogyatékosok és pszichiátriai betegek otthona", "triai_betegek_otthona" },
            { "Kollégium", "llgium" },
            { "Pártfogó felügyelői szolgálat", "fog_felgyeli_szolglat" },
            { "Az áldozatsegítés és a kárenyhítés feladatait ellátó szervezet", "nyhts_feladatait_ellt_szervezetek" },
            { "Menekülteket befogadó állomás", "teket_befogad_lloms" },
            { "Menekültek átmeneti szállása", "ltek_tmeneti_szllsa" },
            { "Munkaügyi hatóság", "gyi_hatsg" },
            { "Egyházi jogi személy", "hzi_jogi_szemly" }
        };

        /// <summary>
        /// Rows of text, code and a third column, all passed to loadFromArrayAktiv. The first row
        /// has a blank text and an empty code. Module 17 uses this table for the Tipus drop-down
        /// and for the $1$ placeholder in the SQL.
        /// </summary>
        public static string[,] GYOTipusok = new string[,]
        {
            { " ", "", "1" },
            { "speciális gyermekotthon", "A", "0" },
            { "központi speciális gyermekotthonnak nem minősülő speciális gyermekotthon", "D", "1" },
            { "központi speciális gyermekotthon", "E", "1" },
            { "speciális lakásotthon", "B", "1" },
            { "gyermekotthon speciális csoportja", "C", "1" }
        };

        /// <summary>
        /// Same shape as GYOTipusok. Module 21 uses it in Page_Load, and onNew and OnSelect use it
        /// outside module 17. onPost maps the codes "F" and "G" to legal forms by their text.
        /// </summary>
        public static string[,] KUTipusok = new string[,]
        {
            { " ", "", "1" },
            { "Közművek", "F", "0" },
            { "Bérlőkijelölő szerv", "G", "0" },
            { "Igénylő", "H", "0" }
        };

        /// <summary>
        /// Returns an empty string when nothing is stored. The setter lowercases the value and
        /// turns underscores into spaces, so "Gyermekotthon" is stored as "gyermekotthon". Callers
        /// assign it only after a null check, because ToLower would throw on null.
        /// </summary>
        private string JszTipus
        {
            get
            {
                return ViewState[VIEWS_TIPUS] != null ? ViewState[VIEWS_TIPUS].ToString() : string.Empty;
            }
            set
            {
                ViewState[VIEWS_TIPUS] = value.ToLower().Replace('_', ' ');
            }
        }

        /// <summary>
        /// Stored as "1" or "0". A missing key reads as false.
        /// </summary>
        private bool IsGyamhivatali
        {
            get
            {
                return ViewState["VIEWS_GYAMHIVATAL"] != null && ViewState["VIEWS_GYAMHIVATAL"].ToString().Equals("1");
            }
            set
            {
                ViewState["VIEWS_GYAMHIVATAL"] = value ? "1" : "0";
            }
        }

        /// <summary>
        /// The getter reads only the text box's visibility. The setter shows or hides the popup,
        /// the browse button, the label and the text box together.
        /// </summary>
        public bool PTellVisible
        {
            get
            {
                return TextBoxInPairsPtellID.Visible;
            }
            set
            {
                Control_Functions.setControlsVisible(value, PopupPtellKodtar, BrowseButtonJogiszemely, PopupPtellKodtar, LabelPtellID, TextBoxInPairsPtellID);
            }
        }

        /// <summary>
        /// The whole configuration block under the first !IsPostBack runs once per page. Its
        /// placeholder substitutions survive postbacks only through the VIEWS_ORIGSQL copy saved
        /// further down.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = ((WinIKSZ)Page.Master);
             MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                // The PTell controls and the CHPTellKodID grid column appear only in module 14.
                PTellVisible = MyMasterPage.getModulID() == 14;
                GridViewData.SetColumnVisible(MyMasterPage.getModulID() == 14, new string[] { "CHPTellKodID" });

                // The overload without a parameter fills the correspondence drop-down. The
                // overload taking the connection fills the legal-form drop-down.
                dataSourceCharge();
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    dataSourceCharge(con);
                    // Module 21 handles the TIPUS parameter in its own branch below, with an IN
                    // filter instead of this LIKE filter.
                    if (Page.Request.Params[VIEWS_TIPUS] != null && !(WinIKSZ.getModulIDStat() == 21))
                    {
                        JszTipus = Page.Request.Params[VIEWS_TIPUS];
                        // Doubling single quotes keeps the value inside the SQL literal. For
                        // example, a'b becomes a''b.
                        string jszTipusSql = JszTipus.Replace("'", "''");
                        // Puts the LIKE condition right after the W_WHERE marker and adds W_AND
                        // after it, so the conditions that follow still chain onto it.
                        dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace(WinIKSZ.W_WHERE, string.Format("{0} ( dbo.replaceHunChars(tf.nev) like '{1}') {2} ", WinIKSZ.W_WHERE, jszTipusSql, WinIKSZ.W_AND));
                        // Disabled so the legal form stays the one that matches the requested
                        // type.
                        InputDropDownSimpleTarsasagiFormaID.Enabled = false;
                        // The legal form ID that matches the requested type is stored. onNew later
                        // preselects it in the disabled drop-down. Module 21 stores none, and
                        // onNew then leaves the drop-down as it is.
                        ViewState[VIEWS_TIPUSID] = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, string.Format("select TarsasagiFormaID res from TarsasagiForma where dbo.replaceHunChars(Nev) like  '{0}'", jszTipusSql), null, "res", false).ToString();
                        // Shows the default-organization block for only one type value. A later
                        // line also requires module 17.
                        div_defaultSzerv.Visible = JszTipus.ToLower().Equals("Hatsg / Gymhatsg".ToLower());
                    }

                    // These controls start hidden. The module 17 branch turns some of them back
                    // on, based on the request type.
                    GraphicalCheckBoxLakasOtthon.Visible = false;
                    GraphicalCheckBoxMiniBolcsode.Visible = false;
                    GridViewData.getColumnByName("MiniBolcsode").Visible = false;
                    GraphicalCheckBoxLakasOtthon.GridVisible = false;
                    TextBoxInPairsVezetoID.Visible = LiteralVezetoID.Visible = BrowseControlVezetoID.Visible = false;
                }

                // Keeps the default-organization block visible only when the master page reports
                // module 17.
                div_defaultSzerv.Visible = div_defaultSzerv.Visible && MyMasterPage.getModulID() == 17;
                if (WinIKSZ.getModulIDStat() == 17)
                {
                    // Compares the raw request value, before it is lowercased, exactly and
                    // case-sensitively with "Gyermekotthon". The leader (Vezeto) controls follow
                    // this same visibility.
                    GraphicalCheckBoxLakasOtthon.Visible = Page.Request.Params[VIEWS_TIPUS] == null ? false : Page.Request.Params[VIEWS_TIPUS].ToString().Equals("Gyermekotthon");
                    GraphicalCheckBoxMiniBolcsode.Visible = Page.Request.Params[VIEWS_TIPUS] == null ? false : Page.Request.Params[VIEWS_TIPUS].ToString().EndsWith("/_Blcsde");
                    GridViewData.getColumnByName("MiniBolcsode").Visible = GraphicalCheckBoxMiniBolcsode.Visible;
                    GraphicalCheckBoxLakasOtthon.GridVisible = GraphicalCheckBoxLakasOtthon.Visible;
                    TextBoxInPairsVezetoID.Visible = LiteralVezetoID.Visible = BrowseControlVezetoID.Visible = GraphicalCheckBoxLakasOtthon.Visible;

                    TextBoxDBNev.Width = Unit.Pixel(400);
                    GridViewData.getColumnByName("Nev").ItemStyle.Width = Unit.Pixel(270);
                    GridViewData.SetColumnHidden(new string[] { "TFNev" });
                    IsGyamhivatali = false;
                    // Example: JszTipus "gyermekotthon" ends with the first row's suffix, so
                    // IsGyamhivatali becomes true and the caption becomes "Gyermekotthon".
                    if (!string.IsNullOrWhiteSpace(JszTipus))
                    {
                        for (int i = 0; i < GyamHivataliNemTermeszetesSzemelyekTFs.GetLength(0); i++)
                        {
                            string jszTipus2 = GyamHivataliNemTermeszetesSzemelyekTFs[i, 1];
                            if (JszTipus.EndsWith(jszTipus2.ToLower().Replace('_', ' ')))
                            {
                                IsGyamhivatali = true;
                                ViewState[VIEWS_TIPUSNEVVEL] = GyamHivataliNemTermeszetesSzemelyekTFs[i, 0];
                                // Passes the matched caption, with the suffix " neve", to the
                                // master control together with the grid.
                                MyMasterControl.setCaptionIfModal(MyMasterPage, GyamHivataliNemTermeszetesSzemelyekTFs[i, 0], GridViewData, 0, " neve");
                                break;
                            }
                        }
                    }

                    // For "gyermekotthon" the drop-down is shown. Because that type also matched
                    // the table above, the extra panels and the TipusNev column are hidden anyway.
                    InputDropDownSimpleTipus.Visible = JszTipus.Equals("gyermekotthon");
                    GridViewData.SetColumnVisible(new string[] { "TipusNev" });
                    if (IsGyamhivatali)
                    {
                        Control_Functions.setControlsVisible(false, PanelNemTermSz1, PanelNemTermSz2);
                        GridViewData.SetColumnHidden(new string[] { "TipusNev" });
                    }

                    InputDropDownSimpleTipus.loadFromArrayAktiv(GYOTipusok);
                    // $1$ is replaced with SQL that ListaData.toView builds from the GYOTipusok
                    // rows.
                    dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace("$1$", ListaData.toView(GYOTipusok, "id", "nev"));
                }

                else if (WinIKSZ.getModulIDStat() == 21)
                {
                    GridViewData.getColumnByName("Nev").ItemStyle.Width = Unit.Pixel(270);
                    GridViewData.SetColumnHidden(new string[] { "RovidNev", "TFNev","CHPTellKodID","TorzsSzam" });
                    Control_Functions.setControlsVisible(false, PanelNemTermSz1, PanelNemTermSz2);
                    div_defaultSzerv.Visible = false;

                    InputDropDownSimpleTipus.Visible = true;
                    InputDropDownSimpleTipus.loadFromArrayAktiv(KUTipusok);

                    // In module 21, $1$ comes from KUTipusok.
                    dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace("$1$", ListaData.toView(KUTipusok, "id", "nev"));
                    if (Page.Request.Params[VIEWS_TIPUS] != null)
                    {
                        JszTipus = Page.Request.Params[VIEWS_TIPUS];
                        // "berlokijelolo" is mapped to the legal-form name used in the default IN
                        // list. Any other value is used as it is, with its quotes doubled.
                        if(JszTipus.ToLower().Equals("berlokijelolo"))
                        {
                            JszTipus = "Bérlőkijelölő szerv";
                        }
                        // Once $2$ has been replaced here, the later tf.visible=1 replacement
                        // finds nothing and leaves module 21's filter in place.
                        dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace("$2$", string.Format("tf.TFNev IN ('{0}')", JszTipus.Replace("'", "''")));

                    }
                    else
                    {
                        dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace("$2$", "tf.TFNev IN ('Közművek','Bérlőkijelölő szerv','Igénylő')");
                    }
                }
                else
                {
                    // Modules other than 17 and 21 get a one-row placeholder for $1$ and no Tipus
                    // drop-down.
                    dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace("$1$", "SELECT '1' AS ID,'' AS Nev");
                    InputDropDownSimpleTipus.Visible = false;
                }

                // For all modules except 21, $2$ becomes tf.visible=1.
                dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace("$2$", "tf.visible=1");
            }

            if (!IsPostBack)
            {
                // Saves the SQL before COND_TRUE is inserted, so each postback starts again from
                // this text and inserts COND_TRUE only once.
                ViewState[VIEWS_ORIGSQL] = dsJogiSzemely.SelectCommand;
                dsJogiSzemely.SelectCommand = dsJogiSzemely.SelectCommand.Replace(WinIKSZ.W_WHERE, WinIKSZ.W_WHERE + Constants.COND_TRUE + WinIKSZ.W_AND);
            }
            else
                dsJogiSzemely.SelectCommand = ((string)ViewState[VIEWS_ORIGSQL]).Replace(WinIKSZ.W_WHERE, WinIKSZ.W_WHERE + Constants.COND_TRUE + WinIKSZ.W_AND);


            // Modules 16 and 17 with a requested type show the combined address column CIME
            // instead of the separate address, name and tax columns.
            if (Request.Params[VIEWS_TIPUS] != null && (WinIKSZ.getModulIDStat().Equals(16) || WinIKSZ.getModulIDStat().Equals(17)))
            {
                GridViewData.SetColumnVisible(new string[] { "CIME" });
                GridViewData.SetColumnHidden(new string[] { "RovidNev", "TorzsSzam", "IrSzam", "TelepulesNev", "UtcaNev", "Hazszam", "TFNev"});
            }

            // Runs on every request, after the SelectCommand has its final form for that request.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData,
                
                SzukitoControlMaster,
                TabContainer2,
                PanelAdatok, "JogiSzemely", "jsz.JogiSzemelyID", dsJogiSzemely, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            { 
                MyMasterPage.SetControlMax(PanelAdatok, null, TabContainer2);
                // datasourceCharge fills the transfer-type list only when it is empty, so running
                // it again does not add the items twice.
                datasourceCharge();
            }

            // Marks these fields as required.
            Control_Functions.setKotelezo(LabelNev, LabelTelephelyNev, LabelHazszam, LabelSzamlaSzam, GraphicalCheckBoxElsodleges2);

            BrowseControlVezetoID.setTargetMyControl(TextBoxInPairsVezetoID);
            // ASP.NET does not keep event subscriptions between requests, so every handler from
            // here on is attached again on each load, postbacks included.
            BrowseControlVezetoID.getImageButtonBrowse().Click += new ImageClickEventHandler(OnVezetoID);

            bool IsModal = MyMasterControl.isModal();


            TempControlSzamla_In_JogiSzemely.initPage(TempControlokSzamlaSzamok, MyMasterPage, IsModal, new List<string> { "SzamlaszamID" });
            TempControlCim_In_JogiSzemely.initPage(TempControlokCim, MyMasterPage, IsModal);

            // Registers the two temporary tables: bank accounts in JSzBszla, keyed by
            // JogiSzemelyID and SzamlaszamID, and sites in JSzTelephely, keyed by JogiSzemelyID
            // and TelephelyID.
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlJSzBszla", TempControlSzamla_In_JogiSzemely, dsSzamlaszamok, "JSzBszla", "JogiSzemelyID", "SzamlaszamID", MyMasterPage, IsModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlJSzTelephely", TempControlCim_In_JogiSzemely, dsJszTelephely, "JSzTelephely", "JogiSzemelyID", "TelephelyID", MyMasterPage, IsModal));


            // The disable call comes before onPost is attached to the post button. The same
            // pattern is used for the edit, save and select handlers below.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);

            TempControlSzamla_In_JogiSzemely.disableSaveHandler();
            TempControlSzamla_In_JogiSzemely.ButtonSave.Click += new ImageClickEventHandler(onPostSzamla);
            TempControlSzamla_In_JogiSzemely.ButtonAdd.Click += new ImageClickEventHandler(onNewSzamla);

            TempControlCim_In_JogiSzemely.disableSaveHandler();
            TempControlCim_In_JogiSzemely.ButtonSave.Click += new ImageClickEventHandler(onPostCim);
            TempControlCim_In_JogiSzemely.ButtonAdd.Click += new ImageClickEventHandler(onNewCim);

            TempControlCim_In_JogiSzemely.disableSelectHandler();
            TempControlCim_In_JogiSzemely.GridViewtemp.SelectedIndexChanged += new EventHandler(OnSelectCim);
            

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);

            MyMasterControl.disableSelectHandler();
            GridViewData.SelectedIndexChanged += new EventHandler(OnSelect);
            // AutoPostBack makes a change of correspondence type post back at once, so that
            // OnLevelezesTipus can switch the address fields.
            InputDropDownLevelezesTipus.AutoPostBack = true;

            ((ListControl)InputDropDownLevelezesTipus.GetControl).SelectedIndexChanged += new EventHandler(OnLevelezesTipus);

            MyMasterControl.addEventVisiblePluss(null, null);

            // Runs on every load, so in modules 13, 14 and 15 the Alkalmaz button and its handler
            // are recreated each time.
            WebVisiblecontrol();
            
            // Same condition as the grid-column block above. It also hides the transfer type, the
            // tax fields, the billing-address box and the bank-account tab.
            if (Request.Params[VIEWS_TIPUS] != null && (WinIKSZ.getModulIDStat().Equals(16) || WinIKSZ.getModulIDStat().Equals(17)))
            {
                Control_Functions.setControlsVisible(false, LabelPugyUtalasTipusID, DropDownListDBPugyUtalasTipusID,LabelAdoszam,TextBoxDBTorzsSzam,TextBoxDBAdoszam, GraphicalCheckBoxSzamlazasiCim);
                TabPanelTempControlJSzBszla.Visible = false;
            }
            PopupPtellKodtar.myInit(BrowseButtonJogiszemely, "PTell_Kodtabla", TextBoxInPairsPtellID, "ID", PanelAdatok,MyMasterControl.getPanelBTN());

            // The settlement and street popups are tied to the address temp panel and to the
            // master control's button panel.
            PopupCimHely.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs, "TelepulesID",
                TempControlokCim, MyMasterControl.getPanelBTN(),TempControlCim_In_JogiSzemely.getPanel());

            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID",
                TempControlokCim, MyMasterControl.getPanelBTN(), TempControlCim_In_JogiSzemely.getPanel());
        }

        /// <summary>
        /// Saves changes to the selected record. An empty registration number is stored as "0".
        /// </summary>
        private void onUpdate(object sender, EventArgs e)
        {
            if (TextBoxDBTorzsSzam.Text.Length == 0)
            {
                TextBoxDBTorzsSzam.Text = "0";
            }


            // The update is refused when no valid legal form is selected.
            if (!TarsasagType())
            {
                MyMasterPage.setLBLMessage("Kérem adja meg a Jogi személy Típusát!");
                return;
            }
            setModul();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State == ConnectionState.Open))
                {
                    con.Open();
                }
                // The selected grid key is passed so that other records lose this module's default
                // bit, while the edited record keeps it.
                saveDefSzerv(con, GridViewData.SelectedValue.ToString());
                MyMasterControl.Edit(con, true, null, false, new Panel[] { PanelAdatok, PanelNemTermSz1, PanelNemTermSz2 }, false);
            }
        } 





        /// <summary>
        /// Inserts a new record. It stops unless the address temp table holds a primary address.
        /// </summary>
        private void onPost(object sender, EventArgs e)
        {
            if (!cimEll())
                return;
            if (TextBoxDBTorzsSzam.Text.Length == 0)
            {
                TextBoxDBTorzsSzam.Text = "0";
            }

            // For the codes "F" and "G", the legal form is set by looking up a fixed item text in
            // the legal-form drop-down.
            if (InputDropDownSimpleTipus.Value.Equals("F"))
            {
                InputDropDownSimpleTarsasagiFormaID.Value = InputDropDownSimpleTarsasagiFormaID.FindByText("Bekötött közművek");
            }
            else if (InputDropDownSimpleTipus.Value.Equals("G"))
            {
                InputDropDownSimpleTarsasagiFormaID.Value = InputDropDownSimpleTarsasagiFormaID.FindByText("Bérlőkijelölő szerv");
            }

            setModul();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State == ConnectionState.Open))
                {
                    con.Open();
                }
                // Id "0" is passed, so the default-bit update clears the bit from every existing
                // record before the new one is posted.
                saveDefSzerv(con, 0.ToString());
                MyMasterControl.Post(con, true, false, new Panel[] { PanelAdatok, PanelNemTermSz1, PanelNemTermSz2 }, false);

            }
        }

        /// <summary>
        /// Only ORs bits into the Modulok value, never clears them. Example: an empty field in
        /// module 13 gives GetModulBit() | 16384. Module 15 uses 8192 instead. Any other module
        /// adds only its own bit. int.Parse throws if the field holds text that is not a number.
        /// </summary>
        private void setModul()
        {
            int orig = 0;
            if (!string.IsNullOrEmpty(TextBoxDBModulok.Text))
            {
                orig = int.Parse(TextBoxDBModulok.Text);
            }
            if ((new int[] {13,14,17,21}).Contains(WinIKSZ.getModulIDStat()))
            {
                TextBoxDBModulok.Text = (orig | WinIKSZ.GetModulBit() | Convert.ToInt32(Math.Round(Math.Pow(2, 14)))).ToString(); ;
            }
            else if (WinIKSZ.getModulIDStat() == 15)
            {
                TextBoxDBModulok.Text = (orig | WinIKSZ.GetModulBit() | Convert.ToInt32(Math.Round(Math.Pow(2, 13)))).ToString(); ;
            }
            else
                TextBoxDBModulok.Text = (orig|WinIKSZ.GetModulBit()).ToString();
        }

        private void Buttonalkalmaz_Click(object sender, ImageClickEventArgs e)
        {
            // Runs only when a grid row is selected and the transfer type is a non-blank integer.
            // Otherwise it returns without changing anything.
            if (MyMasterControl.getSelectedIDInt32() != -1)
            {
                if (DropDownListDBPugyUtalasTipusID.SelectedValue != null && DropDownListDBPugyUtalasTipusID.SelectedValue.Trim() != "")
                {
                    int utalasTipusId;
                    if (!int.TryParse(DropDownListDBPugyUtalasTipusID.SelectedValue.Trim(), out utalasTipusId))
                        return;
                    int id= int.Parse(GridViewData.SelectedValue.ToString());
                    // The statement sets the chosen transfer type on all PugyLevonas rows whose
                    // celjogiszemelyid is the selected record.
                    string execSQL = string.Format("UPDATE PugyLevonas SET PugyUtalasTipusID={1} WHERE celjogiszemelyid={0}",id.ToString(), utalasTipusId);
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!(con.State == ConnectionState.Open))
                        {
                            con.Open();
                        }

                        // The update is done only while the back button is visible. Any exception
                        // goes to the page's exception label instead of being rethrown.
                        if (MyMasterControl.getBackButton().Visible)
                        {
                            try
                            {
                                DataBase_Func.UpdateDBPluss(con, id, "JogiSzemely", "JogiSzemelyID", new string[] { execSQL }, false, MyMasterPage.TextAdmin, new Panel[] {PanelAdatok, PanelNemTermSz1, PanelNemTermSz2});

                                // After the save, the page leaves edit mode and hides the Alkalmaz
                                // controls again.
                                MyMasterControl.Edit(false, null, false, null, false);
                                MyMasterControl.addEventVisibleOnState();
                                MyMasterControl.controlsVisible(MycontrolsAlkalmaz, false);
                            }
                            catch (Exception ex)
                            {
                                MyMasterPage.SetExceptionLabel(ex);
                            }
                        }
                    }
                }
            }
        }

        private void datasourceCharge()
        {
            if (DropDownListDBPugyUtalasTipusID.Items.Count == 0)
                Control_Functions.fillControl(DropDownListDBPugyUtalasTipusID, "SELECT PugyUtalasTipusID, PugyUtalasTipus FROM PugyUtalasTipus WHERE Aktiv=1", "PugyUtalasTipusID", "PugyUtalasTipus");
        }
        /// <summary>
        /// Looks in the address temp table for an Elsodleges value of "true". If none is found, it
        /// shows the message and returns false.
        /// </summary>
        private bool cimEll()
        {
            DataTable dtCimek = TempControlCim_In_JogiSzemely.getDataTable();
            bool elso = Fuggvenyek.DBFuncs.isItemInDataTable(dtCimek, "Elsodleges", "true");

            if (!elso)
            {
                MyMasterPage.setLBLMessage("Elsődleges cím kötelező!");
            }
            return elso;
        }

        /// <summary>
        /// The module's bit is 2^(module-1). In module 17 that is 65536. The con parameter is not
        /// used in this body. The clearing update goes through execSql.
        /// </summary>
        private void saveDefSzerv(SqlConnection con, string id)
        {
            if (TextBoxDBDefaultJSZ.Text.Equals(string.Empty))
            {
                TextBoxDBDefaultJSZ.Text = 0.ToString();
            }
            // An unchecked box clears this row's own bit here. A checked box adds it.
            if (GCDefSzerv.Checked)
            {
                int modulBit = Convert.ToInt32(Math.Round(Math.Pow(2, WinIKSZ.getModulIDStat() - 1)));
                TextBoxDBDefaultJSZ.Text = (int.Parse(TextBoxDBDefaultJSZ.Text) | modulBit).ToString();
                // Example for module 17: 22 one-bits give 4194303. XOR with 65536 gives 4128767.
                // The update ANDs this mask into other rows that have the bit, removing it from
                // them.
                int mask = Convert.ToInt32("1111111111111111111111", 2) ^ modulBit;

                Fuggvenyek.DBFuncs.execSql($"update JogiSzemely set DefaultJSZ = isnull(DefaultJSZ,0) & {mask} where   (isnull(DefaultJSZ,0) & {modulBit} > 0) and (JogiSzemelyID<>{id})  ");
            }
            else
            {
                // Example: DefaultJSZ "65537" in module 17 gives 65537 & ~65536 = 1.
                TextBoxDBDefaultJSZ.Text = (int.Parse(TextBoxDBDefaultJSZ.Text) & ~Convert.ToInt32(Math.Round(Math.Pow(2, WinIKSZ.getModulIDStat() - 1)))).ToString();
            }
        }

        /// <summary>
        /// The reverse of saveDefSzerv. Example: "65537" in module 17 leaves the box checked. An
        /// empty field is first set to "0".
        /// </summary>
        private void loadDefSzerv()
        {
            if (TextBoxDBDefaultJSZ.Text.Equals(string.Empty))
            {
                TextBoxDBDefaultJSZ.Text = 0.ToString();
            }
            GCDefSzerv.Checked = (int.Parse(TextBoxDBDefaultJSZ.Text) & Convert.ToInt32(Math.Round(Math.Pow(2, WinIKSZ.getModulIDStat() - 1)))) > 0;
        }

        /// <summary>
        /// Sets the first filter on the customer key, then opens the leader-selection window at
        /// 1000 by 670, which writes into TextBoxInPairsVezetoID.
        /// </summary>
        private void OnVezetoID(object sender, ImageClickEventArgs e)
        {
            bool b = BrowseControlVezetoID.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(Page, TextBoxInPairsVezetoID,
                                          GyHivCommon.PK_UGYFEL
                                          , "");
            BrowseControlVezetoID.browseWindow(Page, sender, GyHivCommon.PAGE_GYERMEKMOTTHONVEZETO, PanelAdatok, GyHivCommon.TABLE_UGYFEL,
                       TextBoxInPairsVezetoID, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }




        /// <summary>
        /// Only modules 13, 14 and 15 get the Alkalmaz button. It is added before the other buttons
        /// and placed next to the edit button.
        /// </summary>
        protected void WebVisiblecontrol()
        {
            if ((new int[] { 13,14,15}).Contains(MyMasterPage.getModulID()))
            {
                MycontrolsAlkalmaz = MyMasterControl.buttonAddfirst("Buttonalkalmaz", "~/images_elemek/KSZH_START_28x28.png", "Alkalmaz");
                ((ImageButton)MycontrolsAlkalmaz[0]).ToolTip = "A levonásokban átíródik az összes megadott jogi személynek az utalás típusa";
                ((ImageButton)MycontrolsAlkalmaz[0]).Click += new ImageClickEventHandler(Buttonalkalmaz_Click);

                MyMasterControl.addPlusControls(MycontrolsAlkalmaz, MyMasterControl.getEditButton(), true, true);
                MyMasterControl.addEventVisiblePluss(null, null);
            }
        }

        /// <summary>
        /// Prepares the form for a new record. It empties the extra panels and reloads the Tipus
        /// list for the module.
        /// </summary>
        private void onNew(object sender, EventArgs e)
        {
            clearOtherUserControls();
            if (WinIKSZ.getModulIDStat() == 17)
                InputDropDownSimpleTipus.loadFromArrayAktiv(GYOTipusok);
            else
                InputDropDownSimpleTipus.loadFromArrayAktiv(KUTipusok);

            // Unlike datasourceCharge, this refills the transfer types unconditionally.
            Fuggvenyek.Control_Functions.fillControl(DropDownListDBPugyUtalasTipusID, "SELECT PugyUtalasTipusID, PugyUtalasTipus FROM PugyUtalasTipus WHERE Aktiv=1", "PugyUtalasTipusID", "PugyUtalasTipus");
            if (WinIKSZ.getModulIDStat() == 17)
            {
                TextBoxDBTelephelyNev.Text = string.Empty;
            }
            GraphicalCheckBoxAktiv.Checked = true;
            
            // The stored legal-form id is used only when a type was requested. Module 21 stores
            // none, so the drop-down is left as it is.
            if (!string.IsNullOrEmpty(JszTipus) && ViewState[VIEWS_TIPUSID] != null)
            {
                InputDropDownSimpleTarsasagiFormaID.Value = ViewState[VIEWS_TIPUSID].ToString();
            }

            GCDefSzerv.Checked = false;


        }

        /// <summary>
        /// The extra panels are merged into PanelAdatok before SelectedIndex and handed back after
        /// it. This order lets a single call fill their controls too.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            if (WinIKSZ.getModulIDStat() == 17)
                InputDropDownSimpleTipus.loadFromArrayAktiv(GYOTipusok);
            else
                InputDropDownSimpleTipus.loadFromArrayAktiv(KUTipusok);
            createOtherUserControls();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });


            }
            removeOtherUserControls();
            // The default-organization box is shown in every module except 17. In module 17 it
            // appears only when the selected legal form's text ends with "Gyámhatóság".
            GCDefSzerv.Visible = MyMasterPage.getModulID() != 17 || ((ListControl)InputDropDownSimpleTarsasagiFormaID.GetControl).SelectedItem.Text.EndsWith("Gyámhatóság");
            // Must run after SelectedIndex, which loads DefaultJSZ into the text box.
            loadDefSzerv();
        }

        /// <summary>
        /// The out lists are kept in fields so that removeOtherUserControls can undo the copy in
        /// the same request.
        /// </summary>
        public void createOtherUserControls()
        {
           
            TempTables.copyPanelToPanel(PanelNemTermSz1, PanelAdatok, false, out FromNemTerm1, out ToNemTerm1);
            TempTables.copyPanelToPanel(PanelNemTermSz2, PanelAdatok, false,out FromNemTerm2, out ToNemTerm2);
        }

        /// <summary>
        /// KellMentes is passed through to TempTables.removeControls for both panels. It defaults
        /// to true.
        /// </summary>
        public void removeOtherUserControls(bool KellMentes = true)
        {
            
            TempTables.removeControls(FromNemTerm1, ToNemTerm1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromNemTerm2, ToNemTerm2, PanelAdatok, KellMentes);

        }

        private void clearOtherUserControls()
        {
            TempTables.clearPanelsContent(new Panel[] { PanelNemTermSz1, PanelNemTermSz2 });
        }


        #region Usage



        /// <summary>
        /// Rejects the first drop-down item and the item whose text is "Nem Aktív elem". Any other
        /// selection passes.
        /// </summary>
        private bool TarsasagType()
        {

            if ( InputDropDownSimpleTarsasagiFormaID.SelectedIndex == 0 || InputDropDownSimpleTarsasagiFormaID.Text == "Nem Aktív elem")
            {
                return false;
            }
            return true;
        }


        protected void onPostSzamla(object sender, EventArgs e)
        {
            // szlaEllString returns null for a valid account number. Otherwise it returns the
            // message to show.
            string ell= StringFunctions.EllenorzoFuggvenyek.szlaEllString(TextBoxDBSzamlaSzam.Text);
            if (ell != null)
            {
                MyMasterPage.setLBLMessage(ell);
                return;
            }

            // When the new account is primary, Elsodleges is updated to 0 before tempSave. The
            // same order is used for addresses in onPostCim.
            if (GraphicalCheckBoxElsodleges.Checked)
            {
                TempControlSzamla_In_JogiSzemely.updateColumn<int>("Elsodleges", 0);

            }
            TempControlSzamla_In_JogiSzemely.tempSave();
        }

        void onNewSzamla(object sender, EventArgs e)
        {
            GraphicalCheckBoxElsodleges.Checked = false;
        }
        /// <summary>
        /// The first address of a record starts as primary, and every address starts with
        /// correspondence type "C". The call to OnLevelezesTipus makes the address fields match
        /// that type.
        /// </summary>
        void onNewCim(object sender, EventArgs e)
        {
            GraphicalCheckBoxElsodleges2.Checked = false;
            GraphicalCheckBoxSzamlazasiCim.CheckState = CheckState.Unchecked;
            GraphicalCheckBoxLakasOtthon.Checked = false;

            if (TempControlCim_In_JogiSzemely.getDataTable().Rows.Count == 0)
            {
                GraphicalCheckBoxElsodleges2.CheckState = CheckState.Checked;
            }
            TextBoxDBTelephelyNev.Text = "telephely";
            InputDropDownLevelezesTipus.Value = "C";
            OnLevelezesTipus(null,null);
        }

        protected void onPostCim(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxElsodleges2.Checked)
            {
                TempControlCim_In_JogiSzemely.updateColumn<int>("Elsodleges", 0);
            }
            TempControlCim_In_JogiSzemely.tempSave();
        }

        private void OnSelectCim(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                TempControlCim_In_JogiSzemely.MySelectedIndexChanged(con);
            }
            // After a stored address is loaded, the street and post-box fields are switched to
            // match its correspondence type.
            OnLevelezesTipus(null, null);
        }

        protected void OnLevelezesTipus(object sender, EventArgs e)
        {
            // "C" shows the street and house number and makes them required, and clears the post
            // box. Any other value requires the post box and clears the street and house number.
            bool cim = InputDropDownLevelezesTipus.Value.Equals("C");
            InputTextPostafiok.Visible = InputTextPostafiok.Required=!cim;
            InputPairsButtonUtcaNev.Required=RequiredFieldValidatorHazszam.Enabled= cim;
            Control_Functions.setControlsVisible(cim, InputPairsButtonUtcaNev,LabelHazszam,TextBoxDBHazszam);
            if (!cim)
            {
                InputPairsButtonUtcaNev.GetPairs.resetData();
                TextBoxDBHazszam.Text = "";
            }
            else
            {
                InputTextPostafiok.Text = "";
            }
        }

        #endregion usage
        #region Dataload


        /// <summary>
        /// Returns the key of the first record whose DefaultJSZ has the current module's bit set,
        /// or an empty string when none does. saveDefSzerv clears that bit from other records
        /// whenever it is set on one.
        /// </summary>
        public static string GetSajatSzervezetID()
        {
            DataRowCollection dt = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(string.Format("SELECT TOP 1 JogiSzemely.JogiSzemelyID FROM JogiSzemely WHERE JogiSzemely.DefaultJSZ & {0} > 0", Convert.ToInt32(Math.Round(Math.Pow(2, WinIKSZ.getModulIDStat() - 1)))), null, null, true, null, 300000);
            if (dt == null || dt.Count == 0)
            {
                return string.Empty;
            }
            return dt[0][0].ToString();
        }

        private void dataSourceCharge()
        {
            InputDropDownLevelezesTipus.loadFromArray(LevelezesTipus);
            InputDropDownSimpleTarsasagiFormaID.Label2.ForeColor = System.Drawing.Color.Red;
        }

        private void dataSourceCharge(SqlConnection con)
        {
            // Only visible legal forms are loaded, except in module 21, where "21=21" makes the
            // condition true for every row.
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format("SELECT Nev AS TFNev,TarsasagiFormaID FROM TarsasagiForma WHERE visible=1 OR {0}=21",MyMasterPage.getModulID() ));
            InputDropDownSimpleTarsasagiFormaID.loadFromDataTable(dt,true);
        }
        #endregion Dataload

        public JogiSzemely()
        {
        }
    }
}
