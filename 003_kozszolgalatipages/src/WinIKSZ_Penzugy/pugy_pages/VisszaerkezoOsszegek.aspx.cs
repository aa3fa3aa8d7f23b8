 /*
  * Records amounts that came back after a payment, stored in PugyVisszaErkezo and keyed by
  * VisszaErkezoID. Page_Load first turns the action-status dropdown into an extra where condition
  * and then registers the grid with the master page. On the first load it runs the search. It then
  * wires grid selection, the new, edit and post buttons, and three lookup popups. On a new record,
  * choosing a payment breakdown in the addressee popup runs a joined query that fills the
  * descriptive fields. Posting inserts the returned record, resets the payment state of the chosen
  * breakdown row, and hands the new ID to the master control.
  */
 using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public class VisszaerkezoOsszegek : System.Web.UI.Page
    {

        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Label LabelAllapotFeltetel;
        protected DropDownList DropDownListIntezkedesSz;
        protected SqlDataSource dsIntezkedesSz;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPugyBontasId;
        protected ImageButton ImageButtonReturn;
        protected Label Label1;
        protected Label LabelUgyfel;
        protected BelneDex.TextBoxDB TextBoxDBUgyfel;
        protected Label LabelEllFormaID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsEllFormaID;
        protected Label LabelJogcimID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogcimID;
        protected Label LabelTranzakcioID;
        protected BelneDex.TextBoxDB TextBoxDBTranzakcioID;
        protected Label LabelEsedekesDatum;
        protected BelneDex.TextBoxDB TextBoxDBEsedekesDatum;
        protected Label LabelFelvUgyiratszam;
        protected BelneDex.TextBoxDB TextBoxDBFelvUgyiratszam;
        protected Label LabelUtalasOsszeg;
        protected BelneDex.TextBoxDB TextBoxDBUtalasOsszeg;
        protected Label LabelUtalasDatum;
        protected BelneDex.TextBoxDB TextBoxDBUtalasDatum;
        protected Label LabelUtalasTipusID;
        protected DropDownList DropDownListUtalasTipusID;
        protected SqlDataSource DSUtalasTipus;
        protected Label LabelCimzettNev;
        protected BelneDex.TextBoxDB TextBoxDBCimzettNev;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonCimzett;
        protected Label LabelCimzettSzamlaszam;
        protected BelneDex.TextBoxDB TextBoxDBCimzettSzamlaszam;
        protected Label LabelCimzettUtalasCim;
        protected BelneDex.TextBoxDB TextBoxDBCimzettUtalasCim;
        protected Label LabelVisszaErkezesOkaID;
        protected RequiredFieldValidator RequiredFieldValidatorVisszaErkezesOkaID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderVisszaErkezesOkaID;
        protected DropDownList DropDownListVisszaErkezesOkaID;
        protected SqlDataSource dsVisszaErkezesOkaID;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonVisszaErkezesOka;
        protected kozszolgalati.pages.UserControls.InputDate InputDateJovairasDatuma;
        protected Label LabelJovairasBankiKivonat;
        protected BelneDex.TextBoxDB TextBoxDBJovairasBankiKivonat;
        protected Label LabelCaptionUjra;
        protected Label LabelVisszaErkezesIntezkedeseID;
        protected DropDownList DropDownListVisszaErkezesIntezkedeseID;
        protected SqlDataSource dsIntezkedes;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonIntezkedes;
        protected kozszolgalati.pages.UserControls.InputDate InputDateUjraFolyDatum;
        protected Label LabelUjraFolyBankiKivonat;
        protected BelneDex.TextBoxDB TextBoxDBUjraFolyBankiKivonat;
        protected Label LabelUjraFolyOsszeg;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderUjraFolyOsszeg;
        protected BelneDex.TextBoxDB TextBoxDBUjraFolyOsszeg;
        protected Label LabelRogzito;
        protected BelneDex.TextBoxDB TextBoxDBRogzito;
        protected Label LabelRogzitesDatuma;
        protected BelneDex.TextBoxDB TextBoxDBRogzitesDatuma;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        protected BelneDex.TextBoxDB TextBoxDFelvetelID;
        protected kozszolgalati.pages.UserControls.Popup PopupVisszaErkezesOka;
        protected kozszolgalati.pages.UserControls.Popup PopupIntezkedes;
        protected kozszolgalati.pages.UserControls.Popup PopupCimzett;

       protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Marks the amount, addressee and return-reason labels as mandatory.
            Fuggvenyek.Control_Functions.setKotelezo(LabelUtalasOsszeg, LabelCimzettNev, LabelVisszaErkezesOkaID);
            // Attached before GridViewData_SelectedIndexChanged, so it runs first on each
            // selection.
            GridViewData.SelectedIndexChanged += new System.EventHandler(GridViewData_SelectedIndexChangedBefore);
            if (!IsPostBack)
            {
                //keresési feltételek felvétele
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);// keresési feltételek felvétele
                // Item 1 is preselected on the first load. Because plusWhere only filters when the
                // index is above 0, the first list is already narrowed by this choice.
                DropDownListIntezkedesSz.SelectedIndex = 1;

            }

            // The extra condition is built before InitLeszarmazottDataSzukito and the first
            // Find_Click, so it applies to that search. An empty string (index 0) leaves the
            // master control's where untouched.
            string plusWhere1 = plusWhere();
            if (plusWhere1.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusWhere1);
            }
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "PugyVisszaErkezo", "VisszaErkezoID", dsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            { //első oldalbetöltésnél elsőkörben megjelenik a query result
                SzukitoControlMaster.Find_Click();
            }
            GridViewData.SelectedIndexChanged += new System.EventHandler(GridViewData_SelectedIndexChanged);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(onUpdate);
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(onNew);
            // The master control's default post handling is disabled so that onPost does the
            // insert and the extra updates.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(onPost);
            /////////////////////////////////////// BrowseButtons
            PopupVisszaErkezesOka.myInitD<DropDownList>(BrowseButtonVisszaErkezesOka,
             "PugyVisszaErkezesOka",
              DropDownListVisszaErkezesOkaID, dsVisszaErkezesOkaID, PanelAdatok, MyMasterControl.getPanelBTN());
            // The return-reason and action lookups each tie a popup to its dropdown and data
            // source, limited to the data panel and the master control's button panel.
            PopupIntezkedes.myInitD<DropDownList>(BrowseButtonIntezkedes, "PugyVisszaErkezesIntezkedese",
                DropDownListVisszaErkezesIntezkedeseID, dsIntezkedes, PanelAdatok, MyMasterControl.getPanelBTN());
            // The addressee popup writes the chosen breakdown ID into TextBoxInPairsPugyBontasId.
            // Its OK button then triggers BTNCimzettBrowse_Click to fill the rest of the form.
            PopupCimzett.myInit(BrowseButtonCimzett,
                      "PugyBontasView",
                      TextBoxInPairsPugyBontasId, null, PanelAdatok, MyMasterControl.getPanelBTN());
            PopupCimzett.ButtonOK.Click += new System.Web.UI.ImageClickEventHandler(BTNCimzettBrowse_Click);

        }
        private void GridViewData_SelectedIndexChangedBefore(object sender, System.EventArgs e)
        {
            // An existing record already has a recording date, so the field is shown and made
            // mandatory.
            TextBoxDBRogzitesDatuma.Visible = LabelRogzitesDatuma.Visible = true;
            TextBoxDBRogzitesDatuma.Kotelezo = 1;
        }
        private void GridViewData_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            TextBoxDBRogzito.Text = MyMasterPage.getUpdater();
            // For an existing record the breakdown cannot be changed, so the addressee browse
            // button is hidden; onNew shows it again.
            BrowseButtonCimzett.Visible = false;
        }

        protected void onNew(object sender, System.EventArgs e)
        {

            // A new record has no recording date yet, so the field is hidden and not required.
            TextBoxDBRogzitesDatuma.Visible = LabelRogzitesDatuma.Visible = false;
            TextBoxDBRogzitesDatuma.Kotelezo = 0;
            TextBoxDBRogzito.Text = MyMasterPage.getUpdater();
            BrowseButtonCimzett.Visible = true;
        }

        protected void onUpdate(object sender, System.EventArgs e)
        {
            // The current date is stamped before the master control switches to edit mode.
            TextBoxDBRogzitesDatuma.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow();
            MyMasterControl.Edit();
        }
        private void onPost(object sender, System.EventArgs e)
        {
            // With no breakdown chosen, posting returns without inserting anything or showing a
            // message.
            if (string.IsNullOrEmpty(TextBoxInPairsPugyBontasId.TextId))
            {
                return;
            }
            long pugyBontasId;
            // A non-numeric ID also returns silently. Only the parsed long value is formatted into
            // the SQL below.
            if (!long.TryParse(TextBoxInPairsPugyBontasId.TextId, out pugyBontasId))
            {
                return;
            }
            // This statement starts with a semicolon and is passed to InsertDBPlus together with
            // the insert; it clears the breakdown's UtalasDatum. Example: ID 42 gives "; UPDATE
            // PugyPenzugyBontas SET UtalasDatum=NULL WHERE PugyBontasID=42;".
            string InOsszeg = string.Format("; UPDATE PugyPenzugyBontas SET UtalasDatum=NULL WHERE PugyBontasID={0};", pugyBontasId);
            // Returns the breakdown row to unpaid: TranzakcioID and KifizetettOsszeg become NULL
            // and Fizetve becomes 'N'.
            string UpOsszeg = string.Format(@"UPDATE PugyPenzugyBontas SET TranzakcioID=null, Fizetve='N', KifizetettOsszeg=NULL WHERE PugyBontasID={0}", pugyBontasId);
            using (SqlConnection sqlConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))

            {
                if (sqlConnection.State != ConnectionState.Open)
                {
                    sqlConnection.Open();
                }
                // The order is insert, then reset the breakdown, then read the new ID through
                // setPostData, then Post. Any exception from these steps is shown through
                // SetExceptionLabel instead of propagating.
                try
                {
                    DataBase_Func.InsertDBPlus(sqlConnection, this.Page, "PugyVisszaErkezo", new[] { InOsszeg }, true, new Panel[] { PanelAdatok });
                    Fuggvenyek.DBFuncs.execSqlcon(sqlConnection, UpOsszeg);
                    string new1 = MyMasterControl.setPostData(sqlConnection);
                    // PostedNewId is assigned before Post() is called.
                    MyMasterControl.PostedNewId = new1;
                    MyMasterControl.Post();
                }
                catch (Exception ex)
                {
                    MyMasterPage.SetExceptionLabel(ex);
                }
            }

        }
        protected void BTNCimzettBrowse_Click(object sender, EventArgs e)
        {
            // The form is only filled when the popup reports a new record; on an existing one the
            // fields are left as they are.
            if (PopupCimzett.IsNew)
            {
                dataSetting(TextBoxInPairsPugyBontasId.TextId);
            }
        }

        private void dataSetting(string PugyBontasId)
        {
            // Placeholders in order are name, birthplace, birth date and mother's name. The same
            // format is used for the addressee and for the client.
            string Format = "{0} Szül: {1}, {2} Anyja n.:{3}";
            // An empty or non-numeric ID clears every dependent field instead of keeping stale
            // data.
            if (string.IsNullOrEmpty(PugyBontasId))
            {
                dataClear();
                return;
            }
            long pugyBontasIdValue;
            if (!long.TryParse(PugyBontasId, out pugyBontasIdValue))
            {
                dataClear();
                return;
            }
            // Starts from the breakdown row and joins the payment, the addressee client and
            // address, the admission and its client. EllForma and EllJogcim are inner joins, so a
            // breakdown whose admission lacks either gives no row. CONVERT style 102 returns dates
            // as yyyy.mm.dd. With SQL Server's default concatenation, a NULL part makes the whole
            // UtalasCim NULL.
            string sqlSelect = @"SELECT B.Osszeg,B.CimzettSzamlaszam,B.TranzakcioID,B.UtalasTipusID,CONVERT(varchar(12),B.EsedekesDatum,102) AS EsedekesDatum,CONVERT(varchar(12),B.UtalasDatum,102) AS UtalasDatum,(T.IrSzam+' '+T.TelepulesNev+', '+U.UtcaNev+' '+B.CimzettHazszam) AS UtalasCim,F.FelvetelID,F.EllFormaID AS EllFormaID,F.JogcimID AS JogcimID,F.FelvUgyiratszam AS FelvUgyiratSzam, SZV.UgyfelNev AS CimzettUgyfelNev,CONVERT(varchar(12),SZV.SzulIdo,102) AS CimzettSzulIdo,HV.TelepulesNev AS CimzettSzulHely,SZV.AnyjaNeve AS CimzettAnyjaNeve, SZU.UgyfelNev AS UgyfelNev,CONVERT(varchar(12),SZU.SzulIdo,102) AS SzulIdo,HU.TelepulesNev AS SzulHely,SZU.AnyjaNeve AS AnyjaNeve, EllForma.EllForma as EllFormaSimaNev,EllJogcim.Jogcim as JogcimSimaNev FROM PugyPenzugyBontas AS B	 INNER JOIN PugyPenzugy as P on B.PugyID=P.PugyID LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID=B.CimzettJogiSzemelyID LEFT OUTER JOIN SzeUgyfel SZV ON SZV.UgyfelID=B.CimzettUgyfelID LEFT OUTER JOIN CimTelepules as T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca as U ON B.CimzettUtcaID=U.UtcaID LEFT OUTER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN SzeUgyfel SZU ON SZU.UgyfelID=F.UgyfelID LEFT OUTER JOIN CimTelepules AS HV ON SZV.SzulHely=HV.TelepulesID LEFT OUTER JOIN CimTelepules AS HU ON SZU.SzulHely=HU.TelepulesID INNER JOIN EllForma ON EllForma.EllFormaID=F.EllFormaID INNER JOIN EllJogcim ON EllJogcim.JogcimID=F.JogcimID WHERE B.PugyBontasId={0}";
            DataTable result = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(string.Format(sqlSelect, pugyBontasIdValue), null, null, null,
                kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(this.Page), 300000);

            // A null result or zero rows is handled the same way as a bad ID, by clearing the
            // form.
            if (result != null && result.Rows.Count > 0)
            {
                // Only the first row is used; the filter on PugyBontasId is expected to select a
                // single breakdown.
                DataRow row = result.Rows[0];
                TextBoxDBCimzettNev.Text = string.Format(Format, row["CimzettUgyfelNev"].ToString(), row["CimzettSzulHely"].ToString(), row["CimzettSzulIdo"].ToString(), row["CimzettAnyjaNeve"].ToString());
                // Each setControl call copies the named column of the row into its control. The
                // UtalasTipusID value goes to the transfer-type dropdown.
                TempTables.setControl(null, row,"UtalasTipusID", DropDownListUtalasTipusID, false);
                TempTables.setControl(null, row,"CimzettSzamlaszam", TextBoxDBCimzettSzamlaszam, false);
                TempTables.setControl(null, row,"UtalasCim", TextBoxDBCimzettUtalasCim, false);
                TempTables.setControl(null, row,"EsedekesDatum", TextBoxDBEsedekesDatum, false);
                TempTables.setControl(null, row,"UtalasDatum", TextBoxDBUtalasDatum, false);
                TempTables.setControl(null, row,"Osszeg", TextBoxDBUtalasOsszeg, false);
                TempTables.setControl(null, row,"TranzakcioID", TextBoxDBTranzakcioID, false);
                TempTables.setControl(null, row,"FelvUgyiratSzam", TextBoxDBFelvUgyiratszam, false);
                TextBoxDBUgyfel.Text = string.Format(Format, row["UgyfelNev"].ToString(), row["SzulHely"].ToString(), row["SzulIdo"].ToString(), row["AnyjaNeve"].ToString());

                // Paired boxes hold the display name in Text and the key in TextId, so both are
                // set from separate columns.
                TextBoxInPairsEllFormaID.Text = row["EllFormaSimaNev"].ToString();
                TextBoxInPairsEllFormaID.TextId = row["EllFormaID"].ToString();
                TextBoxInPairsJogcimID.Text = row["JogcimSimaNev"].ToString();
                TextBoxInPairsJogcimID.TextId = row["JogcimID"].ToString();
                TempTables.setControl(null, row,"FelvetelID", TextBoxDFelvetelID, false);

            }
            else
            {
                dataClear();
            }

        }
        /// <summary>
        /// Empties every field that dataSetting fills, sets the transfer type back to its first
        /// item and resets both paired boxes.
        /// </summary>
        private void dataClear()
        {
            TextBoxDBCimzettNev.Text = "";
            TextBoxDBCimzettSzamlaszam.Text = "";
            TextBoxDBCimzettUtalasCim.Text = "";
            TextBoxDBEsedekesDatum.Text = "";
            TextBoxDBUtalasDatum.Text = "";
            TextBoxDBUtalasOsszeg.Text = "";
            TextBoxDBTranzakcioID.Text = "";
            TextBoxDBFelvUgyiratszam.Text = "";
            TextBoxDBUgyfel.Text = "";
            TextBoxDFelvetelID.Text = "";
            DropDownListUtalasTipusID.SelectedIndex = 0;
            TextBoxInPairsEllFormaID.resetData();
            TextBoxInPairsJogcimID.resetData();
        }
        private string plusWhere()
        {
            // Index 0 gives an empty string and no filter. Value "-10" gives "INT IS NULL", and
            // any other value requires INT and matches VisszaErkezesIntezkedeseID against it.
            string s = "";
            if (DropDownListIntezkedesSz.SelectedIndex > 0)
            {
                if (DropDownListIntezkedesSz.SelectedValue.Equals("-10"))
                {
                    s = s + "INT IS NULL";
                }
                else
                {
                    // Single quotes in the value are doubled inside the literal. Example: value 3
                    // gives "INT IS NOT NULL AND VisszaErkezesIntezkedeseID LIKE '3'".
                    s = s + @"INT IS NOT NULL AND VisszaErkezesIntezkedeseID LIKE '" +
                        DropDownListIntezkedesSz.SelectedValue.Replace("'", "''") + "'";
                }
            }
            return s;
        }
    }
}
