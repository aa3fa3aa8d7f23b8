/*
 * Edits the records of table "SzeVeszUgyfel", keyed by "VeszID", and keeps each record's linked
 * VeszOkaID values in table SzeVeszOkai through a checkbox list. Page_Load passes the grid and
 * detail panel to the WebIKSZ master. It then calls disablePostHandler and disableEditHandler and
 * routes the Post and Edit buttons to this page's handlers. Both handlers copy the RBJelzes choice
 * into TextBoxDBJelzes, call the master's Post or Edit, and then run the SQL built from the
 * checkbox list. Selecting a grid row does the reverse: it sets RBJelzes from TextBoxDBJelzes and
 * ticks the reasons stored for that VeszID. PopupUgyfel fills TextBoxInPairsUgyfelID from
 * "SzeUgyfel" rows.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.Gyamugy
{
    public class VeszelyeztetesIdoszak : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;           

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected BelneDex.TextBoxInPairs TextBoxInPairsUgyfelID;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonUgyfel;
        protected Literal Literal1;
        protected RequiredFieldValidator RequiredFieldValidatorVeszOka;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderVeszOka;
        protected BelneDex.TextBoxDB TextBoxDBVeszKezdete;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected Literal Literal2;
        protected BelneDex.TextBoxDB TextBoxDBVeszVege;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected Label Label1;
        protected SqlDataSource SqlDataSource_VeszOka;
        protected CheckBoxList CheckBoxListVeszOka;
        protected Label Label2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl jelzes;
        protected RadioButtonList RBJelzes;
        protected BelneDex.TextBoxDB TextBoxDBJelzes;
        protected kozszolgalati.pages.UserControls.Popup PopupUgyfel;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2,
                PanelAdatok, "SzeVeszUgyfel", "VeszID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Handlers are attached on every load because event subscriptions do not survive
            // between requests.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);

            MyMasterControl.disablePostHandler();
            MyMasterControl.disableEditHandler();

            PopupUgyfel.myInit(BrowseButtonUgyfel, "SzeUgyfel", TextBoxInPairsUgyfelID, "u.Ugyfelid",
                new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            // RBJelzes mirrors TextBoxDBJelzes, and the save handlers copy the value back the
            // other way. The text must equal one of the item values, or the SelectedValue setter
            // throws ArgumentOutOfRangeException.
            RBJelzes.SelectedValue = TextBoxDBJelzes.Text;
            // Grid.SelectedValue is the selected row's key. It is read here only on a selection
            // change, so a row is always selected at this point.
            FillCheckList(SzukitoControlMaster.Grid.SelectedValue.ToString());
        }

        protected void onNew(object sender, EventArgs e)
        {
            RBJelzes.SelectedValue = string.Empty;
            TextBoxDBVeszKezdete.Text = DateTime.Now.ToStr(true);
            // A new record has no key yet, so an empty id is passed in place of a VeszID.
            FillCheckList(string.Empty);
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // The key is read before Edit runs, and the link rows written below use it as their
            // VeszID.
            var id = MyMasterControl.getSelectedID();
            // Copied before Edit so that the save step sees the current radio choice in
            // TextBoxDBJelzes.
            TextBoxDBJelzes.Text = RBJelzes.SelectedValue;

            MyMasterControl.Edit(true);
            // The statement targets table SzeVeszOkai with columns VeszID and VeszOkaID for this
            // record. The returned text is run as it is.
            var sqlInsert = Control_Functions.getSqlFromCheckBoxList(
                CheckBoxListVeszOka, "SzeVeszOkai", "VeszID", "VeszOkaID", id);
            DBFuncs.execSql(sqlInsert);
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            TextBoxDBJelzes.Text = RBJelzes.SelectedValue;
            // Post must come first, because only after it does getPostedNewID return the new
            // record's key for the link rows.
            MyMasterControl.Post();

            var sqlInsert = Control_Functions.getSqlFromCheckBoxList(
                CheckBoxListVeszOka, "SzeVeszOkai", "VeszID", "VeszOkaID", MyMasterControl.getPostedNewID());
            DBFuncs.execSql(sqlInsert);
        }

        private void FillCheckList(string id)
        {
            // The source and the list are rebound first so the items exist before fillCheckBoxList
            // ticks those returned by the query, with id placed into {0}.
            SqlDataSource_VeszOka.DataBind();
            CheckBoxListVeszOka.DataBind();
            Control_Functions.fillCheckBoxList(CheckBoxListVeszOka,
                "select VeszOkaID from SzeVeszOkai where VeszID={0}", id);
        }
    }
}
