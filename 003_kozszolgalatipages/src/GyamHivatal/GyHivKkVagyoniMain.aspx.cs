/*
 * Edits asset records in a master/detail page: a master grid picks a record, a panel of fields
 * holds it, and nine detail tabs each keep their own rows in a temporary table that the master
 * control writes out on save. Page_Load runs on every request. On first load it fills the code
 * lists. On every request it registers each detail tab with the master control and wires every
 * button, grid and dropdown handler. Detail handlers copy dropdown and picker values into hidden
 * DB text boxes before a temporary save, and copy them back on select. Property rows are split by
 * their PasszivIngatlan flag into active and passive halves held in session, and the halves are
 * merged back into the grid before Edit or Post.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static Fuggvenyek.Control_Functions;
using static Fuggvenyek.DBFuncs;
using static Fuggvenyek.PageAndBrowserFunctions;
using static Fuggvenyek.SessionFunctions;
using static kozszolgalati.Classes.Constans;
using static kozszolgalati.pages.Common.SqlViews;
using static kozszolgalati.pages.GyamHivatal.Common.GyHivCommon;
using static kozszolgalati.pages.GyamHivatal.Common.ListaData;
using static kozszolgalati.pages.GyamHivatal.Common.ListaData.KkVagyoniAdatok;

namespace kozszolgalati.pages.GyamHivatal
{
	public partial class GyHivKkVagyoniMain : Page, IServerSideValidator, IIntezkedesMain, IFillDataOnState, IEditPostDontClose
	{
		/// <summary>
		/// Name of the request parameter that, when present, narrows the master data source to one
		/// client; see the "(1=1)" replacement in Page_Load.
		/// </summary>
		public static readonly string PARAM_UGYFELID = "UGYFEL";
		/// <summary>
		/// Session keys for the active/passive property split and the last shown view; they live
		/// per user session, so they survive postbacks while the grid shows only one half.
		/// </summary>
		private static readonly string SESSION_PASSZIVING = "SESSION_PASSZIVING";
		private static readonly string SESSION_AKTIVING = "SESSION_AKTIVING";
		private static readonly string SESSION_LASTPasszivSel = "SESSION_LASTPasszivSel";

		/// <summary>
		/// These references are set again in Page_Load on every request, so handlers may use them
		/// only after Page_Load has run.
		/// </summary>
		private WinIKSZ MyMasterPage;
		private MasterControl MyMasterControl;
		private GyHivCommon MyGyHivCommon;

		/// <summary>
		/// While the cancel button is hidden, the ID comes from the master grid selection.
		/// Otherwise it comes from the session value that OnBackCancel and Post(true) store after a
		/// save.
		/// </summary>
		public string getID()
		{ return !MyMasterControl.getCancelButton().Visible ? MyMasterControl.getSelectedID() : Session[GyHivCommon.SESSION_MYNEWID].ToString(); }
		/// <summary>
		/// Fixed code this page reports through IIntezkedesMain.
		/// </summary>
		public int getIntezkedesKod() { return 17008; }

		#region Session
		/// <summary>
		/// Passive property rows kept aside in session while the grid shows the active view;
		/// savePasszivIng and addPlusPasszivIng fill it, and concatAktivPasszivIng reads it.
		/// </summary>
		private DataTable PasszivIng
		{
			get { return (DataTable)Session[SESSION_PASSZIVING]; }
			set { Session[SESSION_PASSZIVING] = value; }
		}
		/// <summary>
		/// Active property rows kept aside in session while the grid shows the passive view; the
		/// counterpart of PasszivIng.
		/// </summary>
		private DataTable AktivIng
		{
			get { return (DataTable)Session[SESSION_AKTIVING]; }
			set { Session[SESSION_AKTIVING] = value; }
		}
		/// <summary>
		/// Index of the view (0 active, 1 passive) last applied by OnAktivPasszivIngatlan. The
		/// unboxing cast needs the session key to be present, which the first-load branch of
		/// Page_Load ensures by storing 0.
		/// </summary>
		private int LastPasszivSel
		{
			get { return (int)Session[SESSION_LASTPasszivSel]; }
			set { Session[SESSION_LASTPasszivSel] = value; }
		}
		#endregion

		/// <summary>
		/// Order matters here: master references first, then list filling, data source narrowing,
		/// temporary-table registration and handler wiring. Handlers are attached again on every
		/// request because Web Forms does not persist event subscriptions across postbacks.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			// The share field gets the extra characters "/,." as an argument, while the value
			// field below uses the call's default.
			NUMBER_PLUS(FilteredTextBoxExtenderTextBoxDBTulHanyad, @"/,.");
			NUMBER_PLUS(FilteredTextBoxExtenderTextBoxDBErtek4);

			MyMasterPage = (WinIKSZ)Page.Master;
			MyMasterControl = MyMasterPage.getMasterControl();

			// The lists are refilled on first load, and also on a postback where the manager
			// status list came back empty. Either way the active/passive session tables and the
			// last view index are reset to empty and 0, which discards any split in progress.
			if (!IsPostBack || DropDownListVagyonKezeloJogallas_.Items.Count == 0)
			{
				putSessionStat(Page, SESSION_PASSZIVING, new DataTable());
				putSessionStat(Page, SESSION_AKTIVING, new DataTable());
				putSessionStat(Page, SESSION_LASTPasszivSel, 0);
				GyHivCommon.setGridMegnevezesek(GridViewData);
				GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID);
				fillControlWithArray2(DropDownListKKVagyGondn, ListaData.KkVagyoniAdatok.KiskoruGondnokoltOnjogu, false);
				// Both manager status lists are filled here with a null aktiv flag; fillOnState
				// fills them again with the flag chosen by OnNew or OnSelect.
				fillControlWithArray3Aktiv(DropDownListVagyonKezeloJogallas_, ListaData.KkVagyoniAdatok.VagyonKezeloJogallas, null);
				fillControlWithArray3Aktiv(DropDownListVagyonKezelo2Jogallas_, ListaData.KkVagyoniAdatok.VagyonKezeloJogallas, null);
				fillControlWithArray2(DropDownListFSzamlaTipus, ListaData.KkVagyoniAdatok.FSzamlaTipus, false);
				fillControlWithArray2(DropDownListErtekpTipus, ListaData.KkVagyoniAdatok.ErtekpTipus, false);
				fillControlWithArray2(DropDownListVAJTipus, ListaData.KkVagyoniAdatok.VagyoniErtekuJog.Tipusa, false);
				fillControlWithArray2(DropDownListVAJTargya, ListaData.KkVagyoniAdatok.VagyoniErtekuJog.Targya, false);
				fillControlWithArray2(DropDownListEPKErtekTip, ListaData.KkVagyoniAdatok.ErtekpTipus, false);
				fillControlWithArray2(DropDownListSzamadasTipus, ListaData.KkVagyoniAdatok.SzamadasTip, false);
				// The codes B and K are what OnSelectBK and OnEvesSzamBevSave test for.
				InputDropDownBK.loadFromArray(new[,] { { "Bevétel", "B" }, { "Kiadás", "K" } });
				refreshIngatlanTipusok();
				fillControlWithArray2(DropDownListDBJogNyilAdoJogallas, ListaData.KkVagyoniAdatok.Jognyilatkozat.JogNyAdo, false);
				fillControlWithArray2(DropDownListDBJogNyilTulJogKezd, ListaData.KkVagyoniAdatok.Jognyilatkozat.TulJogKezd, false);
				fillControlWithArray2(DropDownListDBJogNyilDontes, ListaData.KkVagyoniAdatok.Jognyilatkozat.GyamhivJovahagyas, false);
				fillControlWithArray2(DropDownListDBJogNyilAdoJogallas2, ListaData.KkVagyoniAdatok.Jognyilatkozat.JogNyAdo, false);
				fillControlWithArray2(DropDownListDBJogNyilTulJogKezd2, ListaData.KkVagyoniAdatok.Jognyilatkozat.TulJogKezd, false);
				fillControlWithArray2(DropDownListDBJogNyilDontes2, ListaData.KkVagyoniAdatok.Jognyilatkozat.GyamhivJovahagyas, false);
				fillControlWithArray2(DropDownListDBJogNyilAdoJogallas3, ListaData.KkVagyoniAdatok.Jognyilatkozat.JogNyAdo, false);
				fillControlWithArray2(DropDownListDBJogNyilTulJogKezd3, ListaData.KkVagyoniAdatok.Jognyilatkozat.TulJogKezd, false);
				fillControlWithArray2(DropDownListDBJogNyilDontes3, ListaData.KkVagyoniAdatok.Jognyilatkozat.GyamhivJovahagyas, false);
				fillControlWithArray2(DropDownListMegszOka_, ListaData.KkVagyoniAdatok.MegszunesOka, false);

				// ID and text are both the currency short name, so SelectedValue is a code such as
				// "HUF". OnFolyoszAdd, OnKamatAdd, OnPenzNem and the save handlers rely on this.
				string sql = @"select RovidNev ID, RovidNev RovidNev from Penznem order by RovidNev";

				fillControl(DropDownListDBPenznem, sql, "", "");
				fillControl(DropDownListDBKamatPenznem, sql, "", "");
			}

			// The parameter is converted with asIntParameter before it goes into the SQL text,
			// replacing the "(1=1)" placeholder. For example, UGYFEL=42 gives "(UgyfelID=42)". If
			// the select text has no such placeholder, Replace leaves it unchanged.
			if (Request.Params[PARAM_UGYFELID] != null)
			{
				dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("(1=1)", String.Format("(UgyfelID={0})", Request.Params[PARAM_UGYFELID].ToString().asIntParameter()));
			}

			MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivKkVagyoniMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);

			// Only in a modal window opened straight into editing does the return button become
			// visible.
			if (MyMasterControl.isModal())
			{
				if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
				{
					MyMasterControl.getReturnButton().Visible = true;
				}
			}


			setKotelezo(LabelIratSzam, LabelDatum1, LabelDatum2, LabelKKVagyGondn, InputTextHrsz,
				InputTextErtek2, LabelErtekpTipus, LabelPenzIntID, LabelErtekPID, LabelBetetKonyvCopy,
				LabelFSzamlaTipus, InputDateFSzamlaDatum, LabelErtek4, LabelVAJTipus,
				LabelVAJTargya, LabelEPKErtekTip, LabelKamatErtekPID, LabelRHatSzama, LabelFHatSzama);

			// Each detail tab follows the same two steps: initPage binds the control to its panel,
			// then a TempOperation ties the tab ID, control, data source, table name and column
			// names together and registers them with the master control.
			bool Modal = MyMasterPage.getMasterControl().isModal();
			TempControlKkVagyoniIngatlan.initPage(PanelTempControlKkVagyoniIngatlan, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelIngatlanok.ID, TempControlKkVagyoniIngatlan, dsGyHivKkVagyoniIngatlan, "GyHivKkVagyoniIngatlan", "FKID1", "ID", MyMasterPage, Modal));

			TempControlGyHivKkVagyoniIngosag.initPage(PanelTempControlGyHivKkVagyoniIngosag, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelIngosag.ID, TempControlGyHivKkVagyoniIngosag, DSGyHivKkVagyoniIngosag, "GyHivKkVagyoniIngosag", "FKID2", "ID", MyMasterPage, Modal));

			TempControlGyHivKkVagyoniFolyoszamla.initPage(PanelTempControlGyHivKkVagyoniFolyoszamla, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelGyHivKkVagyoniFolyoszamla.ID, TempControlGyHivKkVagyoniFolyoszamla, DSGyHivKkVagyoniFolyoszamla, "GyHivKkVagyoniFolyoszamla", "FKID3", "ID", MyMasterPage, Modal));

			TempControlGyHivKkVagyoniErtekp.initPage(PanelTempControlGyHivKkVagyoniErtekp, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelGyHivKkVagyoniErtekp.ID, TempControlGyHivKkVagyoniErtekp, DSGyHivKkVagyoniErtekp, "GyHivKkVagyoniErtekp", "FKID4", "ID", MyMasterPage, Modal));

			TempControlGyHivKkVagyoniSzamadas.initPage(PanelGyHivKkVagyoniSzamadas, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelGyHivKkVagyoniSzamadas.ID, TempControlGyHivKkVagyoniSzamadas, DSGyHivKkVagyoniSzamadas, "GyHivKkVagyoniSzamadas", "FKID5", "ID", MyMasterPage, Modal));

			TempControlKamatok.initPage(PanelKamatok, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelKamatok.ID, TempControlKamatok, DSKamatok, "GyHivKkVagyoniKamatok", "FKID6", "ID", MyMasterPage, Modal));

			// The $1 and $2 placeholders in the rights query are replaced with ListaData.toView
			// output built from the type and target lists. This way the query text carries those
			// fixed lists in place of a code table.
			DSVagyoniErtekuJog.SelectCommand = DSVagyoniErtekuJog.SelectCommand.Replace(
						"$1", ListaData.toView(VagyoniErtekuJog.Tipusa, "id", "nev"));
			DSVagyoniErtekuJog.SelectCommand = DSVagyoniErtekuJog.SelectCommand.Replace(
						"$2", ListaData.toView(VagyoniErtekuJog.Targya, "id", "nev"));
			TempControlVagyoniErtekuJog.initPage(PanelVagyoniErtekuJog, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelVagyoniErtekuJog.ID, TempControlVagyoniErtekuJog, DSVagyoniErtekuJog, "GyHivkkVagyoniErtekuJog", "FKID7", "ID", MyMasterPage, Modal));

			TempControlEvesSzamBevetelei.initPage(PanelEvesSzamBevetelei, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelEvesSzamBevetelei.ID, TempControlEvesSzamBevetelei, DSEvesSzamBevetelei, "GyHivKKVagyoniEvesSzamBevetelei", "FKID8", "ID", MyMasterPage, Modal));

			TempControlErtekPKamat.initPage(PanelErtekPKamat, MyMasterPage, Modal);
			MyMasterControl.putListTempTable(new TempOperation(TabPanelErtekPKamat.ID, TempControlErtekPKamat, DSErtekPKamat, "GyHivKKVagyoniErtekPKamatok", "FKID10", "ID", MyMasterPage, Modal));

			// For each master button, the matching disable call comes before the page's own
			// handler is attached, so these handlers handle save, edit and select for this page.
			MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);
            MyMasterControl.getNewButton().Click += OnNew;

			MyMasterControl.disablePostHandler();
			MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += OnPost;
			MyMasterControl.getPostDontCloseButton().Click += OnPostDontClose;

			MyMasterControl.disableEditHandler();
			MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += OnEdit;
			MyMasterControl.getEditDontCloseButton().Click += OnEditDontClose;

			MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;
            // Cancel, back and return all share one handler, which stores the posted ID and clears
            // the property session tables.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

			// Every detail tab gets the same pattern: the control's own add and save handling is
			// disabled, and page handlers are attached that fill hidden fields before tempNew or
			// tempSave.
			TempControlGyHivKkVagyoniFolyoszamla.disableNewHandler();
			TempControlGyHivKkVagyoniFolyoszamla.ButtonAdd.Click += OnFolyoszAdd;
			TempControlGyHivKkVagyoniFolyoszamla.disableSaveHandler();
			TempControlGyHivKkVagyoniFolyoszamla.ButtonSave.Click += OnFolyoszSave;
			TempControlGyHivKkVagyoniFolyoszamla.GridViewtemp.SelectedIndexChanged += OnFolyoSelect;

			TempControlKamatok.disableNewHandler();
			TempControlKamatok.ButtonAdd.Click += OnKamatAdd;
			TempControlKamatok.disableSaveHandler();
			TempControlKamatok.ButtonSave.Click += OnKamatSave;
			TempControlKamatok.GridViewtemp.SelectedIndexChanged += OnKamatSelect;

			TempControlGyHivKkVagyoniErtekp.disableNewHandler();
			TempControlGyHivKkVagyoniErtekp.ButtonAdd.Click += OnErtekpAdd;
			TempControlGyHivKkVagyoniErtekp.disableSaveHandler();
			TempControlGyHivKkVagyoniErtekp.ButtonSave.Click += OnErtekpSave;
			TempControlGyHivKkVagyoniErtekp.GridViewtemp.SelectedIndexChanged += OnErtekpSelect;

			TempControlGyHivKkVagyoniIngosag.disableNewHandler();
			TempControlGyHivKkVagyoniIngosag.ButtonAdd.Click += OnIngosagAdd;
			TempControlGyHivKkVagyoniIngosag.disableSaveHandler();
			TempControlGyHivKkVagyoniIngosag.ButtonSave.Click += OnIngosagSave;
			TempControlGyHivKkVagyoniIngosag.GridViewtemp.SelectedIndexChanged += OnIngosagSelect;

			TempControlKkVagyoniIngatlan.disableNewHandler();
			TempControlKkVagyoniIngatlan.ButtonAdd.Click += OnIngatlanAdd;
			TempControlKkVagyoniIngatlan.disableSaveHandler();
			TempControlKkVagyoniIngatlan.ButtonSave.Click += OnIngatlanSave;
			TempControlKkVagyoniIngatlan.GridViewtemp.SelectedIndexChanged += OnIngatlanSelect;

			TempControlVagyoniErtekuJog.disableNewHandler();
			TempControlVagyoniErtekuJog.ButtonAdd.Click += OnVagyonijogAdd;
			TempControlVagyoniErtekuJog.disableSaveHandler();
			TempControlVagyoniErtekuJog.ButtonSave.Click += OnVagyonijogSave;
			TempControlVagyoniErtekuJog.GridViewtemp.SelectedIndexChanged += OnVagyonijogSelect;

			TempControlGyHivKkVagyoniSzamadas.disableNewHandler();
			TempControlGyHivKkVagyoniSzamadas.ButtonAdd.Click += OnSzamadasAdd;
			TempControlGyHivKkVagyoniSzamadas.disableSaveHandler();
			TempControlGyHivKkVagyoniSzamadas.ButtonSave.Click += OnSzamadasSave;
			// Only this tab also disables the control's default select handling; OnSzamadasSelect
			// then calls MySelectedIndexChanged itself with an open connection.
			TempControlGyHivKkVagyoniSzamadas.disableSelectHandler();
			TempControlGyHivKkVagyoniSzamadas.GridViewtemp.SelectedIndexChanged += OnSzamadasSelect;

			TempControlEvesSzamBevetelei.disableNewHandler();
			TempControlEvesSzamBevetelei.ButtonAdd.Click += OnEvesSzamBevAdd;
			TempControlEvesSzamBevetelei.disableSaveHandler();
			TempControlEvesSzamBevetelei.ButtonSave.Click += OnEvesSzamBevSave;
			TempControlEvesSzamBevetelei.GridViewtemp.SelectedIndexChanged += OnEvesSzamBevSelect;

			TempControlErtekPKamat.disableNewHandler();
			TempControlErtekPKamat.ButtonAdd.Click += OnErtekPKamatAdd;
			TempControlErtekPKamat.disableSaveHandler();
			TempControlErtekPKamat.ButtonSave.Click += OnErtekPKamatSave;
			TempControlErtekPKamat.GridViewtemp.SelectedIndexChanged += OnErtekPKamatSelect;

			// Each manager picker writes into its paired text box. The call with true attaches the
			// second handler, which clears that manager's detail fields and resets the status
			// list.
			BrowseControlVagyonKezeloIDBrowse.setTargetMyControl(TextBoxInPairsVagyonKezeloID_);
			MyMasterControl.addEventToControl(BrowseControlVagyonKezeloIDBrowse, OnVagyonKezBrowse);
			MyMasterControl.addEventToControl(BrowseControlVagyonKezeloIDBrowse, OnVagyonKezDelete, true);

			BrowseControlVagyonKezelo2IDBrowse.setTargetMyControl(TextBoxInPairsVagyonKezelo2ID_);
			MyMasterControl.addEventToControl(BrowseControlVagyonKezelo2IDBrowse, OnVagyonKez2Browse);
			MyMasterControl.addEventToControl(BrowseControlVagyonKezelo2IDBrowse, OnVagyonKez2Delete, true);

			// Three picker sets (movable property, real property, property rights) each offer the
			// same three person kinds; which one is visible depends on the matching status
			// dropdown.
			BrowseControlJogNyilAdoEGyamIDBrowse.setTargetMyControl(TextBoxInPairsJogNyilAdoEGyamID);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoEGyamIDBrowse, OnJognyilEGyam);
			BrowseControlJogNyilAdoHGyamIDBrowse.setTargetMyControl(TextBoxInPairsJogNyilAdoHGyamID);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoHGyamIDBrowse, OnJognyilHGyam);
			BrowseControlJogNyilAdoGondnokBrowse.setTargetMyControl(TextBoxInPairsJogNyilAdoGondnok);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoGondnokBrowse, OnJognyilGondnok);

			BrowseControlJogNyilAdoEGyamIDBrowse2.setTargetMyControl(TextBoxInPairsJogNyilAdoEGyamID2);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoEGyamIDBrowse2, OnJognyil2EGyam);
			BrowseControlJogNyilAdoHGyamIDBrowse2.setTargetMyControl(TextBoxInPairsJogNyilAdoHGyamID2);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoHGyamIDBrowse2, OnJognyil2HGyam);
			BrowseControlJogNyilAdoGondnokBrowse2.setTargetMyControl(TextBoxInPairsJogNyilAdoGondnok2);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoGondnokBrowse2, OnJognyil2Gondnok);

			BrowseControlJogNyilAdoEGyamID3Browse.setTargetMyControl(TextBoxInPairsJogNyilAdoEGyamID3);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoEGyamID3Browse, OnJognyil3EGyam);
			BrowseControlJogNyilAdoHGyamID3Browse.setTargetMyControl(TextBoxInPairsJogNyilAdoHGyamID3);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoHGyamID3Browse, OnJognyil3HGyam);
			BrowseControlJogNyilAdoGondnok3Browse.setTargetMyControl(TextBoxInPairsJogNyilAdoGondnok3);
			MyMasterControl.addEventToControl(BrowseControlJogNyilAdoGondnok3Browse, OnJognyil3Gondnok);

			MyMasterControl.addEventToControl(BrowseControlPenzNemBrowse, OnPenzNem);
			MyMasterControl.addEventToControl(BrowseControlPenzIntID, OnPenzint);
			MyMasterControl.addEventToControl(BrowseControlIngTipusBrowse, OnIngTipusBrowse);
			MyMasterControl.addEventToControl(BrowseControlKamatPenzIntIDBrowse, OnKamatPenzintBrowse);
			MyMasterControl.addEventToControl(BrowseControlKamatPenznemBrowse, OnKamatPenznemBrowse);
			MyMasterControl.addEventToControl(BrowseControlBevetelTipIDBrowse, OnSzamBevBrowse);
			MyMasterControl.addEventToControl(BrowseControlKiadasTipIDBrowse, OnSzamKiadasBrowse);
			MyMasterControl.addEventToControl(BrowseControlErtekPIDBrowse, OnErtekPBrowse);
			MyMasterControl.addEventToControl(BrowseControlKamatErtekPIDBrowse, OnErtekPKamatBrowse);

			// These change handlers toggle panel and field visibility or required flags; the add
			// and select handlers call them directly with nulls to reapply the same state.
			InputDropDownBK.GetControl.SelectedIndexChanged += OnSelectBK;
			DropDownListDBJogNyilAdoJogallas.SelectedIndexChanged += OnJogNyilAdoJogallas;
			DropDownListDBJogNyilAdoJogallas2.SelectedIndexChanged += OnJogNyilAdoJogallas2;
			DropDownListKKVagyGondn.SelectedIndexChanged += OnKKGondnOnjogu;
			DropDownListIngTipus.SelectedIndexChanged += OnIngTipusChange;
			DropDownListDBJogNyilTulJogKezd2.SelectedIndexChanged += OnTulJogKezd;
			DropDownListDBJogNyilAdoJogallas3.SelectedIndexChanged += OnVagyoniJogAdo;
			DropDownListVAJTargya.SelectedIndexChanged += OnVagyoniJogTargya;

			// Both representative blocks write into PanelAdatok and are handed to the client
			// block, which takes them as named arguments.
			MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage);
			MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

			MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage);
			MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);

			MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyKepviseloAdatai: MyKepviseloAdatai, MyKepviseloAdatai2: MyKepviseloAdatai2);

			// Calculation buttons: account balance popup, accounting balance, yearly sum, opening
			// balance and closing balance.
			ILBEgyenleg.setEvent(OnEgyenlegSzamolas);
			ILBEgyenlegSzamolas.setEvent(OnSzamadasEgyenleg);
			ILBEvesSzamolas.setEvent(OnEvesBevetSzamolas);
			ILBNyitoEgyenlegBeiras.setEvent(OnNyitoEgyenleg);
			ILBZaroEgyenlegBeiras.setEvent(OnZaroEgyenleg);

			// A new helper is created on each request to add the decision and data sheet buttons;
			// OnPostDontClose later sets its visibility flags.
			MyGyHivCommon = new GyHivCommon();
			MyGyHivCommon.addHatarozatAndAdatlapButton_NonStatic(this, MyMasterPage);
			MyMasterControl.addEventVisiblePluss(null);
			if (!IsPostBack)
			{
				MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
			}

			ILBBetekonyv.setEvent(OnBetetkonyvSelect);
			LSPasszivIng.SelectedIndexChanged += OnAktivPasszivIngatlan;

			// On the first load of a modal edit window, OnSelect is called directly, so the record
			// is loaded without a grid click.
			if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
			{ OnSelect(sender, e); /*links from an other form*/ }
		}

		/// <summary>
		/// Runs after all postback handlers, so the labels follow the date even if a handler has
		/// just loaded a record. The date must be in "M/d/yyyy" form; otherwise ParseExact throws.
		/// For example, 3/15/2017 gives "Jogerős:" and 1/2/2018 gives "Végleges:".
		/// </summary>
		protected void Page_LoadComplete(object sender, EventArgs e)
		{
			if (TextBoxDBDatum.Text != string.Empty)
			{
				var dat = DateTime.ParseExact(TextBoxDBDatum.Text, "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
				if (dat.Date.Year<2018) { InputDateJogNyilHatJogero2.LabelDate="Jogerős:"; } else { InputDateJogNyilHatJogero2.LabelDate="Végleges:"; }
				if (dat.Date.Year<2018) { LabelJogNyilHatJogero.Text="Jogerős:"; } else { LabelJogNyilHatJogero.Text="Végleges:"; }
				if (dat.Date.Year<2018) { InputDateJogNyilHatJogero3.LabelDate="Jogerős:"; } else { InputDateJogNyilHatJogero3.LabelDate="Végleges:"; }
				if (dat.Date.Year<2018) { InputDateRHatJogero.LabelDate="Jogerős:"; } else { InputDateRHatJogero.LabelDate="Végleges:"; }
			}
		}

		/// <summary>
		/// Shows the income type panel for B and the expense type panel for K. Any other value
		/// hides both, and the label takes the expense text.
		/// </summary>
		private void OnSelectBK(object sender, EventArgs e)
		{
			PanelBevTip.Visible=(InputDropDownBK.Value.Equals("B"));
			PanelKiaTip.Visible=(InputDropDownBK.Value.Equals("K"));

			LabelSzamadasHaviOsszegek.Text=(InputDropDownBK.Value.Equals("B")) ? "Havi bevétel összegek:" : "Havi kiadás összegek:";
		}

		/// <summary>
		/// Status code "A" ticks the passive checkbox, and any other code clears it. OnIngatlanSave
		/// reads that checkbox to decide which half a row belongs to.
		/// </summary>
		private void OnTulJogKezd(object sender, EventArgs e) { GraphicalCheckBoxPasszivIngatlan.Checked=DropDownListDBJogNyilTulJogKezd2.SelectedItem.Value.Equals("A"); }

		/// <summary>
		/// Codes A, B and C each show exactly one of the three person pickers, and any other value
		/// hides all three. For B, the picker is prefilled from the first asset manager's ID.
		/// </summary>
		private void OnJogNyilAdoJogallas(object sender, EventArgs e)
		{
			setControlsVisible(DropDownListDBJogNyilAdoJogallas.SelectedValue.Equals("A"), LabelJogNyilAdoHGyamID, TextBoxInPairsJogNyilAdoHGyamID, BrowseControlJogNyilAdoHGyamIDBrowse);
			setControlsVisible(DropDownListDBJogNyilAdoJogallas.SelectedValue.Equals("B"), LabelJogNyilAdoEGyamID, TextBoxInPairsJogNyilAdoEGyamID, BrowseControlJogNyilAdoEGyamIDBrowse);
			setControlsVisible(DropDownListDBJogNyilAdoJogallas.SelectedValue.Equals("C"), LabelJogNyilAdoGondnok, TextBoxInPairsJogNyilAdoGondnok, BrowseControlJogNyilAdoGondnokBrowse);
			if (DropDownListDBJogNyilAdoJogallas.SelectedValue.Equals("B"))
			{
				TextBoxInPairsJogNyilAdoEGyamID.loadDataNullable(TextBoxInPairsVagyonKezeloID_.TextId);
			}
		}
		/// <summary>
		/// Same three-way switch for the real property tab. For B it also prefills from the first
		/// manager, not the second.
		/// </summary>
		private void OnJogNyilAdoJogallas2(object sender, EventArgs e)
		{
			setControlsVisible(DropDownListDBJogNyilAdoJogallas2.SelectedValue.Equals("A"), LabelJogNyilAdoHGyamID2, TextBoxInPairsJogNyilAdoHGyamID2, BrowseControlJogNyilAdoHGyamIDBrowse2);
			setControlsVisible(DropDownListDBJogNyilAdoJogallas2.SelectedValue.Equals("B"), LabelJogNyilAdoEGyamID2, TextBoxInPairsJogNyilAdoEGyamID2, BrowseControlJogNyilAdoEGyamIDBrowse2);
			setControlsVisible(DropDownListDBJogNyilAdoJogallas2.SelectedValue.Equals("C"), LabelJogNyilAdoGondnok2, TextBoxInPairsJogNyilAdoGondnok2, BrowseControlJogNyilAdoGondnokBrowse2);
			if (DropDownListDBJogNyilAdoJogallas2.SelectedValue.Equals("B"))
			{
				TextBoxInPairsJogNyilAdoEGyamID2.loadDataNullable(TextBoxInPairsVagyonKezeloID_.TextId);
			}
		}

		/// <summary>
		/// Target code A shows the real property details panel, B shows the movable property panel,
		/// and other codes hide both.
		/// </summary>
		private void OnVagyoniJogTargya(object sender, EventArgs e)
		{
			PanelVAJIngatlanAdatok.Visible=(DropDownListVAJTargya.SelectedValue.Equals("A"));
			PanelVAJIngosagAdatok.Visible=(DropDownListVAJTargya.SelectedValue.Equals("B"));
		}
		/// <summary>
		/// The extra name field is visible only when the selected property type ID is "17".
		/// </summary>
		private void OnIngTipusChange(object sender, EventArgs e) { InputTextNev1.Visible=DropDownListIngTipus.SelectedItem.Value.Equals(17.ToString()); }
		/// <summary>
		/// The first representative becomes required when the status code is A or D, and optional
		/// otherwise.
		/// </summary>
		private void OnKKGondnOnjogu(object sender, EventArgs e) { MyKepviseloAdatai.Kotelezo=new[] { "A", "D" }.Contains(DropDownListKKVagyGondn.SelectedItem.Value); }
		/// <summary>
		/// Same A/B/C switch for the property rights tab, with no prefill.
		/// </summary>
		private void OnVagyoniJogAdo(object sender, EventArgs e)
		{
			setControlsVisible(DropDownListDBJogNyilAdoJogallas3.SelectedValue.Equals("A"), LabelJogNyilAdoHGyamID3, TextBoxInPairsJogNyilAdoHGyamID3, BrowseControlJogNyilAdoHGyamID3Browse);
			setControlsVisible(DropDownListDBJogNyilAdoJogallas3.SelectedValue.Equals("B"), LabelJogNyilAdoEGyamID3, TextBoxInPairsJogNyilAdoEGyamID3, BrowseControlJogNyilAdoEGyamID3Browse);
			setControlsVisible(DropDownListDBJogNyilAdoJogallas3.SelectedValue.Equals("C"), LabelJogNyilAdoGondnok3, TextBoxInPairsJogNyilAdoGondnok3, BrowseControlJogNyilAdoGondnok3Browse);
		}

		/// <summary>
		/// Both value picker handlers open the same code-table page in modal mode; they differ only
		/// in the target pair box and the panel passed along.
		/// </summary>
		private void OnErtekPKamatBrowse(object sender, ImageClickEventArgs e)
		{
			var s = Map("pages/Common/KodTablak.aspx?MODAL=1&tipus=x&table=GyHivKodErtekP");
			BrowseControlKamatErtekPIDBrowse.execute(sender, TextBoxInPairsKamatErtekPID, MyMasterControl, PanelErtekPKamat, s, "ID", "GyHivKodErtekP");
		}
		private void OnErtekPBrowse(object sender, ImageClickEventArgs e)
		{
			var s = Map("pages/Common/KodTablak.aspx?MODAL=1&tipus=x&table=GyHivKodErtekP");
			BrowseControlErtekPIDBrowse.execute(sender, TextBoxInPairsErtekPID, MyMasterControl, PanelTempControlGyHivKkVagyoniErtekp, s, "ID", "GyHivKodErtekP");
		}

		/// <summary>
		/// Clears the second manager's detail boxes and resets its status list to the first item;
		/// the first manager has a matching handler below.
		/// </summary>
		private void OnVagyonKez2Delete(object sender, ImageClickEventArgs e)
		{
			ClearTextBoxes(TextBoxVagyonKSzul2, TextBoxVagyonKAnyus2, TextBoxVagyonKLakh2, TextBoxVagyonKTHely2);
			DropDownListVagyonKezelo2Jogallas_.SelectedIndex = 0;
		}
		private void OnVagyonKezDelete(object sender, ImageClickEventArgs e)
		{
			ClearTextBoxes(TextBoxVagyonKSzul, TextBoxVagyonKAnyus, TextBoxVagyonKLakh, TextBoxVagyonKTHely);
			DropDownListVagyonKezeloJogallas_.SelectedIndex = 0;
		}
		private void OnUgyfelDelete(object sender, ImageClickEventArgs e)
		{
			TextBoxDBGondnokoltOnJogu_.Text=string.Empty;
		}
		private void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
		{
			TextBoxDBGondnokoltOnJogu_.Text=MyUgyfelAdatok.GetNagykoruvaValas;
		}

		private void OnSzamKiadasBrowse(object sender, ImageClickEventArgs e)
		{
			var hashSql = new Hashtable();
			hashSql["table"] = "GyHivKodKiadasTipusok";
			hashSql["tipus"] = "x";
			hashSql["MODAL"] = "1";
			String s = Fuggvenyek.StringFunctions.getMappedPath("pages/Common", "KodTablak.aspx", hashSql);
			BrowseControlBevetelTipIDBrowse.execute(sender, InputDropDownKiaTip, MyMasterControl, PanelEvesSzamBevetelei, s, "ID", hashSql["table"].ToString());
		}
		/// <summary>
		/// The table name stored in hashSql is used both for the mapped page address and as the
		/// table argument to execute, so the two always match.
		/// </summary>
		private void OnSzamBevBrowse(object sender, ImageClickEventArgs e)
		{
			var hashSql = new Hashtable();
			hashSql["table"] = "GyHivKodBevetelTipusok";
			hashSql["tipus"] = "x";
			hashSql["MODAL"] = "1";
			String s = Fuggvenyek.StringFunctions.getMappedPath("pages/Common", "KodTablak.aspx", hashSql);
			BrowseControlBevetelTipIDBrowse.execute(sender, InputDropDownBevTip, MyMasterControl, PanelEvesSzamBevetelei, s, "ID", hashSql["table"].ToString());
		}

		/// <summary>
		/// Sorted by the name column ("order by 2"). It is called again after a browse so that
		/// codes added in the code-table window appear.
		/// </summary>
		private void refreshIngatlanTipusok() { fillControl(DropDownListIngTipus, "select id,nev from GyHivKodIngatlanTipusok order by 2", "id", "nev", true); }

		/// <summary>
		/// The current dropdown value is handed to SzukitesFirstSt before the browse window opens.
		/// A non-empty result is a type ID: the list is refilled first, so that an ID added in the
		/// window exists when it is selected.
		/// </summary>
		private void OnIngTipusBrowse(object sender, ImageClickEventArgs e)
		{
			var hashSql = new Hashtable();
			hashSql["table"] = "GyHivKodIngatlanTipusok";
			hashSql["tipus"] = "x";
			hashSql["MODAL"] = "1";
			MasterControl.SzukitesFirstSt(Page, DropDownListIngTipus, "ID");
			String s = BrowseControlIngTipusBrowse.browseWindow(this, sender, Fuggvenyek.StringFunctions.getMappedPath("pages/Common", "KodTablak.aspx", hashSql), PanelAdatok, hashSql["table"].ToString(), null, null, null, MyMasterControl.getPanelBTN());

			if (!s.Equals(string.Empty))
			{
				refreshIngatlanTipusok();
				DropDownListIngTipus.SelectedValue=s;
			}
		}

		/// <summary>
		/// The browse returns a currency ID, but the dropdown values are short names, so the ID is
		/// looked up by SQL. "HUF" is passed as the fallback argument.
		/// </summary>
		private void OnPenzNem(object sender, ImageClickEventArgs e)
		{
			String s = BrowseControlPenzNemBrowse.browseWindow(this, sender, getMenuIkszUrlModal(70), PanelAdatok, "Penznem", null, null, null, MyMasterControl.getPanelBTN());
			if (!s.Equals(string.Empty))
			{
				DropDownListDBPenznem.SelectedValue=getErtekFromSql("select RovidNev from Penznem where PenznemID=" + s.asIntParameter(), "HUF");
			}
		}
		private void OnKamatPenznemBrowse(object sender, ImageClickEventArgs e)
		{
			String s = BrowseControlKamatPenznemBrowse.browseWindow(this, sender, getMenuIkszUrlModal(70), PanelAdatok, "Penznem", null, null, null, MyMasterControl.getPanelBTN());
			if (!s.Equals(string.Empty))
			{
				DropDownListDBKamatPenznem.SelectedValue=getErtekFromSql("select RovidNev from Penznem where PenznemID=" + s.asIntParameter(), "HUF");
			}
		}

		/// <summary>
		/// A non-empty result is a legal person ID. FillPenzInt rebuilds the bank list and selects
		/// that ID; an empty result leaves the list as it is.
		/// </summary>
		private void OnPenzint(object sender, ImageClickEventArgs e)
		{
			MasterControl.SzukitesFirstSt(Page, DropDownListPenzIntID, PK_JOGISZ);
			String s = BrowseControlPenzIntID.browseWindow(this, sender, getMenuIkszUrlModal(Fuggvenyek.Constants.PAGEID_JOGISZEMELY), PanelAdatok, "JogiSzemely", null, null, null, MyMasterControl.getPanelBTN(), false);
			if (s.Equals(string.Empty)) { return; }
			FillPenzInt(s);
		}

		/// <summary>
		/// If execute returns true, the handler stops there. Otherwise a fresh connection is opened
		/// and the second manager's detail boxes are reloaded for the chosen ID.
		/// </summary>
		private void OnVagyonKez2Browse(object sender, ImageClickEventArgs e)
		{
			if (BrowseControlVagyonKezelo2IDBrowse.execute(sender, TextBoxInPairsVagyonKezelo2ID_, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL)) { return; }
			using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				loadVagyonKezelo2(con);
			}
		}

		private void OnVagyonKezBrowse(object sender, ImageClickEventArgs e)
		{
			if (BrowseControlVagyonKezeloIDBrowse.execute(sender, TextBoxInPairsVagyonKezeloID_, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL)) { return; }
			using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				loadVagyonKezelo(con);
			}
		}

		private void OnKamatPenzintBrowse(object sender, ImageClickEventArgs e)
		{
			MasterControl.SzukitesFirstSt(Page, DropDownListKamatPenzIntID, PK_JOGISZ);
			String s = BrowseControlKamatPenzIntIDBrowse.browseWindow(this, sender, getMenuIkszUrlModal(Fuggvenyek.Constants.PAGEID_JOGISZEMELY), PanelAdatok, "JogiSzemely", null, null, null, MyMasterControl.getPanelBTN(), false);
			if (s.Equals(string.Empty)) { return; }
			FillPenzInt2(s);
		}

		/// <summary>
		/// Each of these pickers opens the client page, except the guardian variants, which open
		/// PAGE_GONDNOK; all of them use the client key and table.
		/// </summary>
		private void OnJognyilEGyam(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoEGyamIDBrowse.execute(sender, TextBoxInPairsJogNyilAdoEGyamID, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyilHGyam(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoHGyamIDBrowse.execute(sender, TextBoxInPairsJogNyilAdoHGyamID, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyilGondnok(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoGondnokBrowse.execute(sender, TextBoxInPairsJogNyilAdoGondnok, MyMasterControl, PanelAdatok, PAGE_GONDNOK, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyil2EGyam(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoEGyamIDBrowse2.execute(sender, TextBoxInPairsJogNyilAdoEGyamID2, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyil2HGyam(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoHGyamIDBrowse2.execute(sender, TextBoxInPairsJogNyilAdoHGyamID2, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyil2Gondnok(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoGondnokBrowse2.execute(sender, TextBoxInPairsJogNyilAdoGondnok2, MyMasterControl, PanelAdatok, PAGE_GONDNOK, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyil3EGyam(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoEGyamID3Browse.execute(sender, TextBoxInPairsJogNyilAdoEGyamID3, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyil3HGyam(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoHGyamID3Browse.execute(sender, TextBoxInPairsJogNyilAdoHGyamID3, MyMasterControl, PanelAdatok, PAGE_UGYFEL, PK_UGYFEL, TABLE_UGYFEL); }
		private void OnJognyil3Gondnok(object sender, ImageClickEventArgs e) { BrowseControlJogNyilAdoGondnok3Browse.execute(sender, TextBoxInPairsJogNyilAdoGondnok3, MyMasterControl, PanelAdatok, PAGE_GONDNOK, PK_UGYFEL, TABLE_UGYFEL); }

		/// <summary>
		/// Restores the bank and account type dropdowns from the selected row's hidden fields, then
		/// switches the passbook field to typed entry showing the stored number.
		/// </summary>
		private void OnFolyoSelect(object sender, EventArgs e)
		{
			FillPenzInt(TextBoxDBPenzIntID.Text);
			DropDownListFSzamlaTipus.SelectedValue=TextBoxDBFSzamlaTipus.Text;

			TextBoxDBBetetKonyv_Copy.Text=TextBoxDBBetetKonyv.Text;
			DDLBetetKorabbi.Visible=false;
			TextBoxDBBetetKonyv_Copy.Visible=true;
		}
		/// <summary>
		/// Dropdown IDs and texts both go into hidden fields, so the grid row keeps codes and
		/// display names. If the earlier-passbook list is shown, its choice overrides the typed
		/// number. Validation runs last: when it fails, the hidden fields are already changed but
		/// tempSave does not run.
		/// </summary>
		private void OnFolyoszSave(object sender, ImageClickEventArgs e)
		{
			TextBoxDBPenzIntID.Text=DropDownListPenzIntID.SelectedValue;
			TextBoxDBPenzIntNeve.Text=DropDownListPenzIntID.SelectedItem.Text;
			TextBoxDBFSzamlaTipus.Text=DropDownListFSzamlaTipus.SelectedValue;
			TextBoxDBFSzamlaTipusNeve.Text=DropDownListFSzamlaTipus.SelectedItem.Text;
			TextBoxDBPenznemStr.Text=DropDownListDBPenznem.Text;

			if (DDLBetetKorabbi.Visible)
			{
				TextBoxDBBetetKonyv_Copy.Text=DDLBetetKorabbi.SelectedItem.Text;
			}
			TextBoxDBBetetKonyv.Text=TextBoxDBBetetKonyv_Copy.Text;

			if (!ValidateFolyoszamla()) { return; }
			TempControlGyHivKkVagyoniFolyoszamla.tempSave();
		}
		/// <summary>
		/// Starts a new account row. The bank, currency and account type come from the last
		/// existing row; values missing from a list throw on SelectedValue, and those throws are
		/// swallowed. The currency is then forced back to HUF. With no rows, the earlier-passbook
		/// list is set hidden and OnBetetkonyvSelect flips it, giving typed entry; with rows, it
		/// flips to the filled selection list.
		/// </summary>
		private void OnFolyoszAdd(object sender, ImageClickEventArgs e)
		{
			FillPenzInt(string.Empty);
			TempControlGyHivKkVagyoniFolyoszamla.tempNew();
			DropDownListPenzIntID.SelectedIndex=0;
			DropDownListFSzamlaTipus.SelectedIndex=0;
			TextBoxDBBetetKonyv_Copy.Text=string.Empty;
			InputDateFSzamlaDatum.Text=StringFunctions.DateAndAgeFunctions.formatDateNow(true);
			int i = 0;
			// Selects HUF by text; the loop runs over all items, so the last item with text HUF
			// wins.
			foreach (ListItem li in DropDownListDBPenznem.Items)
			{
				if (li.Text.Equals("HUF")) { DropDownListDBPenznem.SelectedIndex=i; }
				i++;
			}

			DataTable dt = TempControlGyHivKkVagyoniFolyoszamla.getDataTable();

			foreach (DataRow row in dt.Rows)
			{
				try { DropDownListPenzIntID.SelectedValue=row["PenzIntID"].ToString(); } catch { }
				try { DropDownListDBPenznem.SelectedValue=row["PenznemStr"].ToString(); } catch { }
				try { DropDownListFSzamlaTipus.SelectedValue=row["FSzamlaTipus"].ToString(); } catch { }
			}
			try { DropDownListDBPenznem.SelectedValue="HUF"; } catch { }

			DDLBetetKorabbi.Visible=dt.Rows.Count==0;
			OnBetetkonyvSelect(null, null);
			TextBoxDBBetetKonyv_Copy.Visible=!DDLBetetKorabbi.Visible;
		}

		/// <summary>
		/// Rebuilds the interest bank list with the selected row's stored bank ID selected.
		/// </summary>
		private void OnKamatSelect(object sender, EventArgs e)
		{
			FillPenzInt2(TextBoxDBKamatPenzIntID.Text);
		}
		/// <summary>
		/// HUF is set before the loop here, so the last existing row's currency and passbook
		/// override it, unlike in OnFolyoszAdd.
		/// </summary>
		private void OnKamatAdd(object sender, ImageClickEventArgs e)
		{
			FillPenzInt2(string.Empty);
			TempControlKamatok.tempNew();
			DropDownListKamatPenzIntID.SelectedIndex=0;
			try { DropDownListDBKamatPenznem.SelectedValue="HUF"; } catch { }

			DataTable dt = TempControlKamatok.getDataTable();

			foreach (DataRow row in dt.Rows)
			{
				try { DropDownListKamatPenzIntID.SelectedValue=row["KamatPenzIntID"].ToString(); } catch { }
				try { DropDownListDBKamatPenznem.SelectedValue=row["KamatPenznem"].ToString(); } catch { }
				try { InputTextKamatBetetKonyv.Text=row["KamatBetetKonyv"].ToString(); } catch { }
			}
		}
		/// <summary>
		/// Copies the bank ID and name and the currency into hidden fields before ValidateKamat,
		/// which compares that hidden bank ID against the account rows.
		/// </summary>
		private void OnKamatSave(object sender, ImageClickEventArgs e)
		{
			TextBoxDBKamatPenzIntID.Text=DropDownListKamatPenzIntID.SelectedValue;
			TextBoxDBPenzIntNeve2.Text=DropDownListKamatPenzIntID.SelectedItem.Text;
			TextBoxDBKamatPenznemStr.Text=DropDownListDBKamatPenznem.Text;

			if (!ValidateKamat()) { return; }
			TempControlKamatok.tempSave();
		}

		/// <summary>
		/// Restores the type dropdown from the row, then reloads the value picker from the stored
		/// ID.
		/// </summary>
		private void OnErtekpSelect(object sender, EventArgs e)
		{
			DropDownListErtekpTipus.SelectedValue=TextBoxDBErtekpTipus.Text;
			TextBoxDBErtekP.Text=TextBoxInPairsErtekPID.Text;
			TextBoxInPairsErtekPID.loadDataNullable(TextBoxDBErtekPID.Text);
		}
		/// <summary>
		/// Stores both the picker's display text and its ID, and both the type code and its text,
		/// so the grid can show names without a lookup.
		/// </summary>
		private void OnErtekpSave(object sender, ImageClickEventArgs e)
		{
			TextBoxDBErtekP.Text=TextBoxInPairsErtekPID.Text;
			TextBoxDBErtekPID.Text=TextBoxInPairsErtekPID.TextId;
			TextBoxDBErtekpTipus.Text=DropDownListErtekpTipus.SelectedValue;
			TextBoxDBErtekpTipusNev.Text=DropDownListErtekpTipus.SelectedItem.Text;
			TempControlGyHivKkVagyoniErtekp.tempSave();
		}
		private void OnErtekpAdd(object sender, ImageClickEventArgs e)
		{
			TempControlGyHivKkVagyoniErtekp.tempNew();
			DropDownListErtekpTipus.SelectedIndex=0;
		}

		private void OnIngosagSave(object sender, ImageClickEventArgs e) { TempControlGyHivKkVagyoniIngosag.tempSave(); }
		/// <summary>
		/// A new movable property row starts with the owner box checked and the person picker
		/// visibility matching the current status.
		/// </summary>
		private void OnIngosagAdd(object sender, ImageClickEventArgs e)
		{
			TempControlGyHivKkVagyoniIngosag.tempNew();
			OnJogNyilAdoJogallas(null, null);
			GraphicalCheckBoxIngsgTulajdonos.CheckState=CheckState.Checked;
		}
		private void OnIngosagSelect(object sender, EventArgs e) { OnJogNyilAdoJogallas(null, null); }
		/// <summary>
		/// szamola is true when the saved row is flagged passive, and LSPasszivIng index 0 means
		/// the active view. Passive row saved in active view: the row moves to PasszivIng, passive
		/// rows leave the grid, and a message is shown. Active row saved in passive view: the row
		/// moves to AktivIng, active rows leave the grid, and the view switches to active.
		/// Otherwise only the snapshot of the shown half is refreshed.
		/// </summary>
		private void OnIngatlanSave(object sender, ImageClickEventArgs e)
		{
			bool szamola = GraphicalCheckBoxPasszivIngatlan.CheckState == CheckState.Checked;
			TextBoxDBIngTipus.Text=DropDownListIngTipus.SelectedItem.Value;
			TextBoxDBIngTipusNev.Text=DropDownListIngTipus.SelectedItem.Text;

			TempControlKkVagyoniIngatlan.tempSave();

			// Order: move the row out first, then strip that kind from the grid, then refresh the
			// other snapshot. Switching the index to 0 before calling OnAktivPasszivIngatlan makes
			// it see a change from the stored 1 and rebuild the active view.
			if (!szamola && LSPasszivIng.SelectedIndex == 1)
			{
				addPlusAktivIng();
				deleteAktivIng();
				savePasszivIng();
				LSPasszivIng.SelectedIndex = 0;
				OnAktivPasszivIngatlan(null, null);
			}
			else if (szamola && LSPasszivIng.SelectedIndex == 0)
			{
				addPlusPasszivIng();
				deletePasszivIng();
				saveAktivIng();
				MSGPasszivAktivMove.myInitPage("A mentett tétel átkerült a Passzív ingatlanok közé.", "450");
			}
			else if (LSPasszivIng.SelectedIndex == 0)
			{
				saveAktivIng();
			}
			else if (LSPasszivIng.SelectedIndex == 1)
			{
				savePasszivIng();
			}
		}
		/// <summary>
		/// Applying the three visibility handlers after tempNew makes the panel match the empty
		/// row's status, type and ownership codes.
		/// </summary>
		private void OnIngatlanAdd(object sender, ImageClickEventArgs e)
		{
			TempControlKkVagyoniIngatlan.tempNew();
			OnJogNyilAdoJogallas2(null, null);
			OnIngTipusChange(null, null);
			OnTulJogKezd(null, null);
		}
		/// <summary>
		/// The type dropdown is set from the hidden field before OnIngTipusChange, which reads the
		/// dropdown.
		/// </summary>
		private void OnIngatlanSelect(object sender, EventArgs e)
		{
			DropDownListIngTipus.SelectedValue=TextBoxDBIngTipus.Text;
			OnIngTipusChange(null, null);
			OnJogNyilAdoJogallas2(null, null);
			OnTulJogKezd(null, null);
		}
		/// <summary>
		/// Copies the non-deleted, non-passive grid rows into a new table with the grid's schema
		/// and stores it as AktivIng. ItemArray copies values, so the snapshot does not depend on
		/// later grid edits. The PasszivIngatlan column must hold a bool for the cast.
		/// </summary>
		private void saveAktivIng()
		{
			DataTable table = TempControlKkVagyoniIngatlan.getDataTable();
			DataTable newTable = table.Clone();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if (!(bool)row["PasszivIngatlan"])
					{
						newTable.Rows.Add(row.ItemArray);
					}
				}
			}
			AktivIng = newTable;
		}
		/// <summary>
		/// Mirror of saveAktivIng: snapshots the passive rows into PasszivIng.
		/// </summary>
		private void savePasszivIng()
		{
			DataTable table = TempControlKkVagyoniIngatlan.getDataTable();
			DataTable newTable = table.Clone();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if ((bool)row["PasszivIngatlan"])
					{
						newTable.Rows.Add(row.ItemArray);
					}
				}
			}
			PasszivIng = newTable;
		}
		/// <summary>
		/// Keeps only the passive rows in the grid's table, removing the active ones. The new table
		/// replaces the control's table, and DataSourceID is cleared so the grid can bind to
		/// DataSource directly, since a grid cannot have both set.
		/// </summary>
		private void deleteAktivIng()
		{
			DataTable table = TempControlKkVagyoniIngatlan.getDataTable();
			DataTable newTable = table.Clone();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if ((bool)row["PasszivIngatlan"])
					{
						newTable.Rows.Add(row.ItemArray);
					}
				}
			}
			TempControlKkVagyoniIngatlan.setDataTable(newTable);
			TempControlKkVagyoniIngatlan.GridViewtemp.DataSourceID=null;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataSource=newTable;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataBind();
		}
		/// <summary>
		/// Counterpart of deleteAktivIng: keeps only the active rows in the grid's table and
		/// rebinds.
		/// </summary>
		private void deletePasszivIng()
		{
			DataTable table = TempControlKkVagyoniIngatlan.getDataTable();

			DataTable newTable = table.Clone();
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if (!(bool)row["PasszivIngatlan"])
					{
						newTable.Rows.Add(row.ItemArray);
					}
				}
			}

			TempControlKkVagyoniIngatlan.setDataTable(newTable);
			TempControlKkVagyoniIngatlan.GridViewtemp.DataSourceID=null;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataSource=newTable;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataBind();
		}
		/// <summary>
		/// Moves the first non-deleted active row from the grid into the session AktivIng table and
		/// marks it deleted in the grid. Only one row moves because of the break. The getter
		/// returns the session object, so rows are added to it in place.
		/// </summary>
		private void addPlusAktivIng()
		{
			DataTable table = TempControlKkVagyoniIngatlan.getDataTable();
			DataTable aktiv = AktivIng;
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if (!(bool)row["PasszivIngatlan"])
					{
						aktiv.Rows.Add(row.ItemArray);
						row.Delete();
						break;
					}
				}
			}
			AktivIng=aktiv;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataBind();
		}
		/// <summary>
		/// Mirror of addPlusAktivIng for the first passive row.
		/// </summary>
		private void addPlusPasszivIng()
		{
			DataTable table = TempControlKkVagyoniIngatlan.getDataTable();
			DataTable passziv = PasszivIng;
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					if ((bool)row["PasszivIngatlan"])
					{
						passziv.Rows.Add(row.ItemArray);
						row.Delete();
						break;
					}
				}
			}
			PasszivIng=passziv;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataBind();
		}
		/// <summary>
		/// Builds the full property list: AktivIng rows first, then PasszivIng rows, skipping
		/// deleted rows, and binds it to the grid. Both snapshots need the grid's column layout,
		/// which saveAktivIng and savePasszivIng give them.
		/// </summary>
		private void concatAktivPasszivIng()
		{
			DataTable tempTable1 = AktivIng;
			DataTable tempTable2 = PasszivIng;
			DataTable ret = tempTable1.Clone();
			foreach (DataRow row in tempTable1.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					ret.Rows.Add(row.ItemArray);
				}
			}
			foreach (DataRow row in tempTable2.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					ret.Rows.Add(row.ItemArray);
				}
			}
			TempControlKkVagyoniIngatlan.setDataTable(ret);
			TempControlKkVagyoniIngatlan.GridViewtemp.DataSourceID=null;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataSource=ret;
			TempControlKkVagyoniIngatlan.GridViewtemp.DataBind();
		}

		/// <summary>
		/// Index 0 shows active rows and 1 shows passive rows; the same index twice in a row does
		/// nothing. Switching to active: the shown passive rows are snapshotted, both halves are
		/// merged, and passive rows are then stripped. For example, 2 active rows in session plus 1
		/// passive row in the grid merge into 3, and 2 remain shown.
		/// </summary>
		private void OnAktivPasszivIngatlan(object sender, EventArgs e)
		{
			if (LastPasszivSel == LSPasszivIng.SelectedIndex) { return; }
			LastPasszivSel = LSPasszivIng.SelectedIndex;
			if (LSPasszivIng.SelectedIndex == 0)
			{
				savePasszivIng();
				concatAktivPasszivIng();
				deletePasszivIng();
			}
			else if (LSPasszivIng.SelectedIndex == 1)
			{
				saveAktivIng();
				concatAktivPasszivIng();
				deleteAktivIng();
			}
		}

		/// <summary>
		/// The panel inputs are copied into the hidden fields before tempSave, because the
		/// temporary row is built from the hidden fields.
		/// </summary>
		private void OnVagyonijogSave(object sender, ImageClickEventArgs e)
		{
			saveVagyoniJogPanelControls();
			TempControlVagyoniErtekuJog.tempSave();
		}
		/// <summary>
		/// After tempNew, loading the panel inputs copies the new row's hidden values into them.
		/// </summary>
		private void OnVagyonijogAdd(object sender, ImageClickEventArgs e)
		{
			TempControlVagyoniErtekuJog.tempNew();
			loadVagyoniJogPanelControls();
			OnVagyoniJogAdo(null, null);
			OnSelectBK(null, null);
		}
		private void OnVagyonijogSelect(object sender, EventArgs e)
		{
			loadVagyoniJogPanelControls();
			OnVagyoniJogAdo(null, null);
			OnVagyoniJogTargya(null, null);
		}
		/// <summary>
		/// Copies the hidden row fields into the visible rights panel inputs;
		/// saveVagyoniJogPanelControls does the reverse.
		/// </summary>
		private void loadVagyoniJogPanelControls()
		{
			DropDownListVAJTipus.SelectedValue=TextBoxDBVAJTipus.Text;
			DropDownListVAJTargya.SelectedValue=TextBoxDBVAJTargya.Text;
			InputTextVAJHrsz_.Text=TextBoxDBVAJHrsz.Text;
			InputTextVAJCime_.Text=TextBoxDBVAJCime.Text;
			InputTextVAJTulajdLap_.Text=TextBoxDBVAJTulajdLap.Text;
			InputTextVAJIngoReszletek_.Text=TextBoxDBVAJIngoReszletek.Text;
		}
		private void saveVagyoniJogPanelControls()
		{
			TextBoxDBVAJTipus.Text=DropDownListVAJTipus.SelectedValue;
			TextBoxDBVAJTargya.Text=DropDownListVAJTargya.SelectedValue;
			TextBoxDBVAJHrsz.Text=InputTextVAJHrsz_.Text;
			TextBoxDBVAJCime.Text=InputTextVAJCime_.Text;
			TextBoxDBVAJTulajdLap.Text=InputTextVAJTulajdLap_.Text;
			TextBoxDBVAJIngoReszletek.Text=InputTextVAJIngoReszletek_.Text;
			ClearTextBoxes(InputTextVAJHrsz_.GetTextBoxDB, InputTextVAJCime_.GetTextBoxDB, InputTextVAJTulajdLap_.GetTextBoxDB, InputTextVAJIngoReszletek_.GetTextBoxDB);
			// The name column is filled from the target dropdown's text.
			TextBoxDBVAJTipusNev.Text=DropDownListVAJTargya.SelectedItem.Text;
		}

		/// <summary>
		/// A filled end date makes both income and expense required; a missing one shows the
		/// message and stops the save. If the closing balance is empty, it is computed first
		/// through OnZaroEgyenleg, so the saved row has it.
		/// </summary>
		private void OnSzamadasSave(object sender, ImageClickEventArgs e)
		{
			if (InputDateSzamVege.IsFilled&&!InputTextSzamBevetel.IsFilled)
			{
				MSGZaroHiba.myInitPage("Zárás esetén a bevétel mező kitöltése kötelező.", "450");
				return;
			}

			if (InputDateSzamVege.IsFilled&&!InputTextSzamKiadas.IsFilled)
			{
				MSGZaroHiba.myInitPage("Zárás esetén a kiadás mező kitöltése kötelező.", "450");
				return;
			}
			if (InputDateSzamVege.IsFilled && !InputTextSzamZaro.IsFilled) { OnZaroEgyenleg(null, null); }

			TextBoxDBSzamadasTipus.Text=DropDownListSzamadasTipus.SelectedValue;
			TempControlGyHivKkVagyoniSzamadas.tempSave();
		}
		/// <summary>
		/// The opening and closing fields start read-only; only the balance buttons unlock or fill
		/// them.
		/// </summary>
		private void OnSzamadasAdd(object sender, ImageClickEventArgs e)
		{
			InputTextSzamNyito.ReadOnly=InputTextSzamZaro.ReadOnly=true;
			TempControlGyHivKkVagyoniSzamadas.tempNew();
			DropDownListSzamadasTipus.SelectedValue=string.Empty;
		}
		/// <summary>
		/// This tab's default select handling is disabled in Page_Load, so the row is loaded here
		/// through MySelectedIndexChanged with a fresh connection.
		/// </summary>
		private void OnSzamadasSelect(object sender, EventArgs e)
		{
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				TempControlGyHivKkVagyoniSzamadas.MySelectedIndexChanged(con);
			}
			InputTextSzamNyito.ReadOnly = InputTextSzamZaro.ReadOnly = true;
			DropDownListSzamadasTipus.SelectedValue=TextBoxDBSzamadasTipus.Text;
		}

		/// <summary>
		/// The type lists are reloaded before the stored IDs are set, so those IDs exist in the
		/// lists. The B/K switch is locked for an existing row.
		/// </summary>
		private void OnEvesSzamBevSelect(object sender, EventArgs e)
		{
			loadEvesSzamBevDropDown();
			InputDropDownBevTip.Value=TextBoxDBBevetelTipID.Text;
			InputDropDownKiaTip.Value=TextBoxDBKiadasTipID.Text;
			OnSelectBK(null, null);
			InputDropDownBK.Enabled=false;
		}

		/// <summary>
		/// The display name joins the kind and the chosen type's text, for example "Bevétel /
		/// Salary". With neither B nor K, the name is left unchanged.
		/// </summary>
		private void OnEvesSzamBevSave(object sender, ImageClickEventArgs e)
		{
			TextBoxDBKiadasTipID.Text=InputDropDownKiaTip.Value;
			TextBoxDBBevetelTipID.Text=InputDropDownBevTip.Value;
			if (InputDropDownBK.Value.Equals("B")) { TextBoxDBBevetelNev.Text="Bevétel / " + InputDropDownBevTip.Text; } else if (InputDropDownBK.Value.Equals("K")) { TextBoxDBBevetelNev.Text="Kiadás / " + InputDropDownKiaTip.Text; }
			TempControlEvesSzamBevetelei.tempSave();
		}
		/// <summary>
		/// Same list loading as select, but the B/K switch stays editable for a new row.
		/// </summary>
		private void OnEvesSzamBevAdd(object sender, ImageClickEventArgs e)
		{
			loadEvesSzamBevDropDown();
			TempControlEvesSzamBevetelei.tempNew();
			InputDropDownBevTip.Value=TextBoxDBBevetelTipID.Text;
			InputDropDownKiaTip.Value=TextBoxDBKiadasTipID.Text;
			OnSelectBK(null, null);
			InputDropDownBK.Enabled=true;
		}
		/// <summary>
		/// Both type lists are loaded over one connection, each sorted by name.
		/// </summary>
		private void loadEvesSzamBevDropDown()
		{
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				InputDropDownBevTip.loadFromSql(con, "select id,nev from GyHivKodBevetelTipusok order by 2");
				InputDropDownKiaTip.loadFromSql(con, "select id,nev from GyHivKodKiadasTipusok order by 2");
			}
		}
		/// <summary>
		/// Restores the interest value type and reloads the value picker from the stored ID.
		/// </summary>
		private void OnErtekPKamatSelect(object sender, EventArgs e) { DropDownListEPKErtekTip.SelectedValue = TextBoxDBEPKTipus.Text; TextBoxInPairsKamatErtekPID.loadDataNullable(TextBoxDBKamatErtekPID.Text); }
		private void OnErtekPKamatSave(object sender, ImageClickEventArgs e)
		{
			TextBoxDBEPKTipus.Text=DropDownListEPKErtekTip.SelectedValue;
			TextBoxDBEPKErtekpTipusNev.Text=DropDownListEPKErtekTip.SelectedItem.Text;
			TextBoxDBKamatErtekPID.Text=TextBoxInPairsKamatErtekPID.TextId;
			TextBoxDBErtekPK.Text=TextBoxInPairsKamatErtekPID.Text;
			TempControlErtekPKamat.tempSave();
		}
		private void OnErtekPKamatAdd(object sender, ImageClickEventArgs e)
		{
			TempControlErtekPKamat.tempNew();
			DropDownListEPKErtekTip.SelectedValue = TextBoxDBEPKTipus.Text; TextBoxInPairsKamatErtekPID.loadDataNullable(TextBoxDBKamatErtekPID.Text);
		}

		/// <summary>
		/// Stores the posted new ID for getID, closes the window if it was opened straight into
		/// editing, and drops both property session tables so the next record starts empty.
		/// </summary>
		private void OnBackCancel(object sender, ImageClickEventArgs e)
		{
			Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) { windowClosePage(this); }
            AktivIng = new DataTable();
			PasszivIng = new DataTable();
		}

		/// <summary>
		/// fillOnState(true) refills the status lists with the aktiv flag set. The manager lookups
		/// run with empty IDs, so they clear their detail boxes. The property tab is then loaded
		/// over its own connection, and both halves are snapshotted before the active view is set.
		/// </summary>
		private void OnNew(object sender, ImageClickEventArgs e)
		{
			fillOnState(true);
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				MyKepviseloAdatai.resetDataControls(con);
				MyKepviseloAdatai2.resetDataControls(con);
				GyHivCommon.resetUgyintField(DropDownListUgyintID);

				TempTables.clearPanelsContent(Adatok1Panel);
				MyUgyfelAdatok.loadFromTextBoxDB(con);
				loadVagyonKezelo(con);
				loadVagyonKezelo2(con);
			}
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelIngatlanok, null);
			}
			saveAktivIng();
			savePasszivIng();
			LSPasszivIng.SelectedIndex=0;
			LastPasszivSel = 0;
			PanelVisibilities();
		}
		/// <summary>
		/// createUserControls and removeUserControls bracket the master SelectedIndex call. After
		/// the property grid loads, both halves are snapshotted and passive rows are stripped, so
		/// the grid starts in the active view with LastPasszivSel matching.
		/// </summary>
		private void OnSelect(object sender, EventArgs e)
		{
			fillOnState();
			createUserControls();
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				MyMasterControl.SelectedIndex(con, new Panel[1] { PanelAdatok });
				MyUgyfelAdatok.loadFromTextBoxDB(con);
				MyKepviseloAdatai.loadDataControls(con);
				MyKepviseloAdatai2.loadDataControls(con);
				removeUserControls(true);
				loadVagyonKezelo(con);
				loadVagyonKezelo2(con);
			}
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
				TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelIngatlanok, null);
			}
			saveAktivIng();
			savePasszivIng();
			deletePasszivIng();
			LSPasszivIng.SelectedIndex=0;
			LastPasszivSel = 0;
			PanelVisibilities();
		}
		public void OnEdit(object sender, ImageClickEventArgs e) { Edit(); }
		public void OnEditDontClose(object sender, ImageClickEventArgs e) { Edit(true); }
		/// <summary>
		/// Validates, writes the client and representative blocks back to their hidden fields, and
		/// merges both property halves into the grid's table before the master Edit, so passive
		/// rows are saved too.
		/// </summary>
		public void Edit(bool DontClose = false)
		{
			if (!ValidateData()) { return; }
			MyUgyfelAdatok.saveToTextBoxDB();
			MyKepviseloAdatai.saveDataControls();
			MyKepviseloAdatai2.saveDataControls();
			concatAktivPasszivIng();
			createUserControls();
			MyMasterControl.Edit(true, null, false, null, DontClose);
			removeUserControls(false);
			// With "save and stay open" the session copies are kept, because the form stays on the
			// same record; after a failed save, because the form stays open.
			if (!DontClose && !MyMasterControl.IsPostError)
            {
                AktivIng = new DataTable();
				PasszivIng = new DataTable();
			}
            // The window closes only when it was opened straight into editing and the save
            // succeeded.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError) { windowClosePage(this); }
		}

		public void OnPost(object sender, ImageClickEventArgs e) { Post(); }
		/// <summary>
		/// After a save that keeps the form open, the print and data sheet controls are shown.
		/// </summary>
		public void OnPostDontClose(object sender, ImageClickEventArgs e) { Post(true); 
			MyGyHivCommon.PrintControlVisible=true;
			MyGyHivCommon.AdatlapControlVisible = true;
		}
		/// <summary>
		/// Same preparation as Edit, then the master Post. After a successful post, an event row is
		/// inserted with the new ID and the column name "KKVagyoniID". With DontClose, the new ID
		/// also goes to session for getID.
		/// </summary>
		public void Post(bool DontClose = false)
		{
			if (!ValidateData()) { return; }
			MyUgyfelAdatok.saveToTextBoxDB();
			MyKepviseloAdatai.saveDataControls();
			MyKepviseloAdatai2.saveDataControls();
			concatAktivPasszivIng();
			createUserControls();
			MyMasterControl.Post(true, false, null, DontClose);
			removeUserControls(false);
			// The session copies are cleared only after a successful post that closes the form.
			if (!DontClose && !MyMasterControl.IsPostError)
			{
				AktivIng = new DataTable();
				PasszivIng = new DataTable();
			}
			if (MyMasterControl.IsPostError) { return; }
			if (DontClose) { Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID(); }
			DBFuncs.execSql(String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "KKVagyoniID"));
			if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) { windowClosePage(this); }
		}

		/// <summary>
		/// Filled by createUserControls through out parameters and used by removeUserControls. The
		/// two must be called as a pair within one request, because the fields start null on each
		/// request.
		/// </summary>
		List<Control> FromAdatok1 = null;
		List<Control> ToAdatok1 = null;
		public void createUserControls() { TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1); }
		public void removeUserControls(bool KellMentes) { TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes); }

		/// <summary>
		/// Lists legal persons whose company form has this exact name. The id argument selects an
		/// entry; string.Empty is passed when no row is selected.
		/// </summary>
		private void FillPenzInt(string id) { fillControl(DropDownListPenzIntID, " select J.JogiSzemelyID, J.Nev from JogiSzemely J " + " inner join TarsasagiForma F on (F.TarsasagiFormaID = J.TarsasagiFormaID) " + " where F.Nev = 'Gazdasági társaság / Pénzintézet (Rt/Zrt)'", "JogiSzemelyID", id, true); }
		private void FillPenzInt2(string id) { fillControl(DropDownListKamatPenzIntID, " select J.JogiSzemelyID, J.Nev from JogiSzemely J " + " inner join TarsasagiForma F on (F.TarsasagiFormaID = J.TarsasagiFormaID) " + " where F.Nev = 'Gazdasági társaság / Pénzintézet (Rt/Zrt)'", "JogiSzemelyID", id, true); }

		/// <summary>
		/// The emptiness check uses the pair's display text, but the lookup uses its ID. The four
		/// detail boxes are filled from the query's named columns or, when no manager is chosen,
		/// cleared.
		/// </summary>
		private void loadVagyonKezelo(SqlConnection con)
		{
			if (!TextBoxInPairsVagyonKezeloID_.Text.Equals(string.Empty))
			{
				fillSqlFieldsToControl(con, SQL_UGYFEL_ADATOK_2, TextBoxInPairsVagyonKezeloID_.TextId,
					new FieldControlPeer("SzulHelyIdo", TextBoxVagyonKSzul),
					new FieldControlPeer("AnyjaNeve", TextBoxVagyonKAnyus),
					new FieldControlPeer("AllandoCim", TextBoxVagyonKLakh),
					new FieldControlPeer("THely", TextBoxVagyonKTHely));
			}
			else { ClearTextBoxes(TextBoxVagyonKSzul, TextBoxVagyonKAnyus, TextBoxVagyonKLakh, TextBoxVagyonKTHely); }
		}
		private void loadVagyonKezelo2(SqlConnection con)
		{
			if (!TextBoxInPairsVagyonKezelo2ID_.Text.Equals(string.Empty))
			{
				fillSqlFieldsToControl(con, SQL_UGYFEL_ADATOK_2, TextBoxInPairsVagyonKezelo2ID_.TextId,
					new FieldControlPeer("SzulHelyIdo", TextBoxVagyonKSzul2),
					new FieldControlPeer("AnyjaNeve", TextBoxVagyonKAnyus2),
					new FieldControlPeer("AllandoCim", TextBoxVagyonKLakh2),
					new FieldControlPeer("THely", TextBoxVagyonKTHely2));
			}
			else { ClearTextBoxes(TextBoxVagyonKSzul2, TextBoxVagyonKAnyus2, TextBoxVagyonKLakh2, TextBoxVagyonKTHely2); }
		}

		/// <summary>
		/// Reapplies the required flag that depends on the status list after a record is loaded or
		/// created.
		/// </summary>
		public void PanelVisibilities() { OnKKGondnOnjogu(null, null); }

		/// <summary>
		/// Shows a popup of balances per bank, passbook and currency. Interest rows are added to
		/// the account rows as income with zero expense. Each group sums income minus expense, with
		/// DBNull counted as 0. For example, income 1000, expense 300 and interest 50 on the same
		/// passbook give 750. With no account rows there is no popup, even if interest rows exist.
		/// </summary>
		private void OnEgyenlegSzamolas(object sender, EventArgs e)
		{
			string html = string.Empty;
			DataTable dtFolyo = TempControlGyHivKkVagyoniFolyoszamla.getDataTable();
			DataTable dtKamat = TempControlKamatok.getDataTable();
			if (dtFolyo.Rows.Count == 0)
			{
				return;
			}
			if (dtKamat != null && dtKamat.Rows.Count != 0)
			{
				foreach (DataRow row in dtKamat.Rows)
				{
					if (row.RowState == DataRowState.Deleted) { continue; }
					DataRow r = dtFolyo.NewRow();
					r["PenzIntNeve"] = row["PenzIntNeve2"].ToString();
					r["BetetKonyv"] = row["KamatBetetKonyv"].ToString();
					r["Penznem"] = row["KamatPenznemStr"].ToString();
					r["Bevetel"] = row["KamatBevetel"].ToString();
					r["Kiadas"] = 0.ToString();
					dtFolyo.Rows.Add(r);

				}
			}

			var rows = from s in dtFolyo.AsEnumerable()
					   where s.RowState != DataRowState.Deleted
					   group s by new { nev = s["PenzIntNeve"].ToString(), betet = s["BetetKonyv"].ToString(), penznem = s["Penznem"].ToString() } into g
					   select new { g.Key.nev, g.Key.betet, g.Key.penznem, egyenl = g.Sum(s => (s["Bevetel"] != DBNull.Value ? double.Parse(s["Bevetel"].ToString()) : 0.0) - (s["Kiadas"] != DBNull.Value ? double.Parse(s["Kiadas"].ToString()) : 0.0)) };
			html = @"<table cellpadding='0' cellspacing='0' border='1'><tr><td style='width:300px; text-align=center;'><b>Pénzintézet/Kibocsátó</b></td><td style='width:200px; text-align=center;'><b>Betétkönyv száma</b></td><td style='width:200px; text-align=center;'><b>Egyenleg</b></td></tr>";
			foreach (var row in rows)
			{
				// Names, passbook numbers and currencies are HTML-encoded before they go into the
				// markup; the amount is formatted with thousands grouping.
				html += String.Format("<tr><td style='width:300px; text-align=left;'>{0}</td><td style='width:200px; text-align=left;'>{1}</td><td style='width:200px; text-align=right;'>{2} {3}</td></tr>", HttpUtility.HtmlEncode(row.nev), HttpUtility.HtmlEncode(row.betet), row.egyenl.ToString(Constants.FORMAT_FLOAT_EZRESCSOP), HttpUtility.HtmlEncode(row.penznem));
			}
			html += "</table>";
			PopupContent.show(this, html, false);
		}

		/// <summary>
		/// If all twelve month fields are blank, a message is shown and nothing is summed.
		/// Otherwise the integer values are added: for example 100 in January and 250 in March give
		/// 350.
		/// </summary>
		private void OnEvesBevetSzamolas(object sender, EventArgs e)
		{
			InputText[] inputTexts = new InputText[] { InputTextBJan, InputTextBFeb, InputTextBMar, InputTextBApr, InputTextBMaj, InputTextBJun, InputTextBJul, InputTextBAug, InputTextBSzep, InputTextBOkt, InputTextBNov, InputTextBDec };
			if (string.IsNullOrWhiteSpace(InputText.concat(inputTexts)))
			{
				MSGEvesSzamolas.myInitPage(false, @"Számolás előtt adja meg egyesével a hónapok összegeit.", 400.ToString());
				return;
			}
			InputTextBEvesOsszeg.IntValue=InputText.sumIntValues(inputTexts);
		}

		/// <summary>
		/// Needs the period start date. Otherwise it looks for an accounting row whose start year
		/// is one less than the entered start year and takes its closing balance, rounded, as the
		/// opening balance. For example, 15000.4 from 2020 becomes 15000 for 2021 and the field is
		/// locked. With no such row, the field opens for editing with 0.
		/// </summary>
		private void OnNyitoEgyenleg(object sender, EventArgs e)
		{
			if (!InputDateSzamKezdete.IsFilled)
			{
				MSGNyitoHiba.myInitPage(@"Előbb töltse ki az ""Időszak kezdete"" mezőt.", 300.ToString());
				InputTextSzamNyito.ReadOnly=true;
			}
			else if (TempControlGyHivKkVagyoniSzamadas.getDataTable().Rows == null &&
				TempControlGyHivKkVagyoniSzamadas.getDataTable().Rows.Count == 0)
			{
				InputTextSzamNyito.ReadOnly=false;
				InputTextSzamNyito.Text=0.ToString();
			}
			else
			{
				var q = from s in TempControlGyHivKkVagyoniSzamadas.getDataTable().AsEnumerable()
						where s.RowState != DataRowState.Deleted &&
							DateTimeToYear(s["SzamKezdete"].ToString()) == DateTimeToYear(InputDateSzamKezdete.ToString()) - 1
						select new { s1 = Math.Round(Double.Parse(s["SzamZaro"].ToString())) };
				if (q.Count() == 0)
				{
					InputTextSzamNyito.ReadOnly=false;
					InputTextSzamNyito.Text=0.ToString();
					return;
				}
				InputTextSzamNyito.ReadOnly=true;
				// Only the first matching row is used if several share that year.
				foreach (var r in q)
				{
					InputTextSzamNyito.Text=r.s1.ToString();
					break;
				}
			}
		}
		/// <summary>
		/// Reads the first four characters as the year, so the value must begin with a four-digit
		/// year; otherwise Substring or Parse throws.
		/// </summary>
		private int DateTimeToYear(string column)
		{
			return int.Parse(column.Substring(0, 4));
		}
		/// <summary>
		/// Balance is income minus expense: 5000 and 3000 give 2000.
		/// </summary>
		private void OnSzamadasEgyenleg(object sender, EventArgs e)
		{
			TextBoxSzamEgyenleg.Text=(InputTextSzamBevetel.IntValue - InputTextSzamKiadas.IntValue).ToString();
		}

		/// <summary>
		/// Closing balance is the opening balance plus the recomputed difference: for example 10000
		/// plus (5000 minus 3000) gives 12000. It stays read-only afterwards. Without an end date,
		/// a message is shown and nothing is computed.
		/// </summary>
		private void OnZaroEgyenleg(object sender, EventArgs e)
		{
			if (!InputDateSzamVege.IsFilled)
			{
				MSGZaroHiba.myInitPage(@"Előbb töltse ki az ""Időszak vége"" mezőt.", 300.ToString());
				InputTextSzamZaro.ReadOnly=true;
				return;
			}
			OnSzamadasEgyenleg(null, null);
			InputTextSzamZaro.IntValue=InputTextSzamNyito.IntValue + int.Parse(TextBoxSzamEgyenleg.Text);
			InputTextSzamZaro.ReadOnly = true;
		}


		#region ServerSideValidate

		/// <summary>
		/// The first entry of the status list counts as no choice; the save stops and a message is
		/// shown.
		/// </summary>
		public bool ValidateData()
		{
			if (DropDownListKKVagyGondn.SelectedIndex == 0)
			{
				MCKKVagyGondn.myInitPage(false, null);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Exactly one of income or expense must be filled. Both filled, for example 100 and 50, is
		/// rejected, and both empty is rejected too.
		/// </summary>
		public bool ValidateFolyoszamla()
		{
			if (!InputTextBevetel.Text.Equals(string.Empty) && !InputTextKiadas.Text.Equals(string.Empty))
			{
				MCFolyoszamlaOsszeg.myInitPage(false, "A 'Bevétel összege','Kiadás összege' mezők közül csak az egyik kitölthető.", 400.ToString());
				return false;
			}

			if ((InputTextBevetel.Text + InputTextKiadas.Text).Equals(string.Empty))
			{
				MCFolyoszamlaOsszeg.myInitPage(false, "A 'Bevétel összege','Kiadás összege' mezők közül az egyik kitöltése kötelező.", 400.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Interest is accepted only if an account row with the same bank ID and passbook number
		/// exists. The rows are loaded through TempLoadManual on a fresh connection, and the bank
		/// ID is the one OnKamatSave has just written.
		/// </summary>
		public bool ValidateKamat()
		{
			bool folyoSzamlaExists = false;
			using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
			{
				if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

				var dt = TempTables.TempLoadManual(con, MyMasterPage, TempControlGyHivKkVagyoniFolyoszamla, TabPanelGyHivKkVagyoniFolyoszamla);
				foreach (DataRow row in dt)
				{
					if (row["PenzIntID"].ToString().Equals(TextBoxDBKamatPenzIntID.Text) &&
						row["BetetKonyv"].ToString().Equals(InputTextKamatBetetKonyv.Text))
					{
						folyoSzamlaExists = true;
					}
				}
				if (!folyoSzamlaExists)
				{
					MCKamatOsszeg.myInitPage(false, "A megadott pénzintézettel és betétkönyvvel nem találtam egyező folyószámlát.", 400.ToString());
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Toggles between typing the passbook number and choosing one already used; the validators
		/// are enabled only in choice mode. In choice mode, the list is rebuilt with a leading
		/// empty item and each distinct non-deleted passbook once, in row order, using the
		/// Hashtable as a seen set.
		/// </summary>
		private void OnBetetkonyvSelect(object sender, EventArgs e)
		{
			DDLBetetKorabbi.Visible=!DDLBetetKorabbi.Visible;
			TextBoxDBBetetKonyv_Copy.Visible=!TextBoxDBBetetKonyv_Copy.Visible;
			if (DDLBetetKorabbi.Visible)
			{
				LabelBetetKonyvCopy.Text="Betét száma (választással)";
			}
			else { LabelBetetKonyvCopy.Text="Betét száma (beírással)"; }
			RVDDLBetetKorabbi.Enabled=DDLBetetKorabbi.Visible;
			VEDDLBetetKorabbi.Enabled=DDLBetetKorabbi.Visible;
			setKotelezo(LabelBetetKonyvCopy);

			if (DDLBetetKorabbi.Visible)
			{
				DDLBetetKorabbi.Items.Clear();
				DDLBetetKorabbi.Items.Add(new ListItem(string.Empty, string.Empty));
				DataTable dt = TempControlGyHivKkVagyoniFolyoszamla.getDataTable();
				if (dt.Rows.Count == 0) { return; }

				var r = new Hashtable();
				foreach (DataRow row in dt.Rows)
				{
					if (row.RowState == DataRowState.Deleted) { continue; }

					if (!r.Contains(row["BetetKonyv"].ToString()))
					{
						DDLBetetKorabbi.Items.Add(new ListItem(row["BetetKonyv"].ToString(), row["BetetKonyv"].ToString()));
					}
					r[row["BetetKonyv"].ToString()] = string.Empty;

				}
			}
		}

		#endregion

		/// <summary>
		/// Refills the representative title lists and both manager status lists with the given
		/// aktiv flag; OnNew passes true and OnSelect passes null.
		/// </summary>
		public void fillOnState(bool? aktiv = null)
		{
			MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
			MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv);
			fillControlWithArray3Aktiv(DropDownListVagyonKezeloJogallas_, ListaData.KkVagyoniAdatok.VagyonKezeloJogallas, aktiv);
			fillControlWithArray3Aktiv(DropDownListVagyonKezelo2Jogallas_, ListaData.KkVagyoniAdatok.VagyonKezeloJogallas, aktiv);
		}
	}
}
