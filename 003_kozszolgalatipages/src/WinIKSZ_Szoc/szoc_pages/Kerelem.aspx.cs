/*
 * Holds the server-side control references for a web form page that edits a record, plus a few
 * helpers that read those controls. Two properties pick the active calculation controls: when
 * SzamolFhtControlUpdate.Kotelezo is 1 they return the FHT pair, otherwise the LFT pair.
 * PtellVisible decides whether the Ptell section may show by combining three things: a check on
 * the code from EllatasJogcim1, the selected value of DropDownListAllapot, and a user permission
 * that is read from the database once and then kept in ViewState under PTELL_VISIBLE.
 * IsAdosagRendezesi flags two specific codes from the same EllatasJogcim1 control.
 */
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    /// Created: 2011.08.30.
    /// Kerelem szerkesztésére szolgáló felület
    public partial class Kerelem : System.Web.UI.Page
    {
        #region Master változók
        /// Master objektum
        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;

        /// Master control objektum
        MasterControl MyMasterControl;
        #endregion

        /// <summary>
        /// Connection stringhez szükséges típust tárolja
        /// </summary>
        string adatbazis_tipusa;

        /// A modul azonosítója
        string ModulID;

        /// <summary>
        /// Being static, this one value is shared by every request and every user of the page in
        /// the application domain, not kept per page instance.
        /// </summary>
        private static bool Rontott;

        /// Protected változók
        protected Panel PanelKodtarak;
        protected Label LabelAllapotFeltetel;
        protected DropDownList DropDownListAllapotFeltetel;
        protected Label LabelEljarasIdotartama;
        protected DropDownList DropDownListEljarasIdotartama;
        protected GraphicalCheckBox GraphicalCheckBoxKerelem;
        protected Label LabelTamogatas;
        protected DropDownList DropDownListTamogatas;
        protected InputPairsButton InputPairsButtonKepviseloKeres;
        protected GraphicalCheckBox GraphicalCheckBoxOnlyread;
        protected GraphicalCheckBox GraphicalCheckBoxCsakRontott;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource quMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected SqlDataSource dsElutasitasOka;
        protected Panel PanelAdatok;
        protected System.Web.UI.HtmlControls.HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected Label LabelCaptionCaptionKerelem;
        protected InputDropDown InputDropDownEljMegindMod;
        protected InputDate InputDateBeadasDatuma;
        protected InputText InputTextUgyiratszam;
        protected InputDate InputDateFuggoHatKelte;
        protected ImageButton ImageButtonDateCopy;
        protected InputDate InputDateFuggoHatVege;
        protected BreakLine Breakline1;
        protected Label LabelKerelmezoID;
        protected TextBoxInPairs TextBoxInPairsKerelmezoID;
        protected BrowseButton BrowseButtonKerelmezo;
        protected InputDropDown InputDropDownKiegPenzEllat;
        protected Label LabelJogiSzemelyID;
        protected TextBoxInPairs TextBoxInPairsJogiSzemelyID;
        protected BrowseButton BrowseButtonJogiSzemely;
        protected Label LabelUgyintezoID;
        protected RequiredFieldValidator RequiredFieldValidatorUgyintezoID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyintezoID;
        protected TextBoxInPairs TextBoxInPairsUgyintezoID;
        protected BrowseButton BrowseButtonUgyintezo;
        protected BreakLine Breakline3;
        protected Label LabelAllapot;
        protected RequiredFieldValidator RFVAllapot;
        protected AjaxControlToolkit.ValidatorCalloutExtender VCEAllapot;
        /// <summary>
        /// PtellVisible reads this list: it requires a real selection (index above 0) whose value
        /// is exactly "N".
        /// </summary>
        protected DropDownListDB DropDownListAllapot;
        protected InputDate InputDateSzunetelKezd;
        protected InputDate InputDateAllapotDatum;
        protected InputDropDownSimple InputDropDownEljarasiCselekmenyID;
        protected BreakLine Breakline2;
        protected InputTextSimple InputTextSimpleEllatasAzon;
        protected InputTextSimple InputTextSimpleElbirAzon;
        protected Literal LiteralPtlNewRow;
        protected kozszolgalati.pages.UserControls.SpecialControls.PtellData PtellDataBAsic;
        protected Literal LiteralDivElutBegin;
        protected Label LabelCaptionElutasitas;
        protected InputTextSimple InputTextSimpleElutIktatoSzam;
        protected InputDate InputDateKelte;
        protected InputDate InputDateJogeroreEmelkedesDatuma;
        protected GraphicalCheckBox GraphicalCheckBoxFellebbezett;
        protected Label LabelElutOkaID;
        protected RequiredFieldValidator RequiredFieldValidatorElutOkaID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderElutOkaID;
        protected DropDownList DropDownListElutOkaID;
        protected BrowseButton BrowseButtonElutOka;
        protected BreakLine Breakline5;
        protected InputDate InputDateKikuldDatuma;
        protected InputDate InputDateAtvetelDatuma;
        protected BreakLine Breakline6;
        protected Label LabelTertiMegj;
        protected TextBox TextBoxTertimegjegy;
        protected Literal LiteralDivElutEnd;
        protected Label LabelUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorUgyfelID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUgyfelID;
        protected RequiredFieldValidator RequiredFieldValidatorPopupUgyfelID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderPopupUgyfelID;
        protected TextBoxInPairs TextBoxInPairsUgyfelID;
        protected BrowseButton BrowseButtonUgyfel;
        protected Label LabelSzulIdo;
        protected TextBoxInPairs TextBoxInPairsSzulIdo;
        protected InputDropDown InputDropDownIgenyloMagaJogosult;
        protected InputDropDown InputDropDownIgenyloGyam;
        protected Label LabelAdoszam;
        protected RequiredFieldValidator RequiredFieldValidatorAdoszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderAdoszam;
        protected TextBoxDB TextBoxDBAdoszam;
        protected Panel PanelButtonPlus;
        protected ImageButton OsszegFelad;
        protected Label OsszegFeladLabel;
        protected Label LabelHatralek;
        protected Label Label1;
        /// <summary>
        /// Its getEllFormaID result is the code that both PtellVisible and IsAdosagRendezesi test.
        /// </summary>
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected InputText InputRovidOkID;
        protected InputDropDown InputDropDownJogallas;
        protected Label LabelCsaladAdatai;
        protected Label LabelHaztartasAdatai;
        protected GraphicalCheckBox CheckBoxFiatalGyermek;
        protected Label LabelFiatalGyermekek;
        protected GraphicalCheckBox CheckBoxTanulo;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple DropDownListDBIskola;
        protected kozszolgalati.pages.UserControls.InputDate JogviszonyKezdete;
        protected kozszolgalati.pages.UserControls.InputDate JogviszonyVege;
        protected InputText InputTextRendszPenzEll;
        /// <summary>
        /// The text box of this control is the amount box that AktualOsszegTextBox returns whenever
        /// SzamolFhtControlUpdate.Kotelezo is not 1.
        /// </summary>
        protected InputText InputTextOsszeg;
        protected BrowseControl BrowseControlPenzOsszeg;
        protected MessageControl MessageControl1;
        protected TextBoxDB TextBoxDBPenznem;
        protected TextBoxDB TextBoxDBEgyfojovPenznemID;
        protected RequiredFieldValidator RequiredFieldValidatorEgyFoJovControl;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEgyFoJovControl;
        protected kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl EgyFoJovControlKerel;
        /// <summary>
        /// Its Kotelezo value is the switch both Aktual properties use: 1 selects the FHT controls,
        /// and any other value selects the LFT ones.
        /// </summary>
        protected SzamolFhtControl SzamolFhtControlUpdate;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected ImageButton ImageButtonBeilleszt;
        protected MessageControl MessageControlJovSav;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivControlSzamolFHTBrowse;
        /// <summary>
        /// Returned by AktualSzamoloBrowseControl when Kotelezo is 1.
        /// </summary>
        protected BrowseControl BrowseControlSzamolBrowse;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivControlSzamolLFTBrowse;
        /// <summary>
        /// Returned by AktualSzamoloBrowseControl for every Kotelezo value other than 1.
        /// </summary>
        protected BrowseControl BrowseControlSzamolLFTBrowse;
        protected InputDropDown InputDropDownKifizetesTipusa;
        protected Label LabelSzamlaszam;
        protected TextBoxDB TextBoxDBSzamlaszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender Szamlaszam_FilteredTextBoxExtender_Szla1;
        protected TextBoxDB TextBoxDBSzla1;
        protected System.Web.UI.WebControls.Label SzamlaszamKot1;
        protected AjaxControlToolkit.FilteredTextBoxExtender Szamlaszam_FilteredTextBoxExtender_Szla2;
        protected TextBoxDB TextBoxDBSzla2;
        protected System.Web.UI.WebControls.Label SzamlaszamKot2;
        protected AjaxControlToolkit.FilteredTextBoxExtender Szamlaszam_FilteredTextBoxExtender_Szla3;
        protected TextBoxDB TextBoxDBSzla3;
        protected kozszolgalati.pages.UserControls.InputDate InputDateAllaskerKimeritese;
        protected MessageControl MessageControlSzamol;
        protected BreakLine BreaklineAdossagRendezes;
        protected AdossagRendezes AdossagRendezesMain;
        protected Literal LiteralDivApoltBegin;
        protected BreakLine Breakline4;
        protected Label LabelApolt_ID;
        protected RequiredFieldValidator RequiredFieldValidatorApolt_ID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderApolt_ID;
        protected TextBoxInPairs TextBoxInPairsApolt_ID;
        protected BrowseButton BrowseButtonApolt;
        protected Label LabelApoltSzulido;
        protected TextBoxInPairs TextBoxInPairsApoltSzulido;
        protected InputDropDownSimple InputDropDownRokoniAgID;
        protected BrowseButton BrowseButtonRokoniAg;
        protected HtmlGenericControl Div3;
        protected ImageButton iBtnUgyfelTorzslap;
        protected LinkButton lbUgyfelTorzslap;
        protected Literal LiteralDivApoltEnd;
        protected Literal LiteralDivGondozBegin;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline7;
        protected Label LabelGondoz1_ID;
        protected RequiredFieldValidator RequiredFieldValidatorGondoz1_ID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderGondoz1_ID;
        protected TextBoxInPairs TextBoxInPairsGondoz1_ID;
        protected BrowseButton BrowseButtonGondoz1;
        protected Label LabelGondozSzulido1;
        protected TextBoxInPairs TextBoxInPairsGondozSzulido1;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAg1ID;
        protected BrowseButton BrowseButtonRokoniAg1;
        protected HtmlGenericControl DivTorzslap1;
        protected ImageButton iBtnUgyfelTorzslap1;
        protected LinkButton lbUgyfelTorzslap1;
        protected Literal LiteralDivGondozEnd;
        protected Literal LiteralDivGondozTobbBegin;
        protected BreakLine Breakline8;
        protected Label LabelGondoz2_ID;
        protected RequiredFieldValidator RequiredFieldValidatorGondoz2_ID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderGondoz2_ID;
        protected TextBoxInPairs TextBoxInPairsGondoz2_ID;
        protected BrowseButton BrowseButtonGondoz2;
        protected Label LabelGondozSzulido2;
        protected TextBoxInPairs TextBoxInPairsGondozSzulido2;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAg2ID;
        protected BrowseButton BrowseButtonRokoniAg2;
        protected HtmlGenericControl DivTorzslap2;
        protected ImageButton iBtnUgyfelTorzslap2;
        protected LinkButton lbUgyfelTorzslap2;
        protected BreakLine Breakline9;
        protected Label LabelGondoz3_ID;
        protected RequiredFieldValidator RequiredFieldValidatorGondoz3_ID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderGondoz3_ID;
        protected TextBoxInPairs TextBoxInPairsGondoz3_ID;
        protected BrowseButton BrowseButtonGondoz3;
        protected Label LabelGondozSzulido3;
        protected TextBoxInPairs TextBoxInPairsGondozSzulido3;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownRokoniAg3ID;
        protected BrowseButton BrowseButtonRokoniAg3;
        protected HtmlGenericControl DivTorzslap3;
        protected ImageButton iBtnUgyfelTorzslap3;
        protected LinkButton lbUgyfelTorzslap3;
        protected Literal LiteralDivGondozTobbEnd;
        protected FokaControl FokaTamogatas;
        protected KorlevelControl MyKorlevelControl;
        protected Label LabelCaptionCommit;
        protected TextBox TextBoxMegjegyzes;
        protected TextBoxDB TextBoxDBRogzitoIDA;
        protected TextBoxDB TextBoxDBModulID;
        protected GraphicalCheckBox GraphicalCheckBoxKerHatBizt;
        protected kozszolgalati.pages.UserControls.InputDate InputDateModifyDate;
        protected Label lblModifyUserID;
        protected TextBoxInPairs TextBoxInPairsModifyUserID;
        protected Label LabelCaptionRontott;
        protected BreakLine Breakline10;
        protected GraphicalCheckBox GraphicalCheckBoxRontott;
        protected GOHome GOHomeBasic;
        protected kozszolgalati.pages.UserControls.Popup PopupKerelmezo;
        protected kozszolgalati.pages.UserControls.Popup PopupUgyfel;
        protected kozszolgalati.pages.UserControls.Popup PopupApolt;
        protected kozszolgalati.pages.UserControls.Popup PopupJogiSzemely;
        protected kozszolgalati.pages.UserControls.Popup PopupUgyintezo;
        protected kozszolgalati.pages.UserControls.Popup PopupElutOka;
        protected kozszolgalati.pages.UserControls.Popup PopupAPDRokoniAg;
        protected kozszolgalati.pages.UserControls.Popup PopupGYODRokoniAg;
        protected kozszolgalati.pages.UserControls.Popup PopupGYODRokoniAg2;
        protected kozszolgalati.pages.UserControls.Popup PopupGYODRokoniAg3;
        protected kozszolgalati.pages.UserControls.Popup PopupEllatasJogcim;
        protected kozszolgalati.pages.UserControls.Popup PopupHitelezo;
        protected kozszolgalati.pages.UserControls.Popup PopupGondoz1;
        protected kozszolgalati.pages.UserControls.Popup PopupGondoz2;
        protected kozszolgalati.pages.UserControls.Popup PopupGondoz3;
        protected UpdatePanel UpdatePanel1;
        protected kozszolgalati.pages.UserControls.SpecialControls.PtellInfo PtellInfoBasic;
        protected kozszolgalati.pages.UserControls.SpecialControls.FokaInfo MyFokaInfo;
        protected kozszolgalati.pages.UserControls.Popup PopupKepviseloKeres;

        /// <summary>
        /// Lets the rest of the page work with "the current calculation browser" without repeating
        /// the FHT/LFT test. The choice is made again on each read, so it follows Kotelezo as it
        /// stands at the moment of access.
        /// </summary>
        private BrowseControl AktualSzamoloBrowseControl
        {
            get
            {
                // Only the exact value 1 counts as FHT. A value of 0, 2 or any other number falls
                // through to LFT.
                if (SzamolFhtControlUpdate.Kotelezo == 1) //FHT
                    return BrowseControlSzamolBrowse;
                else                //LFT
                    return BrowseControlSzamolLFTBrowse;
            }
        }

        /// <summary>
        /// Counterpart of AktualSzamoloBrowseControl for the amount field. Both properties use the
        /// same test, so callers get a browse control and an amount box from the same branch.
        /// </summary>
        private TextBoxDB AktualOsszegTextBox {
            get { 
                // Uses the same Kotelezo == 1 test as AktualSzamoloBrowseControl. If one test is
                // changed, the other must change with it, or the browse control and the amount box
                // could come from different branches.
                if (SzamolFhtControlUpdate.Kotelezo == 1) //FHT
                    return SzamolFhtControlUpdate.GetTextBoxDB;
                else                //LFT
                    return InputTextOsszeg.GetTextBoxDB;
            }
        }

        /// Szocpol4, SzocApp6: 2101, 2104, 2117, 2210, 2103, 2201, 2102, 2222, 2116, 2221, 1101, 2200, 1201, 17001, 17002
        private bool PtellVisible(SqlConnection con)
        {
            // This starting value never reaches the return, because the try assigns ret or the
            // catch sets it to false.
            bool ret = true;
            // The code is read outside the try, so an exception thrown by getEllFormaID itself is
            // not turned into false here.
            String ellForm = EllatasJogcim1.getEllFormaID();
            try
            {
                // The code passes if it is in the list, or if it parses to a number from 5000 to
                // 5999. The state must also be "N" with index above 0. Example: "2101" matches the
                // list, so nothing is parsed. "5033" misses the list, parses to 5033 and is in
                // range. "abc" or null makes int.Parse throw, and the catch gives false.
                ret = (new String[] { "2101", "2104", "2117", "2210", "2103", "2201", "2102", "2222", "2116", "2221", "1101", "1201", "2200", "17001", "17002", "2211", EllformaConst.IDS_TUZIFA, EllformaConst.IDS_KOZTEM }.Contains(ellForm)
                    || ((int.Parse(ellForm) > 4999) && (int.Parse(ellForm) < 6000)))
                    && (DropDownListAllapot.SelectedIndex > 0 && DropDownListAllapot.SelectedValue.Equals("N"));
            }
            catch (Exception ex)
            { ret = false; }



            // ViewState survives postbacks of the same page, so the permission lookup runs on the
            // first call only. Later calls and postbacks reuse the stored "True"/"False" string
            // without touching the database.
            if (ViewState[PTELL_VISIBLE] == null)
            {
                // With no connection supplied, a connection is created and disposed locally. A
                // caller that already has one can pass it to avoid a second connection.
                if (con == null)
                {
                    using (SqlConnection dbcon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        // A freshly constructed SqlConnection starts closed, so in practice this
                        // branch always opens it before the permission query.
                        if (!dbcon.State.Equals(ConnectionState.Open))
                        {
                            dbcon.Open();
                        }
                        // The value is stored as a bool's string form, which the Convert.ToBoolean
                        // call at the end parses back. An admin user gets true even without the
                        // specific permission.
                        ViewState[PTELL_VISIBLE] = (PtellData.isPtellInterfacePermission(dbcon, MyMasterPage.getUser(), this.Page ) || MyMasterPage.IsAdmin).ToString();
                    }
                }
                else
                {
                    // The caller's connection is used as given; this method neither opens nor
                    // disposes it.
                    ViewState[PTELL_VISIBLE] = (PtellData.isPtellInterfacePermission(con, MyMasterPage.getUser(), this.Page) || MyMasterPage.IsAdmin).ToString();
                }
            }
            // Both parts must hold. Example: an admin (cached "True") with a state other than "N"
            // gets false. A matching code and state without permission also gets false.
            return Convert.ToBoolean(ViewState[PTELL_VISIBLE].ToString()) && ret;

        }

        /// <summary>
        /// Instance field: it starts as true on every request, because a new page object is created
        /// each time.
        /// </summary>
        private bool modosithatoak = true;
        /// <summary>
        /// Static, so a value written here is visible to all requests and users at once rather than
        /// to one page instance.
        /// </summary>
        public static string SzamoloEllform;

        /// <summary>
        /// True only when the current code is "5033" or "5035". Both also fall inside the 5000–5999
        /// range that PtellVisible accepts.
        /// </summary>
        private bool IsAdosagRendezesi
        {
            get
            {
                // Contains on a string array compares exactly, with case and no trimming. A null
                // code matches neither entry and yields false.
                return new String[] { "5033", "5035" }.Contains(EllatasJogcim1.getEllFormaID());
            }
        }
        /// <summary>
        /// The ViewState key under which PtellVisible caches the permission result. Removing that
        /// ViewState entry forces the database check to run again on the next call.
        /// </summary>
        public static readonly string PTELL_VISIBLE = "Ptell_visible";

    }
}
