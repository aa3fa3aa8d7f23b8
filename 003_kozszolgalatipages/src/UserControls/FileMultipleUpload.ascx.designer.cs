namespace kozszolgalati.pages.UserControls
{
    public partial class FileMultipleUpload
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Panel PanelUpload;
        protected global::System.Web.UI.WebControls.Label LabelUploadItems;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile flAttachment;
        protected global::System.Web.UI.WebControls.Button BTNUploadItems;
        protected global::System.Web.UI.WebControls.GridView GridViewFiles;
        protected global::System.Web.UI.WebControls.Label LabelError;
        protected global::BelneDex.TextBoxDB TBText;
        protected global::BelneDex.TextBoxDB TextBoxDBSelectID;
        protected global::BelneDex.TextBoxDB TextBoxDBMainSelectID;
        protected global::BelneDex.TextBoxDB TextBoxDBSessionName;
    }
}
