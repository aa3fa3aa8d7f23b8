/*
 * Shows a message through a CompareValidator and its AJAX callout. Page_Load copies TextBoxA into
 * TextBoxB on every request. The myInitPage overloads either restore that copy and clear the
 * message, or force TextBoxB to "1", set the message, callout width and icon, and validate the
 * control's group. Message and Hossz keep text and width in ViewState for the parameterless
 * overload.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class MessageControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Kept in ViewState under "MSG"; reading it before a value is set throws on the null
        /// entry.
        /// </summary>
        public string Message
        {
            get { return this.ViewState["MSG"].ToString(); }
            set { this.ViewState["MSG"] = value; }
        }

        public string Text
        {
            get { return TextBoxB.Text; }
            set { TextBoxB.Text = value; }
        }

        /// <summary>
        /// Callout width in pixels under "HOSSZ"; reading it unset throws when null is unboxed to
        /// int.
        /// </summary>
        public int Hossz
        {
            get { return (int)this.ViewState["HOSSZ"]; }
            set { this.ViewState["HOSSZ"] = value; }
        }

        #region page events

        protected void Page_Init(object sender, EventArgs e)
        {
            // Extenders need a ScriptManager and a page allows only one, so a toolkit manager is
            // added only when none exists.
            ScriptManager sm = ScriptManager.GetCurrent(Page);
            if (sm == null)
            {
                AjaxControlToolkit.ToolkitScriptManager scriptHandler = new AjaxControlToolkit.ToolkitScriptManager();
                scriptHandler.ID = "scriptHandler";
                scriptHandler.EnablePartialRendering = true;
                this.Controls.Add(scriptHandler);
            }


        }

        protected void Page_Load(object sender, EventArgs e)
        {
            TextBoxB.Text = TextBoxA.Text;
        }

        #endregion

        #region my functions

        public void myInitDefault(string group)
        {
            CompareValidatorMessage.ValidationGroup = group;
        }
        /// <summary>
        /// hossz goes through Int32.Parse, so a non-numeric value throws FormatException; null
        /// keeps the current callout width.
        /// </summary>
        public void myInitPage(bool par, string message, string hossz, string warningIc = null)
        {
            if (par)
            {
                TextBoxB.Text = TextBoxA.Text;
                CompareValidatorMessage.ErrorMessage = "";
                ValidatorCalloutExtenderMessage.Dispose();
            }
            else
            {
                TextBoxB.Text = "1";
                if (hossz != null)
                    ValidatorCalloutExtenderMessage.Width = Unit.Pixel(Int32.Parse(hossz));


                CompareValidatorMessage.ErrorMessage = message;

                if (warningIc != null)
                    ValidatorCalloutExtenderMessage.WarningIconImageUrl = warningIc;

                Page.Validate(CompareValidatorMessage.ValidationGroup);
            }
        }

        /// <summary>
        /// Always takes the failing branch; without hossz the callout becomes 450 pixels wide.
        /// </summary>
        public void myInitPage(string message, string hossz = "450")
        {
            myInitPage(false, message, hossz);
        }

        public void myInitPage(bool par = false, string warningIc = null)
        {
            if (par)
            {
                TextBoxB.Text = TextBoxA.Text;
                CompareValidatorMessage.ErrorMessage = "";
                ValidatorCalloutExtenderMessage.Dispose();
            }
            else
            {
                TextBoxB.Text = "1";
                // Text and width come from Message and Hossz, so both must already be set when par
                // is false.
                CompareValidatorMessage.ErrorMessage = this.ViewState["MSG"].ToString();

                ValidatorCalloutExtenderMessage.Width = Unit.Pixel((int)this.ViewState["HOSSZ"]);


                if (warningIc != null)
                    ValidatorCalloutExtenderMessage.WarningIconImageUrl = warningIc;

                Page.Validate(CompareValidatorMessage.ValidationGroup);
            }
        }

        #endregion
    }
}
