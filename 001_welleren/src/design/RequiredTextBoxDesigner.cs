/*
 * Gives a RequiredTextBox its design-time smart tag by adding the control's own action list to
 * those the base ControlDesigner already provides.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

using welleren.controls;

namespace welleren.design
{
    public class RequiredTextBoxDesigner : ControlDesigner
    {
        private DesignerActionListCollection m_ActionLists = null;

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Built once and then cached; the cast expects the designed component to be a
                // RequiredTextBox, which the Designer attribute on that class arranges.
                if (m_ActionLists == null)
                {
                    m_ActionLists = base.ActionLists;
                    m_ActionLists.Add(new RequiredTextBoxActionList((RequiredTextBox)this.Component));
                }
                return m_ActionLists;
            }
        }
    }
}
