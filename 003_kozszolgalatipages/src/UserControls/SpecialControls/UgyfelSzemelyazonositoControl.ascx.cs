/*
 * Shows identification details of one SzeUgyfel row picked through a browse control, filling
 * read-only text boxes from a single SQL query whenever the selection is loaded, browsed or
 * cleared. init must run before anything else, because it stores the hidden save text box, master
 * page, data panel and the optional AnyaAdatok and KepviseloAdatai sub-controls, and hooks the
 * browse and delete button clicks. load puts an ID into the pair text box, then either clears
 * every detail box or runs SQL_UGYFEL_ADATOK for the parsed ID. Either way it then refreshes the
 * optional sub-controls. loadFromTextBoxDB and saveToTextBoxDB move the ID between the save text
 * box and the pair control. Most other properties only toggle wrapper divs or set caption texts.
 */
using BelneDex;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Utils = kozszolgalati.pages.GyamHivatal.Common.GyHivCommon;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public class UgyfelSzemelyazonositoControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// The query returns at most one row (top 1), even when several address rows of one type
        /// exist. {0} is where the ID goes. Address text comes from CimTipusID 1 (AllandoCim) and 2
        /// (THely). If any part of a concatenation is NULL, the whole value becomes NULL and isnull
        /// turns it into ''. For Neme, '1' gives 'férfi', '2' gives 'nő', and any other value,
        /// including NULL, falls back to 'férfi'.
        /// </summary>
        public static readonly string SQL_UGYFEL_ADATOK =
          " select top 1 U.UgyfelID, " +
          "  isnull(U.Vez_Nev+' '+U.Uto_Nev,'') Neve,  " +
          "  isnull(U.Adoszam,'') Adoszam,  " +
          "  isnull(U.TAJSzam,'') TAJSzam,  " +
          "  isnull(U.SzemIgSzam,'') SzemIgSzam, " +
          " isnull(U.LeanyKoriVezNev+' '+LeanykoriUtoNev,'') SzulNev, " +
          " (case Neme when '1' then 'férfi' when '2' then 'nő' else 'férfi' end) Neme,  " +
          "  isnull(U.ElozoVezNev+' '+U.ElozoUtoNev,'') ElozoNev, " +
          " isnull( convert(varchar(10),U.SzulIdo,102),'' ) SzulIdo, " +
          " isnull(S.TelepulesNev,'') SzulHely, " +
          " dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) SzulHelyIdo, " +
          " dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag, " +
          " isnull(A.MEGNEVEZES,'') Allamp2, " +
          " replace(isnull( ltrim(rtrim(MT.MEGNEVEZES)),''),'Magyar állampolgár','') TartJogcim, " +
          " isnull(U.AnyjaNeve,'') AnyjaNeve, " +
          " isnull( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim, " +
          " isnull( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely, " +
          " (isnull(U.Telefon + '  ','') + isnull(U.Mobil,'')) Tel, " +
          " isnull( dbo.LongYearMonthDay2(U.NagykoruvaValas), '') NagyK " +
          " from  " +
          "  SzeUgyfel U " +
          " left outer join CimTelepules S on (S.TelepulesID = U.SzulHely) " +
          " left outer join SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID) " +
          " left outer join SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID) " +

          " left outer join SzeUgyfelCim UC1 on (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1) " +
          " left outer join CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID) " +
          " left outer join CimUtca CU1 on (CU1.UtcaID = UC1.UtcaID)   " +
          " left outer join SzeUgyfelCim UC2 on (UC2.UgyfelID = U.UgyfelID and UC2.CimTipusID = 2) " +
          " left outer join CimTelepules CT2 on (CT2.TelepulesID = UC2.TelepulesID) " +
          " left outer join CimUtca CU2 on (CU2.UtcaID = UC2.UtcaID) " +
          "where U.ugyfelid={0} -- SQL_UGYFEL_ADATOK_2";
        




        /// <summary>
        /// This is the ViewState key for BrowseUrl, so the value set on one request is still there
        /// on postbacks.
        /// </summary>
        private static readonly string VIEWS_BrowseUrl = "VIEWS_BrowseUrl";

        /// <summary>
        /// This field is set only by init. loadFromTextBoxDB, saveToTextBoxDB and ForceNewID all
        /// dereference it, so they need init to have run first.
        /// </summary>
        private TextBoxDB SaveTextBox;
        private Page page;
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// This is the panel passed in by init and handed to the browse control. It is a separate
        /// object from DataPanel, which AdatPanel returns.
        /// </summary>
        private Panel PanelAdatok;
        protected System.Web.UI.WebControls.Panel DataPanel;
        protected System.Web.UI.WebControls.Literal LitCaption;


        /// <summary>
        /// This field and the next are optional. When null, the matching refresh step in load is
        /// skipped.
        /// </summary>
        private AnyaAdatok MyAnyaAdatok;
        private KepviseloAdatai MyKepviseloAdatai;

        protected System.Web.UI.WebControls.Label LabelUgyfelID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValUgyfelID;
        protected AjaxControlToolkit.ValidatorCalloutExtender VEUgyfelID;
        protected BrowseControl BrowseControlUgyfelIDBrowse;
        protected System.Web.UI.WebControls.Panel div_szemelyi;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivElozoNev;
        protected System.Web.UI.WebControls.TextBox TextBoxElozoNev;


        protected System.Web.UI.HtmlControls.HtmlGenericControl DivSzuletesiNev;
        protected System.Web.UI.WebControls.TextBox TextBoxSzulNev;
        protected System.Web.UI.WebControls.TextBox TextBoxszulHelyIdo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivNeme;
        protected System.Web.UI.WebControls.TextBox TextBoxNeme;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivAnyus;
        protected System.Web.UI.WebControls.TextBox TextBoxAnyus;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivTAJSzam;
        protected System.Web.UI.WebControls.Label LabelTAJSzam;
        protected System.Web.UI.WebControls.TextBox TextBoxTAJSzam;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivAdoszam;
        protected System.Web.UI.WebControls.Label LabelAdoszam;
        protected System.Web.UI.WebControls.TextBox TextBoxAdoszam;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivSzemIgSzam;
        protected System.Web.UI.WebControls.Label LabelSzemIgSzam;
        protected System.Web.UI.WebControls.TextBox TextBoxSzemIgSzam;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivAllamp;
        protected System.Web.UI.WebControls.Label LabelAllamp;
        protected System.Web.UI.WebControls.TextBox TextBoxAllamP;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivLakh;
        protected System.Web.UI.WebControls.Label LabelLakh;
        protected System.Web.UI.WebControls.TextBox TextBoxLakh;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivTarth;
        protected System.Web.UI.WebControls.Label LabelTarth;
        protected System.Web.UI.WebControls.TextBox TextBoxTarth;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivTel;
        protected System.Web.UI.WebControls.TextBox TextBoxTel;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        //---------------------------------------------------------------------
        public TextBoxInPairs TextBoxInPairs_UgyfelID
        {
            get { return TextBoxInPairsUgyfelID; }
        }

        //---------------------------------------------------------------------
        public BrowseControl GetBrowseControl
        {
            get
            {
                return this.BrowseControlUgyfelIDBrowse;
            }
        }

        //---------------------------------------------------------------------
        public bool ElozoNevVisible
        {
            set
            {
                this.DivElozoNev.Visible = value;
            }
            get
            {
                return this.DivElozoNev.Visible;
            }
        }

        //---------------------------------------------------------------------
        public bool CimekVisible
        {
            set
            {
                // The setter shows or hides both address divs together, but the getter reports
                // only DivLakh.
                Fuggvenyek.Control_Functions.setControlsVisible(value, DivLakh,DivTarth);
            }
            get
            {
                return DivLakh.Visible;
            }
        }
        //---------------------------------------------------------------------
        public String AllampolgCaption
        {
            set
            {
                LabelAllamp.Text = value;
            }
            get
            {
                return LabelAllamp.Text;
            }
        
        }

        
        //---------------------------------------------------------------------
        public String LakhelyCaption
        {
            set
            {
                LabelLakh.Text = value;
            }
            get
            {
                return LabelLakh.Text;
            }
        }

        //---------------------------------------------------------------------
        public String TarthelyCaption
        {
            set
            {
                LabelTarth.Text = value;
            }
            get
            {
                return LabelTarth.Text;
            }
        }

        //---------------------------------------------------------------------
        public bool AllampVisible
        {
            set
            {
                DivAllamp.Visible = value;
            }
            get
            {
                return DivAllamp.Visible;
            }
        }

        

        //---------------------------------------------------------------------
        public bool Tajszamvisible
        {
            set
            {
                DivTAJSzam.Visible = value;
            }
            get
            {
                return DivTAJSzam.Visible;
            }
        }
        

        //---------------------------------------------------------------------
        public bool Adoszamvisible
        {
            set
            {
                DivAdoszam.Visible = value;
            }
            get
            {
                return DivAdoszam.Visible;
            }
        }


        public bool SzemIgSzamvisible
        {
            set
            {
                DivSzemIgSzam.Visible = value;
            }
            get
            {
                return DivSzemIgSzam.Visible;
            }
        }

        //---------------------------------------------------------------------
        public String Caption
        {
            get
            {
                return LitCaption.Text;
            }
            set
            {
                LitCaption.Text = value;
            }
        }

        
        //---------------------------------------------------------------------
        public bool AnyjaNeveVisible
        {
            set
            {
                DivAnyus.Visible = value;
            }
            get
            {
                return DivAnyus.Visible;
            }
        }

        
        //---------------------------------------------------------------------
        public bool SzulNevVisible
        {
            set
            {
                DivSzuletesiNev.Visible = value;
            }
            get
            {
                return DivSzuletesiNev.Visible;
            }
        }
        
        //---------------------------------------------------------------------
        public bool NemeVisible
        {
            set
            {
                DivNeme.Visible = value;
            }
            get
            {
                return DivNeme.Visible;
            }
        }

        //---------------------------------------------------------------------
        public bool TelVisible
        {
            set
            {
                DivTel.Visible = value;
            }
            get
            {
                return DivTel.Visible;
            }
        }

        //---------------------------------------------------------------------
        public String GetNev
        {
            // Returns the display text of the pair control, not its ID, so it gives the same value
            // as UgyfelText.
            get
            {
                return TextBoxInPairsUgyfelID.Text;
            }
        }


        //---------------------------------------------------------------------
        public String GetSzulIdoAsString
        {
            get {
                // When the text contains ", ", the result starts one character after the last
                // occurrence, so it keeps the space. For example, "A, B" gives " B". Without a
                // separator the whole text is returned.
                if (TextBoxszulHelyIdo.Text.Contains(", "))
                {
                    return TextBoxszulHelyIdo.Text.Substring(TextBoxszulHelyIdo.Text.LastIndexOf(", ") + 1);
                }
                else
                    return TextBoxszulHelyIdo.Text;
                
            }
        }

        //---------------------------------------------------------------------
        public String BrowseUrl
        {
            // An unset key returns String.Empty rather than null.
            get { return this.ViewState[UgyfelSzemelyazonositoControl.VIEWS_BrowseUrl] == null ? String.Empty : this.ViewState[UgyfelSzemelyazonositoControl.VIEWS_BrowseUrl].ToString(); }
            set { this.ViewState[UgyfelSzemelyazonositoControl.VIEWS_BrowseUrl] = value; }
        }

        //---------------------------------------------------------------------
        public String UgyfelText
        {
            get { return TextBoxInPairsUgyfelID.Text; }
        }

        //---------------------------------------------------------------------
        public String UgyfelID
        {
            get { return TextBoxInPairsUgyfelID.TextId; }
        }

        //---------------------------------------------------------------------
        public bool Required
        {
            get { return ValUgyfelID.Enabled; }
            // The validator and its callout extender are switched on or off together. The label is
            // then marked as required or optional to match.
            set { ValUgyfelID.Enabled = VEUgyfelID.Enabled = value; Fuggvenyek.Control_Functions.setControlsKotelezoOpcionalis(value, LabelUgyfelID); }
        }


        //---------------------------------------------------------------------
        public String ValidationGroup
        {
            get { return ValUgyfelID.ValidationGroup; }
            set { ValUgyfelID.ValidationGroup = value; }
        }

        //---------------------------------------------------------------------
        public bool Browseable
        {
            get { return GetBrowseControl.Visible; }
            set { GetBrowseControl.Visible = value; }
        }


        //---------------------------------------------------------------------
        public void ForceNewID(String id)
        {
            // Writes the ID into the save text box first, so the reload and any later
            // saveToTextBoxDB work from the same value.
            SaveTextBox.Text = id;
            loadFromTextBoxDB();
        }

        //---------------------------------------------------------------------
        public string getID()
        {
            return TextBoxInPairsUgyfelID.TextId;
        }

        //---------------------------------------------------------------------
        public void init(TextBoxDB SaveTextBox,
            Page page,
            WinIKSZ MyMasterPage,
            Panel PanelAdatok,
            AnyaAdatok MyAnyaAdatok = null,
            KepviseloAdatai MyKepviseloAdatai = null
            )
        {
            this.SaveTextBox = SaveTextBox;
            this.page = page;
            this.MyMasterPage = MyMasterPage;
            this.MyMasterControl = MyMasterPage.getMasterControl();
            this.PanelAdatok = PanelAdatok;

            this.MyAnyaAdatok = MyAnyaAdatok;
            this.MyKepviseloAdatai = MyKepviseloAdatai;


            // The browse control is pointed at the pair text box, so a picked record lands there
            // before OnUgyfelBrowse reloads from its TextId.
            BrowseControlUgyfelIDBrowse.setTargetMyControl(this.TextBoxInPairsUgyfelID);

            // Event handlers added in code are not kept across requests in Web Forms. init must
            // therefore run on every request, postbacks included, before the click events are
            // raised, or the browse and delete buttons do nothing here.
            BrowseControlUgyfelIDBrowse.getImageButtonBrowse().Click += OnUgyfelBrowse;
            BrowseControlUgyfelIDBrowse.getImageButtonDelete().Click += OnUgyfelDelete;
        }

        //---------------------------------------------------------------------
        public void loadFromTextBoxDB()
        {
            // Passes false, so an empty ID clears the boxes without refreshing representatives. A
            // non-empty ID still refreshes them, because the data branch of load ignores the flag.
            load(SaveTextBox.Text, false);
        }

        //---------------------------------------------------------------------
        public void saveToTextBoxDB()
        {
            // Stores only the ID, not the display text. loadFromTextBoxDB later rebuilds the text
            // from this ID.
            SaveTextBox.Text = TextBoxInPairsUgyfelID.TextId;
        }

        #region Tenyleges betoltesek a SQL-bol
        /// <summary>
        /// load first sets the pair control from id. It then decides on the pair control's
        /// resulting Text, not on id itself, whether to clear the boxes or query the database. In
        /// both branches the optional sub-controls are refreshed afterwards.
        /// </summary>
        [Obsolete("Tamas: A loadKepviselok() és a loadSzulok() metódust biztos kétszer kell meghívni?")]
        public void load(string id, bool KepviseloTolt = true)
        {
            TextBoxInPairsUgyfelID.loadDataNullable(id);

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                // nincs semmi!
                if (TextBoxInPairsUgyfelID.Text.Equals(String.Empty))
                {
                    Fuggvenyek.Control_Functions.ClearTextBoxes(TextBoxszulHelyIdo, TextBoxAnyus, TextBoxAllamP, TextBoxLakh, TextBoxTarth, TextBoxNeme, TextBoxSzulNev);
                    Fuggvenyek.Control_Functions.ClearTextBoxes(TextBoxElozoNev, TextBoxAdoszam, TextBoxTAJSzam, TextBoxSzemIgSzam, TextBoxTel);
                    loadSzulok();
                    
                    // KepviseloTolt only takes effect here, on the empty path. The query path
                    // below always calls loadKepviselok.
                    if (KepviseloTolt)
                    {
                        loadKepviselok(con);
                    }
                    return;
                }

                // TextId is parsed as a long with the invariant culture and turned back into a
                // string. Only an integer literal, such as "42" or "-7", can reach the {0}
                // placeholder. A non-numeric TextId throws FormatException here, and an empty or
                // null one throws too.
                string ugyfelId = long.Parse(TextBoxInPairsUgyfelID.TextId, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);

                // Each pair maps a column alias of the query to one text box. The columns Neve,
                // SzulIdo, SzulHely, Allamp2, TartJogcim, NagyK and UgyfelID are selected but not
                // mapped here.
                SqlViews.fillSqlFieldsToControl(con, SQL_UGYFEL_ADATOK, ugyfelId,
                    new FieldControlPeer("ElozoNev", TextBoxElozoNev),
                    new FieldControlPeer("SzulHelyIdo", TextBoxszulHelyIdo),
                    new FieldControlPeer("Allampolgarsag", TextBoxAllamP),
                    new FieldControlPeer("AnyjaNeve", TextBoxAnyus),
                    new FieldControlPeer("AllandoCim", TextBoxLakh),
                    new FieldControlPeer("THely", TextBoxTarth),
                    new FieldControlPeer("SzulNev", TextBoxSzulNev),
                    new FieldControlPeer("Neme", TextBoxNeme),
                    new FieldControlPeer("TAJSzam", TextBoxTAJSzam),
                    new FieldControlPeer("Adoszam", TextBoxAdoszam),
                    new FieldControlPeer("SzemIgSzam", TextBoxSzemIgSzam),
                    new FieldControlPeer("Tel", TextBoxTel)
                );
                // Both refreshes run after the text boxes are filled. The representative refresh
                // reuses the connection that is still open inside the using block.
                loadSzulok();
                loadKepviselok(con);
            }
        }

        //---------------------------------------------------------------------
        private void OnUgyfelBrowse(Object sender, ImageClickEventArgs e)
        {
            // load runs only when execute returns false. It uses the default KepviseloTolt of
            // true, so the representatives are refreshed on the empty path too.
            if (!BrowseControlUgyfelIDBrowse.execute(sender, TextBoxInPairsUgyfelID, MyMasterControl, PanelAdatok, Utils.PAGE_UGYFEL, Utils.PK_UGYFEL, Utils.TABLE_UGYFEL, true))
            {
                load(TextBoxInPairsUgyfelID.TextId);
            }
        }

        //---------------------------------------------------------------------
        private void OnUgyfelDelete(Object sender, ImageClickEventArgs e)
        {
            // After the pair control is reset, the reload uses whatever TextId remains, so the
            // detail boxes and sub-controls follow the cleared selection.
            TextBoxInPairsUgyfelID.resetData();
            load(TextBoxInPairsUgyfelID.TextId);
        }

        //---------------------------------------------------------------------
        private void loadSzulok()
        {
            if (MyAnyaAdatok != null)
            {
                // The mother-data control receives the current TextId together with a fixed true
                // flag.
                MyAnyaAdatok.refresh(TextBoxInPairsUgyfelID.TextId, true);
            }
        }

        //---------------------------------------------------------------------
        private void loadKepviselok(SqlConnection con)
        {
            if (MyKepviseloAdatai != null)
            {
                // The caller's open connection is passed on, so this refresh needs no connection
                // of its own. It therefore has to be called from inside load's using block.
                MyKepviseloAdatai.refresh(con, TextBoxInPairsUgyfelID.TextId);
            }
        }
        #endregion

        /// <summary>
        /// Returns DataPanel, not the PanelAdatok that init received.
        /// </summary>
        public Panel AdatPanel
        {
            get
            {
                return this.DataPanel;
            }
        }
    }
}
