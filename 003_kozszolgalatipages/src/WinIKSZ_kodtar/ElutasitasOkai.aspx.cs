/*
 * Lists and edits EllElutasitasOka entries, filtered in the grid by the master page's module ID
 * and database type. On the first load it fills the EllForma dropdown for those same two values.
 * On every load it shows or hides the PTELL code-table controls and limits creating, deleting and
 * renaming to database type 0 or an admin. Selecting a row locks the name, form and active fields
 * whenever the row's CheckBoxours box is checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class ElutasitasOkai : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Both grid parameters are reset on every request from the master page.
            SzukitoControlMaster.DsMaster.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();

            if (!IsPostBack)
            {
                // Keeps active forms whose ModulID equals the current module, or all forms when
                // the module ID is 15, and whose DBTipus is 2 or the current type. For example,
                // module 3 with type 1 yields active forms of module 3 with DBTipus 2 or 1.
                string sqlModulID = string.Format(
@"SELECT F.EllFormaID,F.EllFormaTeljesNev FROM EllForma F 
                        WHERE (F.Aktiv = 1) and (F.ModulID={0} OR {0}=15) and ( DBTipus = 2 OR DBTipus={1}) 
                        ORDER BY F.EllFormaTeljesNev", MyMasterPage.getModulID(),MyMasterPage.getDBTipus()
                    );

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(conn.State == ConnectionState.Open)) conn.Open();
                    InputDropDownEllFormaID.loadFromSql(conn, sqlModulID);
                    
                }
            }

            // A single flag controls both the PTELL input controls and the grid's CBPTellKodID
            // column.
            Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(), new Control[] { PopupPtellKodtar, BrowseButtonElutasitasOka, LabelPtellID, TextBoxInPairsPtellID });
            Extensions.SetColumnVisible(SzukitoControlMaster.Grid, Fuggvenyek.isPTELLVisible(), "CBPTellKodID");
            // For example, DBTipus 1 without admin rights gives false. New and delete are then
            // hidden, the name is read-only and CheckBoxours is disabled.
            bool privatVisible = (MyMasterPage.getDBTipus() == 0) || MyMasterPage.IsAdmin;

            MyMasterControl.ButtonNewVisible = privatVisible;
            MyMasterControl.ButtonDeleteVisible = privatVisible;

            InputTextNEV.ReadOnly = !privatVisible;
            CheckBoxours.Enabled = privatVisible;

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllElutasitasOka", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            MyMasterControl.getGridView().SelectedIndexChanged += ElutasitasOkai_SelectedIndexChanged;
            MyMasterControl.getNewButton().Click += OnNew;

            // The popup opens from the browse button and writes the chosen PTell_Kodtabla ID into
            // TextBoxInPairsPtellID.
            PopupPtellKodtar.myInit(BrowseButtonElutasitasOka, "PTell_Kodtabla", TextBoxInPairsPtellID, "ID", PanelAdatok, MyMasterControl.getPanelBTN());

        }

        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // New entries default to active and to a checked CheckBoxours.
            CheckBoxAktiv.Checked = true;
            CheckBoxours.Checked = true;
        }

        private void ElutasitasOkai_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A checked CheckBoxours disables the name, form and active inputs; unchecked
            // re-enables them. This is separate from the ReadOnly setting made in Page_Load.
            InputTextNEV.Enabled = InputDropDownEllFormaID.Enabled = CheckBoxAktiv.Enabled = !CheckBoxours.Checked;

        }

    }
}
