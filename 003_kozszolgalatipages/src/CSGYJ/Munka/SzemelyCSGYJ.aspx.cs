/*
 * Builds the client detail page on the UgyfelAll master. Each load registers callbacks with the
 * master and its master control and wires the representative lookup popups; only the first load
 * opens a connection and fills the dropdowns. The disadvantaged-status (HHH) tab is a temp control
 * whose built-in save is replaced by a validating handler that calls tempSave only when the checks
 * pass. Selecting an HHH row reloads that record into Session. LoadDataConn, handed to the master
 * as ConnAtadas, fills the family grid from SzeCsaladTag.
 */
using System;
using System.Web;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.Classes;
using kozszolgalati.pages;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;
using Fuggvenyek;
using System.Linq.Expressions;


namespace kozszolgalati.pages.CSGYJ.Munka
{
  public partial class SzemelyCSGYJ : System.Web.UI.Page
  {
    /// <summary>
    /// Assigned again on every Page_Load; all the handlers below read it, so they depend on
    /// Page_Load having run first.
    /// </summary>
    Common.UgyfelAll MyMasterPage;
    MasterControl MyMasterControl;

    protected void Page_Load(object sender, EventArgs e)
    {
      MyMasterPage = (Common.UgyfelAll)Page.Master;
      MyMasterControl = MyMasterPage.MasterControl;
      MyMasterControl.BeforePostTemp = new MasterControl.PlusEventConWithID(NewPost);
      // The flag, the extra UpdateCommand from dsMasterPluszField and the family grid colour are
      // all applied before MyMasterPage.init() runs.
      MyMasterPage.CSGYJ = true;
      MyMasterPage.GetdsMaster.UpdateCommand += dsMasterPluszField.UpdateCommand;
      MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewCsalad);
      MyMasterPage.init();
      MyMasterPage.setDataPanels(new Panel[] { pnlMunkahelyiAdatok, pnlSzemelyiAdatok }, new Panel[] { });
      // The Anya, Apa, Gyam and GyamVagyonkezelo lookups share kepviseloSQL, whose {0} placeholder
      // takes a client ID. Each popup searches SzeUgyfel and targets a column under the U. alias.
      InputPairsButtonAnya.TextSql = kepviseloSQL;
      PopupAnya.myInit(InputPairsButtonAnya.GetButton, "SzeUgyfel", InputPairsButtonAnya.GetPairs, "U.KepviseloID", new Panel[] { pnlSzemelyiAdatok, MyMasterControl.getPanelBTN() });
      InputPairsButtonApa.TextSql = kepviseloSQL;
      PopupApa.myInit(InputPairsButtonApa.GetButton, "SzeUgyfel", InputPairsButtonApa.GetPairs, "U.Kepviselo2", new Panel[] { pnlSzemelyiAdatok, MyMasterControl.getPanelBTN() });
      InputPairsButtonGyam.TextSql = kepviseloSQL;
      PopupGyam.myInit(InputPairsButtonGyam.GetButton, "SzeUgyfel", InputPairsButtonGyam.GetPairs, "U.Kepviselo3", new Panel[] { pnlSzemelyiAdatok, MyMasterControl.getPanelBTN() });
      InputPairsButtonGyamVagyonkezeloID.TextSql = kepviseloSQL;
      PopupGyamVagyonkezelo.myInit(InputPairsButtonGyamVagyonkezeloID.GetButton, "SzeUgyfel", InputPairsButtonGyamVagyonkezeloID.GetPairs, "U.GyamVagyonkezeloID", new Panel[] { pnlSzemelyiAdatok, MyMasterControl.getPanelBTN() });
      PopupGondnok.myInit(InputPairsButtonGondnokID.GetButton, "SzeUgyfel", InputPairsButtonGondnokID.GetPairs, "U.GondnokID", new Panel[] { pnlSzemelyiAdatok, MyMasterControl.getPanelBTN() });
      PopupGondnokVagyonkezelo.myInit(InputPairsButtonGondnokVagyonkezelo.GetButton, "SzeUgyfel", InputPairsButtonGondnokVagyonkezelo.GetPairs, "U.GondnokVagyonkezeloID", new Panel[] { pnlSzemelyiAdatok, MyMasterControl.getPanelBTN() });
      // The lookup lists are filled only on the first request and are not reloaded on postbacks.
      if (!IsPostBack)
      {
        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
          // A newly constructed SqlConnection is closed, so this always opens it; the using block
          // closes it once LoadDataControls returns.
          if (!conn.State.Equals(ConnectionState.Open))
          {
            conn.Open();
          }
          LoadDataControls(conn);
        }
      }

      // The HHH tab is bound to dsHHH and table SzeUgyfelHHH keyed by SzUgyfelHHHID, and it has to
      // exist before the event hooks below attach to its grid and buttons.
      MyMasterPage.TempInitTabPanel4("Hátrányos - Halmozottan Hátrányos Helyzet", TempControlHHH, PanelHHH, dsHHH, "SzeUgyfelHHH", "SzUgyfelHHHID", null, null);
      TempControlHHH.GridViewtemp.SelectedIndexChanged += new EventHandler(UgyfelSzoc_SelectedIndexChanged);
      // With the built-in save disabled, the Save button runs only UgyfelSzoc_Click, which decides
      // whether tempSave is reached.
      TempControlHHH.disableSaveHandler();
      TempControlHHH.ButtonSave.Click += UgyfelSzoc_Click;
      TempControlHHH.ButtonAdd.Click += TempControlHHHAdd;
      DropDownListDBHH_v_HHH.SelectedIndexChanged += DropDownListDBHH_v_HHH_SelectedIndexChanged;
      //Intezmény adatainak betöltése
      PopupIntezmeny.myInitD2(this.BrowseButtonIntezmeny, "JogiSzemely", DropDownListDBIskola, intezmenySQL, intezmenyPK, new Panel[] { this.PanelHHH });

      // The button recalculates the HHH end date from the start date.
      ILBVegeCalc.setEvent(new EventHandler(OnILBVegeCalc));

      MyMasterPage.GridViewDatas.SelectedIndexChanged += new EventHandler(GridViewDatas_SelectedIndexChanged);
      // LoadDataConn is given to the master as the ConnAtadas callback; this page never calls it
      // directly.
      MyMasterPage.ConnAtadas = new MasterControl.PlusEventCon(LoadDataConn);
    }

    private void GridViewDatas_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The wording of the decision-date label depends on the issue date. For example, a Kelte of
    /// 2017-12-31 gives "Jogerős:" and 2018-01-01 gives "Végleges:". An empty Kelte leaves the
    /// label unchanged.
    /// </summary>
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
      if (this.InputDateKelte.GetTextBoxDB.Text != string.Empty)
      {
        if (this.InputDateKelte.Date.Year < 2018)
        {
          this.InputDateJogeros.LabelDate = "Jogerős:";
        }
        else
        {
          this.InputDateJogeros.LabelDate = "Végleges:";
        }
      }
    }

  
    /// <summary>
    /// All lookups are loaded over the one connection opened in Page_Load.
    /// </summary>
    private void LoadDataControls(SqlConnection con)
    {
      DataTable dtCselekvokepesseg = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT CS.Megnevezes, CS.ID FROM SzeCselekvokepesseg AS CS ");
      this.InputDropDownCselekvokepesID.loadFromDataTable(dtCselekvokepesseg, true, "");

      this.InputDropDownGyamTipus.loadFromArray(gyamTipusok, true, "");

      
      // Only the three listed relations are offered, ordered by the table's sorrend column.
      DataTable dtRokoniAg = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, @"SELECT MEGNEVEZES, ID FROM SzeRokoniAg
                    WHERE
                      MEGNEVEZES IN
                      ('nevelőszülő', 'egyéb rokon', 'nem rokon')
                    ORDER BY sorrend", null, "COLUMN1");
      this.InputDropDownKepviseloGyamRokonsagiFok3.loadFromDataTable(dtRokoniAg, true, "");

      this.InputDropDownGondnokTipus.loadFromArray(gondnokTipusok, true, "");
      // The three reason lists share one query; its text column is aliased Nev and its value field
      // is HHHOKID, so all three offer the same items.
      string strHHHOka1 = "SELECT HHHOKID, Rovidites Nev FROM SzeHalomozottanHatranyoshelyzetOk";
      string hhhOka1ValueField = "HHHOKID";
      Control_Functions.fillControl(con, this.DropDownListDBHHHOka1, strHHHOka1, hhhOka1ValueField, string.Empty, true);
      Control_Functions.fillControl(con, this.DropDownListDBHHHOka2, strHHHOka1, hhhOka1ValueField, string.Empty, true);
      Control_Functions.fillControl(con, this.DropDownListDBHHHOka3, strHHHOka1, hhhOka1ValueField, string.Empty, true);
    }

 
    private void LoadData_HaztartasKomfort()
    {
      string myID = "";

      MyMasterControl.putListTempTable(new TempOperation(myID, new TempControl { ID = myID, SessionDataTableName = myID },
        new SqlDataSource
          {
            SelectCommand = @"SELECT BE.ID, KO.MEGNEVEZES, BE.Osszeg, @JogcimID AS JogcimID, KO.ID AS KomfortID
                                        FROM SzeHaztartasKomfort KO
                                        LEFT OUTER JOIN BerLakJogcimBesor BE ON KO.ID = BE.KomfortID AND BE.JogcimID = @JogcimID
                                        WHERE 1=1 ORDER BY Megnevezes",
            UpdateCommand = "JogcimID,KomfortID,Osszeg"
          },
          "BerLakJogcimBesor", "JogcimID", "ID", MyMasterPage.MasterPage, false, MyMasterControl.getGridView().SelectedValue.ToString()));
    }

    private void NewPost(SqlConnection con, string postID)
    {
 
    }

    private void UgyfelSzoc_Click(object sender, ImageClickEventArgs e)
    {
      // For the multiply disadvantaged status (value "1") a second reason is required when the
      // first reason's ID is below 4 or reason one is empty.
      if (DropDownListDBHH_v_HHH.SelectedValue.Equals("1") && DropDownListDBHHHOka2.SelectedValue.ToString() == string.Empty && (DropDownListDBHHHOka1.SelectedValue.ToString() == string.Empty || int.Parse(DropDownListDBHHHOka1.SelectedValue.ToString()) < 4))
        MyMasterPage.MasterPage.setLBLMessage("Nem töltötte ki a Hátrányos - Halmozottan Hátrányos Helyzet oka kettőt!", false);
      else
      {
        // Empty reasons get distinct placeholders so that two blanks never count as duplicates.
        // For example, reasons 5, empty and empty become 5, 52 and 53 and pass, while 5, 5 and
        // empty fail.
        string val2 = !string.IsNullOrEmpty(DropDownListDBHHHOka1.SelectedValue) ? DropDownListDBHHHOka1.SelectedValue : "51";
        string val3 = !string.IsNullOrEmpty(DropDownListDBHHHOka2.SelectedValue) ? DropDownListDBHHHOka2.SelectedValue : "52";
        string val4 = !string.IsNullOrEmpty(DropDownListDBHHHOka3.SelectedValue) ? DropDownListDBHHHOka3.SelectedValue : "53";
        // The duplicate check applies only to status "1"; for any other status tempSave runs after
        // the first check.
        if(DropDownListDBHH_v_HHH.SelectedValue.Equals("1") && (val2.Equals(val3) || val2.Equals(val4) || val3.Equals(val4)))
          MyMasterPage.MasterPage.setLBLMessage("Két kiválasztott ok nem lehet egy forma!", false);
        else
        {
          TempControlHHH.tempSave();
        }
      }
    }

    private void OnILBVegeCalc(object sender, EventArgs e)
    {
      try
      {
        // The end date is one year after the start, minus a day. For example, 2020-03-01 gives
        // 2021-02-28, and 2020-02-29 gives 2021-02-28 minus one day, which is 2021-02-27. Any
        // exception leaves the end date unchanged.
        DateTime tempDate = this.InputDateHHHKezdete.Date.AddYears(1).AddDays(-1);
        this.InputDateHHHVege.Date = tempDate;
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Reads the selected HHH row in full from the database and stores the one-row DataTable in
    /// Session under HHHKivalasztottId. The stored value is the table, not just the ID.
    /// </summary>
    private void UgyfelSzoc_SelectedIndexChanged(object sender, EventArgs e)
    {
      using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        if (conn.State != ConnectionState.Open)
          conn.Open();
        DataTable dt = new DataTable();
        using (SqlCommand cmd = new SqlCommand("select SzUgyfelHHHID, ErvenyessegKezdete, ErvenyessegVege, FelvetelID, HHHOKID1, HHHOKID2, HHHOKID3, HH_v_HHH, JogiszemelyID, KezdeteHatszam, Kelte, Jogeros from SzeUgyfelHHH where SzUgyfelHHHID = @SzUgyfelHHHID ", conn))
        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
        {
          cmd.Parameters.AddWithValue("@SzUgyfelHHHID", TempControlHHH.GridViewtemp.SelectedValue);
          da.Fill(dt);
        }

        // Visibility follows the status dropdown's current selection, not the fetched row.
        Set2H3HOkokVisible();

        Session["HHHKivalasztottId"] = dt;
      }
    }

    protected void DropDownListDBHH_v_HHH_SelectedIndexChanged(object sender, EventArgs e)
    {
      Set2H3HOkokVisible();
    }

    /// <summary>
    /// Reasons 2 and 3 and their labels are shown only for status "1", which is also the only
    /// status where the save handler requires and compares them.
    /// </summary>
    private void Set2H3HOkokVisible()
    {
      if (DropDownListDBHH_v_HHH.SelectedValue.Equals("1"))
      {
        labelHHHOka2.Visible = true;
        DropDownListDBHHHOka2.Visible = true;

        labelHHHOka3.Visible = true;
        DropDownListDBHHHOka3.Visible = true;
      }
      else
      {
        labelHHHOka2.Visible = false;
        DropDownListDBHHHOka2.Visible = false;

        labelHHHOka3.Visible = false;
        DropDownListDBHHHOka3.Visible = false;
      }
    }
    /// <summary>
    /// Passes the master's KepviseloID and the selected client ID in the query string as kepvisleID
    /// and ugyfelId.
    /// </summary>
    protected void IMGbtnHHHTobbiGyerek_Click(object sender, ImageClickEventArgs e)
    {
      Response.Redirect(string.Format("~/pages/WinIKSZ_Szoc/szoc_pages/HHHTobbiTestver.aspx?kepvisleID={0}&ugyfelId={1}", MyMasterPage.KepviseloID, MyMasterControl.getSelectedID()));
    }

     
    /// <summary>
    /// Only active JogiSzemely rows are offered to PopupIntezmeny, keyed by JogiSzemelyID.
    /// </summary>
    static readonly string intezmenySQL = "SELECT JogiSzemelyID ,Nev FROM JogiSzemely WHERE Aktiv = 1";

    static readonly string intezmenyPK = "JogiSzemelyID";

    /// <summary>
    /// Produces one text per address row: name, birth date in yyyy.mm.dd form (style 102), address
    /// type, then the parcel number when CimBeallitas = 1, otherwise the street and house number. A
    /// client with several addresses gives several rows. A client with no address row gets NULL
    /// text, because + with NULL yields NULL under default SQL Server settings.
    /// </summary>
    static readonly string kepviseloSQL = @"SELECT 
	                                        U.UgyfelNev + ' Szül. idő: ' + CONVERT(VARCHAR(10), U.SzulIdo, 102) +
                                            ' Cím : ' + T.Megnevezes + ': ' +
	                                        CASE WHEN UC.CimBeallitas = 1 THEN
	   	                                        (CT.IrSzam + ' ' + CT.TelepulesNev + ' Helyrajzi szám: ' + ISNULL(UC.Helyrajziszam, '') )
                                            ELSE
	                                            (CT.IrSzam + ' ' + CT.TelepulesNev + ' ' + ISNULL(CU.UtcaNev, '') + ' ' +
    		                                        ISNULL(UC.Hazszam, '') )
                                            END AS UgyfelAdatok
                                        FROM SzeUgyfel AS U 
	                                        LEFT OUTER JOIN SzeUgyfelCim AS UC ON U.UgyfelID = UC.UgyfelID
                                            LEFT OUTER JOIN CimTipus AS T ON UC.CimTipusID = T.ID
	                                        LEFT OUTER JOIN CimTelepules AS CT ON UC.TelepulesID = CT.TelepulesID
                                            LEFT OUTER JOIN CimUtca AS CU ON UC.UtcaID = CU.UtcaID
                                            LEFT OUTER JOIN CimKozterJellege AS CKJ ON CU.JellegID = CKJ.KozJellegID
                                        WHERE 
	                                        U.UgyfelID = {0}";

    /// <summary>
    /// Rows of two strings, a label and a one-letter code, passed to loadFromArray.
    /// </summary>
    public static readonly string[,] gyamTipusok = new string[,]
    {
      { "gyám", "Á"}, {"gyermekvédelmi gyám", "E"},
    };

    public static readonly string[,] gondnokTipusok = new string[,]
    {
      { "eseti gondnok", "E"}, { "hivatásos gondnok", "H"}
    };

    /// <summary>
    /// A new HHH entry starts from the first status item, with the reason 2 label and list hidden.
    /// </summary>
    private void TempControlHHHAdd(object sender, ImageClickEventArgs e)
    {
      this.DropDownListDBHH_v_HHH.SelectedIndex = 0;
      this.labelHHHOka2.Visible = false;
      this.DropDownListDBHHHOka2.Visible = false;
    }


    /// <summary>
    /// Enables tab 5 as "Családi adatok" and binds GridViewCsalad to every member of each family in
    /// which the selected client lives with the family (CsaladdalEgyuttEl = 1). The client's own
    /// row is included, and the dates are formatted as yyyy.mm.dd.
    /// </summary>
    public void LoadDataConn(SqlConnection con)
    {
      MyMasterPage.TabPanel5Enabled = true;
      MyMasterPage.TabPanel5HeaderText = "Családi adatok";

      System.Data.DataTable dt = new System.Data.DataTable();
      using (SqlCommand cmd = new SqlCommand(@"SELECT
	                 T.ID
                    ,CONVERT(VARCHAR(10), T.TagsagKezdete, 102) TagsagKezdete
                    ,CONVERT(VARCHAR(10), T.TagsagVege, 102) TagsagVege
                    ,T.CsaladdalEgyuttEl
                    ,U.UgyfelNev
                    ,CSO.MEGNEVEZES AS CsaladiOsszeTetel
                    ,ag.MEGNEVEZES AS RokoniAg
                    ,U.Aktiv
                FROM SzeCsaladTag AS T
	                LEFT OUTER JOIN SzeUgyfel AS U ON T.UgyfelID = U.UgyfelID
                    LEFT OUTER JOIN SzeCsaladiOsszetetel AS CSO ON T.CsaladiOsszetetelID = CSO.ID
                    LEFT OUTER JOIN SzeRokoniAg AS ag ON T.RokoniAgID = ag.ID

                WHERE
  	                T.CsaladID IN
                    (
    	                SELECT
        	                T_SUB.CsaladID
                        FROM SzeCsaladTag AS T_SUB
                        WHERE
          	                T_SUB.UgyfelID = @UgyfelID
                            AND ISNULL(T_SUB.CsaladdalEgyuttEl, 0) = 1
                    )", con))
      using (SqlDataAdapter da = new SqlDataAdapter(cmd))
      {
        object selectedID = MyMasterControl.getSelectedID();
        // With no selected client the parameter is DBNull; UgyfelID = NULL matches no row, so the
        // grid binds empty.
        cmd.Parameters.AddWithValue("@UgyfelID", selectedID ?? DBNull.Value);
        da.Fill(dt);
      }

      this.GridViewCsalad.DataSource = dt;
      this.GridViewCsalad.DataBind();
    }
  }
}
