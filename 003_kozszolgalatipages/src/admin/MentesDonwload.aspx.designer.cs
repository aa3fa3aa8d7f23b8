namespace kozszolgalati.pages.admin
{
    public partial class MentesDonwload
    {

        /// <summary>
        /// ILBMentes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBMentes;
        
        /// <summary>
        /// LabelMentesKesz control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label LabelMentesKesz;
        
        /// <summary>
        /// PanelDatDownl control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel PanelDatDownl;
        
        /// <summary>
        /// ILBEgyediSave control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBEgyediSave;

        /// <summary>
        /// PanelHetiMentes control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Panel PanelHetiMentes;
        
        /// <summary>
        /// HYLBackupPrg control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HyperLink HYLBackupPrg;

        protected global::System.Web.UI.WebControls.Button ButtonShowPassword;

        protected global::System.Web.UI.WebControls.TextBox TextBoxPass;
    }
}
