/*
 * Runs a page for editing deduction records, with a master grid of deductions and a detail panel.
 * Page_Load runs on every request. It attaches this page's handlers to the master control's new,
 * save and edit buttons, the selection popups and the grid selection, and on first load it fills
 * two dropdowns from the database. Selecting a grid row reloads the read-only care and client
 * fields through the same lookup methods that the popup OK buttons use. Saving and editing first
 * run checkLevonas, which stops at the first failed rule and shows its message. PreRender then
 * locks the deduction-type dropdown when the transfer item is selected.
 */
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Func = Fuggvenyek.DBFuncs;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
    {
    public partial class Levonasok : Page
        {
        /// <summary>
        /// These three fields are reassigned in every Page_Load, because ASP.NET creates a new page
        /// instance for each request.
        /// </summary>
        private WinIKSZ MyMasterPage = null;
        private TempControl TempControlPugyLevonas = null;
        private MasterControl MyMasterControl = null;
        protected void Page_Load(object sender, EventArgs e)
            {
            // The cast throws if the page runs under a master page of another type.
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
                {
                MyMasterPage.SetControlMax(PanelLevonasok, null, TabContainer2);
                }

            // Called on every request, with IsPostBack passed so the master page can tell the
            // first load from a postback.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok
             , "PugyLevonas", "L.LevonasID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // Handlers are attached again on every request because ASP.NET rebuilds the control
            // tree each time. Without this, button clicks would not reach this page.
            MyMasterControl.getNewButton().Click += onNew;

            // disablePostHandler runs before onPost is attached. onPost then calls
            // MyMasterControl.Post itself, and only after checkLevonas passes; editing follows the
            // same pattern.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += onPost;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdate;

            // Links the care-record picker to its popup, keyed on F.FelvetelID. Its OK button
            // reloads the read-only care fields.
            PopupEllFelvetel.myInit(InputPairsButtonFelvetelID.GetButton, "EllFelvetel", InputPairsButtonFelvetelID.GetPairs, "F.FelvetelID"
                , new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() }
                );
            PopupEllFelvetel.ButtonOK.Click += ButtonEllFelvetelOK_Click;

            PopupUgyfel.myInit(BrowseButtonCelUgyfel, "SzeUgyfel", TextBoxInPairsCelUgyfelID, "u.Ugyfelid"
                , new Panel[] { PanelAdatMegjelenito, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() }
                );
            PopupUgyfel.ButtonOK.Click += ButtonUgyfelOK_Click;

            PopupJogiszemely.myInit(BrowseButtonCelJogiSzemely, "JogiSzemely", TextBoxInPairsCelJogiSzemelyID, "jsz.JogiSzemelyID"
                , new Panel[] { PanelAdatMegjelenito, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() }
                );

            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelectMaster;

            if (!IsPostBack)
                {
                // A newly constructed connection is closed, so Open always runs here. The using
                // block closes the connection once both dropdowns are loaded.
                using (SqlConnection con = new SqlConnection(Func.ConnS_Func_Ret()))
                    {
                    if (!con.State.Equals(ConnectionState.Open))
                        {
                        con.Open();
                        }
                    datasourceCharge(con);
                    }
                }
            }


        /// <summary>
        /// PreRender runs after the click handlers, so the lock reflects the deduction type
        /// selected during this request. The same transfer item also makes checkLevonas refuse to
        /// save.
        /// </summary>
        private void Page_PreRender(object sender, EventArgs e)
            {
            // Ha az utalás, akkor ne módosíthassuk!
            InputDropDownLevonasJogcimID.Enabled = !InputDropDownLevonasJogcimID.GetControl.SelectedItem.Text.Equals(PugyControl.POTUTALAS);
            }

        void datasourceCharge(SqlConnection con)
            {
            string strSql;

            // String.Format with no arguments returns the text unchanged. The query keeps active
            // deduction types whose DBTipus is 2 or equals the database's DBTipus parameter.
            strSql = String.Format(@"SELECT LevonasJogcim,LevonasJogcimID FROM LevonasJogcim 
                        WHERE Aktiv=1 AND (DBTipus = 2 OR DBTipus=dbo.getIntDBParam('DBTipus') ) ORDER BY LevonasJogcim");
            DataTable q = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSql );
            InputDropDownLevonasJogcimID.loadFromDataTable(q);

            q = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con,
                        "SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus");
            InputDropDownUtalasTipusID.loadFromDataTable(q);
            }

        /// <summary>
        /// Passing false for isnew marks these as reloads for an existing record. The felvetel
        /// picker is locked afterwards, so a record chosen from the grid keeps its care record.
        /// </summary>
        protected void OnSelectMaster(object sender, EventArgs e)
            {

            SetVisible();
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Func.ConnS_Func_Ret().ToString()))
                {
                if (!con.State.Equals(ConnectionState.Open))
                    {
                    con.Open();
                    }
                ButtonEllFelvetelOK_Click(con, false);
                ButtonUgyfelOK_Click(con, false);
                }
            InputPairsButtonFelvetelID.EnabledButtons = false;
            }

        private void SetVisible()
            {

            bool req;
            // The chained assignment sets Required, Visible and req all to true. The next line
            // therefore always shows both read-only fields.
            InputPairsButtonFelvetelID.Visible = req = InputPairsButtonFelvetelID.Required = true;
            InputTextEllatas.Visible = InputTextJogcim.Visible = req;

            }

        private void onPost(object sender, ImageClickEventArgs e)
            {
            if (!checkLevonas())
                {
                // Trims the date boxes to their first seven characters before the page is sent
                // back with the error message.
                levagDatum(TextBoxDBLevonasKezdete, TextBoxDBLevonasVege);
                return;
                }
            
            MyMasterControl.Post(true, false, new Panel[] { PanelAdatok }, false);
            }

        private void onUpdate(object sender, ImageClickEventArgs e)
            {
            // Locks the picker before validation, so the picker stays locked even when the check
            // fails.
            InputPairsButtonFelvetelID.EnabledButtons = false;
            if (!checkLevonas())
                {
                levagDatum(TextBoxDBLevonasKezdete, TextBoxDBLevonasVege);
                return;
                }
            MyMasterControl.Edit(true, null, false, new Panel[] { PanelAdatok }, false);
            }

        private void onNew(object sender, ImageClickEventArgs e)
            {
            // Only a new record may choose its care record; editing and grid selection lock the
            // picker again.
            InputPairsButtonFelvetelID.EnabledButtons = true;
            }

        public static void levagDatum(params TextBoxDB[] dates)
            {
            foreach (var date in dates)
                {
                // Texts of seven or more characters are cut to their first seven: a ten-character
                // value keeps seven, while shorter or empty texts stay unchanged. The guard keeps
                // Substring within range.
                if (date.Text.Length > 6)
                    {
                    date.Text = date.Text.Substring(0,7);
                    }
                }
            }

        private void ButtonEllFelvetelOK_Click(object sender, ImageClickEventArgs e)
            {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Func.ConnS_Func_Ret().ToString()))
                {
                if (!con.State.Equals(ConnectionState.Open))
                    {
                    con.Open();
                    }
                // Passes true for isnew, while OnSelectMaster passes false to the same lookup.
                ButtonEllFelvetelOK_Click(con, true);
                }
            }

        private void ButtonEllFelvetelOK_Click(SqlConnection con, bool isnew)
            {
            string strSql;
            // The LEFT OUTER JOINs keep the care record even when its form, legal basis or client
            // row is missing. The missing columns come back as DBNull, which ToString turns into
            // an empty string.
            strSql = @"SELECT EllFormaTeljesNev,JogcimTeljesNev,UgyfelNev+' ('+ CONVERT(VARCHAR(12),U.SzulIdo,102)+')' AS NEV,FelvEgyFoJov,F.Ugyfelid,F.EllFormaID
                        ,F.FelvetelID,F.FelvEgyFoJov,F.FelvUgyiratszam
                    FROM EllFelvetel F
                    LEFT OUTER JOIN EllForma EF ON F.EllFormaID=EF.EllFormaID
                    LEFT OUTER JOIN EllJogcim EJ ON F.JogcimID=EJ.JogcimID
                    LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.Ugyfelid
                    WHERE F.FelvetelID=@FelvetelID";
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = new SqlCommand(strSql, con))
                {
                // A null ID is sent as DBNull. An SQL equality with NULL matches no row, so the
                // else branch clears the three fields.
                cmd.Parameters.AddWithValue("@FelvetelID", (object)InputPairsButtonFelvetelID.TextId ?? DBNull.Value);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                    adapter.Fill(tbl);
                    }
                }
            if (tbl != null && tbl.Rows.Count > 0)
                {
                // The column is aliased NEV but read as "Nev". DataTable column lookup falls back
                // to a case-insensitive match, so this still finds it.
                InputTextEllatott.Text = tbl.Rows[0]["Nev"].ToString();
                InputTextEllatas.Text = tbl.Rows[0]["EllFormaTeljesNev"].ToString();
                InputTextJogcim.Text = tbl.Rows[0]["JogcimTeljesNev"].ToString();

                }
            else
                {
                InputTextEllatott.Text = InputTextEllatas.Text = InputTextJogcim.Text = "";
                }
            
            }

        private void ButtonUgyfelOK_Click(object sender, ImageClickEventArgs e)
            {
            // Choosing a target client also locks the care-record picker.
            InputPairsButtonFelvetelID.EnabledButtons = false;
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Func.ConnS_Func_Ret().ToString()))
                {
                if (!con.State.Equals(ConnectionState.Open))
                    {
                    con.Open();
                    }
                ButtonUgyfelOK_Click(con, true);
                }
            }

        private void ButtonUgyfelOK_Click(SqlConnection con, bool isnew)
            {
            
            string strSql;
            // SQL Server style 102 formats the birth date as yyyy.mm.dd.
            strSql = @"SELECT CONVERT(VARCHAR(12),U.SzulIdo,102) as SzulIdo FROM SzeUgyfel U WHERE U.UgyfelID=@UgyfelID";
            DataTable tbl = new DataTable();
            using (SqlCommand cmd = new SqlCommand(strSql, con))
                {
                // An empty client ID is sent as the text "-9999" instead. If no client row
                // matches, the else branch clears the birth date.
                cmd.Parameters.AddWithValue("@UgyfelID", TextBoxInPairsCelUgyfelID.TextId.Length>0? TextBoxInPairsCelUgyfelID.TextId : "-9999");
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                    adapter.Fill(tbl);
                    }
                }
            if (tbl != null && tbl.Rows.Count > 0)
                {
                InputTextSzulIdo.Text = tbl.Rows[0]["SzulIdo"].ToString();
                
                }
            else
                {
                InputTextSzulIdo.Text = "";
                }
            
            }

        public bool checkLevonas()
            {

            // Exactly one of the amount and percentage fields must be filled: both empty fails
            // here, and both filled fails at the next check.
            if (TextBoxDBOsszeg.Text == "" && TextBoxDBSzazalek.Text == "")
                {
                MessageControlLevMertek.myInitPage(false, "Nem adta meg a levonás mértékét", "640");
                return false;
                }

            if (TextBoxDBOsszeg.Text != "" && TextBoxDBSzazalek.Text != "")
                {
                MessageControlLevMertek.myInitPage(false, "Az 'Összeg' és a 'Százalék' mezők közül csak az egyik adható meg", "640");
                return false;
                }

            // At most one target may be given, a legal entity or a client. Both may also be left
            // empty.
            if (TextBoxInPairsCelUgyfelID.Text != "" && TextBoxInPairsCelJogiSzemelyID.Text != "")
                {
                MessageControlCelSzemely.myInitPage(false, "A 'Jogi személy' és a 'Ügyfél' mezők közül csak az egyik adható meg", "640");
                return false;
                }

            // An empty end date counts as open-ended and skips the check. When the end date is
            // filled, both dates must be valid dates.
            DateTime kezdet = DateTime.MinValue, vege = DateTime.MinValue;
            if (TextBoxDBLevonasVege.Text != "" && (!DateTime.TryParse(TextBoxDBLevonasKezdete.Text, out kezdet) || !DateTime.TryParse(TextBoxDBLevonasVege.Text, out vege)))
                {
                MessageControlLevonasVege.myInitPage(false, "A 'Levonás kezdete' és a 'Levonás vége' mezőkben érvényes dátumot kell megadni", "640");
                return false;
                }
            // Equal start and end dates pass; only an end date earlier than the start is rejected.
            if (TextBoxDBLevonasVege.Text != "" && kezdet > vege)
                {
                MessageControlLevonasVege.myInitPage(false, "A 'Levonás vége' nem lehet kisebb a kezdeténél", "640");
                return false;
                }

            // Ha az utalás, akkor ne módosíthassuk!
            if (InputDropDownLevonasJogcimID.GetControl.SelectedItem.Text.Equals(PugyControl.POTUTALAS))
                {
                MyMasterPage.setLBLMessage("Nem menthető! Csak a pénzügy visszavonható!", false);
                return false;
                }

            //ha dbtipus=1 és van kitöltve a fogyasztoiszam akkor kötelező a celuegyfelid is kitölteni (nem lop rendszere miatt)
            if (InputTextFogyasztoiSzam.IsFilled && MyMasterPage.getDBTipus().ToString().Equals("1"))
                {
                if (TextBoxInPairsCelUgyfelID.Text.Length > 0)
                    {
                    string ret = Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.szlaEllString(InputTextFogyasztoiSzam.Text);
                    // szlaEllString returns null for an accepted number. Any other return value is
                    // shown as the error text.
                    if (ret != null)
                        {
                        MessageControlCelSzemely.myInitPage(false, ret, "450");
                        
                        return false;
                        }
                    }
                else
                    {
                    MessageControlCelSzemely.myInitPage(false, "Számlaszám megadása esetén a Ügyfél megadása kötelező", "450");
                    return false;
                    }
                }
            return true;
            }
        }
    }
