/*
 * Draws a progress bar from the progress and ProgressStr columns of the admuser row whose userid
 * is stored in Session[PBAR_USR]. Page_Load turns the timer on only while that session key is set
 * and renders once straight away. Each tick rereads the row and redraws the bar. The host page
 * must call OnLoad to add a script manager when needed and to attach the tick handler.
 */
using AjaxControlToolkit;
using Fuggvenyek;
using System;
using System.Data;
using System.Web.UI;

namespace kozszolgalati.pages.UserControls
{
    /// <summary>
    /// Progressbar, progresszBar
    /// Session["PBAR_USR"] be beallitani a userId-t
    /// admuser.Progress beallitani a progressbar aktualis erteket, admuser.ProgressStr beallitani a progresszbar feliratat
    /// admuser.ProgressStr és admuser.Progress próbare kell hozni
    /// </summary>
    public partial class ProgressBarVerySimple : System.Web.UI.UserControl
    {
        int Value;
        string Str;
        private string fileName;

        protected void Page_Load( object sender, EventArgs e )
        {
            Timer1.Enabled = Session["PBAR_USR"] != null;
            if ( Timer1.Enabled ) Timer1_Tick( null, null );
        }



        public void doProgress()
        {
            // The bar is 5 px per percent: a value of 40 gives a 200 px bar next to 40%, with the
            // caption centered below.
            Lit.Text = "<table cellpadding='0' cellspacing='0' border='0'></tr><td><div style='background:#09F; height:20px; width:" + ( Value * 5 ).ToString() + "px;'></div></td><td>" + Value.ToString() + "%</td></tr><tr><td colspan='2'><center>" + Str + "</center></td></tr></table><br/>";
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

        public void OnLoad()
        {
            ScriptManager sManager = ScriptManager.GetCurrent( this.Page );
            if ( sManager == null )
            {
                ToolkitScriptManager oScriptManager = new ToolkitScriptManager { ID = "scriptHandler", EnablePartialRendering = true };
                Controls.Add( oScriptManager );
            }
            Timer1.Tick += Timer1_Tick;
        }

        public void Timer1_Tick( object sender, EventArgs e )
        {
            if ( Session["PBAR_USR"] == null )
            {
                return;
            }
            // The session value is cast to int, so it must be stored as an int. The first returned
            // row is used, so a missing admuser row throws here.
            DataRow dr1 = ( ( DataRowCollection )DBFuncs.getValueFromSql<DataRowCollection>( "select isnull(progress,0) pv, isnull(ProgressStr,'') ps from admuser where userid = " + ( 
                ( int )Session["PBAR_USR"] ).ToString(), null, null, new bool?( true ), null, 300000 ) )[0];

            Value = int.Parse( dr1[0].ToString() );
            // Values above 100 are shown as 99, e.g. 150 gives 99; 100 itself passes through.
            if ( Value > 100 ) Value = 99;
            Str = dr1[1].ToString();

            doProgress();

        }
    }
}
