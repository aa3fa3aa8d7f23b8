/*
 * Drives a client list and detail page hosted by the UgyfelAll master. Page_Load runs on every
 * request and rebuilds the master's extra filter, tab panels and button event wiring; on the first
 * request only, it also loads the comfort-level list and sets up the configurable identifier
 * field. Handlers attached before MyMasterPage.init() run ahead of those attached after it, so the
 * rontott guard in onPostAndUpdateBefore comes before onPost and onPostAndUpdate. GetLuhnAzon
 * builds a record's import identifier from the client ID and the birth date. This happens either
 * from the generate button or right after a new record is posted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.Fuggvenyek;
using static Fuggvenyek.Design;
using static Fuggvenyek.DBFuncs;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class Berlok : Page
    {
        /// <summary>
        /// Both references are re-read from the master at the start of every Page_Load, because
        /// page fields do not survive between requests.
        /// </summary>
        UgyfelAll MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (UgyfelAll)Master;
            MyMasterControl = MyMasterPage.MasterControl;

            ((WinIKSZ)MyMasterPage.Master).PermissionHandler = true;

            Constans.FORMULA(TextBoxMunkahely_FilteredTextBoxExtender);
            Constans.FORMULA(TextBoxMunkahelyCim_FilteredTextBoxExtender);

            if (!IsPostBack)
            {
                // The two lookups share one connection and run only on the first request.
                using (var cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!cn.State.Equals(ConnectionState.Open))
                    {
                        cn.Open();
                    }
                    dataSourceCharge(cn);

                    SetVisibleEgyediAzon(cn);
                }
            }

            // This is true only when PARS_TIPUSID is present and non-empty. Request.Params looks
            // in the query string, form, cookies and server variables.
            bool searcSelIdes = Request.Params["PARS_TIPUSID"] != null && !String.IsNullOrEmpty(Request.Params["PARS_TIPUSID"]);
            // On the first load the second radio option is selected, so plusWhere adds the
            // EljarasAllapot condition to the lakás-based filters.
            if (!IsPostBack)
            {
                if (searcSelIdes)
                {
                    switch (Request.Params["PARS_TIPUSID"])
                    {
                        case "F":
                            break;
                        default:
                            break;
                    }

                }
                //Ügyintézéstől
                RadioButtonListFeltetel.Items[1].Selected = true;
            }


            // Contains is called on the literal, so this matches whenever the parameter occurs
            // anywhere inside it, even as a single letter. The master's primary-address checkbox
            // is then labelled 'Postacím'.
            if (searcSelIdes && "PECADO".Contains(Request.Params["PARS_TIPUSID"]))
            {
                MyMasterPage.GraphicalCheckBoxElsodlegesText = "Postacím";
            }
            // These handlers are attached before init(). Event handlers fire in subscription
            // order, so they run before the matching handlers attached after init below.
            MyMasterPage.GridViewDatas.SelectedIndexChanged += SelectedIndexChangedBefore;
            MyMasterPage.MasterControl.getEditButton().Click += onPostAndUpdateBefore;
            MyMasterPage.MasterControl.getPostButton().Click += onPostAndUpdateBefore;
            MyMasterPage.GridViewDatas.SetColumnHidden("Adoszam");

            //Ha ki van töltve a lakásszám a lakásos felhasználó mindenképpen csak az adott lakásához látszó adatokat eredményezi
            string plusWhereStr = plusWhere();
            // plusWhere returns an empty string when no filter control is filled, and in that case
            // the master's PlusWhere is left as it was.
            if (plusWhereStr.Length > 0)
            {
                MyMasterPage.PlusWhere = plusWhereStr;
            }

            MyMasterPage.boolBerlo = true;
            // Because boolBerlo is set to true, BoolMindenSzemely is always false here, so the
            // later first-load visibility check reduces to !BoolIntezmenyDolgozo.
            MyMasterPage.BoolMindenSzemely = !MyMasterPage.boolBerlo;

            MyMasterPage.init(); // Ügyfél adatok betöltése

            MyMasterPage.setDataPanels(new Panel[] { PanelBasicData, PanelElerhetosegek, PanelBasicDataTwo, }, new Panel[] { });
            MyMasterPage.setExtendedPanels(new Panel[] { PanelExtendedData, PanelExtendedDataElerhetosegek }, new Panel[] { });

            // Tab 2 and tab 3 bind the dsBerlakas and dsKesedelem sources, keyed on ID and linked
            // to the client by UgyfelID.
            MyMasterPage.TempInitTabPanel2("Eddigi bérlakások", TempControlBerlakas, TempControlokBerlakas, dsBerlakas, "", "ID", "UgyfelID");

            MyMasterPage.TempInitTabPanel3("Késedelmek", TempControlKesedelem, TempControlokKesedelem, dsKesedelem, "", "ID", "UgyfelID");

            TempControlBerlakas.isLezartRec = true;
            TempControlKesedelem.isLezartRec = true;

            // Ügyfél adatok betöltése utáni event-ek
            MyMasterPage.GridViewDatas.SelectedIndexChanged += SelectedIndexChanged;
            // Among the handlers attached here, Post runs onPostAndUpdateBefore, then onPost, then
            // onPostAndUpdate, while Edit runs onPostAndUpdateBefore, then onPostAndUpdate.
            MyMasterControl.getEditButton().Click += onPostAndUpdate;
            MyMasterControl.getPostButton().Click += onPost;
            MyMasterControl.getPostButton().Click += onPostAndUpdate;
            MyMasterControl.getNewButton().Click += onNew;
            MyMasterPage.TabContainerMain.ActiveTabChanged += TabContainer2_ActiveTabChanged;

            TempControlBerlakas.GridViewtemp.SelectedIndexChanged += SelectedIndexChangedBerlakasok;

            if (!IsPostBack && (!MyMasterPage.BoolIntezmenyDolgozo || MyMasterPage.BoolMindenSzemely))
            {
                // The personal number, the import identifier and the employment start date are
                // shown, and birthplace is made mandatory, only on the first request and only when
                // the master does not flag an institution employee.
                Control_Functions.setControlsVisible(true, InputTextSzemelyiSzam, InputTextBerLakImportAzon, InputDateMunkaViszonyKezdete);
                MyMasterPage.setMustBirthplace();
            }
            if (!IsPostBack)
            {
                Control_Functions.setControlsVisible(false, MyMasterPage.PanelPenzugyiAdatok);
            }
            if (!IsPostBack)
            {
                Control_Functions.setControlsVisible(false, MyMasterPage.PanelGazdasAktiv,MyMasterPage.PanelAktivitas);// Gazdasági aktivitáshoz tartozó panelek láthatósága
            }
            if (!IsPostBack)
            {
                Control_Functions.setControlsVisible(false, MyMasterPage.PanelCsaladiAdat, MyMasterPage.PanelTAJ);
                MyMasterPage.setMustBirthDay(false);
            }

            Control[] plus = { RadioButtonListFeltetel, InputPairsButtonLakasID, InputDropDownKomfortfokozat, GraphicalCheckBoxKesedelmes };
            MyMasterControl.addPlusControls(plus, MyMasterPage.GridViewDatas);

            // The lakás picker fills InputPairsButtonLakasID from BerLakLakasok; its TextId and
            // Text are the values plusWhere reads.
            PopupLakasok.myInit(InputPairsButtonLakasID.GetButton, "BerLakLakasok", InputPairsButtonLakasID.GetPairs, null,
                new Panel[] { MyMasterPage.PanelKodtar, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });

            PopupFoglalk.myInit(InputPairsButtonFoglalkozasID.GetButton, "SzeFoglalkozas", InputPairsButtonFoglalkozasID.GetPairs, "ID",
                new Panel[] { MyMasterPage.PanelKodtar, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });

            MyMasterControl.addEventVisiblePluss(MyMasterPage.onKirendeltsegVisible, MyMasterPage.onKirendeltsegVisible);

            // Kesedelem tábla gridje, ki nem egyenlített kesedelmek, másik szín
            if (MyMasterPage.TabContainerMain.ActiveTab != null && MyMasterPage.TabContainerMain.ActiveTab.ID.Equals("Késedelmek"))
            {
                // Row colours are applied on every request while the Késedelmek tab is active, and
                // again in TabContainer2_ActiveTabChanged when the user switches tabs.
                setGridRowColor();
            }

            if (!IsPostBack && MyMasterControl.isModal() && !MyMasterControl.IsUpdateMode)
            {
                MyMasterControl.refresh();
            }

        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // This runs after every Load handler, so the delete button stays hidden whatever the
            // master setup enabled during load.
            MyMasterControl.setVisibleDelete(false);
        }

        private void SelectedIndexChangedBerlakasok(object sender, EventArgs e)
        {
            // When a row of the earlier-rentals grid is picked, a non-empty MegallHatSzam shows
            // the end dates, the termination fields and the MegallHatSzam box itself, and hides
            // the rejection fields. An empty value gives the opposite layout.
            bool visible = InputTextMegallHatSzam.Text.Length > 0;
            InputDateBerlesVege.Visible = InputDateJogcimNelkuliVege.Visible = InputDateBerlesDatum.Visible = InputTextMegszHatSzam.Visible = InputTextSimpleMegszOk.Visible = InputTextMegallHatSzam.Visible = visible;

            InputTextElutHatSzam.Visible = InputTextSimpleElutasitasOk.Visible = !visible;

            if (InputTextSimpleAlapterulet.Text.Length > 0)
                InputTextSimpleAlapterulet.Text = Convert.ToDouble(InputTextSimpleAlapterulet.Text).ToString();
        }

        /// <summary>
        /// Minden lekérdezés előtt le kell futnia az esemény (inicializálás)
        /// </summary>
        private void SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            createOtherUserControls();
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            // After a grid row is selected, the generate button is enabled, the tabs follow
            // whether a record is selected, the panels are disabled and tab 2's temp control is
            // reloaded over a fresh connection.
            EnableImportAzon(true);// Import azonosító lehet módosítani

            tabVisibleAndValidators();
            removeOtherUserControls(true);
            MyMasterPage.DisablePanels();

            using (var cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!cn.State.Equals(ConnectionState.Open))
                {
                    cn.Open();
                }

                // Looks up the temp table registered for tab 2 and re-initialises its control from
                // that table's own source and key.
                var tempTableNelk = MyMasterControl.getItemTempTable(MyMasterPage.TabPanel2ID);

                tempTableNelk.getTempControl().tempInit2(cn, tempTableNelk.getSource(),
                    tempTableNelk.getTemp_id(), MyMasterControl, null, null);

            }

            // Ha rontott eltünteti az összes elemet és zárolja
            if (MyMasterPage.GetGraphicalCheckBoxRontott.Checked)
            {
                // For a rontott record, RontottAllpot locks the page panels, including both temp
                // tab containers. The late-payment buttons are disabled and the generate button is
                // greyed out.
                MyMasterPage.SetRontott();

                Panel[] panelsBasic = new Panel[] { PanelBasicData, PanelExtendedData, PanelBasicDataTwo,
                    PanelElerhetosegek, TempControlokBerlakas, TempControlokKesedelem, PanelExtendedDataElerhetosegek };

                Fuggvenyek.RontottAllpot(panelsBasic, true);

                TempControlKesedelem.setButtonsEnabledProperty(false);

                ButtonGenerateIdent.ImageUrl = "~/images_elemek/KSZH_CALC_COLORLESS_36_36.png";
                ButtonGenerateIdent.Enabled = false;
            }
        }

        /// <summary>
        /// When Edit is pressed with the rontott box ticked, the three tables are counted in order
        /// for the selected client, and the first table with any row blocks the change.
        /// </summary>
        protected void onPostAndUpdateBefore(object sender, EventArgs e)
        {
            // Megváltoztatja rontottra: megnézi, hogy volt-e hozzá rontott kiiratot hozzáadva, ha igen nem engedi a változtatást
            if ((sender as ImageButton).ClientID.Equals("ImageButtonMaster_EditButton") && MyMasterPage.GetGraphicalCheckBoxRontott.Checked)
            {
                using (var cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!cn.State.Equals(ConnectionState.Open))
                    {
                        cn.Open();
                    }

                    var talal = new List<string>
                    {
                        "SELECT COUNT(*) FROM BerLakIgenylo WHERE UgyfelID = {0}",
                        "SELECT COUNT(*) FROM BerLakBerbeAdas WHERE UgyfelID = {0}",
                        "SELECT COUNT(*) FROM BerLakBefizetesek WHERE UgyfelID = {0}"
                    };

                    string talalTable = "";

                    foreach (string item in talal)
                    {
                        // The loop stops at the first table with a count above zero. For example,
                        // no BerLakIgenylo rows but 2 BerLakBerbeAdas rows leaves talalTable
                        // holding the BerbeAdas query.
                        int kisznom = getValueFromSqlCon<int>(cn, string.Format(item, MyMasterControl.getSelectedID()));
                        if (kisznom > 0)
                        {
                            talalTable = item;
                            break;

                        }

                    }

                    if (!talalTable.Equals(""))
                    {
                        // Administrators also see the query that found rows. The text shown is the
                        // template with {0} still in it, because string.Format is applied only in
                        // the call above.
                        if (MyMasterPage.MasterPage.IsAdmin)
                        {
                            MyMasterPage.MasterPage.setLBLMessage("<br>Az Ügyfélhez létezik rögzített tétel, ezért nem lehet 'Rontott' állapotba állítani!<br/>" + talalTable, false);
                        }
                        else
                        {
                            MyMasterPage.MasterPage.setLBLMessage("<br>Az Ügyfélhez létezik rögzített tétel, ezért nem lehet 'Rontott' állapotba állítani!", false);
                        }

                        // The handler returns here, before createOtherUserControls and
                        // clearTempTable run.
                        MyMasterPage.IsMasterError = true;
                        return;
                    }
                }
            }

            createOtherUserControls();
            // If the guard did not stop the action, tab 2's temp table is cleared.
            MyMasterControl.clearTempTable(MyMasterPage.TabPanel2ID);
        }

        protected void onPostAndUpdate(object sender, EventArgs e)
        {
            removeOtherUserControls(true);

            MyMasterPage.EnablePanels();

        }

        /// <summary>
        /// Does the same two steps as the event handler, but can be called without event arguments.
        /// </summary>
        protected void onPostAndUpdate()
        {
            removeOtherUserControls(true);
            MyMasterPage.EnablePanels();
        }

        /// <summary>
        /// Ha Update változtatást. Generáció: ID+szul.ideje(ÉÉÉÉHHNN)+ell.jegy
        /// </summary>
        protected void onPost(object sender, ImageClickEventArgs e)
        {

            // When id comes back null, nothing is written.
            string id = DBO.StringNull(MyMasterControl.getPostedNewID());

            if (id != null)
            {
                // The identifier is derived from the new ID and the birth date the master shows;
                // an empty result skips the update.
                string pin = GetLuhnAzon(id, MyMasterPage.TextSzulIdo);

                if (pin.Length == 0)
                {
                    return;
                }

                string SQL = $"UPDATE SzeUgyfelPlus SET BerLakImportAzon='{pin}' WHERE UgyfelID={id}";

                try
                {
                    execSql(Page, SQL);

                }
                catch (Exception ex)
                {
                    // A database error is shown on the master's exception label instead of being
                    // thrown on.
                    MyMasterPage.MasterPage.SetExceptionLabel(ex);
                }
            }

        }

        protected void onNew(object sender, ImageClickEventArgs e)
        {
            // For a new record the generate button is disabled; onPost produces the identifier
            // once the record has an ID.
            EnableImportAzon(false);// Import azonosító nem lehet módosítani
            tabVisibleAndValidators();
        }

        private void TabContainer2_ActiveTabChanged(object sender, EventArgs e)
        {
            setGridRowColor();
        }

        /// <summary>
        /// Ez végzi a generálásáát Az azonosítónak
        /// </summary>
        protected void GenerateIdent(object sender, EventArgs e)
        {
            // Refuses to regenerate when BerLakBefizetesek already holds a payment for this client
            // under the current identifier text. A query error also stops it.
            using (var cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!cn.State.Equals(ConnectionState.Open))
                {
                    cn.Open();
                }

                // Doubling single quotes keeps the typed text inside the quoted SQL literal.
                string importAzon = InputTextBerLakImportAzon.Text.Replace("'", "''");
                string sql = $"SELECT 1 FROM BerLakBefizetesek WHERE UgyfelID={MyMasterControl.getSelectedID()} AND BerLakImportAzon='{importAzon}'";

                try
                {
                    DataTable dataTable = getValueFromSql<DataTable>(sql);

                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        MyMasterPage.MasterPage.setLBLMessage("Már van ehez az azonosítóhoz befizetés, így nem módosítható!", false);
                        return;
                    }

                }
                catch (Exception ex)
                {
                    MyMasterPage.MasterPage.SetExceptionLabel(ex);
                    return;
                }

            }

            // Without a selected client, the text box is left unchanged.
            if (MyMasterControl.getSelectedID() != null)
                InputTextBerLakImportAzon.Text = GetLuhnAzon(MyMasterControl.getSelectedID(), MyMasterPage.TextSzulIdo);
        }

        /// <summary>
        /// Elemek létrehozása
        /// </summary>
        private void createOtherUserControls()
        {

        }

        private void removeOtherUserControls(bool KellMentes)
        {

        }

        private void dataSourceCharge( SqlConnection con)
        {
            // Comfort levels are listed by name, with ID as the second column passed to
            // loadFromDataTable.
            var dataTable = getValueFromSqlCon<DataTable>(con, "SELECT MEGNEVEZES,ID FROM SzeHaztartasKomfort ORDER BY MEGNEVEZES");

            InputDropDownKomfortfokozat.loadFromDataTable(dataTable, true);
        }

        private string plusWhere()
        {
            // Each clause starts with " AND ", and the final Substring(5) removes the first one.
            // For example, a lakás ID of 42 alone gives "u.UgyfelID IN (SELECT ...
            // BA.LakasID=42)".
            string where = "";

            // With the first radio option every lease counts. Any other option also requires
            // EljarasAllapot other than 'N', with NULL treated as 'N'. The late-payment clause
            // never uses this condition.
            string rontottCheck = RadioButtonListFeltetel.SelectedIndex == 0 ? "" : " ISNULL(BA.EljarasAllapot,'N')!='N' AND ";

            // A numeric pair ID filters on the exact LakasID; otherwise any typed text is matched
            // with LIKE against BerLakasView.Cim.
            if (InputPairsButtonLakasID.TextId.Length > 0 && long.TryParse(InputPairsButtonLakasID.TextId, out long lakasId))
            {
                where += $@" AND u.UgyfelID IN (
                SELECT BA.UgyfelID FROM BerLakBerbeAdas BA 
                where {rontottCheck} BA.LakasID={lakasId}) ";

            }
            else if (InputPairsButtonLakasID.Text.Length > 0)
            {
                string lakasCim = InputPairsButtonLakasID.Text.Replace("'", "''");
                where += $@" AND u.UgyfelID IN (
                SELECT BA.UgyfelID FROM BerLakBerbeAdas BA
                LEFT OUTER JOIN BerLakasView BV ON BA.LakasID=BV.ID
                where {rontottCheck} BV.Cim LIKE '%{lakasCim}%')";

            }

            // Index 0 is skipped, so the first drop-down entry means no comfort filter.
            if (InputDropDownKomfortfokozat.SelectedIndex > 0 && long.TryParse(Convert.ToString(InputDropDownKomfortfokozat.Value), out long komfortId))
            {
                where += $@" AND u.UgyfelID IN (
                SELECT BA.UgyfelID FROM BerLakBerbeAdas BA
                LEFT OUTER JOIN BerLakasView BV ON BA.LakasID=BV.ID
                where {rontottCheck} Komfortfokozat = {komfortId})";

            }

            // Keeps clients that have at least one late-payment row whose KiegyenlitesDatuma is
            // still NULL.
            if (GraphicalCheckBoxKesedelmes.Checked)
            {
                where += $@" AND u.UgyfelID IN (
                    SELECT BA.UgyfelID FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN BerLakKesedelem BK ON BK.BerbeAdasID=BA.ID
                    where BK.ID IS NOT NULL AND KiegyenlitesDatuma IS NULL)";
            }

            return where.Length > 5 ? where.Substring(5) : where;
        }

        private string GetLuhnAzon(string UgyfelID, string SzulIdo)
        {
            string azon = "";

            // A missing client ID returns an empty string; a missing birth date defaults to
            // 1900.01.01.
            if (string.IsNullOrEmpty(UgyfelID))
            {
                return "";
            }

            if (string.IsNullOrEmpty(SzulIdo))
            {
                SzulIdo = "1900.01.01";
            }

            // After the dots are removed, the digits are read right to left, doubling every other
            // one starting with the last. The decimal digits of each result are appended to proba
            // and later summed one by one. Any non-digit character makes int.Parse throw a
            // FormatException.
            azon = UgyfelID + SzulIdo.Replace(".", "");
            string proba = "";

            bool szorzo = true;
            for (int i = azon.Length - 1; i > -1; i--)
            {
                if (szorzo)
                {
                    proba += (int.Parse(azon[i].ToString()) * 2).ToString();
                }
                else
                    proba += azon[i].ToString();

                szorzo = !szorzo;
            }

            int probasum = 0;
            for (int i = 0; i < proba.Length; i++)
            {
                probasum += int.Parse(proba[i].ToString());
            }

            string elljegy = "";
            // Example: ID 12 and 1980.05.17 give 1219800517. Doubling 7, 5, 0, 9 and 2 and keeping
            // 1, 0, 8, 1 and 1 gives a digit sum of 30, which divides by ten, so the check digit
            // is 0. Otherwise the check digit is RoundUp(probasum, 10) minus probasum.
            if ((probasum % 10) == 0)
                elljegy = "0";
            else
                elljegy = (Extensions.RoundUp(probasum, 10) - probasum).ToString();

            azon += elljegy;
            // The ID, date digits and check digit, such as 12198005170, go through Extensions.LPAD
            // with width 24 and '0'.
            return Extensions.LPAD(azon, 24, '0');
        }

        /// <summary>
        /// Import azonosítónak az gombja edit módban módosítható legyen, űrlap módban mindig letiltva
        /// </summary>
        private void EnableImportAzon(bool modify)
        {
            ButtonGenerateIdent.Enabled = modify;

            // The enabled state chooses between the coloured and the colourless icon.
            if (ButtonGenerateIdent.Enabled)
                ButtonGenerateIdent.ImageUrl = "../../../../../images_elemek/KSZH_CALC_36_36.png";
            else
                ButtonGenerateIdent.ImageUrl = "../../../../../images_elemek/KSZH_CALC_COLORLESS_36_36.png";
        }

        private void tabVisibleAndValidators()
        {
            // Tabs 2 and 3 are enabled only while the master control has a selected ID.
            bool flag = MyMasterControl.getSelectedID() != null;

            MyMasterPage.TabPanel2Enabled = MyMasterPage.TabPanel3Enabled = flag;
        }

        private void SetVisibleEgyediAzon( SqlConnection con)
        {
            // A non-empty BerAzonosito setting becomes the field's label and makes the field
            // visible and mandatory. An empty value hides the field and drops the requirement.
            string labelName = Settings.GetStrDBParam(con, "BerAzonosito", "");
            if (labelName.Length > 0)
            {
                InputTextKikForAzon.Label = labelName;
                InputTextKikForAzon.Visible = true;
                InputTextKikForAzon.Kotelezo = 1;
            }
            else
            {
                InputTextKikForAzon.Visible = false;
                InputTextKikForAzon.Kotelezo = 0;
            }
        }

        /// <summary>
        /// Kesedelem tábla gidjének a rowjait az adott érték alapján színezi
        /// </summary>
        private void setGridRowColor()
        {
            // The two patterns are checked against the KiegyenlitesDatuma column of the
            // late-payment grid; one carries red and the other green.
            ColorWithPattern[] cwps = new ColorWithPattern[] {

                            new ColorWithPattern(false,null,Color.Red),
                            new ColorWithPattern(true,null,Color.Green)
                        };

            fillColorOnIsItem(TempControlKesedelem.GridViewtemp, "KiegyenlitesDatuma", cwps);
        }
    }
}
