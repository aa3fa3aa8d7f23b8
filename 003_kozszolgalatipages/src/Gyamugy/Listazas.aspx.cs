/*
 * Provides a filter form for guardianship case lists and produces the SQL behind four printable
 * reports. On the first request it builds a dynamic block of measure checkboxes, each with nested
 * legal-basis checkboxes, from the database, and parks the panel and both checkbox lists in
 * Session. Every postback re-attaches those same objects so that their state and handlers carry
 * over. Print picks a report from the list-type dropdown, has buildIntezkedesSql fill the chosen
 * SQL template with filter and ordering fragments, stores the result in Session under
 * SESSION_GYAMLISTASQL, and opens the matching report page in a popup.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.Gyamugy.sql.ListazasSqlResource;

namespace kozszolgalati.pages.Gyamugy
{
    public class Listazas : Page
    {
        private Szoc.WinIKSZ MyMasterPage;
        protected Label Label2;
        protected HtmlGenericControl DivListaTipusok;
        protected DropDownList DDLListaTipusok;

        /// <summary>
        /// Both lists are filled by fillIntJogcim and restored from Session on postback, so they
        /// are the same objects across requests. Measure boxes have PK set to the measure id and an
        /// empty Table. Legal-basis boxes have PK set to their own id and Table set to the parent
        /// measure id, and IntezkedesChange cascades through that link.
        /// </summary>
        private List<GraphicalCheckBox> JogcimekLista, IntezkedesekLista;




        protected CheckBox CBOsszevont;
        protected Label Label1;

        protected Button BTNMindKijll;
        protected Button BTNMindTrls;
        protected Panel DivIntJogcim;

        /// <summary>
        /// A new empty panel is created on every request, but it is only filled and used on the
        /// first load. On postbacks the panel kept in Session is added to the page instead.
        /// </summary>
        private Panel OsszPanel = new Panel();
        protected HtmlGenericControl DIVIntezkedes;
        protected Label Label3;
        protected CheckBox CBIdoszak;
        protected TextBoxDB TBIdoszakTol;
        protected TextBoxDB TBIdoszakIg;
        protected AjaxControlToolkit.CalendarExtender CETBIdoszakTol;
        protected AjaxControlToolkit.CalendarExtender CETBIdoszakIg;
        protected DropDownListDB DDLGyamDontesDatum;
        protected TextBoxDB TBDontesTol;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TBDontesTol;
        protected TextBoxDB TBDontesIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TBDontesIg;
        protected DropDownListDB DDLGyamDontesID;
        protected CheckBox CBFelulv;
        protected TextBoxDB TBFelulvTol;
        protected TextBoxDB TBFelulvIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TBFelulvTol;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TBFelulvIg;
        protected CheckBox CBAdatEgyz;
        protected TextBoxDB TBAdatEgyzTol;
        protected TextBoxDB TBAdatEgyzIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender5;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender6;
        protected CheckBox CBVeszoka;
        protected SqlDataSource SDVesz;
        protected CheckBoxList CBLVesz;
        protected HtmlGenericControl DIVKezd;
        protected Label Label4;
        protected CheckBox CBKezdIdoszak;
        protected TextBoxDB TBKezdTol;
        protected TextBoxDB TBKezdIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender9;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender10;
        protected Literal LBLKezdDontes;
        protected DropDownList DDLKezdDontes;
        protected CheckBox CBDontesDatumKell;
        protected TextBox TBKezdDontesTol;
        protected TextBox TBKezdDontesIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TBKezdDontesTol;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TBKezdDontesIg;
        protected DropDownList DDLElutOka;
        protected Label Label5;
        protected CheckBox CBSzukiKorra;
        protected TextBoxDB TBKorTol;
        protected TextBoxDB TBKorIg;
        protected AjaxControlToolkit.FilteredTextBoxExtender FTETBKorTol;
        protected AjaxControlToolkit.FilteredTextBoxExtender FTETBKorIg;
        protected Button BTNKorToDate;
        protected MessageControl MCSzamolasHiba;
        protected TextBox TBSzulTol;
        protected TextBox TBSzulIg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender7;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender8;
        protected DropDownListDB DDLNeme;
        protected GraphicalCheckBox GCBHHH;
        protected CheckBox CBIgOrak;
        protected TextBox TBTanev;
        protected TextBox TBIgazolatlan;
        protected AjaxControlToolkit.FilteredTextBoxExtender FTTanev;
        protected AjaxControlToolkit.FilteredTextBoxExtender FTIgazolatlan;
        protected Label Label6;
        protected DropDownList DDLRendez1;
        protected DropDownList DDLSorrend1;
        protected DropDownList DDLRendez2;
        protected DropDownList DDLSorrend2;
        protected DropDownList DDLRendez3;
        protected DropDownList DDLSorrend3;
        protected ImageButton IBPrint;

        /// <summary>
        /// Session keys that keep the dynamic controls and the generated SQL between requests.
        /// SESSION_GYAMLISTASQL is public so code outside this class can read the stored query by
        /// the same key.
        /// </summary>
        private static readonly string SESSION_GYAMLISTAINTPANEL = "SESSIOM_GyamListaIntPanel";
        private static readonly string SESSION_GYAMLISTAJOGCIMEK = "SESSION_GyamListaJogcimek";
        private static readonly string SESSION_GYAMLISTAINTEZKEDESEK = "SESSION_GyamListaIntezkedesek";
        /// <summary>
        /// Flag set in Page_Load when a legal-basis checkbox caused the postback and its measure
        /// was ticked. IntezkedesChange reads it once and clears it.
        /// </summary>
        private static readonly string SESSION_GYAMLISTAJOGCIMCHECKEVENT = "SESSION_JogcimCheckEsemeny";
        public static readonly string SESSION_GYAMLISTASQL = "SESSION_GYAMLISTASQL";

        protected LinkButton LNKPrint;

        private Control EsemenyKivalto_ = null;
        /// <summary>
        /// Lazily asks Control_Functions.GetPostBackControl for the control that raised the
        /// postback and caches it for the rest of the request. It can be null, for example on the
        /// first load.
        /// </summary>
        public Control EsemenyKivalto
        {
            get { return (EsemenyKivalto_ == null) ? EsemenyKivalto_ = Control_Functions.GetPostBackControl(Page) : EsemenyKivalto_; }
        }

        /// <summary>
        /// Write-only: the built query is only handed over through Session, never read back here.
        /// </summary>
        private string commandString
        {
            set { Session[SESSION_GYAMLISTASQL] = value; }
        }

        /// <summary>
        /// Order matters here: the dynamic panel must be in the control tree and the event handlers
        /// must be attached during Load, before ASP.NET raises control events for this postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (Szoc.WinIKSZ)Page.Master;

           
            MyMasterPage.initLeszarmazottData(true);

            // Hides the master page's shared buttons, because this page uses its own print
            // controls.
            MyMasterPage.getMasterControl().showButtons(false);
            if (!IsPostBack)
            {
                
                // Must run before anything touches JogcimekLista or IntezkedesekLista, since it
                // creates them and stores them in Session for later postbacks.
                fillIntJogcim();
                // Binds the reason checkbox list through the SDVesz data source on the first load
                // only; later requests rely on view state.
                CBLVesz.DataSourceID = "SDVesz";
                CBLVesz.DataSource = null;
                SDVesz.DataBind();
                CBLVesz.DataBind();
                TBDontesTol.Text = TBDontesIg.Text = string.Empty;

                //dátumok tombolva
                TBIdoszakTol.Text = TBIdoszakIg.Text = TBFelulvIg.Text = TBAdatEgyzIg.Text = TBAdatEgyzTol.Text = TBFelulvTol.Text = TBKezdIg.Text = TBKezdTol.Text = System.DateTime.Now.ToStr();
                // Assigning the property its own value pushes it through the setter, so DIVKezd
                // becomes the opposite of DIVIntezkedes's visibility as set in markup.
                ChoosenIntezkedes = ChoosenIntezkedes;
                // Fills the rejection-reason dropdown with ID/NEV pairs, sorted by name.
                Control_Functions.fillControl(DDLElutOka, "select ID,NEV from EllElutasitasOka order by 2");
            }
            else
            {
                // Re-adds the stored panel so the dynamic checkboxes exist again on this request
                // and keep the handlers attached when they were made.
                DivIntJogcim.Controls.Add((Panel)Session[SESSION_GYAMLISTAINTPANEL]);
                JogcimekLista = (List<GraphicalCheckBox>)Session[SESSION_GYAMLISTAJOGCIMEK];
                IntezkedesekLista = (List<GraphicalCheckBox>)Session[SESSION_GYAMLISTAINTEZKEDESEK];
                if (EsemenyKivalto != null)
                {
                    // Handles a click on a legal-basis checkbox by ticking its parent measure. For
                    // an ID such as "GraphicalCheckBoxJogc_5_12", Split('_') gives
                    // ["GraphicalCheckBoxJogc","5","12"], so azon is "5" and the match is
                    // "GraphicalCheckBoxInt5".
                    if (EsemenyKivalto.ID.StartsWith("GraphicalCheckBoxJogc"))
                    {
                        var az = EsemenyKivalto.ID.Split('_');
                        string azon = az[1];
                        foreach (GraphicalCheckBox gcb in IntezkedesekLista)
                        {
                            string nevezo = gcb.ID;
                            if (gcb.ID.Equals("GraphicalCheckBoxInt" + azon))
                            {
                                // Scrolls the browser to the measure's anchor and raises the flag,
                                // so IntezkedesChange keeps the measure checked rather than
                                // copying its state down to every legal basis.
                                Design.ScrollToAnchor(this.Page, "A" + gcb.ID);
                                Session[SESSION_GYAMLISTAJOGCIMCHECKEVENT] = "1";
                                gcb.Checked = true;
                            }


                        }


                    }
                }


            }

            // Handlers added with += are not persisted between requests, so they are attached
            // again on every load, postbacks included.
            IBPrint.Click += new ImageClickEventHandler(this.OnPrint);

            LNKPrint.Click += new EventHandler(LNKPrint_Click);

            CBLVesz.SelectedIndexChanged += CBLVesz_SelectedIndexChanged;
            BTNKorToDate.Click += BTNKorToDate_Click;

            DDLListaTipusok.SelectedIndexChanged += DDLListaTipusok_SelectedIndexChanged;

            DDLRendez2.SelectedIndexChanged += DDLRendez2_SelectedIndexChanged;
            DDLRendez3.SelectedIndexChanged += DDLRendez3_SelectedIndexChanged;

            BTNMindKijll.Click += BTNMindKijll_Click;
            BTNMindTrls.Click += BTNMindTrls_Click;
        }

        private void BTNMindTrls_Click(object sender, EventArgs e)
        {
            kijelol(false);
        }

        private void BTNMindKijll_Click(object sender, EventArgs e)
        {
            kijelol(true);
        }

        /// <summary>
        /// Sets every measure and every legal-basis checkbox to b. This relies on Page_Load having
        /// already restored both lists from Session.
        /// </summary>
        private void kijelol(bool b)
        {
            foreach (GraphicalCheckBox gcb in IntezkedesekLista)
            {
                gcb.Checked = b;
            }

            foreach (GraphicalCheckBox gcb in JogcimekLista)
            {
                gcb.Checked = b;
            }
        }

        /// <summary>
        /// Reads the measures with abs(ModulID)=16 and runs one more query per measure for its
        /// legal bases. For each measure it adds the measure checkbox, then a container panel
        /// wrapping an indented panel of legal-basis checkboxes, then a separator. A measure with
        /// no legal bases still gets its empty panels. The panel and lists go to Session so
        /// postbacks can reuse them.
        /// </summary>
        private void fillIntJogcim()
        {
            OsszPanel.Controls.Add(new LiteralControl("<hr/>"));
            OsszPanel.ID = "OsszPanel";
            JogcimekLista = new List<GraphicalCheckBox>();
            IntezkedesekLista = new List<GraphicalCheckBox>();
            List<GraphicalCheckBox> gcbIntezkedesek = new List<GraphicalCheckBox>();
            List<Panel> jogcimPanelek = new List<Panel>();
            var dataRow = DBFuncs.getValueFromSql<DataRowCollection>("select ellformaid,ellforma from ellforma where abs(ModulID)=16 order by 2");
            foreach (DataRow row in dataRow)
            {
                GraphicalCheckBox gcb = Control_Functions.newGraphicalCheckBox(row[0].ToString(), row[1].ToString(), "Int");
                gcb.ThreeState = false;
                gcb.Font.Bold = true;
                gcb.PK = row[0].ToString();
                gcb.Table = string.Empty;
                gcb.AutoPostBack = true;
                // Only measure checkboxes get a CheckedChanged handler. Legal-basis boxes just
                // post back, and Page_Load handles them through EsemenyKivalto.
                gcb.CheckedChanged += IntezkedesChange;
                IntezkedesekLista.Add(gcb);
                Panel pDiv = new Panel() { ID = "DivInt" + gcb.PK };
                pDiv.Style.Add("margin-left", "50px");
                pDiv.Style.Add("margin-right", "10px");
                pDiv.Style.Add("margin-top", "5px");
                pDiv.Style.Add("margin-bottom", "5px");
                pDiv.Style.Add("border-width", "1px");
                pDiv.Style.Add("border-style", "none");
                DataRowCollection dataRowJog = DBFuncs.getValueFromSql<DataRowCollection>(String.Format("select JogcimID, Jogcim from EllJogcim where EllFormaID={0} order by 2", gcb.PK));
                if (dataRowJog != null)
                {
                    foreach (DataRow rowJog in dataRowJog)
                    {
                        // The ID combines measure id and legal-basis id, and Page_Load splits it
                        // on '_' to find the parent measure. Table stores that parent id for
                        // cascading.
                        GraphicalCheckBox gcbJog = Control_Functions.newGraphicalCheckBox(row[0].ToString() + "_" + rowJog[0].ToString(), rowJog[1].ToString(), "Jogc_");
                        gcbJog.PK = rowJog[0].ToString();
                        gcbJog.Table = row[0].ToString();
                        gcbJog.ThreeState = false;
                        gcbJog.AutoPostBack = true;
                        JogcimekLista.Add(gcbJog);
                        pDiv.Controls.Add(new LiteralControl("&nbsp;&nbsp;&nbsp;"));
                        pDiv.Controls.Add(gcbJog);
                        pDiv.Controls.Add(new LiteralControl("&nbsp;&nbsp;&nbsp;"));
                    }
                }

                jogcimPanelek.Add(pDiv);
                gcbIntezkedesek.Add(gcb);
                Panel divTarolo = new Panel() { ID = "DivIntPanel" + gcb.PK };
                divTarolo.Style.Clear();
                divTarolo.Style.Add("margin-left", "5px");
                divTarolo.Style.Add("margin-right", "5px");
                divTarolo.Style.Add("margin-top", "10px");
                divTarolo.Style.Add("margin-bottom", "5px");
                divTarolo.Style.Add("border-width", "1px");
                divTarolo.Style.Add("border-style", "none");
                divTarolo.Controls.Add(pDiv);
                OsszPanel.Controls.Add(gcb);
                OsszPanel.Controls.Add(divTarolo);
                OsszPanel.Controls.Add(new LiteralControl("<br/><hr/>"));
            }

            DivIntJogcim.Controls.Add(OsszPanel);
            // The same control instances are stored and re-added on each postback rather than
            // being rebuilt from the database.
            Session[SESSION_GYAMLISTAINTPANEL] = OsszPanel;
            Session[SESSION_GYAMLISTAJOGCIMEK] = JogcimekLista;
            Session[SESSION_GYAMLISTAINTEZKEDESEK] = IntezkedesekLista;
        }


        void OnPrint(object sender, ImageClickEventArgs e)
        {
            Print();
        }
        private void LNKPrint_Click(object sender, EventArgs e)
        {
            Print();
        }
        /// <summary>
        /// If the flag is set, the change came from a legal-basis click: the flag is consumed and
        /// the measure stays checked. Otherwise the measure's new state is copied to every legal
        /// basis whose Table equals the measure PK. For example, unchecking measure "5" unchecks
        /// all boxes with Table "5".
        /// </summary>
        private void IntezkedesChange(object sender, EventArgs e)
        {
            var s = (GraphicalCheckBox)sender;
            if (Session[SESSION_GYAMLISTAJOGCIMCHECKEVENT] != null)
            {
                Session[SESSION_GYAMLISTAJOGCIMCHECKEVENT] = null;
                s.Checked = true;
            }
            else
            {
                foreach (GraphicalCheckBox gcb in JogcimekLista)
                {
                    if (gcb.Table.Equals(s.PK))
                    {
                        gcb.Checked = s.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// ChoosenIntezkedes and ChoosenKezd share the two divs and always set them to opposite
        /// visibility, so exactly one filter section shows after either setter runs.
        /// </summary>
        private bool ChoosenIntezkedes
        {
            get { return DIVIntezkedes.Visible; }
            set
            {
                DIVIntezkedes.Visible = value;
                DIVKezd.Visible = !value;
            }
        }
        private bool ChoosenKezd
        {
            get { return DIVKezd.Visible; }
            set
            {
                DIVIntezkedes.Visible = !value;
                DIVKezd.Visible = value;
            }
        }

        /// <summary>
        /// Picking any reason ticks CBVeszoka, so buildIntezkedesSql applies the reason filter
        /// without a separate click.
        /// </summary>
        private void CBLVesz_SelectedIndexChanged(object sender, EventArgs e)
        {
            CBVeszoka.Checked = true;
        }

        /// <summary>
        /// Turns the age range into a birth-date range running from 1 January of (current year
        /// minus upper age) to 31 December of (current year minus lower age). With current year Y
        /// and ages 10 to 12, the result is 1 January of Y-12 to 31 December of Y-10. The month and
        /// day steps on le all land in the same target year before the final constructor fixes the
        /// date to 31 December. If either age box is empty, an error message is shown instead.
        /// </summary>
        private void BTNKorToDate_Click(object sender, EventArgs e)
        {
            if (TBKorTol.Text.Equals(string.Empty) || TBKorIg.Text.Equals(string.Empty))
            {
                MCSzamolasHiba.myInitPage(false, "Nem adta meg az életkort.", "200");
            }
            else
            {
                DateTime fel, le;
                fel = System.DateTime.Now.AddYears(-int.Parse(TBKorIg.Text));
                le = System.DateTime.Now.AddYears(-int.Parse(TBKorTol.Text));
                fel = fel.AddDays((-(fel.Day - 1)));
                fel = fel.AddMonths(-(fel.Month - 1));
                int leHonap = le.Month;
                le = le.AddDays((-(le.Day)));
                le = le.AddMonths(-leHonap);
                le = le.AddMonths(12);
                le = new DateTime(le.Year, 12, 31);
                TBSzulTol.Text = fel.ToStr();
                TBSzulIg.Text = le.ToStr();
            }
        }



        /// <summary>
        /// Value "3" selects the initiative section; any other value selects the measure section.
        /// The inner assignment sets ChoosenKezd, and its result is negated into ChoosenIntezkedes.
        /// </summary>
        private void DDLListaTipusok_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChoosenIntezkedes = !(ChoosenKezd = DDLListaTipusok.SelectedValue.Equals(3.ToString()));
        }

        /// <summary>
        /// When a sort column is chosen and the direction is still on its first entry, the
        /// direction moves to the second entry. Clearing the column leaves it on the first.
        /// </summary>
        private void DDLRendez3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DDLSorrend3.SelectedIndex == 0)
            {
                DDLSorrend3.SelectedIndex = DDLRendez3.SelectedValue.Equals(string.Empty) ? 0 : 1;
            }
        }

        private void DDLRendez2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DDLSorrend2.SelectedIndex == 0)
            {
                DDLSorrend2.SelectedIndex = DDLRendez2.SelectedValue.Equals(string.Empty) ? 0 : 1;
            }
        }

        /// <summary>
        /// Values "0" to "3" each pick one report; any other value prints nothing.
        /// </summary>
        private void Print()
        {
            if (DDLListaTipusok.SelectedValue.Equals("0"))
            {
                PrintNevsor();
            }

            if (DDLListaTipusok.SelectedValue.Equals("1"))
            {
                PrintNormal();
            }
            else if (DDLListaTipusok.SelectedValue.Equals("2"))
            {
                PrintExtended();
            }
            else if (DDLListaTipusok.SelectedValue.Equals("3"))
            {
                PrintKezd();
            }
        }


        /// <summary>
        /// Collects WHERE fragments from the ListazasSqlResource helpers into add, with the reason
        /// filter kept separately in add2. listsql is then formatted with {0} as the checked
        /// legal-basis set (getValuesSqlSet is given "-1" as its other argument) and {1} as add
        /// plus add2. Measure filters apply only when the measure section is shown, initiative
        /// filters only when the initiative section is shown, and the personal filters apply in
        /// both cases.
        /// </summary>
        private string buildIntezkedesSql(string listsql)
        {
            string db = string.Empty;
            string jogcimek = Control_Functions.getValuesSqlSet(JogcimekLista, "-1");
            string add = string.Empty;
            string add2 = string.Empty;
            if (ChoosenIntezkedes)
            {

                if (CBIdoszak.Checked)
                {
                    add += getSQL_NORMAL_ADD_INTERVAL(TBIdoszakTol.Text, TBIdoszakIg.Text);
                }
                else
                {
                    // With the period box unticked, the interval helper is still called, with
                    // empty bounds, so its fragment is always part of the filter.
                    add += getSQL_NORMAL_ADD_INTERVAL(string.Empty, string.Empty);
                }
                if (DDLGyamDontesDatum.SelectedValue != 0.ToString())
                {
                    add += getSQL_NORMAL_ADD_DONTES_INTERVAL(DDLGyamDontesID.SelectedValue, TBDontesTol.Text, TBDontesIg.Text);
                }

                if (DDLGyamDontesID.SelectedValue != 0.ToString())
                {
                    add += getSQL_NORMAL_ADD_DONTES(DDLGyamDontesID.SelectedValue);
                }

                if (CBFelulv.Checked)
                {
                    add += getSQL_NORMAL_ADD_FELULV(TBFelulvTol.Text, TBFelulvIg.Text);
                }

                if (CBAdatEgyz.Checked)
                {
                    add += getSQL_NORMAL_ADD_ADATEGYZ(TBAdatEgyzTol.Text, TBAdatEgyzIg.Text);
                }

                if (CBVeszoka.Checked)
                {
                    add2 = getSQL_NORMAL_ADD_VESZOKAI(Control_Functions.getValues(CBLVesz));
                }
                else
                {
                    add2 = getSQL_NORMAL_ADD_VESZOKAI(null);
                }

            }

            if (CBSzukiKorra.Checked)
            {
                // If a lower age is entered, the birth-date boxes are recalculated from the ages
                // first. That can show the missing-age message, and the filter then uses whatever
                // the birth-date boxes hold.
                if (!TBKorTol.Text.Equals(string.Empty))
                {
                    BTNKorToDate_Click(null, null);
                }
                add += getSQL_NEVSOR_ADD_SZULDAT(TBSzulTol.Text, TBSzulIg.Text);
            }
            if (!DDLNeme.SelectedValue.Equals(0.ToString()))
            {
                add += getSQL_NEVSOR_ADD_NEM(DDLNeme.SelectedValue.ToCharArray()[0]);
            }
            // No HHH fragment is added when the graphical checkbox is fully checked; any other
            // state is passed to the helper.
            if (!(GCBHHH.CheckState == BelneDex.CheckState.Checked))
            {
                add += getSQL_NEVSOR_ADD_HHH(GCBHHH.CheckState);
            }
            if (CBIgOrak.Checked)
            {
                add += getSQL_NEVSOR_ADD_IGORAK(TBTanev.Text, TBIgazolatlan.Text);
            }

            // kezdeményezés
            if (ChoosenKezd)
            {
                if (CBKezdIdoszak.Checked)
                {
                    add += getSQL_KEZD_ADD_INTERVAL(TBKezdTol.Text, TBKezdIg.Text);
                }
                if (!DDLKezdDontes.SelectedValue.Equals(0.ToString()))
                {
                    add += getSQL_KEZD_ADD_DONTES(DDLKezdDontes.SelectedValue[0]);
                }
                if (CBDontesDatumKell.Checked)
                {
                    add += getSQL_KEZD_ADD_DONTESDATUM(TBKezdDontesTol.Text, TBKezdDontesIg.Text);
                }
                if (!DDLElutOka.SelectedValue.Equals(string.Empty))
                {
                    add += getSQL_KEZD_ELUTOKA(DDLElutOka.SelectedValue);
                }

            }



            // Each sort dropdown value is a format string whose {0} receives the direction. The
            // first sort key is always used; the second and third are used only when chosen.
            db += String.Format(DDLRendez1.SelectedValue, DDLSorrend1.SelectedValue);

            if (!DDLRendez2.SelectedValue.Equals(string.Empty))
            {
                db += String.Format(DDLRendez2.SelectedValue, DDLSorrend2.SelectedValue);
            }

            if (!DDLRendez3.SelectedValue.Equals(string.Empty))
            {
                db += String.Format(DDLRendez3.SelectedValue, DDLSorrend3.SelectedValue);
            }

            // Drops the last character of the combined sort text before it is passed to
            // addORDERBY.
            db = db.Substring(0, db.Length - 1);

            listsql = addORDERBY(String.Format(listsql, jogcimek, (add + add2)), db);


            // When the combined option is ticked, the finished query, ordering included, is passed
            // through buildOsszevont.
            if (CBOsszevont.Checked)
                listsql = buildOsszevont(listsql);
            return listsql;

        }

        /// <summary>
        /// Each Print method stores its built query in Session before opening the report popup;
        /// only the template, the report page and the popup width differ.
        /// </summary>
        private void PrintNevsor()
        {
            commandString = buildIntezkedesSql(SQL_NEVSOR);
            PageAndBrowserFunctions.popupNewPageSt(this.Page, PageAndBrowserFunctions.Map("pages/Gyamugy/Report/Nevsor.aspx?MODAL=1"), 930, 550);
        }
        private void PrintNormal()
        {
            commandString = buildIntezkedesSql(SQL_NORMAL);
            PageAndBrowserFunctions.popupNewPageSt(this.Page, PageAndBrowserFunctions.Map("pages/Gyamugy/Report/Normal.aspx?MODAL=1"), 930, 550);
        }
        private void PrintKezd()
        {
            commandString = buildIntezkedesSql(SQL_KEZD);
            PageAndBrowserFunctions.popupNewPageSt(this.Page, PageAndBrowserFunctions.Map("pages/Gyamugy/Report/Kezd.aspx?MODAL=1"), 970, 550);
        }
        private void PrintExtended()
        {
            commandString = buildIntezkedesSql(SQL_EXTENDED);
            PageAndBrowserFunctions.popupNewPageSt(this.Page, PageAndBrowserFunctions.Map("pages/Gyamugy/Report/Vesz.aspx?MODAL=1"), 980, 550);
        }


    }
}
