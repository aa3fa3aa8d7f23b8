namespace kozszolgalati.pages.Szoc
{
    public partial class WinIKSZ
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;

        protected global::System.Web.UI.WebControls.Panel MenuPanel;

        protected global::System.Web.UI.WebControls.Menu Menu1;

        protected global::System.Web.UI.WebControls.XmlDataSource XmlDataSourceMenu;

        protected global::System.Web.UI.WebControls.Button ButtonClickElnyelo;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderWinIKSZ;

        protected global::System.Web.UI.WebControls.Label LBLMessage;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlGridMasertcontrol;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl GridMasterControl;
    }
}
