/*
 * Maintains role records listed by SzukitoControlMaster and edits the set of modules each role
 * belongs to through a checkbox list. Selecting a row or pressing New refills the list via
 * initUserModuls, ticking modules whose bit is in the role's stored mask. The master control's own
 * edit and post handlers are disabled. onUpdated and onPost first write the OR of the ticked
 * module bits and the current user into TextBoxDB fields, then call the master control's Edit or
 * Post.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BelneDex;
using AjaxControlToolkit;

using System.Data;
using System.Web.Security;

namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public partial class Szerepkorok : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.InitLeszarmazottDataSzukito(this.SzukitoControlMaster.Grid,SzukitoControlMaster, TabContainer2, PanelAdatok,"AdmCsoport","T.CsoportID",SzukitoControlMaster.DsMaster,IsPostBack,ImageButtonReturn);

            MyMasterControl.getNewButton().Click += onNew;
            SzukitoControlMaster.Grid.SelectedIndexChanged += SelectedIndexChanged;

            // Edit and post are rerouted through this page so the module mask and user are filled
            // in before the master control saves.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdated;
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += onPost;

            
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatok, null, TabContainer2);
                ImageButtonCheck_All.ImageUrl = Szoc.WinIKSZ.Img_Select_28;
                ImageButtonCheck_All.ToolTip = Szoc.WinIKSZ.Img_Select_chk_TEXT;
                ImageButtonCheck_None.ImageUrl = Szoc.WinIKSZ.Img_Select_none_chk;
                ImageButtonCheck_None.ToolTip = Szoc.WinIKSZ.Img_Select_none_chk_TEXT;
            }
        }
        protected void onNew(object sender, EventArgs e)
        {
            // A new role starts visible and non-standard, and every module is listed unticked.
            TextBoxDBVisible.Text = "1";
            TextBoxDBstandard.Text = "0";
            initUserModuls(false);
        }

        void SelectedIndexChanged(Object sender, EventArgs e)
        {
            initUserModuls();
        }
        void initUserPermission(string szerepkorId)
        {
            string csopID = MyMasterPage.getMasterControl().getSelectedID();
            string sql = "SELECT Tipus.JogMegnevezes NAME, CASE WHEN jog.CsoportID IS NULL THEN 0 ELSE 1 END VAN FROM (SELECT JogID,JogMegnevezes FROM AdmJog WHERE Visible=1 ) Tipus LEFT OUTER JOIN (SELECT DISTINCT CsoportID,JogID FROM AdmJogCsop WHERE CsoportID=@csop_id) jog ON Tipus.JogID=jog.JogID";
            DataSet ds = new DataSet();
            using (SqlConnection cn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                using (SqlCommand cmd = new SqlCommand(sql, cn))
                {
                    cmd.Parameters.Add("@csop_id", System.Data.SqlDbType.NVarChar, -1).Value = csopID;
                    cn.Open();
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(ds);
                    }
                }
            }
        }
        void initUserModuls(bool update=true)
        {
            string csopID = MyMasterPage.getMasterControl().getSelectedID();
            string sql = "";
            // Each item value packs a module bit and a flag: Modul*10, plus 1 when the role's mask
            // contains that bit. Example: module 4 with stored mask 5 gives 41 (ticked) and module
            // 2 gives 20. A role ID that matches no row yields an empty list.
            if (update)
            {
                sql = "SELECT Tipus.PrgName NAME, CASE WHEN csop.modul & Tipus.Modul>0 THEN Tipus.Modul*10+1 ELSE Tipus.Modul*10 END VAN FROM (SELECT modul FROM AdmCsoport WHERE CsoportID=@csop_id) csop LEFT OUTER JOIN (SELECT Modul,PrgName FROM AdmTipus WHERE Visible=1 ) Tipus ON 1=1";
            }
            else
            {
                sql = "SELECT PrgName NAME, Modul*10 VAN FROM AdmTipus WHERE Visible=1";
            }
            SqlParameter[] @params = null;
            if (update)
            {
                @params = new SqlParameter[1];
                @params[0] = new SqlParameter("@csop_id", System.Data.SqlDbType.NVarChar, -1);
                @params[0].Value = csopID;
            }
            DataTable dt= Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, @params);

            CheckBoxListUserModuls.DataSource = dt;
            CheckBoxListUserModuls.DataBind();
            foreach (ListItem item in CheckBoxListUserModuls.Items)
            {
                if (item.Value.Substring(item.Value.Length - 1).Equals("1"))
                {
                    item.Selected = true;
                }
            }
        }
        void onUpdated(Object sender, EventArgs e)
        {

            this.TextBoxDBmodul.Text = getModulCode().ToString();

            this.TextBoxDBRogzitoID.Text = MyMasterPage.getUser();
            MyMasterPage.getMasterControl().Edit();
        }
        void onPost(Object sender, EventArgs e)
        {
            this.TextBoxDBmodul.Text = getModulCode().ToString();
            this.TextBoxDBRogzitoID.Text = MyMasterPage.getUser();
            MyMasterPage.getMasterControl().Post();
        }
        /// <summary>
        /// Drops the flag digit from each ticked value and ORs the bits; ticked 41 and 11 give 4 |
        /// 1 = 5, and nothing ticked gives 0.
        /// </summary>
        int getModulCode()
        {
            int modul = 0;
            foreach (ListItem item in CheckBoxListUserModuls.Items)
            {
                if (item.Selected)
                {
                    int row = int.Parse(item.Value.Substring(0, item.Value.Length - 1));
                    modul |= row;
                }
            }
            return modul;
        }

        protected void CheckALLClick(Object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in CheckBoxListUserModuls.Items) item.Selected = true;
        }

        protected void CheckNone_Click(Object sender, ImageClickEventArgs e)
        {
            CheckBoxListUserModuls.ClearSelection();
        }
    }
}
