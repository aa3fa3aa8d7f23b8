/*
 * Maintains the Besorolas code table as a master grid with a detail grid of EllJogcimBesorolas
 * rows, on the MasterAndDetail master page. Page_Load rewires data sources and button handlers on
 * every request. Selecting or creating a detail row refills two cascading dropdowns, EllForma
 * first and then the Jogcim items of that EllForma, with DDLEv choosing which rows they offer.
 * Each dropdown copies its value into a bound text box, and the detail save reads those boxes.
 * ViewState keeps the last DDLEv choice.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using BelneDex;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{

    public partial class Besorolas : System.Web.UI.Page
    {

        /// <summary>
        /// Master page that supplies both grid controls and the shared init, refresh and filter
        /// helpers this page calls.
        /// </summary>
        private MasterAndDetail MyMasterPage;

        /// <summary>
        /// Button bar of the master grid; its selected ID is the foreign key for detail refreshes.
        /// </summary>
        private MasterControl MyMasterControl;
        /// <summary>
        /// Button bar of the detail grid; its new, post and edit buttons get this page's handlers.
        /// </summary>
        private MasterControl MyDetailControl;

        /// <summary>
        /// Last DDLEv value, kept in ViewState so OnNewDetail can restore it on a later postback;
        /// it reads as "1" until something is stored.
        /// </summary>
        private string LastSzukites
        {
            get {
                return ViewState["LastSzukites"] != null ? ViewState["LastSzukites"].ToString() : "1";
            }
            set {
                ViewState["LastSzukites"] = value;
            }
        }


        /// <summary>
        /// STAT_BEGIN and STAT_END bound the period that the "1" filter checks EllFelvetel rows
        /// against; both are pasted into the SQL as quoted literals.
        /// </summary>
        private static readonly string STAT_BEGIN = "2015.12.01";
        private static readonly string STAT_END = "2016.12.31";

        /// <summary>
        /// Turns user text into a safe SQL integer literal: "42" gives "42", " -7 " gives "-7"
        /// (NumberStyles.Integer allows surrounding spaces and a sign), and "", "4a" or null give
        /// "NULL", so a comparison against it matches no rows.
        /// </summary>
        private static string ToSqlInt(string value)
        {
            long number;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }

        /// <summary>
        /// Runs on every request, because handlers attached with += and data source parameters are
        /// not kept between postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (MasterAndDetail)this.Page.Master;

            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            if (!IsPostBack)
            {
                // Sizing runs only on the first load.
                MyMasterPage.SetControlMax(Panel3, null, TabContainerMaster);
            }


            // DBTipus and ModulID are passed to the master data source as default parameter values
            // before it binds.
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = ((WebIKSZ)MyMasterPage.Master).getDBTipus().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = MyMasterPage.getModulID().ToString();

            MyMasterControl.ButtonAllVisible = false;

            MyMasterControl.DisableAutoCloseIfModal();
            MyDetailControl.DisableAutoCloseIfModal();

            // With a KSH parameter, every "(1=1)" in the master query also gets a BesorolasID
            // filter; a non-numeric KSH becomes "=NULL" and the grid shows nothing.
            if(Request.Params["KSH"] != null && !string.IsNullOrEmpty(Request.Params["KSH"].ToString())) {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("(1=1)",
                  "(1=1) and (B.BesorolasID=" + ToSqlInt(Request.Params["KSH"].ToString()) + ") ");
            }

            // The master and detail inits must follow the KSH rewrite so they pick up the changed
            // SelectCommand.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelEllatasAdatok,
              "EllBesorolas", "BesorolasID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturnMaster);

            // The detail grid is keyed by J.BesorolasID, which is filled through
            // TextBoxDBBesorolasID.
            MyMasterPage.InitLeszarmazottDetailDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelAdatokJogcim,
          "EllJogcimBesorolas", "JogcimBesorolasID", SzukitoControlDetail.DsMaster, IsPostBack,
          TextBoxDBBesorolasID,
          "J.BesorolasID", null);

            // Post and edit share onPost, so the bulk Jogcim insert can follow either action.
            MyDetailControl.getNewButton().Click += new ImageClickEventHandler(OnNewDetail);
            MyDetailControl.getPostButton().Click += new ImageClickEventHandler(onPost);
            MyDetailControl.getEditButton().Click += new ImageClickEventHandler(onPost);
            SzukitoControlDetail.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            DDLEv.SelectedIndexChanged += new EventHandler(DDLEv_SelectedIndexChanged);
            ((ListControl)InputDropDownEllFormaID.GetControl).SelectedIndexChanged += new EventHandler(OnEllFormaChange);
            ((ListControl)InputDropDownJogcimID.GetControl).SelectedIndexChanged += new EventHandler(OnEllJogcim);
            MyMasterPage.setDetailFKControl(TextBoxDBBesorolasID, "J.BesorolasID");

            MyMasterPage.getMyMasterPage().getMasterControl().addPlusCloseButton(Request);

        }

        /// <summary>
        /// When CheckBoxMindenJogcimre is ticked and a Jogcim is chosen, inserts one
        /// EllJogcimBesorolas row for each EllJogcim of the current EllForma. Jogcim rows already
        /// linked to this Besorolas are skipped, so running it twice adds nothing.
        /// </summary>
        private void onPost(object sender, EventArgs e)
        {

            if (CheckBoxMindenJogcimre.Checked && InputDropDownJogcimID.Text != null && InputDropDownJogcimID.Text.Trim() != "")
            {
                using (SqlConnection l_Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (l_Conn.State != ConnectionState.Open) l_Conn.Open();
                    try
                    {
                        // long.Parse throws on a non-numeric ID; the catch takes it, so no rows
                        // are inserted and no refresh runs.
                        Fuggvenyek.DBFuncs.execSql(string.Format(
                            "INSERT INTO EllJogcimBesorolas (BesorolasID,EllFormaID,JogcimID,RogzitoID,RogzitesDatuma) " +
                            "SELECT {0}, {1}, J.JogcimID, {2}, '{3}' FROM EllJogcim J WHERE J.EllFormaID={1} AND J.JogcimID NOT IN (SELECT Y.JogcimID FROM EllJogcimBesorolas Y WHERE Y.BesorolasID = {0})"
                            , long.Parse(((TextBox)TextBoxDBBesorolasID).Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                            long.Parse(((TextBox)TextBoxDBEllFormaID).Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                            MyMasterPage.getMyMasterPage().getUser(), Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(false)));
                        // Restores the detail query and reloads it filtered to the selected master
                        // ID, so the newly inserted rows appear.
                        MyDetailControl.setOrigSQL(SzukitoControlDetail.DsMaster.SelectCommand);
                        MyMasterPage.refreshDetail(MyMasterPage.addCondition(MyDetailControl, MyMasterPage.getDetailFKField() + "=" + MyMasterControl.getSelectedID()), false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Cleared after every post or edit, whether or not the insert ran, so the bulk insert
            // never repeats on its own.
            CheckBoxMindenJogcimre.Checked = false;
        }

        /// <summary>
        /// Prepares a new detail row: it shows the filter area, restores the last DDLEv choice,
        /// reloads the EllForma list and prefills recorder and date.
        /// </summary>
        protected void OnNewDetail(object sender, EventArgs e)
        {
            DivJogcimSzukit.Visible = true;

            DDLEv.SelectedValue = LastSzukites;
            DDLEv_SelectedIndexChanged(null, null);

            ((TextBox)TextBoxDBRogzitoID).Text = this.MyMasterPage.getMyMasterPage().getUser();
            ((TextBox)TextBoxDBRogzitesDatuma).Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(false);

        }

        /// <summary>
        /// Loads a selected detail row into the dropdowns. It hides the filter and resets DDLEv to
        /// its first item, so the lists are rebuilt with that filter before the stored IDs are
        /// applied.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {

            ((TextBox)TextBoxDBRogzitoID).Text = this.MyMasterPage.getMyMasterPage().getUser();
            DivJogcimSzukit.Visible = false;
            DDLEv.SelectedIndex = 0;
            DDLEv_SelectedIndexChanged(null, null);

            // A stored EllForma absent from the filtered list is looked up and added, or added as
            // a placeholder item, so the dropdown can still show the row's value.
            if (!InputDropDownEllFormaID.hasElement(((TextBox)TextBoxDBEllFormaID).Text)) {

                DataRowCollection dt = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>("select ellformaid, ellformateljesnev from ellforma where ellformaid = " +
                ToSqlInt(((TextBox)TextBoxDBEllFormaID).Text), null, null, true, null);
                if (dt != null && dt.Count > 0)
                {
                    ((ListControl)InputDropDownEllFormaID.GetControl).Items.Add(new ListItem(dt[0][1].ToString(), dt[0][0].ToString()));
                }
                else
                {
                    ((ListControl)InputDropDownEllFormaID.GetControl).Items.Add(new ListItem("[Törölt vagy inaktív elem]", ((TextBox)TextBoxDBEllFormaID).Text));
                }
            }
            // The EllForma value must be set before OnEllFormaChange, which builds the Jogcim list
            // for that EllForma.
            InputDropDownEllFormaID.Value = ((TextBox)TextBoxDBEllFormaID).Text;
            OnEllFormaChange(null, null);

            // Same check for Jogcim, matched on both JogcimID and EllFormaID so a Jogcim from
            // another EllForma is not taken.
            if (!InputDropDownJogcimID.hasElement(((TextBox)TextBoxDBJogcimID).Text))
            {
                DataRowCollection dt = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(string.Format(
                  "select JogcimID, JogcimTeljesNev from elljogcim " +
                  "where JogcimID = {0} and EllFormaID = {1} ", ToSqlInt(((TextBox)TextBoxDBJogcimID).Text), ToSqlInt(((TextBox)TextBoxDBEllFormaID).Text)), null, null, true, null);

                if (dt != null && dt.Count > 0)
                {
                    ((ListControl)InputDropDownJogcimID.GetControl).Items.Add(new ListItem(dt[0][1].ToString(), dt[0][0].ToString()));
                }
                else
                {
                    ((ListControl)InputDropDownJogcimID.GetControl).Items.Add(new ListItem("[Törölt vagy inaktív elem]", ((TextBox)TextBoxDBJogcimID).Text));
                }
            }
            InputDropDownJogcimID.Value = ((TextBox)TextBoxDBJogcimID).Text;

        }

        /// <summary>
        /// Copies the chosen Jogcim into the text box that the detail save binds.
        /// </summary>
        private void OnEllJogcim(object sender, EventArgs e)
        {
            ((TextBox)TextBoxDBJogcimID).Text = InputDropDownJogcimID.Value;
        }

        /// <summary>
        /// Stores the choice and rebuilds the EllForma list. A value other than "0" or "1" leaves
        /// both lists unchanged.
        /// </summary>
        private void DDLEv_SelectedIndexChanged(object sender, EventArgs e)
        {
            LastSzukites = DDLEv.SelectedValue;

            using (SqlConnection l_Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!l_Conn.State.Equals(ConnectionState.Open))
                {
                    l_Conn.Open();
                }

                // "0" offers active EllForma rows plus a fixed list of IDs, limited to the current
                // DBTipus, or to DBTipus 2, and to ModulID 13 and 14.
                if (DDLEv.SelectedValue.Equals("0"))
                {
                    InputDropDownEllFormaID.loadFromSql(l_Conn,

                       string.Format(@"
                        select F.EllformaID, (case when F.ModulID = 13 then 'Gyermekvédelem: ' else 'Szociálpolitika: ' end) + F.EllFormaTeljesNev EllFormaTeljesNev
                        from Ellforma F
                        where 
                          (F.aktiv=1 or F.EllFormaID in (2105,2202,2203,2106,1202,1102))
                          and (F.dbtipus=2 or F.dbtipus={0}) 
                          and (F.ModulID in (13,14))  
                        order by F.ModulID DESC, F.EllFormaTeljesNev ASC
                        ", MyMasterPage.getMyMasterPage().getDBTipus()));

                    // The Jogcim list is cut to one empty item until an EllForma is chosen.
                    InputDropDownJogcimID.loadFromArray(new string[,] { { "", "" } }, false);
                }
                else if (DDLEv.SelectedValue.Equals("1"))
                {

                    // "1" offers only EllForma rows with an EllFelvetel that overlaps the period:
                    // FolyositasDatum on or before STAT_END, and MegszunesDatuma, or the fallback
                    // literal when it is null, after STAT_BEGIN.
                    InputDropDownEllFormaID.loadFromSql(l_Conn,

                        string.Format(@"
                        select F.EllformaID, (case when F.ModulID = 13 then 'Gyermekvédelem: ' else 'Szociálpolitika: ' end) + F.EllFormaTeljesNev EllFormaTeljesNev
                        from Ellforma F
                        where 
                          (F.dbtipus=2 or F.dbtipus={0}) 
                          and (F.ModulID in (13,14))
                          and 
                            F.EllFormaID in 
                                (select EF.EllFormaID from EllFelvetel EF where EF.FolyositasDatum <= '{2}' and isnull(ef.MegszunesDatuma,'9900.01.01') > '{1}' )  
                        order by F.ModulID DESC, F.EllFormaTeljesNev ASC
                        ", MyMasterPage.getMyMasterPage().getDBTipus(), STAT_BEGIN, STAT_END)

                        );

                    InputDropDownJogcimID.loadFromArray(new string[,] { { "", "" } }, false);
                }
            }
        }
        /// <summary>
        /// Rebuilds the Jogcim list for the chosen EllForma under the same DDLEv rules, then copies
        /// the EllForma into its bound text box. An empty EllForma becomes "=NULL" and gives an
        /// empty list.
        /// </summary>
        private void OnEllFormaChange(object sender, EventArgs e)
        {

            using (SqlConnection l_Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!l_Conn.State.Equals(ConnectionState.Open))
                {
                    l_Conn.Open();
                }

                if (DDLEv.SelectedValue.Equals("0"))
                {
                    InputDropDownJogcimID.loadFromSql(l_Conn,

                        string.Format(@"
select J.JogcimID, J.JogcimTeljesNev
from EllJogcim J
where (J.aktiv=1 or J.EllFormaID in (2105,2202,2203,2106,1202,1102)) and J.EllFormaID = {1} and (J.dbtipus=2 or J.dbtipus={0})
order by J.JogcimTeljesNev
", MyMasterPage.getMyMasterPage().getDBTipus(), ToSqlInt(InputDropDownEllFormaID.Value))
                        );
                }
                else if (DDLEv.SelectedValue.Equals("1"))
                {

                    InputDropDownJogcimID.loadFromSql(l_Conn,

                        string.Format(@"
select J.JogcimID, J.JogcimTeljesNev
from EllJogcim J
where J.EllFormaID = {1} and (J.dbtipus=2 or J.dbtipus={0}) 
and J.JogcimID in 
    (select EF.JogcimID from EllFelvetel EF where EF.FolyositasDatum <= '{3}' and isnull(ef.MegszunesDatuma,'9900.01.01') > '{2}' )  
order by J.JogcimTeljesNev
", MyMasterPage.getMyMasterPage().getDBTipus(), ToSqlInt(InputDropDownEllFormaID.Value), STAT_BEGIN, STAT_END)
                        );
                }
            }

            ((TextBox)TextBoxDBEllFormaID).Text = InputDropDownEllFormaID.Value;
        }
    }
}
