/*
 * Runs a master page that lists EllKerelem records and edits the selected one. Page_Load points
 * quMaster at the current module and DB type, adds the filter built by plusWhereK, and hooks the
 * grid and MasterControl buttons to the handlers below. Grid selection, state changes and EllForma
 * changes all pass through datumVarial and EllatastolFuggo, which switch the rejection,
 * suspension, FHT and care blocks on or off. The EllForma ID also picks the parameter table that
 * szamolParamsUndo and szamolParamsUpdate work on. Page_LoadT, with its own handlers, drives a
 * second view over EllFelvetel through dsMaster. MyMasterPage and MyMasterControl are set at the
 * start of each load routine, and every handler relies on them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Admin;

namespace kozszolgalati.pages.Common
{
    /// <summary>
    /// A MasterPage subclass whose state lives in the protected control fields, the two master
    /// references and a few Session and ViewState keys.
    /// </summary>
    public class TamogatasAlap : System.Web.UI.MasterPage
    {
        /// <summary>
        /// The enclosing master page, cast from Page.Master. It supplies the module ID, DB type,
        /// user, UgyintezoID and admin flag, and must be set before any handler runs.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Taken from MyMasterPage.getMasterControl(). It owns the toolbar buttons, the selected
        /// row ID, the extra where filter and the queued temp table operations used throughout this
        /// class.
        /// </summary>
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// DB type cached as a string. Page_LoadT uses it as the DBTipus default for dsMaster.
        /// </summary>
        private string adatbazis_tipusa;
        private string ModulID;
        /// <summary>
        /// Array returned by buttonAddfirst for the detail button. Element 0 is the ImageButton,
        /// which is why the click handler is attached through a cast of index 0.
        /// </summary>
        private Control[] MyReszletesadatok;

        /// <summary>
        /// Set only through setEnabledAndImageDataK. When it is false, BTNUgyfelBrowse_Click
        /// refuses to switch the client browse unless the form is IDS_AP_P.
        /// </summary>
        private bool modosithatoak;
        /// <summary>
        /// EllForma IDs whose calculation parameters live in EllRSzSParameter.
        /// ChangeEllformaBeallitasok also sends these IDs to the settings lookup instead of the
        /// fixed income label.
        /// </summary>
        public static string[] EllFormaIDWithRSz = new string[] { "2114", "2115", "2116", "2102", "2200" };
        /// <summary>
        /// EllForma IDs whose calculation parameters live in EllLftParameter. 5001 and 5002 also
        /// fall inside the 5001–5999 range tested in ChangeEllformaBeallitasok.
        /// </summary>
        public static string[] EllFormaIDWithLft = new string[] { "2103", "2201", "5001", "5002" };
        public static string[] EllFormaIDWithKozGyogy = new string[] { "2210" };

        /// <summary>
        /// ASP.NET binds each protected control field to the markup control with the same ID, so
        /// renaming a field means renaming the markup ID too.
        /// </summary>
        protected Panel PanelKerelmek;
        protected Label Label1;
        protected DropDownList DropDownList1;
        protected Label LabelEljarasIdotartama;
        protected DropDownList DropDownListEljarasIdotartama;
        protected Label LabelTamogatas;
        protected DropDownList DropDownListTamogatas;
        protected UserControls.InputPairsButton InputPairsButton1;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBox1;
        protected UserControls.SzukitoControl SzukitoControl1;
        protected GridView GridViewDataKer;
        /// <summary>
        /// Data source of the request grid. Page_Load fills its ModulID and DBTipus defaults before
        /// InitLeszarmazottDataSzukito receives it.
        /// </summary>
        protected SqlDataSource quMaster;
        protected Panel Panel1;
        protected AjaxControlToolkit.TabContainer TabContainer1;
        protected AjaxControlToolkit.TabPanel TabPanel2;
        /// <summary>
        /// Source of the rejection reason list. Its EllFormaID default doubles as the form ID the
        /// list was last built for, and EllatastolFuggo compares against it.
        /// </summary>
        protected SqlDataSource dsElutasitasOka;
        protected Panel Panel2;
        protected ImageButton ImageButtonReturn;
        protected Label Label2;
        protected UserControls.InputDate InputDateBeadasDatuma;
        protected UserControls.InputText InputTextUgyiratszam;
        protected UserControls.BreakLine Breakline4;
        protected Label LabelKerelmezoID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKerelmezoID;
        protected UserControls.BrowseButton BrowseButtonKerelmezo;
        protected Label LabelJogiSzemelyID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogiSzemelyID;
        protected UserControls.BrowseButton BrowseButtonJogiSzemely;
        protected Label LabelUgyintezoID;
        protected RequiredFieldValidator RequiredFieldValidatorUgyintezoID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyintezoID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyintezoID;
        protected UserControls.BrowseButton BrowseButtonUgyintezo;
        protected UserControls.BreakLine Breakline7;
        protected Label LabelAllapot;
        protected BelneDex.DropDownListDB DropDownListAllapot;
        protected UserControls.InputDropDownSimple InputDropDownEljarasiCselekmenyID;
        protected UserControls.InputDate InputDateSzunetelKezd;
        protected UserControls.InputDate InputDateAllapotDatum;
        protected UserControls.BreakLine Breakline8;
        protected UserControls.InputTextSimple InputTextSimpleEllatasAzonK;
        protected UserControls.InputTextSimple InputTextSimple1;
        protected Literal Literal1;
        protected UserControls.SpecialControls.PtellData PtellData1;
        protected Literal LiteralDivElutBegin;
        protected Label LabelCaptionElutasitas;
        protected UserControls.InputTextSimple InputTextSimpleElutIktatoSzam;
        protected UserControls.InputDate InputDateKelte;
        protected UserControls.InputDate InputDateJogeroreEmelkedesDatuma;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFellebbezett;
        protected Label LabelElutOkaID;
        protected DropDownList DropDownListElutOkaID;
        protected UserControls.BrowseButton BrowseButtonElutOka;
        protected Literal LiteralDivElutEnd;
        protected Label LabelCaptionJogosult;
        protected Label LabelUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorUgyfelID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorPopupUgyfelID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPopupUgyfelID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected UserControls.BrowseButton BrowseButtonUgyfel;
        protected Label LabelSzulIdo;
        protected BelneDex.TextBoxInPairs TextBoxInPairsSzulIdo;
        protected Label LabelHatralek;
        protected Label Label3;
        protected WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim2;
        protected UserControls.InputDropDown InputDropDownJogallas;
        protected WinIKSZ_Szoc.UserControls.SzamolFhtControl SzamolFhtControlUpdatet;
        protected UserControls.SpecialControls.EgyFoJovControl EgyFoJovControlKerel;
        protected UserControls.InputDate InputDateAllaskerKimeritese;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControl1;
        protected Literal LiteralDivApoltBegin;
        protected UserControls.BreakLine Breakline9;
        protected Label LabelApolt_IDK;
        protected RequiredFieldValidator RequiredFieldValidatorApolt_IDt;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderApolt_IDt;
        protected BelneDex.TextBoxInPairs TextBoxInPairsApolt_IDt;
        protected UserControls.BrowseButton BrowseButtonApolt;
        protected Label LabelApoltSzulidot;
        protected BelneDex.TextBoxInPairs TextBoxInPairsApoltSzulidot;
        protected UserControls.InputDropDownSimple InputDropDownRokoniAgIDt;
        protected UserControls.BrowseButton BrowseButton1;
        protected Literal LiteralDivApoltEnd;
        protected UserControls.SpecialControls.FokaControl FokaTamogatasK;
        protected UserControls.BreakLine BreakLine10;
        protected Label LabelCaptionCommit;
        protected TextBox TextBox1;
        protected BelneDex.TextBoxDB TextBoxDB1;
        protected BelneDex.TextBoxDB TextBoxDB2;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxKerHatBizt;
        protected SqlDataSource qureszletesadatok;
        protected WinIKSZ_Szoc.UserControls.Reszletesadatok Reszletesadatok;
        protected UserControls.GOHome GOHome1;
        protected UserControls.Popup Popup1;
        protected UserControls.Popup Popup2;
        protected UserControls.Popup Popup3;
        protected UserControls.Popup Popup4;
        protected UserControls.Popup Popup5;
        protected UserControls.Popup PopupElutOka;
        protected UserControls.Popup Popup6;
        protected UserControls.Popup Popup7;
        protected UpdatePanel UpdatePanel2;
        protected UserControls.SpecialControls.PtellInfo PtellInfo1;
        protected UserControls.SpecialControls.FokaInfo MyFokaInfoK;
        protected UserControls.Popup Popup8;
        protected Panel PanelTamogatasok;
        protected Label LabelAllapotFeltetel;
        protected DropDownList DropDownListAllapotFeltetel;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyread;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktivak;
        protected UserControls.InputPairsButton InputPairsButtonUgyfelKeres;
        protected UserControls.InputPairsButton InputPairsButtonKepviseloKeres;
        protected UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewDataTam;
        /// <summary>
        /// Grid source for the EllFelvetel view. Page_LoadT may rewrite its SelectCommand text
        /// before the parameter defaults are applied.
        /// </summary>
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected SqlDataSource dsRokoniAg;
        protected Panel PanelAdatok;
        protected UserControls.SpecialControls.KerelemAlapAdatok MyUgyAlapAdatok;
        protected Label LabelCaptionEllatasbanReszesulo;
        protected RequiredFieldValidator RequiredFieldValidatorEgyfojov;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEgyfojov;
        protected UserControls.InputPairsButton InputPairsButtonUgyfel;
        protected UserControls.InputPairsSimple InputPairsSimpleSzulIdo;
        protected UserControls.InputPairsSimple InputPairsSimpleAnyjaNeve;
        protected UserControls.InputPairsSimple InputPairsSimpleCim;
        protected UserControls.InputPairs InputPairsTAJ;
        protected UserControls.BreakLine Breakline6;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszunest;
        protected UserControls.InputText InputTextEgyFoJov;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlFelvEgyFoJovSzamolBrowse;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlJovSzamolt;
        protected UserControls.InputText InputTextTagszam;
        protected Literal LiteralMegallNewRow;
        protected Panel PanelHatarozat;
        protected Label LabelCaptionHatarozat;
        protected UserControls.InputText InputTextFelvUgyiratszam;
        protected UserControls.InputDate InputDateFelvetelDatuma;
        protected UserControls.InputDate InputDateKiadmanyozasdatuma;
        protected UserControls.InputTextSimple InputTextSimpleElbirAzon;
        protected UserControls.InputDate InputDateGondozasHatarozatJogeros;
        protected Label LabelEllatasPlus;
        protected WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected UserControls.InputDate InputDateFolyositasDatum;
        protected UserControls.InputDate InputDateMegszunesDatumaT;
        protected Panel VedettKorT;
        protected Panel PanelErintettPlus;
        protected UserControls.BreakLine Breakline5;
        protected Label LabelErintettPlus;
        protected Panel PanelApolasi;
        protected UserControls.InputPairsButton InputPairsButtonApolt_ID;
        protected UserControls.InputPairsSimple InputPairsSimpleApoltSzulido;
        protected UserControls.InputDropDownSimple InputDropDownSimpleRokoniAgID;
        protected UserControls.BrowseButton BrowseButtonRokoniAgT;
        protected UserControls.InputDropDownSimple InputDropDownKeresotevekenysegetFolytatT;
        protected Panel PanelTartasdijPlus;
        protected UserControls.InputPairsButton InputPairsButtonKepviseltID;
        protected UserControls.InputPairsButton InputPairsButtonVisszafizetoID;
        protected Literal LiteralPtlNewRow;
        protected UserControls.SpecialControls.PtellData PtellDataBAsic;
        protected Literal LiteralNewRow;
        protected Label LabelMegszunt;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszuntt;
        protected UserControls.BreakLine Breakline1t;
        protected Panel PanelMegszuntet;
        protected UserControls.InputTextSimple InputTextSimpleMegszUgyiratszam;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszUgyiratszamt;
        protected UserControls.InputTextSimple InputTextSimpleMegszAzon;
        protected UserControls.InputDropDownSimple InputDropDownSimpleMegszOkaID;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderMegszEgyFoJov;
        protected UserControls.InputTextSimple InputTextSimpleMegszEgyFoJov;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlMegszEgyFoJovBrowse;
        protected UserControls.InputTextSimple InputTextSimpleMegsz_indok;
        protected Literal LiteralUtalasNewRow;
        protected Panel PanelUtalas;
        protected Label LabelUtalasT;
        protected UserControls.InputDropDown InputDropDownSimpleUtalasTipusID;
        protected UserControls.InputPairsButton InputPairsButtonPFelvUgyfelID;
        protected UserControls.InputPairsSimple InputPairsSimplePFelvszulido;
        protected UserControls.InputPairsButton InputPairsButtonPFelvJogiSzemelyID;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlPFelvIDT;
        protected BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected Panel PanelMegallapitott;
        protected Label LabelCaptionCaptionKerelem;
        protected Label LabelKerelemBeadasDatuma;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKerelemBeadasDatuma;
        protected Label LabelKerelemID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKerelem;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlKerelemID;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKerelemBrowse;
        protected BelneDex.TextBoxDB TextBoxDBPtelKerelemID;
        protected BelneDex.TextBoxDB TextBoxDBPtelFelvetelID;
        protected Label LabelCaptionEllatas2;
        protected UserControls.GOHome GOHomeBasic;
        protected UserControls.Popup PopupUgyfel;
        protected UserControls.Popup PopupUgyfelFel;
        protected UserControls.Popup PopupRokoniAg;
        protected UserControls.Popup PopupFelvEgyFoJovSzamol;
        protected UserControls.Popup PopupJogiSzemelyFel;
        protected UserControls.Popup PopupApolt;
        protected UserControls.Popup PopupKepviselo;
        protected UserControls.Popup PopupJogiKepviselo;
        protected UserControls.Popup PopupKepviselt;
        protected UserControls.Popup PopupKotelezett;
        protected UserControls.Popup PopupKerelmezo;
        protected UserControls.Popup PopupJogiSzemely;
        protected UserControls.Popup PopupUgyintezo;
        protected UserControls.Popup PopupEllatasJogcim;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllEloiras2;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlEloirasT;
        protected SqlDataSource dsPenznem2;
        protected Panel TempControlokEloiras2;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEloirasDatumT;
        protected BelneDex.TextBoxDB TextBoxDBEloirasDatumT;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderEloirasDatumT;
        protected Label LabelPenzOsszeg;
        protected RequiredFieldValidator RequiredFieldValidatorPenzOsszeg;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPenzOsszeg;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderPenzOsszeg;
        protected BelneDex.TextBoxDB TextBoxDBPenzOsszeg;
        protected Label LabelRovidNev;
        protected DropDownList DropDownListPenznemID;
        protected UpdatePanel UpdatePanel1T;
        protected UserControls.SpecialControls.PtellInfo PtellInfoBasicT;
        protected UserControls.Popup PopupUgyfelKeres;
        protected UserControls.Popup PopupKepviseloKeres;
        protected Panel PanelUtolso;
        protected Label Label4;
        protected DropDownList DropDownList2;
        protected Label LabelIntezkedesFeltetel;
        protected DropDownList DropDownListIntezkedesFeltetel;
        protected Label LabelUgyfelKeres;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelKeres;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlUgyfelKeres;
        protected UserControls.SzukitoControl SzukitoControl2;
        protected GridView GridViewData;
        protected SqlDataSource SqlDataSource1;
        protected Panel Panel4;
        protected AjaxControlToolkit.TabContainer TabContainer3;
        protected AjaxControlToolkit.TabPanel TabPanel3;
        protected Panel Panel5;
        protected Label Label5;
        protected Label Label6;
        protected BelneDex.TextBoxInPairs TextBoxInPairs1;
        protected Label Label7;
        protected BelneDex.TextBoxInPairs TextBoxInPairs2;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControl2;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControl1;
        protected UserControls.InputDate InputDateAllaskerKimeriteseT;
        protected UserControls.InputTextSimple InputTextEllatasAzon;
        protected BelneDex.TextBoxDB TextBoxDB4;
        protected BelneDex.TextBoxDB TextBoxDB5;
        protected Label LabelCaptionEllatas;
        protected Label Label9;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected BelneDex.TextBoxInPairs TextBoxInPairs3;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlUgyfelID;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlUgyfelBrowse;
        protected Label Label10;
        protected BelneDex.TextBoxInPairs TextBoxInPairs4;
        protected Label LabelAnyjaNeve;
        protected BelneDex.TextBoxInPairs TextBoxInPairsAnyjaNeve;
        protected Label LabelCim;
        protected BelneDex.TextBoxInPairs TextBoxInPairsCime;
        protected Label LabelTAJ;
        protected RequiredFieldValidator RequiredFieldValidatorTAJ;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderTAJ;
        protected BelneDex.TextBoxInPairs TextBoxInPairsTAJ;
        protected Label Label11;
        protected Label LabelFelvUgyiratszam;
        protected RequiredFieldValidator RequiredFieldValidatorFelvUgyiratszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderFelvUgyiratszam;
        protected BelneDex.TextBoxDB TextBoxDBFelvUgyiratszam;
        protected UserControls.InputDate InputDate2;
        protected ImageButton ImageButtonDateCopy;
        protected UserControls.InputDate InputDate3;
        protected Label LabelElbirAzon;
        protected BelneDex.TextBoxDB TextBoxDBElbirAzon;
        protected UserControls.InputDate InputDate4;
        protected Literal Literal2;
        protected UserControls.SpecialControls.PtellData PtellData2;
        protected Label Label12;
        protected WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim3;
        protected Label Label13;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
        protected BelneDex.TextBoxInPairs TextBoxInPairs5;
        protected UserControls.BrowseButton BrowseButton2;
        protected UserControls.BreakLine Breakline12;
        protected UserControls.InputDate InputDate5;
        protected RequiredFieldValidator RequiredFieldValidatorEgyfoJovMegszunesDatuma;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEgyfoJovMegszunesDatuma;
        protected UserControls.InputDate InputDateMegszunesDatuma;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszunes;
        protected UserControls.InputDate InputDateJogosultsagVege;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlJovSzamol;
        protected BelneDex.TextBoxDB TextBoxDBFelvPenznemID;
        protected UserControls.SpecialControls.EgyFoJovControl EgyFoJovControlMegall;
        protected BelneDex.TextBoxDB TextBoxDBKerelemosszeg;
        protected Label LabelMegszuntetes;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszunt;
        protected UserControls.BreakLine Breakline1;
        protected Label LabelMegszUgyiratszam;
        protected BelneDex.TextBoxDB TextBoxDBMegszUgyiratszam;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszUgyiratszam;
        protected UserControls.InputDate InputDateMegsz_HatKelte;
        protected UserControls.InputDate InputDateMegsz_HatJogero;
        protected Label LabelMegszAzon;
        protected BelneDex.TextBoxDB TextBoxDBMegszAzon;
        protected Label LabelMegszOkaID;
        protected DropDownList DropDownListMegszOkaID;
        protected SqlDataSource DSMegszOka;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszOkaID;
        protected BelneDex.TextBoxDB TextBoxDBMegszPenznemID;
        protected WinIKSZ_Szoc.UserControls.EgyFoJovExtendedControl EgyFoJovExtendedControlMegsz;
        protected Label LabelUtalas;
        protected UserControls.InputDropDown InputDropDownUtalasTipusID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPFelvJogiSzemelyID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPFelvUgyfelID;
        protected Label LabelEgyeb;
        protected Literal LiteralApoltBegin;
        protected Label LabelApolt_ID;
        protected RequiredFieldValidator RequiredFieldValidatorApolt_ID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderApolt_ID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsApolt_ID;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlApolt_IDBrowse;
        protected Label LabelApoltSzulido;
        protected BelneDex.TextBoxInPairs TextBoxInPairsApoltSzulido;
        protected UserControls.InputDropDownSimple InputDropDownRokoniAgID;
        protected UserControls.BrowseButton BrowseButtonRokoniAg;
        protected UserControls.InputDropDownSimple InputDropDownKeresotevekenysegetFolytat;
        protected Literal LiteralApoltEnd;
        protected WinIKSZ_Szoc.UserControls.KozgyogyControl KozgyogyControlMain;
        protected UserControls.SpecialControls.FokaControl FokaTamogatas;
        protected Label LabelCaptionmegjegyzes;
        protected TextBox TextBoxmegjegyzes;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        protected BelneDex.TextBoxDB TextBoxDBModulID;
        protected UserControls.InputDate InputDateKovFelulVizsg;
        protected UserControls.InputDate InputDateKovetkezoEllenorzes;
        protected UserControls.GOHome GOHomeBasicT;
        protected UserControls.Popup PopupUgyintezoT;
        protected UserControls.Popup PopupRokoniAgT;
        protected UserControls.Popup PopupFelvEgyFoJovSzamolT;
        protected UserControls.Popup PopupEllatasJogcimT;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllEloiras;
        /// <summary>
        /// Holds the Eloiras rows for the current record. SaveEloirasAndPugy only seeds it while
        /// its table is empty.
        /// </summary>
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlEloiras;
        protected SqlDataSource dsEloiras;
        protected Panel TempControlokEloiras;
        protected Label LabelEloirasDatum;
        protected RequiredFieldValidator RequiredFieldValidatorEloirasDatum;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEloirasDatum;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEloirasDatum;
        protected BelneDex.TextBoxDB TextBoxDBEloirasDatum;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderEloirasDatum;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlEloirasDatum;
        protected WinIKSZ_Szoc.UserControls.SzamolFhtControl SzamolFhtControlUpdate;
        protected BelneDex.TextBoxDB TextBoxDBPenznem;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlSzamol;
        protected BelneDex.TextBoxDB TextBoxDBEloirasID;
        protected BelneDex.TextBoxDB TextBoxDBE_FelvetelID;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlPugyPenzugy;
        /// <summary>
        /// Holds the PugyPenzugy rows. setNarrowCondition stores a filter fragment in its table's
        /// extended properties.
        /// </summary>
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlPenzugy;
        protected SqlDataSource dspenzugy;
        protected UserControls.SpecialControls.PugyControl PugyControlBase;
        protected UpdatePanel UpdatePanelPlusInfo;
        protected UserControls.SpecialControls.PtellInfo PtellInfoBasic;
        protected UserControls.SpecialControls.FokaInfo MyFokaInfo;
        protected WinIKSZ_Szoc.UserControls.PenzugyShortDatas PenzugyShortDatasControl;

        /// <summary>
        /// Runs on every request. It resolves the masters, sets up the data sources and filter,
        /// attaches all handlers and builds the extra toolbar buttons, then sets up the popups.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A direct cast, so the page throws InvalidCastException if the outer master is not
            // Szoc.WinIKSZ.
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            ModulID = MyMasterPage.getModulID().ToString();
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();

            // Passes the client, ugyintezo, state and jogcim labels to setKotelezo as the required
            // fields of the form.
            Fuggvenyek.Control_Functions.setKotelezo(new Control[] { LabelUgyfelID, LabelUgyintezoID, LabelAllapot, EllatasJogcim1.LabelJogcim });


            // **** ComboBox-ok feltöltése ****
            quMaster.SelectParameters["ModulID"].DefaultValue = MyMasterPage.getModulID().ToString();
            // ModulID and DBTipus are both set before replaceParInSqlCommand runs, so that call
            // sees the current module and DB type.
            quMaster.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();

            Fuggvenyek.DBFuncs.replaceParInSqlCommand(quMaster);

            dsElutasitasOka.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();
            // The modulid parameter takes GetModulBit() rather than getModulID(), so this source
            // is not filtered by the same value as quMaster.
            dsElutasitasOka.SelectParameters["modulid"].DefaultValue = kozszolgalati.pages.Szoc.WinIKSZ.GetModulBit().ToString();
            MyMasterControl.ButtonPrintVisible = true;

            var idButtonStr = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);


            #region Modul paraméterek beállítása
            string parWhere;

            // MODAL=1 in the query string switches on the Tamogatas filter. On the first load, a
            // session flag of "1" also preselects state "E", and index 1 of DropDownListTamogatas
            // makes plusWhereK exclude requests that already have an EllFelvetel row.
            if (Page.Request.Params.Get("MODAL") == "1")
            {
                if (!IsPostBack)
                {
                    var value = Session[WinIKSZ_Szoc.UserControls.MasterControl.SESSION_PARAMETER_VALUE + "Kerelem"];
                    if (value != null && value.ToString().Equals("1")) DropDownListAllapotFeltetel.SelectedValue = "E";
                    DropDownListTamogatas.SelectedIndex = 1;
                }
                LabelTamogatas.Visible = DropDownListTamogatas.Visible = true;
            }
            else
            {
                // Outside modal mode the Tamogatas filter is hidden and forced to index 0, so
                // plusWhereK never adds its clause.
                LabelTamogatas.Visible = DropDownListTamogatas.Visible = false;
                DropDownListTamogatas.SelectedIndex = 0;
            }

            // Built after the modal block so that the index reset above is already in place.
            // Example: Idotartam index 1 plus state "E" gives
            // "BeadasDatuma>=DATEADD(Year,-1,GETDATE()) AND Allapot='E'".
            parWhere = plusWhereK();


            // An empty filter leaves the MasterControl's extra where clause as it was.
            if (parWhere.Length > 0) MyMasterControl.setWhere_plus(parWhere, "");
            #endregion

            modosithatoak = true;

            // The representative search appears only in module 13, and only while the filter panel
            // is visible.
            InputPairsButtonKepviseloKeres.Visible = MyMasterPage.getModulID().ToString().Equals("13") && SzukitoControlMaster.Visible;

            GridViewData.Columns[Fuggvenyek.Control_Functions.getColumnIndexByName(GridViewData, "HH_v_HHH")].Visible = MyMasterPage.getModulID() == 13;

            // Handlers are attached on every request, because ASP.NET does not keep event
            // subscriptions across postbacks.
            GridViewData.RowDataBound += GridViewData_RowDataBoundK;

            // Subscribed before SelectedIndexChangedK, so on a selection change the session
            // cleanup runs before the record is reloaded.
            GridViewData.SelectedIndexChanged += SelectedIndexChangedBefore;

            // Ties the grid, filter panel, tab container and data panel to quMaster over table
            // EllKerelem, keyed by T.KerelemID.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllKerelem", "T.KerelemID", quMaster, IsPostBack, ImageButtonReturn);

            // On the first modal load the search runs at once, so the grid opens already filtered.
            if (!IsPostBack && Page.Request.Params.Get("MODAL") == "1")
            {
                SzukitoControlMaster.Find_Click();
            }

            // One connection serves both the Ptell check and the permission setup, and it is
            // disposed when the using block ends.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();

                // The Ptell button is added only when the user has the interface permission (or is
                // admin) and the current EllForma qualifies. The permission part is cached in
                // ViewState.
                if (PtellVisible(con))
                {
                    // The returned array's first element is the ImageButton. Two handlers hang on
                    // it: one opens the Ptell popup, the other updates the MasterControl's extra
                    // visibility.
                    Control[] ControlBrowsePtellInfo = MyMasterControl.buttonAddfirst("BrowsePtellInfo", "~/images_elemek/KSZH_TRANSFER_28_28.png", "Ptell információk");

                    ((ImageButton)ControlBrowsePtellInfo[0]).ToolTip = "Ptell interface aktuális állapotának megjelenítése";
                    ((ImageButton)ControlBrowsePtellInfo[0]).Click += PtellInfoBasic.InterfacePopup_Click;
                    ((ImageButton)ControlBrowsePtellInfo[0]).Click += MyMasterControl.OnplussVis;

                    MyMasterControl.addPlusControls(ControlBrowsePtellInfo, null, true);
                }

                // This as-cast cannot give null here, because the direct cast at the top of the
                // method has already succeeded.
                InterfaceMaster intMaster = Page.Master as kozszolgalati.pages.Szoc.WinIKSZ;
                new UsersAndPermissions().setPermissionSettings(con, intMaster);
            }

            // The new-record button also resets the rejection block, dates and defaults through
            // onNewK.
            MyMasterControl.getNewButton().Click += onNewK;

            // Runs after SelectedIndexChangedBefore, so it sees the cleared household session
            // tables.
            GridViewData.SelectedIndexChanged += SelectedIndexChangedK;

            MyMasterControl.getPrintButton().Click += onPrintK;

            // The default cancel handling is switched off first, so only onCancelK runs. It calls
            // MyMasterControl.Cancel itself, and only after szamolParamsUndo succeeds.
            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += onCancelK;

            // The default back handling is switched off in the same way, and onBackK decides
            // whether MyMasterControl.Back runs.
            MyMasterControl.disableBackHandler();
            MyMasterControl.getBackButton().Click += onBackK;

            // Clearing the filter also resets the state filter, the Tamogatas filter and the
            // representative search through Kerelem_Click.
            SzukitoControlMaster.ButtonFindDelete.Click += Kerelem_Click;

            #region ControlEvents
            ((ListControl)EllatasJogcim1.getEllatasDropDown()).SelectedIndexChanged += DropDownListEllFormaChanged;
            ((ListControl)DropDownListAllapot).SelectedIndexChanged += DropDownListAllapot_SelectedIndexChanged;

            #endregion

            #region Panel db. beállítások
            // Module 13 places the representative search control inside the filter panel.
            if (MyMasterPage.getModulID().ToString().Equals("13"))
            {
                Control[] ControlKepviseloPanelK = { InputPairsButtonKepviseloKeres };
                MyMasterControl.addPlusControls(ControlKepviseloPanelK, SzukitoControlMaster, true);
            }

            if (Page.Request.Params.Get("MODAL") == "1")
            {

                Control[] ControlTamogatas = { LabelTamogatas, DropDownListTamogatas };
                MyMasterControl.addPlusControls(ControlTamogatas, SzukitoControlMaster);
            }

            // The state, period and own-only filters join the filter panel. addEventVisiblePluss
            // is called after all extra controls are registered.
            Control[] ControlPanelK = { LabelAllapotFeltetel, DropDownListAllapotFeltetel, LabelEljarasIdotartama, DropDownListEljarasIdotartama, GraphicalCheckBoxOnlyread };
            MyMasterControl.addPlusControls(ControlPanelK, SzukitoControlMaster);
            MyMasterControl.addEventVisiblePluss(null, null);
            #endregion

            #region Részletadatok gomb létrehozása
            // The detail button sits next to the Back button and is registered to show only in
            // STATE_EDIT.
            MyReszletesadatok = MyMasterControl.buttonAddfirst("Buttonalkalmaz", Szoc.WinIKSZ.IMG_PRINTVIEW_28, "Részletes adatok");
            ((ImageButton)MyReszletesadatok[0]).Click += MyReszletesadatok_Click;
            MyMasterControl.controlsVisible(MyReszletesadatok, MyMasterControl.getBackButton());
            MyMasterControl.addplusControlsOnState(MyReszletesadatok, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.STATE_EDIT);
            MyMasterControl.addEventVisibleOnState();
            #endregion

            MyMasterControl.addEventToControl(EllatasJogcim1, null);

            // In the detail view, the selected record is re-read on every load. A non-empty
            // FelvUgyiratszam locks the form through setEnabledAndImageDataK(false). A null row
            // leaves the lock state as it was.
            if (TabContainer2.Visible)
            {
                SqlParameter[] paramsTabKer = { new SqlParameter("@ID", SqlDbType.Int, -1) };
                paramsTabKer[0].Value = MyMasterControl.getSelectedIDInt32();

                string sqlKer = qureszletesadatok.SelectCommand;
                DataRow rowKer = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(sqlKer, paramsTabKer, null, false);
                if (rowKer != null)
                {
                    if (rowKer["FelvUgyiratszam"].ToString() != "") setEnabledAndImageDataK(false);
                    else setEnabledAndImageDataK(true);
                }

            }

            #region ujpopup
            // Each popup links a browse button to a source table and a target pair box.
            // PanelAdatok and the MasterControl button panel are handed over with it.
            PopupUgyfel.myInit(BrowseButtonUgyfel, "SzeUgyfel", TextBoxInPairsUgyfelID, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // After a client is picked, ButtonOK_Click loads the birth date and may fill the
            // Kerelmezo fields and the arrears label.
            PopupUgyfel.ButtonOK.Click += new ImageClickEventHandler(ButtonOK_Click);

            PopupKerelmezo.myInit(BrowseButtonKerelmezo, "SzeUgyfel", TextBoxInPairsKerelmezoID, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // After a Kerelmezo is picked, ImageBrowseButton_Click copies it into the client
            // fields if those are still empty.
            PopupKerelmezo.ButtonOK.Click += ImageBrowseButton_Click;

            PopupUgyintezo.myInit(BrowseButtonUgyintezo, "Dolgozo", TextBoxInPairsUgyintezoID, null, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupJogiSzemely.myInit(BrowseButtonJogiSzemely, "JogiSzemely", TextBoxInPairsJogiSzemelyID, "jsz.JogiSzemelyID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // The rejection reason popup works on a DropDownList and refills it from
            // dsElutasitasOka.
            PopupElutOka.myInitD<DropDownList>(BrowseButtonElutOka, "EllElutasitasOka", DropDownListElutOkaID, dsElutasitasOka, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            PopupKepviseloKeres.myInit(InputPairsButtonKepviseloKeres.GetButton, "SzeUgyfel", InputPairsButtonKepviseloKeres.GetPairs, "T.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            #endregion

            // Saving in the FHT calculator copies its result into the income box of
            // EgyFoJovControlKerel.
            SzamolFhtControlUpdatet.ButtonSaveEgyFoJov.Click += ButtonSaveFHTJov_Click;
        }
        /// <summary>
        /// Relabels the final-decision date inputs by the year of InputDateKelte, and does so only
        /// when that box holds text. Example: a Kelte of 2017.12.31 gives "Jogerős:", while
        /// 2018.01.01 gives "Végleges:" and "Véglegessé válás:".
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateKelte.GetTextBoxDB.Text != string.Empty)
            {
                InputDateJogeroreEmelkedesDatuma.LabelDate = (InputDateKelte.Date.Year >= 2018) ? "Véglegessé válás:" : "Jogerőre emelkedés dátuma:";
                InputDateGondozasHatarozatJogeros.LabelDate = (InputDateKelte.Date.Year < 2018) ? "Jogerős:" : "Végleges:";
                InputDateMegsz_HatJogero.LabelDate = (InputDateKelte.Date.Year < 2018) ? "Jogerős:" : "Végleges:";
                InputDate4.LabelDate = (InputDateKelte.Date.Year < 2018) ? "Jogerős:" : "Végleges:";
            }
            // The delete button is hidden after each load completes, whatever state the
            // MasterControl is in.
            MyMasterControl.setVisibleDelete(false);
        }

        void ButtonSaveFHTJov_Click(object sender, ImageClickEventArgs e)
        {
            // If FogyEgysJov is null, the existing text is kept rather than cleared.
            EgyFoJovControlKerel.GetTextBoxDB.Text = SzamolFhtControlUpdatet.FogyEgysJov ?? EgyFoJovControlKerel.GetTextBoxDB.Text;
        }

        /// <summary>
        /// Chooses the income label and whether the calculate button shows. A non-numeric form ID
        /// parses to 0 and takes the first branch. Example: 2103 is outside 5001–5999 and not in
        /// the RSz list, so it gets the plain label. 5001 and 2114 both go to the settings lookup.
        /// </summary>
        private void ChangeEllformaBeallitasok()
        {
            #region jövedelem sáv azonosítása
            int ellformaid; int.TryParse(EllatasJogcim1.getEllFormaID(), out ellformaid);
            if ((ellformaid < 5001 || ellformaid > 5999) && !EllFormaIDWithRSz.Contains(EllatasJogcim1.getEllFormaID()))
            {
                EgyFoJovControlKerel.Label = "Egy főre eső jövedelem";
                EgyFoJovControlKerel.SzamolVisible = true;
            }
            else
            {
                EllatasJogcim1.readEllformaBeallitasok(null);
                // The JovSzamolas setting is unboxed straight to int, so the stored value must be
                // a boxed int. A value of 0 keeps the per-person label and shows the calculator.
                // Any other value switches to the consumption-unit label and hides it.
                bool fogy_egys = (int)EllatasJogcim1.GetEllformaBeallitasok["JovSzamolas"] == 0;
                EgyFoJovControlKerel.Label = fogy_egys ? "Egy főre eső jövedelem" : "Fogy. egys. jutó jöv.:";
                EgyFoJovControlKerel.SzamolVisible = fogy_egys;
            }
            #endregion
        }

        /// <summary>
        /// datumVarial runs first so that the date inputs match the new state before
        /// EllatastolFuggo toggles the blocks.
        /// </summary>
        private void DropDownListAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {
            datumVarial();
            EllatastolFuggo();
        }

        /// <summary>
        /// Sets tooltips on the status image in each data row from the colour word in its URL.
        /// </summary>
        protected void GridViewData_RowDataBoundK(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The CommandField columns are counted so that data column 7 can be found behind
                // them. Example: one select CommandField puts the image in cell 8.
                int commandfieldCount = 0;
                foreach (DataControlField col in GridViewData.Columns)
                {
                    if (col is CommandField) commandfieldCount++;
                }

                Image gridImage = e.Row.Cells[7 + commandfieldCount].Controls[0] as Image;
                if (gridImage != null)
                {
                    string imageUrl = gridImage.ImageUrl;
                    // Each test runs separately, so a URL containing more than one colour word
                    // keeps the tooltip of the last match.
                    if (imageUrl.Contains("GRAY")) gridImage.ToolTip = "Egyszeri";
                    if (imageUrl.Contains("GREEN")) gridImage.ToolTip = "Folyamatban";
                    if (imageUrl.Contains("PURPLE")) gridImage.ToolTip = "Elfogadva";
                    if (imageUrl.Contains("RED")) gridImage.ToolTip = "Megszünt";
                }
            }
        }

        /// <summary>
        /// Prepares a new record: today's date as submission date, the current module, state index
        /// 2, the first rejection reason and an unlocked form, with the detail button hidden.
        /// </summary>
        protected void onNewK(object sender, EventArgs e)
        {
            GraphicalCheckBoxFellebbezett.Checked = false;

            InputDateBeadasDatuma.GetTextBoxDB.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
            TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
            DropDownListAllapot.SelectedIndex = 2;
            DropDownListElutOkaID.SelectedIndex = 0;
            setEnabledAndImageDataK(true);
            MyMasterControl.controlsVisible(MyReszletesadatok, false);

            // The rejection controls are hidden before setElutasitasBlock runs, because that
            // method picks the wrapper from LabelCaptionElutasitas.Visible.
            LabelCaptionElutasitas.Visible = LabelElutOkaID.Visible = DropDownListElutOkaID.Visible = BrowseButtonElutOka.Visible = InputDateJogeroreEmelkedesDatuma.Visible = GraphicalCheckBoxFellebbezett.Visible = false;
            setElutasitasBlock();
            setEllFormaIDTolFuggo();

            // Resetting the form ID default to "0" makes EllatastolFuggo rebuild the reason list
            // for any other selected form.
            dsElutasitasOka.SelectParameters["EllFormaID"].DefaultValue = "0";

            // For a new record the state date is required and the Kelte date is not. datumVarial
            // later flips this when the state is "N".
            InputDateAllapotDatum.Visible = InputDateAllapotDatum.Must = true;
            InputDateAllapotDatum.Kotelezo = 1;
            InputDateKelte.Kotelezo = 0;
            LabelHatralek.Text = "";
        }

        /// <summary>
        /// Passes the new selection to PtellDataBAsic and clears both household temp tables in
        /// session, so the next record's calculation starts with none.
        /// </summary>
        protected void SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            PtellDataBAsic.SelectedIndexChangedBefore(GridViewData.SelectedValue.ToString(), false);
            Session["TempControlHaztartasLFT"] = null;
            Session["TempControlHaztartas_Modal"] = null;
        }

        /// <summary>
        /// Reloads the selected record: birth date, lock state from FelvUgyiratszam, and the
        /// arrears label, all over one connection. It then refreshes the dates and blocks and
        /// resets the matching calculator.
        /// </summary>
        protected void SelectedIndexChangedK(object sender, EventArgs e)
        {
            #region LblHatralek frissítése
            SqlParameter[] paramsKer = { new SqlParameter("@ID", SqlDbType.Int, -1) };
            paramsKer[0].Value = MyMasterControl.getSelectedIDInt32();

            string sqlKer = qureszletesadatok.SelectCommand;
            using (var con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                TextBoxInPairsSzulIdo.loadData(con, TextBoxInPairsUgyfelID.TextId);


                DataRow rowKer = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, sqlKer, paramsKer, null, false, null, timeout: 0);

                // A record that already has a FelvUgyiratszam is locked against form and state
                // changes.
                if (rowKer["FelvUgyiratszam"].ToString() != "") setEnabledAndImageDataK(false);
                else setEnabledAndImageDataK(true);

                LabelHatralek.Text = WinIKSZ_Szoc.Listazas.Visszefizetes.GetHatralekOsszeg(con, TextBoxInPairsUgyfelID.TextId, IsAdmin: MyMasterPage.IsAdmin);

            }
            #endregion

            datumVarial();
            EllatastolFuggo();
            // JovSzamolas 0 resets the FHT calculator. Any other value resets the per-person
            // income control.
            if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == 0)
                SzamolFhtControlUpdatet.resetControl(true, true);
            else
                EgyFoJovControlKerel.resetControl(true, true);
        }

        /// <summary>
        /// Builds the report SQL from the current grid filter and stores it for the report page. It
        /// stops early when no grid data source is stored in session.
        /// </summary>
        protected void onPrintK(object sender, EventArgs e)
        {
            string Formula = MyMasterControl.getWhere_plus();

            if (Session[UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("EllKerelem", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))] == null) return;
            SqlCommand com = SzukitoControlMaster.Szukites_Panel_SQL_Create(GridViewData, (SqlDataSource)Session[UserControls.SzukitoControl.getSESSION_SzukitoGridDataSource("EllKerelem", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(Page))], false, Formula);

            // Everything from ORDER BY onwards is cut off so that an extra AND clause can be
            // appended at the end.
            com.CommandText = com.CommandText.Substring(0, com.CommandText.IndexOf("ORDER BY"));

            // The inner where clause is found between "where ModulID = " and ") T".
            int start = com.CommandText.IndexOf("where ModulID = ");
            int length = com.CommandText.IndexOf(") T") - start;

            if (length > 0)
            {
                // Skips the five characters of "where". Example: "...where ModulID = 13 AND X) T"
                // yields " ModulID = 13 AND X", which is appended as " AND  ModulID = 13 AND X".
                var t = com.CommandText.Substring(com.CommandText.IndexOf("where ModulID = ") + 5, length - 5);
                com.CommandText += string.Format(" AND {0}", t);
            }

            kozszolgalati.Classes.ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), com);

            // The report page reads the DB type from this session key.
            Session[WinIKSZ_Szoc.UserControls.MasterControl.SESSION_PARAMETER_VALUE + "KerelemBeadasReport"] = MyMasterPage.getDBTipus().ToString();
        }

        /// <summary>
        /// Leaves the edit view only if the pending calculation parameters could be deleted. If
        /// not, szamolParamsUndo has already shown a message and the form stays open.
        /// </summary>
        protected void onBackK(object sender, EventArgs e)
        {

            if (szamolParamsUndo()) MyMasterControl.Back(false);
            MyMasterControl.controlsVisible(MyReszletesadatok, false);

            // The detail button is unregistered from the browse state so that it does not reappear
            // there.
            MyMasterControl.addplusControlsOnState(MyReszletesadatok, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.STATE_BROWSE, false);

            InputPairsButtonKepviseloKeres.GetPairs.resetData();
        }

        protected void onCancelK(object sender, EventArgs e)
        {
            // Cancels only after the pending calculation parameters are deleted, then drops the
            // LFT household table from session.
            if (szamolParamsUndo()) MyMasterControl.Cancel(false);
            MyMasterControl.controlsVisible(MyReszletesadatok, false);
            MyMasterControl.addplusControlsOnState(MyReszletesadatok, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.STATE_BROWSE, false);

            if (this.Session["TempControlHaztartasLFT"] != null)
                this.Session.Remove("TempControlHaztartasLFT");

            InputPairsButtonKepviseloKeres.GetPairs.resetData();
        }

        private void MyReszletesadatok_Click(object sender, ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// Runs with the filter clear button and resets the extra filters that the MasterControl
        /// does not manage.
        /// </summary>
        private void Kerelem_Click(object sender, ImageClickEventArgs e)
        {
            DropDownListAllapotFeltetel.SelectedIndex = 0;
            DropDownListTamogatas.SelectedIndex = 0;
            InputPairsButtonKepviseloKeres.GetPairs.resetData();
        }

        /// <summary>
        /// Handles an EllForma change. The label defaults set here may be overridden by
        /// EllatastolFuggo through ChangeEllformaBeallitasok.
        /// </summary>
        protected void DropDownListEllFormaChanged(object sender, EventArgs e)
        {
            EgyFoJovControlKerel.Label = "Egy főre eső jövedelem";
            EgyFoJovControlKerel.SzamolVisible = true;
            EllatastolFuggo();

            try
            {
                // For a new record with the FHT form and at least two jogcim items, selects the
                // item with the smallest numeric value from index 1 on. Example: values "", "30",
                // "10", "20" end at "10". A non-numeric value throws, the catch swallows it, and
                // the selection stays wherever the loop had got to.
                if (MyMasterControl.getSelectedID() == null && EllatasJogcim1.getEllFormaID().Equals(WinIKSZ_Szoc.EllformaConst.IDS_FHT_P) && EllatasJogcim1.getJogcimDropDown().Items.Count > 1)
                {
                    EllatasJogcim1.getJogcimDropDown().SelectedIndex = 1;
                    for (int i = 1; i < EllatasJogcim1.getJogcimDropDown().Items.Count; i++)
                    {
                        if (int.Parse(EllatasJogcim1.getJogcimDropDown().SelectedValue) > int.Parse(EllatasJogcim1.getJogcimDropDown().Items[i].Value))
                            EllatasJogcim1.getJogcimDropDown().SelectedValue = EllatasJogcim1.getJogcimDropDown().Items[i].Value;
                    }
                }
            }
            catch (Exception) { }

            if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == 0)
                SzamolFhtControlUpdatet.resetControl(true, true);
            else
                EgyFoJovControlKerel.resetControl(true, true);

            // The income box is cleared because a value computed for the previous form does not
            // carry over.
            EgyFoJovControlKerel.GetTextBoxDB.Text = "";
        }

        /// <summary>
        /// After a client is chosen, loads the birth date. If no Kerelmezo is set yet, fills it
        /// with the client's representative, or with the client when there is none, and computes
        /// the arrears.
        /// </summary>
        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsUgyfelID.TextId.Length > 0)
            {
                TextBoxInPairsSzulIdo.loadData(TextBoxInPairsUgyfelID.TextId);
                if (TextBoxInPairsKerelmezoID.TextId.Length == 0)
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open)) con.Open();

                        int ProxyId = ugyfelKeres(con, TextBoxInPairsUgyfelID.TextId);

                        // ugyfelKeres gives 0 when there is no representative, so the client fills
                        // the Kerelmezo fields instead.
                        if (ProxyId != 0) TextBoxInPairsKerelmezoID.loadData(con, ProxyId.ToString());
                        else TextBoxInPairsKerelmezoID.loadData(con, TextBoxInPairsUgyfelID.TextId);

                        LabelHatralek.Text = WinIKSZ_Szoc.Listazas.Visszefizetes.GetHatralekOsszeg(con, TextBoxInPairsUgyfelID.TextId, IsAdmin: MyMasterPage.IsAdmin);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the client's KepviseloID from SzeUgyfel. The caller treats a result of 0 as no
        /// representative.
        /// </summary>
        private int ugyfelKeres(SqlConnection con, string tag)
        {
            SqlParameter[] parameterT = { new SqlParameter("@Ugyfel", SqlDbType.Int, -1) };
            parameterT[0].Value = tag;
            string sqlCom = "SELECT KepviseloID FROM SzeUgyfel WHERE UgyfelID=@Ugyfel";
            int retVal = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, sqlCom, parameterT, "KepviseloID", false, timeout: 0);

            return retVal;
        }

        /// <summary>
        /// Runs in the opposite direction to ButtonOK_Click: a Kerelmezo picked while the client is
        /// empty also becomes the client, and the birth date is loaded.
        /// </summary>
        private void ImageBrowseButton_Click(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsUgyfelID.Text.Length == 0 && TextBoxInPairsKerelmezoID.Text.Length > 0)
            {
                TextBoxInPairsUgyfelID.Text = TextBoxInPairsKerelmezoID.Text;
                TextBoxInPairsUgyfelID.TextId = TextBoxInPairsKerelmezoID.TextId;
                TextBoxInPairsSzulIdo.loadData(TextBoxInPairsUgyfelID.TextId);
            }
        }

        /// <summary>
        /// Finds the income band for this form that contains the entered income, then writes the
        /// band's amount to the FHT box, shows a message and selects the band's jogcim.
        /// </summary>
        private void calcAlapOsszegByJovSavok(int ellformaid)
        {
            DataRowCollection dr = Fuggvenyek.DBFuncs.Settings.getJovSavok(ellformaid);

            double Osszeg = 0.0;
            string JogcimID = string.Empty;
            double JovSavMin;
            double JovSavMax;
            string PlusFeltetel;
            string msgpop = string.Empty;

            // Returns before any output changes when the income is blank. Non-numeric text makes
            // double.Parse throw.
            if (string.IsNullOrWhiteSpace(EgyFoJovControlKerel.GetTextBoxDB.Text)) return;
            double Eredmeny = double.Parse(EgyFoJovControlKerel.GetTextBoxDB.Text);

            foreach (DataRow r in dr)
            {
                JovSavMin = double.Parse(r["JovSavMin"].ToString());
                JovSavMax = double.Parse(r["JovSavMax"].ToString());
                PlusFeltetel = r["PlusFeltetel"].ToString();
                // A band matches when the income lies within its bounds and its PlusFeltetel is
                // empty or equals the selected Jogallas. Later matches overwrite earlier ones, so
                // the last matching row wins.
                if (Eredmeny >= JovSavMin && Eredmeny <= JovSavMax && (PlusFeltetel.Equals(string.Empty) || PlusFeltetel.Equals(InputDropDownJogallas.Value)))
                {
                    Osszeg = double.Parse(r["Osszeg"].ToString());
                    JogcimID = r["JogcimID"].ToString();
                    // Example: band 50001–99999999 shows as "50001 - ", because the 99999999
                    // maximum is removed from the message text.
                    msgpop = "Azonosított jövedelem sáv: " + JovSavMin.ToString() + " - " + JovSavMax.ToString().Replace("99999999", string.Empty) + "<br/>\r\n" +
                        "Alapösszeg: " + Osszeg.ToString();
                }
            }

            // When no band matched, Osszeg stays 0 and the message says the settings give no
            // entitlement.
            SzamolFhtControlUpdatet.GetTextBoxDB.Text = string.Empty + Osszeg.ToString();
            MessageControlSzamol.myInitPage(false, msgpop.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : msgpop, "400");

            if (!string.IsNullOrEmpty(JogcimID))
            {
                // Setting a jogcim that is not in the list throws, and the catch keeps the current
                // selection.
                try
                {
                    EllatasJogcim1.getJogcimDropDown().SelectedValue = JogcimID;
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Packs the submission date, the client (ID "-1" and an empty name when none is chosen),
        /// the form ID and the selected KerelemID ("" when none) into a Hashtable stored in session
        /// under popupName.
        /// </summary>
        public void callPupupK(object sender, string popupName)
        {
            Hashtable prm = new Hashtable();
            prm.Add("BEADASDATUM", InputDateBeadasDatuma.GetTextBoxDB.Text);
            if (TextBoxInPairsUgyfelID.Text.Length == 0)
            {
                prm.Add("ELLATOTT", "-1");
                prm.Add("ELLATOTT_NAME", "");
            }
            else
            {
                prm.Add("ELLATOTT", TextBoxInPairsUgyfelID.TextId);
                prm.Add("ELLATOTT_NAME", TextBoxInPairsUgyfelID.Text);
            }
            prm.Add("ELLATAS", EllatasJogcim1.getEllFormaID());
            prm.Add("KERELEMID", MyMasterControl.getSelectedID() ?? "");

            Fuggvenyek.SessionFunctions.setStaticSessionByID(Page, popupName, prm);
        }

        /// <summary>
        /// Deletes the calculation parameter rows still marked with the client's ID as Handle. It
        /// returns true when there is nothing to do and false after showing a message if the delete
        /// fails, so Back and Cancel go ahead only on true.
        /// </summary>
        private bool szamolParamsUndo()
        {
            string tablename = getParamsTable();

            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || tablename == null) return true;

            string sqlCOMM = string.Format("DELETE FROM {0} WHERE Handle=@Handle", tablename);
            SqlParameter[] paramsHandle = { new SqlParameter("@Handle", SqlDbType.Int, -1) };
            paramsHandle[0].Value = TextBoxInPairsUgyfelID.TextId;

            try { Fuggvenyek.DBFuncs.execSql(sqlCOMM, paramsHandle, System.Data.CommandType.Text); }
            catch (Exception ex)
            {
                string message = "A számolási paraméterek módosítása nem sikerült!";
                // Only admins see the exception text appended to the message.
                if (MyMasterPage.IsAdmin) message += string.Format("{0}{1}", Environment.NewLine, ex.Message);
                MyMasterPage.setLBLMessage(message, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds, without running it, the SQL that turns the handle-marked parameter rows into
        /// saved rows. It returns "" when there is no client, no parameter table or a non-numeric
        /// client ID.
        /// </summary>
        private string szamolParamsUpdate(bool edit)
        {
            string tablename = getParamsTable();

            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || tablename == null) return "";

            int handlerid;
            if (!int.TryParse(TextBoxInPairsUgyfelID.TextId, out handlerid)) return "";

            string sqlCOMM = "";

            // When editing, committed rows (Handle NULL) sharing a KerelemID with the handle rows
            // are removed first, so the new rows replace them. A new record instead takes the
            // client's highest KerelemID from EllKerelem.
            if (edit) sqlCOMM += ";DELETE FROM {0} WHERE Handle IS NULL AND KerelemID IN (SELECT KerelemID FROM {0} WHERE Handle={1});";

            else sqlCOMM += ";UPDATE {0} SET KerelemID=kel FROM {0} LEFT OUTER JOIN (SELECT MAX(KerelemID) AS kel FROM EllKerelem WHERE UgyfelID={1} ) ofr ON {0}.Handle={1}  WHERE Handle={1};";

            sqlCOMM += "UPDATE {0} SET HANDLE=NULL WHERE Handle={1};";

            // The client ID was parsed to int, so only digits enter the SQL. Example:
            // EllLftParameter, client 42, not editing gives ";UPDATE EllLftParameter SET
            // KerelemID=kel ... UgyfelID=42 ...;UPDATE EllLftParameter SET HANDLE=NULL WHERE
            // Handle=42;".
            return string.Format(sqlCOMM, tablename, handlerid);
        }

        private string getParamsTable()
        {
            return getParamsTable(EllatasJogcim1.getEllFormaID());
        }

        /// <summary>
        /// Maps a form ID to its parameter table. Example: 2114 gives EllRSzSParameter, 2103 gives
        /// EllLftParameter, and null or an unlisted ID gives null.
        /// </summary>
        public static string getParamsTable(string EllFormaID = null)
        {
            if (EllFormaIDWithRSz.Contains(EllFormaID)) return "EllRSzSParameter";
            else if (EllFormaIDWithLft.Contains(EllFormaID)) return "EllLftParameter"; else return null;
        }

        /// <summary>
        /// Throws for any form ID in neither list, so callers have to know the ID has a parameter
        /// table, for example from getParamsTable returning non-null.
        /// </summary>
        public static bool isRSzSParameter(string EllFormaID = null)
        {
            if (EllFormaIDWithRSz.Contains(EllFormaID)) return true;
            else if (EllFormaIDWithLft.Contains(EllFormaID)) return false;
            throw new Exception("");
        }
        /// <summary>
        /// Joins the active filter conditions with AND and returns "" when none apply. Single
        /// quotes in the state value are doubled before it goes into the SQL text.
        /// </summary>
        private string plusWhereK()
        {
            string where = "";
            if (DropDownListEljarasIdotartama.SelectedIndex > 0)
            {
                where = "BeadasDatuma>=DATEADD(Year,-1,GETDATE())";
            }
            if (DropDownListAllapotFeltetel.SelectedIndex > 0)
            {
                if (where.Length > 0) where += " AND ";
                where += "Allapot='" + DropDownListAllapotFeltetel.SelectedValue.Replace("'", "''") + "'";
            }
            if (DropDownListTamogatas.SelectedIndex > 0)
            {
                if (where.Length > 0) where += " AND ";
                where += "KerelemID NOT IN (SELECT KerelemID FROM EllFelvetel WHERE KerelemID IS NOT NULL)";
            }
            // The own-records filter is skipped when the user has UgyintezoID 0.
            if (GraphicalCheckBoxOnlyread.Checked && MyMasterPage.UgyintezoID != 0)
            {
                if (where.Length > 0) where += " AND ";
                where += $"UgyintezoID={MyMasterPage.UgyintezoID}";
            }

            return where;
        }
        /// <summary>
        /// Locks or unlocks the form and state controls and records the flag in modosithatoak. The
        /// jogcim list, the state date and the FHT box stay enabled in both cases.
        /// </summary>
        private void setEnabledAndImageDataK(bool vis = false)
        {
            modosithatoak = vis;
            EllatasJogcim1.getEllatasDropDown().Enabled = vis;
            EllatasJogcim1.getJogcimDropDown().Enabled = true;
            EllatasJogcim1.BrowseButton.Visible = vis;
            DropDownListAllapot.Enabled = vis;
            InputDateAllapotDatum.GetTextBoxDB.Enabled = true;
            SzamolFhtControlUpdatet.GetTextBoxDB.Enabled = true;
        }

        /// <summary>
        /// Runs the EllGetFunctionValue procedure with the formula ID and date, passing "null" for
        /// a missing argument, and reads retval from the first result row. A null or DBNull retval
        /// gives 0.
        /// </summary>
        public double GetOsszegValueK(int? nKepletID, DateTime? Datum)
        {
            Common.StoredProcedures.Base.StoredProcedure res_pr_ell_kp = new Common.StoredProcedures.Base.StoredProcedure("EllGetFunctionValue");

            res_pr_ell_kp.addVariablesQ(new string[] {
                Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.isNull(nKepletID, "null"),
                Datum!=null?Datum.Value.ToStr(true):"null",});

            res_pr_ell_kp.addOUTVariable("@retval", StoredProcedures.Base.SQLType.INT());

            System.Data.DataRow res_row = res_pr_ell_kp.Exec()[0];

            double? retVal = res_row["retval"] != null && res_row["retval"] != System.DBNull.Value ? (double?)double.Parse(res_row["retval"].ToString()) : 0.0;
            return retVal.HasValue ? retVal.Value : 0.0;

        }

        /// <summary>
        /// Wraps the rejection block in a framed table when its caption is visible, and in a hidden
        /// div otherwise. Callers must set LabelCaptionElutasitas.Visible first.
        /// </summary>
        private void setElutasitasBlock()
        {
            if (LabelCaptionElutasitas.Visible) 
            {
                LiteralDivElutBegin.Text = "<table style=\"width:100%\"><tr><td class=\"keret\"><br />";
                LiteralDivElutEnd.Text = "</td></tr></table>";
                InputTextSimpleElbirAzon.Visible = true;
            }
            else
            {
                LiteralDivElutBegin.Text = "<div style=\"display:none; \">";
                LiteralDivElutEnd.Text = "</div>";
                InputTextSimpleElbirAzon.Visible = false;
            }
            
        }

        /// <summary>
        /// Shows the care block only for IDS_AP_P. For any other form it hides the block and clears
        /// the cared-for person, birth date and relation, so values from another form are not kept.
        /// </summary>
        private void setApolasBlock()
        {
            if (EllatasJogcim1.getEllFormaID().Equals(WinIKSZ_Szoc.EllformaConst.IDS_AP_P))
            {
                LiteralDivApoltBegin.Text = "<div>"; LiteralDivApoltEnd.Text = "</div>";
            }
            else
            {
                LiteralDivApoltBegin.Text = "<div style=\"display:none; \">"; LiteralDivApoltEnd.Text = "</div>";
                TextBoxInPairsApolt_ID.resetData();
                TextBoxInPairsApoltSzulido.resetData();
                InputDropDownRokoniAgID.SelectedIndex = 0;
            }
        }

        private void setFHTData()
        {
            // The job-search date applies only to the FHT form, and its text is cleared whenever
            // it is hidden.
            InputDateAllaskerKimeritese.Visible = EllatasJogcim1.getEllFormaID().Equals(WinIKSZ_Szoc.EllformaConst.IDS_FHT_P);
            if (!InputDateAllaskerKimeritese.Visible) InputDateAllaskerKimeritese.Text = "";
        }

        private void setEllFormaIDTolFuggo()
        {
            setFHTData();
            setApolasBlock();

        }

        /// <summary>
        /// State "S" shows the suspension start date and relabels the state date as the end of the
        /// suspension.
        /// </summary>
        private void setSzunetelBlock()
        {
            bool visible = DropDownListAllapot.SelectedValue.Equals("S");
            InputDateSzunetelKezd.Visible = visible;
            if (visible)
            {
                InputDateAllapotDatum.LabelDate = "Felfüggesztés vége:";
            }
            else
            {
                InputDateAllapotDatum.LabelDate = "Állapot dátuma:";
            }
        }

        /// <summary>
        /// Applies everything that depends on the state and the EllForma: the rejection fields, the
        /// suspension block, the FHT and care blocks, the income label, the procedural act list,
        /// the rejection reasons and the FOKA panel.
        /// </summary>
        private void EllatastolFuggo()
        {
            // Only state "N" shows the rejection fields. Any other state resets the reason to the
            // first item.
            bool Valid = DropDownListAllapot.SelectedValue.Equals("N");

            if (!Valid && DropDownListElutOkaID.Items.Count > 0)
                DropDownListElutOkaID.SelectedIndex = 0;

            LabelCaptionElutasitas.Visible = LabelElutOkaID.Visible = DropDownListElutOkaID.Visible = InputTextSimpleElutIktatoSzam.Visible = InputDateKelte.Visible = InputDateJogeroreEmelkedesDatuma.Visible = BrowseButtonElutOka.Visible = GraphicalCheckBoxFellebbezett.Visible = Valid;

            setElutasitasBlock();
            setSzunetelBlock();

            setEllFormaIDTolFuggo();
            ChangeEllformaBeallitasok();

            // The procedural act dropdown is used only for states "E" and "F". For any other state
            // it is reset to index 0 before being hidden.
            if (!(new string[] { "E", "F" }).Contains(DropDownListAllapot.SelectedValue))
            {
                ((ListControl)InputDropDownEljarasiCselekmenyID.GetControl).SelectedIndex = 0;
            }

            InputDropDownEljarasiCselekmenyID.Visible = (new string[] { "E", "F" }).Contains(DropDownListAllapot.SelectedValue);

            // The current reason is captured before fillControl replaces the items, so that it can
            // be restored.
            string DropDownListElutOkaID_SelectedValue = DropDownListElutOkaID.SelectedValue;
            string DropDownListElutOkaID_Text = DropDownListElutOkaID.SelectedItem != null ? DropDownListElutOkaID.SelectedItem.Text : string.Empty;

            // The list is rebuilt only when the form ID differs from the one held in the
            // EllFormaID default. An empty form ID is sent as 0.
            if (dsElutasitasOka.SelectParameters["EllFormaID"].DefaultValue != EllatasJogcim1.getEllFormaID())
            {
                Fuggvenyek.Control_Functions.fillControl(DropDownListElutOkaID, dsElutasitasOka.SelectCommand
                    .Replace("@DBTipus", MyMasterPage.getDBTipus().ToString())
                    .Replace("@modulid", Szoc.WinIKSZ.GetModulBit().ToString())
                    .Replace("@EllFormaID", EllatasJogcim1.getEllFormaID().Equals("") ? "0" : EllatasJogcim1.getEllFormaID())
                    , string.Empty, string.Empty);

                try
                {
                    // A saved reason that is missing from the new form's list is added back, so
                    // the stored value still shows. Any failure while selecting it is swallowed.
                    if (DropDownListElutOkaID.Items.FindByValue(DropDownListElutOkaID_SelectedValue) == null)
                        DropDownListElutOkaID.Items.Add(new ListItem(DropDownListElutOkaID_Text, DropDownListElutOkaID_SelectedValue));

                    DropDownListElutOkaID.SelectedValue = DropDownListElutOkaID_SelectedValue;
                }
                catch (Exception)
                { }
            }

            // FOKA is active only for the FHT form, a user with FOKA rights and DB type 1, and it
            // is visible exactly when active.
            FokaTamogatas.Aktiv = EllatasJogcim1.getEllFormaID().Equals(WinIKSZ_Szoc.EllformaConst.IDS_FHT_P) && UserControls.SpecialControls.FokaControl.IsFOKAJogosult(Page) && MyMasterPage.getDBTipus() == 1;
            FokaTamogatas.Visible = FokaTamogatas.Aktiv;
        }

        /// <summary>
        /// Exactly one of the two dates is visible and required. State "N" uses Kelte, prefilled
        /// from the state date. Any other state uses the state date and clears Kelte.
        /// </summary>
        private void datumVarial()
        {
            bool Valid = DropDownListAllapot.SelectedValue.Equals("N");

            InputDateKelte.Visible = InputDateKelte.Must = Valid;
            InputDateKelte.Kotelezo = Valid ? 1 : 0;
            if (Valid)
            {
                InputDateKelte.Text = InputDateAllapotDatum.Text;
            }
            else
            {
                InputDateKelte.Text = "";
            }

            InputDateAllapotDatum.Visible = InputDateAllapotDatum.Must = !Valid;
            InputDateAllapotDatum.Kotelezo = Valid ? 0 : 1;
        }

        [Obsolete("Ide minek a temp tábla mentés???")]
        private void SaveLFTEsFHTSzamolAblak(int allapotDatum, string kerelemID)
        {

            #region Session kiírása
            if (this.Session["TempControlHaztartasLFT"] != null)
            {
                System.Data.DataTable dtdLFT = (DataTable)this.Session["TempControlHaztartasLFT"];
                if (dtdLFT != null && dtdLFT.Rows.Count > 0)
                {
                    for (int i = 0; i < dtdLFT.Rows.Count; i++)
                    {
                        dtdLFT.Rows[i]["EloirasDatum"] = allapotDatum;
                        dtdLFT.Rows[i]["KerelemID"] = kerelemID;
                        dtdLFT.Rows[i]["FelvetelID"] = DBNull.Value;
                    }
                    dtdLFT.AcceptChanges();

                    this.Session["TempControlHaztartasLFT"] = dtdLFT;
                }

                MyMasterControl.putListTempTable(new kozszolgalati.Classes.TempOperation("TempControlHaztartasLFT",
                        new WinIKSZ_Szoc.UserControls.TempControl() { ID = "TempControlHaztartasLFT", SessionDataTableName = "TempControlHaztartasLFT" },
                        (SqlDataSource)Session["TempControlHaztartasLFTDataSource"], "EllLftUgyfelParam", "KerelemID", "ID",
                        MyMasterPage, false, kerelemID));

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();
                    MyMasterControl.setEditData(con, true);

                }
            }
            #endregion
        }

        [Obsolete("Fejlesztés alatt!!")]
        private void saveKerelemComment(SqlConnection con, string KerelemID)
        {
            #region kérelem kiegészítő információk mentése adatbázisba

            if (MyMasterPage.getDBTipus() == 1)
            {

            }
            else
            {
                #region családtagok lekérdezése
                string cmd_kerel_kieg_1 = @"SELECT CAST(Fogyegyseg AS VARCHAR(20)) AS Fogyegys,CASE WHEN Fogyatekos=1 THEN 'fogyatékos' ELSE '' END AS Fogyatekos
                    ,U.UgyfelNev,R.MEGNEVEZES AS Rokoniag 
            FROM EllKerelem K 
            LEFT OUTER JOIN EllRSZSUgyfelParam P ON K.KerelemID=P.KerelemID
            LEFT OUTER JOIN SzeUgyfel U ON P.UgyfelID=U.UgyfelID
            LEFT OUTER JOIN SzeRokoniAg R ON P.RokoniagID=R.ID
            WHERE KerelemID=@KerelemID AND EloirasDatum=(YEAR(AllapotDatum)*100)+MONTH(AllapotDatum)
            ORDER BY Fogyegyseg DESC";

                SqlParameter[] paramsCsalad = { new SqlParameter("@KerelemID", SqlDbType.Int, -1) };
                paramsCsalad[0].Value = KerelemID;

                string cmd_kerel_kieg_1_2 = "<br/>Családtagok:";

                DataTable dt_kerel_kieg_1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, cmd_kerel_kieg_1, paramsCsalad, null, null, MyMasterPage.TextAdmin, 0);

                if (dt_kerel_kieg_1 != null && dt_kerel_kieg_1.Rows.Count > 0)
                {
                    cmd_kerel_kieg_1_2 += "<table>";
                    cmd_kerel_kieg_1_2 += "<tr>";
                    cmd_kerel_kieg_1_2 += "<td>Név:</td>";
                    cmd_kerel_kieg_1_2 += "<td>Rokoni ág:</td>";
                    cmd_kerel_kieg_1_2 += "<td>Fogyasztási egység:</td>";
                    cmd_kerel_kieg_1_2 += "<td></td>";
                    cmd_kerel_kieg_1_2 += "</tr>";
                    foreach (DataRow r in dt_kerel_kieg_1.Rows)
                    {
                        cmd_kerel_kieg_1_2 += "<tr>";
                        cmd_kerel_kieg_1_2 += "<td>" + r["UgyfelNev"].ToString() + "</td>";
                        cmd_kerel_kieg_1_2 += "<td>" + r["Rokoniag"].ToString() + "</td>";
                        cmd_kerel_kieg_1_2 += "<td>" + r["Fogyegys"].ToString() + "</td>";
                        cmd_kerel_kieg_1_2 += "<td>" + r["Fogyatekos"].ToString() + "</td>";
                        cmd_kerel_kieg_1_2 += "</tr>";
                    }
                    cmd_kerel_kieg_1_2 += "</table>";
                }
                else return;
                #endregion

                #region kérelem adatok lekérdezése

                string cmd_kerel_kieg = @"SELECT 
                '<br/><br/>Fogyasztási egység számítása (Dátum: '+convert(VARCHAR(10),Datum,102)+')'
                +'<br/><br/>Család összjövedelme:' + CAST(CAST(ROUND(Osszjov, 0) AS int) AS VARCHAR(20)) + ' Ft'
                +'<br/>Nagykorú családtagok:' + CAST(Nagykoru AS VARCHAR(20))
                +'<br/>Gyermekek száma:' + CAST(Kiskoru AS VARCHAR(20))
                +'<br/>Fogyasztási egység:' + CAST(FogyasztasiEgys AS VARCHAR(20))
                +'<br/>Családi jövedelemhatár:' + CAST(Felsohatar AS VARCHAR(20)) + ' Ft'
                +'<br/>Fogyasztási egységre jutó jövedelem:' + CAST(CAST(ROUND(Osszjov/FogyasztasiEgys, 0) AS int) AS VARCHAR(20)) + ' Ft'
                +'<br/>Szociális vetítési alap:' + CAST(( SELECT TOP 1 CAST(ROUND(Osszeg, 0) AS int) FROM KedvOsszeg WHERE KedvValtozoID=1 AND Kezdete<=Datum ORDER BY Kezdete DESC ) AS VARCHAR(20) ) + ' Ft'
                +'<br/>Szorzó: 90'
                +'<br/>Számolt összeg:' + CAST(CAST(ROUND(Osszeg, 0) AS int) AS VARCHAR(20)) + ' Ft' 
                +'<br/>' + @Csaladtagok
                FROM EllKerelem K
                LEFT OUTER JOIN EllRSzSParameter R ON K.KerelemID=R.KerelemID
                WHERE K.KerelemID=@KerelemID";

                SqlParameter[] paramsKerelem = { new SqlParameter("@KerelemID", SqlDbType.Int, -1), new SqlParameter("@Csaladtagok", SqlDbType.NVarChar, -1) };
                paramsKerelem[0].Value = KerelemID;
                paramsKerelem[1].Value = cmd_kerel_kieg_1_2;

                DataTable dt_kerel_kieg = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, cmd_kerel_kieg, paramsKerelem, null, null, MyMasterPage.TextAdmin, 0);

                if (dt_kerel_kieg != null && dt_kerel_kieg.Rows.Count > 0)
                {

                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Exposes the inner text box of the termination date input to callers outside this class.
        /// </summary>
        public BelneDex.TextBoxDB TextBoxDBMegszunesDatuma
        {
            get { return InputDateMegszunesDatuma.GetTextBoxDB; }
        }

        public BelneDex.TextBoxDB TextBoxDBMegsz_HatKelte
        {
            get { return InputDateMegsz_HatKelte.GetTextBoxDB; }
        }

        public BelneDex.TextBoxDB TextBoxDBMegsz_HatJogero
        {
            get { return InputDateMegsz_HatJogero.GetTextBoxDB; }
        }

        #region Ptell

        /// <summary>
        /// ViewState key that caches the Ptell permission as "True" or "False" for this page across
        /// postbacks.
        /// </summary>
        public static readonly string PTELL_VISIBLE = "PTELL_VISIBLE";
        /// <summary>
        /// Returns the cached permission or admin flag ANDed with an EllForma check. The check
        /// passes for the listed IDs and for IDs from 5000 to 5999.
        /// </summary>
        private bool PtellVisible(SqlConnection con)
        {
            bool ellForma = true;

            string EllFormaId = EllatasJogcim1.getEllFormaID();
            try
            {
                // A non-numeric ID that is not in the list makes int.Parse throw. The catch leaves
                // ellForma true, so an empty form ID counts as eligible.
                if ((new string[] { "2101", "2104", "2210", "2103", "2201", "2102", "2222", "2116", "2221", "1101", "1201", "2200", "17001", "17002", "2211" }.Contains(EllFormaId)) || int.Parse(EllFormaId) > 4999 && int.Parse(EllFormaId) < 6000)
                {
                    ellForma = true;
                }
                else
                {
                    ellForma = false;
                }
            }
            catch (Exception) { }


            if (ViewState[PTELL_VISIBLE] == null)
            {
                SqlConnection ownCon = null;
                // A connection is opened here only when none was passed in. using over a null
                // reference is allowed and disposes nothing.
                if (con == null) ownCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString());
                using (ownCon)
                {
                    if (con == null && !ownCon.State.Equals(ConnectionState.Open)) ownCon.Open();
                    ViewState[PTELL_VISIBLE] = (UserControls.SpecialControls.PtellData.isPtellInterfacePermission(con ?? ownCon, MyMasterPage.getUser(), Page) || MyMasterPage.IsAdmin).ToString();
                }
            }
            // The non-short-circuit & evaluates both sides, which has no effect here because
            // neither side has side effects.
            return Convert.ToBoolean(ViewState[PTELL_VISIBLE].ToString()) & ellForma;
        }

        #endregion
        #region
        /// <summary>
        /// Sets up the EllFelvetel view: browse targets, permission limits on dsMaster, required
        /// labels, the jogcim control and the tab handler.
        /// </summary>
        protected void Page_LoadT(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            ModulID = MyMasterPage.getModulID().ToString();
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();


            #region Browsekontroll beállítás
            // Each browse control fills these target controls, in this order, from the row the
            // user picks.
            BrowseControlKerelemBrowse.setTargetMyControl(new Control[] { TextBoxInPairsKerelem, TextBoxInPairsKerelemBeadasDatuma });
            BrowseControlUgyfelBrowse.setTargetMyControl(new Control[] { TextBoxInPairsUgyfelID, TextBoxInPairsSzulIdo, TextBoxInPairsAnyjaNeve, TextBoxInPairsCime, TextBoxInPairsTAJ });
            BrowseControlApolt_IDBrowse.setTargetMyControl(new Control[] { TextBoxInPairsApolt_ID, TextBoxInPairsApoltSzulido, InputDropDownRokoniAgID.GetControl });
            BrowseControlUgyfelKeres.setTargetMyControl(new Control[] { TextBoxInPairsUgyfelKeres });
            BrowseControlApolt_IDBrowse.getImageButtonBrowse().ValidationGroup = "InsAlapData";
            #endregion

            string[] ellatasString = null;
            bool onlyown = false;
            string joinplus = "";
            try
            {
                // A failing permission lookup is swallowed and leaves both the form ID and the
                // own-records restrictions off.
                ellatasString = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).EllformaIDs;
                onlyown = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).OnlyOwnEllatas;
            }
            catch (Exception)
            { }

            if (ellatasString != null && ellatasString.Length > 0)
            {
                foreach (var v in ellatasString) joinplus += "," + v;

                // Depends on the exact text "where ModulID = @ModulID". Example: EllformaIDs
                // {2103, 2201} build ",2103,2201", which becomes "AND EllformaID IN (2103,2201)".
                dsMaster.SelectCommand = dsMaster.SelectCommand.Replace(
                    "where ModulID = @ModulID", string.Format("where ModulID = @ModulID AND EllformaID IN ({0})", joinplus.Substring(1)));
            }
            // The first rewrite keeps the same prefix text, so this one still matches and adds the
            // UgyintezoID condition in front of the form ID list.
            if (onlyown)
                dsMaster.SelectCommand = dsMaster.SelectCommand.Replace(
                    "where ModulID = @ModulID", string.Format("where ModulID = @ModulID AND UgyintezoID={0}", MyMasterPage.UgyintezoID.ToString()));


            Fuggvenyek.Control_Functions.setKotelezo(new[] { LabelUgyfelID, LabelFelvUgyiratszam, LabelUgyintezoID });

            // The parameter defaults are set only on the first load. The parameter is named
            // "modulid" here, unlike "ModulID" on quMaster.
            if (!IsPostBack)
            {
                dsMaster.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();
                dsMaster.SelectParameters["DBTipus"].DefaultValue = adatbazis_tipusa;

                Fuggvenyek.DBFuncs.replaceParInSqlCommand(dsMaster);
            }

            // Limits the jogcim control to the permitted form IDs, and to the user's UgyintezoID
            // when only own records are allowed.
            EllatasJogcim1.myInitData(PanelAdatok, MyMasterControl.getPanelBTN(), ellatasString, onlyown ? MyMasterPage.UgyintezoID.ToString() : null, PopupEllatasJogcim);
            modosithatoak = true;

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", dsMaster, IsPostBack, ImageButtonReturn);
            TabContainer2.ActiveTabChanged += TabContainer2_ActiveTabChanged;
            MyMasterControl.addEventToControl(EllatasJogcim1, null);
            MyMasterControl.addEventToControl(BrowseControlUgyfelBrowse, new ImageClickEventHandler(BTNUgyfelBrowse_Click), false);
        }

        /// <summary>
        /// When a new record switches to the Eloiras tab and either a Kerelem is chosen or the form
        /// is 2210 or 2211, seeds the first Eloiras row from the Kerelem amount.
        /// </summary>
        private void TabContainer2_ActiveTabChanged(object sender, EventArgs e)
        {
            if (TabPanelTempControlEllEloiras.ID.Equals(TabContainer2.ActiveTab.ID) && MyMasterControl.getSelectedID() == null &&
                (TextBoxInPairsKerelem.TextId.Length > 0 || (new string[] { "2210", "2211" }.Contains(EllatasJogcim1.getEllFormaID()))))
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();
                    decimal kerelemosszeg = 0;
                    // An empty amount seeds 0 and a non-numeric one seeds nothing. decimal.Round
                    // rounds half to even, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                    if (TextBoxDBKerelemosszeg.Text.Length == 0 || decimal.TryParse(TextBoxDBKerelemosszeg.Text, out kerelemosszeg))
                        SaveEloirasAndPugy(con, (int)decimal.Round(kerelemosszeg));
                }
            }
        }

        /// <summary>
        /// Adds one Eloiras row dated by the Folyositas date, and a PugyPenzugy row when the amount
        /// is positive. It does nothing if the Eloiras table already has rows, so repeated tab
        /// switches do not duplicate the seed.
        /// </summary>
        void SaveEloirasAndPugy(SqlConnection con, int PenzOsszeg)
        {
            if (TempControlEloiras.getDataTable() != null && TempControlEloiras.getDataTable().Rows.Count > 0)
            {
                return;
            }

            var FolyositasDatum = InputDateFolyositasDatum.GetTextBoxDB.Text;


            DataTable dtTC = TempControlEloiras.getDataTable();
            // When the grid has no table yet, TempControlGridInitManual builds it, and the table
            // is fetched again.
            if (dtTC == null)
            {
                kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllEloiras, null);
                dtTC = TempControlEloiras.getDataTable();
            }


            DataRow newRow = dtTC.NewRow();
            newRow["EloirasDatum"] = FolyositasDatum;
            newRow["PenznemID"] = kozszolgalati.Classes.ServerVariables.Store.getPenznem<string>(Page, null, MyMasterPage.getModulID().ToString());
            newRow["PenzOsszeg"] = PenzOsszeg;
            newRow["RovidNev"] = "HUF";
            dtTC.Rows.Add(newRow);
            // AcceptChanges marks the seeded row as unchanged in the DataTable.
            dtTC.AcceptChanges();


            TempControlEloiras.setDataTable(dtTC);
            TempControlEloiras.refresh();

            if (PenzOsszeg > 0)
            {
                // The payment row gets the payee, legal person, transfer type, the fixed "-999",
                // the jogcim, both temp controls and the start and end dates.
                PugyControlBase.AddRowPugy(con,
                    new UserControls.SpecialControls.PugyControl.Pugyadatok(
                            TextBoxInPairsPFelvUgyfelID.TextId,
                            TextBoxInPairsPFelvJogiSzemelyID.TextId,
                            InputDropDownUtalasTipusID.Value,
                            "-999",
                            EllatasJogcim1.getJogcimID(),
                            TempControlPenzugy,
                            TempControlEloiras,
                            InputDateFolyositasDatum.GetTextBoxDB.Text,
                            InputDateMegszunesDatuma.GetTextBoxDB.Text
                        )
                    , MyMasterPage.getUser(), DateTime.Parse(FolyositasDatum));
            }
        }

        /// <summary>
        /// Switches client browse mode. Leaving browse is allowed only while the form is modifiable
        /// or is IDS_AP_P. It warns when the selected record already has paid PugyPenzugy rows, and
        /// in module 14 when the payee differs from the client.
        /// </summary>
        protected void BTNUgyfelBrowse_Click(object sender, EventArgs e)
        {
            string KerelemID = MyMasterControl.getSelectedID();

            if (BrowseControlUgyfelBrowse.isBrowseMode(sender))
            {
                if (modosithatoak || EllatasJogcim1.getEllFormaID().Equals(WinIKSZ_Szoc.EllformaConst.IDS_AP_P))
                    BrowseControlUgyfelBrowse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {

                if (!string.IsNullOrEmpty(MyMasterControl.getSelectedID()))
                {
                    SqlParameter[] paramsFelvetel = { new SqlParameter("@FelvetelID", SqlDbType.Int, -1) };
                    paramsFelvetel[0].Value = MyMasterControl.getSelectedID();
                    // Any row with Fizetve other than 'N' counts as paid and triggers the warning.
                    string sqlcom = "SELECT * FROM PugyPenzugy WHERE FelvetelID=@FelvetelID AND Fizetve!='N'";
                    DataTable retV = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sqlcom, paramsFelvetel);

                    if (retV != null && retV.Rows.Count > 0)
                    {
                        MessageControlKerelemID.myInitPage(false, "A módosítás komoly hibát okozhat, mert van rá kifizetett tétel", "400");
                    }
                }

                if (modosithatoak || EllatasJogcim1.getEllFormaID().Equals(WinIKSZ_Szoc.EllformaConst.IDS_AP_P))
                { BrowseControlUgyfelBrowse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true); }
                else
                {
                    return;
                }

                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true)))
                {
                    // popSelectedID takes the picked client ID out of session, so a later click
                    // does not see it again.
                    string ugyfelID = Fuggvenyek.SessionFunctions.popSelectedID(Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));


                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open)) con.Open();

                        TextBoxInPairsPFelvJogiSzemelyID.resetData();
                        if (MyMasterPage.getModulID() == 14 && !TextBoxInPairsPFelvUgyfelID.TextId.Equals(TextBoxInPairsUgyfelID.TextId))
                            MessageControlUgyfelID.myInitPage("Az igénylő és a felvételre jogosult különbözik!", "450");
                    }
                }

            }
        }

        /// <summary>
        /// Stores a condition fragment with a trailing AND in the penzugy table's extended
        /// properties. The code that reads the CONDITION key appends the rest of the clause.
        /// </summary>
        private void setNarrowCondition()
        {
            DataTable dt = TempControlPenzugy.getDataTable();
            if (dt != null)
                dt.ExtendedProperties["CONDITION"] = "Fizetve='N' AND";
            TempControlPenzugy.setDataTable(dt);

        }
        /// <summary>
        /// A dátum megadása yyyy.MM alakban
        /// </summary>
        private static bool checkShortDate(string date_text, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl mc, string day = "01")
        {
            // Appends the day and requires "." at index 4. Example: "2023.02" becomes "2023.02.01"
            // and is valid. "2023.13" fails on month 13, and "2023.2" fails because "2." does not
            // parse. Every failure shows the format message and returns false.
            try
            {
                string newdatev = date_text + "." + day;
                if (!date_text.Substring(4, 1).Equals(".")) throw new Exception();

                DateTime dt = new DateTime(int.Parse(newdatev.Substring(0, 4)), int.Parse(newdatev.Substring(5, 2)), int.Parse(newdatev.Substring(8, 2)));
                return true;
            }
            catch (Exception)
            {
                mc.myInitPage(false, "A dátum megadása yyyy.MM alakban", "350");
                return false;
            }
        }

        /// <summary>
        /// Height of the termination div: 160 when its label is visible and the box is checked,
        /// otherwise 1.
        /// </summary>
        public int setMegszuntetesDivHeight() { return LabelMegszuntetes.Visible && GraphicalCheckBoxMegszunt.Checked ? 160 : 1; }
        /// <summary>
        /// 20 when the termination label is visible or the jogcim text does not contain "Egyszeri",
        /// otherwise 1.
        /// </summary>
        public int setMegszuntetesDivHeightPlus() { return LabelMegszuntetes.Visible || !EllatasJogcim1.getJogcim().Contains("Egyszeri") ? 20 : 1; }

        /// <summary>
        /// Static counterpart of GetOsszegValueK with the same procedure call and the same
        /// DBNull-to-0 handling, so osszegPenznemInit can use it without an instance.
        /// </summary>
        private static double GetOsszegValue(int? nKepletID, DateTime? Datum)
        {
            Common.StoredProcedures.Base.StoredProcedure res_pr_ell_kp = new Common.StoredProcedures.Base.StoredProcedure("EllGetFunctionValue");

            res_pr_ell_kp.addVariablesQ(new string[] {
                    Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.isNull(nKepletID, "null"),
                    Datum!=null?Datum.Value.ToStr(true):"null",});

            res_pr_ell_kp.addOUTVariable("@retval", StoredProcedures.Base.SQLType.INT());

            System.Data.DataRow res_row = res_pr_ell_kp.Exec()[0];

            double? retVal = res_row["retval"] != null && res_row["retval"] != System.DBNull.Value ? (double?)double.Parse(res_row["retval"].ToString()) : 0.0;
            return retVal.HasValue ? retVal.Value : 0.0;

        }

        /// <summary>
        /// Returns the amount of a jogcim in force on a date and outputs its currency ID. Input
        /// shorter than 7 characters returns 0 with penznemid null.
        /// </summary>
        public static double osszegPenznemInit(SqlConnection con, string JogcimID, string eloirasdatum, out string penznemid, string EllFormaID)
        {
            int? nKepletID = 0; double Osszeg = 0.0;
            penznemid = null;
            if (eloirasdatum.Trim().Length < 7) return 0.0;

            SqlParameter[] param = { new SqlParameter("@Kezdete",System.Data.SqlDbType.DateTime,-1)
                                                   ,new SqlParameter("@JogcimID",System.Data.SqlDbType.Int,-1) };
            // Only the first 7 characters are parsed, with the current culture. Example:
            // "2023.05.15" becomes "2023.05", read as the start of that month.
            DateTime EloirasDatum = DateTime.Parse(eloirasdatum.Substring(0, 7));
            param[0].Value = EloirasDatum.ToStr(true);
            param[1].Value = JogcimID;

            // Sorting by Kezdete descending puts the latest amount starting on or before the date
            // first.
            string sqlCom = "SELECT * FROM EllJogcimOsszeg WHERE Kezdete<=@Kezdete AND JogcimID=@JogcimID ORDER BY Kezdete DESC";
            var retV = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, sqlCom, param, null, false, null, 0);

            if (retV != null)
            {
                penznemid = retV["PenznemID"].ToString();
                // A positive fixed amount wins. Otherwise a KepletID is evaluated through
                // EllGetFunctionValue. With no matching row, the amount stays 0 and penznemid
                // stays null.
                if (retV["Osszeg"] != DBNull.Value && double.Parse(retV["Osszeg"].ToString()) > 0)
                {
                    string sqtOsszeg = retV["Osszeg"].ToString();
                    Osszeg = double.Parse(sqtOsszeg);
                }
                else if (retV["KepletID"].ToString() != "")
                {
                    nKepletID = (int?)int.Parse(retV["KepletID"].ToString());
                    Osszeg = TamogatasAlap.GetOsszegValue(nKepletID, EloirasDatum);
                }
            }
            // IDS_GYOD_P always returns 200000, even when no jogcim row was found.
            if (EllFormaID == WinIKSZ_Szoc.EllformaConst.IDS_GYOD_P) Osszeg = 200000;

            return Osszeg;
        }

        /// <summary>
        /// fieldnames, fields and fieldwidths are parallel arrays of seven entries, matched by
        /// index, and must be changed together.
        /// </summary>
        private string[] fieldnames = { "Beadás dátuma:", "Ellátásban részesülő:", "Születési idő:", "Anyja neve:", "Ellátás:", "Fizetés:", "Megállapító határozatszám:" };
        private string[] fields = { "BeadasDatuma", "UgyfelNev", "SzulIdo", "AnyjaNeve", "EllForma", "Fizetes", "FelvUgyiratszam" };
        private int[] fieldwidths = { 100, 170, 90, 160, 250, 180, 200 };
        private string SESSION_TAMOGATASOK_ELLFORMA = "SESSION_TAMOGATASOK_ELLFORMA";

        #endregion
        #region Modosításos

        /// <summary>
        /// Distinct from modosithatoak. The handlers above read and write only the lowercase field.
        /// </summary>
        bool Modosithatoak = true;
        private string hh = "";

        public static readonly String SESSIONPENZNEMID = "SESSIONPENZNEMID";


        /// <summary>
        /// {0} takes a JarasID. Formatting it with 0 gives "WHERE 0=0 or JarasID=0", which returns
        /// every row.
        /// </summary>
        private static readonly string SQL_FOGLALKOZ_OSSZ
            = "SELECT ID,NEV + ', címe: ' + isnull(CIM,'') FROM EllFoglalkOsztaly WHERE 0={0} or JarasID={0} ORDER BY 2";

        private void setMegszuntVisible(bool par = false)
        {
            // When shown, the literal closes the current table cell and opens a new framed row, so
            // the termination fields start on their own row.
            LiteralNewRow.Text = par ? "</td></tr><tr><td style='height:2px;'></td></tr><tr><td class=\"keret\">" : "";

            LabelMegszunt.Visible = PanelMegszuntet.Visible = GraphicalCheckBoxMegszunt.Visible = InputDateMegszunesDatuma.Visible = par;
        }
        private void setMegallapitVisible(bool par = false)
        {
            LiteralMegallNewRow.Text = LiteralUtalasNewRow.Text = par ? "</td></tr><tr><td style='height:2px;'></td></tr><tr><td class=\"keret\">" : "";
            // The termination part is shown only for a jogcim that is not one-off, and only when
            // the decision part is shown.
            setMegszuntVisible(EllatasJogcim1.isEgyszeri == false && par);
            PanelHatarozat.Visible = PanelUtalas.Visible = par;
        }
        private void changeVisible()
        {
            // An empty Meginditva value or "1" shows the decision, transfer and termination parts.
            setMegallapitVisible(MyUgyAlapAdatok.InputDropDownMeginditva.Value.Length == 0 || MyUgyAlapAdatok.InputDropDownMeginditva.Value.Equals("1"));
        }
        private void GetControl_SelectedIndexChangedT(object sender, EventArgs e)
        {
            changeVisible();
        }
        #endregion
        #region lft részletes lekérd
        /// <summary>
        /// Returns, without running it, a delete-and-insert SQL batch for the FHT and LFT household
        /// tables held in session. It stamps their rows with the date and the KerelemID and
        /// FelvetelID (DBNull when empty), and queues the matching temp operations on the
        /// MasterControl.
        /// </summary>
        private string SaveLFTEsFHTSzamolAblak(int allapotDatum, string kerelemID, string felvetelID = "")
        {
            string return_query = string.Empty;
            #region FHT Szamol SaveEvent

            if (this.Session["TempControlHaztartas_MODAL"] != null)
            {
                System.Data.DataTable dtd = (DataTable)this.Session["TempControlHaztartas_Modal"];
                if (dtd != null && dtd.Rows.Count > 0)
                {
                    // Keeps rows that have a non-zero Fogyegyseg or a RokoniagID.
                    var tempDtd = dtd.AsEnumerable().Where(x => x.Field<decimal>("Fogyegyseg") != 0 || x.Field<int?>("RokoniagID") != null);
                    if (tempDtd != null)
                    {

                        dtd = tempDtd.CopyToDataTable();
                        for (int i = 0; i < dtd.Rows.Count; i++)
                        {
                            // Only rows that have both a non-zero Fogyegyseg and a RokoniagID get
                            // the date and IDs. The rest are kept unstamped.
                            if (dtd.Rows[i]["Fogyegyseg"].ToString() != "0" && dtd.Rows[i]["RokoniagID"].ToString() != "")
                            {
                                dtd.Rows[i]["EloirasDatum"] = allapotDatum;
                                if (kerelemID == string.Empty) dtd.Rows[i]["KerelemID"] = DBNull.Value;
                                else dtd.Rows[i]["KerelemID"] = kerelemID;

                                if (felvetelID == string.Empty) dtd.Rows[i]["FelvetelID"] = DBNull.Value;
                                else dtd.Rows[i]["FelvetelID"] = felvetelID;
                            }
                        }

                        // The delete comes first so that the insert replaces the stored rows.
                        // Example: FelvetelID "77" and KerelemID "12" give "DELETE FROM
                        // EllRSZSUgyfelParam WHERE FelvetelID = 77  OR KerelemID = 12".
                        return_query += string.Format("DELETE FROM EllRSZSUgyfelParam WHERE FelvetelID = {0} "
                            + (kerelemID != string.Empty ? " OR KerelemID = " + kerelemID : ""), felvetelID == string.Empty ? "NULL" : felvetelID);
                        return_query += ";" + TempTables.Dynamic_Insert_Gen_DataTable(dtd, "EllRSZSUgyfelParam",
                            "UgyfelID,RokoniagID,FelvetelID,KerelemID,EloirasDatum,Fogyegyseg,Fogyatekos,Fogytam,Jovedelem,CsaladFo,Kiskoru,Egyedulallo"
                            );

                        this.Session["TempControlHaztartas_Modal"] = dtd;
                    }
                }

                // The FHT temp operation is keyed on FelvetelID and passes true where the LFT one
                // passes false.
                MyMasterControl.putListTempTable(new kozszolgalati.Classes.TempOperation("TempControlHaztartas",
                        new WinIKSZ_Szoc.UserControls.TempControl() { ID = "TempControlHaztartas", SessionDataTableName = "TempControlHaztartas_Modal" },
                        (SqlDataSource)Session["TempControlHaztartasDataSource"], "EllRSZSUgyfelParam", "FelvetelID", "ID",
                        MyMasterPage, true));
            }
            #endregion

            #region LFT Szamol SaveEvent
            if (this.Session["TempControlHaztartasLFT"] != null)
            {
                System.Data.DataTable dtdLFT = (DataTable)this.Session["TempControlHaztartasLFT"];
                if (dtdLFT != null && dtdLFT.Rows.Count > 0)
                {

                    // Unlike the FHT branch, every LFT row is stamped, with no filter on its
                    // values.
                    for (int i = 0; i < dtdLFT.Rows.Count; i++)
                    {
                        dtdLFT.Rows[i]["EloirasDatum"] = allapotDatum;
                        if (kerelemID == string.Empty) dtdLFT.Rows[i]["KerelemID"] = DBNull.Value;
                        else dtdLFT.Rows[i]["KerelemID"] = kerelemID;

                        if (felvetelID == string.Empty) dtdLFT.Rows[i]["FelvetelID"] = DBNull.Value;
                        else dtdLFT.Rows[i]["FelvetelID"] = felvetelID;
                    }

                    // The LFT delete matches FelvetelID only, not KerelemID.
                    return_query += ";" + string.Format("DELETE FROM EllLftUgyfelParam WHERE FelvetelID = {0};", felvetelID == string.Empty ? "NULL" : felvetelID);
                    return_query += TempTables.Dynamic_Insert_Gen_DataTable(dtdLFT, "EllLftUgyfelParam",
                        "TagID,FelvetelID,KerelemID,UgyfelNev,SzulIdo,Jovedelem,EloirasDatum,kell,Kiskoru,Fogyatek,EgyedulNevel"
                        );

                    this.Session["TempControlHaztartasLFT"] = dtdLFT;
                }

                MyMasterControl.putListTempTable(new kozszolgalati.Classes.TempOperation("TempControlHaztartasLFT",
                        new WinIKSZ_Szoc.UserControls.TempControl() { ID = "TempControlHaztartasLFT", SessionDataTableName = "TempControlHaztartasLFT" },
                    (SqlDataSource)Session["TempControlHaztartasLFTDataSource"], "EllLftUgyfelParam", "FelvetelID", "ID",
                    MyMasterPage, false));
            }
            #endregion

            // The result may start with ";" when only the LFT part ran.
            return return_query;
        }
        /// <summary>
        /// Stores a query for the client of the selected EllFelvetel row as report parameters, then
        /// opens the registration sheet in a 1000×670 popup. Module 17 uses the GyamHivatal version
        /// of the report.
        /// </summary>
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {
            SqlCommand sqlcom = new SqlCommand();

            sqlcom.CommandText = string.Format(@"SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=(SELECT UgyfelID FROM EllFelvetel WHERE FElvetelID={0})"
                , MyMasterControl.getSelectedID());

            kozszolgalati.Classes.ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlcom);
            if (MyMasterPage.getModulID() != 17) Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            else Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);


        }
        private Panel[] getPanels(params Panel[] panelchild)
        {
            // The six base panels always come first. Example: getPanels(PanelErintettPlus) returns
            // seven panels, and a null array returns the six.
            Panel[] retpan = new Panel[] { PanelAdatok, PanelApolasi, PanelTartasdijPlus, PanelMegszuntet, PanelHatarozat, PanelUtalas };
            if (panelchild != null) retpan = retpan.Concat(panelchild).ToArray();
            return retpan;
        }

        private void ugyfelbetolt(string ugyfelID, SqlConnection con)
        {
        }
        #endregion
    }
}
