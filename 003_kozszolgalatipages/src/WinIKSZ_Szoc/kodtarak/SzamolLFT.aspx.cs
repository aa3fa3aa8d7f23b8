/*
 * Computes a household's monthly support amount on an ASP.NET page from its members, their incomes
 * and a set of date-bound constants, and saves the inputs so a later visit can restore them.
 * Page_Load reads the caller's parameters from the "SzamolLFT" session entry and loads the
 * household into a session-held DataTable bound to the grid. It then either restores a saved
 * parameter row or fills in defaults and constants, and runs calculateControls. The calculation
 * passes its values through the text boxes: each step parses what the previous step wrote, so the
 * boxes are the shared state and the order of calls matters. The grid's tick boxes feed
 * tagAdatokFrissit, which recounts and recalculates; tempOkes writes the result into session keys,
 * stores the parameters in EllLftParameter and closes the window.
 */
using System; 
using System.Collections; 
using System.Collections.Generic;
using System.Data; 
using System.Linq;
using System.Text;
using System.Web; 
using System.Web.Security; 
using System.Web.UI; 
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Threading;
using System.Globalization;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    /// <summary>
    /// Code-behind page whose control fields are wired by the markup. All number parsing and
    /// formatting here runs under the hu-HU culture set in Page_Init, so a comma is the decimal
    /// separator.
    /// </summary>
    public class SzamolLFT : System.Web.UI.Page
    {
        #region Vezérlők
        protected System.Web.UI.HtmlControls.HtmlHead fej;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        /// <summary>
        /// These two boxes hold the lower and upper payout limits read from EllJogcim for the
        /// caller's JOGCIMID on first load. calculateTamOsszeg falls back to 2500 and 9900000 when
        /// they are empty.
        /// </summary>
        protected BelneDex.TextBoxDB TextBoxDBMinOsszeg;
        protected BelneDex.TextBoxDB TextBoxDBMaxOsszeg;
        protected System.Web.UI.HtmlControls.HtmlGenericControl screen_text;
        protected AjaxControlToolkit.TabContainer TabContainerLftTamogatasok;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.Label LabelCsalOsszJov;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxCsalOsszJov;
        protected BelneDex.TextBoxDB TextBoxDBCsalOsszJov;
        protected System.Web.UI.WebControls.Label LabelEgyuttlakok;
        protected BelneDex.TextBoxDB TextBoxDEgyuttlakok;
        protected System.Web.UI.WebControls.Label LabelFogyEgysJov;
        protected BelneDex.TextBoxDB TextBoxDBFogyEgysJov;
        protected System.Web.UI.WebControls.Label LabelElismertKolt;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderElismertKolt;
        protected BelneDex.TextBoxDB TextBoxDBElismertKolt;
        protected System.Web.UI.WebControls.Label LabelElismertLakMeret;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderElismertLakMeret;
        protected BelneDex.TextBoxDB TextBoxDBElismertLakMeret;
        protected System.Web.UI.WebControls.Label LabelElismertHaviKolt;
        protected BelneDex.TextBoxDB TextBoxDBElismertHaviKolt;
        protected System.Web.UI.WebControls.Label LabelOregsegiNyugdMin;
        protected BelneDex.TextBoxDB TextBoxDBOregsegiNyugdMin;
        protected System.Web.UI.WebControls.Label LabelSzorzo;
        protected BelneDex.TextBoxDB TextBoxDBEgyFoJov;
        protected System.Web.UI.WebControls.Label LabelElismertKoltAlHat;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderElismertKoltAlHatSzaz;
        protected BelneDex.TextBoxDB TextBoxDBElismertKoltAlHatSzaz;
        protected System.Web.UI.WebControls.Label LabelElismertKoltAlHat2;
        protected BelneDex.TextBoxDB TextBoxDBElismertKoltAlHat;
        protected System.Web.UI.WebControls.Label LabelFelsoHatSzaz;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelsoHatSzaz;
        protected BelneDex.TextBoxDB TextBoxDBFelsoHatSzaz;
        protected System.Web.UI.WebControls.Label LabelFelsoHat;
        protected BelneDex.TextBoxDB TextBoxDBFelsoHat;
        protected System.Web.UI.WebControls.Label Label8;
        /// <summary>
        /// SzamMod1 and SzamMod2 wrap the two ways of computing the support rate. setWichSource
        /// colours the one that applies and enables only its inputs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl SzamMod1;
        protected System.Web.UI.WebControls.Label LabelSzorzoName;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSzorzo;
        protected BelneDex.TextBoxDB TextBoxDBSzorzo;
        protected System.Web.UI.WebControls.Label LabelSzorzoSzazJel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl SzamMod2;
        protected System.Web.UI.WebControls.Label LabelTamMertPar1a;
        protected System.Web.UI.WebControls.Label LabelTamMertPar1b;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderTamMertPar1;
        protected BelneDex.TextBoxDB TextBoxDBTamMertPar1;
        protected System.Web.UI.WebControls.Label LabelTamMertPar1c;
        protected System.Web.UI.WebControls.Label LabelTamMertPar1d;
        protected System.Web.UI.WebControls.Label LabelSzamlalo;
        protected System.Web.UI.WebControls.Label LabelNevezo;
        protected System.Web.UI.WebControls.Label LabelTamMertPar2a;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderTamMertPar2;
        protected BelneDex.TextBoxDB TextBoxDBTamMertPar2;
        protected System.Web.UI.WebControls.Label LabelTamMertPar2b;
        protected System.Web.UI.WebControls.Label LabelNagykoruakSzama;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNagykoruakSzama;
        protected BelneDex.TextBoxDB TextBoxDBNagykoruakSzama;
        protected System.Web.UI.WebControls.Label LabelNagykorFogy;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNagykorFogy;
        protected BelneDex.TextBoxDB TextBoxDBNagykorFogy;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxLakasN;
        protected System.Web.UI.WebControls.Label LabelDatum;
        protected BelneDex.TextBoxDB TextBoxDBDatum;
        protected System.Web.UI.WebControls.Label LabelUgyfelNev;
        protected BelneDex.TextBoxDB TextBoxDBUgyfelNev;
        /// <summary>
        /// The client, request and admission ID boxes carry the keys between postbacks. The member
        /// query, the saved-parameter lookup and the save all read them from here.
        /// </summary>
        protected BelneDex.TextBoxDB TextBoxDBUgyfel;
        protected BelneDex.TextBoxDB TextBoxDBKerelem;
        protected BelneDex.TextBoxDB TextBoxDBFelvetel;
        protected System.Web.UI.WebControls.Panel PanelTagok;
        protected System.Web.UI.WebControls.Literal LiteralTagok;
        protected System.Web.UI.WebControls.Label LabelTamogatMert;
        protected BelneDex.TextBoxDB TextBoxDBTamogatMert;
        protected System.Web.UI.WebControls.Label LabelSzamoltOssz;
        protected BelneDex.TextBoxDB TextBoxDBSzamoltOssz;
        protected System.Web.UI.WebControls.Label LabelTamogatasOssz;
        protected BelneDex.TextBoxDB TextBoxDBTamogatasOssz;
        protected System.Web.UI.WebControls.Label LabelJogosult;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegjegyzesbe;
        protected System.Web.UI.WebControls.Label LabelNoHaztartas;
        protected System.Web.UI.WebControls.Literal LiteralMegjegyzes;
        protected System.Web.UI.WebControls.Label LabelKiskoruakSzama;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderKiskoruakSzama;
        protected BelneDex.TextBoxDB TextBoxDBKiskoruakSzama;
        protected System.Web.UI.WebControls.Label LabelKiskorFogy;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderKiskorFogy;
        protected BelneDex.TextBoxDB TextBoxDBKiskorFogy;
        protected System.Web.UI.WebControls.Label LabelGyermeketEgyed;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderGyermeketEgyed;
        protected BelneDex.TextBoxDB TextBoxDBGyermeketEgyed;
        protected System.Web.UI.WebControls.Label LabelFogyEgys;
        protected BelneDex.TextBoxDB TextBoxDBFogyEgys;
        protected System.Web.UI.WebControls.ImageButton ImageButtonBrowse;
        protected System.Web.UI.WebControls.Label LabelCalculate;
        protected System.Web.UI.WebControls.ImageButton ImageButtonOkes;
        protected System.Web.UI.WebControls.Label LblOK;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlErrorOsszeg;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCancel;
        protected System.Web.UI.WebControls.Label LabelCancel;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrint;
        protected System.Web.UI.WebControls.Label LabelPrint;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrintview;
        protected System.Web.UI.WebControls.Label LabelPrintview;
        protected AjaxControlToolkit.TabPanel TabPanel2;
        /// <summary>
        /// On every load its KerelemID and FelvetelID select parameters are set from the session
        /// parameters, and the control itself is stored in session under
        /// TempControlHaztartasLFTDataSource.
        /// </summary>
        protected System.Web.UI.WebControls.SqlDataSource dsLFTEltarol;
        protected System.Web.UI.WebControls.Panel Panel1;
        /// <summary>
        /// Bound to the DataTable kept in session under TempControlHaztartasLFT. tagAdatokFrissit
        /// pairs grid row i with table row i, so the grid must show that table's rows in their
        /// table order.
        /// </summary>
        protected System.Web.UI.WebControls.GridView GridViewTagok;
        protected System.Web.UI.WebControls.ImageButton ImageButtonFuttat;
        protected System.Web.UI.WebControls.Label LabelFuttat;
        protected System.Web.UI.WebControls.ImageButton IMGHaztartFrissit;
        protected System.Web.UI.WebControls.Label LabelFrissit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl print_text;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivGombokPR;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrintInPreView;
        protected System.Web.UI.WebControls.Label LabelPrintInPreView;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivGombokBack;
        protected System.Web.UI.WebControls.ImageButton ImageButtonBack;
        protected System.Web.UI.WebControls.Label LabelBack;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportHeader ReportHeaderOne;
        protected System.Web.UI.WebControls.Label LabelCaptionPrintTitle;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportFooter ReportFooterOne;
        protected System.Web.UI.WebControls.Label lblKalapos;
        #endregion

        #region PAGE KERÉS
        /// <summary>
        /// Returns null when the session entry is missing or is not a Hashtable. Page_Load declares
        /// a local variable of the same name that hides this property, so only the other handlers
        /// read through it.
        /// </summary>
        Hashtable GetParam
        {
            get
            {
                return Session["SzamolLFT"] as Hashtable;
            }
        }

        /// <summary>
        /// Both cultures are set before any parsing happens, so Double.Parse, decimal.Parse and
        /// ToString all use a comma as the decimal separator. Values read back from the database
        /// have dots replaced with commas for this reason.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("hu-HU");
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("hu-HU");
        }

        /// <summary>
        /// Runs the full setup only when the request has no identifiable postback control or the
        /// postback came from RadioButtonListSzamolasiMod. Button postbacks such as calculate or OK
        /// skip it and rely on view state. EddigisMent ends true when no saved row was used, and
        /// only then may the default constants and household counts overwrite the boxes.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // The labels are dimmed on the first request only.
                labelVisible();
            }

            Object session = Session["SzamolLFT"];
            // An empty string means a first load, or a postback without a known source control.
            String postBackControlId = Fuggvenyek.Control_Functions.GetPostBackControlId(this);
            // Starts empty, so the data-source parameters further down still get empty defaults
            // when the session entry is missing.
            Hashtable GetParam = new Hashtable();
            bool EddigisMent = false;

            // The setup needs the session parameters. Without them only the data-source wiring
            // below runs.
            if (session != null &&
                (postBackControlId.Length == 0 || postBackControlId.Equals("RadioButtonListSzamolasiMod")))
            {
                GetParam =(Hashtable)session;
                ImageButtonFuttat.ImageUrl = kozszolgalati.pages.Szoc.WinIKSZ.Img_Save;
                // Zeroes the disability and lone-parent counts and clears the note, the date and
                // the comment tick. The date check further down then refills the date, unless a
                // restored row has supplied one.
                resetControls();
                ((TextBox)TextBoxDBUgyfel).Text = GetParam["ELLATOTT"].ToString();
                ((TextBox)TextBoxDBUgyfelNev).Text = GetParam["ELLATOTT_NAME"].ToString();
                ((TextBox)TextBoxDBKerelem).Text = (GetParam["KERELEMID"]??"").ToString();

                // When the caller passed no request ID, a non-empty request ID kept in the session
                // under KerelemID is used instead.
                if (GetParam["KERELEMID"] == null)
                {
                    if (Session["KerelemID"] != null && Session["KerelemID"].ToString() != "")
                    {
                        ((TextBox)TextBoxDBKerelem).Text = Session["KerelemID"].ToString();
                    }
                }

                ((TextBox)TextBoxDBFelvetel).Text = (GetParam["FELVETELID"] ?? "").ToString();
                // Must run after the ID boxes are filled, because it looks up saved per-member
                // rows by those IDs.
                haztartasTagok(GetParam["ELLATOTT"].ToString());

                string SzamSessionMentett = null;
                // KERELEMBOL only decides whether a client-level saved row is searched for when
                // neither ID is present. Its value is not otherwise used.
                if (GetParam["KERELEMBOL"] != null)
                {
                    SzamSessionMentett = GetParam["KERELEMBOL"].ToString();
                }

                // selectParTable returns true when it restored a row, so EddigisMent is true only
                // when nothing was restored. A request or admission ID searches rows keyed by that
                // ID. KERELEMBOL alone searches the client's standalone rows. With neither, the
                // page starts fresh.
                if (!IsPostBack)
                {
                    //Eddigi paraméterek keresése
                    if (((TextBox)TextBoxDBKerelem).Text.Length > 0 || ((TextBox)TextBoxDBFelvetel).Text.Length > 0)
                    {
                        EddigisMent = !selectParTable();
                    }
                    else if (SzamSessionMentett != null)
                    {
                        EddigisMent = !selectParTable(((TextBox)TextBoxDBUgyfel).Text);
                    }
                    else
                    {
                        EddigisMent = true;
                    }
                }
                else
                {
                    // On a RadioButtonListSzamolasiMod postback the constants are reloaded over
                    // whatever the boxes hold.
                    EddigisMent = true;
                }

                // These three are made visible on every setup pass, first load or radio-button
                // postback alike.
                ImageButtonBrowse.Visible = true;
                TabPanel2.Visible = true;
                LabelCalculate.Visible = true;

                // A date restored from a saved row is kept; otherwise the submission date from the
                // session is used. Later code cuts this text at characters 0–4, 5–7 and 8–10 into
                // year, month and day, so it must be laid out like yyyy.mm.dd or Int32.Parse
                // throws.
                if (((TextBox)TextBoxDBDatum).Text.Length == 0)
                {
                    ((TextBox)TextBoxDBDatum).Text = GetParam["BEADASDATUM"].ToString();
                }

                //Konstansok feltöltése display none-ba
                if (EddigisMent)
                {
                    // The household income is computed only on the first request. On the
                    // radio-button postback the box keeps its current value.
                    if (!IsPostBack)
                    {
                        ((TextBox)TextBoxDBCsalOsszJov).Text = SzamolFHT.osszJov(((TextBox)TextBoxDBDatum).Text, GetParam["ELLATOTT"].ToString());
                    }

                    // Each date-bound constant is looked up for the year, month and day cut from
                    // the date box. An empty result is written as "0", so later Double.Parse calls
                    // on the box still succeed.
                    string DbElismertKoltAlHatSzaz = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_HAVI_KOLT_ALSO,
                                                      new DateTime(Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(0, 4)),
                                                                   Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(5, 2)),
                                                                   Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(8, 2))));
                    ((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text = string.IsNullOrEmpty(DbElismertKoltAlHatSzaz) ? "0" : DbElismertKoltAlHatSzaz;

                    // When the constant is found and the current database name, with webiksz
                    // removed, is exactly "290", the upper-limit percent becomes 350 instead of
                    // the stored constant. An empty constant still gives 0.
                    string DbJozvFelsohat = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_JOV_FELSO,
                                                      new DateTime(Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(0, 4)),
                                                                   Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(5, 2)),
                                                                   Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(8, 2))));
                    ((TextBox)TextBoxDBFelsoHatSzaz).Text = string.IsNullOrEmpty(DbJozvFelsohat) ? "0" : new string[]{"290"}.Contains(Fuggvenyek.getCurrentDatabase().Replace("webiksz","")) ? "350" : DbJozvFelsohat;


                    // This constant is also loaded only when nothing was restored, so a restored
                    // second formula parameter survives.
                    string DbTamMertPar2 = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_TAM_MERT_PAR2,
                                                      new DateTime(Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(0, 4)),
                                                                   Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(5, 2)),
                                                                   Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(8, 2))));
                    ((TextBox)TextBoxDBTamMertPar2).Text = string.IsNullOrEmpty(DbTamMertPar2) ? "0" : DbTamMertPar2;
                }
                
                ((TextBox)TextBoxDBOregsegiNyugdMin).Text = SzamolFHT.nyugdMin(((TextBox)TextBoxDBDatum).Text);
                ((TextBox)TextBoxDBEgyFoJov).Text = (Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBOregsegiNyugdMin).Text)?"0":((TextBox)TextBoxDBOregsegiNyugdMin).Text) / 2).ToString();

                // Unlike the constants above, the first formula parameter is reloaded even when a
                // saved row was restored. The minimum amount and the per-person threshold above
                // are also refreshed from the date every time; the threshold is half the minimum,
                // e.g. 30000 gives 15000.
                string DbTamMertPar1 = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_TAM_MERT_PAR1,
                                                  new DateTime(Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(0, 4)),
                                                               Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(5, 2)),
                                                               Int32.Parse(((TextBox)TextBoxDBDatum).Text.Substring(8, 2))));
                ((TextBox)TextBoxDBTamMertPar1).Text = string.IsNullOrEmpty(DbTamMertPar1) ? "0" : DbTamMertPar1;

                // Household counts come from the household record only on a fresh first load. A
                // restored row keeps its saved counts.
                if (!IsPostBack & EddigisMent)
                {
                    haztartasData(((TextBox)TextBoxDBDatum).Text, GetParam["ELLATOTT"].ToString());                    
                }

                // Passing EddigisMent means a restored row is recalculated without rebuilding the
                // number living together, the consumption units or the flat size, so those saved
                // values stay as they were.
                calculateControls(EddigisMent);
                // Must follow the calculation, because it compares the income per consumption unit
                // that calculateControls has just written.
                setWichSource();
            }

            //A datasourcobat feltöltemy
            dsLFTEltarol.SelectParameters["KerelemID"].DefaultValue = (GetParam["KERELEMID"] ?? "").ToString();
            // Both parameters are empty strings when the session gave no IDs.
            dsLFTEltarol.SelectParameters["FelvetelID"].DefaultValue = (GetParam["FELVETELID"] ?? "").ToString();

            // tempOkes stores the same control under this key again before closing.
            Session["TempControlHaztartasLFTDataSource"] = dsLFTEltarol;
            // The handler is attached in code rather than in markup, so it has to be attached on
            // every request, postbacks included, for the refresh button's click to be raised.
            IMGHaztartFrissit.Click += new ImageClickEventHandler(OnFrissitHaztartas);

            #region Jogcím limitek
            // The settings and the limits are read once; later postbacks keep them through view
            // state.
            if(!IsPostBack)
            {
                try
                {
                    // The using block disposes the connection even when a lookup throws. The catch
                    // below then swallows the error and leaves the boxes as they were.
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

                        ((TextBox)TextBoxDBElismertKolt).Text = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(con, "LFT_Edit_Alap_Helyi_koltseg", 450).ToString();
                        ((TextBox)TextBoxDBSzorzo).Text = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(con, "LFT_Helyi_szorzo", 30).ToString();

                        //Jogcím limitek
                        Object ELLATOTT_JOGCIM = GetParam["JOGCIMID"];

                        // Without JOGCIMID the limit boxes stay empty and calculateTamOsszeg uses
                        // its built-in limits.
                        if (ELLATOTT_JOGCIM != null)
                        {
                            string sql = "SELECT MinOsszeg,MaxOsszeg FROM EllJogcim WHERE JogcimID=@JogcimID";
                            SqlParameter[] JogcimParameters = { new SqlParameter("@JogcimID", ELLATOTT_JOGCIM.ToString()) };

                            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, JogcimParameters);

                            // Only the first row is read, and a null column leaves that limit box
                            // unchanged.
                            if (dt != null && dt.Rows.Count>0)
                            {
                                if(dt.Rows[0]["MinOsszeg"]!= DBNull.Value) ((TextBox)TextBoxDBMinOsszeg).Text = Convert.ToDouble(dt.Rows[0]["MinOsszeg"]).ToString();
                                if (dt.Rows[0]["MaxOsszeg"] != DBNull.Value) ((TextBox)TextBoxDBMaxOsszeg).Text = Convert.ToDouble(dt.Rows[0]["MaxOsszeg"]).ToString();
                            }
                        }

                    }                    
                }
                catch (Exception) { }

                // Remembers the setting values as loaded, so tempOkes can tell whether the user
                // changed them and write back only the changed ones. These settings are written
                // after the calculation earlier in this method, which therefore used the boxes'
                // earlier contents; the loaded values apply from the next calculation.
                ViewState["LFT_EK"] = ((TextBox)TextBoxDBElismertKolt).Text;
                ViewState["LFT_SZORZO"] = ((TextBox)TextBoxDBSzorzo).Text;
            }
            #endregion
        }

        /// <summary>
        /// Reloads the household members from the database and merges in the edits kept in the
        /// session table. Newly added members appear, removed ones drop out, and ticks and incomes
        /// survive for members still present. No recalculation is done here.
        /// </summary>
        private void OnFrissitHaztartas (object sender, ImageClickEventArgs e)
        {
            // Assumes haztartasTagok has already put the table into the session. Its schema is
            // reused for the merged result.
            System.Data.DataTable TempTable = (System.Data.DataTable)Session["TempControlHaztartasLFT"];
            // The select list has thirteen columns in the order of the session table's columns,
            // because rows are copied by position below. Kiskoru is 1 when the relation name
            // contains gyermek or gyerek. Jovedelem is the member's latest income by
            // ErvenyessegKezdete, rounded to whole units.
            string sSqlSelectText = @"
                select 
                  null ID
                  ,U.UgyfelNev
                  ,U.AnyjaNeve
                  ,T.TagID
                  ,0 FelvetelID
                  ,0 KerelemID
                  ,(select top 1 convert(money, round(J.Jovedelem,0)) from SzeUgyfelJovedelem J where J.UgyfelID = T.TagID 
                    order by J.ErvenyessegKezdete desc) Jovedelem
                  ,null EloirasDatum 
                  ,0 kell
                  ,(case when 
                     R.MEGNEVEZES like '%gyermek%' or R.MEGNEVEZES like '%gyerek%' 
                     then 1
                     else 0
                  end) Kiskoru
                  ,U.SzulIdo
                  ,0 Fogyatek
                  ,0 EgyedulNevel
                  from SzeTag T
                  inner join SzeUgyfel U on (U.UgyfelID = T.TagID)
                  left outer join SzeRokoniAg R on (R.ID = T.RokoniAgID)
                where 
                  T.HaztartasID in (select Z.HaztartasID from SzeTag Z where    
                    (  
                      Z.TagID in
                      (select top 1 Y.UgyfelID from EllFelvetel Y where Y.FelvetelID = @FelvetelID) 
                    )
                    or 
                    (  
                      Z.TagID in
                      (select top 1 X.UgyfelID from EllKerelem X where X.KerelemID = @KerelemID) 
                    )    
                    or
                    (Z.TagID = @UgyfelID)

                  )
                order by U.UgyfelNev, U.SzulIdo
                ";

            // An empty admission ID, request ID or client ID is sent as 0. A household is included
            // when any of the three IDs links one of its members to it.
            string felvetelID = !string.IsNullOrEmpty(((TextBox)TextBoxDBFelvetel).Text) ? ((TextBox)TextBoxDBFelvetel).Text : 0.ToString();
            string kerelemID = !string.IsNullOrEmpty(((TextBox)TextBoxDBKerelem).Text) ? ((TextBox)TextBoxDBKerelem).Text : 0.ToString();
            string elatottID = GetParam["ELLATOTT"] != null && !string.IsNullOrEmpty(GetParam["ELLATOTT"].ToString()) ? GetParam["ELLATOTT"].ToString() : 0.ToString(); 

            SqlParameter[] ARParameters = new SqlParameter[]{new SqlParameter("@FelvetelID", felvetelID),
                                                             new SqlParameter("@KerelemID", kerelemID),
                                                             new SqlParameter("@UgyfelID", elatottID)};

            DataRowCollection rows = 
              Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(sSqlSelectText, 
              ARParameters, null, timeout: 300000);

            // Clone copies only the schema, so Temp starts with no rows and the old table is left
            // intact for the merge below.
            System.Data.DataTable Temp = TempTable.Clone();
            Temp.Clear();

            if (rows != null && rows.Count > 0)
            {
                foreach (DataRow item in rows)
                {
                    // Copies column c of the query row into column c of the table, for as many
                    // columns as the table has.
                    object[] row = new object[TempTable.Columns.Count];
                    for (int c = 0; c < TempTable.Columns.Count; c++)
                    {
                        row[c] = item[c];
                    }
                    Temp.Rows.Add(row);

                }                
            }


            // For every member present both before and after the reload, the five user-edited
            // columns are copied from the old row over the database values. Members found only in
            // the new result keep the query's values, e.g. kell 0 and their latest income.
            if (TempTable.Rows != null && TempTable.Rows.Count > 0)
            {
                foreach (System.Data.DataRow Item in TempTable.Rows)
                {
                    if (Temp.Rows != null && Temp.Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow Item2 in Temp.Rows)
                        {
                            if (Item2["TagID"].ToString().Equals(Item["TagID"].ToString()))
                            {
                                // If an assignment throws, the columns not yet copied keep the
                                // database values for that member, and the merge goes on with the
                                // next pair.
                                try
                                {
                                    Item2["kell"] = Item["kell"];
                                    Item2["Kiskoru"] = Item["Kiskoru"];
                                    Item2["Fogyatek"] = Item["Fogyatek"];
                                    Item2["EgyedulNevel"] = Item["EgyedulNevel"];
                                    Item2["Jovedelem"] = Item["Jovedelem"];
                                }
                                catch(Exception){}

                            }
                        }
                    }
                }
            }

            // The merged table replaces the session copy, so tagAdatokFrissit indexes the same
            // rows the grid now shows.
            Session["TempControlHaztartasLFT"] = Temp;

            GridViewTagok.DataSource = Temp;
            GridViewTagok.DataBind();
        }

        #region Háztartás adatai
        /// <summary>
        /// Fills the adult and minor counts from the household record of the given member. Example:
        /// Egyuttlakok 5 and GyermekekSzama 2 give 3 adults and 2 minors. With no children
        /// recorded, all of Egyuttlakok count as adults. Without a household row both counts are 0.
        /// </summary>
        public void haztartasData(string beadas_datuma, string tag)
        {
            SqlParameter[] ARParameters = new SqlParameter[]{new SqlParameter("@Kezdete", SqlDbType.DateTime, -1),
                                                             new SqlParameter("@Ugyfel", SqlDbType.Int, -1)};

            ARParameters[0].Value = beadas_datuma.Substring(0, 10);
            ARParameters[1].Value = tag;            

            // The left join starts from the member's household ID, so a member whose household
            // record is missing still yields a row, with DBNull in every household column.
            string query = @" SELECT SzeHaztartas.* FROM (SELECT HaztartasID FROM SzeTag WHERE TagID = @Ugyfel) tag LEFT OUTER JOIN SzeHaztartas ON tag.HaztartasID=SzeHaztartas.HaztartasID";

            DataRow TempRow = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(query, ARParameters, timeout: 300000);

            object EgyfoSzam = TempRow == null ? null : TempRow["Egyuttlakok"];
            object GyermekSzam = TempRow == null ? null : TempRow["GyermekekSzama"];

            ((TextBox)TextBoxDBKiskoruakSzama).Text = GyermekSzam == null || GyermekSzam == DBNull.Value  ? "0" : GyermekSzam.ToString();
            if (GyermekSzam != null && GyermekSzam != DBNull.Value && EgyfoSzam != null && EgyfoSzam != DBNull.Value && Convert.ToInt32(GyermekSzam) > 0)
            {
                ((TextBox)TextBoxDBNagykoruakSzama).Text = (Convert.ToInt32(EgyfoSzam) - Convert.ToInt32(GyermekSzam)).ToString();
            }
            else
            {
                ((TextBox)TextBoxDBNagykoruakSzama).Text = EgyfoSzam == null || EgyfoSzam == DBNull.Value ? "0" : EgyfoSzam.ToString();                
            }            
        }
        #endregion

        #region Kiszámolás
        /// <summary>
        /// Sums a weight per person. The first adult, the second adult and each further adult have
        /// their own weights, and so do minors. Disabled adults and lone parents add a bonus
        /// weight, and so do disabled minors. With the built-in weights, 2 adults, 1 minor and 1
        /// lone parent give 1 + 0.9 + 0.8 + 0.2 = 2.9.
        /// </summary>
        public string fogyEgysCalc()
        {
            // An empty count box counts as 0; a non-numeric one makes Int32.Parse throw.
            int NagykorSzam = Int32.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBNagykoruakSzama).Text)?"0": ((TextBox)TextBoxDBNagykoruakSzama).Text);
            int KiSzam = Int32.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBKiskoruakSzama).Text) ? "0" : ((TextBox)TextBoxDBKiskoruakSzama).Text);
            int NagyFogySzam = Int32.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBNagykorFogy).Text) ? "0" : ((TextBox)TextBoxDBNagykorFogy).Text);
            int KisFogySzam = Int32.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBKiskorFogy).Text) ? "0" : ((TextBox)TextBoxDBKiskorFogy).Text);
            int NevelEgyedSzam = Int32.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBGyermeketEgyed).Text) ? "0" : ((TextBox)TextBoxDBGyermeketEgyed).Text);
            
            // These built-in weights are used only when EllFogyArany has no row valid on the date
            // in the box.
            double toreszt = 0;
            double nagy1 = 1;
            double nagyO = 0.9;
            double nagyT = 0.8;
            double nagyGyErt = 0.2;
            double kis1 = 0.8;
            double kisO = 0.8;
            double kisT = 0.7;
            double kisGyErt = 0.2;

            //egyedi tört paraméterek
            string query = "SELECT TOP 1 * FROM EllFogyArany WHERE Ervenyes <= @Datum ORDER BY Ervenyes DESC";
            // The date box text is passed as the parameter, so the row picked is the newest whose
            // Ervenyes is not later than that date.
            SqlParameter[] ARParameters = new SqlParameter[]{new SqlParameter("@Datum", ((TextBox)TextBoxDBDatum).Text)};

            DataRow TempRow = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(query, ARParameters, timeout: 300000);

            // Once a row is found, a null column gives weight 0, not the built-in value above.
            if (TempRow != null)
            {
                nagy1 = TempRow["Nagyk1st"] != DBNull.Value ? Convert.ToDouble(TempRow["Nagyk1st"]) : 0;
                nagyO = TempRow["Nagyk2nd"] != DBNull.Value ? Convert.ToDouble(TempRow["Nagyk2nd"]) : 0;
                nagyT = TempRow["NagykMore"] != DBNull.Value ? Convert.ToDouble(TempRow["NagykMore"]) : 0;
                kis1 = TempRow["Kisk1st"] != DBNull.Value ? Convert.ToDouble(TempRow["Kisk1st"]) : 0;
                kisO = TempRow["Kisk2nd"] != DBNull.Value ? Convert.ToDouble(TempRow["Kisk2nd"]) : 0;
                kisT = TempRow["KiskMore"] != DBNull.Value ? Convert.ToDouble(TempRow["KiskMore"]) : 0;
                nagyGyErt = TempRow["NagykEmelt"] != DBNull.Value ? Convert.ToDouble(TempRow["NagykEmelt"]) : 0;
                kisGyErt = TempRow["KiskEmelt"] != DBNull.Value ? Convert.ToDouble(TempRow["KiskEmelt"]) : 0;
            }

            // Example with the built-in weights: 1 adult gives 1, 2 adults give 1.9, and 4 adults
            // give 1 + 0.9 + 2 × 0.8 = 3.5.
            switch (NagykorSzam)
            {
                case 0:
                    toreszt = 0;
                    break;
                case 1:
                    toreszt = nagy1;
                    break;
                case 2:
                    toreszt = nagy1 + nagyO;
                    break;
                default:
                    toreszt = nagy1 + nagyO + (NagykorSzam - 2) * nagyT;
                    break;
            }

            // The minors' weights are added on top of the adults' total. Zero minors leave it
            // unchanged, and 3 minors add 0.8 + 0.8 + 0.7 = 2.3 with the built-in weights.
            switch (KiSzam)
            {
                case 0:
                    break;
                case 1:
                    toreszt = toreszt + kis1;
                    break;
                case 2:
                    toreszt = toreszt + kis1 + kisO;
                    break;
                default:
                    toreszt = toreszt + kis1 + kisO + (KiSzam -  2) * kisT;
                    break;
            }

            // Disabled adults and lone parents share the adult bonus weight, and disabled minors
            // use the minor one. With the built-in weights, 1 disabled adult and 2 disabled minors
            // add 0.2 + 2 × 0.2 = 0.6.
            toreszt = toreszt + (NagyFogySzam + NevelEgyedSzam) * nagyGyErt;
            toreszt = toreszt + KisFogySzam * kisGyErt;

            // A total of 0, e.g. when every count is 0, becomes 1. The division of income by this
            // value in calculateControls therefore never divides by zero.
            if (toreszt == 0) toreszt = 1;

            return Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(toreszt).ToString();
        }

        /// <summary>
        /// Maps the number living together to a recognised flat size: 1 → 35, 2 → 45, 3 → 55, 4 →
        /// 65, then 5 more per extra person, so 6 → 75. Zero, a negative number or an empty box
        /// gives 0.
        /// </summary>
        public string lakasMeretCalc()
        {
            int lakasMeret = 0;
            int egyuttlako = Int32.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDEgyuttlakok).Text)?"0": ((TextBox)TextBoxDEgyuttlakok).Text);
            if (egyuttlako == 1)
            {
                lakasMeret = 35;
            }

            if (egyuttlako == 2)
            {
                lakasMeret = 45;
            }

            if (egyuttlako == 3)
            {
                lakasMeret = 55;
            }

            if (egyuttlako == 4)
            {
                lakasMeret = 65;
            }

            if (egyuttlako > 4)
            {
                lakasMeret = 65 + (egyuttlako - 4) * 5;
            }

            return lakasMeret.ToString();
        }

        /// <summary>
        /// Shows the formula's fraction as text: the numerator is income per consumption unit minus
        /// the per-person threshold, and the denominator is the minimum amount. These are the terms
        /// calculateTamogatasPer uses, and an empty box shows as 0.
        /// </summary>
        public void tortAllit()
        {
            LabelSzamlalo.Text = (string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgysJov).Text)?"0":((TextBox)TextBoxDBFogyEgysJov).Text) + " - " +
                                  (string.IsNullOrEmpty(((TextBox)TextBoxDBEgyFoJov).Text)?"0":((TextBox)TextBoxDBEgyFoJov).Text);
            LabelNevezo.Text = string.IsNullOrEmpty(((TextBox)TextBoxDBOregsegiNyugdMin).Text)?"0":((TextBox)TextBoxDBOregsegiNyugdMin).Text;
        }
        #endregion

        #region Gombok
        /// <summary>
        /// Always recalculates with feltoltheto true, so the number living together, the
        /// consumption units and the flat size are rebuilt from the count boxes. It then refreshes
        /// which method is highlighted.
        /// </summary>
        protected void BTNCalc_Click(object sender, ImageClickEventArgs e)
        {
            calculateControls(true);
            setWichSource();
        }

        /// <summary>
        /// Uses the same comparison as calculateTamogatasPer. Income per consumption unit below the
        /// threshold selects the first method, where only the multiplier is editable. Otherwise,
        /// equality included, the second method is selected and only the two formula parameters are
        /// editable. The active block gets the highlight colour; the other takes the colour name of
        /// LabelCsalOsszJov's background.
        /// </summary>
        public void setWichSource()
        {
            if (Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgysJov).Text) ? "0" : ((TextBox)TextBoxDBFogyEgysJov).Text) < Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBEgyFoJov).Text) ? "0" : ((TextBox)TextBoxDBEgyFoJov).Text))
            {
                SzamMod1.Style.Remove("background-color");
                SzamMod1.Style.Add("background-color", "#D0DFEE");

                SzamMod2.Style.Remove("background-color");
                SzamMod2.Style.Add("background-color", LabelCsalOsszJov.BackColor.Name);

                ((TextBox)TextBoxDBTamMertPar1).Enabled = false;
                ((TextBox)TextBoxDBTamMertPar2).Enabled = false;
                ((TextBox)TextBoxDBSzorzo).Enabled = true;
            }
            else
            {
                SzamMod2.Style.Remove("background-color");
                SzamMod2.Style.Add("background-color", "#D0DFEE");

                SzamMod1.Style.Remove("background-color");
                SzamMod1.Style.Add("background-color", LabelCsalOsszJov.BackColor.Name);

                ((TextBox)TextBoxDBSzorzo).Enabled = false;
                ((TextBox)TextBoxDBTamMertPar1).Enabled = true;
                ((TextBox)TextBoxDBTamMertPar2).Enabled = true;
            }
        }

        /// <summary>
        /// Recomputes every output box from the input boxes. With feltoltheto true it first
        /// rebuilds the number living together, the consumption units and, when the flat checkbox
        /// is ticked, the flat size. With false those boxes are used as they stand, e.g. as
        /// restored from a saved row.
        /// </summary>
        public void calculateControls(bool feltoltheto)
        {
            // Invalid formula parameters clear all output boxes and stop, so none of the later
            // steps runs on stale results.
            if (!Fuggvenyek.StringFunctions.NumberFunctions.isNumber(((TextBox)TextBoxDBTamMertPar1).Text) || !Fuggvenyek.StringFunctions.NumberFunctions.isNumber(((TextBox)TextBoxDBTamMertPar2).Text))
            {
                LiteralMegjegyzes.Text = "Nem érvényes a képletben a paraméterként megadott szám";
                ((TextBox)TextBoxDBElismertKoltAlHat).Text = "";
                ((TextBox)TextBoxDBFelsoHat).Text = "";
                ((TextBox)TextBoxDBFogyEgysJov).Text = "";
                ((TextBox)TextBoxDBElismertHaviKolt).Text = "";
                ((TextBox)TextBoxDBTamogatMert).Text = "";
                ((TextBox)TextBoxDBSzamoltOssz).Text = "";
                ((TextBox)TextBoxDBTamogatasOssz).Text = "";
                return;
            }

            if (feltoltheto)
            {
                ((TextBox)TextBoxDEgyuttlakok).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBNagykoruakSzama).Text) ? "0" : ((TextBox)TextBoxDBNagykoruakSzama).Text) +
                                                                                Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBKiskoruakSzama).Text) ? "0" : ((TextBox)TextBoxDBKiskoruakSzama).Text));

                ((TextBox)TextBoxDBFogyEgys).Text = fogyEgysCalc();

                // With the flat checkbox unticked, the flat size box is used as typed.
                if (GraphicalCheckBoxLakasN.Checked)
                {
                    // An empty or zero size is filled with the computed one. A larger typed size
                    // stops the calculation with a red note and leaves the previous outputs in
                    // place; a smaller one is kept. Example: 3 people give 55, so 60 is refused
                    // and 50 is used.
                    if (((TextBox)TextBoxDBElismertLakMeret).Text == "" || ((TextBox)TextBoxDBElismertLakMeret).Text == "0")
                    {
                        ((TextBox)TextBoxDBElismertLakMeret).Text = lakasMeretCalc();
                    }
                    else
                    {
                        // Convert.ToInt32 throws when the typed size is not a whole number.
                        int tmpLakasMert = Convert.ToInt32(lakasMeretCalc());
                        int LakasMert = Convert.ToInt32(((TextBox)TextBoxDBElismertLakMeret).Text);
                        if (LakasMert > tmpLakasMert)
                        {
                            LiteralMegjegyzes.Text = "<font color=\"red\">Nem lehet több a lakásméret a számolt értéknél: " + lakasMeretCalc() + "!</font>";
                            return;
                        }
                    }                    
                }
            }

            ((TextBox)TextBoxDBElismertKoltAlHat).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Math.Round(Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text) ? "0" : ((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text) *
                                                                       Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBCsalOsszJov).Text) ? "0" : ((TextBox)TextBoxDBCsalOsszJov).Text) / 100.0));

            ((TextBox)TextBoxDBFelsoHat).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Math.Round(Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFelsoHatSzaz).Text) ? "0" : ((TextBox)TextBoxDBFelsoHatSzaz).Text) *
                                                           Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBOregsegiNyugdMin).Text) ? "0" : ((TextBox)TextBoxDBOregsegiNyugdMin).Text) / 100.0));

            ((TextBox)TextBoxDBFogyEgysJov).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Math.Round(Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBCsalOsszJov).Text.Replace('.',',')) ? "0" : ((TextBox)TextBoxDBCsalOsszJov).Text) /
                                                            Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgys).Text.Replace('.', ',')) ? "0" : ((TextBox)TextBoxDBFogyEgys).Text), 2));

            ((TextBox)TextBoxDBElismertHaviKolt).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBElismertKolt).Text) ? "0" : ((TextBox)TextBoxDBElismertKolt).Text) *
                                                                      Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBElismertLakMeret).Text) ? "0" : ((TextBox)TextBoxDBElismertLakMeret).Text));

            // The four values above: the lower cost limit is round(percent × household income /
            // 100), e.g. 20 × 300000 / 100 = 60000; the upper income limit is round(percent ×
            // minimum / 100); income per consumption unit is household income / consumption units,
            // rounded to 2 places, e.g. 300000 / 2.9 = 103448.28; the recognised monthly cost is
            // cost per m² × flat size, e.g. 450 × 55 = 24750.
            tortAllit();
            
            // Each of the last three steps parses what the step before it wrote into a text box,
            // so they must run in this order, after the values above.
            calculateTamogatasPer(feltoltheto);

            calculateSzamoltOsszeg();
            calculateTamOsszeg();
        }

        /// <summary>
        /// Below the threshold the rate is the multiplier box as it is. Otherwise rate =
        /// round((par1 − (income per unit − threshold) × par2) / minimum, 2) × 100. Example: par1
        /// 9000, par2 0.3, income per unit 20000, threshold 15000 and minimum 30000 give (9000 −
        /// 1500) / 30000 = 0.25, so 25. With feltoltheto false the second branch leaves the rate
        /// box unchanged, keeping a restored rate.
        /// </summary>
        public void calculateTamogatasPer(bool feltoltheto)
        {
            if (Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgysJov).Text) ? "0" : ((TextBox)TextBoxDBFogyEgysJov).Text) < Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBEgyFoJov).Text) ? "0" : ((TextBox)TextBoxDBEgyFoJov).Text))
            {
                ((TextBox)TextBoxDBTamogatMert).Text = string.IsNullOrEmpty(((TextBox)TextBoxDBSzorzo).Text) ? "0" : ((TextBox)TextBoxDBSzorzo).Text;
            }
            else
            {
                if (feltoltheto)
                {
                    ((TextBox)TextBoxDBTamogatMert).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Math.Round(Double.Parse(!Fuggvenyek.StringFunctions.NumberFunctions.isNumber(((TextBox)TextBoxDBTamMertPar1).Text) ? "0" : Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(((TextBox)TextBoxDBTamMertPar1).Text)) -
                                                                                    ((Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgysJov).Text) ? "0" : ((TextBox)TextBoxDBFogyEgysJov).Text) -
                                                                                       Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBEgyFoJov).Text) ? "0" : ((TextBox)TextBoxDBEgyFoJov).Text)) *
                                                                                      Double.Parse(!Fuggvenyek.StringFunctions.NumberFunctions.isNumber(((TextBox)TextBoxDBTamMertPar2).Text) ? "0" : Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(((TextBox)TextBoxDBTamMertPar2).Text))) /
                                                                                Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBOregsegiNyugdMin).Text) ? "0" : ((TextBox)TextBoxDBOregsegiNyugdMin).Text), 2) * 100.0);
                }
            }
        }

        /// <summary>
        /// Computed amount = recognised monthly cost × rate / 100, e.g. 24750 × 25 / 100 = 6187.5.
        /// No rounding is done here; calculateTamOsszeg rounds.
        /// </summary>
        public void calculateSzamoltOsszeg()
        {
            ((TextBox)TextBoxDBSzamoltOssz).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBElismertHaviKolt).Text) ? "0" : ((TextBox)TextBoxDBElismertHaviKolt).Text) *
                                                                      Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBTamogatMert).Text) ? "0" : ((TextBox)TextBoxDBTamogatMert).Text) / 100.0);
        }

        /// <summary>
        /// Turns the computed amount into the payable amount and the eligibility label. The local
        /// SzamoltOssz follows the final decision: it becomes the minimum or the maximum when those
        /// replace the amount, and 0 when the income limit is exceeded. Only its sign chooses
        /// Jogosult or Nem jogosult.
        /// </summary>
        public void calculateTamOsszeg()
        {
            int minOsszeg = 2500;
            int maxOsszeg = 9900000;

            // A non-empty limit box overrides the built-in limit; Convert.ToInt32 throws when its
            // text is not a whole number.
            if (((TextBox)TextBoxDBMinOsszeg).Text.Length > 0)
            {
                minOsszeg = Convert.ToInt32(((TextBox)TextBoxDBMinOsszeg).Text);
            }

            if (((TextBox)TextBoxDBMaxOsszeg).Text.Length > 0)
            {
                maxOsszeg = Convert.ToInt32(((TextBox)TextBoxDBMaxOsszeg).Text);
            }

            double SzamoltOssz = Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBSzamoltOssz).Text) ? "0" : ((TextBox)TextBoxDBSzamoltOssz).Text);

            // The note is cleared on every run that gets this far. Then a zero or negative amount
            // pays 0, and a positive amount below the minimum is raised to it, e.g. 1800 → 2500.
            // Anything else is rounded to the nearest hundred with Math.Round's default
            // half-to-even rule: 6187.5 → 61.875 → 62 → 6200, and 6250 → 62.5 → 62 → 6200.
            LiteralMegjegyzes.Text = "";
            //Hibakezelések - kezdet
            if (SzamoltOssz <= 0)
            {
                ((TextBox)TextBoxDBTamogatasOssz).Text = "0";

                // The note is shown when the amount is negative, or when the income per unit is
                // above the upper income limit.
                if (SzamoltOssz < 0 ||
                    Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgysJov).Text) ? "0" : ((TextBox)TextBoxDBFogyEgysJov).Text) > Double.Parse(((TextBox)TextBoxDBFelsoHat).Text))
                {
                    string freeText = "A háztartásban az egy fogyasztási egységre jutó jövedelem túl magas, ezért negatív értéket kapnuk. Kérem figyelje a képletet!";
                    LiteralMegjegyzes.Text = freeText;
                }
               
            }
            else if (SzamoltOssz < minOsszeg && SzamoltOssz > 0)
            {
                ((TextBox)TextBoxDBTamogatasOssz).Text = minOsszeg.ToString();
            }
            else if (SzamoltOssz >= minOsszeg)
            {
                ((TextBox)TextBoxDBTamogatasOssz).Text = Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(Math.Round((SzamoltOssz) / 100, 0) * 100);
            }
            //Hibakezelések - vége

            //Ha nincs jövedelem a családban, de feltételének megfelel, akkor min összeget kap
            if (SzamoltOssz == 0 && 
                Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBFogyEgysJov).Text) ? "0" : ((TextBox)TextBoxDBFogyEgysJov).Text) <= Double.Parse(((TextBox)TextBoxDBFelsoHat).Text) &&
                (Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBCsalOsszJov).Text) ? "0" : ((TextBox)TextBoxDBCsalOsszJov).Text) * Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBElismertKoltAlHat).Text) ? "0" : ((TextBox)TextBoxDBElismertKoltAlHat).Text) / 100.0) < Double.Parse(string.IsNullOrEmpty(((TextBox)TextBoxDBElismertHaviKolt).Text) ? "0" : ((TextBox)TextBoxDBElismertHaviKolt).Text))
            {
                ((TextBox)TextBoxDBTamogatasOssz).Text = minOsszeg.ToString();
                // Pays the minimum when the amount is exactly 0, the income per unit is within the
                // upper limit, and household income × lower cost limit / 100 is below the
                // recognised monthly cost. Updating the local makes the label read eligible.
                SzamoltOssz = minOsszeg;
            }

            // Exceeding the upper income limit overrides every earlier result with 0 and a note
            // naming the percent. Only within that limit is the payable amount capped at the
            // maximum.
            if (Double.Parse(((TextBox)TextBoxDBFogyEgysJov).Text) > Double.Parse(((TextBox)TextBoxDBFelsoHat).Text))
            {
                ((TextBox)TextBoxDBTamogatasOssz).Text = 0.ToString();
                SzamoltOssz = 0;

                string feltoltes = "A háztartásban az egy fogyasztási egységre jutó jövedelem meghaladja a szociális vetítési alap " + ((TextBox)TextBoxDBFelsoHatSzaz).Text + "%-át.";
                LiteralMegjegyzes.Text = feltoltes;
            }
                        
            else if (Int32.Parse(((TextBox)TextBoxDBTamogatasOssz).Text) > maxOsszeg)
            {
                ((TextBox)TextBoxDBTamogatasOssz).Text = maxOsszeg.ToString();
                SzamoltOssz = maxOsszeg;
            }
            
            // The label follows the local decision value, not the text in the payable-amount box.
            if (SzamoltOssz > 0)
            {
                LabelJogosult.Text = "Jogosult";
            }
            else
            {
                LabelJogosult.Text = "Nem jogosult";
            }
        }
        #endregion

        #region General funcitons
        /// <summary>
        /// Sets opacity 0.5 on eleven labels. Removing the key before adding it leaves one opacity
        /// entry per label.
        /// </summary>
        private void labelVisible()
        {
            LabelFogyEgysJov.Style.Remove("opacity");
            LabelFogyEgysJov.Style.Add("opacity", "0.5");

            LabelElismertHaviKolt.Style.Remove("opacity");
            LabelElismertHaviKolt.Style.Add("opacity", "0.5");

            LabelSzorzo.Style.Remove("opacity");
            LabelSzorzo.Style.Add("opacity", "0.5");

            LabelFogyEgys.Style.Remove("opacity");
            LabelFogyEgys.Style.Add("opacity", "0.5");

            LabelEgyuttlakok.Style.Remove("opacity");
            LabelEgyuttlakok.Style.Add("opacity", "0.5");

            LabelDatum.Style.Remove("opacity");
            LabelDatum.Style.Add("opacity", "0.5");

            LabelUgyfelNev.Style.Remove("opacity");
            LabelUgyfelNev.Style.Add("opacity", "0.5");

            LabelTamogatMert.Style.Remove("opacity");
            LabelTamogatMert.Style.Add("opacity", "0.5");

            LabelSzamoltOssz.Style.Remove("opacity");
            LabelSzamoltOssz.Style.Add("opacity", "0.5");

            LabelTamogatasOssz.Style.Remove("opacity");
            LabelTamogatasOssz.Style.Add("opacity", "0.5");

            LabelOregsegiNyugdMin.Style.Remove("opacity");
            LabelOregsegiNyugdMin.Style.Add("opacity", "0.5");
        }

        /// <summary>
        /// Only the counts typed by hand, the note, the date and the comment tick are reset. The
        /// adult and minor counts are refilled later by haztartasData or selectParTable.
        /// </summary>
        private void resetControls()
        {
            //Kiszámolt értékek feltöltése             
            ((TextBox)TextBoxDBNagykorFogy).Text = "0";
            ((TextBox)TextBoxDBKiskorFogy).Text = "0";
            ((TextBox)TextBoxDBGyermeketEgyed).Text = "0";

            LiteralMegjegyzes.Text = "";

            ((TextBox)TextBoxDBDatum).Text = "";

            GraphicalCheckBoxMegjegyzesbe.Checked = false;
        }

        /// <summary>
        /// Recounts the household from the grid's tick boxes, writes the ticks and incomes back
        /// into the session table, and recalculates. It also selects the first tab.
        /// </summary>
        protected void tagAdatokFrissit(object sender, EventArgs e)
        {
            TabContainerLftTamogatasok.ActiveTabIndex = 0;
            int KiskoruakSzama = 0;
            int KiskorFogySzama = 0;
            int NagykoruakSzama = 0;
            int NagykorFogySzam = 0;
            int NevelEgyedul = 0;
            double OsszJov = 0;
            double TagJov = 0;

            // Row i of the session table is paired with grid row i, so the grid must be bound to
            // this table in the same order.
            System.Data.DataTable TempTable = (System.Data.DataTable)Session["TempControlHaztartasLFT"];

            int i = 0;
            foreach (GridViewRow TagRow in GridViewTagok.Rows)
            {
                CheckBox CHKKell = (CheckBox)TagRow.FindControl("chkKell");
                TextBox TextTagJov = (TextBox)TagRow.FindControl("TextBoxTagJov");
                // Incomes are parsed under hu-HU, so a decimal comma is expected, and an empty box
                // counts as 0. Every row's income is added to the total, ticked or not; only the
                // counts depend on the tick.
                TagJov = TextTagJov.Text.Length > 0 ? Double.Parse(TextTagJov.Text) : 0;
                OsszJov = OsszJov + TagJov;

                TempTable.Rows[i]["Jovedelem"] = TagJov;

                //Fogyatékosság beállítása
                CheckBox chkFogyatek = (CheckBox)TagRow.FindControl("chkFogyatek");
                // The disability tick is stored for every row, ticked or not.
                TempTable.Rows[i]["Fogyatek"] = chkFogyatek.Checked;


                // Only ticked members are counted. A ticked minor adds to the minor count and, if
                // disabled, to the disabled-minor count. A ticked adult adds to the adult,
                // disabled-adult and lone-parent counts as they apply. Unticked rows keep their
                // stored Kiskoru and EgyedulNevel. Example: ticked 2 adults, one raising a child
                // alone, and 1 disabled minor give 2, 1, 1 and 1.
                CheckBox chkKiskoru = (CheckBox)TagRow.FindControl("chkKiskoru");
                //Minden számlálás csak akkor megy végbe ha kell a személyt pipálták
                if (CHKKell.Checked && chkKiskoru.Checked)
                {
                    KiskoruakSzama++;
                    if (chkFogyatek.Checked)
                    {
                        KiskorFogySzama++;
                    }
                   
                    TempTable.Rows[i]["Kiskoru"] = true;
                }
                else if (CHKKell.Checked && !chkKiskoru.Checked)
                {
                    NagykoruakSzama++;
                    if (chkFogyatek.Checked)
                    {
                        NagykorFogySzam++;
                    }

                    CheckBox chkEgyedulNevel = (CheckBox)TagRow.FindControl("chkEgyedulNevel");
                    if (chkEgyedulNevel.Checked)
                    {
                        NevelEgyedul++;
                        TempTable.Rows[i]["EgyedulNevel"] = true;
                    }
                    else
                    {
                        TempTable.Rows[i]["EgyedulNevel"] = false;
                    }

                    TempTable.Rows[i]["Kiskoru"] = false;
                }

                // The kell tick is saved for every row, so an unticked member stays unticked after
                // OnFrissitHaztartas merges the table.
                TempTable.Rows[i]["Kell"] = CHKKell.Checked;
                i++;
            }

            ((TextBox)TextBoxDBCsalOsszJov).Text = OsszJov.ToString();
            ((TextBox)TextBoxDBGyermeketEgyed).Text = NevelEgyedul.ToString();
            ((TextBox)TextBoxDBKiskoruakSzama).Text = KiskoruakSzama.ToString();
            ((TextBox)TextBoxDBKiskorFogy).Text = KiskorFogySzama.ToString();
            ((TextBox)TextBoxDBNagykoruakSzama).Text = NagykoruakSzama.ToString();
            ((TextBox)TextBoxDBNagykorFogy).Text = NagykorFogySzam.ToString();

            // Runs with feltoltheto true, so the number living together and the consumption units
            // follow the new counts.
            calculateControls(true);

            //Session-be bele tesszük
            Session["TempControlHaztartasLFT"] = TempTable;            
        }


        #region Háztartás tagok betöltése
        /// <summary>
        /// Builds the member table used by the grid and tagAdatokFrissit, and the HTML list of the
        /// client's other household members. Saved per-member rows for the request or admission are
        /// preferred. Without any, the current household is read through the client ID; each member
        /// takes the income of their latest saved row by KERELEMID and is ticked by default.
        /// </summary>
        public void haztartasTagok(string tag)
        {
            System.Data.DataTable TempTable = new System.Data.DataTable();

            // Column order matters: OnFrissitHaztartas copies its query results into a clone of
            // this schema by position.
            TempTable.Columns.Add(new System.Data.DataColumn("ID", typeof(int)));
            TempTable.Columns.Add(new System.Data.DataColumn("UgyfelNev", System.Type.GetType("System.String")));
            TempTable.Columns.Add(new System.Data.DataColumn("AnyjaNeve", System.Type.GetType("System.String")));
            TempTable.Columns.Add(new System.Data.DataColumn("TagID", typeof(int)));
            TempTable.Columns.Add(new System.Data.DataColumn("KerelemID", typeof(int)));
            TempTable.Columns.Add(new System.Data.DataColumn("FelvetelID", typeof(int)));
            TempTable.Columns.Add(new System.Data.DataColumn("Jovedelem", System.Type.GetType("System.String")));
            TempTable.Columns.Add(new System.Data.DataColumn("EloirasDatum", typeof(int)));
            TempTable.Columns.Add(new System.Data.DataColumn("kell", typeof(bool)));
            TempTable.Columns.Add(new System.Data.DataColumn("Kiskoru", typeof(bool)));
            TempTable.Columns.Add(new System.Data.DataColumn("SzulIdo", typeof(DateTime)));
            TempTable.Columns.Add(new System.Data.DataColumn("Fogyatek", typeof(bool)));
            TempTable.Columns.Add(new System.Data.DataColumn("EgyedulNevel", typeof(bool)));

            SqlParameter[] ARParameters = null;

            DataRowCollection results = null;

            string query = @"SELEct 
	                    eup.ID
                        ,eup.TagID
                        ,eup.FelvetelID
                        ,eup.KerelemID
                        ,eup.Jovedelem
                        ,eup.EloirasDatum
                        ,eup.kell
                        ,eup.Kiskoru
                        ,eup.Fogyatek
                        ,eup.EgyedulNevel
                        ,U.UgyfelNev
                        ,U.AnyjaNeve
                        ,CONVERT(VARCHAR(11), U.SzulIdo, 102) AS SzulIdo
                    FROM EllLftUgyfelParam as eup
                        LEFT OUTER JOIN SzeUgyfel AS U ON EUP.TagID = U.UgyfelID
                    WHERE
	                    eup.KerelemID = @KerelemID
                        OR eup.FelvetelID = @FelvetelID
                    ORDER BY U.UgyfelNev";

            ARParameters = new SqlParameter[]{new SqlParameter("@KerelemID", SqlDbType.Int, -1),
                                              new SqlParameter("@FelvetelID", SqlDbType.Int, -1) };

            // An empty ID is sent as -1, leaving the other ID to find rows.
            ARParameters[0].Value = ((TextBox)TextBoxDBKerelem).Text == "" ? "-1" : ((TextBox)TextBoxDBKerelem).Text;
            ARParameters[1].Value = ((TextBox)TextBoxDBFelvetel).Text == "" ? "-1" : ((TextBox)TextBoxDBFelvetel).Text;

            results = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(query, ARParameters, timeout: 300000);

            // A null or empty result falls back to reading the household through the client ID.
            if (results == null || results.Count == 0)
            {
                ARParameters = new SqlParameter[]
                    {
                        new SqlParameter("@ELLATOTT", SqlDbType.Int, -1)
                    };

                ARParameters[0].Value = tag;
                query = @" SELECT Tag.TagID,ug.UgyfelNev,MEGNEVEZES AS RokoniAg,0.0 AS FogyEgys, 0 AS Fogyatek, RokoniAgID AS RokoniAg_ID
                    ,CONVERT(VARCHAR(11), ug.SzulIdo, 102) AS SzulIdo, AnyjaNeve
                    , CASE WHEN up.Jovedelem IS NULL THEN 0 ELSE up.Jovedelem END AS Jovedelem, 0 AS EgyedulNevel, 1 AS Kell 
                     FROM (SELECT TagID,RokoniAgID FROM SzeTag WHERE HaztartasID IN (SELECT HaztartasID FROM SzeTag WHERE TagID=@ELLATOTT)) Tag
                     LEFT OUTER JOIN SzeUgyfel ug ON Tag.TagID = ug.UgyfelID
                     LEFT OUTER JOIN SzeRokoniAg ro ON Tag.RokoniAgID = ro.ID
                     LEFT OUTER JOIN EllLftUgyfelParam up ON up.ID = (SELECT TOP 1 ID FROM EllLftUgyfelParam WHERE ug.UgyfelID = TagID ORDER BY KERELEMID DESC )
                     ORDER BY ug.UgyfelNev";

                results = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(query, ARParameters, null, true,
                          kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page), 300000);          
            }            
            
            StringBuilder SZOVEG = new StringBuilder("");
            SZOVEG.Append("<table>");
            SZOVEG.Append("<tr> <td colspan='3'>Az ügyfél háztartásának tagja(i): </td> </tr>");

            if (results != null)
            {
                foreach (DataRow row in results)
                {
                    DataRow UjSor = TempTable.NewRow();
                    // Both queries return a Kell column: the saved rows give their stored tick,
                    // and the fallback gives 1 for everyone.
                    UjSor["Kell"] = row["Kell"];

                    Object UgyfelNev = row["UgyfelNev"];
                    UjSor["UgyfelNev"] = UgyfelNev != null && UgyfelNev != DBNull.Value ? UgyfelNev.ToString() : "";

                    UjSor["TagID"] = row["TagID"];

                    // KerelemID and FelvetelID come from the ID boxes, not from the query row.
                    // Int32.Parse throws when a box holds something other than a whole number.
                    if (((TextBox)TextBoxDBKerelem).Text == String.Empty)
                    {
                        UjSor["KerelemID"] = DBNull.Value;
                    }
                    else
                    {
                        UjSor["KerelemID"] = Int32.Parse(((TextBox)TextBoxDBKerelem).Text);
                    }

                    if (((TextBox)TextBoxDBFelvetel).Text == String.Empty)
                    {
                        UjSor["FelvetelID"] = DBNull.Value;
                    }
                    else
                    {
                        UjSor["FelvetelID"] = Int32.Parse(((TextBox)TextBoxDBFelvetel).Text);
                    }

                    // SzulIdo arrives as text from CONVERT style 102, which is yyyy.mm.dd. Longer
                    // values are cut to 10 characters, and an empty value is stored as DBNull.
                    object SzulDatum = row["SzulIdo"];
                    string Datum = SzulDatum != null && SzulDatum != DBNull.Value ? (SzulDatum.ToString().Length > 10 ? SzulDatum.ToString().Substring(0, 10) : SzulDatum.ToString()) : "";
                    UjSor["SzulIdo"] = Datum.Length > 0 ? (object)Datum : DBNull.Value;

                    string jov = row["Jovedelem"].ToString();
                    string jo = Convert.ToDouble(jov == String.Empty ? "0" : jov).ToString();
                    UjSor["Jovedelem"] = jo.Equals("0") ? "" : jo;

                    UjSor["EloirasDatum"] = DBNull.Value;
                    UjSor["Fogyatek"] = row["Fogyatek"];

                    // Minor status is always recomputed from the birth date: an age from 0 to 17
                    // counts as a minor, and a missing date counts as an adult. Kiskoru values
                    // from the saved rows are not used.
                    if (Datum.Length > 0)
                    {
                        int eletKor = Fuggvenyek.StringFunctions.DateAndAgeFunctions.eletkor(Convert.ToDateTime(SzulDatum.ToString()));
                        if (eletKor < 18 && eletKor >= 0)
                        {
                            UjSor["Kiskoru"] = true;
                        }
                        else
                        {
                            UjSor["Kiskoru"] = false;
                        }
                    }
                    else
                    {
                        UjSor["Kiskoru"] = false;
                    }

                    UjSor["EgyedulNevel"] = row["EgyedulNevel"];

                    TempTable.Rows.Add(UjSor);
                    // Marks each row unchanged as it is added, so the session table carries no
                    // pending row states.
                    TempTable.AcceptChanges();

                    int TagID_ = (int)row["TagID"];

                    // The client's own row goes into the table but not into the HTML list. Names,
                    // dates and mothers' names in the list are HTML-encoded.
                    if (TagID_ != Int32.Parse(tag))
                    {
                        SZOVEG.Append("<tr> <td>&nbsp&nbsp");
                        SZOVEG.Append(HttpUtility.HtmlEncode(row["UgyfelNev"].ToString()));
                        SZOVEG.Append(" </td>");
                        SZOVEG.Append(" <td>");

                        SZOVEG.Append(HttpUtility.HtmlEncode(Datum));

                        SZOVEG.Append(" </td>");
                        SZOVEG.Append(" <td>");

                        object AnyjaNeve = row["AnyjaNeve"];
                        SZOVEG.Append(AnyjaNeve != null && AnyjaNeve != DBNull.Value ? HttpUtility.HtmlEncode(AnyjaNeve.ToString()) : "");

                        SZOVEG.Append(" </td></tr>");

                    }
                }
            }
            else
            {
                // Only a null result shows this label. An empty result leaves the list with just
                // its header row.
                LabelNoHaztartas.Visible = true;
            }

            // The session copy is the one that tagAdatokFrissit updates and OnFrissitHaztartas
            // merges with.
            Session["TempControlHaztartasLFT"] = TempTable;

            GridViewTagok.DataSource = TempTable;
            GridViewTagok.DataBind();

            SZOVEG.Append("</table>");

            LiteralTagok.Text = SZOVEG.ToString();
            LiteralTagok.Visible = true;
            LiteralTagok.DataBind();
        }
        #endregion

        /// <summary>
        /// Saves the calculation and closes the window. Changed settings are written back first.
        /// The payable amount, the income per unit and an OK flag then go into session keys built
        /// by MasterControl.getRowSelectedIdNameStat, and the parameters are stored. The window is
        /// closed whether the store succeeded or not; the comment text is prepared only on success.
        /// </summary>
        protected void tempOkes(object sender, ImageClickEventArgs e)
        {
            // The boxes are compared as text against the values captured on first load.
            // Int32.Parse below throws when a changed box is not a whole number.
            if (!((TextBox)TextBoxDBElismertKolt).Text.Equals(ViewState["LFT_EK"].ToString()) ||
                !((TextBox)TextBoxDBSzorzo).Text.Equals(ViewState["LFT_SZORZO"].ToString()))
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret());
                conn.Open();

                if (!((TextBox)TextBoxDBElismertKolt).Text.Equals(ViewState["LFT_EK"].ToString()))
                {
                    Fuggvenyek.DBFuncs.Settings.SetIntDBParam(conn, "LFT_Edit_Alap_Helyi_koltseg",
                                                  Int32.Parse(((TextBox)TextBoxDBElismertKolt).Text));
                }

                if (!((TextBox)TextBoxDBSzorzo).Text.Equals(ViewState["LFT_SZORZO"].ToString()))
                {
                    Fuggvenyek.DBFuncs.Settings.SetIntDBParam(conn, "LFT_Helyi_szorzo",
                                                  Int32.Parse(((TextBox)TextBoxDBSzorzo).Text));
                } 

                conn.Close();
                conn = null;
            }

            //Paraméterek elmentése
            Session[MasterControl.getRowSelectedIdNameStat("SzamolLFT_VALUE", true)] = ((TextBox)TextBoxDBTamogatasOssz).Text;
            Session[MasterControl.getRowSelectedIdNameStat("SzamolLFT_FE", true)] = ((TextBox)TextBoxDBFogyEgysJov).Text;
            Session[MasterControl.getRowSelectedIdNameStat("SzamolLFT_OK", true)] = "1";

            //Elmenti a paramétereket egy adatbázis táblába
            if(insertParTable())
            {
                // Runs only after a successful store, so a failed store leaves any earlier comment
                // text in place.
                saveParTable();                
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(Page);
            }
            else
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(Page);
            }


            //Atmenti
            Session["TempControlHaztartasLFTDataSource"] = dsLFTEltarol;
        }

        /// <summary>
        /// Clears the payable amount, sets the OK flag to 0 and removes any stored comment text
        /// before closing, so a later getParData returns an empty string.
        /// </summary>
        protected void tempCancel(object sender, ImageClickEventArgs e)
        {
            Session[MasterControl.getRowSelectedIdNameStat("SzamolLFT_VALUE", true)] = null;
            Session[MasterControl.getRowSelectedIdNameStat("SzamolLFT_OK", true)] = "0";

            ServerVariables.clearStatServerVariablesOnPageWithModul(
            Page, "", WebIKSZ.getModulIDStat().ToString(), SESSIONLFTPARTOCOMMENT);

            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(Page);
        }

        /// <summary>
        /// Builds the table rows shown in the print view. TrRow takes a label, a value and a unit.
        /// Only the client name is HTML-encoded; values come from the boxes, the larger ones
        /// grouped with SeparateNumber. The note is inserted as it stands, so its markup renders.
        /// </summary>
        public string getPrintText()
        {
            string EZ = "<td colspan='3'><table><tr>";
            string VEGE = "</tr></table></td>";

            string TrRow = "<tr> <td style='width:110mm;height:24px;'>{0}</td> <td align='right' style='width:55mm'>{1}</td><td style='width:15mm' align='left'>{2}</td> </tr> \r\n ";
            System.Text.StringBuilder SZOVEG = new System.Text.StringBuilder("");

            SZOVEG.Append(String.Format("<tr style='background-color:#D9FFFF'>" + EZ + " <td style='width:55mm'>{0}</td> <td align='center' style='width:70mm;font-weight:bold;'>{1}</td><td style='width:55mm'>{2}</td>" + VEGE + " </tr> \r\n ",
                                        "Kérelmező neve:", HttpUtility.HtmlEncode(((TextBox)TextBoxDBUgyfelNev).Text), ""));
            SZOVEG.Append(String.Format(TrRow, "Nagykorúak száma:", ((TextBox)TextBoxDBNagykoruakSzama).Text, "&nbspfő"));
            SZOVEG.Append(String.Format(TrRow, "Kiskorúak száma:", ((TextBox)TextBoxDBKiskoruakSzama).Text, "&nbspfő"));
            SZOVEG.Append(String.Format(TrRow, "Nagykorú fogyatékos vagy magasabb összegű családi pótlékban részesülők száma:", ((TextBox)TextBoxDBNagykorFogy).Text, "&nbspfő"));
            SZOVEG.Append(String.Format(TrRow, "Kiskorú fogyatékos vagy magasabb összegű családi pótlékban részesülők száma:", ((TextBox)TextBoxDBKiskorFogy).Text, "&nbspfő"));
            SZOVEG.Append(String.Format(TrRow, "Gyeremeket egyedül nevelők száma:", ((TextBox)TextBoxDBGyermeketEgyed).Text, "&nbspfő"));
            SZOVEG.Append(String.Format(TrRow, "Fogyasztási egység:", ((TextBox)TextBoxDBFogyEgys).Text, ""));
            SZOVEG.Append(String.Format(TrRow, "1 m<sup>2</sup>-re jutó fogyasztási egység:", ((TextBox)TextBoxDBElismertKolt).Text, "&nbspFt"));
            SZOVEG.Append(String.Format(TrRow, "Az egy főre jutó havi nettó jövedelem felső határa a mindenkori szociális vetítési alap:", ((TextBox)TextBoxDBFelsoHatSzaz).Text, "&nbsp%-a"));
            SZOVEG.Append(String.Format(TrRow, "A lakásfenntartás elismert havi költségnének alsó határa a összháztartás jövedelmének:", ((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text, "&nbsp%-a"));
            SZOVEG.Append(String.Format(TrRow, "Háztartás összjövedelme:", ((TextBox)TextBoxDBCsalOsszJov).Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));
            SZOVEG.Append(String.Format(TrRow, "Együttlakók száma:", ((TextBox)TextBoxDEgyuttlakok).Text, "&nbspfő"));
            SZOVEG.Append(String.Format(TrRow, "Fogyasztási egységre jutó jövedelem:", ((TextBox)TextBoxDBFogyEgysJov).Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));
            SZOVEG.Append(String.Format(TrRow, "Elismert lakásnagyság:", ((TextBox)TextBoxDBElismertLakMeret).Text, "&nbspm<sup>2</sup>"));
            SZOVEG.Append(String.Format(TrRow, "Lakásfenntartás elismert havi költsége:", ((TextBox)TextBoxDBElismertHaviKolt).Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));

            string TamMertSzov = "";
            string TamMertAlahuzas = "";

            string TamMerteke = ((TextBox)TextBoxDBTamogatMert).Text;            
            SZOVEG.Append(String.Format(TrRow, TamMertSzov + "Támogatás mértéke (TM):" + TamMertAlahuzas, TamMerteke, "&nbsp%-a"));
            SZOVEG.Append(String.Format(TrRow, "Támogatás számolt összeg:", ((TextBox)TextBoxDBSzamoltOssz).Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));
            SZOVEG.Append(String.Format(TrRow, "<b>A megadott adatok alapján lakásfentartási támogatásra </b>", "<b>" + LabelJogosult.Text + "</b>", ""));
            SZOVEG.Append(String.Format(TrRow, "", "", ""));

            // The note rows appear only when a note is set, e.g. the income-limit message from
            // calculateTamOsszeg.
            if (LiteralMegjegyzes.Text.Length > 0)
            {
                SZOVEG.Append(String.Format(TrRow, "<i>Megjegyzés</i>", "", ""));
                SZOVEG.Append(String.Format(TrRow, LiteralMegjegyzes.Text, "", ""));
            }
            
            //Tartalmak hozza adása
            SZOVEG.Append(String.Format("<tr style='background-color:#D9FFFF;font-weight:bold;'> <td style='width:110mm'>{0}</td> <td align='right' style='width:55mm'>{1}</td><td style='width:15mm'>{2}</td> </tr> \r\n ",
                                        "A támogatás összege:", ((TextBox)TextBoxDBTamogatasOssz).Text.SeparateNumber("# ### ### ### ##0"), "&nbspFt"));

            return SZOVEG.ToString();
        }

        /// <summary>
        /// Switches both containers to their View CSS classes; tempPrintCancel restores the plain
        /// classes.
        /// </summary>
        protected void tempPrint(object sender, ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentextView";
            print_text.Attributes["class"] = "printtextView";
        }

        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            // Registers a client-side window.print() call that runs when the page is rendered.
            Fuggvenyek.PageAndBrowserFunctions.startJavaScriptStat(this, @"window.print();");
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            screen_text.Attributes["class"] = "screentext";
            print_text.Attributes["class"] = "printtext";
        }

        #region Adatbázis műveletek
        /// <summary>
        /// Empty text becomes DBNull.Value, so the column is stored as NULL; other text is sent as
        /// a string parameter for SQL Server to convert.
        /// </summary>
        private static object ertekVagyNull(string szoveg)
        {
            return szoveg.Length > 0 ? (object)szoveg : DBNull.Value;
        }

        /// <summary>
        /// Replaces the saved parameter row for the current request or admission, or adds a
        /// standalone row for the client when neither ID is set. Returns false after showing an
        /// error message when the SQL command fails.
        /// </summary>
        private Boolean insertParTable()
        {
            string InsertedId = "";
            string InsertedValue = "";

            //Eltarolja a számlálóban szereplő ID-t
            if (((TextBox)TextBoxDBKerelem).Text.Length > 0)
            {
                InsertedId = ",KerelemID";
                InsertedValue = ((TextBox)TextBoxDBKerelem).Text;
            }

            // When both IDs are set, the admission ID wins because its check runs second.
            if (((TextBox)TextBoxDBFelvetel).Text.Length > 0)
            {
                InsertedId = ",FelvetelID";
                InsertedValue = ((TextBox)TextBoxDBFelvetel).Text;
            }

            // The first eight parameters are typed Decimal and get their values below. The rest
            // take the box text directly, @Handle being the client ID.
            SqlParameter[] ARParameters = {new SqlParameter("@Osszjov", SqlDbType.Decimal),
                                           new SqlParameter("@szorzo", SqlDbType.Decimal),
                                           new SqlParameter("@alsohatar", SqlDbType.Decimal),
                                           new SqlParameter("@felsohatar", SqlDbType.Decimal),
                                           new SqlParameter("@szorzo2", SqlDbType.Decimal),
                                           new SqlParameter("@FogyasztasiEgyseg", SqlDbType.Decimal),
                                           new SqlParameter("@Lakasnagysag", SqlDbType.Decimal),
                                           new SqlParameter("@TamogatasMerteke", SqlDbType.Decimal),
                                           new SqlParameter("@Datum", ((TextBox)TextBoxDBDatum).Text),
                                           new SqlParameter("@Nagykoru", ertekVagyNull(((TextBox)TextBoxDBNagykoruakSzama).Text)),
                                           new SqlParameter("@Kiskoru", ertekVagyNull(((TextBox)TextBoxDBKiskoruakSzama).Text)),
                                           new SqlParameter("@NagyKoruFogy", ertekVagyNull(((TextBox)TextBoxDBNagykorFogy).Text)),
                                           new SqlParameter("@KisKoruFogy", ertekVagyNull(((TextBox)TextBoxDBKiskorFogy).Text)),
                                           new SqlParameter("@ElismertKOltseg", ertekVagyNull(((TextBox)TextBoxDBElismertKolt).Text)),
                                           new SqlParameter("@Eggyuttlakok", ertekVagyNull(((TextBox)TextBoxDEgyuttlakok).Text)),
                                           new SqlParameter("@EgyedulNeveli", ertekVagyNull(((TextBox)TextBoxDBGyermeketEgyed).Text)),
                                           new SqlParameter("@Handle", ((TextBox)TextBoxDBUgyfel).Text),
                                           new SqlParameter("@InsertedValue", InsertedValue) };

            // decimal.Parse uses hu-HU and sits outside the try below, so an empty or non-numeric
            // box throws here instead of producing the error message.
            ARParameters[0].Value = decimal.Parse(((TextBox)TextBoxDBCsalOsszJov).Text);
            ARParameters[1].Value = decimal.Parse(((TextBox)TextBoxDBSzorzo).Text);
            ARParameters[2].Value = decimal.Parse(((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text);
            ARParameters[3].Value = decimal.Parse(((TextBox)TextBoxDBFelsoHatSzaz).Text);
            ARParameters[4].Value = decimal.Parse(Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(((TextBox)TextBoxDBTamMertPar2).Text));
            ARParameters[5].Value = decimal.Parse(((TextBox)TextBoxDBFogyEgys).Text);
            ARParameters[6].Value = decimal.Parse(((TextBox)TextBoxDBElismertLakMeret).Text);
            ARParameters[7].Value = decimal.Parse(((TextBox)TextBoxDBTamogatMert).Text);
                                    
            // Placeholders 0–8 are parameter names. {9} adds the ID column to the insert list,
            // {10} adds its value, and {11} is the bare column name for the delete. Example: with
            // admission ID 77 the command deletes WHERE FelvetelID=@InsertedValue AND
            // Handle=@Handle, then inserts ending ",Handle,FelvetelID) VALUES
            // (...,@Handle,@InsertedValue)". With no ID there is no delete, so each save adds
            // another client row.
            string sqlCom = String.Format((InsertedId.Length > 0 ? "DELETE FROM EllLftParameter WHERE {11}=@InsertedValue AND Handle={8};" : "") +
                            "INSERT INTO EllLftParameter (Datum" +
                                                      ",Osszjov" +
                                                      ",Nagykoru" +
                                                      ",Kiskoru" +
                                                      ",NagyKoruFogy" +
                                                      ",KisKoruFogy" +
                                                      ",ElismertKOltseg" +
                                                      ",szorzo" +
                                                      ",alsohatar" +
                                                      ",felsohatar" +
                                                      ",szorzo2" +
                                                      ",Eggyuttlakok" +
                                                      ",FogyasztasiEgyseg" +
                                                      ",EgyedulNeveli" +
                                                      ",Lakasnagysag" +
                                                      ",TamogatasMerteke" +
                                                      ",Handle{9}) VALUES ({0},@Osszjov,{1},{2},{3},{4},{5}" +
                                                      ",@szorzo,@alsohatar,@felsohatar,@szorzo2,{6}" +
                                                      ",@FogyasztasiEgyseg,{7},@Lakasnagysag,@TamogatasMerteke,{8}{10})",

                                                                                      "@Datum",
                                                                                      "@Nagykoru",
                                                                                      "@Kiskoru",
                                                                                      "@NagyKoruFogy",
                                                                                      "@KisKoruFogy",
                                                                                      "@ElismertKOltseg",
                                                                                      "@Eggyuttlakok",
                                                                                      "@EgyedulNeveli",
                                                                                      "@Handle", InsertedId, InsertedId.Length > 0 ? ",@InsertedValue" : "", InsertedId.Replace(",",""));

            try
            {
                Fuggvenyek.DBFuncs.execSql(sqlCom, ARParameters);
            }
            catch(Exception ex)
            {
                string Hard = "A számolási paraméterek mentése nem sikerült!";
                // Administrators also see the exception message on a new line.
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(Page))
                {
                    Hard += string.Format("{0}{1}", Environment.NewLine, ex.Message);
                }

                MessageControlErrorOsszeg.myInitPage(false, Hard, "350");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Prepares the comment text that getParData hands out. When the checkbox is ticked it is a
        /// multi-line list of all inputs and results; otherwise it is an empty string, which still
        /// overwrites any earlier text.
        /// </summary>
        private void saveParTable()
        {
            // Placeholder numbers are not in list order; each maps to the argument at that
            // position, e.g. {7} is the date and {19} the payable amount. Empty count boxes print
            // as the word null.
            string Szov = GraphicalCheckBoxMegjegyzesbe.Checked ? string.Format(@"

Az elmentett paraméterek:
Segély számítás dátuma: {7}
Nagykorúak száma: {0}
Kiskorúak száma: {1}
Nagykorú fogyatékos vagy magasabb összegű családi pótlékban részesülők száma: {2}
Kiskorú magasabb összegű családi pótlékban részesülők száma: {3}
Gyermeküket egyedül nevelők száma: {4}
Fogyasztási egység: {14}
Össz jövedelem: {8}
Együttlakók: {6}
Fogy. egys. jutó jövedelem: {18}
Elismert költség: {5}
Elismert lakásnagyság: {10}
Elismert havi költség: {17}
Szociális vetítési alap: {16}
Szorzó, ha az egyfőre jutó jövedelem < NyM*0,5: {13}
Elismert havi költség alsó határa, a család összjövedelmének: {11}
Egy főre jutó jövedelem felső határa a nyugdíjminimum: {12}
Képlet szorzó: {9}
Támogatás mértéke: {15}
Támogatás összege: {19}
            ", ((TextBox)TextBoxDBNagykoruakSzama).Text.Length > 0 ? ((TextBox)TextBoxDBNagykoruakSzama).Text : "null",
                                               ((TextBox)TextBoxDBKiskoruakSzama).Text.Length > 0 ? ((TextBox)TextBoxDBKiskoruakSzama).Text : "null",
                                               ((TextBox)TextBoxDBNagykorFogy).Text.Length > 0 ? ((TextBox)TextBoxDBNagykorFogy).Text : "null",
                                               ((TextBox)TextBoxDBKiskorFogy).Text.Length > 0 ? ((TextBox)TextBoxDBKiskorFogy).Text : "null",
                                               ((TextBox)TextBoxDBGyermeketEgyed).Text.Length > 0 ? ((TextBox)TextBoxDBGyermeketEgyed).Text : "null",
                                               ((TextBox)TextBoxDBElismertKolt).Text.Length > 0 ? ((TextBox)TextBoxDBElismertKolt).Text : "null",
                                               ((TextBox)TextBoxDEgyuttlakok).Text.Length > 0 ? ((TextBox)TextBoxDEgyuttlakok).Text : "null",
                                               ((TextBox)TextBoxDBDatum).Text,((TextBox)TextBoxDBCsalOsszJov).Text,
                                               Fuggvenyek.StringFunctions.NumberFunctions.convertNumber(((TextBox)TextBoxDBTamMertPar2).Text),
                                               ((TextBox)TextBoxDBElismertLakMeret).Text, ((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text,
                                               ((TextBox)TextBoxDBFelsoHatSzaz).Text, ((TextBox)TextBoxDBSzorzo).Text,
                                               ((TextBox)TextBoxDBFogyEgys).Text, ((TextBox)TextBoxDBTamogatMert).Text, ((TextBox)TextBoxDBOregsegiNyugdMin).Text,
                                               ((TextBox)TextBoxDBElismertHaviKolt).Text, ((TextBox)TextBoxDBFogyEgysJov).Text, ((TextBox)TextBoxDBTamogatasOssz).Text) : "";

            // Stored per page and module, so getParData must be called with the same module for
            // the text to be found.
            ServerVariables.putStatServerVariablesOnPageWithModul(Page, "", WebIKSZ.getModulIDStat().ToString(), SESSIONLFTPARTOCOMMENT, Szov);
        }

        /// <summary>
        /// Key shared by saveParTable, getParData and tempCancel.
        /// </summary>
        private static readonly string SESSIONLFTPARTOCOMMENT = "SESSIONLFTPARTOCOMMENT";

        /// <summary>
        /// Returns the stored comment text once: it is cleared right after reading, so a second
        /// call returns an empty string until saveParTable runs again.
        /// </summary>
        public static string getParData (Page page)
        {
            string Sz = ServerVariables.getStatServerVariablesOnPageWithModul<string>(page, "", WebIKSZ.getModulIDStat().ToString(), SESSIONLFTPARTOCOMMENT);
            ServerVariables.clearStatServerVariablesOnPageWithModul(
            page, "", WebIKSZ.getModulIDStat().ToString(), SESSIONLFTPARTOCOMMENT);

            return Sz ?? "";
        }

        /// <summary>
        /// Copies the newest parameter row of a request into a new row tied to an admission. It
        /// first deletes rows that have a positive Handle equal to the request's client and no
        /// KerelemID, which covers that client's standalone rows and rows already tied to an
        /// admission. The copy takes Handle from EllKerelem's UgyfelID and leaves KerelemID NULL.
        /// Nothing is inserted when the request has no saved row.
        /// </summary>
        public static void insertParTable(SqlConnection con, string KerelemID, string FelvetelID = "null")
        {
            string sqlCom = "DELETE FROM EllLftParameter WHERE Handle IS NOT NULL AND Handle>0 AND KerelemID IS NULL AND Handle IN (SELECT UgyfelID FROM EllKerelem WHERE KerelemID=@KerelemID)" +
                                          ";INSERT INTO EllLftParameter(FelvetelID,Datum,OsszJov,Eggyuttlakok,ElismertKOltseg,Lakasnagysag,szorzo,alsohatar,felsohatar,TamogatasMerteke,szorzo2,Handle,Nagykoru,KisKoru,NagyKoruFogy,KisKoruFogy,EgyedulNeveli,FogyasztasiEgyseg)" +
                                          " SELECT @FelvetelID,Datum,OsszJov,Eggyuttlakok,ElismertKOltseg,Lakasnagysag,szorzo,alsohatar,felsohatar,TamogatasMerteke,szorzo2,UgyfelID AS Handle,Nagykoru,KisKoru,NagyKoruFogy,KisKoruFogy,EgyedulNeveli,FogyasztasiEgyseg FROM (SELECT TOP 1 * FROM EllLftParameter WHERE KerelemID=@KerelemID ORDER BY EllLftParameterID DESC ) EllLftParameter " +
                                          " LEFT OUTER JOIN (SELECT KerelemID,UgyfelID FROM EllKerelem WHERE KerelemID=@KerelemID) KER ON EllLftParameter.KerelemID = KER.KerelemID";

            // A null KerelemID is sent as DBNull. A FelvetelID given as null, or as the text null
            // in any casing (the default), also becomes DBNull.
            SqlParameter[] ARParameters = {new SqlParameter("@KerelemID", (object)KerelemID ?? DBNull.Value),
                                           new SqlParameter("@FelvetelID", FelvetelID == null || FelvetelID.Equals("null", StringComparison.OrdinalIgnoreCase) ? (object)DBNull.Value : FelvetelID) };

            Fuggvenyek.DBFuncs.execSql(sqlCom, ARParameters);
        }

        /// <summary>
        /// Loads saved parameters. With a client ID, only standalone rows (no request, no
        /// admission) are read. Otherwise the admission ID is used, as the save keys by it, and the
        /// request ID only when there is no admission. Returns false when nothing is found, so the
        /// caller computes fresh values.
        /// </summary>
        private bool selectParTable(string ellatott=null)
        {
            // Kerelmi matters only when no client ID is passed; the admission box is checked
            // first.
            bool Kerelmi = true;

            if (((TextBox)TextBoxDBFelvetel).Text.Length > 0)
            {
                Kerelmi = false; //ID-kat tekintve csak az egyikből szabadna lennie kell
            }
            else if (((TextBox)TextBoxDBKerelem).Text.Length > 0)
            {
                Kerelmi = true; //ID-kat tekintve csak az egyikből szabadna lennie kell
            }else if(ellatott == null)
            {
                // With no ID and no client, it returns without querying.
                return false;
            }

            string Softer;
            string Azonosito;

            // A passed client ID takes precedence over the ID boxes, and the newest standalone row
            // comes first through the descending EllLftParameterID order.
            if (ellatott != null)
            {
                Softer = "SELECT * FROM EllLftParameter WHERE Handle=@ID AND KerelemID IS NULL AND FelvetelID IS NULL ORDER BY EllLftParameterID DESC";
                Azonosito = ellatott;
            }
            else if (Kerelmi)
            {
                Softer = "SELECT * FROM EllLftParameter WHERE KerelemID=@ID";
                Azonosito = ((TextBox)TextBoxDBKerelem).Text;
            }
            else
            {
                Softer = "SELECT * FROM EllLftParameter WHERE FelvetelID=@ID";
                Azonosito = ((TextBox)TextBoxDBFelvetel).Text;
            }

            SqlParameter[] ARParameters = new SqlParameter[]{new SqlParameter("@ID", Azonosito)};

            DataRow Row = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(Softer, ARParameters, timeout: 300000);

            if (Row == null)
            {
                return false;
            }

            ((TextBox)TextBoxDBDatum).Text = Row["Datum"] != DBNull.Value ? Row["Datum"].ToString().ToDateFormat(true, false) : "";
            ((TextBox)TextBoxDBCsalOsszJov).Text = Convert.ToDouble(Row["Osszjov"].ToString()).ToString();
            ((TextBox)TextBoxDBNagykoruakSzama).Text = Row["Nagykoru"].ToString();
            ((TextBox)TextBoxDBKiskoruakSzama).Text = Row["Kiskoru"].ToString();
            ((TextBox)TextBoxDBNagykorFogy).Text = Row["NagyKoruFogy"].ToString();
            ((TextBox)TextBoxDBKiskorFogy).Text = Row["KisKoruFogy"].ToString();
            ((TextBox)TextBoxDBElismertKolt).Text = Row["ElismertKOltseg"].ToString();
            ((TextBox)TextBoxDBSzorzo).Text = Convert.ToDouble(Row["szorzo"].ToString()).ToString().Replace(".", ",");
            ((TextBox)TextBoxDBElismertKoltAlHatSzaz).Text = Convert.ToDouble(Row["alsohatar"].ToString()).ToString();
            ((TextBox)TextBoxDBFelsoHatSzaz).Text = Convert.ToDouble(Row["felsohatar"].ToString()).ToString();
            ((TextBox)TextBoxDBTamMertPar2).Text = (Row["szorzo2"] != DBNull.Value ? Convert.ToDouble(Row["szorzo2"].ToString()).ToString() : "").Replace(".", ",");
            ((TextBox)TextBoxDEgyuttlakok).Text = Row["Eggyuttlakok"].ToString();
            ((TextBox)TextBoxDBFogyEgys).Text = Row["FogyasztasiEgyseg"] != DBNull.Value ? Convert.ToDouble(Row["FogyasztasiEgyseg"].ToString()).ToString() : "";
            ((TextBox)TextBoxDBGyermeketEgyed).Text = Row["EgyedulNeveli"].ToString();
            ((TextBox)TextBoxDBElismertLakMeret).Text = Convert.ToDouble(Row["Lakasnagysag"].ToString()).ToString();
            ((TextBox)TextBoxDBTamogatMert).Text = Row["TamogatasMerteke"] != DBNull.Value ? Convert.ToDouble(Row["TamogatasMerteke"].ToString()).ToString().Replace(".", ",") : "";

            // Page_Load then leaves the restored counts and constants alone, and
            // calculateControls(false) keeps the saved consumption units, flat size and, unless
            // income per unit is below the threshold, the saved rate.
            return true;
        }
        #endregion
        #endregion
        #endregion
    }
}
