/*
 * Edit page for Intezmeny rows keyed by IntezmenyID. On each load the WebIKSZ master binds
 * GridViewData and dsMaster, with no filter control, and then two lookup popups are wired for the
 * settlement and street fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
  public partial class Intezmeny_Adatok : System.Web.UI.Page
  {
    WebIKSZ MyMasterPage;
    kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

    protected void Page_Load(object sender, EventArgs e)
    {
      MyMasterPage = (WebIKSZ)Page.Master;
      MyMasterControl = MyMasterPage.getMasterControl();
      // New and Delete are hidden; the other master buttons keep whatever state the master gives
      // them.
      MyMasterControl.ButtonNewVisible = false;
      MyMasterControl.ButtonDeleteVisible = false;
      MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, null, TabContainer2, PanelAdatok, "Intezmeny", "IntezmenyID", dsMaster, IsPostBack, ImageButtonReturn);
      Control_Functions.setPanelAdatokWidth(PanelAdatok);
      // Both popups are tied to the data panel and to the master's button panel. The settlement
      // popup picks from CimTelepules by TelepulesID, and the street popup from CimUtca by UtcaID.
      PopupCimHely.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs, "TelepulesID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
      PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
    }
  }
}
