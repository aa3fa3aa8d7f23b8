/*
 * Code-table page for table SzeCsalAllapot keyed by ID. On every request, postbacks included, it
 * takes the WebIKSZ master page and its master control, then hands the filter control's grid and
 * data source, the tabs, the data panel and the return button to InitLeszarmazottDataSzukito.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
  public partial class CsaladiAllapot : System.Web.UI.Page
  {
    WebIKSZ MyMasterPage;
    kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

    protected void Page_Load(object sender, EventArgs e)
    {
      MyMasterPage = (WebIKSZ)Page.Master;
      MyMasterControl = MyMasterPage.getMasterControl();
      // IsPostBack is passed on rather than checked here, so this set-up runs again on each
      // postback.
      MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SzeCsalAllapot", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
      Control_Functions.setPanelAdatokWidth(PanelAdatok);
    }
  }
}
