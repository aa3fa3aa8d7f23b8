/*
 * A user control that collects the data of a decision: the issuing authority (typed or chosen
 * through a browse popup), a type from a dropdown, a number, an issue date, a finality date and a
 * content given as free text or as a dropdown choice. The host sets the Is* flags and then calls
 * init, which wires the popup and fills the lists. On the first request, or when the type list
 * comes back empty, init picks the list filter and the content field from those flags.
 * resetControls clears the inputs and reloads the default authority from the database. After the
 * page's Load, a LoadComplete handler relabels the finality date from the year of the issue date.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.GyamHivatal.Common
{
public class HatarozatAdatok : System.Web.UI.UserControl , IDataPanelUserControl
{

    private Page page;
    private Panel PanelAdatok;
    private InterfaceMaster MyMasterPage;
    private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

    protected Panel APanel;
    protected Button ButtonTeszt;
    protected Label LabelCaption;
    protected Label LabelHatGyHivatalID;
    protected BelneDex.TextBoxInPairs TextBoxInPairsHatGyHivatalID;
    protected pages.UserControls.BrowseButton BrowseButtonHatGyHivatalIDBrowse;
    protected Label LabelHatTipus;
    protected DropDownList DropDownListHatTipus;
    protected pages.UserControls.InputText InputTextHatSzam;
    protected pages.UserControls.InputDate InputDateHatKelte;
    protected pages.UserControls.InputDate InputDateHatJogero;
    protected HtmlGenericControl DivTartalmaHezag;
    protected pages.UserControls.InputText InputTextHatTartalma;
    protected Label LabelHatTartalmaOrokbef;
    protected BelneDex.DropDownListDB DropDownListDBHatTartalmaOrokbef;
    protected RequiredFieldValidator ValTartalmaOrokbef;
    protected AjaxControlToolkit.ValidatorCalloutExtender VETartalmaOrokbef;
    protected pages.UserControls.Popup PopupHatGyHivatal;

    //karakterláncok:
    public string Caption
    {
        get { return this.LabelCaption.Text; } set { this.LabelCaption.Text = value; }
    }
    public Panel AdatPanel
    {
        get { return this.APanel; }
    }
    public string SzervCaption
    {
        get { return LabelHatGyHivatalID.Text; }
        set { LabelHatGyHivatalID.Text = value; }
    }
    public string HatSzamAsString
    {
        get { return this.InputTextHatSzam.Text; }
    }
    public string HatKelteAsString
    {
        get { return this.InputDateHatKelte.Text; }
    }
    public DateTime HatKelteAsDate
    {
        // DateTime.Parse uses the current culture and throws a FormatException on empty or
        // unparsable text, so read this only after the text is known to be filled, for example
        // through isFullKitoltve.
        get { return DateTime.Parse(this.HatKelteAsString); }
    }
    public string HatJogeroAsString
    {
        get { return this.InputDateHatJogero.Text; }
    }
    public DateTime HatJogeroAsDate
    {
        get { return DateTime.Parse(this.HatJogeroAsString); }
    }
    public BelneDex.TextBoxDB GetJogeroTextBoxDB { get { return this.InputDateHatJogero.GetTextBoxDB; } }
    //beültetendő dolgok:logikai értékek

    private bool FIsKapcsolattartas;

    /// <summary>
    /// The flags are plain fields and are not kept in view state, so they revert to false on every
    /// postback unless the host sets them again before calling init or resetControls.
    /// </summary>
    public bool IsKapcsolattartas
    {
        get { return FIsKapcsolattartas; }
        set { FIsKapcsolattartas = value; }
    }
    private bool FIsVedelembeVetel;

    public bool IsVedelembeVetel
    {
        get { return FIsVedelembeVetel; }
        set { FIsVedelembeVetel = value; }
    }
    private bool FIsOrokbefNyilv;

    public bool IsOrokbefNyilv
    {
        get { return FIsOrokbefNyilv; }
        set { FIsOrokbefNyilv = value; }
    }
    private bool FIsGondnoksag;

    public bool IsGondnoksag
    {
        get { return FIsGondnoksag; }
        set { FIsGondnoksag = value; }
    }
    public int HatTartalmaMaxLenght
    {
        get { return InputTextHatTartalma.TextMaxLength; }
        set { InputTextHatTartalma.TextMaxLength = value; }
    }
    private bool FIsIdeiglHatElh;

    public bool IsIdeiglHatElh
    {
        get { return FIsIdeiglHatElh; }
        set { FIsIdeiglHatElh = value; }
    }
    //logikai értékek
    public bool DontesVisible//kicsit irreális, hogy csak dontesvizsgálat van benne, de ez nem hiba
    {
        // The getter reads only the label's visibility, while the setter shows or hides the label
        // and the dropdown together.
        get { return this.LabelHatTipus.Visible; }
        set
        {
            Fuggvenyek.Control_Functions.setControlsVisible(value, this.LabelHatTipus, this.DropDownListHatTipus);
        }
    }
    public bool KotelezoHatSzamaKelteJogeros
    {
        // The getter is true only when all three inputs are required, so a mix of settings reads
        // as false.
        get { return this.InputTextHatSzam.Required && this.InputDateHatKelte.Must && this.InputDateHatJogero.Must; }
        set
        {
            this.InputTextHatSzam.Required = value;
            this.InputDateHatKelte.Must = value;
            this.InputDateHatJogero.Must = value;
        }
    }
    /// <summary>
    /// All five inputs must be non-empty for a true result; the content fields are not checked.
    /// </summary>
    public bool isFullKitoltve()
    {
        return
            !string.IsNullOrEmpty(this.TextBoxInPairsHatGyHivatalID.Text) &&
            !string.IsNullOrEmpty(this.DropDownListHatTipus.Text) &&
            !string.IsNullOrEmpty(this.InputTextHatSzam.Text) &&
            !string.IsNullOrEmpty(this.InputDateHatKelte.Text) &&
            !string.IsNullOrEmpty(this.InputDateHatJogero.Text);
    }
    public bool IsOrokbefogadhatonakNyilvanitotta
    {
        // True only when the selected value is "A". The dropdown is filled and shown only when
        // init runs with IsOrokbefNyilv set.
        get { return ((DropDownListDBHatTartalmaOrokbef.SelectedItem.Value.Equals("A")) ? true : false); }
    }

    public void resetControls()
    {
        InputTextHatSzam.Text = string.Empty;
        InputDateHatKelte.Text = string.Empty;
        InputDateHatJogero.Text = string.Empty;
        DropDownListHatTipus.SelectedIndex = 0;
        InputTextHatTartalma.Text = string.Empty;
        // The content dropdown is reset only under IsOrokbefNyilv, the only case in which init
        // fills it.
        if (IsOrokbefNyilv) DropDownListDBHatTartalmaOrokbef.SelectedIndex = 0;

        // A connection is opened only to load the own organisation as the default authority, and
        // the using block disposes it afterwards.
        using (var conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (!conn.State.Equals(System.Data.ConnectionState.Open))
                conn.Open();
            TextBoxInPairsHatGyHivatalID.loadDataNullable(pages.Common.SqlViews.getSajatSzervezetunk(conn));
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The relabelling runs in LoadComplete so that it sees posted-back values and anything the
        // host set during its own Load. Event subscriptions do not survive requests, so the
        // handler is attached again on each load.
        this.Page.LoadComplete += Page_LoadComplete;
    }
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        // When the issue date is empty, the label keeps its current text. For example, 2017-05-10
        // gives year 2017, which is below 2018, so the first text is used; 2018-01-01 gives the
        // second text.
        if (InputDateHatKelte.GetTextBoxDB.Text != string.Empty)
        {
            if (InputDateHatKelte.Date.Year < 2018) InputDateHatJogero.LabelDate = "Jogerős:";
            else InputDateHatJogero.LabelDate = "Végleges:";
        }

    }
    /// <summary>
    /// The Is* flags must be set before this call, because the list filters and the content field
    /// are chosen from them here.
    /// </summary>
    public void init(Page page, Panel PanelAdatok, InterfaceMaster MyMasterPage)
    {
        this.page = page;
        this.PanelAdatok = PanelAdatok;
        this.MyMasterPage = MyMasterPage;
        this.MyMasterControl = MyMasterPage.getMasterControl();
        this.PopupHatGyHivatal.myInit(this.BrowseButtonHatGyHivatalIDBrowse, GyHivCommon.TABLE_JOGISZ, this.TextBoxInPairsHatGyHivatalID, GyHivCommon.PK_JOGISZ, this.APanel);
        // The block runs on the first request and also on any postback whose type list has no
        // items, so the lists are filled again in that case.
        if (!IsPostBack || DropDownListHatTipus.Items.Count == 0)
        {
            // The test button is shown only to admins, and its visibility is set only on the first
            // request.
            if (!IsPostBack) this.ButtonTeszt.Visible = MyMasterPage.IsAdmin;
            // IsVedelembeVetel wins and selects "HVNI". Otherwise IsIdeiglHatElh or IsGondnoksag
            // hides the type and uses "HVN", then IsKapcsolattartas uses "HVNE", and the default
            // is "HVN". For example, IsGondnoksag with IsKapcsolattartas gives a hidden type with
            // "HVN".
            if (!IsVedelembeVetel)
            {
                if (IsIdeiglHatElh || IsGondnoksag)
                {
                    LabelHatTipus.Visible = false;
                    DropDownListHatTipus.Visible = false;
                    Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListHatTipus, ListaData.Common.HatarozatVegzes, true, "HVN");
                }
                else if (!IsKapcsolattartas) Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListHatTipus, ListaData.Common.HatarozatVegzes, true, "HVN");
                else Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListHatTipus, ListaData.Common.HatarozatVegzes, true, "HVNE");
            }
            else
            {
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListHatTipus, ListaData.Common.HatarozatVegzes, true, "HVNI");
            }
            // The content becomes a required dropdown in place of the free text, and the number
            // and both dates become required. When IsOrokbefNyilv and IsGondnoksag are both set,
            // the branch below is skipped.
            if (IsOrokbefNyilv)
            {
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListDBHatTartalmaOrokbef, ListaData.OrokbefogadhatonakNyilv.Tartalma, false, false, "");
                InputTextHatTartalma.Visible = false;
                InputTextHatTartalma.Kotelezo = 0;
                DropDownListDBHatTartalmaOrokbef.Kotelezo = 1;
                Fuggvenyek.Control_Functions.setControlsVisible(true, LabelHatTartalmaOrokbef, DropDownListDBHatTartalmaOrokbef);
                DivTartalmaHezag.Visible = false;
                KotelezoHatSzamaKelteJogeros = true;
                ValTartalmaOrokbef.Enabled = true;
                VETartalmaOrokbef.Enabled = true;
                Fuggvenyek.Control_Functions.setKotelezo(LabelHatTartalmaOrokbef);
            }
            else if (IsGondnoksag)
            {
                LabelHatGyHivatalID.Text = "Gondnokrendelő határozatot hozó gyámhivatal:";
                // This hides the label and the dropdown together; they are already hidden unless
                // IsVedelembeVetel is set.
                DontesVisible = false;
            }
        }
    }
    /// <summary>
    /// Fills the inputs with sample data. The authority is the JogiSzemely row with the highest
    /// DefaultJSZ.
    /// </summary>
    public void OnTeszt(object sender, EventArgs e)
    {
        var DRC=Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataRowCollection>("select top 1 JogiSzemelyID from JogiSzemely order by DefaultJSZ DESC",null,null,true,null,300000);
        this.TextBoxInPairsHatGyHivatalID.loadDataNullable(DRC[0][0].ToString());
        Random rnd = new Random();
        // Next returns 100000 to 899999, so two six-digit draws are joined into 12 digits. For
        // example, draws of 123456 and 654321 give "123456654321".
        InputTextHatSzam.Text = rnd.Next(100000, 900000).ToString()+rnd.Next(100000,900000);
        InputDateHatKelte.Text= DateTime.Now.ToStr();
        InputDateHatJogero.Text = DateTime.Now.ToStr();
        InputTextHatTartalma.Text = InputTextHatSzam.Text + "\n" + InputDateHatKelte.Text  ;
        // Index 1 is the second entry of the list.
        if (DropDownListHatTipus.Items.Count > 0) DropDownListHatTipus.SelectedIndex = 1;
    }
}
}
