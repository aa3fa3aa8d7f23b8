/*
 * Code-behind for a page whose records are linked to a row picked from GyhivOrokbefogadas.
 * Page_Load fills the lists, wires the master control's buttons, and wires a popup for picking
 * that row. A pick runs one SQL query that copies two person IDs, the adopted client's ID and the
 * file number into hidden fields and sets the ViewState flag IsTitkos; three UgyfelAlapControl
 * instances then load those persons. Selecting, editing and posting go through MyMasterControl,
 * with the decision control's panel copied into PanelAdatok around each call. After a successful
 * insert, an event row is written and the MyTesokCheck selection is applied over the same
 * connection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Collections.Generic;
using Fuggvenyek;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class OrokbefoFelbonta : System.Web.UI.Page
    {
        /// <summary>
        /// Both master references are assigned at the start of every Page_Load from Page.Master,
        /// and the handlers use them after that.
        /// </summary>
        pages.Szoc.WinIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        Panel[] panels;

        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        public int getIntezkedesKod()
        {
            return -1;
        }

        /// <summary>
        /// Kept in ViewState so it survives postbacks, and reads false until it is set. OnNew
        /// resets it to false, and the lookup sets it from the ElrendelesTip column, true only when
        /// that column equals 'A'.
        /// </summary>
        private bool IsTitkos
        {
            get { return ViewState["IsTitkos"] != null ? (bool)ViewState["IsTitkos"] : false; }
            set { ViewState["IsTitkos"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The list is filled on the first load, and also on any postback where it arrives with
            // no items.
            if (!IsPostBack || InputDropDownKerelmezo.Items.Count == 0)
            {
                InputDropDownKerelmezo.loadFromArray(ListaData.OrokbefFelbontasa.Kerelmezo, false);
                GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID, false);
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivOrokbefFelbontasMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disablePostHandler(); MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.disableEditHandler(); MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.disableSelectHandler(); MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;

            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;


            panels = new Panel[] { PanelAdatok };


            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // Each client control reads its person's ID from a separate TextBoxDB;
            // loadOrokbefogadasAdataiFromTextBoxDB reloads all three from those fields.
            MyOrokbefogadott.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, null, null, null, null, null, true);
            MyOrokbefogadoAnya.init(TextBoxDBOrokbefogado1ID, this.Page, MyMasterPage, PanelAdatok, null, null, null, null, null, false);
            MyOrokbefogadoApa.init(TextBoxDBOrokbefogado2ID, this.Page, MyMasterPage, PanelAdatok, null, null, null, null, null, false);

            // The popup writes the chosen 'O.ID' into TextBoxInPairsDBOrokbefogadasID. Its OK
            // button triggers the lookup, and the browse button's delete clears the linked IDs.
            PopupOrokbeFogadas.myInit(BrowseButtonOrokbefogadasIDBrowse, "GyhivOrokbefogadas", TextBoxInPairsDBOrokbefogadasID, "O.ID", new Panel[] { PanelAdatok });
            PopupOrokbeFogadas.ButtonOK.Click += new ImageClickEventHandler(OnOrokbefogadasBrowse);
            BrowseButtonOrokbefogadasIDBrowse.ImageDeleteButton.Click += new ImageClickEventHandler(OnOrokbefogadasDelete);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatMegjelenito, SzukitoControlMaster, TabContainer2);
            }

            // In modal edit-first mode the selected record is loaded straight away on the first
            // load; OnSelect ignores its arguments.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst()) OnSelect(null, null);
        }

        /// <summary>
        /// MyTesokCheck is shown only when GyHivCommon.PUB_TOBBGYERMEK is set and the Post button
        /// is visible. If an adopted client is loaded, it is filled for that client's ID, the
        /// master table and the current Iratszam text; otherwise it is cleared.
        /// </summary>
        public void OnOrokbefogadottBrowse(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (!MyOrokbefogadott.IsNull) MyTesokCheck.fill(MyOrokbefogadott.getIDInt(), MyMasterControl.getTBName(), InputTextIratszam.Text, "Iratszam", "UgyfelID");
            else MyTesokCheck.clear();
        }
        public void OnOrokbefogadottDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }

        /// <summary>
        /// Clears the three person ID fields, then reloads the client controls from the now empty
        /// fields.
        /// </summary>
        private void OnOrokbefogadasDelete(object sender, ImageClickEventArgs e)
        {
            Control_Functions.ClearTextBoxes(TextBoxDBUgyfelID, TextBoxDBOrokbefogado1ID, TextBoxDBOrokbefogado2ID);
            loadOrokbefogadasAdataiFromTextBoxDB();
        }

        /// <summary>
        /// Runs the lookup for the picked row, then refreshes MyTesokCheck for the adopted client
        /// just loaded, so the lookup must come first.
        /// </summary>
        private void OnOrokbefogadasBrowse(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                loadOrokbefogadasAdataiFromBrowse(con);
            }
            OnOrokbefogadottBrowse(null, null);
        }

        private void loadOrokbefogadasAdataiFromBrowse(SqlConnection con)
        {
            int orokbefogadasID;
            // Empty or non-numeric text becomes the literal NULL. Since 'O.ID = NULL' matches no
            // row, nothing is returned and IsTitkos is set false. Text '42' yields 'where O.ID =
            // 42'. Parsing to int first means only a number or NULL reaches the SQL text.
            string orokbefogadasIDText = int.TryParse(TextBoxInPairsDBOrokbefogadasID.Text, out orokbefogadasID) ? orokbefogadasID.ToString() : "NULL";

            // The two persons come from the GyhivOrokbefogadasElott row named by
            // OrokbefogadasraAlkalmasID, joined to SzeUgyfel once for UgyfelID (OU1) and once for
            // UgyfelTarsID (OU2). AnyaID takes OU1's ID when OU1.Neme is '2', and ApaID takes it
            // when OU1.Neme is '1'; otherwise each takes OU2's ID. For example, OU1.Neme '2' gives
            // AnyaID = OU1 and ApaID = OU2, while any other Neme value gives OU2's ID to both.
            var rows = SqlViews.fillSqlFieldsToControl(con,
                    @"select       
                               (case when OU1.Neme = '2' then OU1.UgyfelID else OU2.UgyfelID end) AnyaID, 
                               (case when OU1.Neme = '1' then OU1.UgyfelID else OU2.UgyfelID end) ApaID, 
                               O.UgyfelID NewGyerID, 
                               O.ElrendelesTip, 
                               O.Ugyiratszam 
                         from 
                           (select ID, UgyfelID, OrokbefogadhatoID, OrokbefogadasraAlkalmasID, ElrendelesTip, Ugyiratszam from GyhivOrokbefogadas) O 
                         left outer join (select ID, UgyfelID, UgyfelTarsID from GyhivOrokbefogadasElott) O3 on (O3.ID = O.OrokbefogadasraAlkalmasID)
                         left outer join (select UgyfelID, convert(varchar(10), SzulIdo, 102) SzulIdo, UgyfelNev, Neme from SzeUgyfel) OU1 
                            on (OU1.UgyfelID = o3.UgyfelID) 
                         left outer join (select UgyfelID, convert(varchar(10), SzulIdo, 102) SzulIdo, UgyfelNev, Neme from SzeUgyfel) OU2 
                            on (OU2.UgyfelID = O3.UgyfelTarsID) 
                         where O.ID = {0}", orokbefogadasIDText
                   , new FieldControlPeer(TextBoxDBOrokbefogado1ID, "AnyaID")
                   , new FieldControlPeer(TextBoxDBOrokbefogado2ID, "ApaID")
                   , new FieldControlPeer(TextBoxDBUgyfelID, "NewGyerID")
                   , new FieldControlPeer(TextBoxDBOrokbefogadasUgyiratszam, "Ugyiratszam")
                   );

            // Only the first returned row decides IsTitkos; a null or empty result sets it false.
            if (rows != null && rows.Count > 0)
                IsTitkos = rows[0]["ElrendelesTip"].Equals("A");
            else
                IsTitkos = false;

            // Reloads the person controls from the fields the query has just filled.
            loadOrokbefogadasAdataiFromTextBoxDB();
        }

        private void loadOrokbefogadasAdataiFromTextBoxDB()
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();

                MyOrokbefogadoAnya.loadFromTextBoxDB(con);
                MyOrokbefogadoApa.loadFromTextBoxDB(con);
                MyOrokbefogadott.loadFromTextBoxDB(con);
            }
        }

        /// <summary>
        /// Resets the flag, the decision controls, the ugyint list and MyTesokCheck for a blank
        /// record.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            IsTitkos = false;

            MyHatarozatAdatai.resetControls();
            GyHivCommon.resetUgyintField(DropDownListUgyintID);

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;

            PanelVisibilities();
            EnablePanels();
        }

        /// <summary>
        /// The master control fills PanelAdatok with the decision panel copied in,
        /// removeUserControls(true) moves it back, and the three persons are reloaded from the
        /// fields the record filled. MyTesokCheck is hidden, so it appears again only after a fresh
        /// pick.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            createUserControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });
            }

            removeUserControls(true);

            string match = MyMasterControl.getSelectedID();

            loadOrokbefogadasAdataiFromTextBoxDB();

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;

            PanelVisibilities();
            DisablePanels();
        }

        /// <summary>
        /// Updates the selected record through MyMasterControl.Edit over an open connection, with
        /// the decision panel copied in around the call. An edit-first window closes unless
        /// IsPostError is set.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {

            string match = MyMasterControl.getSelectedID();

            EnablePanels();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                createUserControls();
                MyMasterControl.Edit(con, true);
                removeUserControls(false);
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }


        /// <summary>
        /// Inserts the record the same way using Post. Only when IsPostError is false does it
        /// continue, on the same connection, to insert an event row built from
        /// GyHivCommon.SQL_INS_ESEMENY with the new ID and 'OrokbefFelbID', and then to apply
        /// MyTesokCheck if it has entries.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {

            EnablePanels();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();

                createUserControls();

                MyMasterControl.Post(con, true, false);
                removeUserControls(false);

                if (MyMasterControl.IsPostError) //csak azért, hogy a Grid frissítése ne történjen meg és a Createekku őrizze meg a változókat
                    return;

                Fuggvenyek.DBFuncs.execSqlcon(con, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "OrokbefFelbID"));

                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(con, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", String.Empty, String.Empty, String.Empty, String.Empty, "OrokbefFelbID", MyMasterControl);
                }
            }

            // Reached only after a successful insert, because an error returns earlier.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// Closes an edit-first window, then calls EnablePanels in every case.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        /// <summary>
        /// Filled by createUserControls and read by removeUserControls; both must run in the same
        /// request, since a new page instance starts with null lists.
        /// </summary>
        List<Control> FromMyHat = null;
        List<Control> ToMyHat = null;

        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, this.PanelAdatok, true, out FromMyHat, out ToMyHat);

        }

        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, this.PanelAdatok, KellMentes);
        }

        private void PanelVisibilities()
        {

        }

        public void DisablePanels()
        {
        }

        public void EnablePanels()
        {
        }

    }
}
