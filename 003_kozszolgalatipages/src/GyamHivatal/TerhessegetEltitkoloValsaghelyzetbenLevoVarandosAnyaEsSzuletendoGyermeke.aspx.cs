/*
 * Backs a master–detail page for one record type. The master control supplies the grid and the
 * new, save, edit, select and cancel buttons, and this page attaches its own handlers to them.
 * Those handlers coordinate several embedded user controls: case header, client, representative,
 * decision and the prior-history tab. Loads and saves follow the same order: first the hidden
 * TextBoxDB fields are synced with the user controls, then the user-control panels are copied into
 * PanelAdatok so the master control sees their fields, then the master operation runs, and finally
 * the panels are moved back. When the master control is modal and reports
 * isSzerkesztesFirstWhenPageLoad, the record is loaded on first display and the window closes
 * after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using BelneDex;
using System.Web.UI.WebControls;
using kozszolgalati.pages.UserControls;
using Fuggvenyek;
using kozszolgalati.pages.GyamHivatal.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class TerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermeke : System.Web.UI.Page, IIntezkedesMain, GyamHivatal.Common.IFillDataOnState
    {
        /// <summary>
        /// Both fields are reassigned at the start of every Page_Load, and as instance fields they
        /// are null before that on each request.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;


        #region IIntezkedesMain Members

        /// <summary>
        /// Returns the master grid's selected record ID for the IIntezkedesMain interface.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }


        /// <summary>
        /// Returns the constant 0 for this page.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 0;
        }

        #endregion

        #region Page Members

        protected void Page_Load(object sender, EventArgs e)
        {


            // The cast throws InvalidCastException if the page runs under any master other than
            // Szoc.WinIKSZ.
            MyMasterPage = (Szoc.WinIKSZ)(this.Page.Master);
            MyMasterControl = MyMasterPage.getMasterControl();

            // Layout sizing and marking the three address labels as mandatory run only on the
            // first request.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                Control_Functions.setKotelezo(new Control[] { LabelLHTelepID, LabelLHUtcaID, LabelLHHazszam});
            }

            // Runs on every request, postbacks included, and binds the grid, filter control and
            // tabs to the view with key column Q.ID; IsPostBack is passed through as an argument.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain", "Q.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // The return button is shown only when isModal and isSzerkesztesFirstWhenPageLoad are
            // both true.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                {
                    ((ImageButton)this.MyMasterControl.getReturnButton()).Visible = true;
                }

            //
            // MASTER datakezelő gombok
            //
            MyMasterControl = MyMasterPage.getMasterControl();

            //MUVELET IKONOK ESEMENYVEZERLESE
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            // Event subscriptions do not persist between requests, so they are attached on every
            // Page_Load. Each disable call comes before the matching subscription, so the master
            // control's built-in handling is switched off before this page's handler is added.
            MyMasterControl.disablePostHandler();/// *** mert ezzel maga vezerli
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();/// *** mert ezzel maga vezerli
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();/// *** mert ezzel maga vezerli
            ((GridView)(MyMasterControl.getGridView())).SelectedIndexChanged += new EventHandler(OnSelect);
            // Cancel, back and return all route to OnBackCancel.
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(this.OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(this.OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            //
            // LakHely helyszíního
            //

            this.PopupLakHely.myInit(BrowseButtonLakoHelyBrowse, "CimTelepules",
                TextBoxInPairsLHTelepID, "TelepulesID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            this.PopupUtca.myInit(BrowseButtonKozteruletBrowse, "CimUtca",
                TextBoxInPairsLHUtcaID, "UtcaID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            //
            // Előzmény 6/2020-as határozat szerinti
            //
            ElovezetesParams nyilatkozatAdatai = new ElovezetesParams()
            {
                GetDataSource = this.DSElovezetes,
                GetForeignKeyName = "TerhEltitkID",
                GetMasterControl = this.MyMasterControl,
                GetMasterPage = this.MyMasterPage,
                GetTabPanel = this.TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = this.MyMasterPage.getMasterControl().isModal()
            };
            // The prior-history tab links its rows through the TerhEltitkID foreign key and gets
            // the same master page, master control and modal flag as the page.
            MyElovezetesControl.init(nyilatkozatAdatai);


            
            //
            // Kérelem adatok beállítása
            //
            MyUgyAdatFej.KerelemInit(this.Page, PanelAdatok, MyMasterPage);
            // TextBoxDBKepviselo1ID and TextBoxDBKepviselo1Titulus are handed to the
            // representative control on the next line; the later save and load calls go through
            // this control.
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage,false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);
            //
            // Ügyfelek beállítása
            //     
            MyUgyfelAdatok.init(
                TextBoxDBUgyfelID,
                this.Page,
                MyMasterPage,
                PanelAdatok,
                null,
                null,
                MyKepviseloAdatai,
                null,
                null,
                false
                 );//Labelek szovegének meghatarozasa

            // Caption of the client picker popup, set on every request.
            MyUgyfelAdatok.GetPopup.Caption = "Várandós anya kijelölés";

            // On first display in modal edit-first mode, OnSelect is called directly with null
            // arguments to load the record into the form; OnSelect does not read its arguments.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
                OnSelect(null, null);
        }


        /// <summary>
        /// Both change handlers only re-run PanelVisibilities, which has an empty body.
        /// </summary>
        protected void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        protected void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }


        protected void OnNew(Object sender, ImageClickEventArgs e)
        {
            // A new record gets the title drop-down filled with aktiv true, and the decision,
            // representative and case-header controls are cleared.
            fillOnState(true);
            MyHatarozatAdatai.resetControls();
            // One connection serves the representative reset and the client reload; the using
            // block closes it even if a call throws.
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();
                this.MyKepviseloAdatai.resetDataControls(conn);
                this.MyUgyAdatFej.resetKerelemControls();
                this.MyUgyAdatFej.resetUgyAlapadatokControls();

                // Reloads the client block from whatever TextBoxDBUgyfelID currently holds.
                this.MyUgyfelAdatok.loadFromTextBoxDB(conn);
            }
            TempTables.clearPanelsContent(new Panel[] { Adatok1Panel });
        }

        protected void OnSelect(object sender, EventArgs e)
        {

            // Called with no argument, so aktiv is null, unlike OnNew which passes true.
            fillOnState();
            // The user-control panels are copied into PanelAdatok before SelectedIndex, so the
            // master control fills their fields along with the page's own fields.
            createUserControls();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();
                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok }, null, null, null);
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
                // Order matters: TextBoxDBKerelemID is filled by SelectedIndex above, and
                // loadKerelem reads it.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, conn);
                this.MyUgyAdatFej.refresh();
                this.MyKepviseloAdatai.loadDataControls(conn);
            }
            // After a load the flag is true; after Edit or Post it is false.
            removeUserControls(true);


            PanelVisibilities();
        }

        [Obsolete("Miért nem 1 connectiont használsz?")]
        protected void OnEdit(Object sender, ImageClickEventArgs e)
        {


            if (!ValidateData())
                return;


            // Child values are written back to their hidden TextBoxDB fields before the master
            // Edit, so they are part of the saved record.
            this.MyUgyfelAdatok.saveToTextBoxDB();
           
            MyKepviseloAdatai.saveDataControls();          

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();  
                // saveKerelem returns the request ID, which is stored back into TextBoxDBKerelemID
                // before Edit so the master record saves that reference.
                TextBoxDBKerelemID.Text = this.MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, conn);
            }
            createUserControls();
            // Edit(true) runs while the user-control fields are inside PanelAdatok;
            // removeUserControls(false) then moves them back.
            MyMasterControl.Edit(true);
            removeUserControls(false);

            // The window closes only in edit-first mode and only when Edit raised no IsPostError.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        [Obsolete("Miért nem 1 connectiont használsz?")]
        protected void OnPost(Object sender, ImageClickEventArgs e)
        {
            

            if (!ValidateData())
                return;

            this.MyUgyfelAdatok.saveToTextBoxDB();
            
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();   
                TextBoxDBKerelemID.Text = this.MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, conn);
            }
            createUserControls();
            MyMasterControl.Post(true);
            removeUserControls(false);
            // Stops here on a failed post, so no event row is inserted.
            if (MyMasterControl.IsPostError)
                return;

            // The event row uses the new record's ID from getPostedNewID and the column name
            // TerhEltitAnyaID in the SQL_INS_ESEMENY template.
            string eventSql = string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "TerhEltitAnyaID");
            Fuggvenyek.DBFuncs.execSql(eventSql, null, System.Data.CommandType.Text);

            // IsPostError was already checked above, so only the edit-first flag decides whether
            // the window closes.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }


        protected void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Outside edit-first mode this handler does nothing.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }



        #endregion
       

        #region User Controlok másolása
        /// <summary>
        /// These lists are filled by createUserControls through out parameters and consumed by
        /// removeUserControls. As plain instance fields they are null on each new request, so both
        /// calls must happen in the same request and in that order.
        /// </summary>
        private List<Control> FromMyUgy = null;
        private List<Control> ToMyUgy = null;
        private List<Control> FromMyHat = null;
        private List<Control> ToMyHat = null;
        private List<Control> FromAdatok1 = null;
        private List<Control> ToAdatok1 = null;

        public void createUserControls()
        {
            // The third argument is true for the two user-control panels and false for
            // Adatok1Panel.
            TempTables.copyPanelToPanel(this.MyUgyAdatFej.AdatPanel, this.PanelAdatok, true, out this.FromMyUgy, out this.ToMyUgy);
            TempTables.copyPanelToPanel(this.MyHatarozatAdatai.AdatPanel, this.PanelAdatok, true, out this.FromMyHat, out this.ToMyHat);
            TempTables.copyPanelToPanel(this.Adatok1Panel, this.PanelAdatok, false, out this.FromAdatok1, out this.ToAdatok1);
        }

        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyUgy, ToMyUgy, this.PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyHat, ToMyHat, this.PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, this.PanelAdatok, KellMentes);
        }

        #endregion

        public void PanelVisibilities()
        { }



        public bool ValidateData()
        {
          
            return true;
        }



        /// <summary>
        /// aktiv defaults to null; OnNew passes true and OnSelect passes nothing, while the other
        /// two flags are always false.
        /// </summary>
        public void fillOnState(Nullable<Boolean> aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
        }
    }
}
