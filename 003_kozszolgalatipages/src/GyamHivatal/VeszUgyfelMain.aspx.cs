/*
 * Code-behind for a page that lists and edits records of the GyHivVeszUgyfelMain source, keyed by
 * VeszID, through the WinIKSZ master page, with a client picker, a start and end date, a checkbox
 * list of reasons and a radio list. OnPost and OnEdit first check the dates with DateError. They
 * then copy the radio choice into TextBoxDBJelzes so that the master stores it, and after saving
 * they write the ticked reasons to the GyHivVeszOkai link table. Selecting a row or pressing New
 * works the other way: the radio is set from TextBoxDBJelzes, and the checkbox list is rebound and
 * ticked from the same table.
 */
using AjaxControlToolkit;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Collections.Generic;
using System.Data.SqlClient;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.GyamHivatal
{
    public class VeszUgyfelMain : Page
    {
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected TabContainer TabContainer2;
        protected TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected Literal Literal1;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected RequiredFieldValidator RFVUgyfelID;
        protected ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected BrowseControl BrowseControlUgyfelIDBrowse;
        protected Label lblKezdete;
        protected RequiredFieldValidator RequiredFieldValidatorVeszOka;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderVeszOka;
        protected BelneDex.TextBoxDB TextBoxDBVeszKezdete;
        protected CalendarExtender CalendarExtender1;
        protected Literal Literal3;
        protected BelneDex.TextBoxDB TextBoxDBVeszVege;
        protected CalendarExtender CalendarExtender2;
        protected Label Label1;
        protected SqlDataSource SqlDataSource_VeszOka;
        protected CheckBoxList CheckBoxListVeszOka;
        protected Label Label2;
        protected HtmlGenericControl jelzes;
        protected RadioButtonList RBJelzes;
        protected BelneDex.TextBoxDB TextBoxDBJelzes;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            BrowseControlUgyfelIDBrowse.setTargetMyControl(TextBoxInPairsUgyfelID);

            // Binds grid, filter, tabs and detail panel to GyHivVeszUgyfelMain with VeszID as key
            // on every request; the master control is fetched only after this call.
            this.MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster, this.TabContainer2, this.PanelAdatok, "GyHivVeszUgyfelMain", "VeszID", this.dsMaster, IsPostBack, this.ImageButtonReturn);
            MyMasterControl = MyMasterPage.getMasterControl();

            // Handlers are attached on every request, since ASP.NET does not keep subscriptions
            // between postbacks.
            MyMasterControl.GVLEszarmazott.SelectedIndexChanged += SelectedIndexChanged;
            MyMasterControl.getNewButton().Click += onNew;
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.disablePostHandler();
            MyMasterControl.disableEditHandler();

            BrowseControlUgyfelIDBrowse.getImageButtonBrowse().Click += UgyfelBrowse;

            if(!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
        }

        private void UgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            bool isBrowse = BrowseControlUgyfelIDBrowse.isBrowseMode(sender);
           
            // Opens the client page PAGE_UGYFEL in a 1000 by 670 window that writes the pick into
            // TextBoxInPairsUgyfelID.
            BrowseControlUgyfelIDBrowse.browseWindow(this, sender, GyHivCommon.PAGE_UGYFEL, PanelAdatok, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsUgyfelID, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // Invalid dates stop the edit before anything is written; DateError has already shown
            // the message.
            if (DateError())
                return;

            // The selected ID is read before Edit so that the reason rows are written for the
            // record being edited.
            string id = MyMasterControl.getSelectedID();

            // The radio list is not a database-bound control, so its value is copied into
            // TextBoxDBJelzes for the master to save.
            TextBoxDBJelzes.Text = RBJelzes.SelectedValue;
            MyMasterControl.Edit();
            CheckListUpdate(id);
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (DateError())
                return;

            TextBoxDBJelzes.Text = RBJelzes.SelectedValue;
            MyMasterControl.Post();

            if (MyMasterControl.IsPostError)
                return;

            // Reason rows need the new VeszID, so they are written only after a successful post,
            // using the ID the post returned.
            CheckListUpdate(MyMasterControl.getPostedNewID());
        }

        /// <summary>
        /// Aktuális checkboxok mentése
        /// </summary>
        /// <param name="id"></param>
        private void CheckListUpdate(string id)
        {
            // Builds SQL for the GyHivVeszOkai link table, with columns VeszID and VeszOkaID, from
            // the checkbox list's state for id, then executes it.
            string sql = Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(CheckBoxListVeszOka, "GyHivVeszOkai", "VeszID", "VeszOkaID", id);
            Fuggvenyek.DBFuncs.execSql(sql, null);
        }


        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            // The master's selection has filled TextBoxDBJelzes, so that value sets the radio
            // list.
            RBJelzes.SelectedValue = TextBoxDBJelzes.Text;
            FillCheckList(GridViewData.SelectedValue.ToString());
        }

        protected void onNew(object sender, EventArgs e)
        {
            // A new record starts with no radio choice, today as start date and the reason list
            // refilled for an empty ID.
            RBJelzes.SelectedValue = string.Empty;

            TextBoxDBVeszKezdete.Text = DateTime.Now.ToStr(true, false);
            FillCheckList(string.Empty);
        }

        /// <summary>
        /// feltölti a checkboxlistet
        /// </summary>
        /// <param name="id"></param>
        private void FillCheckList(string id)
        {
            // Rebinding lists every reason again before the items stored in GyHivVeszOkai for id
            // are ticked by the query template.
            SqlDataSource_VeszOka.DataBind();
            CheckBoxListVeszOka.DataBind();
            Fuggvenyek.Control_Functions.fillCheckBoxList(CheckBoxListVeszOka, "select VeszOkaID from GyHivVeszOkai where VeszID={0}", id);
        }

        /// <summary>
        /// Ellenőrzi hogy a kezdetnek ne legyen üres, és a vége ne legyen korábban mit a kezdete
        /// </summary>
        /// <returns></returns>
        private bool DateError()
        {
            // An end date without a start date is rejected with a message; a missing end date
            // alone is allowed.
            if(string.IsNullOrEmpty(TextBoxDBVeszKezdete.Text) && !string.IsNullOrEmpty(TextBoxDBVeszVege.Text)) 
            {
                MyMasterPage.setLBLMessage("A veszélyeztetés kezdete nem hagyható üresen ha van vége", false);
                return true;
            }

            // With no start date there is nothing to compare, so it is not an error.
            if (string.IsNullOrEmpty(TextBoxDBVeszKezdete.Text))
                return false;

            DateTime kezd;
            DateTime vege;

            List<int> tmp = new List<int>();

            // The text is split on '.' and the first three parts are used as year, month and day,
            // so parts p0, p1 and p2 give new DateTime(p0, p1, p2); each part must parse as an
            // integer.
            foreach (var item in TextBoxDBVeszKezdete.Text.Split('.'))
            {
                tmp.Add(Convert.ToInt32(item));
            }

            kezd = new DateTime(tmp[0], tmp[1], tmp[2]);
            tmp.Clear();

            if (!string.IsNullOrEmpty(TextBoxDBVeszVege.Text))
            {
                foreach (var item in TextBoxDBVeszVege.Text.Split('.'))
                {
                    tmp.Add(Convert.ToInt32(item));
                }

                vege = new DateTime(tmp[0], tmp[1], tmp[2]);
                // Equal dates pass; only an end strictly before the start is reported as an error.
                if (kezd > vege)
                {
                    MyMasterPage.setLBLMessage("A veszélyeztetés vége nem lehet korábban mint a kezdete", false);
                    return true;
                }
            }
            return false;
        }
    }
}
