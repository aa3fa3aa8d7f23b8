/*
 * Declares the server-side fields and a few helpers of an ASP.NET Web Forms page. Most members are
 * protected fields that hold the page's controls, and ASP.NET fills each one from the markup
 * control with the same ID. They follow recurring patterns: a Label beside an input, often with a
 * RequiredFieldValidator and a ValidatorCalloutExtender, and tab panels that each hold a
 * TempControl next to one or more SqlDataSource objects. A few private fields keep per-request
 * page state, and one static flag is shared across requests. Four public properties hand out the
 * inner TextBoxDB of InputDate controls, and a static method builds an empty typed DataTable whose
 * column order callers must follow.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using AjaxControlToolkit;
using System.Web.ModelBinding;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {
        /// <summary>
        /// Has no initialiser, so it is null until some code assigns it, and any member access
        /// before then throws NullReferenceException.
        /// </summary>
        WinIKSZ MyMasterPage;
        /// <summary>
        /// Defaults to null, not to an empty string, so a string method called on it before
        /// assignment throws.
        /// </summary>
        string adatbazis_tipusa;
        /// <summary>
        /// Starts as an empty string rather than null, so Length, Equals or concatenation on it do
        /// not throw before a real value is stored.
        /// </summary>
        string ModulID = "";
        /// <summary>
        /// Null until assigned, like MyMasterPage above.
        /// </summary>
        MasterControl MyMasterControl;
        /// <summary>
        /// Because it is static, one value is shared by every instance of this page class in the
        /// application domain. A value written while one request is handled is seen by later and
        /// concurrent requests. The instance fields around it start fresh on each request, because
        /// ASP.NET creates a new page object for every request.
        /// </summary>
        static bool Rontott = false;
        /// <summary>
        /// An instance field, so it is back to true at the start of every request regardless of
        /// what an earlier request set.
        /// </summary>
        bool modosithatoak = true;
        /// <summary>
        /// No array is allocated here and no length is fixed, so the reference is null until code
        /// creates the array.
        /// </summary>
        Panel[] panels;

        /// <summary>
        /// From here to the last protected field, each one refers to a control. It stays null when
        /// the markup declares no control with a matching ID.
        /// </summary>
        protected Panel PanelTamogatasok;
        /// <summary>
        /// The list is mostly built from a Label declared right before the input it captions, as in
        /// the Label and DropDownList pairs here.
        /// </summary>
        protected Label LabelAllapotFeltetel;
        protected DropDownList DropDownListAllapotFeltetel;
        protected Label LabelIntezkedesFeltetel;
        protected DropDownList DropDownListIntezkedesFeltetel;
        protected Label LabelTertiv;
        protected DropDownList DropDownListTertiv;
        protected Label LabelStatusz;
        protected DropDownList DropDownListElo;
        /// <summary>
        /// GraphicalCheckBox, TextBoxInPairs, TextBoxDB and DropDownListDB are taken as they stand
        /// from the BelneDex namespace and are always written with that prefix.
        /// </summary>
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyread;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxCsakRontott;
        protected Label LabelUgyfelKeres;
        /// <summary>
        /// A TextBoxInPairs followed by a BrowseControl recurs throughout the list, for example the
        /// Ugyfel, Kepviselo, KerelemID and Apolt_ID groups.
        /// </summary>
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelKeres;
        protected BrowseControl BrowseControlUgyfelKeres;
        protected Label LabelKepviseloKeres;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKepviseloKeres;
        protected BrowseControl BrowseControlKepviseloKeres;
        /// <summary>
        /// Written with its full namespace, because inside this page's namespace a bare
        /// UserControls prefix would resolve to kozszolgalati.pages.WinIKSZ_Szoc.UserControls
        /// first. The same applies to every later InputDate, BreakLine, BrowseButton, Popup and
        /// GOHome field.
        /// </summary>
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        /// <summary>
        /// A GridView declared beside an SqlDataSource.
        /// </summary>
        protected GridView ViewData;
        protected SqlDataSource qMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        /// <summary>
        /// TabContainer comes from the imported AjaxControlToolkit namespace. TabPanel fields are
        /// written with the toolkit prefix in full.
        /// </summary>
        protected TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected Label LabelCaptionCaptionKerelem;
        protected Label LabelKerelemBeadasDatuma;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKerelemBeadasDatuma;
        protected Label LabelKerelemID;
        /// <summary>
        /// An ASP.NET RequiredFieldValidator fails when its target input is empty or unchanged from
        /// its initial value. The ValidatorCalloutExtender that follows shows that failure as a
        /// popup beside the field instead of inline text. This validator and extender pair repeats
        /// for UgyfelID, TAJ, KepviseloID, UtalasTipusID and other inputs.
        /// </summary>
        protected RequiredFieldValidator RequiredFieldValidatorIktatoszam;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderIktatoszam;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKerelem;
        protected MessageControl MessageControlKerelemID;
        protected BrowseControl BrowseControlKerelemBrowse;
        protected Label LabelEllatasAzon;
        /// <summary>
        /// Three TextBoxDB fields with no Label in front of them, unlike most inputs in this list.
        /// </summary>
        protected BelneDex.TextBoxDB TextBoxDBEllatasAzon;
        protected BelneDex.TextBoxDB TextBoxDBPtelKerelemID;
        protected BelneDex.TextBoxDB TextBoxDBPtelFelvetelID;
        protected Label LabelCaptionEllatas;
        protected Label LabelUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorEgyfojov;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderEgyfojov;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected BrowseControl BrowseControlUgyfelBrowse;
        protected Label LabelSzulIdo;
        protected BelneDex.TextBoxInPairs TextBoxInPairsSzulIdo;
        protected Label LabelSzulHely;
        protected BelneDex.TextBoxInPairs TextBoxInPairsSzulHely;
        protected Label LabelAnyjaNeve;
        protected BelneDex.TextBoxInPairs TextBoxInPairsAnyjaNeve;
        protected Label LabelCim;
        protected BelneDex.TextBoxInPairs TextBoxInPairsCime;
        protected Label LabelTAJ;
        protected RequiredFieldValidator RequiredFieldValidatorTAJ;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderTAJ;
        protected BelneDex.TextBoxInPairs TextBoxInPairsTAJ;
        /// <summary>
        /// This GraphicalCheckBox sits directly after the TAJ validator trio and input.
        /// </summary>
        protected BelneDex.GraphicalCheckBox GraphicalCheckBox_NincsTAJ;
        protected Label LabelSzamlaszam;
        protected BelneDex.TextBoxInPairs TextBoxInPairsSzamlaszam;
        protected Label LabelIskola;
        protected BelneDex.DropDownListDB DropDownListDBIskola;
        /// <summary>
        /// InputDate is a composite control whose inner TextBoxDB is reachable through its
        /// GetTextBoxDB member, as the properties near the end use it.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputDate JogviszonyKezdete;
        protected kozszolgalati.pages.UserControls.InputDate JogviszonyVege;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonIntezmeny;
        protected Label LabelCaptionHatarozat;
        protected Label LabelFelvUgyiratszam;
        protected RequiredFieldValidator RequiredFieldValidatorFelvUgyiratszam;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderFelvUgyiratszam;
        protected BelneDex.TextBoxDB TextBoxDBFelvUgyiratszam;
        protected kozszolgalati.pages.UserControls.InputDate InputDateFelvetelDatuma;
        protected kozszolgalati.pages.UserControls.InputText InputTextKiadmanyozasHelye;
        protected kozszolgalati.pages.UserControls.InputDate InputDateKiadmanyozasdatuma;
        /// <summary>
        /// An UpdatePanel lets postbacks from controls inside it refresh only its own region,
        /// without reloading the whole page.
        /// </summary>
        protected UpdatePanel MyUpdatePanel;
        protected kozszolgalati.pages.UserControls.InputDate InputDateFellebbezesDatuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateFellebbezesDatuma1;
        protected kozszolgalati.pages.UserControls.InputDate InputDateGondozasHatarozatJogeros;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMegallapito;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline5;
        protected kozszolgalati.pages.UserControls.InputDate InputDateKikuldDatuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateAtvetelDatuma;
        protected kozszolgalati.pages.UserControls.InputText InputTextDontesFejlecebenMegjelenoMegnevezes;
        /// <summary>
        /// InputDropDown, InputDropDownSimple, InputText and InputTextSimple are separate user
        /// control types from the same namespace, so the Simple and plain variants are not
        /// interchangeable in field types.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownEloreLemondFelleb;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline7;
        protected Label LabelTertiMegj;
        protected TextBox TextBoxTertimegjegy;
        protected Literal LiteralPtlNewRow;
        protected PtellData PtellDataBAsic;
        protected Label LabelEllatasPlus;
        protected Label LabelKepviseloID;
        protected RequiredFieldValidator RequiredFieldValidatorKepviseloID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderKepviseloID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKepviseloID;
        protected BrowseControl BrowseControlKepviseloIDBrowse;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownTartKotGyam;
        protected Label LabelJogiKepviseloID;
        protected RequiredFieldValidator RequiredFieldValidatorJogiKepviseloID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderJogiKepviseloID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogiKepviseloID;
        protected BrowseControl BrowseControlJogiKepviseloIDBrowse;
        protected BelneDex.TextBoxDB TextBoxDBKepviseltID;
        protected Label LabelVisszafizetoID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsVisszafizetoID;
        protected BrowseControl BrowseControlVisszafizetoIDBrowse;
        protected kozszolgalati.pages.UserControls.BreakLine BLalap6;
        protected EllatasJogcim EllatasJogcim1;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBox_NincsKerelem;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEgyebGyak;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEgyedulNevelo;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxGyamulKirendelt;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxTartosBeteg;
        /// <summary>
        /// Despite the TextBoxDB prefix in its name, this field is typed as a GraphicalCheckBox.
        /// Code using it gets checkbox members, not text box members.
        /// </summary>
        protected BelneDex.GraphicalCheckBox TextBoxDBHaviRendszeresEgyeb;
        protected Label LabelUgyintezoID;
        protected RequiredFieldValidator RequiredFieldValidatorUgyintezoID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderUgyintezoID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyintezoID;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUgyintezo;
        protected kozszolgalati.pages.UserControls.BreakLine BLAlap4;
        protected kozszolgalati.pages.UserControls.InputDate InputDateFolyositasDatum;
        protected kozszolgalati.pages.UserControls.InputDate InputDateMegszunesDatuma;
        /// <summary>
        /// MessageControl is used without a namespace prefix, so it comes from one of the imported
        /// namespaces.
        /// </summary>
        protected MessageControl MessageControlMegszunes;
        protected kozszolgalati.pages.UserControls.InputDate InputDateJogosultsagVege;
        protected MessageControl MessageControlJovSzamol;
        protected BelneDex.TextBoxDB TextBoxDBFelvPenznemID;
        protected EgyFoJovControl EgyFoJovControlMegall;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogallas;
        protected kozszolgalati.pages.UserControls.BreakLine BreaklineAdossagRendezes;
        protected AdossagRendezes AdossagRendezesMain;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownAdosagMegszOkaID;
        protected Label LabelElsoKifizetes;
        protected RequiredFieldValidator RequiredFieldValidatorElsoKifizetes;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderElsoKifizetes;
        /// <summary>
        /// A FilteredTextBoxExtender restricts which characters can be typed into its target text
        /// box. The CalendarExtender after the TextBoxDB attaches a popup date picker to it. The
        /// same three controls repeat for the last payment date and the EloirasDatum input.
        /// </summary>
        protected FilteredTextBoxExtender FilteredTextBoxExtenderElsoKifizetes;
        protected BelneDex.TextBoxDB TextBoxDBElsoKifizetes;
        protected CalendarExtender CalendarExtenderElsoKifizetes;
        protected Label LabelUtolsoKifizetes;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderUtolsoKifizetes;
        protected BelneDex.TextBoxDB TextBoxDBUtolsoKifizetes;
        protected CalendarExtender CalendarExtenderUtolsoKifizetes;
        protected MessageControl MessageControlUtolsoKifizetes;
        protected Panel VedettKor;
        protected BelneDex.TextBoxDB TextBoxDBKerelemosszeg;
        protected Label LabelMegszuntetes;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszunt;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFelulMegszunt;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline1;
        protected Label LabelMegszUgyiratszam;
        protected BelneDex.TextBoxDB TextBoxDBMegszUgyiratszam;
        protected MessageControl MessageControlMegszUgyiratszam;
        protected ImageButton ImageButtonKorabbiAthoz;
        protected kozszolgalati.pages.UserControls.InputDate InputDateMegsz_HatKelte;
        protected kozszolgalati.pages.UserControls.InputDate InputDateMegsz_HatJogero;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMegszunteto;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownSimpleMegszOkaID;
        /// <summary>
        /// An SqlDataSource placed next to the dropdown and MessageControl for MegszOkaID.
        /// </summary>
        protected SqlDataSource DSMegszOka;
        protected MessageControl MessageControlMegszOkaID;
        protected Label LabelMegszEgyFoJov;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderMegszEgyFoJov;
        protected BelneDex.TextBoxDB TextBoxDBMegszEgyFoJov;
        protected MessageControl MessageControlMegszEgyFoJov;
        protected BrowseControl BrowseControlMegszEgyFoJovBrowse;
        protected BelneDex.TextBoxDB TextBoxDBMegszPenznemID;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextMegsz_indok;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegsz_Fellebbezett;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline8;
        protected kozszolgalati.pages.UserControls.InputDate InputDateKikuld2Datuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateAtvetel2Datuma;
        /// <summary>
        /// Both fields are InputDropDown, the same type as InputDropDownEloreLemondFelleb and
        /// InputDropDownJogallas.
        /// </summary>
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownJogosulatlanEllatas;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownRosszhiszemu;
        protected kozszolgalati.pages.UserControls.InputDate InputDateVisszateritesKezdete;
        protected kozszolgalati.pages.UserControls.InputDate InputDateVisszateritesVege;
        protected kozszolgalati.pages.UserControls.InputText InputTextVisszateritendoOsszeg;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline9;
        /// <summary>
        /// Label1 and Label2 carry generic IDs, so only the markup position tells which text they
        /// show.
        /// </summary>
        protected Label Label1;
        protected TextBox TextBoxTerti2megjegy;
        protected Label LabelUtalas;
        protected Label LabelUtalasTipusID;
        protected RequiredFieldValidator RequiredFieldValidatorUtalasTipusID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderUtalasTipusID;
        protected DropDownList DropDownListUtalasTipusID;
        protected Label LabelPFelvUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorPFelvUgyfelID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderPFelvUgyfelID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPFelvUgyfelID;
        protected Label LabelPFelvszulido;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPFelvUszulido;
        protected BrowseControl BrowseControlPFelvUgyfelIDBrowse;
        protected Label LabelPFelvJogiSzemelyID;
        protected RequiredFieldValidator RequiredFieldValidatorPFelvJogiSzemelyID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderPFelvJogiSzemelyID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPFelvJogiSzemelyID;
        protected MessageControl MessageControlPFelvID;
        protected BrowseControl BrowseControlPfelvJogiSzemelyIDBrowse;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxTelepKartyaFiz;
        protected Label Label2;
        protected Label LabelUgyfelKartyaID;
        /// <summary>
        /// A validator trio again, here guarding a plain DropDownList. An empty-valued first item
        /// therefore counts as no selection.
        /// </summary>
        protected RequiredFieldValidator RequiredFieldValidatorUgyfelKartyaID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelKartyaID;
        protected DropDownList DropDownListUgyfelKartyaID;
        /// <summary>
        /// DSUgyfelKartya and DSZseb are each declared directly after the dropdown they sit beside.
        /// </summary>
        protected SqlDataSource DSUgyfelKartya;
        protected MessageControl MessageControlUgyfelKartya;
        protected Label LabelZsebID;
        protected RequiredFieldValidator RequiredFieldValidatorZsebID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderZsebID;
        protected DropDownList DropDownListZsebID;
        protected SqlDataSource DSZseb;
        protected MessageControl MessageControlZsebID;
        /// <summary>
        /// HtmlGenericControl represents a plain HTML element marked runat="server", so its
        /// attributes and style can be set from server code.
        /// </summary>
        protected HtmlGenericControl div_egyebgroup;
        protected Label LabelEgyeb;
        /// <summary>
        /// Four Literal fields, LiteralApoltBegin and LiteralApoltEnd, LiteralKgyBegin and
        /// LiteralKgyEnd, are declared as begin and end pairs around other controls. A Literal
        /// renders its Text with no surrounding tag.
        /// </summary>
        protected Literal LiteralApoltBegin;
        protected Label LabelApolt_ID;
        protected RequiredFieldValidator RequiredFieldValidatorApolt_ID;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderApolt_ID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsApolt_ID;
        protected BrowseControl BrowseControlApolt_IDBrowse;
        protected Label LabelApoltSzulido;
        protected BelneDex.TextBoxInPairs TextBoxInPairsApoltSzulido;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAgID;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonRokoniAg;
        protected ImageButton iBtnUgyfelTorzslap;
        protected LinkButton lbUgyfelTorzslap;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownKeresotevekenysegetFolytat;
        protected Literal LiteralApoltEnd;
        protected Literal LiteralKgyBegin;
        protected Literal LiteralKgyEnd;
        protected Label LabelCaptionmegjegyzes;
        protected TextBox TextBoxmegjegyzes;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        protected BelneDex.TextBoxDB TextBoxDBModulID;
        protected kozszolgalati.pages.UserControls.InputDate InputDateKovFelulVizsg;
        protected Label LabelCaptionRontott;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxRontott;
        protected kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
        protected kozszolgalati.pages.UserControls.Popup PopupUgyintezo;
        protected kozszolgalati.pages.UserControls.Popup PopupRokoniAg;
        protected kozszolgalati.pages.UserControls.Popup PopupEllatasJogcim;
        protected kozszolgalati.pages.UserControls.Popup PopupHitelezo;
        protected kozszolgalati.pages.UserControls.Popup PopupIntezmeny;
        /// <summary>
        /// Each of the next tab groups follows one pattern: a toolkit TabPanel, a TempControl, one
        /// or more SqlDataSource objects, and a specialised control such as PugyControl,
        /// LevonasControl, FelulvizsgFrame or KornyezetTFrame.
        /// </summary>
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllEloiras;
        protected TempControl TempControlEloiras;
        protected SqlDataSource dsEloiras;
        protected Panel TempControlokEloiras;
        protected Label LabelEloirasDatum;
        protected RequiredFieldValidator RequiredFieldValidatorEloirasDatum;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderEloirasDatum;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderEloirasDatum;
        protected BelneDex.TextBoxDB TextBoxDBEloirasDatum;
        protected CalendarExtender CalendarExtenderEloirasDatum;
        protected MessageControl MessageControlEloirasDatum;
        protected Label LabelPenzOsszeg;
        protected RequiredFieldValidator RequiredFieldValidatorPenzOsszeg;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderPenzOsszeg;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderPenzOsszeg;
        protected BelneDex.TextBoxDB TextBoxDBPenzOsszeg;
        protected BrowseControl BrowseControlPenzOsszeg;
        protected MessageControl MessageControlSzamol;
        protected BelneDex.TextBoxDB TextBoxDBPenznem;
        protected BelneDex.TextBoxDB TextBoxDBEloirasID;
        protected BelneDex.TextBoxDB TextBoxDBE_FelvetelID;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlPugyPenzugy;
        protected TempControl TempControlPenzugy;
        protected SqlDataSource dspenzugy;
        protected PugyControl PugyControlBase;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlPugyLevonas;
        protected TempControl TempControlPugyLevonas;
        /// <summary>
        /// The Levonas tab is declared with two SqlDataSource fields, and the KornyezetVizsgalat
        /// tab with three.
        /// </summary>
        protected SqlDataSource dsLevonas;
        protected SqlDataSource dslevtipus;
        protected LevonasControl LevonasControlBase;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllFelulvizsgalat;
        protected TempControl TempControlEllFelulvizsgalat;
        protected SqlDataSource dsfelulvizsg;
        protected FelulvizsgFrame FelulvizsgFrameBase;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlellKornyezetVizsgalat;
        protected TempControl TempControlellKornyezetVizsgalat;
        protected SqlDataSource dskornyvizsg;
        protected SqlDataSource dsdolgozoV1;
        protected SqlDataSource dsdolgozoV2;
        protected KornyezetTFrame KornyezetTFrameBase;
        /// <summary>
        /// The last tab uses a plain Panel and an AddonsFrame instead of a TempControl.
        /// </summary>
        protected AjaxControlToolkit.TabPanel TabPanelEgyeb;
        protected Panel PanelEgyeb;
        protected AddonsFrame AddonsFrame2;
        protected ImageButton ImageButtonPost;
        protected Panel PanelPostQuestion;
        protected Label LabelPostButton;
        protected GridView GridViewUgyanazonHaztartasbanLevoTagok;
        protected Label LabelPostType;
        protected SqlDataSource dsQuestion;
        protected ImageButton ImageButtonPostButtonYES;
        protected ImageButton ImageButtonPostButtonNO;
        /// <summary>
        /// A ModalPopupExtender shows a panel as a modal dialog over the page. Here it is declared
        /// after a YES and a NO ImageButton. ModalPopupExtenderKepviseltek below repeats the
        /// pattern for the CheckBoxList of represented persons.
        /// </summary>
        protected ModalPopupExtender PopupPost;
        protected ImageButton ImageButtonPost2;
        protected Panel PanelKepviseltek;
        protected Label LabelKepviseltCaption;
        /// <summary>
        /// A CheckBoxList lets the user tick several items at once. Its items are read back through
        /// each item's Selected flag.
        /// </summary>
        protected CheckBoxList KepviseltekChk;
        protected SqlDataSource SqlDataSourceKepviseltek;
        protected ImageButton ImageButtonKepviseltekYES;
        protected ImageButton ImageButtonKepviseltekNO;
        protected ModalPopupExtender ModalPopupExtenderKepviseltek;
        protected UpdatePanel UpdatePanel1;
        protected PtellInfo PtellInfoBasic;
        protected PenzugyShortDatas PenzugyShortDatasControl;
        /// <summary>
        /// The final SqlDataSource, declared after the info and finance summary controls.
        /// </summary>
        protected SqlDataSource dsEllRSZSUgyfelParam;

        /// <summary>
        /// Read-only and recomputed on every access, with nothing cached. It returns whatever
        /// GetTextBoxDB yields at that moment, so it throws NullReferenceException if
        /// InputDateMegszunesDatuma is null. Being public, it exposes the inner text box to code
        /// outside the page.
        /// </summary>
        public BelneDex.TextBoxDB TextBoxDBMegszunesDatuma
        {
            get { return this.InputDateMegszunesDatuma.GetTextBoxDB; }
        }

        /// <summary>
        /// Same pass-through pattern, for the InputDateMegsz_HatKelte control.
        /// </summary>
        public BelneDex.TextBoxDB TextBoxDBMegsz_HatKelte
        {
            get { return this.InputDateMegsz_HatKelte.GetTextBoxDB; }
        }


        /// <summary>
        /// Same pass-through pattern, for InputDateMegsz_HatJogero.
        /// </summary>
        public BelneDex.TextBoxDB TextBoxDBMegsz_HatJogero
        {
            get { return this.InputDateMegsz_HatJogero.GetTextBoxDB; }
        }
        /// <summary>
        /// Follows the same pattern but carries a Get prefix in its name, unlike the three
        /// properties above.
        /// </summary>
        public BelneDex.TextBoxDB GetInputDateKiadmanyozasdatuma
        {
            get { return this.InputDateKiadmanyozasdatuma.GetTextBoxDB; }
        }

        /// <summary>
        /// Ellátottak előírási dátumát és fogyatékossági egységeit eltároló struktúra inicializálása
        /// </summary>
        static public DataTable CreateEllatasSzamolTagok()
        {
            // A new table is created on every call, so two callers never share rows. The table
            // starts with no rows, no primary key and no constraints.
            DataTable _ellatottTabla = new DataTable();

            // Typed columns make DataTable convert each stored value to the column type. A value
            // that cannot be converted, such as "abc" for an int column, throws. DBNull.Value is
            // accepted, since AllowDBNull defaults to true.
            _ellatottTabla.Columns.Add("UgyfelID", typeof(int));
            _ellatottTabla.Columns.Add("RokoniagID", typeof(int));
            _ellatottTabla.Columns.Add("FelvetelID", typeof(int));
            _ellatottTabla.Columns.Add("KerelemID", typeof(int));
            // EloirasDatum stores DateTime values. A string assigned to it is converted on
            // assignment, and the conversion fails if the string does not parse.
            _ellatottTabla.Columns.Add("EloirasDatum", typeof(DateTime));
            // The C# float type maps to System.Single, which keeps about seven significant digits.
            // A value like 0.1 is stored approximately, so exact equality tests on Fogyegyseg can
            // fail.
            _ellatottTabla.Columns.Add("Fogyegyseg", typeof(float));
            // The last two columns take bool values. DBNull is still allowed, so readers must
            // handle a missing flag.
            _ellatottTabla.Columns.Add("Fogyatekos", typeof(bool));
            _ellatottTabla.Columns.Add("Fogytam", typeof(bool));

            // The columns are indexed 0 to 7 in the order they were added, from UgyfelID to
            // Fogytam. Rows.Add with an object array must follow that order, for example
            // Rows.Add(1, 2, 3, 4, DateTime.Today, 1.5f, true, false).
            return _ellatottTabla;
        }
    }
}
