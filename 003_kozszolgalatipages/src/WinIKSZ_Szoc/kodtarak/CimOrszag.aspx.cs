/*
 * Edits the CimOrszag table. The visible delete button is hidden, and delete and post go to this
 * page's handlers instead of the built-in ones. Delete toggles the Aktiv flag rather than removing
 * the row, and post turns a duplicate-name error into a plain message. PTELL controls and the
 * CBPTellKodID column follow Fuggvenyek.isPTELLVisible(), set on the first load.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BelneDex;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{

  public partial class CimOrszag : System.Web.UI.Page
  {

    private WebIKSZ MyMasterPage;
    private MasterControl MyMasterControl;


    protected void Page_Load(object sender, EventArgs e)
    {
      MyMasterPage = (WebIKSZ)this.Page.Master;

      MyMasterControl = MyMasterPage.getMasterControl();
      MyMasterControl.ButtonDeleteVisible = false;
      if (!IsPostBack)
      {
        MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
        Extensions.SetColumnVisible(
          SzukitoControlMaster.Grid,
          Fuggvenyek.isPTELLVisible(),
           new string[] { "CBPTellKodID" }
        );
        Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(), PopupPtellKodtar, InputPairsButtonPTellKodID);
      }

      MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
        "CimOrszag", "OrszagID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

      // Built-in post and delete handlers are removed before the replacements are attached, so
      // each click runs one handler.
      MyMasterControl.disablePostHandler();
      MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);

      MyMasterControl.disableDeleteHandler();
      MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);


      PopupPtellKodtar.myInit(InputPairsButtonPTellKodID.GetButton, "PTell_Kodtabla", InputPairsButtonPTellKodID.GetPairs, "ID",
    new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

    }

    /// <summary>
    /// Flips Aktiv for the selected country: a checked box gives 0, a logical delete, and an
    /// unchecked box gives 1, a restore.
    /// </summary>
    private void onDelete(object sender, EventArgs e)
    {
      try
      {
        int ujAktiv = 1 - (GraphicalCheckBoxAktiv.Checked ? 1 : 0);

        // int.Parse throws when no row is selected; the catch then shows the exception label.
        string shsql = string.Format(@"UPDATE CimOrszag SET [Aktiv]=" + ujAktiv.ToString() + @" WHERE OrszagID={0};",
            int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()));

        using (SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
          if (!Conn.State.Equals(ConnectionState.Open))
          {
            Conn.Open();
          }
          // The UPDATE goes through UpdateDBPluss with the table, key and row ID, and setEditData
          // then reloads the edit panel on the same connection.
          DataBase_Func.UpdateDBPluss(Conn, int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()), "CimOrszag", "OrszagID", new string[] { shsql }, false, MyMasterPage.TextAdmin);
          MyMasterControl.setEditData(Conn, true);
        }
        MyMasterControl.Edit(false, null);
        // ujAktiv is 0 exactly when the box was checked, so this picks the delete message on
        // deactivation and the restore message otherwise.
        if (GraphicalCheckBoxAktiv.Checked && ujAktiv == 0)
        {
          MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_Torles, false);
        }
        else
        {
          MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_VISSZAALLITAS, false);
        }
      }
      catch (Exception ex)
      {
        MyMasterPage.SetExceptionLabel(ex, null);
      }
    }

    /// <summary>
    /// After the built-in post, an error whose text names IDX_OrszagNev is replaced with a message
    /// that the name already exists in the database.
    /// </summary>
    private void OnPost(object sender, ImageClickEventArgs e)
    {
      MyMasterControl.Post(true);
      if (MyMasterControl.IsPostError && MyMasterPage.getLBLMessage().Text.Contains("IDX_OrszagNev"))
      {
        MyMasterPage.setLBLMessage("A megadott név már szerepel az adatbázisban !", false);
      }
    }
  }
}
