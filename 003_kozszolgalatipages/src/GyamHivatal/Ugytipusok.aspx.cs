/*
 * Lists case rows for a client and opens the matching detail page for the selected row. The user
 * picks a client in a browse popup, and the client's name, birth date and mother's name fill three
 * filter text boxes. OnFind runs the search only after those three values pass presence, length
 * and word-count checks. Selecting a row reads its StartID from GyHivUgytipusokView, matches it
 * against ASPX_ID_PEERS or one of three special codes, and subtracts it from the selected ID to
 * get the record's own key. It then opens the mapped menu page in a popup filtered on that key.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using kozszolgalati.pages.Szoc;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Collections.Generic;
using System.Data.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using AjaxControlToolkit;
using System.Data.SqlClient;
using kozszolgalati.pages.Common;
using BelneDex;
using Szukites = kozszolgalati.pages.UserControls.SzukitoControl;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class Ugytipusok : System.Web.UI.Page
    {
        #region ASPX_ID_PEERS
        /// <summary>
        /// OnSelect compares column 0 with the row's StartID, passes column 1 to
        /// getMenuIkszUrlModal, and uses column 2 to choose the key column name; every row here has
        /// 0 in column 2. Column 0 values must be distinct, since the loop stops at the first
        /// match.
        /// </summary>
        private static readonly int[,] ASPX_ID_PEERS = 
        {
        //{ ugytipus kezdő id, aspxID, 0 = "ID", 1 = "F.FelvetelID", 2 = "FelvetelID"} 
        //Főépítészi szakkérdésekről
        {50000000   , 256, 0},
        //Előkertre vonatkozó eltérés engedélyezéséről
        {30000000   , 261    , 0},
        //Oldalhatárra építési hozzájárulásról
        {40000000, 262,0},
        //Töltés építésének engedélyezéséről
        {60000000, 263, 0},
        //Kihelyezési hozzájárulásról
        {70000000, 265, 0},
        //Faültetésről
        {240000000,359,0},

        //Parkolóhely kialakításra épített térburkolat megszüntetésére
        {80000000, 266, 0},
        //Értékes zöldfelület gyep feletti létesítési hozzájárulásról
        {90000000, 267, 0},
        //Garázs építéséhez hozzájárulásról
        {100000000, 269, 0},
        
        //Hozzájárulás közterület elfoglalásához
        {110000000, 333, 0},
        //Hozzájárulás vendéglátó kertek kialakításához
        {120000000, 335, 0},
        //Területgazdálkodási  hozzájárulásról
        {130000000, 336, 0},
        //Útbontás építési engedély megadásához történő hozzájárulásról
        {140000000, 337, 0},
        //Útlezárás és útburkolat építési engedély megadásához történő hozzájárulásról
        {150000000, 338, 0},
        //Csapadékvíz-eltűrési  kötelezettség vállalásáról
        {160000000, 345, 0},
        //Éjszakai építkezési hozzájárulásról
        {170000000, 346, 0},
        //Zajkibocsátási határérték módosításához kiadott hozzájárulásról
        {180000000, 347, 0},
        //Bevásárlókocsik elhelyezéséhez kiadott hozzájárulásról
        {190000000, 350, 0},
        //Reklámfelület használatába adásáról
        {230000000, 623, 0},

        //Vagyonhasznosítási eljárásról szóló tájékoztatás iránti kérelemhez
        {200000000, 351, 0},
        //Vagyonszerzői pozíció vonatkozásában Gyámhivatali eljáráshoz hozzájárulásáról
        {210000000, 356, 0},
        //Vagyonkataszterbe való felvétel
        {220000000, 357, 0},
        //Megkeresés más hatáskörébe tartozó kérelemben történt jogerős eljáráslezárásról
        {270000000, 632, 0},

        };
        #endregion ASPX_ID_PEERS

        #region MyMasterPage/Control property
        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        #endregion

        //UGYFEL_SZUKI_ID elményezése. Lehet üres. 
        private System.Web.UI.WebControls.Panel SzukitoPanel
        {
            // Backed by view state, so the value survives postbacks; the as cast yields null when
            // nothing is stored.
            get { return ViewState["SzukitoPanel"] as System.Web.UI.WebControls.Panel; }
            set { ViewState["SzukitoPanel"] = value; }

        }

        #region Page Members

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)(this.Page.Master);
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.setLBLMessage("Adja meg a keresés paramétereit", false);
                // Runs only on first load; String.Replace acts on every occurrence of WHERE in the
                // command text, not only the first.
                dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("WHERE", "WHERE " + Constants.COND_FALSE_AND);
            }

            // The new button is hidden on every request.
            MyMasterControl.ButtonNewVisible = false;

            //nem kell és így nem lesz semmilyen jelzőre hiba
            MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster, this.TabContainer2, PanelAdatok,
            "GyHivUgytipusokView", "ID", this.dsMaster, IsPostBack, ImageButtonReturn);
            //és további inicilizálások .. 
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
            // The browse and search handlers are re-attached on every request because event
            // subscriptions do not persist across postbacks.
            BrowseControlUgyfelSzukiBrowse.setTargetMyControl(new Control[] { TextBoxInPairsUgyfelSzuki });
            BrowseControlUgyfelSzukiBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnUgyfelSelect);
            //Szűkítő panel
            this.SzukitoControlMaster.GetDropDownListSzukitItemNumber.Visible = false;
            SzukitoControlMaster.ButtonFind.Click += new ImageClickEventHandler(OnFind);
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(OnFindDelete);

            //
            // MASTER GridView események
            //
            MyMasterControl.disableSelectHandler();/// *** mert ezzel maga vezerli
            ((GridView)(MyMasterControl.getGridView())).SelectedIndexChanged += new EventHandler(OnSelect);
        }


        private void OnUgyfelSelect(object sender, ImageClickEventArgs e)
        {
            // Captured before browseWindow runs; when it is true the method returns right after
            // the picker is opened.
            bool browseMode = BrowseControlUgyfelSzukiBrowse.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(Page, this.TextBoxInPairsUgyfelSzuki, GyHivCommon.PK_UGYFEL, "");
            BrowseControlUgyfelSzukiBrowse.browseWindow(this.Page, sender, GyHivCommon.PAGE_UGYFEL, PanelAdatok,
                            GyHivCommon.TABLE_UGYFEL, TextBoxInPairsUgyfelSzuki, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (browseMode) return;

            // Without a chosen client ID, nothing is filled or searched.
            if (TextBoxInPairsUgyfelSzuki.TextId.Equals(String.Empty)) return;
            List<TextBox> tempTB;
            tempTB = this.SzukitoControlMaster.SzukitesTextBoxes;
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();
                // Indices 3, 4 and 5 of SzukitesTextBoxes receive Neve, SzulIdo and AnyjaNeve for
                // the chosen ID. OnFind checks the same three positions in SzukitesTextValues, so
                // the filter control must expose at least six text boxes.
                SqlViews.fillSqlFieldsToControl(conn, SqlViews.SQL_UGYFEL_ADATOK_3, TextBoxInPairsUgyfelSzuki.TextId,
                new FieldControlPeer[] { new FieldControlPeer(tempTB[3], "Neve"), new FieldControlPeer(tempTB[4], "SzulIdo"),
                new FieldControlPeer(tempTB[5], "AnyjaNeve") });
            }
            // WherePlus is set to COND_TRUE before OnFind runs the search, whereas OnFindDelete
            // sets COND_AND_FALSE.
            this.SzukitoControlMaster.WherePlus = Constants.COND_TRUE;
            this.OnFind(sender, e);
        }

        protected void OnFind(object sender, ImageClickEventArgs e)
        {
            List<string> names;
            names = this.SzukitoControlMaster.SzukitesTextValues;
            // Checks run in order and stop at the first failure: all three values present, then
            // trimmed lengths (name and mother's name at least 6, date exactly 10), then at least
            // two words in each name. For example, "Kis Anna" (8 characters, 2 words) passes,
            // while "Kovacs" passes the length test but fails the word count.
            if (names[3].Trim().Length == 0)
            {
                MCRosszSzukites.myInitPage("További szűkítéshez adja meg a nevet.", "450");
                this.GridViewData.Visible = false;
            }
            else if (names[4].Trim().Length == 0)
            {
                MCRosszSzukites.myInitPage("További szűkítéshez adja meg a születési dátumot.", "450");
                this.GridViewData.Visible = false;
            }
            else if (names[5].Trim().Length == 0)
            {
                MCRosszSzukites.myInitPage("További szűkítéshez adja meg az anyja nevét.", "450");
                this.GridViewData.Visible = false;
            }
            else if (names[3].Trim().Length < 6)
            {
                MCRosszSzukites.myInitPage("A nevet minimum 6 karakterrel adja meg.", "450");
                this.GridViewData.Visible = false;
            }
            else if (names[4].Trim().Length != 10)
            {
                MCRosszSzukites.myInitPage("A dátumot ééééé.hh.nn alakban adja meg.", "450");
                this.GridViewData.Visible = false;
            }
            else if (names[5].Trim().Length < 6)
            {
                MCRosszSzukites.myInitPage("Az anyja nevét minimum 6 karakterrel adja meg.", "450");
                this.GridViewData.Visible = false;
            }
            else if (StringFunctions.EllenorzoFuggvenyek.numOfWords(names[3].Trim()) < 2)
            {
                MCRosszSzukites.myInitPage("A névnél adja meg mind a vezetéknevet és a keresztnevet.", "450");
                this.GridViewData.Visible = false;
            }
            else if (StringFunctions.EllenorzoFuggvenyek.numOfWords(names[5].Trim()) < 2)
            {
                MCRosszSzukites.myInitPage("Az anyja nevénél adja meg mind a vezetéknevet és a keresztnevet.", "450");
                this.GridViewData.Visible = false;
            }
            else
            {
                this.GridViewData.Visible = true;
            }

            // Find_Click runs only when every check passed; each failure shows a message through
            // MCRosszSzukites and hides the grid.
            if (this.GridViewData.Visible)
            {
                this.SzukitoControlMaster.Find_Click();
            }
        }

        protected void OnFindDelete(object sender, ImageClickEventArgs e)
        {
            // Clears the client picker before the filter is reset.
            TextBoxInPairsUgyfelSzuki.resetData();

            this.SzukitoControlMaster.WherePlus = Constants.COND_AND_FALSE;
            this.SzukitoControlMaster.ImageButtonFindDelete_Click(sender, e);
        }


        #endregion



        private void OnSelect(object sender, EventArgs e)
        {
            // SelectedValue is parsed with int.Parse, so a non-numeric key throws.
            int aktStartID = int.Parse(this.GridViewData.SelectedValue.ToString());
            // Looks up the row's StartID; the [0][0] index throws if the view returns no row for
            // that ID.
            int rc = int.Parse(DBFuncs.getValueFromSql<DataRowCollection>(
                $"select StartID from GyHivUgytipusokView where ID = {aktStartID}", null, null, true, null, 300000)[0][0].ToString());

            // Example: with StartID 50000000 and selected ID 50000123, the first table row
            // matches, idfield becomes "ID", and GyHivPagePopUp opens menu 256 filtered on key
            // 123.
            for (int f = 0; f < ASPX_ID_PEERS.GetLength(0); f++)
            {
                if (rc == ASPX_ID_PEERS[f, 0])
                {
                    string idfield = string.Empty;
                    if (ASPX_ID_PEERS[f, 2] == 0)
                    {
                        idfield = "ID";
                    }
                    else if (ASPX_ID_PEERS[f, 2] == 1)
                    {
                        idfield = "F.FelvetelID";
                    }
                    else if (ASPX_ID_PEERS[f, 2] == 2)
                    {
                        idfield = "FelvetelID";
                    }
                    GyHivPagePopUp(ASPX_ID_PEERS[f, 0], aktStartID, ASPX_ID_PEERS[f, 1], idfield);
                    break;
                }
            }

            // These three codes are not in ASPX_ID_PEERS, so the loop above never also opens a
            // popup for them; unlike GyHivPagePopUp, their URLs get no addEditImmediatelyParam.
            if (rc == 10000000)
            { //Közútbaépítési... eltéréshez hozzájárulás: különleges kód
                MasterControl.SzukitesFirstSt(Page, (aktStartID - rc).ToString(), "F.FelvetelID", "");
                PageAndBrowserFunctions.popupNewPageSt(this.Page, DBFuncs.getMenuIkszUrlModal(286), 1000, 680, '1', '0', '0', true);
            }
            else if (rc == 20000000)
            { //Kidolgozási engedélyhez hozzájárulásról: különleges kód
                MasterControl.SzukitesFirstSt(Page, (aktStartID - rc).ToString(), "FelvetelID", "");
                PageAndBrowserFunctions.popupNewPageSt(this.Page, DBFuncs.getMenuIkszUrlModal(332), 1000, 680, '1', '0', '0', true);
            }
            else if (rc == 260000000)
            { //Kiadottsági határérték hatálykezdete: különleges kód
                MasterControl.SzukitesFirstSt(Page, (aktStartID - rc).ToString(), "O.ID", "");
                PageAndBrowserFunctions.popupNewPageSt(this.Page, DBFuncs.getMenuIkszUrlModal(375), 1000, 680, '1', '0', '0', true);
            }

            // Resets the grid selection once the popup has been requested, so no row stays
            // selected.
            this.GridViewData.SelectedIndex = -1;
        }



        private void GyHivPagePopUp(int rc, int id, int MenuID, string idfield)
        {
            // The record key is id minus the StartID rc. It is passed as the filter value through
            // SzukitesFirstSt and again as the URL parameter from addEditImmediatelyParam, and the
            // popup opens at 1000 by 680.
            MasterControl.SzukitesFirstSt(Page, (id - rc).ToString(), idfield, "");
            PageAndBrowserFunctions.popupNewPageSt(this.Page, DBFuncs.getMenuIkszUrlModal(MenuID) + Szukites.addEditImmediatelyParam((id - rc).ToString()), 1000, 680, '1', '0', '0', true);
        }
    }
}
