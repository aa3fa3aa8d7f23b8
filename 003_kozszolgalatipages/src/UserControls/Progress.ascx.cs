/*
 * Shows the text of a file from the application's temp folder in a label, reread on every tick of
 * a timer. Page_Load adds a ToolkitScriptManager when the page has none, since the timer needs
 * one, and attaches the tick handler on every request. FileName has to be set before ticks arrive.
 */
using AjaxControlToolkit;
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class Progress : System.Web.UI.UserControl
    {
        private string fileName;

        protected void Page_Load( object sender, EventArgs e )
        {
            ScriptManager sManager = ScriptManager.GetCurrent( this.Page );
            if ( sManager == null )
            {
                ToolkitScriptManager oScriptManager = new ToolkitScriptManager() { ID = "scriptHandler", EnablePartialRendering = true };
                this.Controls.Add( oScriptManager );
            }
            Timer1.Tick += new EventHandler<EventArgs>( Timer1_Tick );
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        private void Timer1_Tick( object sender, EventArgs e )
        {
            try
            {
                // Any failure, such as a missing file or an unset FileName, simply blanks the
                // label.
                using ( var reader = new StreamReader( Page.Request.PhysicalApplicationPath + "temp\\" + fileName ) )
                {
                    var myString = reader.ReadToEnd();
                    Label2.Text = myString.ToString();
                }
            }
            catch ( Exception )
            {
                Label2.Text = "";
            }


        }
    }
}
