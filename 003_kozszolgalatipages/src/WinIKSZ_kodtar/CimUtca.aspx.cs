/*
 * Lets users view and edit street records in the CimUtca table, keyed by UtcaID, through the
 * master page's shared filter grid and the master control's toolbar. On the first GET it adds the
 * PugyShortName column to the table if the column is missing. On every load it binds the grid and
 * data panel, then attaches its own new, post, edit and delete handlers. Post and edit build the
 * stored street name from the public-space name and the selected type's text, then leave the save
 * to the master control. Delete deactivates the row instead of removing it.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;

using System.Data.Sql;


namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class CimUtca : System.Web.UI.Page
    {
        /// <summary>
        /// Set at the start of Page_Load and used by every handler, so they are null until
        /// Page_Load has run.
        /// </summary>
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = ((WebIKSZ)Page.Master);
            MyMasterControl = MyMasterPage.getMasterControl();
            // In modal (popup) use the edit button is hidden, and OnSelect shows a message
            // explaining where editing is possible.
            if (MyMasterControl.isModal())
            {
                MyMasterControl.ButtonEditVisible = false;
            }

            // The schema check runs only on the first request, not on postbacks. The IF guard
            // means it does nothing once the column exists.
            if (!IsPostBack)
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(conn.State == ConnectionState.Open)) conn.Open();
                    string sqlString = @"IF (dbo.fieldExists('CimUtca','PugyShortName'))=0 BEGIN ALTER TABLE [dbo].[CimUtca] ADD [PugyShortName] varchar(24) NULL END;";
                    Fuggvenyek.DBFuncs.execSqlcon(conn, sqlString);
                }
            }
            // Binds the filter grid, tab container and data panel to table "CimUtca" with key
            // column "UtcaID"; the return button is passed as well.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "CimUtca", "UtcaID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // No disable call comes before this, so onNew runs in addition to whatever the master
            // control already does for new records.
            MyMasterControl.getNewButton().Click += onNew;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += onPost;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onEdit;

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += onDelete;

            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;

            // Name edits are normalised to capitalised words as soon as the text changes.
            InputTextKozteruletNev.GetTextBoxDB.TextChanged += OnKozteruletNevChange;

            // The log link is shown only to users in the Admin role.
            hLogView.Visible = User.IsInRole("Admin");
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            var logFieldModel = kozszolgalati.Classes.Log.GetPageLogFieldModel();
            // With no log field model the link keeps whatever URL it already had.
            if (logFieldModel == null || logFieldModel.Count <= 0) return;

            // The URL is built only when a row is selected. For example, prefix "U_" and ID "42"
            // give "?MultiForignKey=U_42".
            if (!(MyMasterControl.getSelectedID() == null || MyMasterControl.getSelectedID() == ""))
            {
                hLogView.NavigateUrl = "~/pages/LogData/LogView.aspx"
                    + "?MultiForignKey=" + logFieldModel[0].MultiElotag + MyMasterControl.getSelectedID();
            }

        }
        /// <summary>
        /// New records default the recorder to the current user and start out active.
        /// </summary>
        private void onNew(object sender, EventArgs e)
        {
            TextBoxDBRogzitoID.Text = MyMasterPage.getUser();
            GraphicalCheckBoxAktiv.Checked = true;
        }
        private void onPost(object sender, EventArgs e)
        {
            // The stored name is the public-space name, a space, then the type text. For example,
            // "Petőfi" and "tér" give "Petőfi tér".
            TextBoxDBUtcaNev.Text = InputTextKozteruletNev.GetTextBoxDB.Text + " " + DropDownListJellegID.SelectedItem.Text;

            MyMasterControl.Post(true);
        }
        private void onEdit(object sender, EventArgs e)
        {
            TextBoxDBUtcaNev.Text = InputTextKozteruletNev.GetTextBoxDB.Text + " " + DropDownListJellegID.SelectedItem.Text;
            DateTime currentTime = DateTime.Now;
            // The timestamp is written as "yyyy.MM.dd", followed by the current culture's long
            // time format.
            InputDateModifyDate.Text = currentTime.ToString("yyyy.MM.dd") + " " + currentTime.ToLongTimeString();
            // The modifying user's ID goes into TextId; the visible Text gets a fixed string.
            TextBoxInPairsModifyUserID.TextId = MyMasterPage.getUser();
            TextBoxInPairsModifyUserID.Text = "ez a mentés miatt van ";
            MyMasterControl.Edit(true);
        }
        private void onDelete(object sender, EventArgs e)
        {
            try
            {
                // A missing or non-numeric selection throws here and is shown by SetExceptionLabel
                // in the catch.
                int ID = int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString());
                // A soft delete: the row stays in the table with Aktiv set to 0.
                string[] par = {string.Format("UPDATE CimUtca SET [Aktiv]=0 WHERE UtcaID={0};", ID)};

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(conn.State == ConnectionState.Open)) conn.Open();
                    DataBase_Func.UpdateDBPluss(conn, ID, "CimUtca", "UtcaID",par,false, MyMasterPage.TextAdmin);
                    // Reloads the edit data over the same open connection before leaving edit
                    // mode.
                    MyMasterControl.setEditData(conn, true);
                }
                
                // Edit mode ends and the success message appears only if the update and the reload
                // did not throw.
                MyMasterControl.Edit(false);
                MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_Torles, false);
            }
            catch (Exception x)
            {
                MyMasterPage.SetExceptionLabel(x);

            }
        }

        private void OnSelect(object sender, EventArgs e)
        {
            // In modal use, selecting a row only shows a message; no data is changed here.
            if (MyMasterControl.isModal())
            {
                MyMasterPage.setLBLMessage("Felugró ablakként nem lehet módosítani, csak a Törzsadatok/Cím/Közterület menüpont alatti felületen!");
            }
        }

        private void OnKozteruletNevChange(object sender, EventArgs e)
        {
            InputTextKozteruletNev.CapitalizeWords();

        }
    }
}
