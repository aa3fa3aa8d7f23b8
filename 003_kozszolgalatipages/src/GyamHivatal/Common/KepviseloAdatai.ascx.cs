/*
 * Shows a representative picked from the client table with that person's personal details, and
 * moves the chosen ID and title between these screen controls and a bound holder object. init
 * attaches the delete, popup-OK and title-change handlers and points the popup at a page chosen by
 * the current title value. Because handlers added in code are not kept between requests, init must
 * run on every request for them to fire on postback. initDataControls binds either TextBoxDB or
 * DropDownListDB holders. loadDataControls copies holder values into the controls,
 * saveDataControls or saveDBDataControls copy them back, and each path that changes the ID ends in
 * refresh, which queries the details over a connection the caller has already opened.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.Szoc;
using static kozszolgalati.Fuggvenyek;
using System.Data;
using kozszolgalati.pages.Common;
using GyHiv = kozszolgalati.pages.GyamHivatal.Common.GyHivCommon;


namespace kozszolgalati.pages.GyamHivatal.Common
{
	public class KepviseloAdatai : System.Web.UI.UserControl, IDataPanelUserControl
	{
		private Page page;
		private Panel PanelAdatok;
		private WinIKSZ MyMasterPage;

		protected Panel divKepviseloAdatok;
		protected Button ButtonTeszt;
		protected Label LKepvCaption;
		protected Panel DivAdatok;
		protected HtmlGenericControl div_htartminoseg;
		protected TextBox TextBoxHTartMinoseg;
		protected Label LabelKepviselo1ID;
		protected TextBoxInPairs TextBoxInPairsKepviselo1ID;
		protected BrowseButton BrowseButtonKepviseloIDBrowse;
		protected RequiredFieldValidator RequiredFieldValidator_Kepviselo1IDBrowse;
		protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender_Kepviselo1IDBrowse;
		protected HtmlGenericControl DivSzuletesiNev;
		protected TextBox TextBoxSzulNev;
		protected HtmlGenericControl DivSzulIdo;
		protected TextBox TextBoxKepSzul;
		protected HtmlGenericControl DivNeme;
		protected TextBox TextBoxNeme;
		protected HtmlGenericControl div_allamp;
		protected Label LabelAllamp;
		protected TextBox TextBoxKepAllamp;
		protected HtmlGenericControl divAN;
		protected TextBox TextBoxKepAnya;
		protected HtmlGenericControl div_lakohely;
		protected TextBox TextBoxKepLakohely;
		protected HtmlGenericControl div_tarthely;
		protected TextBox TextBoxKepTartHely;
		protected HtmlGenericControl div_ertcim;
		protected TextBox TextBoxKepErtCim;
		protected HtmlGenericControl divElerhetosegiHely;
		protected TextBox TextBoxElerhetosegiHely;
		protected HtmlGenericControl div_Elerhetoseg;
		protected TextBox TextBoxElerhetoseg22;
		protected HtmlGenericControl DivTel;
		protected TextBox TextBoxTel;
		protected HtmlGenericControl DivNevSzuloiHalozat;
		protected Label LabelNevSzuloiHalozat;
		protected TextBox TextBoxNevszuloiHalozat;
		protected Panel div_kepvtitulus;
		protected Label LBLKepvTitulus;
		protected DropDownList DDLKepviseloTitulus;
		protected Popup PopupKepviselo;

		#region Public Properties

		public TextBoxInPairs KepviseloID { get { return this.TextBoxInPairsKepviselo1ID; } }

		public TextBox Szul { get { return this.TextBoxKepSzul; } }
		public TextBox Allamp { get { return this.TextBoxKepAllamp; } }
		public TextBox Anya { get { return this.TextBoxKepAnya; } }
		public TextBox Lakohely { get { return this.TextBoxKepLakohely; } }
		public TextBox TartHely { get { return this.TextBoxKepTartHely; } }

		public DropDownList KepviseloTitulus { get { return DDLKepviseloTitulus; } }

        public DropDownListDB DataDDKepviseloID { get; private set; }
        public DropDownListDB DataDDKepviseloTitulus { get; private set; }

        public bool AllampVisible
		{
			get { return this.div_allamp.Visible; }
			set { this.div_allamp.Visible = value; }
		}

		private String KepviseloTitulusCaption { get { return this.LBLKepvTitulus.Text; }
			set { this.LBLKepvTitulus.Text = value; }
		}

		public String AllampCaption { get { return this.LabelAllamp.Text; }
			set { this.LabelAllamp.Text = value; }
		}

		public int KepviseloNum {
			// Stored in ViewState so the choice survives postbacks, and reads 1 until set.
			// refresh(con, ugyfelid) reads the second representative column for 2 and the first
			// column for any other value.
			get { return this.ViewState["KepviseloNum"] == null ? 1 : (int)this.ViewState["KepviseloNum"]; }
			set { this.ViewState["KepviseloNum"] = value; }
		}

		/// <summary>
		/// ertcim_visible is what ErtCimVisible returns and what refresh checks before running the
		/// address query. It starts false, so the address box is filled only after ErtCimVisible
		/// has been set to true, whatever the div's own visibility is.
		/// </summary>
		private bool ertcim_visible = false, lakhely_visible = true, tarthely_visible = true, elerhetoseg_visible = false;
		public bool TelVisible
		{
			get { return this.DivTel.Visible; }
			set { this.DivTel.Visible = value; }
		}

		/// <summary>
		/// Holders bound by initDataControls; they stay null until it is called.
		/// </summary>
		private TextBoxDB DataKepviseloID;
		private TextBoxDB DataKepviseloTitulus;
		private TextBoxDB DataHTartMinoseg;

		public TextBoxDB GetDataKepviseloID
		{
			get { return this.DataKepviseloID; }
		}

		public TextBoxDB GetDataKepviseloTitulus
		{
			get { return this.DataKepviseloTitulus; }
		}

		public bool ErtCimVisible
		{
			get { return this.ertcim_visible; }
			set {
					this.ertcim_visible = value;
					this.div_ertcim.Visible = value;
				}
		}

		public Popup GetPopup { get { return this.PopupKepviselo; } }

		public bool NemeVisible
		{
			get { return this.DivNeme.Visible; }
			set {
					this.DivNeme.Visible = value;
				}
		}
		public bool LakHelyVisible
		{
			get { return this.div_lakohely.Visible; }
			set {
				this.lakhely_visible = value;
				this.div_lakohely.Visible = value;
			}
		}
		public bool TartHelyVisible
		{
			get { return this.div_tarthely.Visible; }
			set {
				this.tarthely_visible = value;
				this.div_tarthely.Visible = value;
			}
		}

		/// <summary>
		/// Contact and phone rows are shown alternately: true shows the contact row and hides the
		/// phone row, and false does the reverse. The getter returns the stored flag, not either
		/// div, so a later TelVisible assignment can show or hide both rows without changing what
		/// this returns.
		/// </summary>
		public bool ElerhetosegVisible
		{
			get { return this.elerhetoseg_visible; }
			set {
				this.elerhetoseg_visible = value;
				this.div_Elerhetoseg.Visible = value;
				this.DivTel.Visible = !value;
			}
		}

		public bool NevSzuloiVisible
		{
			get { return this.DivNevSzuloiHalozat.Visible; }
			set { this.DivNevSzuloiHalozat.Visible = value; }
		}

		private bool szemelyiazons_visible = true;
		/// <summary>
		/// Toggles five rows at once, including the rows also controlled by NemeVisible and
		/// AllampVisible; for those two rows, whichever setter runs last decides.
		/// </summary>
		public bool SzemelyiAzonsVisible
		{
			get { return this.szemelyiazons_visible; }
			set {
				this.szemelyiazons_visible = value;
				this.DivSzuletesiNev.Visible = value;
				this.DivSzulIdo.Visible = value;
				this.DivNeme.Visible = value;
				this.div_allamp.Visible = value;
				this.divAN.Visible = value;
			}
		}

		bool GYGyamFixed = false;

		/// <summary>
		/// Assigning any value disables the title list and preselects Q; only the returned flag
		/// follows the assigned value. A filled DropDownList throws ArgumentOutOfRangeException for
		/// a value it lacks, so Q must already be among the loaded titles.
		/// </summary>
		public bool IsGYGyamFixed
		{
			get { return this.GYGyamFixed; }
			set {
				this.GYGyamFixed = value;
				this.DDLKepviseloTitulus.Enabled = false;
				this.DDLKepviseloTitulus.SelectedValue = "Q";	//Hivatalos gyám a GyHiv GyamFoAdataiban, hiveten megadott gyám esetén
			}
		}

		public bool TitulusVisible
		{
            get { return this.div_kepvtitulus.Visible; }
			set { this.div_kepvtitulus.Visible = value; }
        }

        public string Caption
		{
			get { return this.LKepvCaption.Text; }
            set { this.LKepvCaption.Text = value; }
		}
        public bool ReadOnly
        {
            // Reads true when read-only: the getter returns the inverse of the browse button's
            // visibility.
            get { return !this.BrowseButtonKepviseloIDBrowse.Visible; }
            set {
                this.BrowseButtonKepviseloIDBrowse.Visible = !value;
            }
        }

        /// <summary>
        /// The getter formats the height value and parses it back as an integer. A height set
        /// through the setter, such as 200, reads back as 200, while a fractional height such as
        /// 12.5 makes Int32.Parse throw FormatException.
        /// </summary>
        public int HeigthAdatok
        {
            get {
                return Int32.Parse(this.DivAdatok.Height.Value.ToString());
            }
            set { this.DivAdatok.Height = Unit.Pixel(value); }
        }

        /// <summary>
        /// Required means the validator belongs to VALG_INSALAPDATA. Setting true also marks the
        /// label as mandatory and enables both the validator and its callout; false moves the
        /// validator to VALG_NOTHING, marks the label optional and disables both.
        /// </summary>
        public bool Kotelezo {
			get { return this.RequiredFieldValidator_Kepviselo1IDBrowse.ValidationGroup.Equals(GyHiv.VALG_INSALAPDATA); }
			set {
				if (value)
				{
					this.RequiredFieldValidator_Kepviselo1IDBrowse.ValidationGroup = GyHiv.VALG_INSALAPDATA;
					Control_Functions.setKotelezo(this.LabelKepviselo1ID);
				}
				else
				{
					this.RequiredFieldValidator_Kepviselo1IDBrowse.ValidationGroup = GyHiv.VALG_NOTHING;
					Control_Functions.setOpcionalis(this.LabelKepviselo1ID);

				}
				this.RequiredFieldValidator_Kepviselo1IDBrowse.Enabled = value;
				this.ValidatorCalloutExtender_Kepviselo1IDBrowse.Enabled = value;
			}
		}

		#endregion

        /// <summary>
        /// When DropDownListDB holders are bound, copies every title option into the holder list,
        /// so that saveDBDataControls can select a title value that exists there. This runs on
        /// every load, postbacks included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (KepviseloTitulus.Items.Count != 0 && DataDDKepviseloTitulus != null)
            {
                //Titulus DDL adatkötése
                foreach (ListItem li in KepviseloTitulus.Items)
                {
                    DataDDKepviseloTitulus.Items.Add(li);
                }
            }
        }

		/// <summary>
		/// The popup page follows the title selected at the moment this runs, which is before the
		/// list is filled below on the first request: A selects PAGE_GONDNOK, Q selects
		/// PAGE_HIVATASOSGYAM, and anything else keeps PAGE_KEPVISELO.
		/// </summary>
		public void init(Page page, Panel PanelAdatok, WinIKSZ MyMasterPage, bool NevelesbeVetel = false, bool GyamsGondnsAAll = false, bool VedelembeVetel = false )
		{
            if (!IsPostBack)
            {
                // The test button is offered only to administrators.
                this.ButtonTeszt.Visible = MyMasterPage.IsAdmin;
            }

			this.page = page;
			this.PanelAdatok = PanelAdatok;
			this.MyMasterPage = MyMasterPage;
			this.PopupKepviselo.Url = GyHiv.PAGE_KEPVISELO;
			if (DDLKepviseloTitulus.SelectedValue.Equals("A"))
				this.PopupKepviselo.Url = GyHiv.PAGE_GONDNOK;
			else if (DDLKepviseloTitulus.SelectedValue.Equals("Q"))	//A "Q" a hivatásos gyám
				this.PopupKepviselo.Url = GyHiv.PAGE_HIVATASOSGYAM;

            PopupKepviselo.myInit(BrowseButtonKepviseloIDBrowse, GyHiv.TABLE_UGYFEL, TextBoxInPairsKepviselo1ID, GyHiv.PK_UGYFEL, new System.Web.UI.WebControls.Panel[] { DivAdatok });

            this.BrowseButtonKepviseloIDBrowse.ImageDeleteButton.Click += new ImageClickEventHandler(this.OnKepviseloDelete);
            PopupKepviselo.ButtonOK.Click += new ImageClickEventHandler(this.OnKepviseloBrowse);
			this.DDLKepviseloTitulus.SelectedIndexChanged += new EventHandler(this.OnNevelesbeVetKepvJellegeSelect);

			if (!IsPostBack)
			{
				// In this mode the list holds KepvJelleg values and posts back on change, which
				// lets OnNevelesbeVetKepvJellegeSelect show the network row for the selected kind.
				// refresh also checks AutoPostBack to recognise this mode.
				if (NevelesbeVetel)
				{
					this.KepviseloTitulusCaption = "A törvényes képviselet jellege:";
					Control_Functions.fillControlWithArray2(this.DDLKepviseloTitulus, ListaData.NevelesbeVetel.KepvJelleg, false, false, "");
					this.DDLKepviseloTitulus.AutoPostBack = true;
				}
				else
				{
					Control_Functions.fillControlWithArray3Aktiv(this.DDLKepviseloTitulus, ListaData.Common.Kepviselo.KepviseloTitulusokExt, null, false, true);
				}

				if (GyamsGondnsAAll)
				{
					this.div_kepvtitulus.Visible = false;
				}
			}
		}

		/// <summary>
		/// Refills the title list from the same source that init would pick and passes aktiv on to
		/// the fill helper. Unlike init, it never switches on AutoPostBack and never changes the
		/// caption.
		/// </summary>
		public void fillKepviseloTitulusDDL(bool? aktiv, bool NevelesbeVetel = false, bool VedelembeVetel = false)
		{
			if (NevelesbeVetel)
			{
				Control_Functions.fillControlWithArray3Aktiv(this.DDLKepviseloTitulus, ListaData.NevelesbeVetel.KepvJelleg, aktiv, false, false);
			}
			else
			{
				Control_Functions.fillControlWithArray3Aktiv(this.DDLKepviseloTitulus, ListaData.Common.Kepviselo.KepviseloTitulusokExt, aktiv, false, true);
			}
		}

		/// <summary>
		/// Clears the chosen representative and returns the title to the first entry. It then opens
		/// its own connection, because refresh needs an open one to reload the detail boxes.
		/// </summary>
		private void OnKepviseloDelete(object sender, ImageClickEventArgs e)
		{
			TextBoxInPairsKepviselo1ID.resetData();
			KepviseloTitulus.SelectedIndex = 0;

			using (SqlConnection myconns = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!myconns.State.Equals(ConnectionState.Open))
					myconns.Open();
			
				this.refresh(myconns);
			}
		}
		/// <summary>
		/// Beállítjuk az üzleti objektumok propertyjeit
		/// </summary>
		public void initDataControls(TextBoxDB DataKepviseloID, TextBoxDB DataKepviseloTitulus)
            {
			// This overload also forgets any earlier HTartMinoseg holder, so that box is no longer
			// loaded or saved.
			this.DataKepviseloID = DataKepviseloID;
			this.DataKepviseloTitulus = DataKepviseloTitulus;
			this.DataHTartMinoseg = null;
            }

		/// <summary>
		/// Also binds the HTartMinoseg holder and makes its row visible; the other overloads do not
		/// hide the row again.
		/// </summary>
		public void initDataControls(TextBoxDB DataKepviseloID, TextBoxDB DataKepviseloTitulus, TextBoxDB DataHTartMinoseg)
		{
			this.initDataControls(DataKepviseloID, DataKepviseloTitulus);
			this.DataHTartMinoseg = DataHTartMinoseg;
			this.div_htartminoseg.Visible = true;
		}

		/// <summary>
		/// Binds the holders that saveDBDataControls writes to. TextBoxDB holders set earlier stay
		/// bound, and loadDataControls applies them first, so the dropdown values win for both ID
		/// and title.
		/// </summary>
		public void initDataControls(DropDownListDB DataKepviseloID, DropDownListDB DataKepviseloTitulus)
		{
			this.DataDDKepviseloID = DataKepviseloID;
			this.DataDDKepviseloTitulus = DataKepviseloTitulus;
			this.DataHTartMinoseg = null;
		}

		/// <summary>
		/// Copies holder values into the controls, and refresh then reloads the details for the
		/// resulting ID.
		/// </summary>
		public void loadDataControls(SqlConnection myconns)
		{
			{
				if(this.DataKepviseloID != null)
					this.KepviseloID.loadDataNullable(this.DataKepviseloID.Text);
				if (this.DataDDKepviseloID != null)
				{
					this.KepviseloID.Text = DataDDKepviseloID.SelectedItem.Text;
					this.KepviseloID.TextId = DataDDKepviseloID.SelectedItem.Value;
				}

				// DropDownList throws ArgumentOutOfRangeException for a value it does not contain,
				// such as a title missing from the list; in that case the first entry is selected
				// instead.
				try
				{
					if(this.DataKepviseloTitulus != null)
						this.KepviseloTitulus.SelectedValue = this.DataKepviseloTitulus.Text;
					if (this.DataDDKepviseloTitulus != null)
						this.KepviseloTitulus.SelectedValue = DataDDKepviseloTitulus.SelectedValue;

				}
				catch (ArgumentOutOfRangeException)
				{
					this.KepviseloTitulus.SelectedIndex = 0;
				}
				if(this.DataHTartMinoseg != null)
					this.TextBoxHTartMinoseg.Text = this.DataHTartMinoseg.Text;
				this.refresh(myconns);
			}
		}

		/// <summary>
		/// Both TextBoxDB holders are used without a null check, so initDataControls must have
		/// bound them first.
		/// </summary>
		public void saveDataControls()		//Temp tábla
		{
            DataKepviseloID.Text = this.KepviseloID.TextId;
			DataKepviseloTitulus.Text = KepviseloTitulus.SelectedValue;
			if(this.DataHTartMinoseg != null)
				this.DataHTartMinoseg.Text = this.TextBoxHTartMinoseg.Text;
		}

		/// <summary>
		/// Adds the current representative as a new option and selects it, so the holder can select
		/// an ID it did not list before. The title holder must already contain the selected title,
		/// which the copy made in Page_Load provides.
		/// </summary>
		public void saveDBDataControls()	//DropDown tábla
		{
			DataDDKepviseloID.Items.Add(new ListItem(KepviseloID.Text, KepviseloID.TextId));
			DataDDKepviseloID.SelectedValue = KepviseloID.TextId;
			DataDDKepviseloTitulus.SelectedValue = KepviseloTitulus.SelectedValue;
			if (this.DataHTartMinoseg != null)
				this.DataHTartMinoseg.Text = this.TextBoxHTartMinoseg.Text;
		}

		/// <summary>
		/// Empties the holders and then pushes the empty values into the controls. The dropdown
		/// holder is left with one blank option so its selected item reads as empty. The TextBoxDB
		/// holders are cleared only when both are bound. loadDataControls already calls refresh, so
		/// refresh runs twice.
		/// </summary>
		public void resetDataControls(SqlConnection con)
		{
			if (DataKepviseloID != null && DataKepviseloTitulus != null)
				DataKepviseloID.Text = DataKepviseloTitulus.Text = string.Empty;
			if (DataDDKepviseloID != null)
			{
				DataDDKepviseloID.Items.Clear();
				DataDDKepviseloID.Items.Add("");
			}
			this.loadDataControls(con);
			this.refresh(con);
		}

		/// <summary>
		/// ugyfelid alapján betölti a képviselőt és az adatait
		/// </summary>
		/// <param name="ugyfelid"></param>
		public void refresh(SqlConnection myconns, string ugyfelid)
		{
			// Loads the representative that KepviseloNum selects from the client's row: column 0
			// for 1, column 1 for 2, with -1 meaning none. For a row (15, -1), KepviseloNum 2
			// finds -1 and clears the ID and title, while 1 loads 15. Any other KepviseloNum
			// passes the column 0 check but loads nothing, so the current ID stays. A non-numeric
			// ugyfelid skips the query and clears. In every case the detail boxes are refreshed
			// afterwards.
			if(!ugyfelid.Equals(string.Empty))
			{
				int ugyfelidSzam;
				DataRowCollection drsqlC = int.TryParse(ugyfelid, out ugyfelidSzam)
					? DBFuncs.getValueFromSqlCon<DataRowCollection>(myconns, string.Format(SqlViews.SQL_KEPVISELO1ID, ugyfelidSzam), null, null, true, null, 0)
					: null;
				if (drsqlC != null
					&& drsqlC.Count != 0
					&& !(drsqlC[0][this.KepviseloNum == 2 ? 1 : 0].ToString().Equals((-1).ToString())))
				{
					if (this.KepviseloNum == 1) //Képviselő1
					{
						if (drsqlC[0][0] != null &&  !(drsqlC[0][0].ToString().Equals((-1).ToString())))
							this.KepviseloID.loadDataNullable(drsqlC[0][0].ToString());
					}
					else if (this.KepviseloNum == 2) //Képviselő2
					{
						if (drsqlC[0][1] != null &&  !(drsqlC[0][1].ToString().Equals((-1).ToString())))
							this.KepviseloID.loadDataNullable(drsqlC[0][1].ToString());
					}
				}
				else
				{
					this.KepviseloID.resetData();
					this.KepviseloTitulus.SelectedValue = string.Empty;
				}
			}
			else  this.KepviseloID.resetData();
			this.refresh(myconns);
		}

		/// <summary>
		/// Fgv frissíti adatokat a Képviselőhöz (1-es)
		/// </summary>
		public void refresh(SqlConnection myconns)	
		{
			// An empty ID clears only these seven boxes. The boxes filled from Tel, Elerhetoseg,
			// NeveloszuloiHalozat and the two Cim queries keep their text.
			if (this.TextBoxInPairsKepviselo1ID.Text.Equals(string.Empty))
			{
				Control_Functions.ClearTextBoxes(this.TextBoxKepAllamp, this.TextBoxKepSzul, this.TextBoxKepAnya, this.TextBoxKepLakohely, this.TextBoxKepTartHely, this.TextBoxNeme, this.TextBoxSzulNev);
			}
			else
			{
				// Each FieldControlPeer maps a result column to the box that shows it, and each of
				// the three queries takes the representative's ID.
				SqlViews.fillSqlFieldsToControl(myconns,
					SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsKepviselo1ID.TextId,
					new FieldControlPeer(TextBoxKepAllamp, "Allampolgarsag"),
					new FieldControlPeer(TextBoxKepSzul, "SzulHelyIdo"),
					new FieldControlPeer(TextBoxKepAnya, "AnyjaNeve"),
					new FieldControlPeer(TextBoxKepLakohely, "AllandoCim"),
					new FieldControlPeer(TextBoxKepTartHely, "THely"),
					new FieldControlPeer(TextBoxSzulNev, "SzulNev"),
					new FieldControlPeer(TextBoxNeme, "Neme"),
					new FieldControlPeer(TextBoxTel, "Tel"),
					new FieldControlPeer(TextBoxElerhetoseg22, "Elerhetoseg"),
					new FieldControlPeer(TextBoxNevszuloiHalozat, "NeveloszuloiHalozat")
				);

				if (this.ErtCimVisible)
				{
					SqlViews.fillSqlFieldsToControl(myconns,
						SqlViews.SQL_UGYFEL_ELSODLEGES, TextBoxInPairsKepviselo1ID.TextId,
						new FieldControlPeer(TextBoxKepErtCim, "Cim")
					);
				}
				
				SqlViews.fillSqlFieldsToControl(myconns,
					SqlViews.SQL_UGYFEL_SZEKHELY, TextBoxInPairsKepviselo1ID.TextId,
					new FieldControlPeer(TextBoxElerhetosegiHely, "Cim")
				);
				// AutoPostBack is switched on only in NevelesbeVetel mode, so only there is the
				// network-row rule reapplied for a newly loaded representative.
				if(this.DDLKepviseloTitulus.AutoPostBack)
					this.OnNevelesbeVetKepvJellegeSelect(null, null);
			}
		}

		private void OnKepviseloBrowse(object sender, ImageClickEventArgs e)
		{
			using (SqlConnection myconns = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!myconns.State.Equals(ConnectionState.Open))
					myconns.Open();

				this.refresh(myconns);
			}
		}

		/// <summary>
		/// Contains is a substring test. A value of N, V or NV shows the network row with the
		/// network caption, and A, H or AH shows it with the child-protection service caption; any
		/// other value hides it.
		/// </summary>
		private void OnNevelesbeVetKepvJellegeSelect(object sender, EventArgs e)
		{
			// Needed before the Contains tests: every string contains the empty string, so an
			// empty selection would otherwise match the first branch and show the row.
			if(this.DDLKepviseloTitulus.SelectedValue.Equals(string.Empty))
				return;

			if ("NV".Contains(DDLKepviseloTitulus.SelectedValue)
				)
				{
					this.NevSzuloiVisible = true;
					this.LabelNevSzuloiHalozat.Text = "A nevelőszülőt foglalkoztató nevelőszülői hálózat megnevezése:";
				}
			else if ("AH".Contains(DDLKepviseloTitulus.SelectedValue))
			{
				this.NevSzuloiVisible = true;
				this.LabelNevSzuloiHalozat.Text = "A gyermekvédelmi gyámot foglalkoztató területi gyermekvédelmi szakszolgálat megnevezése:";
			}
			else
				this.NevSzuloiVisible = false;

		}

		public Panel AdatPanel { get { return this.DivAdatok; } }


		#region TESZT
		public void OnTeszt(object sender, EventArgs e)
		{
			this.TextBoxInPairsKepviselo1ID.loadDataNullable(GyHiv.getRandomUgyfel(""));
			// Random.Next excludes its upper bound. With three or more entries this picks an index
			// from 1 to Count minus 2, skipping the first and last entries; with three entries it
			// is always 1, and with fewer than two entries Next throws
			// ArgumentOutOfRangeException.
			this.DDLKepviseloTitulus.SelectedIndex = new Random().Next(1, DDLKepviseloTitulus.Items.Count - 1);
			using (SqlConnection myconns = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!myconns.State.Equals(ConnectionState.Open))
					myconns.Open();
			
				this.refresh(myconns);
			}

		}
		#endregion
	}
}
