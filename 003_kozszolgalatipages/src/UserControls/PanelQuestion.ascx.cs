/*
 * Confirmation popup: Condition sets the question label, Show opens the modal popup, and
 * ButtonQuestionOk exposes the OK button so the host page can attach its own click handler.
 */
using System;

namespace kozszolgalati.pages.UserControls
{
    public partial class PanelQuestion : System.Web.UI.UserControl
    {
        protected void Page_Load( object sender, EventArgs e )
        {
        }

        public string Condition
        {
            get
            {
                return LabelCondition.Text;
            }
            set
            {
                LabelCondition.Text = value;
            }
        }
        public void Show()
        {
            ModalPopupExtenderQuestionFinish.Show();
        }

        public System.Web.UI.WebControls.ImageButton ButtonQuestionOk
        {
            get
            {
                return ImageButtonQuestionOk;
            }
        }
    }
}
