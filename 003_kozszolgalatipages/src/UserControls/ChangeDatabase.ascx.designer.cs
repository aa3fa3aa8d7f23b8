namespace kozszolgalati.pages.UserControls
{
    public partial class ChangeDatabase
    {
        protected global::System.Web.UI.UpdatePanel UpdatePanelUgyfel;
        protected global::System.Web.UI.WebControls.Panel PanelDatabases;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListDatabases;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_DataBaseAll;
        protected global::System.Web.UI.WebControls.ImageButton ImageButton_DataBaseNone;
    }
}
