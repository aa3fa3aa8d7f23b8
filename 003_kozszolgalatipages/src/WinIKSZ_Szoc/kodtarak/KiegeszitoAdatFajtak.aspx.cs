/*
 * Edits records of table "EllatasPlusTorzs". The grid's data source is filtered by the master
 * page's database type and module ID. On the first request the control-type dropdown is filled
 * from ArraySize and the EllForma dropdown is filled from the database. New and edited records are
 * saved through this page's Post and Update; each opens its own connection and passes PanelAdatok
 * and PanelControlChange to the master control. Picking a row loads it and locks the control type,
 * New resets the defaults and unlocks it, and the max-length input is shown only for the first
 * type in ArraySize.
 */
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class KiegeszitoAdatFajtak : System.Web.UI.Page
    {
        /// <summary>
        /// Each row pairs a label shown in the control-type dropdown with the value stored for it.
        /// OnChangeControlType compares the selection with ArraySize[0,1], the "1" of the first
        /// row. For example, picking "Szám(8 karakterig)" yields "2", which hides
        /// InputTextMaxLength.
        /// </summary>
        private static readonly string[,] ArraySize = {{"Szöveges (50 karakterig)","1"},{"Szám(8 karakterig)","2"},
                                             {"Szám(18 karakterig)","3"},{"Dátum","4"},{"Eldöntendő","5"}, {"Valós szám","258"}};

        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        /// <summary>
        /// A new array is built on each get; Post, Update and the row selection all hand the master
        /// control the same two panels, PanelAdatok and PanelControlChange.
        /// </summary>
        Panel[] Panels
        {
            get
            {
                return new Panel[] { PanelAdatok, PanelControlChange };
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The module ID comes from a static call on the master page type, while DBTipus comes
            // from the page instance.
            int modulID = kozszolgalati.pages.Szoc.WinIKSZ.getModulIDStat();
            int DBTipus = MyMasterPage.getDBTipus();

            // Both select parameters are set on every request, postbacks included, before
            // InitLeszarmazottDataSzukito wires the data source.
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = DBTipus.ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = modulID.ToString();
            if (!IsPostBack)
            {
                // Both dropdowns are filled only on the first request. This overload loads the
                // control types from ArraySize; the overload that takes a connection loads
                // EllForma.
                dataSourceCharge();
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(con.State.Equals(ConnectionState.Open)))
                    {
                        con.Open();
                    }
                    dataSourceCharge(con, DBTipus, modulID);
                }
            }
            // Wires the grid, panels and data source to table "EllatasPlusTorzs" with key column
            // "ID".
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllatasPlusTorzs", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            
            //new kezelése
            MyMasterControl.disablePostHandler();
            // disablePostHandler is called before OnPost is attached, so saving a new record runs
            // through Post below.
            MyMasterControl.getPostButton().Click += OnPost;

            //edit kezelése
            MyMasterControl.disableEditHandler();
            // As with posting, disableEditHandler is called before OnUpdate is attached.
            MyMasterControl.getEditButton().Click += OnUpdate;

            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelectedIndexChanged;


            MyMasterControl.getNewButton().Click += OnNew;

            // AutoPostBack makes a type change post back, so the max-length field is shown or
            // hidden as soon as the type changes.
            InputDropDownControlType.AutoPostBack = true;
            InputDropDownControlType.GetControl.SelectedIndexChanged += SelectedIndexChanged_InputDropDownControlType;
         
            
        }
        private void SelectedIndexChanged_InputDropDownControlType(object sender, EventArgs e)
        {
            OnChangeControlType();
        }
        private void OnChangeControlType()
        {
            InputTextMaxLength.Visible = (InputDropDownControlType.Value.Equals(ArraySize[0,1]));
        }

        private void dataSourceCharge()
        {
            InputDropDownControlType.loadFromArray(ArraySize, true, "");
        }

        private void dataSourceCharge(SqlConnection con, int DBTipus, int ModulID)
        {
            // Returns active rows of the module whose DBTipus is 2 or the current type, ordered by
            // name. For example, DBTipus 1 and ModulID 5 give "ModulID=5 AND (DBTipus = 2 OR
            // DBTipus=1)".
            string query = string.Format(@"SELECT EllForma, EllFormaID
                             FROM EllForma 
                             WHERE Aktiv=1 AND ModulID={1} AND (DBTipus = 2 OR DBTipus={0}) ORDER BY EllForma", DBTipus, ModulID);

            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                con, query, null, null, null, null, 0);
            // The rows fill InputDropDownEllFormaID, with the two selected columns as label and
            // value.
            InputDropDownEllFormaID.loadFromDataTable(dt, true, "");
        }
        //new üzenete módszer
        private void OnNew(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            OnNew();
        }
        private void OnNew()
        {
            // Defaults for a new record are max length 200 and sort order 1. The type dropdown is
            // re-enabled because selecting a row earlier may have disabled it.
            InputTextMaxLength.Text = "200";
            InputTextSort.Text = "1";
            OnChangeControlType();
            InputDropDownControlType.Enabled = true;
        }
        //post új rekord mentése
        protected void OnPost(object sender, EventArgs e)
        {
            Post();
        }
        private void Post()
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }
                // The connection is opened before Post and closed when the using block ends.
                MyMasterControl.Post(con, true, false, Panels, false);
            }
        }
        //Edit Rekord módosítása
        protected void OnUpdate(object sender, EventArgs e)
        {
            Update();
        }
        private void Update()
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }
                // Edit gets no extra where condition. The connection is closed when the
                // using block ends.
                MyMasterControl.Edit(con, true, null, false, Panels, false);
            }
        }
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }
                // SelectedIndex runs first, so that OnChangeControlType then reads the type value
                // that is in the dropdown after the row is selected.
                MyMasterControl.SelectedIndex(con, Panels, null, null, null);
                OnChangeControlType();
                // An existing record's control type cannot be changed until New is pressed.
                InputDropDownControlType.Enabled = false;
            }
        }
    }
}
