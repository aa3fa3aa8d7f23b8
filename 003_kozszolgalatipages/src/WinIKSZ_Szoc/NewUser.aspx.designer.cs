namespace kozszolgalati.pages.WinIKSZ_Szoc {
    public partial class NewUser {
        protected global::System.Web.UI.WebControls.CreateUserWizard CreateUserWizard1;
        protected global::System.Web.UI.WebControls.CreateUserWizardStep CreateUserWizardStep1;
        protected global::System.Web.UI.WebControls.CompleteWizardStep CompleteWizardStep1;
        protected global::System.Web.UI.WebControls.Label lbSiker;
    }
}
