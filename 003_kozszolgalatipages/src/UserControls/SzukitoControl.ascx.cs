/*
 * A user control that lays out a row of filter inputs matched to a GridView's columns, turns what
 * the user types into an SQL WHERE condition, and rebinds the grid with the filtered rows.
 * Szukito_Panel_Control_Create must run first: it stores tbname, modal and the error label, and
 * builds the inputs inside PanelSzukitoMezok. The grid and its SqlDataSource are read back from
 * session under keys built from a prefix, the table name (or "Modal") and the control ID.
 * Find_Click and the page-size dropdown call Szukites_Panel_SQL_Create, which rewrites any TOP n
 * in the select, adds parameterized conditions and refills the grid through gridRefresh.
 * ClearSzukito rebinds the stored source without filters and drops those session entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using BoundField = System.Web.UI.WebControls.BoundField;
using Button = System.Web.UI.WebControls.Button;
using DropDownList = System.Web.UI.WebControls.DropDownList;
using Label = System.Web.UI.WebControls.Label;
using Literal = System.Web.UI.WebControls.Literal;
using Panel = System.Web.UI.WebControls.Panel;
using SqlDataSource = System.Web.UI.WebControls.SqlDataSource;
using TextBox = System.Web.UI.WebControls.TextBox;
using UserControl = System.Web.UI.UserControl;
using BelneDex;
namespace kozszolgalati.pages.UserControls
{
    [ParseChildren(true, "Content"), PersistChildren(false)]
    public partial class SzukitoControl : UserControl, INamingContainer
    {

        /// <summary>
        /// Pixel width used for command and image columns when the column sets no ItemStyle width.
        /// </summary>
        public static readonly int WIDTH_COMMAND = 67;

        /// <summary>
        /// Session key prefixes; the getters below append the table name (or "Modal") and, for all
        /// but the record number, the control ID.
        /// </summary>
        private static readonly string SESSION_SzukitoGridDataSource = "SzukitoGridDataSource";
        private static readonly string SESSION_SzukitoPanel = "SzukitoPanel";
        private static readonly string SESSION_SzukitoGridView = "SzukitoGridView";
        /// <summary>
        /// The page-size key has no control ID, so every filter control on the same table shares
        /// one remembered page size; ClearSzukito falls back to "10" when it is absent.
        /// </summary>
        private static readonly string SESSION_RECORD_NUMBER = "SESSION_DEFAULT_ORDER";

        /// <summary>
        /// Returned unchanged by getSESSION_IDSZUKITES_MEZO/ERTEK, so these two keys are the same
        /// for every table and page.
        /// </summary>
        public static readonly string SESSION_IDSZUKITES_MEZO = "SESSION_IDSZUKITES_MEZO";
        public static readonly string SESSION_IDSZUKITES_ERTEK = "SESSION_IDSZUKITES_ERTEK";

        /// <summary>
        /// Prefixes that the getSESSION_SZUKITES_* methods join with tbname; SzukitesFirst stores a
        /// field name and a TextId under them.
        /// </summary>
        public static readonly string SESSION_SZUKITES_MEZO = "SESSION_SZUKITES_MEZO";
        public static readonly string SESSION_SZUKITES_ERTEK = "SESSION_SZUKITES_ERTEK";

        /// <summary>
        /// ID of the page-size dropdown; the dropdown branches of the WHERE builders skip a control
        /// with this ID.
        /// </summary>
        public static readonly string SZUKIT_ITEM_NUMBER = "SzukitItemNumber";

        /// <summary>
        /// Holds a readable copy of the last WHERE text, with each parameter name replaced by its
        /// quoted value.
        /// </summary>
        public static readonly string SESSION_SZUKITOWHERE = "SESSION_SZUKITOWHERE";

        /// <summary>
        /// Extra condition added after the field filters; paramAllit uses it only when
        /// Szukites_Panel_SQL_Create gets no explicit plus.
        /// </summary>
        private string where_plus = "";
        /// <summary>
        /// Label handed in by Szukito_Panel_Control_Create; it may be null, so uses check for that
        /// first.
        /// </summary>
        private Label errorMessage;
        private string myId;
        bool modal = false;
        /// <summary>
        /// When cleared, the delete button does not call ClearSzukito, and Find_Click and the
        /// page-size change do nothing, which leaves those events to the host page.
        /// </summary>
        bool FindDeleteHandler=true;
        bool FindHandler = true;
        string tbname;
        public void disableDeleteHandler() { FindDeleteHandler=false; }
        public void disableFindHandler() { FindHandler=false; }
        public ImageButton ButtonFind { get => ImageButtonFind; set => ImageButtonFind=value; }
        public ImageButton ButtonFindDelete { get => ImageButtonFindDelete; set => ImageButtonFindDelete=value; }

        private bool useusercontrol = false;
        /// <summary>
        /// When true, Szukito_Panel_Control_Create puts the filter inputs into the grid's header
        /// cells instead of building the separate panel.
        /// </summary>
        private bool ujSzukites = false;



        public bool UseUserControl
        {
            get { return useusercontrol; }
            set { useusercontrol = value; }
        }

        public string WherePlus
        {
            get { return where_plus; }
            set { where_plus = value; }
        }

        Control _content = null;

        /// <summary>
        /// Added to phContent in Page_Init, so it has to be assigned before Init runs to appear on
        /// the page.
        /// </summary>
        public Control Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private ScrollBars scrollbar;
        public ScrollBars ScrollBar
        {
            get
            {
                return scrollbar;
            }
            set
            {
                scrollbar = value;
                PanelSzukitesAndGrid.ScrollBars = value;
            }
        }
        private int withSzukitoControl;
        /// <summary>
        /// Setting a width sizes the outer panel and writes a markup pair that pulls the following
        /// content 65px left; while it stays 0, Page_Load writes the table-cell markup instead.
        /// </summary>
        public int WithSzukitoControl
        {
            get
            {
                return withSzukitoControl;
            }
            set
            {
                withSzukitoControl = value;
                PanelSzukitesAndGrid.Width = Unit.Pixel(withSzukitoControl);
                LiteralBasic.Text = string.Format("</div><div class=\"control_div2\" style=\"position: relative; left: -65px; width: 0px; vertical-align: top;\">");
                LiteralBasicPlus.Text = "<td ><div style=\"margin-left:65px;\"></div></td>";
            }
        }

        public DropDownList GetDropDownListSzukitItemNumber => DropDownListSzukitItemNumber;

        private bool order;
        /// <summary>
        /// Also shows or hides the page-size dropdown; ClearSzukito restores the remembered page
        /// size only while the dropdown is visible.
        /// </summary>
        public bool Order
        {
            get { return order; }
            set
            {
                order = value;
                DropDownListSzukitItemNumber.Visible = value;
            }
        }

        public Panel PanelSzukitomezok => PanelSzukitoMezok;
        public Panel PanelSzukitoGombok => SzukitoGombok;

        /// <summary>
        /// Texts of the TextBoxes found by SzukitesTextBoxes, in the same order.
        /// </summary>
        public List<string> SzukitesTextValues
        {
            get
            {
                List<string> result = new List<string>();
                foreach (TextBox item in SzukitesTextBoxes)
                {
                    result.Add(item.Text);
                }
                return result;
            }
        }
        /// <summary>
        /// Scans only the direct children of PanelSzukitoMezok; inputs placed in grid header cells
        /// or nested containers are not found.
        /// </summary>
        public List<TextBox> SzukitesTextBoxes
        {
            get
            {
                List<TextBox> result = new List<TextBox>();
                foreach (Control item in PanelSzukitoMezok.Controls)
                {
                    if (item is TextBox)
                    {
                        result.Add(item as TextBox);
                    }
                }
                return result;
            }
        }
        public List<DropDownList> SzukitesDropDownList
        {
            get
            {
                List<DropDownList> result = new List<DropDownList>();
                foreach (Control item in PanelSzukitoMezok.Controls)
                {
                    if (item is DropDownList)
                    {
                        result.Add(item as DropDownList);
                    }
                }
                return result;
            }
        }
        public List<Label> SzukitesLabel
        {
            get
            {
                List<Label> result = new List<Label>();
                foreach (Control item in PanelSzukitoMezok.Controls)
                {
                    if (item is Label)
                    {
                        result.Add(item as Label);
                    }
                }

                return result;
            }
        }


        public bool UJSZUKITES { get => ujSzukites; set => ujSzukites=value; }

        /// <summary>
        /// Instance variants use the tbname set by Szukito_Panel_Control_Create; before that call
        /// tbname is null and the key is just the bare prefix.
        /// </summary>
        public string getSESSION_SZUKITES_MEZO()
        {
            return SESSION_SZUKITES_MEZO + tbname;
        }
        public string getSESSION_SZUKITES_ERTEK()
        {
            return SESSION_SZUKITES_ERTEK + tbname;
        }

        public static string getSESSION_SZUKITES_MEZO(string tbname)
        {
            return SESSION_SZUKITES_MEZO + tbname;
        }
        public static string getSESSION_SZUKITES_ERTEK(string tbname)
        {
            return SESSION_SZUKITES_ERTEK + tbname;
        }


        /// <summary>
        /// Returns the shared constant key whatever page is passed.
        /// </summary>
        public static string getSESSION_IDSZUKITES_MEZO(Page page)
        {
            return SESSION_IDSZUKITES_MEZO;

        }
        public static string getSESSION_IDSZUKITES_ERTEK(Page page)
        {
            return SESSION_IDSZUKITES_ERTEK;

        }



        private string getSESSION_SzukitoGridView()
        {
            return getSESSION_SzukitoGridView(tbname, ID, modal);
        }

        /// <summary>
        /// Key example: table "T", control ID "Sz1", mod false gives "SzukitoGridViewTSz1"; with
        /// mod true the table is replaced, giving "SzukitoGridViewModalSz1".
        /// </summary>
        public static string getSESSION_SzukitoGridView(string table, string szukito_pan_id, bool mod = false)
        {
            return SESSION_SzukitoGridView + (mod ? "Modal" : table) + szukito_pan_id;
        }

        private string getSESSION_SzukitoGridDataSource()
        {
            return getSESSION_SzukitoGridDataSource(tbname, this.ID, modal);
        }

        public static string getSESSION_SzukitoGridDataSource(string table, string szukito_pan_id, bool mod = false)
        {
            return SESSION_SzukitoGridDataSource + (mod ? "Modal" : table) + szukito_pan_id;
        }

        public string getSESSION_SzukitoPanel()
        {
            return getSESSION_SzukitoPanel(tbname, this.ID, modal);
        }
        public static string getSESSION_SzukitoPanel(string table, string szukito_pan_id, bool mod)
        {
            return SESSION_SzukitoPanel + (mod ? "Modal" : table) + szukito_pan_id;
        }



        private string getSESSION_RECORD_NUMBER()
        {
            return getSESSION_RECORD_NUMBER(tbname, modal);
        }
        public static string getSESSION_RECORD_NUMBER(string table, bool mod)
        {
            return SESSION_RECORD_NUMBER + (mod ? "Modal" : table);
        }


        /// <summary>
        /// When true, Page_Load does not attach the button and dropdown handlers; the host must
        /// call AddClickEvents itself for clicks to reach Find_Click and ClearSzukito.
        /// </summary>
        bool FDisableClickEventsOnPageLoad = false;
        public bool DisableClickEventsOnPageLoad
        {
            get
            {
                return FDisableClickEventsOnPageLoad;
            }
            set
            {
                FDisableClickEventsOnPageLoad = value;
            }
        }

        public void ImageButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (FindDeleteHandler)
            {
                ClearSzukito();
            }
        }

        private void ImageButtonFind_Click(object sender, ImageClickEventArgs e)
        {
            Find_Click();
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // Runs at Init so the supplied content is in the tree before view state is loaded.
            if (_content != null)
                this.phContent.Controls.Add(_content);

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every load because event wiring made in code does not
            // survive the postback.
            if (!DisableClickEventsOnPageLoad)
            {
                AddClickEvents();
            }

            if (withSzukitoControl > 0)
            {
            }
            else
            {
                // With no explicit width the literals close the current div and cell and open a
                // new top-aligned cell for what follows.
                LiteralBasic.Text = string.Format("</div></td><td style=\"vertical-align:top;\"><div>");
                LiteralBasicPlus.Text = "";
            }
        }


        private GridView grid;
        /// <summary>
        /// Filled by CreateChildControls from the template, or set directly by the host; Find_Click
        /// reads its row count.
        /// </summary>
        public GridView Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        private SqlDataSource dsMaster;
        public SqlDataSource DsMaster
        {
            get { return dsMaster; }
            set { dsMaster = value; }
        }

        /// <summary>
        /// Instantiated once into Gridpanel by CreateChildControls; its top-level GridView and
        /// SqlDataSource become Grid and DsMaster.
        /// </summary>
        [TemplateContainer(typeof(MyTemplateContainer)),
         PersistenceMode(PersistenceMode.InnerProperty),
         TemplateInstance(TemplateInstance.Single),
         Browsable(true),
         DefaultValue(null),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ITemplate ContentTemplate
        {
            get;
            set;
        }

        [ToolboxItem(false)]
        public class MyTemplateContainer : Control, INamingContainer
        {
        }

        protected override void CreateChildControls()
        {

            // Without a template there is nothing to build, and Grid and DsMaster keep whatever
            // the host assigned.
            if (ContentTemplate == null)
                return;
            MyTemplateContainer container = new MyTemplateContainer();
            ContentTemplate.InstantiateIn(container);
            Gridpanel.Controls.Add(container);

            if (container != null)
            {
                // Only top-level template controls are examined; if several GridViews or data
                // sources are present, the last of each wins.
                foreach (Control con in container.Controls)
                {
                    if (con is GridView)
                        this.grid = (GridView)con;
                    else if (con is SqlDataSource)
                        this.dsMaster = (SqlDataSource)con;
                }
            }
        }

        /// <summary>
        /// Runs CreateChildControls itself, instantiating the template into Gridpanel again, then
        /// marks children as created so EnsureChildControls does not repeat it during the base
        /// binding.
        /// </summary>
        public override void DataBind()
        {
            this.CreateChildControls();
            this.ChildControlsCreated = true;
            base.DataBind();
        }

        public override ControlCollection Controls
        {
            get
            {
                // Ensures the template is instantiated before anyone walks the children, so Grid
                // and DsMaster are set by then.
                EnsureChildControls();
                return base.Controls;
            }
        }

        /// <summary>
        /// Wires the find button, the clear button and the page-size dropdown to this control's
        /// handlers.
        /// </summary>
        public void AddClickEvents()
        {
            ImageButtonFind.Click += new ImageClickEventHandler(this.ImageButtonFind_Click);
            ImageButtonFindDelete.Click += new ImageClickEventHandler(this.ImageButtonFindDelete_Click);
            DropDownListSzukitItemNumber.SelectedIndexChanged += new EventHandler(DropDownListCreateNumberList_SelectedIndexChanged);
        }

        /// <summary>
        /// Resets the filter fields through Controls_Muveletek.ControlDefault, restores the page
        /// size, and rebinds the stored grid to its stored source without any WHERE added, so the
        /// unfiltered list comes back. By default it also drops the session entries afterwards.
        /// </summary>
        public void ClearSzukito(bool session_delete = true)
        {

            Controls_Muveletek.ControlDefault(null, PanelSzukitoMezok, 1, null, null, null);

            object value = Session[getSESSION_SzukitoGridView()];
            object value2 = Session[getSESSION_SzukitoGridDataSource()];
            SqlDataSource sqldss = null;
            if (DropDownListSzukitItemNumber.Visible)
            {
                // The remembered value must be one of the dropdown's items, since assigning a
                // SelectedValue the list lacks throws.
                string rowNum = (Session[getSESSION_RECORD_NUMBER()] ?? "10").ToString();

                DropDownListSzukitItemNumber.SelectedValue = rowNum;
            }

            if (value != null && value2 != null)
            {
                // replaceSource edits the SelectCommand of the data source object held in session,
                // so its TOP value stays rewritten for later requests.
                sqldss = replaceSource((SqlDataSource)value2);
            }

            string validvalue = DropDownListSzukitItemNumber.SelectedValue;

            // The source is bound through DataSource with DataSourceID emptied, because ASP.NET
            // refuses to bind a grid that has both set.
            if (value != null && value2 != null)
            {
                ((GridView)Session[getSESSION_SzukitoGridView()]).PageSize = int.Parse(validvalue);
                ((GridView)value).DataSourceID = "";
                if (sqldss != null)
                {
                    ((GridView)value).DataSource = sqldss;
                }
                ((GridView)value).DataBind();
            }


            if (errorMessage != null)
            {
                errorMessage.Text = "";
            }


            // Pass false to keep the stored grid, data source and panel snapshot, for example to
            // refresh again later.
            if (session_delete)
            {
                clearSzukitoSession();
            }
        }


        /// <summary>
        /// Resets only the input values and session entries; the grid keeps the rows it shows until
        /// it is bound again.
        /// </summary>
        public void ClearSzukitoWithoutDataBind(bool session_delete = true)
        {
            Controls_Muveletek.ControlDefault(null, PanelSzukitoMezok, 1, null, null, null);

            if (session_delete)
            {
                clearSzukitoSession();
            }
        }

        /// <summary>
        /// Rebuilds the query with the current filter values and refreshes the grid, so the new
        /// page size takes effect without losing the filter.
        /// </summary>
        protected void DropDownListCreateNumberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FindHandler)
            {
                SqlDataSource saveSource = (SqlDataSource)Session[getSESSION_SzukitoGridDataSource()];

                Szukites_Panel_SQL_Create((GridView)Session[getSESSION_SzukitoGridView()], (SqlDataSource)Session[getSESSION_SzukitoGridDataSource()], true, null);
            }
        }

        /// <summary>
        /// Builds a new SqlDataSource from the stored one's connection string and select, so the
        /// TOP rewrite here does not change the object in session, then sets the stored grid's
        /// PageSize. On any failure an admin gets an exception naming the data source state;
        /// otherwise the original SDS is returned as it was.
        /// </summary>
        private SqlDataSource changeRecordNumber(SqlDataSource SDS)
        {
            try
            {

                SqlDataSource sqldatasource = new SqlDataSource(SDS.ConnectionString, SDS.SelectCommand);
                sqldatasource = replaceSource(sqldatasource);
                ((GridView)Session[getSESSION_SzukitoGridView()]).PageSize = int.Parse(DropDownListSzukitItemNumber.SelectedValue);
                return sqldatasource;
            }
            catch (Exception)
            {
                if (WinIKSZ.IsAdminStatic(Page))
                {
                    if (SDS == null)
                        throw new Exception("SDS null");
                    if (getSESSION_SzukitoGridView() == null)
                        throw new Exception(string.Format("SDS '{0}' '{1}'", SDS.ConnectionString, SDS.SelectCommand));
                }
                return SDS;
            }
        }



        /// <summary>
        /// Replaces the first TOP n with three times the selected page size. Example: "SELECT TOP
        /// 100 * FROM T" with "10" selected: after_Top is "top 100 * from t", top_number "100",
        /// result "SELECT TOP 30 * FROM T". A command without "TOP " is returned untouched.
        /// </summary>
        private SqlDataSource replaceSource(SqlDataSource source)
        {
            string validvalue = DropDownListSzukitItemNumber.SelectedValue;
            int index = source.SelectCommand.ToUpper().IndexOf("TOP ");
            if (index < 0) { }
            else
            {
                string after_Top = source.SelectCommand.Substring(index).ToLower();
                string top_number = after_Top.Substring(4, after_Top.IndexOf(" ", 4) - 4);
                // When the number ends at a line break, the search for the next space can run past
                // it, so the number is cut at the carriage return instead.
                if (top_number.IndexOf("\r") >= 0)
                {
                    top_number = after_Top.Substring(4, after_Top.IndexOf("\r", 4) - 4);
                }
                source.SelectCommand = source.SelectCommand.Substring(0, index) + "TOP " + (int.Parse(validvalue) * 3).ToString() + source.SelectCommand.Substring(index + top_number.Length + 4);
            }
            return source;
        }

        /// <summary>
        /// Builds a fresh command from the resized select and a connection string from Fuggvenyek
        /// (not the data source's own), adds one parameter per filled field, and lets paramAllit
        /// splice in the conditions. With refresh true the grid is refilled, and the returned
        /// command has already been run, disposed and emptied of parameters; pass refresh false to
        /// get a command that can still be executed.
        /// </summary>
        public SqlCommand Szukites_Panel_SQL_Create(GridView GV, SqlDataSource SDS, bool refresh = true, string plus = null)
        {
            SqlDataSource sds = changeRecordNumber(SDS);

            SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString());
            SqlCommand cmd = new SqlCommand(sds.SelectCommand, conn);
            cmd.Parameters.Clear();

            string where_resz = Szukites_Where_Create(cmd);

            // An explicit plus, even an empty string, replaces WherePlus for this call.
            return paramAllit(GV, cmd, where_resz, plus ?? this.where_plus, refresh);

        }

        public void Find_Click()
        {
            if (FindHandler)
            {
                // Uses the grid and data source stored in session, not the Grid property; the
                // message check below does read Grid.
                var sqlcom = Szukites_Panel_SQL_Create((GridView)Session[getSESSION_SzukitoGridView()], (SqlDataSource)Session[getSESSION_SzukitoGridDataSource()]);
                try
                {
                    // Puts the no-result message on the label when the grid shows no rows and
                    // clears it otherwise.
                    if (errorMessage != null && errorMessage.Text != "Nincs keresési eredmény!" && Grid.Rows.Count < 1)
                    {
                        errorMessage.Text = "Nincs keresési eredmény!";
                    }
                    else
                    {
                        errorMessage.Text = "";
                    }

                }
                catch
                {
                }

                // Stores the panel's control objects in session so Szukites_Where_Create3 can
                // rebuild the literal WHERE on a later request.
                List<Control> list = PanelSzukitoMezok.Controls.OfType<Control>().Select(control => control).ToList();

                Session[getSESSION_SzukitoPanel()] = list;
            }
        }
        /// <summary>
        /// Adds conditions only when there is a parameter, a plus condition or a field condition.
        /// Each addWhereSqlCommand call inserts right after "WHERE", so the plus condition, added
        /// second, ends up before the field conditions.
        /// </summary>
        private static SqlCommand paramAllit(GridView GV, SqlCommand cmd, string where_resz, string where_plus, bool refresh = true)
        {
            if ((cmd.Parameters.Count != 0 || where_plus.Length > 0) || where_resz.Length > 0)
            {

                if (where_resz.Length > 0)
                    cmd.CommandText = addWhereSqlCommand(cmd.CommandText, where_resz);
                cmd.CommandText = addWhereSqlCommand(cmd.CommandText, where_plus);
            }
            if (refresh)
            {
                gridRefresh(cmd, GV);
            }

            return cmd;
        }

        /// <summary>
        /// Opens its own connection, gives the command a 300-second timeout and fills a DataTable.
        /// The command's parameters are cleared and the command is disposed by the using block, so
        /// it cannot be run again as is.
        /// </summary>
        public static void gridRefresh(SqlCommand cmd, GridView GV)
        {
            //grid újrafeltöltése
            DataTable dt = new DataTable();
            try
            {

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    cmd.CommandTimeout = 300;
                    using (SqlCommand sqlcom = cmd)
                    {
                        sqlcom.Connection = conn;
                        conn.Open();
                        SqlDataAdapter sqlda = new SqlDataAdapter(sqlcom);
                        sqlda.Fill(dt);
                        cmd.Parameters.Clear();

                    }
                }
                // DataSourceID is emptied before DataSource is set, because the grid refuses to
                // bind with both.
                GV.DataSourceID = "";
                GV.DataSource = dt.DefaultView;
                GV.DataBind();

                dt.Dispose();


            }
            catch (Exception ex)
            {
                // The grid keeps its rows; the user is told that the query failed.
                Fuggvenyek.PageAndBrowserFunctions.ShowMessage(GV.Page, "A lista frissítése nem sikerült: " + ex.Message);
            }
        }

        public static string addWhereSqlCommand(string command, string where_)
        {
            string result = command;
            string fwhere = System.Text.RegularExpressions.Regex.Replace(where_, @"(\s*AND)+\s*$", "");

            try
            {
                // With an empty condition the first replace only adds a space after WHERE, while a
                // "--!Where" marker still becomes a bare "WHERE ".
                result = result.Replace("WHERE", "WHERE " + (fwhere.Length > 0 ? fwhere + " AND " : ""));
                result = result.Replace("--!Where", "WHERE " + fwhere);
            }
            catch
            {
                result += "\r\n WHERE " + fwhere;
            }

            return result;
        }
        /// <summary>
        /// Walks the panel's direct children and, for each filled input, adds an NVarChar parameter
        /// and a condition ending in " AND " (paramAllit strips the last one). The column name
        /// comes from the control ID minus its prefix, or from a SelectName attribute when present.
        /// Parameter names come from the ID, so two inputs mapping to one column would add the same
        /// name twice.
        /// </summary>
        public string Szukites_Where_Create(SqlCommand cmd)
        {
            Control con = PanelSzukitomezok;
            string where_resz = "";
            for (int i = 0; i < con.Controls.Count; i++)
            {
                if (con.Controls[i] is BelneDex.TextBoxDB)
                {
                    if (((BelneDex.TextBoxDB)con.Controls[i]).Text != "")
                    {
                        // TextBoxDB values are matched with LIKE exactly as typed; no % is
                        // appended here.
                        cmd.Parameters.Add("@" + con.Controls[i].ID.Replace("TextBoxDBSzuro", ""), SqlDbType.NVarChar, -1).Value = ((BelneDex.TextBoxDB)con.Controls[i]).Text;
                        where_resz += con.Controls[i].ID.Replace("TextBoxDBSzuro", "") + " LIKE @" + con.Controls[i].ID.Replace("TextBoxDBSzuro", "") + " AND ";
                    }
                }
                else if (con.Controls[i] is TextBox)
                {
                    TextBox tb = ((TextBox)con.Controls[i]);
                    if (tb.Text != "")
                    {
                        string clas = tb.ID.Replace("TextBoxSzuro", "");
                        string param = $"@{clas}";
                        string column = clas;
                        string column_original = clas;
                        if (tb.Attributes.Count > 0 && tb.Attributes["SelectName"] != null)
                        {
                            column_original = tb.Attributes["SelectName"];
                        }

                        // MaxLength 12 is how createTextBox marks a column with footer text; the
                        // column is then compared as convert(VARCHAR(10),col,102), the yyyy.mm.dd
                        // text form.
                        if (tb.MaxLength == 12)
                        {
                            column_original = clas = $"convert(VARCHAR(10),{column_original},102)";
                        }
                        // A lone "!" asks for NULL; this uses the ID-based column name, not the
                        // SelectName or converted one, and adds no parameter.
                        if (tb.Text.Equals("!"))
                        {
                            where_resz += column + " is null AND ";
                            continue;
                        }
                        else if (("<>=").Contains(tb.Text[0]) && tb.Text.Length > 1)
                        {
                            string expression = tb.Text[0].ToString();
                            string args = tb.Text.Substring(1);
                            if (("<>=").Contains(args[0]) && args.Length > 1)
                            {
                                expression += args[0].ToString();
                                args = args.Substring(1);
                            }
                            cmd.Parameters.Add(param, SqlDbType.NVarChar, -1).Value = args;
                            where_resz += column_original + expression + param + " AND ";
                            continue;
                        }
                        else if (column_original.Equals("PTELAZON"))
                        {
                            string param2 = tb.Text + "%";
                            cmd.Parameters.Add("@MegallapitAzon", SqlDbType.NVarChar, -1).Value = tb.Text + "%";
                            cmd.Parameters.Add("@MegszAzon", SqlDbType.NVarChar, -1).Value = tb.Text + "%";
                            cmd.Parameters.Add("@ElutasitasAzon", SqlDbType.NVarChar, -1).Value = tb.Text + "%";

                            where_resz += ("(MegallapitAzon LIKE @MegallapitAzon OR MegszAzon LIKE @MegszAzon OR ElutasitasAzon LIKE @ElutasitasAzon) AND ");
                            continue;
                        }
                        else
                        {
                            // Default case is a prefix match: typing "abc" gives "Col LIKE @Col"
                            // with the value "abc%".
                            string param1 = tb.Text + "%";
                            cmd.Parameters.Add(param, SqlDbType.NVarChar, -1).Value = tb.Text + "%";
                            where_resz += column_original + " LIKE " + param + " AND ";
                            continue;
                        }

                    }
                }
                else if (con.Controls[i] is DropDownList && !con.Controls[i].ID.Equals(SZUKIT_ITEM_NUMBER))
                {
                    var dropdown = (DropDownList)con.Controls[i];
                    string clas = ((DropDownList)con.Controls[i]).ID.Replace("DropDownListSzuro", "");
                    string column = clas;
                    string column_original = clas;
                    if (dropdown.Attributes.Count > 0 && dropdown.Attributes["SelectName"] != null)
                    {
                        column_original = dropdown.Attributes["SelectName"];
                    }
                    // The first item adds no condition; the second compares the column with 1 and
                    // the third with 0, as text through LIKE.
                    switch (((DropDownList)con.Controls[i]).SelectedIndex)
                    {
                        case 0:
                            break;
                        case 1:
                            cmd.Parameters.Add("@" + clas, SqlDbType.NVarChar, -1).Value = 1;
                            where_resz += column_original + " LIKE @" + clas + " AND ";
                            break;
                        case 2:
                            cmd.Parameters.Add("@" + clas, SqlDbType.NVarChar, -1).Value = 0;
                            where_resz += column_original + " LIKE @" + clas + " AND ";
                            break;
                    }
                }
            }
            // The readable copy replaces each parameter name by its quoted value in plain text, so
            // names that start with another name are substituted in list order.
            string tesz = where_resz;
            foreach (SqlParameter item in cmd.Parameters)
            {
                tesz = tesz.Replace(item.ParameterName, "'" + item.Value.ToString() + "'");
            }
            Session[SESSION_SZUKITOWHERE] = tesz;
            tesz = null;
            return where_resz;
        }
        /// <summary>
        /// Literal variant that puts values into the SQL text through QuotedStr instead of
        /// parameters; each condition starts with " AND ", so the result begins with one.
        /// </summary>
        public string Szukites_Where_Create2()
        {
            Control con = PanelSzukitomezok;
            string where_resz = "";
            for (int i = 0; i < con.Controls.Count; i++)
            {
                where_resz += getControlWhere(con.Controls[i]);
            }

            return where_resz;
        }

        /// <summary>The where part of the filter fields of another panel (a derived page's own filter panel).</summary>
        public static string Szukites_Where_Create2(Control con)
        {
            string where_resz = "";
            for (int i = 0; i < con.Controls.Count; i++)
            {
                where_resz += getControlWhere(con.Controls[i]);
            }

            return where_resz;
        }

        /// <summary>
        /// Bére ír elé and 
        /// </summary>
        public static string Szukites_Where_Create3(Page page, string table, string szukito_pan_id, bool mod)
        {
            // Reads the control list Find_Click saved under the panel key for this table, ID and
            // mode; returns an empty string when nothing has been saved.
            string where_resz = "";
            object value = page.Session[getSESSION_SzukitoPanel(table, szukito_pan_id, mod)];
            if (value != null)
            {
                List<Control> controls = ((List<Control>)value);

                for (int i = 0; i < controls.Count; i++)
                {
                    where_resz += getControlWhere(controls[i]);
                }
            }

            return where_resz;
        }







        /// <summary>
        /// Same rules as the parameterized builder, with these differences: TextBoxDB values also
        /// get a % appended, the comparison operator is followed by the quoted value, and the
        /// dropdown tests "=1" or "=0" instead of LIKE. Each condition is prefixed with " AND ".
        /// </summary>
        private static string getControlWhere(Control control)
        {
            string where_resz = "";
            if (control is BelneDex.TextBoxDB)
            {
                if (((BelneDex.TextBoxDB)control).Text != "")
                {
                    where_resz += " and " + control.ID.Replace("TextBoxDBSzuro", "") + " LIKE (" + (((BelneDex.TextBoxDB)control).Text + "%").QuotedStr() + ")";
                }
            }
            else if (control is TextBox)
            {
                TextBox tb = ((TextBox)control);
                if (tb.Text != "")
                {
                    string clas = tb.ID.Replace("TextBoxSzuro", "");
                    string param = $"@{clas}";
                    string column = clas;
                    string column_original = clas;

                    if (tb.Attributes.Count > 0 && tb.Attributes["SelectName"] != null)
                    {
                        column_original = tb.Attributes["SelectName"];
                    }

                    if (tb.MaxLength == 12)
                    {
                        column_original = clas = $"convert(VARCHAR(10),{column_original},102)";
                    }
                    if (tb.Text.Equals("!"))
                    {
                        where_resz += " AND " + column + " is null";
                    }
                    else if (("<>=").Contains(tb.Text[0]) && tb.Text.Length > 1)
                    {
                        string expression = tb.Text[0].ToString();
                        string args = tb.Text.Substring(1);
                        if (("<>=").Contains(args[0]) && args.Length > 1)
                        {
                            expression += args[0].ToString();
                            args = args.Substring(1);
                        }
                        where_resz += " AND " + column_original + expression + (args).QuotedStr();
                    }
                    else where_resz += " AND " + column_original + " LIKE  (" + (tb.Text + "%").QuotedStr() + ")";
                }
            }
            else if (control is DropDownList && !control.ID.Equals(SZUKIT_ITEM_NUMBER))
            {
                var dropdown = (DropDownList)control;
                string clas = ((DropDownList)control).ID.Replace("DropDownListSzuro", "");
                string column = clas;
                if (dropdown.Attributes.Count > 0 && dropdown.Attributes["SelectName"] != null)
                {
                    column = dropdown.Attributes["SelectName"];
                }

                switch (((DropDownList)control).SelectedIndex)
                {
                    case 0:
                        break;
                    case 1:
                        where_resz += " AND " + column + "=1";
                        break;
                    case 2:
                        where_resz += " AND " + column + "=0";
                        break;
                }
            }

            return where_resz;
        }



        /// <summary>
        /// Stores the table name, mode, label and plus condition that the session-key getters and
        /// the query builders depend on, so it must run before them. It then either fills the
        /// grid's header row or builds two rows in PanelSzukitoMezok: first a label per column,
        /// then a &lt;br /&gt; and an input per column, with widths taken from ItemStyle in pixels.
        /// </summary>
        public void Szukito_Panel_Control_Create(GridView GV, string tbname, Label LBLMessage, bool modal, string where_plus)
        {
            errorMessage = LBLMessage;
            this.tbname = tbname;
            this.myId = ID;
            this.modal = modal;
            this.where_plus = where_plus;
            if (ujSzukites)
                Szukito_Panel_Controls_Create(GV);
            else
            {

                for (int i = 0; i < GV.Columns.Count; i++)
                {
                    string css = "";
                    // A missing header style leaves css empty, so the column counts as shown.
                    try { css = GV.Columns[i].HeaderStyle.CssClass; } catch (Exception) { }


                    // Columns with "hidden" in the header CssClass are skipped in both passes so
                    // labels and inputs stay aligned with the visible grid.
                    if (GV.Columns[i].Visible && css.IndexOf("hidden") == -1)
                    {
                        // Plain data columns get a bold label narrowed by half the cell padding,
                        // e.g. a "100px" column with CellPadding 4 gets a 98px label; only
                        // sortable columns show their header text.
                        if (GV.Columns[i].Visible && !(GV.Columns[i] is CommandField) && !(GV.Columns[i] is ImageField) && !(GV.Columns[i] is TemplateField))
                        {
                            int width = 0;
                            if (GV.Columns[i].ItemStyle == null || GV.Columns[i].ItemStyle.Width == Unit.Empty)
                            {
                                width = 56;
                            }
                            else
                            {
                                // Widths must be pixel values, since the "px" suffix is stripped
                                // and the rest parsed as an integer.
                                width = Convert.ToInt32(GV.Columns[i].ItemStyle.Width.ToString().Replace("px", ""));
                            }

                            if (GV.Columns[i].SortExpression.Length > 0)
                            {
                                PanelSzukitoMezok.Controls.Add(createLabel(i, width - GV.CellPadding / 2, GV.Columns[i].HeaderText + " &nbsp; "));
                            }
                            else
                            {
                                PanelSzukitoMezok.Controls.Add(createLabel(i, width - GV.CellPadding / 2));
                            }
                        }
                        else if (GV.Columns[i] is CommandField && GV.Columns[i].Visible)
                        {
                            int width = 0;
                            if (GV.Columns[i].ItemStyle != null && GV.Columns[i].ItemStyle.Width != Unit.Empty)
                            {
                                width = Convert.ToInt32(GV.Columns[i].ItemStyle.Width.ToString().Replace("px", ""));
                            }
                            else if (!(GV.Columns[i].ItemStyle != null && !(GV.Columns[i].ItemStyle.Width == Unit.Empty)) || !string.IsNullOrEmpty(GV.Columns[i].HeaderText))
                            {
                                width = WIDTH_COMMAND;
                            }

                            PanelSzukitoMezok.Controls.Add(createLabel(i, width));
                        }
                        else if (GV.Columns[i] is ImageField && GV.Columns[i].Visible)
                        {
                            // An image column gets a label 6px wider than its width only when it
                            // is not the last column.
                            if (i + 1 < GV.Columns.Count)
                            {
                                int width = 0;
                                if (GV.Columns[i].ItemStyle == null || GV.Columns[i].ItemStyle.Width == Unit.Empty)
                                {
                                    width = WIDTH_COMMAND;
                                }
                                else
                                {
                                    width = Convert.ToInt32(GV.Columns[i].ItemStyle.Width.ToString().Replace("px", ""));
                                }
                                PanelSzukitoMezok.Controls.Add(createLabel(i, width + 6));
                            }
                        }
                        else
                        {
                            var r = GV.Columns[i];
                        }
                    }

                }
                // The break ends the label row; the inputs that follow form the row read by the
                // WHERE builders.
                PanelSzukitoMezok.Controls.Add(new LiteralControl("<br />"));
                int GVWidth = 0;
                for (int i = 0; i < GV.Columns.Count; i++)
                {
                    string css = "";
                    try { css = GV.Columns[i].HeaderStyle.CssClass; } catch (Exception) { }

                    if (GV.Columns[i].Visible && css.IndexOf("hidden") == -1)
                    {
                        // CheckBoxField is tested before BoundField because it derives from
                        // BoundField and would otherwise get a text box.
                        if (GV.Columns[i] is CheckBoxField)
                        {
                            CheckBoxField cbf = (CheckBoxField)GV.Columns[i];
                            var a = new DropDownList();
                            string id = a.ID;
                            // The dropdown ID ends in the DataField, which the WHERE builders
                            // strip back to a column name; the sort expression, if any, becomes
                            // its SelectName.
                            a.ID = "DropDownListSzuro" + cbf.DataField;
                            if (cbf.SortExpression.Length > 0)
                            {
                                a.Attributes.Add("SelectName", cbf.SortExpression);
                            }
                            int width = 0;
                            if (GV.Columns[i].ItemStyle == null || GV.Columns[i].ItemStyle.Width == Unit.Empty)
                            {
                                width = 56;
                            }
                            else
                            {
                                width = Convert.ToInt32(GV.Columns[i].ItemStyle.Width.ToString().Replace("px", ""));
                            }
                            a.Width = width + GV.CellPadding;
                            a.Items.Add("Mind");
                            a.Items.Add("Igen");
                            a.Items.Add("Nem");
                            a.EnableViewState = false;
                            PanelSzukitoMezok.Controls.Add(a);
                            GVWidth += width;
                        }
                        else if (GV.Columns[i] is BoundField)
                        {
                            BoundField bt = (BoundField)GV.Columns[i];
                            int width = 0;
                            if (bt.ItemStyle == null || bt.ItemStyle.Width == Unit.Empty)
                            {
                                width = 56;
                            }
                            else
                            {
                                width = Convert.ToInt32(bt.ItemStyle.Width.ToString().Replace("px", "")) - GV.CellPadding / 2;
                                bt.ItemStyle.Width = new Unit(bt.ItemStyle.Width.Value);
                            }

                            // Only sortable bound columns get an editable input named from the
                            // DataField, with the sort expression as SelectName; a width of 5 or
                            // less becomes 0. Other bound columns get a grey read-only spacer.
                            // Footer text on the column makes the input a date-style box.
                            if (bt.SortExpression.Length > 0)
                            {
                                string controlId = "TextBoxSzuro" + bt.DataField;
                                PanelSzukitoMezok.Controls.Add(createTextBox(i, width > 5 ? width : 0, false, bt.FooterText.Length > 0, controlId, bt.SortExpression));
                            }
                            else
                            {
                                PanelSzukitoMezok.Controls.Add(createTextBox(i, width, true, bt.FooterText.Length > 0));
                            }


                            GVWidth += width;
                        }
                        else if (GV.Columns[i] is CommandField)
                        {
                            int width = 0;
                            if (GV.Columns[i].ItemStyle != null && GV.Columns[i].ItemStyle.Width != Unit.Empty)
                            {
                                width = Convert.ToInt32(GV.Columns[i].ItemStyle.Width.ToString().Replace("px", ""));
                            }
                            else if (!(GV.Columns[i].ItemStyle != null && !(GV.Columns[i].ItemStyle.Width == Unit.Empty)) || !string.IsNullOrEmpty(GV.Columns[i].HeaderText))
                            {
                                width = WIDTH_COMMAND;
                            }

                            PanelSzukitoMezok.Controls.Add(createTextBox(i, width, true, false));
                            GVWidth += width + GV.CellPadding;
                        }
                        else if (GV.Columns[i] is ImageField)
                        {
                            int width = 0;
                            if (GV.Columns[i].ItemStyle == null || GV.Columns[i].ItemStyle.Width == Unit.Empty)
                            {
                                width = WIDTH_COMMAND;
                            }
                            else
                            {
                                width = Convert.ToInt32(GV.Columns[i].ItemStyle.Width.ToString().Replace("px", ""));
                            }
                            PanelSzukitoMezok.Controls.Add(createTextBox(i, width + GV.CellPadding, true, false));
                            GVWidth += width + GV.CellPadding;
                        }

                        // Recomputed after each visible column, so the final values cover them
                        // all: the grid gets the summed widths plus padding on both sides, and the
                        // panel 120px more. Example: widths 100 and 56 with CellPadding 4 give a
                        // 164px grid and a 284px panel.
                        GV.Width = Unit.Pixel(GVWidth + 2 * GV.CellPadding);
                        PanelSzukitoMezok.Width = Unit.Pixel(GVWidth + 2 * GV.CellPadding + 120);
                    };
                }
            }
        }

        /// <summary>
        /// Header-row variant; it relies on GV.HeaderRow, so the grid must already be bound. Inputs
        /// go into the header cells, not PanelSzukitoMezok, so the panel-scanning properties and
        /// WHERE builders do not see them. Their IDs come from the sort expression, and bound
        /// columns without one get no input.
        /// </summary>
        private void Szukito_Panel_Controls_Create(GridView GV)
        {
            for (int i = 0; i < GV.Columns.Count; i++)
            {
                if (GV.Columns[i].Visible)
                {
                    if (GV.Columns[i] is CheckBoxField)
                    {
                        var a = new DropDownList();
                        a.ID = "DropDownListSzuro" + GV.Columns[i].SortExpression;
                        a.Width = Unit.Percentage(100);
                        a.Items.Add("Mind");
                        a.Items.Add("Igen");
                        a.Items.Add("Nem");
                        a.EnableViewState = false;
                        GV.HeaderRow.Cells[i].Controls.Add(new LiteralControl("<br/>"));
                        GV.HeaderRow.Cells[i].Controls.Add(a);
                    }
                    else if (GV.Columns[i] is BoundField)
                    {
                        BoundField bt = (BoundField)GV.Columns[i];

                        TextBox txtbox = new TextBox()
                        {
                            ID = "TextBoxSzuro" + bt.SortExpression,
                            Width = Unit.Percentage(100),
                            Visible = true,
                            EnableViewState = false
                        };

                        if (bt.SortExpression.Length > 0)
                        {
                            GV.HeaderRow.Cells[i].Controls.Add(new LiteralControl("<br/>"));
                            GV.HeaderRow.Cells[i].Controls.Add(txtbox);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// With text the ID is "Label" plus the column index, without it "LabelSpace" plus the
        /// index, which keeps IDs unique within the panel.
        /// </summary>
        private static Label createLabel(int index, int width, string text = null)
        {
            Label lb = new Label()
            {
                ID = "Label" + (text != null ? "" : "Space") + index.ToString(),
                Width = Unit.Pixel(width),
                Visible = true,
                EnableViewState = false
            };
            lb.Font.Size = 10;
            lb.Font.Name = "Arial, Helvetica, sans-serif";
            lb.Font.Bold = true;
            if (text != null)
                lb.Text = text;
            return lb;
        }

        /// <summary>
        /// When color is true the box is a read-only grey spacer, otherwise a white editable field.
        /// Without an explicit id the ID becomes "TextBoxSzuro" or "TextBoxSpace" plus the column
        /// index. The width is cut by 6px, and maxlength true sets MaxLength 12, which the WHERE
        /// builders treat as a date column.
        /// </summary>
        private static TextBox createTextBox(int index, int width, bool color, bool maxlength, string id = null, string selectName = null)
        {
            string control_id = "";
            if (id == null)
            {
                control_id = "TextBox" + (color == false ? "Szuro" : "Space") + index.ToString();
            }
            else control_id = id;
            width -= 6;
            TextBox txtbox;
            if (maxlength == false)
            {
                txtbox = new TextBox()
                {
                    ReadOnly = color,
                    ID = control_id,
                    Width = Unit.Pixel(width),
                    Visible = true,
                    BackColor = (color == false ? Color.White : Color.LightGray),
                    EnableViewState = false
                };
            }
            else
            {
                txtbox = new TextBox()
                {
                    ReadOnly = color,
                    ID = control_id,
                    Width = Unit.Pixel(width),
                    Visible = true,
                    BackColor = (color == false ? Color.White : Color.LightGray),
                    EnableViewState = false,
                    MaxLength = 12
                };
            }
            if (selectName != null) txtbox.Attributes.Add("SelectName", selectName);
            var x = txtbox.BorderWidth;
            return txtbox;
        }

        /// <summary>
        /// Drops the panel snapshot, data source and grid for this table and ID; the remembered
        /// page size is kept.
        /// </summary>
        private void clearSzukitoSession()
        {
            Session[getSESSION_SzukitoPanel()] = null;
            Session[getSESSION_SzukitoGridDataSource()] = null;
            Session[getSESSION_SzukitoGridView()] = null;
        }

        /// <summary>
        /// Records the field name and the box's TextId only when it has text; an empty box leaves
        /// earlier values in session.
        /// </summary>
        public void SzukitesFirst(TextBoxInPairs tb, string mezo)
        {
            if (tb != null && !tb.Text.Equals(string.Empty))
            {
                Session[getSESSION_SZUKITES_MEZO()] = mezo;
                Session[getSESSION_SZUKITES_ERTEK()] = tb.TextId;
            }
        }

        /// <summary>
        /// Acts only when the postback came from an ImageButton inside a BrowseButton whose Target
        /// equals this box's ID. When both sit inside an InputPairsButton or
        /// InputPairsButtonSimple, their grandparent IDs are compared instead. A match stores the
        /// field name and TextId, or clears both when the box is empty. tb is dereferenced at once,
        /// so it must not be null.
        /// </summary>
        public static void SzukitesFirst(Page page, string tbname, TextBoxInPairs tb, string minositett_nev)
        {
            var C = Fuggvenyek.Control_Functions.GetPostBackControl(page);
            string Target = null;
            string id = tb.ID;
            if (C != null && C is ImageButton)
            {
                if (C.Parent != null && C.Parent is BrowseButton)
                {

                    var Brows = (BrowseButton)C.Parent;
                    Target = Brows.Target;
                    try
                    {
                        var kuka = ((tb.Parent.Parent) is InputPairsButton || (tb.Parent.Parent) is InputPairsButtonSimple);
                        var kuka2 = ((C.Parent.Parent.Parent) is InputPairsButton || (C.Parent.Parent.Parent) is InputPairsButtonSimple);

                        if (kuka2 && kuka)
                        {
                            Target = C.Parent.Parent.Parent.ID;
                            id = tb.Parent.Parent.ID;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Any other postback leaves Target null, so nothing in session changes.
            if (id.Equals(Target))
            {
                if (tb != null && !tb.Text.Equals(string.Empty))
                {
                    page.Session[getSESSION_SZUKITES_MEZO(tbname)] = minositett_nev;
                    page.Session[getSESSION_SZUKITES_ERTEK(tbname)] = tb.TextId;//jó Szöveg ID érték a szöveges mezőhöz
                }
                else
                {
                    page.Session[getSESSION_SZUKITES_MEZO(tbname)] = null;
                    page.Session[getSESSION_SZUKITES_ERTEK(tbname)] = null;
                }
            }
        }
    }
}
