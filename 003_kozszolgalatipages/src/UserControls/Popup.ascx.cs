/*
 * Shows a catalog page inside an iframe in a popup panel and, when OK is pressed, writes the row
 * selected there into a target control on the host page. An init overload hooks a BrowseButton to
 * PanelPopup and records the target control, the panels to re-enable later and the table name. For
 * drop-down lists it also records how to refill them. These are plain fields, so an init overload
 * has to run on every request before the click events fire. On OK, setTarget looks up the selected
 * ID in the session under a key derived from the table name and writes it according to the
 * target's type: a TextBoxInPairs loads its data over a new SQL connection, a TextBoxDB receives
 * the ID as text, and a DropDownList is refilled and then selected. Url must be set after the
 * popup size and builds the iframe markup.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class Popup : System.Web.UI.UserControl
    {
        /// <summary>
        /// Requested popup size. Url checks that both are positive, then recomputes them from the
        /// page size stored in the session.
        /// </summary>
        int widthPopup;
        int heightPopup;
        string plusName;
        /// <summary>
        /// True only after the last setTarget call actually wrote a value into the target control.
        /// </summary>
        bool isNew;
        /// <summary>
        /// Panels handed to the BrowseButton at init, and re-enabled by setEnabledPanels on OK or
        /// close.
        /// </summary>
        Panel[] panels;
        /// <summary>
        /// Target of the selection: a TextBoxInPairs, TextBoxDB or DropDownList, or null when the
        /// popup only loads data.
        /// </summary>
        Control control;
        /// <summary>
        /// Table name from which MasterControl.getRowSelectedIdNameStat builds the session key that
        /// holds the selected row ID.
        /// </summary>
        string sqlDatatable;
        /// <summary>
        /// Only tested for null: when set, a DropDownList target is refreshed via
        /// refreshDropDownList instead of being filled from sqlSentence.
        /// </summary>
        SqlDataSource source;
        /// <summary>
        /// A plain field, so it starts false on each request; DisableButtonOKClick must be called
        /// again on every postback for OK to stay ignored.
        /// </summary>
        private bool disableButtonOKClick = false;

        /// <summary>
        /// Query and key column used to refill a DropDownList target when no data source was given.
        /// </summary>
        string sqlSentence;
        string tableId;

        protected void Page_Load( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// BrowseButton inicializálása.Nem adatfeltöltő objektumra készül
        /// </summary>
        /// <param name="button_find">Katalogus gomb, amibe bele van építve</param>
        /// <param name="sqlDatatable">a katalogushoz tartozó tábla neve</param>
        /// <param name="text">Text referencia</param>
        /// <param name="panels">Adatfeltoltes valasztás letiltasa</param>
        public void myInit( BrowseButton button_find, string sqlDatatable, BelneDex.TextBoxInPairs text, string minositett_nev = null, params Panel[] panels )
        {
            // The narrowing step runs only when a qualified name is passed.
            if ( !string.IsNullOrEmpty( minositett_nev ) ) SzukitoControl.SzukitesFirst( Page, sqlDatatable, text, minositett_nev );
            button_find.myInit( text, PanelPopup, true, panels );
            this.control = text;
            this.panels = panels;
            this.sqlDatatable = sqlDatatable;
        }


        /// <summary>
        /// BrowseButton inicializálása.Nem adatfeltöltő objektumra készül.
        /// Base oldalhoz a ValueList-be regisztráltak, a szukítő szűrőkat és a SqlSentence-et is ennek megfelelően leszűrve a JogiSzemélytőltjük le
        /// </summary>
        /// <param name="button_find">Katalogus gomb, amibe bele van építve</param>
        /// <param name="sqlDatatable">a katalogushoz tartozó tábla neve</param>
        /// <param name="dropdown">Legördülő lista referencia</param>
        /// <param name="panels">Adatfeltoltes valasztás letiltasa</param>
        public void myInitD<TIP>( BrowseButton button_find, string sqlDatatable, TIP dropdown, SqlDataSource source, params Panel[] panels )
        {
            // The target is picked by runtime type. For InputDropDown and InputDropDownSimple, the
            // inner control from GetControl is stored. When no type matches, control keeps its
            // earlier value.
            if ( dropdown is DropDownList )
            {
                // TIP is an unconstrained type parameter, so it is cast through object first; C#
                // does not allow a direct cast to a class type.
                this.control = ( DropDownList ) ( object ) dropdown;
            }
            else if ( dropdown is DropDownListDB )
            {
                this.control = ( DropDownListDB ) ( object ) dropdown;
            }
            else if ( dropdown is InputDropDown )
            {
                this.control = ( ( InputDropDown ) ( object ) dropdown ).GetControl;
            }
            else if ( dropdown is InputDropDownSimple )
            {
                this.control = ( ( InputDropDownSimple ) ( object ) dropdown ).GetControl;
            }
            this.panels = panels;
            this.sqlDatatable = sqlDatatable;
            this.source = source;
            // Exact, case-sensitive match on the table name. It replaces any sqlSentence already
            // set, including the one myInitD2 stores just before calling here.
            if ( sqlDatatable == "Jogiszemely" )
            {
                sqlSentence = "SELECT " +
                          " JogiSzemelyID, Nev " +
                          " FROM JogiSzemely " +
                          " WHERE Aktiv = 1 " +
                          " AND " +
                          " (Nev LIKE '%gim%' OR Nev LIKE '%ölcs%' OR Nev LIKE '%isk%' OR Nev LIKE '%vod%' OR Nev LIKE '%alapít%' OR Nev LIKE '%gond%'" +
                          " OR Nev LIKE '%gyer%' OR Nev LIKE '%csal%' OR Nev LIKE '%házi%' OR Nev LIKE '%okta%' OR Nev LIKE '%egyet%' OR Nev LIKE '%egyet%' " +
                          " OR Nev LIKE '%főisk%' OR Nev LIKE '%szakköz%' OR Nev LIKE '%szakmun%' OR Nev LIKE '%szak%' " +
                          " OR Nev LIKE '%tech%' OR Nev LIKE '%tek%' OR Nev LIKE '%tagint%')";
            }
            // No target is passed to the browse button; the selection is written back later by
            // setTarget instead.
            button_find.myInit( null, PanelPopup, true, panels );
        }

        /// <summary>
        /// BrowseButton inicializálása.Nem adatfeltöltő objektumra készül.
        /// Base oldalhoz hozzá van adva a ValueList-be regisztráltak, a szukítő szűrőkat és a SqlSentence-et is ennek megfelelően leszűrve töltjük le
        /// </summary>
        /// <param name="button_find">Katalogus gomb, amibe bele van építve</param>
        /// <param name="sqlDatatable">a katalogushoz tartozó tábla neve</param>
        /// <param name="dropdown">Legördülő lista referencia</param>
        /// <param name="panels">Adatfeltoltes valasztás letiltasa</param>
        public void myInitD2<TIP>( BrowseButton button_find, string sqlDatatable, TIP dropdown, string sqlSentence, string tableId, params Panel[] panels )
        {
            this.sqlSentence = sqlSentence;
            this.tableId = tableId;
            // Passing a null source makes setTarget fill the list from sqlSentence and tableId.
            this.myInitD( button_find, sqlDatatable, dropdown, null, panels );
        }

        /// <summary>
        /// BrowseButton inicializálása.Adatfeltöltő objektumra készül
        /// </summary>
        /// <param name="button_find">Katalogus gomb, amibe bele van építve</param>
        /// <param name="sqlDatatable">a katalogushoz tartozó tábla neve</param>
        /// <param name="panels">Adatfeltoltes valasztás letiltasa</param>
        public void myInit( BrowseButton button_find, string sqlDatatable, params Panel[] panels )
        {
            // Data-loading case: there is no target, and OK is disabled and shown with a colorless
            // image.
            this.control = null;
            this.panels = panels;
            this.sqlDatatable = sqlDatatable;

            button_find.myInit( null, PanelPopup, true, panels );
            this.ImageButtonOK.Enabled = false;
            this.ImageButtonOK.ImageUrl = "~/images_elemek/KSZH_POPUP_OK_COLORLESS_28_28.png";

        }
        public void myInit( BrowseButton button_find, BelneDex.TextBoxDB text, bool isClickOpen, params Panel[] panels )
        {
            this.control = text;
            this.panels = panels;
            // Leaves sqlDatatable unchanged, so setTarget builds the session key from whatever
            // table name was set earlier, which is null on a fresh instance.
            button_find.myInit( null, PanelPopup, isClickOpen, panels );
        }

        protected void ClickOk( object sender, System.EventArgs e )
        {
            if ( disableButtonOKClick ) return;
            // Only a successful setTarget re-enables the panels and hides the popup. With no
            // selected row, the popup stays open and shows the message.
            if ( setTarget() )
            {
                setEnabledPanels( true );
                PanelPopup.Visible = false;
            }
        }

        protected void ClickClose( object sender, System.EventArgs e )
        {
            ClickClose();
        }

        public void ClickClose()
        {
            setEnabledPanels( true );
            PanelPopup.Visible = false;
        }

        /// <summary>
        /// Az OK gomb letiltása
        /// </summary>
        public void DisableButtonOKClick()
        {
            disableButtonOKClick = true;
        }

        private void setEnabledPanels( bool enabledpanel )
        {
            // Requires an init overload to have run in this request; otherwise panels is null and
            // the foreach throws NullReferenceException. Passing no panels gives an empty array,
            // and the loop simply does nothing.
            foreach ( Panel panel in panels )
            {
                panel.Enabled = enabledpanel;
            }
        }

        private bool setTarget()
        {
            isNew = false;
            // Stops with a message when the session holds no selected ID under the table's key, so
            // the popup remains open.
            if ( Fuggvenyek.SessionFunctions.isSelectedIDNull( this.Page, MasterControl.getRowSelectedIdNameStat( sqlDatatable, true ) ) )
            {
                LabelMessage.Text = " Visszatérés előtt ki kell választani az adott rekordot!";
                return false;
            }
            // With no target nothing is written, yet the call still counts as success.
            if ( control == null )
            {


            }
            else if ( control is BelneDex.TextBoxInPairs )
            {
                BelneDex.TextBoxInPairs t = ( BelneDex.TextBoxInPairs ) ( object ) control;

                // A new connection is opened for the load and shared with AfterLoadPairs, which
                // runs before the using block disposes it.
                using ( var con = new System.Data.SqlClient.SqlConnection( Fuggvenyek.ConnS_Func.ConnS_Func_Ret().ToString() ) )
                {
                    if ( !con.State.Equals( System.Data.ConnectionState.Open ) )
                    {
                        con.Open();
                    }
                    t.loadData( con, SessionFunctions.popSelectedID( this.Page, MasterControl.getRowSelectedIdNameStat( sqlDatatable, true ) ) );
                    if ( AfterLoadPairs != null )
                    {
                        AfterLoadPairs( con );
                    }
                }

                isNew = true;
            }
            else if ( control is BelneDex.TextBoxDB )
            {
                BelneDex.TextBoxDB tb = ( BelneDex.TextBoxDB ) ( object ) control;
                // The selected ID itself becomes the text box text.
                tb.Text = SessionFunctions.popSelectedID( this.Page, MasterControl.getRowSelectedIdNameStat( sqlDatatable, true ) );
                isNew = true;
            }
            else if ( control is DropDownList )
            {
                DropDownList d = ( DropDownList ) ( object ) control;
                // source is used only as a switch; the refresh itself goes through
                // refreshDropDownList with plusName.
                if ( source != null )
                {
                    Fuggvenyek.Control_Functions.refreshDropDownList( d, d.AppendDataBoundItems, this.plusName );
                }
                else if ( sqlSentence != null )
                {
                    Fuggvenyek.Control_Functions.fillControl( d, sqlSentence, tableId, string.Empty, true );
                }
                else
                {
                    // A DropDownList target needs either a data source or a query; otherwise an
                    // exception is thrown.
                    throw new Exception( "DropDownList esetén kell a datasource is" );
                }

                // If setting SelectedValue fails, for example because the ID is not among the
                // refreshed items, the error goes to ExceptionMessageTranslate and isNew stays
                // false. setTarget still returns true, so the popup closes.
                try
                {
                    d.SelectedValue = SessionFunctions.popSelectedID( this.Page, MasterControl.getRowSelectedIdNameStat( sqlDatatable, true ) );
                    isNew = true;
                }
                catch ( Exception eee )
                {
                    Exceptions.ExceptionMessageTranslate( true, eee, true );
                }
            }
            return true;
        }

        [Obsolete( "Connection bevezetése a load miatt" )]
        public void setTarget( string value )
        {
            isNew = false;
            if ( control is BelneDex.TextBoxInPairs )
            {
                BelneDex.TextBoxInPairs t = ( BelneDex.TextBoxInPairs ) ( object ) control;
                t.loadData( value );
                isNew = true;
            }
            else if ( control is BelneDex.TextBoxDB )
            {
                BelneDex.TextBoxDB tb = ( BelneDex.TextBoxDB ) ( object ) control;
                tb.Text = value;
                isNew = true;
            }
            else if ( control is DropDownList )
            {
                DropDownList d = ( DropDownList ) ( object ) control;
                if ( source != null )
                {
                    Fuggvenyek.Control_Functions.refreshDropDownList( d, d.AppendDataBoundItems, this.plusName );
                }
                else
                {
                    throw new Exception( "DropDownList esetén kell a datasource is" );
                }

                try
                {
                    d.SelectedValue = value;
                    isNew = true;
                }
                catch ( Exception eee )
                {
                    Exceptions.ExceptionMessageTranslate( true, eee, true );
                }
            }
        }

        /// <summary>
        /// Callback invoked with the still-open connection after a TextBoxInPairs target has loaded
        /// its data.
        /// </summary>
        public MasterControl.PlusEventCon AfterLoadPairs
        {
            get;
            set;
        }

        public string Url
        {
            get
            {
                return LiteralBasic.Text;
            }
            set
            {
                // WidthPopup and HeightPopup must both be set to positive values before Url;
                // otherwise an exception is thrown.
                if ( widthPopup <= 0 ) throw new Exception( "Az Url előtt add meg a 'WidthPopup' értékét" );
                if ( heightPopup <= 0 ) throw new Exception( "Az Url előtt add meg a 'HeightPopup' értékét" );

                int h = 0;
                int w = 0;
                // Page size comes from the session. If a key is missing or unparsable, the
                // exception is swallowed and any dimension not yet parsed stays 0.
                try
                {
                    h = int.Parse( Session[KSZH_Future.SESSION_PAGEHEIGHT].ToString() );
                    w = int.Parse( Session[KSZH_Future.SESSION_PAGEWIDTH].ToString() );
                }
                catch ( Exception ) { }

                // Example: a session height of 800 and HeightPopup 900 gives 900 > 650, so 650;
                // the 700 floor then raises it to 700. Because the floor applies last, the height
                // is never below 700. Width is replaced outright by the smaller of the session
                // width and 1030, or 0 when no width is known.
                if ( h > 0 && heightPopup > ( h - 150 ) )
                {
                    heightPopup = h - 150;
                }
                widthPopup = w > 1030 ? 1030 : w;
                heightPopup = heightPopup < 700 ? 700 : heightPopup;

                // The URL gets &Iframe=1 appended with an ampersand, so value should already carry
                // a query string. The frame fills the width and takes the computed height.
                LiteralBasic.Text = @"<iframe id=""dynamicfrmae"" src=""" + value + @"&Iframe=1"" class=""iframe"" style=""width:100%;height:" + heightPopup + @"px;"" ></iframe>";

                object pagewidth = Session[KSZH_Future.SESSION_PAGEWIDTH];
                if ( pagewidth != null )
                {
                    // The outer table is 97 percent of the session page width, rounded: 1280 gives
                    // 1241.6, so 1242px.
                    var w1 = Convert.ToInt32( Math.Round( Convert.ToInt32( pagewidth.ToString() ) * 0.97 ) );
                    Tablazat.Width = w1.ToString() + "px";
                }
            }
        }

        public string Caption
        {
            get
            {
                return LabelCaptionID.Text;
            }
            set
            {
                LabelCaptionID.Text = value;
            }
        }
        public int WidthPopup
        {
            set
            {
                this.widthPopup = value;
            }
        }
        public int HeightPopup
        {
            set
            {
                this.heightPopup = value;
            }
        }

        public Panel PanelPop
        {
            get
            {
                return PanelPopup;
            }
        }

        public ImageButton ButtonClose
        {
            get
            {
                return ImageButtonClose;
            }
        }

        public ImageButton ButtonOK
        {
            get
            {
                return ImageButtonOK;
            }
        }

        public string PlusName
        {
            get
            {
                return plusName;
            }
            set
            {
                plusName = value;
            }
        }

        /// <summary>
        /// Read after OK to learn whether a value was actually written into the target.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return isNew;
            }
        }

        /// <summary>
        /// Session key under which the selected row ID is looked up for the current table.
        /// </summary>
        public string SzukitoSessionName
        {
            get
            {
                return MasterControl.getRowSelectedIdNameStat( sqlDatatable, true );
            }
        }
    }
}
