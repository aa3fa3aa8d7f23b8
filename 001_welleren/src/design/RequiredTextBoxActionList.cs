/*
 * Defines the three error-display modes and the smart-tag panel that the designer shows for a
 * RequiredTextBox. The action list keeps the box it was built for. Each of its properties reads
 * the box directly but writes through a PropertyDescriptor looked up by name, so the designer
 * records the change. GetSortedActionItems names those same properties as strings, and these must
 * match the property names on both the action list and the box.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using welleren.controls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI;

namespace welleren.design
{
    /// <summary>
    /// The numeric values are fixed; Text renders an asterisk, while AnimatedIcon and StillIcon
    /// render an animated or a still gif.
    /// </summary>
    public enum ErrorProviderType
    {
        Text = 0,
        AnimatedIcon = 1,
        StillIcon = 2

    }

    public class RequiredTextBoxActionList : DesignerActionList
    {
        /// <summary>
        /// The control this list edits, passed in by RequiredTextBoxDesigner from its Component.
        /// </summary>
        private RequiredTextBox m_LinkedControl = null;

        public RequiredTextBoxActionList(RequiredTextBox textbox): base(textbox)
        {
            m_LinkedControl = textbox;
        }

        //helper method to retrieve control properties by name
        private PropertyDescriptor GetPropertyByName(String name)
        {
            // TypeDescriptor gives null for an unknown name, for example after a property is
            // renamed on RequiredTextBox, and that case becomes an ArgumentException naming the
            // property and the control's type.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(m_LinkedControl)[name];
            if (null == prop)
                throw new ArgumentException("Property '" + name + "' not found on " + m_LinkedControl.GetType().Name);
            
            return prop;
        }

        // the actionlist will refer to these properties, and get or set their values
        //directly they will not update - you have to update via the PropertyDescriptors
        public string ValidatorMessage
        {
            get { return m_LinkedControl.ValidatorMessage; }
            // Setting through the descriptor still calls the box's own setter, which forwards the
            // value to the validator's ErrorMessage.
            set { GetPropertyByName("ValidatorMessage").SetValue(m_LinkedControl, value); }
        }

        public bool ValidatorFocusOnError
        {
            get { return m_LinkedControl.ValidatorFocusOnError; }
            set { GetPropertyByName("ValidatorFocusOnError").SetValue(m_LinkedControl, value); }            
        }

        public bool ValidatorEnableClientScript
        {
            get { return m_LinkedControl.ValidatorEnableClientScript; }
            set { GetPropertyByName("ValidatorEnableClientScript").SetValue(m_LinkedControl, value); }
        }

        public bool RenderDesignModeValidatorIcon
        {
            get { return m_LinkedControl.RenderDesignModeValidatorIcon; }
            set { GetPropertyByName("RenderDesignModeValidatorIcon").SetValue(m_LinkedControl, value); }            
        }

        public ValidatorDisplay ValidatorDisplayType
        {
            get { return m_LinkedControl.ValidatorDisplayType; }
            set { GetPropertyByName("ValidatorDisplayType").SetValue(m_LinkedControl, value); }
        }

        public ErrorProviderType ErrorProvider
        {
            get { return m_LinkedControl.ErrorProvider; }
            // Going through the descriptor runs the setter of RequiredTextBox.ErrorProvider, so
            // choosing Text also writes the asterisk onto the validator.
            set { GetPropertyByName("ErrorProvider").SetValue(m_LinkedControl, value); }            
        }

        private void LaunchSite()
        {
        }

        // called by smart tag runtime to display the items
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();

            // A header and its items share one category string; every item whose category is
            // Validator is grouped under the header of that name.
            items.Add(new DesignerActionHeaderItem("Validator"));
            // The first argument must name a public property of this action list, because the
            // panel binds to it by that name.
            items.Add(new DesignerActionPropertyItem("ValidatorMessage", "Validator Message:", "Validator", "The required validators Message"));
            items.Add(new DesignerActionPropertyItem("ValidatorFocusOnError", "Focus on Error", "Validator", "The required validators SetFocusOnError"));
            items.Add(new DesignerActionPropertyItem("ValidatorEnableClientScript", "Enable Client Script", "Validator", "The required validators EnableClientScript"));
            items.Add(new DesignerActionPropertyItem("ValidatorDisplayType", "Validator Display Type", "Validator", "The required validators Display"));  
            items.Add(new DesignerActionPropertyItem("ErrorProvider", "Error Display Type", "Validator", "The error providers display type"));

            items.Add(new DesignerActionHeaderItem("Design Mode"));
            items.Add(new DesignerActionPropertyItem("RenderDesignModeValidatorIcon", "Render DesignMode Icons", "Design Mode", "Set true to render error provider icons in DesignMode"));
            

            items.Add(new DesignerActionHeaderItem("Information"));
            // The method item refers to LaunchSite by name, and the final true also lists it as a
            // designer verb.
            items.Add(new DesignerActionMethodItem(this, "LaunchSite", "RequiredTextBox Website ...", "Information", true));
            // The ID is read when the list is built, so a later rename shows only once the items
            // are requested again.
            items.Add(new DesignerActionTextItem("ID: " + m_LinkedControl.ID, "ID"));
            
            return items;
        }        
    }
}
