/*
 * Declares the control fields of an ASP.NET Web Forms page and, in Page_Init, decides what
 * PanelJogcimek holds before view state is loaded. On the first request the panel is emptied and
 * the session entry under JarasEgyszUtalas.SESSION_REGISTRATION_DATA is set to null. On a later
 * postback that did not come from ButtonDatumAlkalmaz, the panel is emptied and refilled through
 * insertControl. That refill happens only when ServerVariables.Store returns a List<Control> for
 * this page and the current module id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using kozszolgalati.Classes;
using kozszolgalati.pages.WinIKSZ_Penzugy;
using System.Linq.Expressions;
using static kozszolgalati.Classes.ServerVariables;
using Fuggvenyek;
using AjaxControlToolkit;
using HiddenItem = System.Tuple<System.Collections.Generic.List<System.Xml.Linq.XElement>, System.Collections.Generic.List<kozszolgalati.pages.UserControls.Popup>, System.Collections.Generic.Dictionary<object, object>, int>;

namespace kozszolgalati.pages.WinIKSZ_Szoc.Listazas
{
    public partial class ListakJaras : System.Web.UI.Page
    {

        /// <summary>
        /// Private reference typed as the Szoc.WinIKSZ master page. Page_Init neither reads nor
        /// sets it.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Private reference typed as the WinIKSZ_Szoc MasterControl user control. Like
        /// MyMasterPage, it is not touched in Page_Init.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        /// <summary>
        /// ASP.NET fills each protected field from here down with the markup control whose ID
        /// equals the field name. Renaming a field or its markup ID without the other breaks that
        /// link, and the field is no longer bound to the markup control. The SqlDataSource fields
        /// run their configured queries when a bound control asks them for data.
        /// </summary>
        protected global::System.Web.UI.WebControls.SqlDataSource dsEllforma;
        protected global::System.Web.UI.WebControls.SqlDataSource dsJogcim;
        protected global::System.Web.UI.HtmlControls.HtmlTable FoTabla;
        protected global::System.Web.UI.WebControls.Label ChangeDatabaseLabel;
        /// <summary>
        /// The ChangeDatabase user control sits beside ChangeDatabaseLabel. Like every field here,
        /// it is only declared, and its behaviour lives in its own class.
        /// </summary>
        protected global::kozszolgalati.pages.UserControls.ChangeDatabase Databases;
        protected global::System.Web.UI.WebControls.Label LabelListaTipus;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListListaTipus;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlListatipus;
        /// <summary>
        /// The GraphicalCheckBox fields come from the BelneDex library, not from System.Web. Their
        /// checked-state members are defined there, so code reading them depends on that library.
        /// </summary>
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxCsakNevsor;
        protected global::System.Web.UI.WebControls.Panel PanelListaTipus;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListEllatasTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListJogcim;
        protected global::System.Web.UI.WebControls.Panel PanelTamogatas;
        protected global::System.Web.UI.WebControls.Label LabelTamogatasok;
        protected global::System.Web.UI.WebControls.Panel PanelTamogatasok;
        /// <summary>
        /// A CheckBoxList allows several items to be ticked at once. Code that reads it has to walk
        /// its Items and test each Selected flag, because SelectedValue only gives the first ticked
        /// item.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListTamogatasok;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlTamogatasok;
        /// <summary>
        /// PanelJogcimek, declared two lines below, is the one container that Page_Init clears and
        /// refills. Any control placed in it from markup does not survive Page_Init on the first
        /// request, and the same happens on any postback where the refill runs.
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonJogcimfeltolt;
        protected global::System.Web.UI.WebControls.Label LabelJogcimek;
        protected global::System.Web.UI.WebControls.Panel PanelJogcimek;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlJogcimek;
        /// <summary>
        /// These four ImageButtons are declared next to the Tamogatasok and Jogcim panels.
        /// ImageButton clicks post back, so each one passes through Page_Init first.
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_TamAll;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_TamNone;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_JogcimAll;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_JogcimNone;
        protected global::System.Web.UI.WebControls.Panel PanelTamAdat;
        protected global::System.Web.UI.WebControls.Label LabelTamadat;
        /// <summary>
        /// DatumValasztoControl, InputDropDown, InputDropDownSimple and the other types under
        /// kozszolgalati.pages.UserControls are user controls with their own code. Page_Init does
        /// not touch any of them.
        /// </summary>
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl EllatasDatumValaszto;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxVanOsszeg;
        protected global::System.Web.UI.WebControls.Label Labelosszegallapot;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListOsszegAllapot;
        /// <summary>
        /// InputDropDownListUtalasTipus is declared as InputDropDownSimple, and
        /// InputDropDownSimpleUgyintezoID is declared as InputDropDown. The field names and types
        /// are crossed, so code using these members must go by the declared type, not the name.
        /// </summary>
        protected global::kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownListUtalasTipus;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownSimpleUgyintezoID;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl HatKelteDatumValaszto;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoFelulVizsgalat;
        protected global::System.Web.UI.WebControls.Label LabelFelulvizsgDontes;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListDontesTipus;
        protected global::System.Web.UI.WebControls.Label LabelDontesOka;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListDontesOka;
        protected global::System.Web.UI.WebControls.Label LabelApolt;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsApolt;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlApolt;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlApoltBrowse;
        protected global::System.Web.UI.WebControls.Label LabelTamAllapot;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTamAllapot;
        protected global::System.Web.UI.WebControls.Label LabelMegszOkaID;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListMegszOkaID;
        /// <summary>
        /// DSMegszOka and DSSzunetOka are declared directly after DropDownListMegszOkaID and
        /// DropDownListSzunetOka.
        /// </summary>
        protected global::System.Web.UI.WebControls.SqlDataSource DSMegszOka;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListSzunetOka;
        protected global::System.Web.UI.WebControls.SqlDataSource DSSzunetOka;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl AllapotDatumValaszto;
        protected global::System.Web.UI.WebControls.Panel PanelFelulvizsg;
        protected global::System.Web.UI.WebControls.Label LabelFelCapt1;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlFellEllatastKap;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlFelFolyDat;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlFelKovfel;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownFelUgyintezoID;
        protected global::System.Web.UI.WebControls.Label LabelFelCapt2;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlFelDate;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownFelVegzo;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllenorizte;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownFelHatTip;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownFelDontTip;
        protected global::System.Web.UI.WebControls.Panel PanelTranzakcio;
        protected global::System.Web.UI.WebControls.Label LabelTranzakcioEllatasCaption;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlTranzakcioPugyesed;
        protected global::System.Web.UI.WebControls.Label LabelTranzakcioUtalastip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListTranzakcioUtalastip;
        protected global::System.Web.UI.WebControls.Label LabelTranzakcioUgyiratszam;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTranzakcioUgyiratszam;
        protected global::System.Web.UI.WebControls.Label LabelTranzakcioCaption;
        protected global::System.Web.UI.WebControls.Label LabelTranzakcioSzam;
        /// <summary>
        /// The FilteredTextBoxExtender fields are AjaxControlToolkit extenders that limit which
        /// characters can be typed into their target text box. The limit acts only in the browser,
        /// so text posted to the server is not limited by it.
        /// </summary>
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderTranzakcioSzam;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTranzakcioSzam;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlTranzakcioTerhelesDatum;
        protected global::System.Web.UI.WebControls.Panel PanelKerelem;
        /// <summary>
        /// TableKerelem is an HtmlTable from System.Web.UI.HtmlControls rather than a WebControls
        /// table. It is built from a plain table tag that carries runat=server.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlTable TableKerelem;
        protected global::System.Web.UI.WebControls.Label LabelKerelem;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl KerelemDatumValaszto;
        protected global::System.Web.UI.WebControls.Label LabelKerelemAllapot;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListKerelemAllapot;
        /// <summary>
        /// Two drop-down lists, DropDownListKerelemAllapot and DropDownListKerelemAllapotGy, are
        /// declared side by side. They are separate controls, each with its own selection.
        /// </summary>
        protected global::System.Web.UI.WebControls.DropDownList DropDownListKerelemAllapotGy;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlAllapot;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownCselekmenyID;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownUgyintezo;
        protected global::System.Web.UI.WebControls.Panel PanelUgyfel;
        protected global::System.Web.UI.WebControls.Label LabelUgyfelAdatok;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl SzulIdoDatumValaszto;
        protected global::System.Web.UI.WebControls.Label LabelNeme;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListNeme;
        protected global::System.Web.UI.WebControls.Label LabelUtca;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderUtca;
        protected global::System.Web.UI.WebControls.TextBox TextBoxUtca;
        protected global::System.Web.UI.WebControls.Label LabelJelleg;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderJelleg;
        protected global::System.Web.UI.WebControls.TextBox TextBoxJelleg;
        protected global::System.Web.UI.WebControls.Label LabelUgyfel;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderUgyfel;
        protected global::System.Web.UI.WebControls.TextBox TextBoxUgyfel;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxHajlektalan;
        protected global::System.Web.UI.WebControls.Panel PanelApolasi;
        protected global::System.Web.UI.WebControls.Label LabelApolas;
        protected global::System.Web.UI.WebControls.Label LabelApolasiTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListApolasiTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListApoloKor;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListApoltKor;
        protected global::System.Web.UI.WebControls.Label LblApoltrokonikapcsolat;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListRokoniKapcsolat;
        protected global::System.Web.UI.WebControls.Label LabelAdatDate;
        /// <summary>
        /// A CompareValidator is a standard ASP.NET validator that checks in the browser and again
        /// on the server when validation runs. The ValidatorCalloutExtender only changes how its
        /// message is shown. The CalendarExtender gives a pop-up date picker, and TextAdatDate is
        /// declared right after them.
        /// </summary>
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorAdatDate;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderSzulIdoAdatDate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderAdatDate;
        protected global::System.Web.UI.WebControls.TextBox TextAdatDate;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxRokoniAg;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKoronkent;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxTelepulesenkent;
        protected global::System.Web.UI.WebControls.Label LabelApoloStatusz;
        protected global::System.Web.UI.WebControls.Panel PanelGyod;
        protected global::System.Web.UI.WebControls.Label LabelGyod;
        protected global::System.Web.UI.WebControls.Label LabelGyodTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListGyodTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListGondozoKor;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListGondozottKor;
        protected global::System.Web.UI.WebControls.Label LblGyodRokonikapcsolat;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListGyodRokoniKapcsolat;
        protected global::System.Web.UI.WebControls.Label LabelGyodAdatDate;
        /// <summary>
        /// The same validator, callout and calendar group is repeated for TextGyodAdatDate. Its
        /// callout field is the generically named ValidatorCalloutExtender1.
        /// </summary>
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorGyodAdatDate;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderGyodAdatDate;
        protected global::System.Web.UI.WebControls.TextBox TextGyodAdatDate;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxRokoniAgGyod;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxKoronkentGyod;
        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxTelepulesenkentGyod;
        protected global::System.Web.UI.WebControls.Label LabelGondozoStatusz;
        protected global::System.Web.UI.WebControls.Panel PanelSikertelenFiz;
        protected global::System.Web.UI.WebControls.Label LabelCaptionSikertelenKif;
        protected global::System.Web.UI.WebControls.Label LabelKezeltek;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListKezeltek;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlJovairas;
        protected global::System.Web.UI.WebControls.Label LabelUtalasTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListUtalasTip;
        protected global::System.Web.UI.WebControls.Label LabelTargetPerson;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderTargetPerson;
        protected global::System.Web.UI.WebControls.TextBox TextBoxTargetPerson;
        protected global::System.Web.UI.WebControls.Label LabelClient;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderClient;
        protected global::System.Web.UI.WebControls.TextBox TextBoxClient;
        protected global::System.Web.UI.WebControls.Panel PanelSzunetelesek;
        protected global::System.Web.UI.WebControls.Label LabelSzuneteltekCaption;
        /// <summary>
        /// CBLTablak is a second CheckBoxList, inside PanelSzunetelesek, and it is read the same
        /// way as CheckBoxListTamogatasok.
        /// </summary>
        protected global::System.Web.UI.WebControls.CheckBoxList CBLTablak;
        /// <summary>
        /// InputShortDateLevonasKezdete is the only InputShortDate field. The other date inputs on
        /// the page use DatumValasztoControl.
        /// </summary>
        protected global::kozszolgalati.pages.UserControls.InputShortDate InputShortDateLevonasKezdete;
        protected global::System.Web.UI.WebControls.Panel PanelLevonasok;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlLevEllatastKap;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl DatumValasztoControlLevFolyositas;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownlevUgyintezo;
        protected global::kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleLevonasName;
        protected global::System.Web.UI.WebControls.Panel PanelApoloApolt;
        protected global::System.Web.UI.WebControls.Panel PanelApoloSzemely;
        protected global::System.Web.UI.WebControls.Label LabelApoloAdat;
        protected global::System.Web.UI.WebControls.Label LabelUgyfelNev;
        /// <summary>
        /// The BelneDex TextBoxInPairs fields stand beside kozszolgalati BrowseButton fields. There
        /// is one pair for ApoloAdat and ApoloUgyfelCim, and one for ApoltAdat and ApoltUgyfelCim.
        /// </summary>
        protected global::BelneDex.TextBoxInPairs UgyfelAdatTextBoxInPairs;
        protected global::kozszolgalati.pages.UserControls.BrowseButton ApoloAdatBrowseButton;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl ApoloUgyfelDatumValaszto;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListApoloNeme;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextApoloMinKor;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextApoloMaxKor;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextTajszam;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::BelneDex.TextBoxInPairs ApoloUgyfelCimTextBoxInPairs;
        protected global::kozszolgalati.pages.UserControls.BrowseButton ApoloUgyfelCimBrowseButton;
        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownRokoniAg;
        protected global::System.Web.UI.WebControls.Panel PanelApoltSzemely;
        protected global::System.Web.UI.WebControls.Label LabelApoltAdat;
        protected global::System.Web.UI.WebControls.Label ApoltUgyfelLabel;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsApoltUgyfel;
        protected global::kozszolgalati.pages.UserControls.BrowseButton ApoltAdatBrowseButton;
        protected global::kozszolgalati.pages.UserControls.DatumValasztoControl ApoltUgyfelDatumValaszto;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListApoltNeme;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextApoltMinKor;
        protected global::kozszolgalati.pages.UserControls.InputText InputTextApoltMaxKor;
        protected global::kozszolgalati.pages.UserControls.InputText ApoltUgyfelTajszam;
        protected global::System.Web.UI.WebControls.Label ApoltUgyfelCimLabel;
        protected global::BelneDex.TextBoxInPairs ApoltUgyfelCimTextBoxInPairs;
        protected global::kozszolgalati.pages.UserControls.BrowseButton ApoltUgyfelCimBrowseButton;
        /// <summary>
        /// The four Popup user controls share their type with the Popup list in the HiddenItem
        /// tuple alias declared among the using directives.
        /// </summary>
        protected global::kozszolgalati.pages.UserControls.Popup PopupApoloUgyfel;
        protected global::kozszolgalati.pages.UserControls.Popup PopupApoltUgyfel;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUtcaApolo;
        protected global::kozszolgalati.pages.UserControls.Popup PopupUtcaApolt;
        protected global::System.Web.UI.WebControls.Label LabelAllTip;
        protected global::System.Web.UI.WebControls.DropDownList DropDownListAllTip;
        protected global::System.Web.UI.WebControls.HyperLink hyl;
        /// <summary>
        /// Btn_Nyomtat and ImageButtonTablazat are ImageButtons with their own labels. Like every
        /// ImageButton here, a click posts back and passes through Page_Init before any click
        /// handler runs.
        /// </summary>
        protected global::System.Web.UI.WebControls.ImageButton Btn_Nyomtat;
        protected global::System.Web.UI.WebControls.Label LabelBtn_Nyomtat;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlLista;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonTablazat;
        protected global::System.Web.UI.WebControls.Label LabelTablazat;

        /// <summary>
        /// Runs in the Init stage, before view state and posted form values are applied to
        /// controls. Dynamically added controls must be present at that point to get their state
        /// back, which is why the panel rebuild happens here and not in Page_Load.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // The id returned here is used only in the else-if test below. A null id, such as when
            // no posting control is found, counts as "not ButtonDatumAlkalmaz", so the rebuild can
            // still run.
            string wbcid = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);
            // The first request takes this branch whatever wbcid holds, because the id is only
            // checked on postbacks.
            if (!IsPostBack)
            {
                // On the first request the panel starts with no child controls, including any that
                // were declared for it in markup.
                PanelJogcimek.Controls.Clear();
                // Setting the entry to null removes any value stored under that key earlier in the
                // same session, so the page does not start with it.
                Session[JarasEgyszUtalas.SESSION_REGISTRATION_DATA] = null;
            }
            else if (wbcid == null || !wbcid.Equals("ButtonDatumAlkalmaz"))
            {
                // string.Equals compares ordinally and is case-sensitive, so only the exact id
                // ButtonDatumAlkalmaz skips this block. For example, buttondatumalkalmaz would
                // still trigger the rebuild. The store is asked for a List<Control> for this page,
                // an empty key and the module id from WebIKSZ.getModulIDStat() turned into a
                // string. A null result skips the rebuild and leaves PanelJogcimek as the markup
                // created it on this request.
                if (kozszolgalati.Classes.ServerVariables.Store.getLocalParams<List<Control>>(Page, "", WebIKSZ.getModulIDStat().ToString()) != null)
                {
                    // Clearing first makes whatever insertControl puts in the panel its only
                    // content. Otherwise that content would sit next to any children the panel got
                    // from markup on this request.
                    PanelJogcimek.Controls.Clear();

                    // insertControl is called with the page, null and PanelJogcimek. Because this
                    // runs during Init, the controls it adds exist before view state and postback
                    // data are loaded, so any values posted for them can be restored.
                    insertControl(Page, null, PanelJogcimek);
                }
            }
        }
    }
}
