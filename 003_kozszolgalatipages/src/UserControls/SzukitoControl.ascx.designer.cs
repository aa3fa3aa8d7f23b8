using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using BelneDex;

namespace kozszolgalati.pages.UserControls
{
    public partial class SzukitoControl
    {
        protected System.Web.UI.WebControls.Panel PanelPanelSzukito;
        protected System.Web.UI.WebControls.Panel PanelSzukitesAndGrid;
        protected System.Web.UI.WebControls.Panel PanelSzukitoMezok;
        protected BreakLine Breakline2;
        protected System.Web.UI.WebControls.Panel Gridpanel;
        protected System.Web.UI.WebControls.PlaceHolder phContent;
        protected System.Web.UI.WebControls.Literal LiteralBasicPlus;
        protected System.Web.UI.WebControls.Literal LiteralBasic;
        protected System.Web.UI.WebControls.Panel SzukitoGombok;
        protected System.Web.UI.WebControls.DropDownList DropDownListSzukitItemNumber;
        protected System.Web.UI.WebControls.ImageButton ImageButtonFind;
        protected System.Web.UI.WebControls.ImageButton ImageButtonFindDelete;
    }
}
