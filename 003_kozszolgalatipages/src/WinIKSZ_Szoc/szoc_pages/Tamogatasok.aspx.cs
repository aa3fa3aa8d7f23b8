/*
 * Backs an ASP.NET Web Forms page whose markup declares many controls: filter drop-downs and check
 * boxes, a GridView with an SqlDataSource, a tab container with tab panels, modal popups and an
 * UpdatePanel. Each of these is held in a protected field that the page framework fills by
 * matching control ID. Four read-only properties hand out the TextBoxDB boxes wrapped by four
 * InputDate controls, so other code can reach them through the page. PtellVisible returns true
 * only when two tests both pass. The first checks whether the code from
 * EllatasJogcim1.getEllFormaID() is in a fixed list or in the range 5000 to 5999. The second is a
 * per-user permission that is looked up once, kept in ViewState under PTELL_VISIBLE and reused on
 * later postbacks. The lookup needs MyMasterPage to be set, and it uses either a connection the
 * caller passes in or a connection it opens and disposes itself.
 */
using AjaxControlToolkit;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using BelneDex;
using KOZOS = kozszolgalati;
using KOZOSPAGE = kozszolgalati.pages;
using KOZOSPAGEUSER = kozszolgalati.pages.UserControls;
using KOZOSPAGEIKSZ = kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using SPECIAL = kozszolgalati.pages.UserControls.SpecialControls;
using System.Linq;
using KOZOSPAGEIKSZESZOC = kozszolgalati.pages.WinIKSZ_Szoc;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    [Obsolete("Az elszunetokat ne töltse mindig, csak az elformachangeban")]
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// PtellVisible reads getUser() and IsAdmin from this field whenever the PTELL_VISIBLE
        /// ViewState entry is missing. It must therefore be assigned before that method first runs
        /// on a request that has no cached entry.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private string adatbazis_tipusa;

        private string ModulID;
        private KOZOSPAGEIKSZESZOC.UserControls.MasterControl MyMasterControl;

        private bool modosithatoak;
        /// <summary>
        /// This flag is static, so it belongs to the class and one value is seen by every instance
        /// of this page, unlike the per-instance fields above.
        /// </summary>
        private static bool Rontott;

        /// <summary>
        /// The protected fields from here on are bound by ID to server controls declared in the
        /// markup. If a field is renamed without renaming its markup ID, the framework creates a
        /// separate control and this field stays null at run time.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel PanelTamogatasok;
        protected global::System.Web.UI.WebControls.Label LabelAllapotFeltetel;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListAllapotFeltetel;
        protected global::System.Web.UI.WebControls.Label LabelIntezkedesFeltetel;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListIntezkedesFeltetel;
        protected global::System.Web.UI.WebControls.Label LabelTertiv;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTertiv;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyread;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxAktivak;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxCsakRontott;
        protected global::System.Web.UI.WebControls.Label LabelUgyfelKeres;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelKeres;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlUgyfelKeres;
        protected global::System.Web.UI.WebControls.Label LabelKepviseloKeres;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsKepviseloKeres;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviseloKeres;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView ViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource qMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.HtmlControls.HtmlImage ImgDown;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::System.Web.UI.WebControls.Label LabelCaptionCaptionKerelem;
        protected global::System.Web.UI.WebControls.Label LabelKerelemBeadasDatuma;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsKerelemBeadasDatuma;
        protected global::System.Web.UI.WebControls.Label LabelKerelemID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsKerelem;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlKerelemID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKerelemBrowse;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateAllaskerKimeritese;
        protected global::System.Web.UI.WebControls.Label LabelEllatasAzon;
        protected global::BelneDex.TextBoxDB TextBoxDBEllatasAzon;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEllatasAzon;
        protected global::BelneDex.TextBoxDB TextBoxDBPtelKerelemID;
        protected global::BelneDex.TextBoxDB TextBoxDBPtelFelvetelID;
        protected global::System.Web.UI.WebControls.Label LabelCaptionEllatas;
        protected global::System.Web.UI.WebControls.Label LabelUgyfelID;
        /// <summary>
        /// A RequiredFieldValidator fails when its target control is left empty, and Page.IsValid
        /// then stays false. The ValidatorCalloutExtender declared beside each one shows that
        /// failure in the browser as a callout bubble rather than as inline text.
        /// </summary>
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUgyfelID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorEgyfojov;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEgyfojov;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUgyfelID;
        protected global::System.Web.UI.WebControls.Label LabelSzulIdo;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsSzulIdo;
        protected global::System.Web.UI.WebControls.Label LabelAnyjaNeve;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsAnyjaNeve;
        protected global::System.Web.UI.WebControls.Label LabelCim;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsCime;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextTAJSzam;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextAdoszam;
        protected global::System.Web.UI.WebControls.Label LabelCaptionHatarozat;
        protected global::System.Web.UI.WebControls.Label LabelFelvUgyiratszam;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorFelvUgyiratszam;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderFelvUgyiratszam;
        protected global::BelneDex.TextBoxDB TextBoxDBFelvUgyiratszam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFelvetelDatuma;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonDateCopy;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKiadmanyozasdatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateGondozasHatarozatJogeros;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMegallapito;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline5;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKikuldDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateAtvetelDatuma;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline7;
        protected global::System.Web.UI.WebControls.Label LabelTertiMegj;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTertimegjegy;
        protected global::System.Web.UI.WebControls.Literal LiteralPtlNewRow;
        /// <summary>
        /// This instance field has the same PtellData type whose static isPtellInterfacePermission
        /// method supplies the permission half of PtellVisible.
        /// </summary>
        protected global::kozszolgalati.pages.UserControls.SpecialControls.PtellData PtellDataBAsic;
        protected global::System.Web.UI.WebControls.Label LabelEllatasPlus;
        protected global::System.Web.UI.WebControls.Label LabelKepviseloID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorKepviseloID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderKepviseloID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsKepviseloID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviseloIDBrowse;
        protected global::System.Web.UI.WebControls.Label LabelJogiKepviseloID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorJogiKepviseloID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderJogiKepviseloID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsJogiKepviseloID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlJogiKepviseloIDBrowse;
        protected global::System.Web.UI.WebControls.Label LabelKepviseltID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorKepviseltID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderKepviseltID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsKepviseltID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviseltIDBrowse;
        protected global::System.Web.UI.WebControls.Label LabelVisszafizetoID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsVisszafizetoID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlVisszafizetoIDBrowse;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline6;
        /// <summary>
        /// PtellVisible calls getEllFormaID() on this control on every call, not only the first, so
        /// the control must be non-null whenever that method runs.
        /// </summary>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected global::System.Web.UI.WebControls.Label LabelUgyintezoID;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorUgyintezoID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyintezoID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsUgyintezoID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUgyintezo;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline4;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateFolyositasDatum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorEgyfoJovMegszunesDatuma;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEgyfoJovMegszunesDatuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegszunesDatuma;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszunes;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateJogosultsagVege;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateEUVege;
        protected global::BelneDex.GraphicalCheckBox CheckBoxFiatalGyermek;
        protected global::System.Web.UI.WebControls.Label LabelCsaladtagok;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline15;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlJovSzamol;
        protected global::BelneDex.TextBoxDB TextBoxDBFelvPenznemID;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl EgyFoJovControlMegall;
        protected global::System.Web.UI.WebControls.Panel VedettKor;
        protected global::BelneDex.TextBoxDB TextBoxDBKerelemosszeg;
        protected global::System.Web.UI.WebControls.Label LabelMegszuntetes;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszunt;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline1;
        protected global::System.Web.UI.WebControls.Label LabelMegszUgyiratszam;
        protected global::BelneDex.TextBoxDB TextBoxDBMegszUgyiratszam;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszUgyiratszam;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonKorabbiAthoz;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegsz_HatKelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegsz_HatJogero;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMegszunteto;
        protected global::System.Web.UI.WebControls.Label LabelMegszOkaID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListMegszOkaID;
        protected global::System.Web.UI.WebControls.SqlDataSource DSMegszOka;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlMegszOkaID;
        protected global::BelneDex.TextBoxDB TextBoxDBMegszPenznemID;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EgyFoJovExtendedControl EgyFoJovExtendedControlMegsz;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextMegsz_indok;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegszOkKor;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline8;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKikuld2Datuma;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateAtvetel2Datuma;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline9;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTerti2megjegy;
        protected global::System.Web.UI.WebControls.Label LabelUtalas;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUtalasTipusID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPFelvUgyfelID;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonPFelvJogiSzemelyID;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUtSzamla;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUtCim;
        protected global::kozszolgalati.pages.UserControls.BreakLine BreaklineUt;
        protected global::System.Web.UI.WebControls.Label LabelUt;
        protected global::System.Web.UI.WebControls.Label LabelEgyeb;
        /// <summary>
        /// A Literal renders its Text with no tag of its own. This lets a Begin and End pair emit
        /// markup that opens before the controls between them and closes after them.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal LiteralApoltBegin;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonApolt_ID;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAgID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonRokoniAg;
        protected global::System.Web.UI.WebControls.ImageButton iBtnUgyfelTorzslap;
        protected global::System.Web.UI.WebControls.LinkButton lbUgyfelTorzslap;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownKeresotevekenysegetFolytat;
        protected global::System.Web.UI.WebControls.Literal LiteralApoltEnd;
        protected global::System.Web.UI.WebControls.Literal LiteralKgyBegin;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.KozgyogyControl KozgyogyControlMain;
        protected global::System.Web.UI.WebControls.Literal LiteralKgyEnd;
        protected global::System.Web.UI.WebControls.Literal LiteralGondozBegin;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGondoz1_ID;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAg1ID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonRokoniAg1;
        protected global::System.Web.UI.WebControls.ImageButton iBtnUgyfelTorzslap1;
        protected global::System.Web.UI.WebControls.LinkButton lbUgyfelTorzslap1;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownGondKeresotevekenysegetFolytat;
        protected global::System.Web.UI.WebControls.Literal LiteralGondozEnd;
        protected global::System.Web.UI.WebControls.Literal LiteralGondozTobbBegin;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline11;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGondoz2_ID;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAg2ID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonRokoniAg2;
        protected global::System.Web.UI.WebControls.ImageButton iBtnUgyfelTorzslap2;
        protected global::System.Web.UI.WebControls.LinkButton lbUgyfelTorzslap2;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline12;
        protected global::kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonGondoz3_ID;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAg3ID;
        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonRokoniAg3;
        protected global::System.Web.UI.WebControls.ImageButton iBtnUgyfelTorzslap3;
        protected global::System.Web.UI.WebControls.LinkButton lbUgyfelTorzslap3;
        protected global::System.Web.UI.WebControls.Literal LiteralGondozTobbEnd;
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleFoglalkOsztalyID;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGraphicalCheckBoxOsszesFoglalkOsztaly;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxOsszesFoglalkOsztaly;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.FokaControl FokaTamogatas;
        protected global::System.Web.UI.WebControls.Label LabelCaptionmegjegyzes;
        protected global::System.Web.UI.WebControls.TextBox TextBoxmegjegyzes;
        protected global::BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        protected global::BelneDex.TextBoxDB TextBoxDBModulID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKovFelulVizsg;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKovetkezoEllenorzes;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.KorlevelControl MyKorlevelControl;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateModifyDate;
        protected global::System.Web.UI.WebControls.Label lblModifyUserID;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsModifyUserID;
        protected global::System.Web.UI.WebControls.Label LabelCaptionRontott;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline10;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxRontott;
        protected global::kozszolgalati.pages.UserControls.GOHome GOHomeBasic;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUgyintezo;
        protected global::kozszolgalati.pages.UserControls.Popup PopupAPDRokoniAg;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGYODRokoniAg;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGYODRokoniAg2;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGYODRokoniAg3;
        protected global::kozszolgalati.pages.UserControls.Popup PopupEllatasJogcim;
        protected global::kozszolgalati.pages.UserControls.Popup PopupApolt;
        protected global::kozszolgalati.pages.UserControls.Popup PopupFelUgyfel;
        protected global::kozszolgalati.pages.UserControls.Popup PopupPFelvJogiSzemelyID;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGondoz1;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGondoz2;
        protected global::kozszolgalati.pages.UserControls.Popup PopupGondoz3;
        protected global::AjaxControlToolkit.TabPanel TabPanelTempControlEllEloiras;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlEloiras;
        protected global::System.Web.UI.WebControls.SqlDataSource dsEloiras;
        protected global::System.Web.UI.WebControls.Panel TempControlokEloiras;
        protected global::System.Web.UI.WebControls.Label LabelEloirasDatum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorEloirasDatum;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEloirasDatum;
        /// <summary>
        /// A FilteredTextBoxExtender restricts which characters can be typed only in the browser.
        /// The server still receives whatever text is posted, so values read from the box can
        /// contain other characters.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEloirasDatum;
        protected global::BelneDex.TextBoxDB TextBoxDBEloirasDatum;
        /// <summary>
        /// A CalendarExtender attaches a client-side date picker to its target text box. The picked
        /// date reaches the server as ordinary text in that box.
        /// </summary>
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderEloirasDatum;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlEloirasDatum;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolFhtControl SzamolFhtControlUpdate;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlPenzOsszeg;
        protected global::BelneDex.TextBoxDB TextBoxDBPenznem;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlSzamol;
        protected global::BelneDex.TextBoxDB TextBoxDBEloirasID;
        protected global::BelneDex.TextBoxDB TextBoxDBE_FelvetelID;
        protected global::AjaxControlToolkit.TabPanel TabPanelTempControlPugyPenzugy;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlPenzugy;
        protected global::System.Web.UI.WebControls.SqlDataSource dspenzugy;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.PugyControl PugyControlBase;
        protected global::AjaxControlToolkit.TabPanel TabPanelTempControlEllSzunet;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlSzunet;
        protected global::System.Web.UI.WebControls.SqlDataSource dsSzunet;
        protected global::System.Web.UI.WebControls.Panel TempControlokSzunet;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlSzuneteles;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateKezdete;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVege;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateVarhatoVege;
        protected global::System.Web.UI.WebControls.Label LabelSzunetOka;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSzunetOkaID;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderSzunetOkaID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListSzunetOkaID;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateMegszOkBejelent;
        protected global::System.Web.UI.WebControls.Label LabelSzunVFelFugg;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSzunVFelFugg;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderSzunVFelFugg;
        protected global::BelneDex.DropDownListDB DropDownListDBSzunVFelFugg;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxFellebbezett;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline2;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleKezdeteHatSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHat_Kelte;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateJogero;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleElbirAzon;
        protected global::kozszolgalati.pages.UserControls.BreakLine Breakline3;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxLezaras;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleVegeHatSzam;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatarozatKelteVege;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateHatarozatJogerosVege;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleVegeElbirAzon;
        protected global::kozszolgalati.pages.UserControls.InputDate InputDateJelentkezesIdeje;
        protected global::BelneDex.TextBoxDB TextBoxDBSzunetID;
        protected global::BelneDex.TextBoxDB TextBoxDBFelvetelID;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxSubReady;
        protected global::BelneDex.TextBoxDB TextBoxDBFokaSzunetID;
        protected global::BelneDex.TextBoxDB TextBoxDBFszhPostID;
        protected global::BelneDex.TextBoxDB TextBoxDBFszhDelID;
        protected global::BelneDex.TextBoxDB TextBoxDBFokaUgyfelID;
        protected global::BelneDex.TextBoxDB TextBoxDBFokaErr;
        protected global::AjaxControlToolkit.TabPanel TabPanelTempControlPugyLevonas;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlPugyLevonas;
        protected global::System.Web.UI.WebControls.SqlDataSource dsLevonas;
        protected global::System.Web.UI.WebControls.SqlDataSource dslevtipus;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.LevonasControl LevonasControlBase;
        protected global::AjaxControlToolkit.TabPanel TabPanelTempControlEllFelulvizsgalat;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlEllFelulvizsgalat;
        protected global::System.Web.UI.WebControls.SqlDataSource dsfelulvizsg;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.FelulvizsgFrame FelulvizsgFrameBase;
        protected global::AjaxControlToolkit.TabPanel TabPanelVisszafizetes;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.ViszFizControl ViszFizControlBase;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPost;
        protected global::System.Web.UI.WebControls.Panel PanelPostQuestion;
        protected global::System.Web.UI.WebControls.Label LabelPostButton;
        protected global::System.Web.UI.WebControls.GridView GridViewUgyanazonHaztartasbanLevoTagok;
        protected global::System.Web.UI.WebControls.Label LabelPostType;
        protected global::System.Web.UI.WebControls.SqlDataSource dsQuestion;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPostButtonYES;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPostButtonNO;
        /// <summary>
        /// A ModalPopupExtender shows its target panel modally in the browser. It can be opened or
        /// closed by client clicks or from the server through Show() and Hide() during a postback.
        /// </summary>
        protected global::AjaxControlToolkit.ModalPopupExtender PopupPost;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPost2;
        protected global::System.Web.UI.WebControls.Panel PanelKepviseltek;
        protected global::System.Web.UI.WebControls.Label LabelKepviseltCaption;
        /// <summary>
        /// A CheckBoxList reports each item's checked state through that item's Selected property
        /// after a postback. Items are restored from ViewState unless the list is rebound.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBoxList KepviseltekChk;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSourceKepviseltek;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonKepviseltekYES;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonKepviseltekNO;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderKepviseltek;
        /// <summary>
        /// Postbacks started inside an UpdatePanel refresh only that panel's region in the browser.
        /// The whole page lifecycle still runs on the server, and ViewState, including the
        /// PTELL_VISIBLE entry, still round-trips.
        /// </summary>
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.PtellInfo PtellInfoBasic;
        protected global::kozszolgalati.pages.UserControls.SpecialControls.FokaInfo MyFokaInfo;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.PenzugyShortDatas PenzugyShortDatasControl;

        /// <summary>
        /// This and the next three properties return the TextBoxDB inside an InputDate control.
        /// Each read goes straight to the control and caches nothing, so it reflects the control's
        /// current state and needs the control to exist already.
        /// </summary>
        public TextBoxDB TextBoxDBMegszunesDatuma
        {
            get { return InputDateMegszunesDatuma.GetTextBoxDB; }
        }

        public TextBoxDB TextBoxDBMegsz_HatKelte
        {
            get { return InputDateMegsz_HatKelte.GetTextBoxDB; }
        }

        public TextBoxDB TextBoxDBMegszOkKor
        {
            get { return InputDateMegszOkKor.GetTextBoxDB; }
        }

        public TextBoxDB TextBoxDBMegsz_HatJogero
        {
            get { return InputDateMegsz_HatJogero.GetTextBoxDB; }
        }

        /// <summary>
        /// PtellVisible stores the permission result under this ViewState key as the text "True" or
        /// "False". Because ViewState travels with the page, the database lookup runs only while
        /// the entry is absent. Removing the entry forces the next call to query again.
        /// </summary>
        public static readonly string PTELL_VISIBLE = "Ptell_visible";

        /// <summary>
        /// The result is the code test AND the cached permission. The con parameter may be null, in
        /// which case a connection is opened only for the lookup and only when the permission is
        /// not yet cached.
        /// </summary>
        private bool PtellVisible(SqlConnection con)
        {
            // The flag starts true, so if the parse below throws, the code test counts as passed.
            bool a = true;
            // The code is compared as a string, so the list match needs exact text. For example,
            // "02101" does not match the list and goes to the range test, where it parses to 2101
            // and fails.
            string b = EllatasJogcim1.getEllFormaID();
            // The try covers only the code test. A null, non-numeric or overflowing code that is
            // not in the list, such as "abc" or "99999999999", makes int.Parse throw, and the
            // empty catch leaves a at true.
            try
            {
                // Because && binds tighter than ||, the range check is one operand of the ||. A
                // list hit short-circuits it, so int.Parse is never called for listed codes.
                // Otherwise the value must be 5000 to 5999 inclusive: "5000" gives true, while
                // "4999", "6000" and "2300" give false.
                if (new string[] { "2101", "2104", "2117", "2210", "2103", "2201", "2102", "2222", "2116", "2221", "1101", "1201", "2200", "17001", "17002", "2211" }.Contains(b) || (int.Parse(b) > 4999) && (int.Parse(b) < 6000))
                {
                    a = true;
                }
                else
                {
                    a = false;
                }
            }
            catch (Exception)
            {
            }
            // Only the permission half is cached. The code test above is recomputed on every call,
            // so a change to the EllatasJogcim1 selection takes effect on the next call while the
            // permission stays fixed.
            if (this.ViewState[PTELL_VISIBLE] == null)
            {
                // With no caller connection, a new SqlConnection is built from the
                // Fuggvenyek.ConnS_Func_Ret() string. The using block disposes it right after the
                // lookup, so it never outlives this call.
                if (con == null)
                {
                    using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        // A newly constructed SqlConnection starts in the Closed state, so this
                        // guard always opens the connection created just above.
                        if (!conn.State.Equals(System.Data.ConnectionState.Open))
                            conn.Open();
                        // The || evaluates isPtellInterfacePermission first, so the database
                        // lookup runs even when the user is an admin. The combined result is saved
                        // as text and read on later postbacks instead of querying again.
                        this.ViewState[PTELL_VISIBLE] = (SPECIAL.PtellData.isPtellInterfacePermission(conn, MyMasterPage.getUser(), this.Page) || MyMasterPage.IsAdmin).ToString();
                    }
                }
                else
                {
                    // The caller's connection is passed through unchanged. This method neither
                    // opens nor closes it, so its state and lifetime remain the caller's
                    // responsibility.
                    this.ViewState[PTELL_VISIBLE] = (SPECIAL.PtellData.isPtellInterfacePermission(con, MyMasterPage.getUser(), this.Page) || MyMasterPage.IsAdmin).ToString();
                }
            }
            // Convert.ToBoolean parses the stored "True" or "False" text. The & is the
            // non-short-circuit boolean AND, and both sides are already computed. For example, a
            // stored "True" with code "2300" returns false, and a stored "False" with code "2101"
            // also returns false.
            return Convert.ToBoolean(this.ViewState[PTELL_VISIBLE].ToString()) & a;
        }
    }
}
